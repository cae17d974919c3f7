/*
 * Builds the text of Firebird DDL statements for a schema upgrade. Each public method joins
 * verbatim-string fragments with Environment.NewLine and returns the finished statement without
 * executing it, so when and in what order the statements run is up to the caller. One method
 * defines a dynamic bandwidth report procedure. Two deal with operator rows and their AP
 * permission string. Three concern device lists: one widens PRODUCT_DESC to 500 characters, and
 * two procedures return it at that length. The methods share no state; they are linked only
 * through the database objects they touch.
 */
using System;
using System.Management;
using System.Security.Cryptography;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;


namespace CalnoRa.Upgrade
{
    partial class clsUpgrade_5_3_4_0
    {
        /// <summary>
        /// Returns CREATE OR ALTER text, so it applies whether or not BANDWIDTH_GET_USER_BR already
        /// exists. The procedure runs the SELECT it builds in STR and SUSPENDs one row per result
        /// after filling CATEGORY. CATEGORY_IDS is read into a local variable and pasted into
        /// 'CATEGORY_ID IN (...)'. The matching CATEGORY_NAME values are joined with commas and the
        /// trailing comma is cut: for ids '3,7' naming News and Sports, 'News,Sports,' has 12
        /// characters, so SUBSTRING 1 FOR 11 gives 'News,Sports'. No match gives 'Unknown'. An
        /// empty, '0' or NULL CATEGORY_IDS leaves CATEGORY empty.
        /// </summary>
        public string ALTER_BANDWIDTH_GET_USER_BR()
        {
            // Before a query is chosen, URL_COUNT holds the number of EXCLUDE_TABLE rows and is
            // forced to 0 when SETTINGS_TABLE.ENABLE_EXCLUDE_LST is 0. The exclude filter is
            // therefore added only when the list is enabled and non-empty. It keeps a log row only
            // when no exclude entry occurs anywhere in its URL, compared in upper case, so an
            // entry 'ads' drops a URL containing 'Ads'. STRTIME wraps each non-empty day fragment
            // in parentheses and joins them with OR, Monday through Saturday and then Sunday.
            // STRMONDAY 'A' and STRFRIDAY 'B', with the rest empty, give '(A) OR (B)'.
            string SQL;
            // With OMIT_DATA 0, GROUP_USER_VIEW_BR is LEFT JOINed to BW_LOG_TABLE, and the
            // category, user subquery, STRRANGE, STRTIME, exclude and idle tests sit inside the ON
            // clause. They only decide which log rows attach, so a user with no matching logs can
            // still appear with NULL URL and sums. STRSUBCONDITION goes inside the IN subquery
            // after its FROM, and STRCONDITION follows the ON clause directly. The later tests
            // that allow VISITED_TIME IS NULL keep those empty rows. With OMIT_DATA 1, an inner
            // join with WHERE drops users without logs, and STRSUBCONDITION and STRRANGE are not
            // used.
            SQL = @"  CREATE OR ALTER PROCEDURE BANDWIDTH_GET_USER_BR( " + System.Environment.NewLine +
                    @"   STRCONDITION VARCHAR(31000), " + System.Environment.NewLine +
                    @"   STRSUBCONDITION VARCHAR(23200), " + System.Environment.NewLine +
                    @"   STRRANGE VARCHAR(2000), " + System.Environment.NewLine +
                    @"   INTSORT INTEGER, " + System.Environment.NewLine +
                    @"   STRSORT VARCHAR(5), " + System.Environment.NewLine +
                    @"   STRSUNDAY VARCHAR(1300), " + System.Environment.NewLine +
                    @"   STRMONDAY VARCHAR(1300), " + System.Environment.NewLine +
                    @"   STRTUESDAY VARCHAR(1300), " + System.Environment.NewLine +
                    @"   STRWEDNESDAY VARCHAR(1300), " + System.Environment.NewLine +
                    @"   STRTHURSDAY VARCHAR(1300), " + System.Environment.NewLine +
                    @"   STRFRIDAY VARCHAR(1300), " + System.Environment.NewLine +
                    @"   STRSATURDAY VARCHAR(1300), " + System.Environment.NewLine +
                    @"   IDLE_TIME_STATUS SMALLINT, " + System.Environment.NewLine +
                    @"   DISPLAY_IDLETIME_URLS SMALLINT, " + System.Environment.NewLine +
                    @"   IDLE_TIME INTEGER, " + System.Environment.NewLine +
                    @"   OMIT_DATA SMALLINT) " + System.Environment.NewLine +
                    @" RETURNS( " + System.Environment.NewLine +
                    @"   USERGROUPID INTEGER, " + System.Environment.NewLine +
                    @"   GROUPPARENT VARCHAR(100), " + System.Environment.NewLine +
                    @"   USERGROUPNAME VARCHAR(100), " + System.Environment.NewLine +
                    @"   USERNAME VARCHAR(192), " + System.Environment.NewLine +
                    @"   COMPUTERNAME VARCHAR(63), " + System.Environment.NewLine +
                    @"   URL VARCHAR(257), " + System.Environment.NewLine +
                    @"   CATEGORY VARCHAR(257), " + System.Environment.NewLine +
                    @"   SENT_BYTES BIGINT, " + System.Environment.NewLine +
                    @"   RECEIVE_BYTES BIGINT, " + System.Environment.NewLine +
            @"   COMPUTER_ALIAS VARCHAR(63)) " + System.Environment.NewLine +
            @" AS " + System.Environment.NewLine +
            @" DECLARE VARIABLE URL_COUNT INTEGER; " + System.Environment.NewLine +
            @" DECLARE VARIABLE STR VARCHAR(32000); " + System.Environment.NewLine +
            @" DECLARE VARIABLE STRTIME VARCHAR(10000); " + System.Environment.NewLine +
            @" DECLARE VARIABLE ENABLE_EXCLUDE_LST SMALLINT; " + System.Environment.NewLine +
            @" DECLARE VARIABLE STR_EXCLUDE VARCHAR(1000); " + System.Environment.NewLine +
            @" DECLARE VARIABLE CATEGORY_IDS VARCHAR(1000); " + System.Environment.NewLine +
            @" DECLARE VARIABLE CAT_NAME VARCHAR(250); " + System.Environment.NewLine +
            @" DECLARE VARIABLE CATEGORY_NAMES_STRING VARCHAR(10000); " + System.Environment.NewLine +
            @" DECLARE VARIABLE CATNAMELENGTH INTEGER; " + System.Environment.NewLine +
            @" DECLARE VARIABLE STRQUERY VARCHAR(12000); " + System.Environment.NewLine +
    @" BEGIN  " + System.Environment.NewLine +
    @"       URL_COUNT = 0;  " + System.Environment.NewLine +
    @"       ENABLE_EXCLUDE_LST = 0;  " + System.Environment.NewLine +
    @"       STRTIME = '';  " + System.Environment.NewLine +
    @"       STR_EXCLUDE='';  " + System.Environment.NewLine +
    @"       /*STR = 'SELECT GT.GROUP_ID,(SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID=GT.PARENT_ID) AS '  " + System.Environment.NewLine +
    @"             || ' GROUPPARENT, GT.GROUP_NAME, USER_NAME, COMPUTER_NAME, URL, SENT_BYTES, RECEIVED_BYTES, VISITED_TIME, LAST_UPDATED '  " + System.Environment.NewLine +
    @"             || ' FROM GROUP_TABLE GT, USER_TABLE, BW_LOG_TABLE ULT, COMPUTER_TABLE,COMPUTER_USER_TABLE CUT WHERE '  " + System.Environment.NewLine +
    @"             || ' GT.GROUP_TYPE=1  AND ULT.COMPUTER_USER_ID=CUT.COMPUTER_USER_ID  AND  GT.GROUP_ID = USER_TABLE.GROUP_ID AND COMPUTER_TABLE.COMPUTER_ID=CUT.COMPUTER_ID AND CUT.USER_ID'  " + System.Environment.NewLine +
    @"             || '=USER_TABLE.USER_ID ' || :STRCONDITION;*/  " + System.Environment.NewLine +
    @"         /*STR = 'SELECT GROUP_ID,(SELECT GROUP_NAME FROM GROUP_USER_VIEW_BR WHERE GROUP_ID=PARENT_ID) AS '  " + System.Environment.NewLine +
    @"             || ' GROUPPARENT,GROUP_NAME, USER_NAME, COMPUTER_NAME, URL,  SUM(SENT_BYTES),  SUM(RECEIVED_BYTES), COMPUTER_ALIAS '  " + System.Environment.NewLine +
    @"             || ' FROM GROUP_USER_VIEW_BR GV, BW_LOG_TABLE ULT '  " + System.Environment.NewLine +
    @"             || ' WHERE ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID '|| :STRCONDITION;*/  " + System.Environment.NewLine +
    @"       /* EXCLUDE LIST */  " + System.Environment.NewLine +
    @"       SELECT COUNT(*) FROM EXCLUDE_TABLE INTO :URL_COUNT;  " + System.Environment.NewLine +
    @"       SELECT ENABLE_EXCLUDE_LST FROM SETTINGS_TABLE INTO :ENABLE_EXCLUDE_LST;  " + System.Environment.NewLine +
    @"       IF (ENABLE_EXCLUDE_LST = 0) THEN  " + System.Environment.NewLine +
    @"       BEGIN  " + System.Environment.NewLine +
    @"            URL_COUNT = 0;  " + System.Environment.NewLine +
    @"       END  " + System.Environment.NewLine +
    @"       STRTIME = IIF(STRMONDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRMONDAY || ')', STRTIME);  " + System.Environment.NewLine +
    @"       STRTIME = IIF(STRTUESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTUESDAY || ')', STRTIME);  " + System.Environment.NewLine +
    @"       STRTIME = IIF(STRWEDNESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRWEDNESDAY || ')', STRTIME);  " + System.Environment.NewLine +
    @"       STRTIME = IIF(STRTHURSDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTHURSDAY || ')', STRTIME);  " + System.Environment.NewLine +
    @"       STRTIME = IIF(STRFRIDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRFRIDAY || ')', STRTIME);  " + System.Environment.NewLine +
    @"       STRTIME = IIF(STRSATURDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSATURDAY || ')', STRTIME);  " + System.Environment.NewLine +
    @"       STRTIME = IIF(STRSUNDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSUNDAY || ')', STRTIME);  " + System.Environment.NewLine +
    "  \t  IF(OMIT_DATA=0) THEN  " + System.Environment.NewLine +
    @"         BEGIN  " + System.Environment.NewLine +
    @"         /* DO NOT OMIT USERS WITH NO DATA*/  " + System.Environment.NewLine +
    @"             IF (URL_COUNT > 0) THEN  " + System.Environment.NewLine +
    @"             BEGIN  " + System.Environment.NewLine +
    @"                 STR_EXCLUDE= ' AND (SELECT COUNT(*) FROM EXCLUDE_TABLE WHERE UPPER(URL) LIKE ''%'' || UPPER(EXCLUDE_URL) || ''%'') = 0';  " + System.Environment.NewLine +
    @"             END  " + System.Environment.NewLine +
    @"             IF (STRTIME <> '') THEN  " + System.Environment.NewLine +
    @"             BEGIN  " + System.Environment.NewLine +
    @"                STR = 'SELECT DISTINCT GROUP_ID,(SELECT GT.GROUP_NAME FROM GROUP_TABLE GT WHERE GT.GROUP_ID=GV.PARENT_ID) AS '  " + System.Environment.NewLine +
    @"                   || ' GROUPPARENT,GROUP_NAME, USER_NAME, COMPUTER_NAME, URL,CATEGORY_IDS,  SUM(SENT_BYTES),  SUM(RECEIVED_BYTES), COMPUTER_ALIAS '  " + System.Environment.NewLine +
    @"                   || ' FROM GROUP_USER_VIEW_BR GV LEFT JOIN BW_LOG_TABLE ULT '  " + System.Environment.NewLine +
    @"                   || ' ON ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID '  " + System.Environment.NewLine +
    @"                   || 'AND (CATEGORY_IDS <> ''Null'' AND CATEGORY_IDS <>'''' AND CATEGORY_IDS <>''0'')'  " + System.Environment.NewLine +
    @"                   || ' AND ( GV.COMPUTER_USER_ID IN ( SELECT COMPUTER_USER_ID FROM  GROUP_USER_VIEW_BR GV  '|| :STRSUBCONDITION ||') '  " + System.Environment.NewLine +
    @"                   || :STRRANGE  ||' AND ( '|| :STRTIME || ')' || STR_EXCLUDE || IIF(IDLE_TIME_STATUS = 1 AND DISPLAY_IDLETIME_URLS = 0, ' AND DATEDIFF(SECOND, VISITED_TIME, LAST_UPDATED) < ' || :IDLE_TIME, '') || ') '  " + System.Environment.NewLine +
    @"                   || :STRCONDITION;  " + System.Environment.NewLine +
    @"                STR = STR || ' AND((' || STRTIME || ') OR VISITED_TIME IS NULL)';  " + System.Environment.NewLine +
    @"                 /* STR = STR || ' AND(' || STRTIME || ')';*/  " + System.Environment.NewLine +
    @"             END  " + System.Environment.NewLine +
    @"             ELSE  " + System.Environment.NewLine +
    @"             BEGIN  " + System.Environment.NewLine +
    @"                STR = 'SELECT DISTINCT GROUP_ID,(SELECT GT.GROUP_NAME FROM GROUP_TABLE GT WHERE GT.GROUP_ID=GV.PARENT_ID) AS '  " + System.Environment.NewLine +
    @"                   || ' GROUPPARENT,GROUP_NAME, USER_NAME, COMPUTER_NAME, URL,CATEGORY_IDS, SUM(SENT_BYTES),  SUM(RECEIVED_BYTES), COMPUTER_ALIAS '  " + System.Environment.NewLine +
    @"                   || ' FROM GROUP_USER_VIEW_BR GV LEFT JOIN BW_LOG_TABLE ULT '  " + System.Environment.NewLine +
    @"                   || ' ON ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID '  " + System.Environment.NewLine +
    @"                   || 'AND (CATEGORY_IDS <> ''Null'' AND CATEGORY_IDS <>'''' AND CATEGORY_IDS <>''0'')'  " + System.Environment.NewLine +
    @"                   || ' AND ( GV.COMPUTER_USER_ID IN ( SELECT COMPUTER_USER_ID FROM  GROUP_USER_VIEW_BR GV  '|| :STRSUBCONDITION ||') '  " + System.Environment.NewLine +
    @"                   || :STRRANGE || STR_EXCLUDE || IIF(IDLE_TIME_STATUS = 1 AND DISPLAY_IDLETIME_URLS = 0, ' AND DATEDIFF(SECOND, VISITED_TIME, LAST_UPDATED) < ' || :IDLE_TIME, '') || ') '  " + System.Environment.NewLine +
    @"                   || :STRCONDITION;  " + System.Environment.NewLine +
    @"             END  " + System.Environment.NewLine +
    "       \t    /* URL TIMEOUT */  " + System.Environment.NewLine +
    @"             IF (IDLE_TIME_STATUS = 1) THEN  " + System.Environment.NewLine +
    @"             BEGIN  " + System.Environment.NewLine +
    @"              IF(DISPLAY_IDLETIME_URLS = 0) THEN  " + System.Environment.NewLine +
    @"              BEGIN  " + System.Environment.NewLine +
    @"                 /*STR = STR || ' AND DATEDIFF(SECOND, VISITED_TIME, LAST_UPDATED) < ' || :IDLE_TIME;*/  " + System.Environment.NewLine +
    @"                   STR = STR || ' AND (VISITED_TIME IS NULL OR DATEDIFF(SECOND, VISITED_TIME, LAST_UPDATED) < ' || :IDLE_TIME || ')';  " + System.Environment.NewLine +
    @"              END  " + System.Environment.NewLine +
    "             END\t  " + System.Environment.NewLine +
    @"         END  " + System.Environment.NewLine +
    @"           ELSE IF(OMIT_DATA=1) THEN  " + System.Environment.NewLine +
    @"         BEGIN  " + System.Environment.NewLine +
    @"         /*OMIT USERS WITH NO DATA*/  " + System.Environment.NewLine +
    @"           STR = 'SELECT DISTINCT GROUP_ID,(SELECT GT.GROUP_NAME FROM GROUP_TABLE GT WHERE GT.GROUP_ID=GV.PARENT_ID) AS '  " + System.Environment.NewLine +
    @"             || ' GROUPPARENT,GROUP_NAME, USER_NAME, COMPUTER_NAME, URL, CATEGORY_IDS, SUM(SENT_BYTES),  SUM(RECEIVED_BYTES), COMPUTER_ALIAS '  " + System.Environment.NewLine +
    @"             || ' FROM GROUP_USER_VIEW_BR GV, BW_LOG_TABLE ULT '  " + System.Environment.NewLine +
    @"             || ' WHERE ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID '  " + System.Environment.NewLine +
    @"              || 'AND (CATEGORY_IDS <> ''Null'' AND CATEGORY_IDS <>'''' AND CATEGORY_IDS <>''0'')'  " + System.Environment.NewLine +
    @"             || :STRCONDITION;  " + System.Environment.NewLine +
    @"           IF (STRTIME <> '') THEN  " + System.Environment.NewLine +
    @"           BEGIN  " + System.Environment.NewLine +
    @"                STR = STR || ' AND(' || STRTIME || ')';  " + System.Environment.NewLine +
    @"           END  " + System.Environment.NewLine +
    @"           IF (URL_COUNT > 0) THEN  " + System.Environment.NewLine +
    @"           BEGIN  " + System.Environment.NewLine +
    @"               STR = STR || ' AND (SELECT COUNT(*) FROM EXCLUDE_TABLE WHERE UPPER(URL) LIKE ''%'' || UPPER(EXCLUDE_URL) || ''%'') = 0';  " + System.Environment.NewLine +
    @"           END  " + System.Environment.NewLine +
    "        \t/* URL TIMEOUT */  " + System.Environment.NewLine +
    @"           IF (IDLE_TIME_STATUS = 1) THEN  " + System.Environment.NewLine +
    @"           BEGIN  " + System.Environment.NewLine +
    @"            IF(DISPLAY_IDLETIME_URLS = 0) THEN  " + System.Environment.NewLine +
    @"            BEGIN  " + System.Environment.NewLine +
    @"               STR = STR || ' AND DATEDIFF(SECOND, VISITED_TIME, LAST_UPDATED) < ' || :IDLE_TIME;  " + System.Environment.NewLine +
    @"            END  " + System.Environment.NewLine +
    @"           END    " + System.Environment.NewLine +
    @"         END  " + System.Environment.NewLine +
    @"       STR = STR || '  GROUP BY GROUP_ID,GROUPPARENT,GROUP_NAME,USER_NAME,COMPUTER_NAME,URL,CATEGORY_IDS,COMPUTER_ALIAS,GV.PARENT_ID ';  " + System.Environment.NewLine +
    @"       STR = STR || ' ORDER BY 1, 2, 3, 4, ' || :INTSORT || ' ' || :STRSORT;  " + System.Environment.NewLine +
    @"       FOR EXECUTE STATEMENT (STR)  " + System.Environment.NewLine +
    @"         INTO :USERGROUPID,  " + System.Environment.NewLine +
    @"         :GROUPPARENT,  " + System.Environment.NewLine +
    @"         :USERGROUPNAME,  " + System.Environment.NewLine +
    @"         :USERNAME,  " + System.Environment.NewLine +
    @"         :COMPUTERNAME,  " + System.Environment.NewLine +
    @"         :URL,  " + System.Environment.NewLine +
    @"         :CATEGORY_IDS,  " + System.Environment.NewLine +
    @"         :SENT_BYTES,  " + System.Environment.NewLine +
    @"         :RECEIVE_BYTES,  " + System.Environment.NewLine +
    @"         :COMPUTER_ALIAS  " + System.Environment.NewLine +
    @"         DO  " + System.Environment.NewLine +
    @"         BEGIN  " + System.Environment.NewLine +
    @"         CATEGORY='';  " + System.Environment.NewLine +
    @"          IF(CATEGORY_IDS <>'' AND CATEGORY_IDS <>'0') THEN  " + System.Environment.NewLine +
    @"          BEGIN  " + System.Environment.NewLine +
    @"               CAT_NAME='';  " + System.Environment.NewLine +
    @"               CATEGORY_NAMES_STRING='';  " + System.Environment.NewLine +
    @"               STRQUERY='SELECT CATEGORY_NAME FROM CATEGORY_TABLE WHERE CATEGORY_ID IN('|| :CATEGORY_IDS ||')';  " + System.Environment.NewLine +
    @"               FOR EXECUTE STATEMENT (STRQUERY) INTO :CAT_NAME  " + System.Environment.NewLine +
    @"               DO  " + System.Environment.NewLine +
    @"               BEGIN  " + System.Environment.NewLine +
    @"                CATEGORY_NAMES_STRING = CATEGORY_NAMES_STRING || :CAT_NAME || ',';  " + System.Environment.NewLine +
    @"               END  " + System.Environment.NewLine +
    @"               IF(CATEGORY_NAMES_STRING <>'') THEN  " + System.Environment.NewLine +
    @"               BEGIN  " + System.Environment.NewLine +
    @"                CATNAMELENGTH=CHAR_LENGTH(CATEGORY_NAMES_STRING);  " + System.Environment.NewLine +
    @"                CATEGORY=SUBSTRING(CATEGORY_NAMES_STRING FROM 1 FOR CATNAMELENGTH-1);  " + System.Environment.NewLine +
    @"               END   " + System.Environment.NewLine +
    @"               ELSE IF(CATEGORY_NAMES_STRING ='') THEN  " + System.Environment.NewLine +
    @"               BEGIN  " + System.Environment.NewLine +
    @"                CATEGORY='Unknown';  " + System.Environment.NewLine +
    @"               END  " + System.Environment.NewLine +
    @"          END  " + System.Environment.NewLine +
    @"         SUSPEND;  " + System.Environment.NewLine +
    @"         END  " + System.Environment.NewLine +
            @"  END; ";

            // The idle test applies only when IDLE_TIME_STATUS is 1 and DISPLAY_IDLETIME_URLS is
            // 0. It counts a log row only if the seconds from VISITED_TIME to LAST_UPDATED are
            // below IDLE_TIME, so with IDLE_TIME 300 a visit last updated 400 seconds later is
            // left out. GROUP BY lists every non-summed column plus GV.PARENT_ID, which the
            // parent-name subquery reads. The sort is columns 1 to 4, then column INTSORT in
            // direction STRSORT: INTSORT 8 with 'DESC' orders rows within each group and user by
            // SUM(SENT_BYTES), largest first. Every parameter is pasted into the SQL text as
            // written.
            return SQL;
            

        }
        /// <summary>
        /// Returns ALTER text for OPERATOR_PUT, so the procedure must already exist. It adds an
        /// operator only when no stored row has the same name, ignoring case, and then returns
        /// RET_VAL 1. Otherwise it changes nothing and returns 0. SUSPEND makes it selectable, so a
        /// caller gets one row either way.
        /// </summary>
        public string ALTER_PROCEDURE_OPERATOR_PUT()
        {
            // New rows get all-zero strings for the CW, AP, BC, BR and PM permission columns,
            // CREATED_DATE and LAST_ACCESSED set to the current date, and DAYS_MORE 91. The
            // defaults are written here, while UPDATE_OPERATOR_TABLE_AP appends one '0' to the AP
            // strings of operators already stored, so the two should be changed together.
            string SQL; SQL =
            @" ALTER PROCEDURE OPERATOR_PUT( " + System.Environment.NewLine +
                    @"   OPERATOR_NAME VARCHAR(90), " + System.Environment.NewLine +
                    @"   OPERATOR_DESCRIPTION VARCHAR(50), " + System.Environment.NewLine +
                    @"   OPERATOR_PASSWORD VARCHAR(256), " + System.Environment.NewLine +
                    @"   OPERATOR_PERMISSIONS INTEGER, " + System.Environment.NewLine +
                    @"   OPERATOR_OPERATIONS VARCHAR(256), " + System.Environment.NewLine +
                    @"   TREEVIEW_WIDTH INTEGER, " + System.Environment.NewLine +
                    @"   ALIAS_WIDTH INTEGER, " + System.Environment.NewLine +
                    @"   COMPUTER_WIDTH INTEGER, " + System.Environment.NewLine +
                    @"   IP_WIDTH INTEGER, " + System.Environment.NewLine +
                    @"   CONNECTION_WIDTH INTEGER, " + System.Environment.NewLine +
                    @"   STATUS_WIDTH INTEGER) " + System.Environment.NewLine +
                    @" RETURNS( " + System.Environment.NewLine +
                    @"   RET_VAL INTEGER) " + System.Environment.NewLine +
                    @" AS " + System.Environment.NewLine +
                    @" DECLARE VARIABLE OPCOUNT INTEGER; " + System.Environment.NewLine +
                    @" DECLARE VARIABLE OPERATOR_OPERATIONS_CW VARCHAR(255); " + System.Environment.NewLine +
                    @" DECLARE VARIABLE OPERATOR_OPERATIONS_AP VARCHAR(255); " + System.Environment.NewLine +
                    @" DECLARE VARIABLE OPERATOR_OPERATIONS_BC VARCHAR(255); " + System.Environment.NewLine +
                    @" DECLARE VARIABLE OPERATOR_OPERATIONS_BR VARCHAR(255); " + System.Environment.NewLine +
                    @" DECLARE VARIABLE OPERATOR_OPERATIONS_PM VARCHAR(255); " + System.Environment.NewLine +

                    @" BEGIN   " + System.Environment.NewLine +
                    @"   OPERATOR_OPERATIONS_CW ='00000000';    " + System.Environment.NewLine +
                    @"   OPERATOR_OPERATIONS_AP ='0000000000';    " + System.Environment.NewLine +
                    @"   OPERATOR_OPERATIONS_BC ='000000000000000000000000';   " + System.Environment.NewLine +
                    @"   OPERATOR_OPERATIONS_BR ='000000000000000000000';    " + System.Environment.NewLine +
                    @"   OPERATOR_OPERATIONS_PM ='000000';    " + System.Environment.NewLine +
                    @"   SELECT COUNT(OPERATOR_ID) FROM OPERATOR_TABLE WHERE UPPER(OPERATOR_NAME)=UPPER(:OPERATOR_NAME) INTO :OPCOUNT;    " + System.Environment.NewLine +
                    @"   IF (OPCOUNT=0) THEN   " + System.Environment.NewLine +
                    @"   BEGIN   " + System.Environment.NewLine +
                    @"   INSERT INTO OPERATOR_TABLE ( OPERATOR_NAME,OPERATOR_DESCRIPTION,OPERATOR_PASSWORD,OPERATOR_PERMISSIONS,OPERATOR_OPERATIONS,    " + System.Environment.NewLine +
                    @"   TREEVIEW_WIDTH, ALIAS_WIDTH,COMPUTER_WIDTH,IP_WIDTH,CONNECTION_WIDTH,STATUS_WIDTH,OPERATOR_OPERATIONS_CW,OPERATOR_OPERATIONS_AP,    " + System.Environment.NewLine +
                    @"   OPERATOR_OPERATIONS_BC,OPERATOR_OPERATIONS_BR,OPERATOR_OPERATIONS_PM,CREATED_DATE,DAYS_MORE,LAST_ACCESSED )    " + System.Environment.NewLine +
                    @"   VALUES ( :OPERATOR_NAME,:OPERATOR_DESCRIPTION,:OPERATOR_PASSWORD,:OPERATOR_PERMISSIONS,:OPERATOR_OPERATIONS,:TREEVIEW_WIDTH,    " + System.Environment.NewLine +
                    @"   :ALIAS_WIDTH, :COMPUTER_WIDTH,:IP_WIDTH,:CONNECTION_WIDTH,:STATUS_WIDTH,:OPERATOR_OPERATIONS_CW,:OPERATOR_OPERATIONS_AP,:OPERATOR_OPERATIONS_BC,   " + System.Environment.NewLine +
                    @"   :OPERATOR_OPERATIONS_BR, :OPERATOR_OPERATIONS_PM,CURRENT_DATE,91,CURRENT_DATE );    " + System.Environment.NewLine +
                    @"   RET_VAL=1;   " + System.Environment.NewLine +
                    @"   END   " + System.Environment.NewLine +
                    @"   ELSE     " + System.Environment.NewLine +
                    @"   BEGIN    " + System.Environment.NewLine +
                    @"   RET_VAL=0;   " + System.Environment.NewLine +
                    @"   END    " + System.Environment.NewLine +
                    @"   SUSPEND;   " + System.Environment.NewLine +
                    @"   END; ";

            return SQL;

        }
        /// <summary>
        /// Returns CREATE PROCEDURE text for UPDATE_OPERATOR_TABLE_AP, not a call to it. The
        /// statement fails if that procedure already exists, and no AP string changes until
        /// something executes the procedure. Each execution walks every OPERATOR_TABLE row and
        /// appends one '0' to OPERATOR_OPERATIONS_AP, so two runs add two: '0110' becomes '01100'
        /// after one run. A NULL AP string stays NULL, since concatenating with NULL yields NULL.
        /// </summary>
        public string UPDATE_OPERATOR_TABLE()
        {
            // Each fetched row is updated by its own OPERATOR_ID inside the loop over the same
            // table, so rows change one at a time.
            string SQL; SQL =
           @" CREATE PROCEDURE UPDATE_OPERATOR_TABLE_AP " + System.Environment.NewLine +
            @" AS " + System.Environment.NewLine +
            @" DECLARE VARIABLE OPERATORID INTEGER; " + System.Environment.NewLine +
            @" DECLARE VARIABLE OPERATOROPERATIONSAP VARCHAR(50); " + System.Environment.NewLine +
            @" DECLARE VARIABLE OPERATOROPERATIONSAPNEW VARCHAR(50); " + System.Environment.NewLine +
        @" BEGIN " + System.Environment.NewLine +
            @" FOR SELECT OPERATOR_ID, OPERATOR_OPERATIONS_AP FROM OPERATOR_TABLE INTO  " + System.Environment.NewLine +
        @" :OPERATORID, :OPERATOROPERATIONSAP " + System.Environment.NewLine +
         @" DO " + System.Environment.NewLine +
         @" BEGIN " + System.Environment.NewLine +
            @" OPERATOROPERATIONSAPNEW= :OPERATOROPERATIONSAP || '0' ; " + System.Environment.NewLine +
            @" UPDATE OPERATOR_TABLE SET OPERATOR_OPERATIONS_AP= :OPERATOROPERATIONSAPNEW  " + System.Environment.NewLine +
             @" WHERE OPERATOR_ID=:OPERATORID; " + System.Environment.NewLine +
             @" END " + System.Environment.NewLine +
        @" END;";

            return SQL;

        }

        /// <summary>
        /// Returns ALTER TABLE text that sets DEVICELIST_TABLE.PRODUCT_DESC to VARCHAR(500), the
        /// same length that ALLOWED_LIST_GET_AP and DEVICE_GET_LIST_AP declare for the description
        /// they return. Firebird accepts this only if 500 is not shorter than the column's current
        /// declared length.
        /// </summary>
        public string ALTER_COLUMN_PRODUCT_DESC()
        {
            string SQL; SQL =
          @" ALTER TABLE DEVICELIST_TABLE " + System.Environment.NewLine +
            @" ALTER COLUMN PRODUCT_DESC " + System.Environment.NewLine +
            @"    TYPE VARCHAR(500); ";

            return SQL;
        }

        /// <summary>
        /// Returns ALTER text for ALLOWED_LIST_GET_AP. The server-mode check is inside a comment,
        /// so only the PC-mode block runs and returns one row per distinct device that has a
        /// DEVICE_ALLOWEDLIST_TABLE row for GROUP_ID. The WHERE on DAT.GROUP_ID removes devices
        /// without such a row even though DAT is LEFT JOINed. The LEFT JOIN to COMPUTER_TABLE keeps
        /// devices with no computer and returns NULL for COMPUTER_NAME. ACTIVE_STATUS counts the
        /// group's allowed-list rows for the device, so under this WHERE it is at least 1.
        /// </summary>
        public string ALTER_STORED_PROCEDURE_ALLOWED_LIST_GET_AP()
        {
            // DESCRIPTION is filled from PRODUCT_DESC at the widened 500-character length.
            // FILTER_STATUS is second in both the SELECT and INTO lists, and the two lists must
            // stay paired column by column.
            string SQL; SQL =
          @" ALTER PROCEDURE ALLOWED_LIST_GET_AP( " + System.Environment.NewLine +
            @"   GROUP_ID INTEGER) " + System.Environment.NewLine +
        @" RETURNS( " + System.Environment.NewLine +
            @"   DEVICE_LIST_ID INTEGER, " + System.Environment.NewLine +
            @"   PRODUCT_ID VARCHAR(256), " + System.Environment.NewLine +
            @"   DESCRIPTION VARCHAR(500), " + System.Environment.NewLine +
            @"   DEVICE_TYPE SMALLINT, " + System.Environment.NewLine +
            @"   ACTIVE_STATUS SMALLINT, " + System.Environment.NewLine +
            @"   COMPUTER_NAME VARCHAR(100), " + System.Environment.NewLine +
            @"   LAST_CONNECTED TIMESTAMP, " + System.Environment.NewLine +
            @"   FILTER_STATUS SMALLINT) " + System.Environment.NewLine +
        @" AS " + System.Environment.NewLine +
        @" DECLARE VARIABLE AP_SERVERMODE SMALLINT; " + System.Environment.NewLine +
        @" BEGIN  " + System.Environment.NewLine +
            @"    " + System.Environment.NewLine +
            @"  /*SELECT APP_SERVER_MOD FROM SETTINGS_TABLE INTO :AP_SERVERMODE;  " + System.Environment.NewLine +
            @"  IF (AP_SERVERMODE = 1) THEN  " + System.Environment.NewLine +
            @"  BEGIN  " + System.Environment.NewLine +
            @"  USER MODE  " + System.Environment.NewLine +
            @"  SUSPEND;  " + System.Environment.NewLine +
            @"  END  " + System.Environment.NewLine +
            @"  ELSE */  " + System.Environment.NewLine +
            @"  BEGIN  " + System.Environment.NewLine +
            @"  /* PC MODE */  " + System.Environment.NewLine +
            @"  FOR SELECT DISTINCT DLT.DEVICELIST_ID,  " + System.Environment.NewLine +
            @"  DAT.FILTER_STATUS,  " + System.Environment.NewLine +
            @"  DLT.PRODUCT_ID,  " + System.Environment.NewLine +
            @"  DLT.PRODUCT_DESC,  " + System.Environment.NewLine +
            @"  DLT.DEVICE_TYPE,  " + System.Environment.NewLine +
            @"  (SELECT COUNT(DEVICELIST_ID) FROM DEVICE_ALLOWEDLIST_TABLE  WHERE  " + System.Environment.NewLine +
            @"  GROUP_ID = :GROUP_ID AND DEVICELIST_ID = DLT.DEVICELIST_ID) AS ACTIVE_STATUS, CT.COMPUTER_NAME, DLT.LAST_CONNECTED  " + System.Environment.NewLine +
            @"  FROM DEVICELIST_TABLE DLT LEFT JOIN COMPUTER_TABLE CT ON DLT.COMPUTER_ID = CT.COMPUTER_ID  " + System.Environment.NewLine +
            @"  LEFT JOIN DEVICE_ALLOWEDLIST_TABLE DAT ON DAT.DEVICELIST_ID = DLT.DEVICELIST_ID  WHERE DAT.GROUP_ID=:GROUP_ID INTO  " + System.Environment.NewLine +
            @"  :DEVICE_LIST_ID,  " + System.Environment.NewLine +
            @"  :FILTER_STATUS,  " + System.Environment.NewLine +
            @"  :PRODUCT_ID,  " + System.Environment.NewLine +
            @"  :DESCRIPTION,  " + System.Environment.NewLine +
            @"  :DEVICE_TYPE,  " + System.Environment.NewLine +
            @"  :ACTIVE_STATUS,  " + System.Environment.NewLine +
            @"  :COMPUTER_NAME,  " + System.Environment.NewLine +
            @"  :LAST_CONNECTED  " + System.Environment.NewLine +
            @"    " + System.Environment.NewLine +
            @"  DO  " + System.Environment.NewLine +
            @"  BEGIN  " + System.Environment.NewLine +
            @"  SUSPEND;  " + System.Environment.NewLine +
            @"  END  " + System.Environment.NewLine +
            @"    " + System.Environment.NewLine +
            @"  END  " + System.Environment.NewLine +
            @"  END; ";

            return SQL;
        }

        /// <summary>
        /// Returns ALTER text for DEVICE_GET_LIST_AP. It yields each device on the given group's
        /// allowed list whose DEVICE_TYPE is 1 or 5, with FILTER_STATUS taken from the allowed-list
        /// row. The inner join drops allowed-list rows with no matching device. PRODUCT_ID and
        /// PRODUCT_DESC come back upper-cased. There is no DISTINCT, so a device listed twice for
        /// the group is returned twice.
        /// </summary>
        public string ALTER_STORED_PROCEDURE_DEVICE_GET_LIST_AP()
        {
            string SQL; SQL =
            @"  ALTER PROCEDURE DEVICE_GET_LIST_AP( " + System.Environment.NewLine +
              @"   GROUP_ID INTEGER) " + System.Environment.NewLine +
          @" RETURNS( " + System.Environment.NewLine +
              @"   DEVICELIST_ID INTEGER, " + System.Environment.NewLine +
              @"   PRODUCT_ID VARCHAR(256), " + System.Environment.NewLine +
              @"   PRODUCT_DESC VARCHAR(500), " + System.Environment.NewLine +
              @"   DEVICE_TYPE SMALLINT, " + System.Environment.NewLine +
              @"   FILTER_STATUS SMALLINT) " + System.Environment.NewLine +
          @" AS " + System.Environment.NewLine +
          @" BEGIN   " + System.Environment.NewLine +
              @"  FOR SELECT DLT.DEVICELIST_ID, UPPER(DLT.PRODUCT_ID), UPPER(DLT.PRODUCT_DESC), DLT.DEVICE_TYPE, ALT.FILTER_STATUS   " + System.Environment.NewLine +
              @"  FROM DEVICE_ALLOWEDLIST_TABLE ALT  " + System.Environment.NewLine +
              @"  INNER JOIN DEVICELIST_TABLE DLT ON ALT.DEVICELIST_ID = DLT.DEVICELIST_ID  " + System.Environment.NewLine +
              @"  WHERE GROUP_ID = :GROUP_ID AND DLT.DEVICE_TYPE IN (1,5)  " + System.Environment.NewLine +
              @"  INTO :DEVICELIST_ID, :PRODUCT_ID, :PRODUCT_DESC, :DEVICE_TYPE, :FILTER_STATUS  " + System.Environment.NewLine +
              @"  DO  " + System.Environment.NewLine +
              @"    BEGIN  " + System.Environment.NewLine +
              @"        SUSPEND;  " + System.Environment.NewLine +
              @"    END  " + System.Environment.NewLine +
              @"  END; ";
            return SQL;
        }
    }
}
