/*
 * Produces, as plain strings, the Firebird statements of one schema upgrade step: two column
 * additions, a one-row update, and CREATE OR ALTER texts for a device lookup, bandwidth logging
 * and reports, device-access reports, profile storage and a bypass list. No method opens a
 * connection or keeps state; each assembles its text and returns it for the caller to execute. Run
 * order still matters, because procedures whose static SQL names CATEGORY_IDS or OMIT_DATA compile
 * only once the matching ALTER TABLE has added that column. The report procedures splice
 * caller-built SQL fragments into a dynamic SELECT, run it with FOR EXECUTE STATEMENT and emit
 * each row with SUSPEND.
 */
using System;

namespace CalnoRa.Upgrade
{
    class clsUpgrade_5_2_3_0
    {
        #region "RETRIEVE_DEVICE_INFO"
        /// <summary>
        /// Returns the text of RETRIEVE_DEVICE_INFO, a procedure switched on SELTYPE by separate IF
        /// blocks; each tests a different value, so at most one runs, and a value outside 2 to 9
        /// returns no rows and changes nothing. Branch 3 lists devices whose uppercased PRODUCT_ID
        /// starts with STRDEVICE and that are absent from GROUPID's allowed list, shortest id
        /// first, each paired with a computer name taken with FIRST 1 from that group. It doubles
        /// quotes before splicing STRDEVICE into its dynamic LIKE, so O'B becomes the literal
        /// 'O''B%'. In every branch a % or _ inside STRDEVICE acts as a wildcard.
        /// </summary>
        public String SP_ALTER_RETRIEVE_DEVICE_INFO()
        {
            // STRGROUP, a predicate fragment read only by the first half of branch 7, starts as
            // GV.GROUP_ID=<GROUPID>. For GROUPID below 3 the lowest GROUP_ID in GROUP_PC_VIEW
            // decides instead: above 1 gives GV.PARENT_ID=<GROUPID>, otherwise GV.PARENT_ID=0. So
            // GROUPID 2 with lowest id 1 yields GV.PARENT_ID=0, with lowest id 4 GV.PARENT_ID=2;
            // an empty view leaves GROUPIDA NULL, the test not true, and also GV.PARENT_ID=0.
            // Branch 2 ignores every input but SELTYPE and returns each distinct uppercased
            // PRODUCT_ID cut before its first '(': USB DISK(1234) has '(' at position 9 and keeps
            // 8 characters, USB DISK.
            String RETRIEVE_DEVICE_INFO = " CREATE OR ALTER PROCEDURE RETRIEVE_DEVICE_INFO( " + Environment.NewLine
                + "   SELTYPE INTEGER, " + Environment.NewLine
                + "   GROUPID INTEGER, " + Environment.NewLine
                + "   STRDEVICE VARCHAR(100), " + Environment.NewLine
                + "   OBJID INTEGER) " + Environment.NewLine
                + " RETURNS( " + Environment.NewLine
                + "   DEVICETYPE VARCHAR(100), " + Environment.NewLine
                + "   DEVICENAME VARCHAR(100), " + Environment.NewLine
                + "   DEVICELISTID INTEGER, " + Environment.NewLine
                + "   PRODUCTID VARCHAR(100), " + Environment.NewLine
                + "   PRODUCTDESC VARCHAR(500), " + Environment.NewLine
                + "   COMPUTERNAME VARCHAR(100), " + Environment.NewLine
                + "   LASTCONNECTED TIMESTAMP, " + Environment.NewLine
                + "   RETCOUNT INTEGER) " + Environment.NewLine
                + " AS " + Environment.NewLine +
                " DECLARE VARIABLE STRDEVNAME VARCHAR(10000); " + Environment.NewLine +
                " DECLARE VARIABLE GROUPDETAILS VARCHAR(100); " + Environment.NewLine +
                " DECLARE VARIABLE STRDEVNAME1 VARCHAR(1000); " + Environment.NewLine +
                " DECLARE VARIABLE CNTR INTEGER DEFAULT 0; " + Environment.NewLine +
                " DECLARE VARIABLE STRGROUP VARCHAR(100); " + Environment.NewLine +
                " DECLARE VARIABLE STRCOUNT VARCHAR(1000); " + Environment.NewLine +
                " DECLARE VARIABLE STRCOUNT1 VARCHAR(1000); " + Environment.NewLine +
                " DECLARE VARIABLE GROUPIDA INTEGER; " + Environment.NewLine +
                " BEGIN             " + Environment.NewLine +
                "            STRGROUP= 'GV.GROUP_ID=' || :GROUPID ;     " + Environment.NewLine +
                "            IF(:GROUPID<3) THEN     " + Environment.NewLine +
                "            BEGIN     " + Environment.NewLine +
                "            GROUPIDA= (SELECT FIRST 1 GROUP_ID FROM GROUP_PC_VIEW GV ORDER BY GROUP_ID ASC);    " + Environment.NewLine +
                "            IF (GROUPIDA>1) THEN    " + Environment.NewLine +
                "            BEGIN    " + Environment.NewLine +
                "            STRGROUP= 'GV.PARENT_ID=' ||:GROUPID ;     " + Environment.NewLine +
                "            END            " + Environment.NewLine +
                "            ELSE    " + Environment.NewLine +
                "            BEGIN    " + Environment.NewLine +
                "             STRGROUP= 'GV.PARENT_ID=0';     " + Environment.NewLine +
                "            END    " + Environment.NewLine +
                "            END      " + Environment.NewLine +
                "                IF(SELTYPE=2) THEN /* RETRIEVES DEVICENAME FROM THE TABLE*/         " + Environment.NewLine +
                "             BEGIN         " + Environment.NewLine +
                "               STRDEVNAME= 'SELECT DISTINCT SUBSTRING(UPPER(DT.PRODUCT_ID) FROM 1 FOR CASE WHEN POSITION(''('' IN DT.PRODUCT_ID)>0 THEN POSITION(''('' IN DT.PRODUCT_ID)-1 '        " + Environment.NewLine +
                "               || 'ELSE CHARACTER_LENGTH(DT.PRODUCT_ID) END) AS PRODUCT_ID FROM DEVICELIST_TABLE DT '        " + Environment.NewLine +
                "               || 'JOIN GROUP_PC_VIEW GV ON DT.COMPUTER_ID=GV.COMPUTER_ID '                        " + Environment.NewLine +
                "               || 'AND DT.DEVICE_TYPE IN (1,5) ORDER BY UPPER(DT.PRODUCT_ID) ASC ';      " + Environment.NewLine +
                "               FOR EXECUTE STATEMENT(STRDEVNAME) INTO :PRODUCTID       " + Environment.NewLine +
                "             DO        " + Environment.NewLine +
                "             BEGIN        " + Environment.NewLine +
                "             SUSPEND;        " + Environment.NewLine +
                "             END         " + Environment.NewLine +
                "             END         " + Environment.NewLine +
                "            IF(SELTYPE=3) THEN  /* RETRIEVES DEVICE DETAILS FROM THE TABLE*/            " + Environment.NewLine +
                "            BEGIN            " + Environment.NewLine +
                "            STRDEVNAME=' SELECT DISTINCT(DT.DEVICELIST_ID),UPPER(DT.PRODUCT_ID),UPPER(DT.PRODUCT_DESC),(SELECT FIRST 1 COMPUTER_NAME FROM GROUP_PC_VIEW WHERE GROUP_ID= '||:GROUPID|| '),DT.LAST_CONNECTED FROM DEVICELIST_TABLE DT '            " + Environment.NewLine +
                "            || ' WHERE DT.DEVICE_TYPE IN (1,5) AND DT.DEVICELIST_ID NOT IN (SELECT DEVICELIST_ID FROM DEVICE_ALLOWEDLIST_TABLE WHERE GROUP_ID= '||:GROUPID|| ') '            " + Environment.NewLine +
                "            || ' AND UPPER(DT.PRODUCT_ID) LIKE('''||REPLACE(UPPER(:STRDEVICE),'''','''''')||'%'')'            " + Environment.NewLine +
                "            || ' ORDER BY CHARACTER_LENGTH(DT.PRODUCT_ID) ASC ';            " + Environment.NewLine +
                "            FOR EXECUTE STATEMENT(STRDEVNAME) INTO :DEVICELISTID, :PRODUCTID,:PRODUCTDESC,:COMPUTERNAME,:LASTCONNECTED            " + Environment.NewLine +
                "            DO            " + Environment.NewLine +
                "            BEGIN            " + Environment.NewLine +
                "            SUSPEND;            " + Environment.NewLine +
                "            END            " + Environment.NewLine +
                "            END              " + Environment.NewLine +
                "              IF(SELTYPE=4) THEN  /* CHECKS IF PRODUCTID IN ALLOWEDLIST*/            " + Environment.NewLine +
                "              BEGIN                  " + Environment.NewLine +
                "                 SELECT COUNT(DT.PRODUCT_ID) FROM DEVICELIST_TABLE DT JOIN DEVICE_ALLOWEDLIST_TABLE DAT ON            " + Environment.NewLine +
                "                 DT.DEVICELIST_ID=DAT.DEVICELIST_ID AND DAT.GROUP_ID=:GROUPID AND DT.DEVICE_TYPE IN (1,5) WHERE UPPER(DT.PRODUCT_ID) LIKE '' ||UPPER(:STRDEVICE) ||'%' AND DAT.FILTER_STATUS=:OBJID INTO :RETCOUNT;           " + Environment.NewLine +
                "                 SUSPEND;           " + Environment.NewLine +
                "              END            " + Environment.NewLine +
                "                 IF(SELTYPE=5) THEN  /* CHECKS TO DISPLAY PRODUCT ID WITHOUT SERIAL NUMBER*/            " + Environment.NewLine +
                "              BEGIN             " + Environment.NewLine +
                "               FOR SELECT DT.PRODUCT_ID FROM DEVICE_ALLOWEDLIST_TABLE DLT INNER JOIN DEVICELIST_TABLE DT            " + Environment.NewLine +
                "               ON DLT.DEVICELIST_ID = DT.DEVICELIST_ID WHERE GROUP_ID = :GROUPID AND DT.DEVICE_TYPE IN (1,5) INTO  :PRODUCTID           " + Environment.NewLine +
                "               DO            " + Environment.NewLine +
                "              BEGIN            " + Environment.NewLine +
                "                  SUSPEND;            " + Environment.NewLine +
                "              END            " + Environment.NewLine +
                "              END           " + Environment.NewLine +
                "               IF(SELTYPE=6) THEN  /* CHECKS IF PRODUCTID SHOULD BE DISPLAYED WITHOUT SERIAL NUMBER*/            " + Environment.NewLine +
                "              BEGIN                     " + Environment.NewLine +
                "                SELECT COUNT(DT.PRODUCT_ID) FROM DEVICELIST_TABLE DT JOIN DEVICE_ALLOWEDLIST_TABLE DAT ON            " + Environment.NewLine +
                "                 DT.DEVICELIST_ID=DAT.DEVICELIST_ID AND DAT.GROUP_ID=:GROUPID AND DT.DEVICE_TYPE IN (1,5) WHERE UPPER(DT.PRODUCT_ID) LIKE '' ||UPPER(:STRDEVICE) ||'%' INTO :RETCOUNT;           " + Environment.NewLine +
                "                 SUSPEND;           " + Environment.NewLine +
                "              END      " + Environment.NewLine +
                "                IF(SELTYPE=7) THEN  /* CHECKS WHETHER TO DISPLAY THE PRODUCTID IN COMBOBOX*/            " + Environment.NewLine +
                "              BEGIN           " + Environment.NewLine +
                "                STRDEVNAME1=:STRDEVICE||'(';   " + Environment.NewLine +
                "                STRCOUNT1= (SELECT COUNT(DISTINCT DT.PRODUCT_ID) FROM DEVICELIST_TABLE DT JOIN GROUP_PC_VIEW GV ON GV.COMPUTER_ID=DT.COMPUTER_ID AND GV.GROUP_ID=:GROUPID);  " + Environment.NewLine +
                "                IF(STRCOUNT1>0) THEN  " + Environment.NewLine +
                "                BEGIN                    " + Environment.NewLine +
                "                STRCOUNT= 'SELECT COUNT(DISTINCT DEVICELIST_ID) FROM DEVICELIST_TABLE DT JOIN GROUP_PC_VIEW GV ON DT.COMPUTER_ID=GV.COMPUTER_ID AND '     " + Environment.NewLine +
                "                ||:STRGROUP          " + Environment.NewLine +
                "                || 'AND DT.DEVICE_TYPE IN (1,5) WHERE UPPER(PRODUCT_ID) LIKE ''' ||REPLACE(UPPER(:STRDEVNAME1),'''','''''') || '%''';     " + Environment.NewLine +
                "                 FOR EXECUTE STATEMENT (STRCOUNT) INTO :CNTR       " + Environment.NewLine +
                "                 DO     " + Environment.NewLine +
                "                 BEGIN     " + Environment.NewLine +
                "                STRDEVNAME= 'SELECT DISTINCT ((SELECT COUNT(DAT.DEVICELIST_ID) FROM DEVICE_ALLOWEDLIST_TABLE DAT WHERE DAT.GROUP_ID= '||:GROUPID         " + Environment.NewLine +
                "                 || 'AND DAT.DEVICELIST_ID IN( SELECT DISTINCT DEVICELIST_ID FROM DEVICELIST_TABLE DT JOIN GROUP_PC_VIEW GV ON '||:STRGROUP          " + Environment.NewLine +
                "                 || ' AND DT.DEVICE_TYPE IN (1,5) WHERE UPPER(PRODUCT_ID) LIKE ''' ||REPLACE(UPPER(:STRDEVNAME1),'''','''''') || '%'')) '       " + Environment.NewLine +
                "                 || ' -( CASE WHEN ' || :CNTR ||'  >0 THEN ' || :CNTR ||' ELSE 1 END )) FROM RDB$DATABASE ';     " + Environment.NewLine +
                "                   FOR EXECUTE STATEMENT (STRDEVNAME) INTO :RETCOUNT     " + Environment.NewLine +
                "                DO                 " + Environment.NewLine +
                "                SUSPEND;       " + Environment.NewLine +
                "                END  " + Environment.NewLine +
                "                END    " + Environment.NewLine +
                "                ELSE  " + Environment.NewLine +
                "                BEGIN  " + Environment.NewLine +
                "                   STRCOUNT= 'SELECT COUNT(DISTINCT DEVICELIST_ID) FROM DEVICELIST_TABLE DT '   " + Environment.NewLine +
                "                || ' WHERE DT.DEVICE_TYPE IN (1,5) AND UPPER(PRODUCT_ID) LIKE ''' ||REPLACE(UPPER(:STRDEVNAME1),'''','''''') || '%''';     " + Environment.NewLine +
                "                 FOR EXECUTE STATEMENT (STRCOUNT) INTO :CNTR       " + Environment.NewLine +
                "                 DO     " + Environment.NewLine +
                "                 BEGIN     " + Environment.NewLine +
                "                STRDEVNAME= 'SELECT DISTINCT ((SELECT COUNT(DAT.DEVICELIST_ID) FROM DEVICE_ALLOWEDLIST_TABLE DAT WHERE DAT.GROUP_ID= '||:GROUPID         " + Environment.NewLine +
                "                 || 'AND DAT.DEVICELIST_ID IN( SELECT DISTINCT DEVICELIST_ID FROM DEVICELIST_TABLE DT '          " + Environment.NewLine +
                "                 || ' WHERE DT.DEVICE_TYPE IN (1,5) AND UPPER(PRODUCT_ID) LIKE ''' ||REPLACE(UPPER(:STRDEVNAME1),'''','''''') || '%'')) '       " + Environment.NewLine +
                "                 || ' -( CASE WHEN ' || :CNTR ||'  >0 THEN ' || :CNTR ||' ELSE 1 END )) FROM RDB$DATABASE ';     " + Environment.NewLine +
                "                   FOR EXECUTE STATEMENT (STRDEVNAME) INTO :RETCOUNT     " + Environment.NewLine +
                "                DO                 " + Environment.NewLine +
                "                SUSPEND;       " + Environment.NewLine +
                "                END  " + Environment.NewLine +
                "                END                " + Environment.NewLine +
                "               END     " + Environment.NewLine +
                "               IF(SELTYPE=8) THEN         " + Environment.NewLine +
                "               BEGIN    " + Environment.NewLine +
                "                DELETE FROM DEVICELIST_TABLE DT WHERE DT.COMPUTER_ID IN ( SELECT  COMPUTER_ID  FROM GROUP_PC_VIEW WHERE GROUP_ID=:GROUPID)         " + Environment.NewLine +
                "               AND UPPER(DT.PRODUCT_ID) LIKE '' ||UPPER(:STRDEVICE) || '%' AND DT.DEVICE_TYPE IN (1,5) ;    " + Environment.NewLine +
                "               END  \t\t\t   " + Environment.NewLine +
                "               IF(SELTYPE=9) THEN         " + Environment.NewLine +
                "               BEGIN   " + Environment.NewLine +
                "               DELETE FROM DEVICE_ALLOWEDLIST_TABLE DAT WHERE DAT.DEVICELIST_ID IN (SELECT DT.DEVICELIST_ID FROM DEVICELIST_TABLE DT      " + Environment.NewLine +
                "               WHERE UPPER(DT.PRODUCT_ID) LIKE '' ||UPPER(:STRDEVICE) ||'%'        " + Environment.NewLine +
                "               AND DT.DEVICE_TYPE IN (1,5)) AND DAT.FILTER_STATUS=:OBJID AND DAT.GROUP_ID=:GROUPID;    " + Environment.NewLine +
                "               END      " + Environment.NewLine +
                "            END; ";
            // Branch 7 appends '(' to STRDEVICE, so TAB matches TAB(12) but not TABLET. When the
            // group's computers report any product, CNTR counts matching DEVICELIST_IDs within
            // STRGROUP's scope, otherwise across all computers; RETCOUNT is the group's
            // allowed-list entries among those devices minus CNTR, or minus 1 when CNTR is 0.
            // Three matches all allowed give 0, two of three give -1. Branches 4 and 6 each return
            // one COUNT row, 4 also requiring FILTER_STATUS = OBJID; 8 deletes the group
            // computers' matching DEVICELIST_TABLE rows, 9 the group's matching allowed-list rows
            // with that status, neither returning rows.
            return RETRIEVE_DEVICE_INFO;
            #endregion
        }

        #region "BW_LOG_TABLE"
        /// <summary>
        /// Returns the DDL adding CATEGORY_IDS to BW_LOG_TABLE, sized VARCHAR(1000) like the
        /// CATEGORY_IDS parameter of BW_LOG_TABLE_PUT_DETAILS_BR and the local of that name in both
        /// bandwidth reports, so a list that fits the parameter also fits the column and the
        /// variable. The column must exist before BW_LOG_TABLE_PUT_DETAILS_BR is compiled, since
        /// that procedure's INSERT names it in static SQL that Firebird resolves at compile time.
        /// The report procedures mention it only inside dynamically built statements, so they
        /// compile without it and only their execution needs it.
        /// </summary>
        public String SP_ALTER_TABLE_BW_LOG_TABLE()
        {
            // No default is given, so rows already in the table read NULL here. The bandwidth
            // reports accept only rows whose CATEGORY_IDS differs from the text Null, from '' and
            // from '0'; each of those comparisons is unknown for a NULL, so rows logged before
            // this step never match, neither in the LEFT JOIN condition nor in the WHERE of the
            // omit-data path. Running the statement a second time raises an error because the
            // column then already exists.
            String SP_ALTER_TABLE_BW_LOG_TABLE = " ALTER TABLE BW_LOG_TABLE ADD CATEGORY_IDS VARCHAR(1000) COLLATE NONE; ";
            // Only the statement text leaves this method; nothing here looks at the table's
            // current columns before the caller runs it.
            return SP_ALTER_TABLE_BW_LOG_TABLE;
        }
        #endregion

        #region "PROFILE_DETAILS_TABLE_AP"
        /// <summary>
        /// Returns a data change rather than DDL: the profile row with PROFILE_ID 1 gets ORDER_TYPE
        /// 14. The UPDATE touches only that key, so a database without such a profile sees zero
        /// rows affected and no error. Because it sets a fixed value, a second run leaves the row
        /// exactly as the first run did.
        /// </summary>
        public String SP_UPDATE_PROFILE_DETAILS_TABLE_AP()
        {
            // PROFILE_GET_DETAILS_AP returns ORDER_TYPE as VARCHAR(20) and PROFILE_DETAILS_PUT_AP
            // accepts it as VARCHAR(20), so callers of those procedures see and send this value as
            // text. A later save of profile 1 through PROFILE_DETAILS_PUT_AP overwrites it with
            // whatever ORDER_TYPE the caller passes, since that procedure's UPDATE sets every
            // stored column.
            String SP_UPDATE_PROFILE_DETAILS_TABLE_AP = "UPDATE PROFILE_DETAILS_TABLE_AP SET ORDER_TYPE=14 WHERE PROFILE_ID=1;";
            return SP_UPDATE_PROFILE_DETAILS_TABLE_AP;
        }
        #endregion

        #region "BW_LOG_TABLE_PUT_DETAILS_BR"
        /// <summary>
        /// Returns the text of BW_LOG_TABLE_PUT_DETAILS_BR, which records at most one bandwidth
        /// sample per call and now stores CATEGORY_IDS with it, so it compiles only after
        /// SP_ALTER_TABLE_BW_LOG_TABLE has added that column. The procedure declares no outputs,
        /// and its closing SUSPEND is reached whether the sample was stored or skipped. Inputs map
        /// to columns by position in the VALUES list, so START_TIME lands in VISITED_TIME and
        /// RECEIVE_BYTES in RECEIVED_BYTES.
        /// </summary>
        public String SP_ALTER_BW_LOG_TABLE_PUT_DETAILS_BR()
        {
            // A NULL or zero CUID skips all work. Otherwise URL_COUNT counts EXCLUDE_TABLE rows
            // whose EXCLUDE_URL occurs anywhere in URL, ignoring case, but only while
            // SETTINGS_TABLE.ENABLE_UPLOAD_URLS is 0; any other value, a NULL or an empty settings
            // table makes that test not true, the count 0, and the URL stored. With the setting at
            // 0 and an entry ads, a URL containing ADS is dropped, and an empty EXCLUDE_URL
            // matches every URL. The settings lookup is a scalar subquery, so more than one
            // SETTINGS_TABLE row makes the statement fail.
            String BW_LOG_TABLE_PUT_DETAILS_BR = " CREATE OR ALTER PROCEDURE BW_LOG_TABLE_PUT_DETAILS_BR( " + Environment.NewLine

                + "   URL VARCHAR(255), " + Environment.NewLine
                + "   SENT_BYTES BIGINT, " + Environment.NewLine
                + "   RECEIVE_BYTES BIGINT, " + Environment.NewLine
                + "   START_TIME TIMESTAMP, " + Environment.NewLine
                + "   LAST_UPDATED TIMESTAMP, " + Environment.NewLine
                + "   CURRENTDATE TIMESTAMP, " + Environment.NewLine
                + "   CUID INTEGER, " + Environment.NewLine
                + "   CATEGORY_IDS VARCHAR(1000)) " + Environment.NewLine
                + " AS " + Environment.NewLine
                + " DECLARE VARIABLE URL_COUNT INTEGER; " + Environment.NewLine
                + " BEGIN " + Environment.NewLine
                + "   URL_COUNT=0; " + Environment.NewLine
                + "   IF ((CUID IS NOT NULL) AND (CUID !=0)) THEN " + Environment.NewLine
                + "   BEGIN " + Environment.NewLine
                + "   SELECT COUNT(*) FROM EXCLUDE_TABLE WHERE (SELECT ENABLE_UPLOAD_URLS FROM SETTINGS_TABLE) = 0 AND UPPER(:URL) LIKE '%' || UPPER(EXCLUDE_URL) || '%' INTO :URL_COUNT; " + Environment.NewLine
                + "   IF (URL_COUNT = 0) then " + Environment.NewLine
                + "   BEGIN " + Environment.NewLine
                + "       INSERT INTO BW_LOG_TABLE(COMPUTER_USER_ID, URL, SENT_BYTES, RECEIVED_BYTES, VISITED_TIME, LAST_UPDATED,CATEGORY_IDS) " + Environment.NewLine
                + "       VALUES(:CUID, :URL, :SENT_BYTES, :RECEIVE_BYTES, :START_TIME, :LAST_UPDATED,:CATEGORY_IDS); " + Environment.NewLine
                + "   END " + Environment.NewLine
                + " END " + Environment.NewLine
                + "   SUSPEND; " + Environment.NewLine
                + " END; ";
            // The returned text opens with CREATE OR ALTER, which creates the procedure when
            // absent and replaces its body when present, so running it twice is allowed. It holds
            // semicolons inside the body and no SET TERM, so it has to reach the server as one
            // statement, not through a tool that splits scripts at each semicolon.
            return BW_LOG_TABLE_PUT_DETAILS_BR;
        }
        #endregion
        #region "BANDWIDTH_GET_PC_BR"
        /// <summary>
        /// Returns the text of BANDWIDTH_GET_PC_BR, a report summing SENT_BYTES and RECEIVED_BYTES
        /// from BW_LOG_TABLE per parent group, group, computer, user, URL, category list and alias
        /// of GROUP_PC_VIEW_BR. The caller's STRCONDITION, STRSUBCONDITION, STRRANGE and weekday
        /// texts are pasted into the statement unchanged, so each must be valid SQL where it lands,
        /// and the three condition fragments must not be NULL where used, since concatenating a
        /// NULL makes the whole statement NULL. GROUP BY and ORDER BY are appended after
        /// STRCONDITION, so it cannot carry either clause itself.
        /// </summary>
        public String SP_BANDWIDTH_GET_PC_BR()
        {
            // URL_COUNT becomes the number of EXCLUDE_TABLE rows, forced to 0 when
            // SETTINGS_TABLE.ENABLE_EXCLUDE_LST is 0, so the exclusion clause is added only when
            // the list is enabled and not empty. STRTIME then joins the non-empty weekday
            // fragments with OR, each in parentheses, in Monday-to-Sunday order whatever the
            // parameter order: Monday A and Wednesday B give (A) OR (B). A NULL weekday makes its
            // <> '' test unknown, so IIF keeps STRTIME as it was and that day is skipped like an
            // empty one. An empty STRTIME means no weekday filter.
            String BANDWIDTH_GET_PC_BR = " CREATE OR ALTER PROCEDURE BANDWIDTH_GET_PC_BR( " + Environment.NewLine
                + "   STRCONDITION VARCHAR(31000), " + Environment.NewLine
                + "   STRSUBCONDITION VARCHAR(23200), " + Environment.NewLine
                + "   STRRANGE VARCHAR(2000), " + Environment.NewLine
                + "   INTSORT INTEGER, " + Environment.NewLine
                + "   STRSORT VARCHAR(5), " + Environment.NewLine
                + "   STRSUNDAY VARCHAR(1300), " + Environment.NewLine
                + "   STRMONDAY VARCHAR(1300), " + Environment.NewLine
                + "   STRTUESDAY VARCHAR(1300), " + Environment.NewLine
                + "   STRWEDNESDAY VARCHAR(1300), " + Environment.NewLine
                + "   STRTHURSDAY VARCHAR(1300), " + Environment.NewLine
                + "   STRFRIDAY VARCHAR(1300), " + Environment.NewLine
                + "   STRSATURDAY VARCHAR(1300), " + Environment.NewLine
                + "   IDLE_TIME_STATUS SMALLINT, " + Environment.NewLine
                + "   DISPLAY_IDLETIME_URLS SMALLINT, " + Environment.NewLine
                + "   IDLE_TIME INTEGER, " + Environment.NewLine
                + "   OMIT_DATA SMALLINT) " + Environment.NewLine
                + " RETURNS( " + Environment.NewLine
                + "   GROUPPARENT VARCHAR(100), " + Environment.NewLine
                + "   COMPUTERGROUPNAME VARCHAR(100), " + Environment.NewLine
                + "   COMPUTERNAME VARCHAR(63), " + Environment.NewLine
                + "   USERNAME VARCHAR(192), " + Environment.NewLine
                + "   URL VARCHAR(257), " + Environment.NewLine
                + "   SENT_BYTES BIGINT, " + Environment.NewLine
                + "   RECEIVE_BYTES BIGINT, " + Environment.NewLine
                + "   COMPUTER_ALIAS VARCHAR(63), " + Environment.NewLine
                + "   CATEGORY VARCHAR(257)) " + Environment.NewLine
                + " AS " + Environment.NewLine
                + " DECLARE VARIABLE URL_COUNT INTEGER; " + Environment.NewLine
                + " DECLARE VARIABLE STR VARCHAR(32000); " + Environment.NewLine
                + " DECLARE VARIABLE STRTIME VARCHAR(10000); " + Environment.NewLine
                + " DECLARE VARIABLE ENABLE_EXCLUDE_LST SMALLINT; " + Environment.NewLine
                + " DECLARE VARIABLE STR_EXCLUDE VARCHAR(1000); " + Environment.NewLine
                + " DECLARE VARIABLE CATEGORY_IDS VARCHAR(1000); " + Environment.NewLine
                + " DECLARE VARIABLE CAT_NAME VARCHAR(250); " + Environment.NewLine
                + " DECLARE VARIABLE CATEGORY_NAMES_STRING VARCHAR(10000); " + Environment.NewLine
                + " DECLARE VARIABLE CATNAMELENGTH INTEGER; " + Environment.NewLine
                + " DECLARE VARIABLE STRQUERY VARCHAR(12000); " + Environment.NewLine
                + " BEGIN " + Environment.NewLine
                + "      URL_COUNT = 0; " + Environment.NewLine
                + "      ENABLE_EXCLUDE_LST = 0; " + Environment.NewLine
                + "      STRTIME = ''; " + Environment.NewLine
                + "      STR_EXCLUDE=''; " + Environment.NewLine
                + "      /* " + Environment.NewLine
                + "      STR = 'SELECT (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID=GT.PARENT_ID) AS' " + Environment.NewLine
                + "            || ' GROUPPARENT, GT.GROUP_NAME,COMPUTER_NAME, USER_NAME, URL, SENT_BYTES, RECEIVED_BYTES, VISITED_TIME, LAST_UPDATED' " + Environment.NewLine
                + "            || ' FROM GROUP_TABLE GT, COMPUTER_TABLE, BW_LOG_TABLE ULT,COMPUTER_USER_TABLE CUT, ' " + Environment.NewLine
                + "            || ' USER_TABLE WHERE GT.GROUP_TYPE=0  AND ULT.COMPUTER_USER_ID=CUT.COMPUTER_USER_ID  AND GT.GROUP_ID = COMPUTER_TABLE.GROUP_ID AND USER_TABLE.USER_ID=CUT.USER_ID' " + Environment.NewLine
                + "            || ' AND CUT.COMPUTER_ID=COMPUTER_TABLE.COMPUTER_ID ' || :STRCONDITION; " + Environment.NewLine
                + "       */ " + Environment.NewLine
                + "         /*STR = 'SELECT (SELECT GROUP_NAME FROM GROUP_PC_VIEW_BR WHERE GROUP_ID=PARENT_ID) AS ' " + Environment.NewLine
                + "            || ' GROUPPARENT, GV.GROUP_NAME,COMPUTER_NAME, USER_NAME, URL, SUM(SENT_BYTES), SUM(RECEIVED_BYTES), COMPUTER_ALIAS ' " + Environment.NewLine
                + "            || 'FROM GROUP_PC_VIEW_BR GV , BW_LOG_TABLE ULT ' " + Environment.NewLine
                + "            || 'WHERE ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID '|| :STRCONDITION;*/ " + Environment.NewLine
                + "      /* EXCLUDE LIST */ " + Environment.NewLine
                + "      SELECT COUNT(*) FROM EXCLUDE_TABLE INTO :URL_COUNT; " + Environment.NewLine
                + "      SELECT ENABLE_EXCLUDE_LST FROM SETTINGS_TABLE INTO :ENABLE_EXCLUDE_LST; " + Environment.NewLine
                + "      IF (ENABLE_EXCLUDE_LST = 0) THEN " + Environment.NewLine
                + "      BEGIN " + Environment.NewLine
                + "           URL_COUNT = 0; " + Environment.NewLine
                + "      END " + Environment.NewLine
                + "      STRTIME = IIF(STRMONDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRMONDAY || ')', STRTIME); " + Environment.NewLine
                + "      STRTIME = IIF(STRTUESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTUESDAY || ')', STRTIME); " + Environment.NewLine
                + "      STRTIME = IIF(STRWEDNESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRWEDNESDAY || ')', STRTIME); " + Environment.NewLine
                + "      STRTIME = IIF(STRTHURSDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTHURSDAY || ')', STRTIME); " + Environment.NewLine
                + "      STRTIME = IIF(STRFRIDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRFRIDAY || ')', STRTIME); " + Environment.NewLine
                + "      STRTIME = IIF(STRSATURDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSATURDAY || ')', STRTIME); " + Environment.NewLine
                + "      STRTIME = IIF(STRSUNDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSUNDAY || ')', STRTIME); " + Environment.NewLine
                + "       IF(OMIT_DATA=0) THEN " + Environment.NewLine
                + "        BEGIN " + Environment.NewLine
                + "        /* DO NOT OMIT USERS WITH NO DATA*/ " + Environment.NewLine
                + "           IF (URL_COUNT > 0) THEN " + Environment.NewLine
                + "            BEGIN " + Environment.NewLine
                + "               STR_EXCLUDE = ' AND (SELECT COUNT(*) FROM EXCLUDE_TABLE WHERE UPPER(URL) LIKE ''%'' || UPPER(EXCLUDE_URL) || ''%'') = 0'; " + Environment.NewLine
                + "            END " + Environment.NewLine
                + "            IF (STRTIME <> '') THEN " + Environment.NewLine
                + "            BEGIN " + Environment.NewLine
                + "                STR = 'SELECT (SELECT GROUP_NAME FROM GROUP_PC_VIEW_BR WHERE GROUP_ID=PARENT_ID) AS ' " + Environment.NewLine
                + "                  || ' GROUPPARENT, GV.GROUP_NAME,COMPUTER_NAME, USER_NAME, URL,CATEGORY_IDS,SUM(SENT_BYTES), SUM(RECEIVED_BYTES), COMPUTER_ALIAS ' " + Environment.NewLine
                + "                  || 'FROM GROUP_PC_VIEW_BR GV LEFT JOIN BW_LOG_TABLE ULT ' " + Environment.NewLine
                + "                  || 'ON ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID ' " + Environment.NewLine
                + "                  || 'AND (CATEGORY_IDS <> ''Null'' AND CATEGORY_IDS <>'''' AND CATEGORY_IDS <>''0'')' " + Environment.NewLine
                + "                  || 'AND ( GV.COMPUTER_USER_ID IN ( SELECT COMPUTER_USER_ID FROM  GROUP_PC_VIEW_BR GV  '|| :STRSUBCONDITION ||') ' " + Environment.NewLine
                + "                  || :STRRANGE  ||' AND ( '|| :STRTIME || ')' || STR_EXCLUDE || ') ' " + Environment.NewLine
                + "                  || :STRCONDITION; " + Environment.NewLine
                + "                STR = STR || ' OR(' || STRTIME || ')'; " + Environment.NewLine
                + "                 /*STR = STR || ' AND(' || STRTIME || ')';*/ " + Environment.NewLine
                + "            END " + Environment.NewLine
                + "            ELSE " + Environment.NewLine
                + "            BEGIN " + Environment.NewLine
                + "                STR = 'SELECT (SELECT GROUP_NAME FROM GROUP_PC_VIEW_BR WHERE GROUP_ID=PARENT_ID) AS ' " + Environment.NewLine
                + "                  || ' GROUPPARENT, GV.GROUP_NAME,COMPUTER_NAME, USER_NAME, URL,CATEGORY_IDS, SUM(SENT_BYTES), SUM(RECEIVED_BYTES), COMPUTER_ALIAS ' " + Environment.NewLine
                + "                  || 'FROM GROUP_PC_VIEW_BR GV LEFT JOIN BW_LOG_TABLE ULT ' " + Environment.NewLine
                + "                  || 'ON ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID ' " + Environment.NewLine
                + "                  || 'AND (CATEGORY_IDS <> ''Null'' AND CATEGORY_IDS <>'''' AND CATEGORY_IDS <>''0'')' " + Environment.NewLine
                + "                  || 'AND ( GV.COMPUTER_USER_ID IN ( SELECT COMPUTER_USER_ID FROM  GROUP_PC_VIEW_BR GV  '|| :STRSUBCONDITION ||') ' " + Environment.NewLine
                + "                  || :STRRANGE || STR_EXCLUDE || ') ' " + Environment.NewLine
                + "                  || :STRCONDITION; " + Environment.NewLine
                + "            END  " + Environment.NewLine
                + "             /* URL TIMEOUT */ " + Environment.NewLine
                + "            IF (IDLE_TIME_STATUS = 1) THEN " + Environment.NewLine
                + "            BEGIN " + Environment.NewLine
                + "             IF(DISPLAY_IDLETIME_URLS = 0) THEN " + Environment.NewLine
                + "             BEGIN " + Environment.NewLine
                + "                /*STR = STR || ' AND DATEDIFF(SECOND, VISITED_TIME, LAST_UPDATED) < ' || :IDLE_TIME;*/ " + Environment.NewLine
                + "                 STR = STR || ' AND (VISITED_TIME IS NULL OR DATEDIFF(SECOND, VISITED_TIME, LAST_UPDATED) < ' || :IDLE_TIME || ')'; " + Environment.NewLine
                + "             END " + Environment.NewLine
                + "            END " + Environment.NewLine
                + "        END " + Environment.NewLine
                + "        ELSE IF(OMIT_DATA=1) THEN " + Environment.NewLine
                + "        BEGIN " + Environment.NewLine
                + "        /*OMIT USERS WITH NO DATA*/ " + Environment.NewLine
                + "          STR = 'SELECT (SELECT GROUP_NAME FROM GROUP_PC_VIEW_BR WHERE GROUP_ID=PARENT_ID) AS ' " + Environment.NewLine
                + "            || ' GROUPPARENT, GV.GROUP_NAME,COMPUTER_NAME, USER_NAME, URL, CATEGORY_IDS,SUM(SENT_BYTES), SUM(RECEIVED_BYTES), COMPUTER_ALIAS ' " + Environment.NewLine
                + "            || 'FROM GROUP_PC_VIEW_BR GV , BW_LOG_TABLE ULT ' " + Environment.NewLine
                + "            || 'WHERE ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID ' " + Environment.NewLine
                + "            || 'AND (CATEGORY_IDS <> ''Null'' AND CATEGORY_IDS <>'''' AND CATEGORY_IDS <>''0'')' " + Environment.NewLine
                + "            || :STRCONDITION; " + Environment.NewLine
                + "            IF (STRTIME <> '') THEN " + Environment.NewLine
                + "            BEGIN " + Environment.NewLine
                + "                 STR = STR || ' AND(' || STRTIME || ')'; " + Environment.NewLine
                + "            END " + Environment.NewLine
                + "            IF (URL_COUNT > 0) THEN " + Environment.NewLine
                + "            BEGIN " + Environment.NewLine
                + "                STR = STR || ' AND (SELECT COUNT(*) FROM EXCLUDE_TABLE WHERE UPPER(URL) LIKE ''%'' || UPPER(EXCLUDE_URL) || ''%'') = 0'; " + Environment.NewLine
                + "            END " + Environment.NewLine
                + "             /* URL TIMEOUT */ " + Environment.NewLine
                + "            IF (IDLE_TIME_STATUS = 1) THEN " + Environment.NewLine
                + "            BEGIN " + Environment.NewLine
                + "             IF(DISPLAY_IDLETIME_URLS = 0) THEN " + Environment.NewLine
                + "             BEGIN " + Environment.NewLine
                + "                STR = STR || ' AND DATEDIFF(SECOND, VISITED_TIME, LAST_UPDATED) < ' || :IDLE_TIME; " + Environment.NewLine
                + "             END " + Environment.NewLine
                + "            END " + Environment.NewLine
                + "        END " + Environment.NewLine
                + "      STR = STR || '  GROUP BY GROUPPARENT,GROUP_NAME,COMPUTER_NAME,USER_NAME,URL,CATEGORY_IDS,COMPUTER_ALIAS '; " + Environment.NewLine
                + "      STR = STR || ' ORDER BY 1, 2, 3, 4, ' || :INTSORT || ' ' || :STRSORT; " + Environment.NewLine
                + "     FOR EXECUTE STATEMENT (STR) INTO :GROUPPARENT, " + Environment.NewLine
                + "     :COMPUTERGROUPNAME, " + Environment.NewLine
                + "     :COMPUTERNAME, " + Environment.NewLine
                + "     :USERNAME, " + Environment.NewLine
                + "     :URL, " + Environment.NewLine
                + "     :CATEGORY_IDS, " + Environment.NewLine
                + "     :SENT_BYTES, " + Environment.NewLine
                + "     :RECEIVE_BYTES, " + Environment.NewLine
                + "     :COMPUTER_ALIAS " + Environment.NewLine
                + "     DO " + Environment.NewLine
                + "     BEGIN " + Environment.NewLine
                + "     CATEGORY=''; " + Environment.NewLine
                + "         IF(CATEGORY_IDS <>'' AND CATEGORY_IDS <>'0') THEN " + Environment.NewLine
                + "         BEGIN " + Environment.NewLine
                + "              CAT_NAME=''; " + Environment.NewLine
                + "              CATEGORY_NAMES_STRING=''; " + Environment.NewLine
                + "              FOR SELECT CATEGORY_NAME FROM CATEGORY_TABLE " + Environment.NewLine
                + "              WHERE POSITION(',' || CATEGORY_ID || ',' IN ',' || REPLACE(:CATEGORY_IDS, ' ', '') || ',') > 0 " + Environment.NewLine
                + "              INTO :CAT_NAME " + Environment.NewLine
                + "              DO " + Environment.NewLine
                + "              BEGIN " + Environment.NewLine
                + "               CATEGORY_NAMES_STRING = CATEGORY_NAMES_STRING || :CAT_NAME || ','; " + Environment.NewLine
                + "              END " + Environment.NewLine
                + "              IF(CATEGORY_NAMES_STRING <>'') THEN " + Environment.NewLine
                + "              BEGIN " + Environment.NewLine
                + "               CATNAMELENGTH=CHAR_LENGTH(CATEGORY_NAMES_STRING); " + Environment.NewLine
                + "               CATEGORY=SUBSTRING(CATEGORY_NAMES_STRING FROM 1 FOR CATNAMELENGTH-1); " + Environment.NewLine
                + "              END  " + Environment.NewLine
                + "              ELSE IF(CATEGORY_NAMES_STRING ='') THEN " + Environment.NewLine
                + "              BEGIN " + Environment.NewLine
                + "               CATEGORY='Unknown'; " + Environment.NewLine
                + "              END " + Environment.NewLine
                + "         END " + Environment.NewLine
                + "       SUSPEND; " + Environment.NewLine
                + "     END " + Environment.NewLine
                + " END; ";
            // With OMIT_DATA 0 the log is LEFT JOINed and the category, user-scope, range, weekday
            // and exclusion tests sit in the ON clause, so view rows without matching traffic can
            // still appear with NULL URL and byte sums; for the same reason the idle filter on
            // this path also passes a NULL VISITED_TIME. A non-empty STRTIME is added once inside
            // ON and again after STRCONDITION as OR(...). With OMIT_DATA 1 a plain join and WHERE
            // keep only rows with traffic, and STRSUBCONDITION and STRRANGE are not used. Any
            // other value leaves STR unassigned, so it stays NULL.
            return BANDWIDTH_GET_PC_BR;
        }
        #endregion
        #region "BANDWIDTH_GET_USER_BR"
        /// <summary>
        /// Returns the text of BANDWIDTH_GET_USER_BR, the user-grouped counterpart of
        /// BANDWIDTH_GET_PC_BR: it reads GROUP_USER_VIEW_BR, selects GROUP_ID first and puts user
        /// before computer, with the same fragment, weekday, exclusion and idle handling. That
        /// layout decides what INTSORT addresses. Here the columns run GROUP_ID, parent, group,
        /// user, computer, URL, CATEGORY_IDS, sent, received, alias, so 8 sorts by sent bytes and 9
        /// by received; the computer report lacks GROUP_ID and puts computer before user, so there
        /// 7 and 8 do. INTSORT 9 with STRSORT DESC appends ORDER BY 1, 2, 3, 4, 9 DESC.
        /// </summary>
        public String SP_BANDWIDTH_GET_USER_BR()
        {
            // For each fetched row CATEGORY is rebuilt from the comma list in CATEGORY_IDS. Spaces
            // are removed and the list wrapped in commas, so 3, 17 becomes ,3,17, and a
            // CATEGORY_TABLE row matches only when ,id, occurs in it, which keeps id 7 from
            // matching 17. Matched names, in no guaranteed order, are joined with a trailing comma
            // that SUBSTRING drops: News,Sports, has length 12 and keeps its first 11 characters.
            // No match gives Unknown; an empty, 0 or NULL CATEGORY_IDS, as on a LEFT JOIN row
            // without traffic, leaves CATEGORY empty.
            String BANDWIDTH_GET_USER_BR = " CREATE OR ALTER PROCEDURE BANDWIDTH_GET_USER_BR( " + Environment.NewLine
                + "   STRCONDITION VARCHAR(31000), " + Environment.NewLine
                + "   STRSUBCONDITION VARCHAR(23200), " + Environment.NewLine
                + "   STRRANGE VARCHAR(2000), " + Environment.NewLine
                + "   INTSORT INTEGER, " + Environment.NewLine
                + "   STRSORT VARCHAR(5), " + Environment.NewLine
                + "   STRSUNDAY VARCHAR(1300), " + Environment.NewLine
                + "   STRMONDAY VARCHAR(1300), " + Environment.NewLine
                + "   STRTUESDAY VARCHAR(1300), " + Environment.NewLine
                + "   STRWEDNESDAY VARCHAR(1300), " + Environment.NewLine
                + "   STRTHURSDAY VARCHAR(1300), " + Environment.NewLine
                + "   STRFRIDAY VARCHAR(1300), " + Environment.NewLine
                + "   STRSATURDAY VARCHAR(1300), " + Environment.NewLine
                + "   IDLE_TIME_STATUS SMALLINT, " + Environment.NewLine
                + "   DISPLAY_IDLETIME_URLS SMALLINT, " + Environment.NewLine
                + "   IDLE_TIME INTEGER, " + Environment.NewLine
                + "   OMIT_DATA SMALLINT) " + Environment.NewLine
                + " RETURNS( " + Environment.NewLine
                + "   USERGROUPID INTEGER, " + Environment.NewLine
                + "   GROUPPARENT VARCHAR(100), " + Environment.NewLine
                + "   USERGROUPNAME VARCHAR(100), " + Environment.NewLine
                + "   USERNAME VARCHAR(192), " + Environment.NewLine
                + "   COMPUTERNAME VARCHAR(63), " + Environment.NewLine
                + "   URL VARCHAR(257), " + Environment.NewLine
                + "   CATEGORY VARCHAR(257), " + Environment.NewLine
                + "   SENT_BYTES BIGINT, " + Environment.NewLine
                + "   RECEIVE_BYTES BIGINT, " + Environment.NewLine
                + "   COMPUTER_ALIAS VARCHAR(63)) " + Environment.NewLine
                + " AS " + Environment.NewLine
                + " DECLARE VARIABLE URL_COUNT INTEGER; " + Environment.NewLine
                + " DECLARE VARIABLE STR VARCHAR(32000); " + Environment.NewLine
                + " DECLARE VARIABLE STRTIME VARCHAR(10000); " + Environment.NewLine
                + " DECLARE VARIABLE ENABLE_EXCLUDE_LST SMALLINT; " + Environment.NewLine
                + " DECLARE VARIABLE STR_EXCLUDE VARCHAR(1000); " + Environment.NewLine
                + " DECLARE VARIABLE CATEGORY_IDS VARCHAR(1000); " + Environment.NewLine
                + " DECLARE VARIABLE CAT_NAME VARCHAR(250); " + Environment.NewLine
                + " DECLARE VARIABLE CATEGORY_NAMES_STRING VARCHAR(10000); " + Environment.NewLine
                + " DECLARE VARIABLE CATNAMELENGTH INTEGER; " + Environment.NewLine
                + " DECLARE VARIABLE STRQUERY VARCHAR(12000); " + Environment.NewLine
                + " BEGIN " + Environment.NewLine
                + "      URL_COUNT = 0; " + Environment.NewLine
                + "      ENABLE_EXCLUDE_LST = 0; " + Environment.NewLine
                + "      STRTIME = ''; " + Environment.NewLine
                + "      STR_EXCLUDE=''; " + Environment.NewLine
                + "      /*STR = 'SELECT GT.GROUP_ID,(SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID=GT.PARENT_ID) AS ' " + Environment.NewLine
                + "            || ' GROUPPARENT, GT.GROUP_NAME, USER_NAME, COMPUTER_NAME, URL, SENT_BYTES, RECEIVED_BYTES, VISITED_TIME, LAST_UPDATED ' " + Environment.NewLine
                + "            || ' FROM GROUP_TABLE GT, USER_TABLE, BW_LOG_TABLE ULT, COMPUTER_TABLE,COMPUTER_USER_TABLE CUT WHERE ' " + Environment.NewLine
                + "            || ' GT.GROUP_TYPE=1  AND ULT.COMPUTER_USER_ID=CUT.COMPUTER_USER_ID  AND  GT.GROUP_ID = USER_TABLE.GROUP_ID AND COMPUTER_TABLE.COMPUTER_ID=CUT.COMPUTER_ID AND CUT.USER_ID' " + Environment.NewLine
                + "            || '=USER_TABLE.USER_ID ' || :STRCONDITION;*/ " + Environment.NewLine
                + "        /*STR = 'SELECT GROUP_ID,(SELECT GROUP_NAME FROM GROUP_USER_VIEW_BR WHERE GROUP_ID=PARENT_ID) AS ' " + Environment.NewLine
                + "            || ' GROUPPARENT,GROUP_NAME, USER_NAME, COMPUTER_NAME, URL,  SUM(SENT_BYTES),  SUM(RECEIVED_BYTES), COMPUTER_ALIAS ' " + Environment.NewLine
                + "            || ' FROM GROUP_USER_VIEW_BR GV, BW_LOG_TABLE ULT ' " + Environment.NewLine
                + "            || ' WHERE ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID '|| :STRCONDITION;*/ " + Environment.NewLine
                + "      /* EXCLUDE LIST */ " + Environment.NewLine
                + "      SELECT COUNT(*) FROM EXCLUDE_TABLE INTO :URL_COUNT; " + Environment.NewLine
                + "      SELECT ENABLE_EXCLUDE_LST FROM SETTINGS_TABLE INTO :ENABLE_EXCLUDE_LST; " + Environment.NewLine
                + "      IF (ENABLE_EXCLUDE_LST = 0) THEN " + Environment.NewLine
                + "      BEGIN " + Environment.NewLine
                + "           URL_COUNT = 0; " + Environment.NewLine
                + "      END " + Environment.NewLine
                + "      STRTIME = IIF(STRMONDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRMONDAY || ')', STRTIME); " + Environment.NewLine
                + "      STRTIME = IIF(STRTUESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTUESDAY || ')', STRTIME); " + Environment.NewLine
                + "      STRTIME = IIF(STRWEDNESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRWEDNESDAY || ')', STRTIME); " + Environment.NewLine
                + "      STRTIME = IIF(STRTHURSDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTHURSDAY || ')', STRTIME); " + Environment.NewLine
                + "      STRTIME = IIF(STRFRIDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRFRIDAY || ')', STRTIME); " + Environment.NewLine
                + "      STRTIME = IIF(STRSATURDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSATURDAY || ')', STRTIME); " + Environment.NewLine
                + "      STRTIME = IIF(STRSUNDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSUNDAY || ')', STRTIME); " + Environment.NewLine
                + " \t  IF(OMIT_DATA=0) THEN " + Environment.NewLine
                + "        BEGIN " + Environment.NewLine
                + "        /* DO NOT OMIT USERS WITH NO DATA*/ " + Environment.NewLine
                + "            IF (URL_COUNT > 0) THEN " + Environment.NewLine
                + "            BEGIN " + Environment.NewLine
                + "                STR_EXCLUDE= ' AND (SELECT COUNT(*) FROM EXCLUDE_TABLE WHERE UPPER(URL) LIKE ''%'' || UPPER(EXCLUDE_URL) || ''%'') = 0'; " + Environment.NewLine
                + "            END " + Environment.NewLine
                + "            IF (STRTIME <> '') THEN " + Environment.NewLine
                + "            BEGIN " + Environment.NewLine
                + "               STR = 'SELECT GROUP_ID,(SELECT GROUP_NAME FROM GROUP_USER_VIEW_BR WHERE GROUP_ID=PARENT_ID) AS ' " + Environment.NewLine
                + "                  || ' GROUPPARENT,GROUP_NAME, USER_NAME, COMPUTER_NAME, URL,CATEGORY_IDS,  SUM(SENT_BYTES),  SUM(RECEIVED_BYTES), COMPUTER_ALIAS ' " + Environment.NewLine
                + "                  || ' FROM GROUP_USER_VIEW_BR GV LEFT JOIN BW_LOG_TABLE ULT ' " + Environment.NewLine
                + "                  || ' ON ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID ' " + Environment.NewLine
                + "                  || 'AND (CATEGORY_IDS <> ''Null'' AND CATEGORY_IDS <>'''' AND CATEGORY_IDS <>''0'')' " + Environment.NewLine
                + "                  || ' AND ( GV.COMPUTER_USER_ID IN ( SELECT COMPUTER_USER_ID FROM  GROUP_USER_VIEW_BR GV  '|| :STRSUBCONDITION ||') ' " + Environment.NewLine
                + "                  || :STRRANGE  ||' AND ( '|| :STRTIME || ')' || STR_EXCLUDE || ') ' " + Environment.NewLine
                + "                  || :STRCONDITION; " + Environment.NewLine
                + "               STR = STR || ' OR(' || STRTIME || ')'; " + Environment.NewLine
                + "                /* STR = STR || ' AND(' || STRTIME || ')';*/ " + Environment.NewLine
                + "            END " + Environment.NewLine
                + "            ELSE " + Environment.NewLine
                + "            BEGIN " + Environment.NewLine
                + "               STR = 'SELECT GROUP_ID,(SELECT GROUP_NAME FROM GROUP_USER_VIEW_BR WHERE GROUP_ID=PARENT_ID) AS ' " + Environment.NewLine
                + "                  || ' GROUPPARENT,GROUP_NAME, USER_NAME, COMPUTER_NAME, URL,CATEGORY_IDS, SUM(SENT_BYTES),  SUM(RECEIVED_BYTES), COMPUTER_ALIAS ' " + Environment.NewLine
                + "                  || ' FROM GROUP_USER_VIEW_BR GV LEFT JOIN BW_LOG_TABLE ULT ' " + Environment.NewLine
                + "                  || ' ON ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID ' " + Environment.NewLine
                + "                  || 'AND (CATEGORY_IDS <> ''Null'' AND CATEGORY_IDS <>'''' AND CATEGORY_IDS <>''0'')' " + Environment.NewLine
                + "                  || ' AND ( GV.COMPUTER_USER_ID IN ( SELECT COMPUTER_USER_ID FROM  GROUP_USER_VIEW_BR GV  '|| :STRSUBCONDITION ||') ' " + Environment.NewLine
                + "                  || :STRRANGE || STR_EXCLUDE || ') ' " + Environment.NewLine
                + "                  || :STRCONDITION; " + Environment.NewLine
                + "            END " + Environment.NewLine
                + "      \t    /* URL TIMEOUT */ " + Environment.NewLine
                + "            IF (IDLE_TIME_STATUS = 1) THEN " + Environment.NewLine
                + "            BEGIN " + Environment.NewLine
                + "             IF(DISPLAY_IDLETIME_URLS = 0) THEN " + Environment.NewLine
                + "             BEGIN " + Environment.NewLine
                + "                /*STR = STR || ' AND DATEDIFF(SECOND, VISITED_TIME, LAST_UPDATED) < ' || :IDLE_TIME;*/ " + Environment.NewLine
                + "                  STR = STR || ' AND (VISITED_TIME IS NULL OR DATEDIFF(SECOND, VISITED_TIME, LAST_UPDATED) < ' || :IDLE_TIME || ')'; " + Environment.NewLine
                + "             END " + Environment.NewLine
                + "            END\t " + Environment.NewLine
                + "        END " + Environment.NewLine
                + "          ELSE IF(OMIT_DATA=1) THEN " + Environment.NewLine
                + "        BEGIN " + Environment.NewLine
                + "        /*OMIT USERS WITH NO DATA*/ " + Environment.NewLine
                + "          STR = 'SELECT GROUP_ID,(SELECT GROUP_NAME FROM GROUP_USER_VIEW_BR WHERE GROUP_ID=PARENT_ID) AS ' " + Environment.NewLine
                + "            || ' GROUPPARENT,GROUP_NAME, USER_NAME, COMPUTER_NAME, URL, CATEGORY_IDS, SUM(SENT_BYTES),  SUM(RECEIVED_BYTES), COMPUTER_ALIAS ' " + Environment.NewLine
                + "            || ' FROM GROUP_USER_VIEW_BR GV, BW_LOG_TABLE ULT ' " + Environment.NewLine
                + "            || ' WHERE ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID ' " + Environment.NewLine
                + "             || 'AND (CATEGORY_IDS <> ''Null'' AND CATEGORY_IDS <>'''' AND CATEGORY_IDS <>''0'')' " + Environment.NewLine
                + "            || :STRCONDITION; " + Environment.NewLine
                + "          IF (STRTIME <> '') THEN " + Environment.NewLine
                + "          BEGIN " + Environment.NewLine
                + "               STR = STR || ' AND(' || STRTIME || ')'; " + Environment.NewLine
                + "          END " + Environment.NewLine
                + "          IF (URL_COUNT > 0) THEN " + Environment.NewLine
                + "          BEGIN " + Environment.NewLine
                + "              STR = STR || ' AND (SELECT COUNT(*) FROM EXCLUDE_TABLE WHERE UPPER(URL) LIKE ''%'' || UPPER(EXCLUDE_URL) || ''%'') = 0'; " + Environment.NewLine
                + "          END " + Environment.NewLine
                + "       \t/* URL TIMEOUT */ " + Environment.NewLine
                + "          IF (IDLE_TIME_STATUS = 1) THEN " + Environment.NewLine
                + "          BEGIN " + Environment.NewLine
                + "           IF(DISPLAY_IDLETIME_URLS = 0) THEN " + Environment.NewLine
                + "           BEGIN " + Environment.NewLine
                + "              STR = STR || ' AND DATEDIFF(SECOND, VISITED_TIME, LAST_UPDATED) < ' || :IDLE_TIME; " + Environment.NewLine
                + "           END " + Environment.NewLine
                + "          END   " + Environment.NewLine
                + "        END " + Environment.NewLine
                + "      STR = STR || '  GROUP BY GROUP_ID,GROUPPARENT,GROUP_NAME,USER_NAME,COMPUTER_NAME,URL,CATEGORY_IDS,COMPUTER_ALIAS '; " + Environment.NewLine
                + "      STR = STR || ' ORDER BY 1, 2, 3, 4, ' || :INTSORT || ' ' || :STRSORT; " + Environment.NewLine
                + "      FOR EXECUTE STATEMENT (STR) " + Environment.NewLine
                + "        INTO :USERGROUPID, " + Environment.NewLine
                + "        :GROUPPARENT, " + Environment.NewLine
                + "        :USERGROUPNAME, " + Environment.NewLine
                + "        :USERNAME, " + Environment.NewLine
                + "        :COMPUTERNAME, " + Environment.NewLine
                + "        :URL, " + Environment.NewLine
                + "        :CATEGORY_IDS, " + Environment.NewLine
                + "        :SENT_BYTES, " + Environment.NewLine
                + "        :RECEIVE_BYTES, " + Environment.NewLine
                + "        :COMPUTER_ALIAS " + Environment.NewLine
                + "        DO " + Environment.NewLine
                + "        BEGIN " + Environment.NewLine
                + "        CATEGORY=''; " + Environment.NewLine
                + "         IF(CATEGORY_IDS <>'' AND CATEGORY_IDS <>'0') THEN " + Environment.NewLine
                + "         BEGIN " + Environment.NewLine
                + "              CAT_NAME=''; " + Environment.NewLine
                + "              CATEGORY_NAMES_STRING=''; " + Environment.NewLine
                + "              FOR SELECT CATEGORY_NAME FROM CATEGORY_TABLE " + Environment.NewLine
                + "              WHERE POSITION(',' || CATEGORY_ID || ',' IN ',' || REPLACE(:CATEGORY_IDS, ' ', '') || ',') > 0 " + Environment.NewLine
                + "              INTO :CAT_NAME " + Environment.NewLine
                + "              DO " + Environment.NewLine
                + "              BEGIN " + Environment.NewLine
                + "               CATEGORY_NAMES_STRING = CATEGORY_NAMES_STRING || :CAT_NAME || ','; " + Environment.NewLine
                + "              END " + Environment.NewLine
                + "              IF(CATEGORY_NAMES_STRING <>'') THEN " + Environment.NewLine
                + "              BEGIN " + Environment.NewLine
                + "               CATNAMELENGTH=CHAR_LENGTH(CATEGORY_NAMES_STRING); " + Environment.NewLine
                + "               CATEGORY=SUBSTRING(CATEGORY_NAMES_STRING FROM 1 FOR CATNAMELENGTH-1); " + Environment.NewLine
                + "              END  " + Environment.NewLine
                + "              ELSE IF(CATEGORY_NAMES_STRING ='') THEN " + Environment.NewLine
                + "              BEGIN " + Environment.NewLine
                + "               CATEGORY='Unknown'; " + Environment.NewLine
                + "              END " + Environment.NewLine
                + "         END " + Environment.NewLine
                + "        SUSPEND; " + Environment.NewLine
                + "        END " + Environment.NewLine
                + " END; ";
            // Both OMIT_DATA paths add the idle filter only when IDLE_TIME_STATUS is 1 and
            // DISPLAY_IDLETIME_URLS is 0. It keeps a log row only when the seconds from
            // VISITED_TIME to LAST_UPDATED are below IDLE_TIME: 10:00:00 to 10:05:00 is 300
            // seconds, dropped when IDLE_TIME is 300, kept at 301. The GROUP BY names every
            // non-aggregated column including CATEGORY_IDS, so one URL logged with two different
            // category lists comes back as two rows, and the fixed leading ORDER BY 1, 2, 3, 4
            // keeps rows grouped by group id, parent, group and user before INTSORT applies.
            return BANDWIDTH_GET_USER_BR;
        }
        #endregion

        #region "PROFILE_DETAILS_TABLE_AP"
        /// <summary>
        /// Returns the DDL adding OMIT_DATA to PROFILE_DETAILS_TABLE_AP as a NOT NULL SMALLINT with
        /// DEFAULT 0. PROFILE_GET_DETAILS_AP and PROFILE_DETAILS_PUT_AP name this column in static
        /// SQL, so this statement has to run before their texts are compiled. The report procedures
        /// take a parameter of the same name: the bandwidth reports treat 0 as keeping users
        /// without traffic and 1 as dropping them, while the device reports drop them for any value
        /// above 0.
        /// </summary>
        public String ALTER_TABLE_PROFILE_DETAILS_TABLE_AP()
        {
            // The default applies only when an INSERT leaves the column out.
            // PROFILE_DETAILS_PUT_AP always lists OMIT_DATA and passes the caller's value through,
            // so calling it with NULL is rejected by the NOT NULL constraint rather than stored as
            // 0. Like any ADD, the statement raises an error when run again because the column
            // then exists.
            String ALTER_TABLE_PROFILE_DETAILS_TABLE_AP = " ALTER TABLE PROFILE_DETAILS_TABLE_AP ADD OMIT_DATA SMALLINT DEFAULT 0 NOT NULL; ";
            return ALTER_TABLE_PROFILE_DETAILS_TABLE_AP;
        }
        #endregion
        #region "PROFILE_GET_DETAILS_AP"
        /// <summary>
        /// Returns the text of PROFILE_GET_DETAILS_AP, which now also returns OMIT_DATA as its last
        /// output. It yields one row per PROFILE_DETAILS_TABLE_AP row with the requested PROFILE_ID
        /// and none when no such row exists, so callers have to handle an empty result. Output
        /// names differ from stored names in two places: IDLETIME is returned as IDLE_TIME and
        /// TIMESPAN as TIME_SPAN, matching the parameter names PROFILE_DETAILS_PUT_AP takes.
        /// </summary>
        public String SP_ALTER_TABLE_PROFILE_GET_DETAILS_AP()
        {
            // IDLETIME is divided by 60 on the way out, reversing the multiplication in
            // PROFILE_DETAILS_PUT_AP: an idle time of 5 is stored as 300 and read back as 5. Both
            // operands are integers, so a stored value that is not a multiple of 60 is truncated,
            // 90 reading back as 1. The INTO list assigns by position, so any column added to the
            // select list needs its output variable at the same place; OMIT_DATA sits last in
            // both.
            String PROFILE_GET_DETAILS_AP = " CREATE OR ALTER PROCEDURE PROFILE_GET_DETAILS_AP( " + Environment.NewLine
                + "   PROFILE_ID INTEGER) " + Environment.NewLine
                + " RETURNS( " + Environment.NewLine
                + "   REPORT_TYPE SMALLINT, " + Environment.NewLine
                + "   TOP_COUNT INTEGER, " + Environment.NewLine
                + "   REPORT_MODE SMALLINT, " + Environment.NewLine
                + "   SORT_BY VARCHAR(20), " + Environment.NewLine
                + "   ORDER_TYPE VARCHAR(20), " + Environment.NewLine
                + "   IDLE_TIME_STATUS SMALLINT, " + Environment.NewLine
                + "   DISPLAY_IDLETIME_URLS SMALLINT, " + Environment.NewLine
                + "   IDLE_TIME INTEGER, " + Environment.NewLine
                + "   REPORT_PERIOD SMALLINT, " + Environment.NewLine
                + "   START_DATE DATE, " + Environment.NewLine
                + "   END_DATE DATE, " + Environment.NewLine
                + "   TIME_SPAN VARCHAR(255), " + Environment.NewLine
                + "   NDAYS BIGINT, " + Environment.NewLine
                + "   FILE_OPERATIONS VARCHAR(500), " + Environment.NewLine
                + "   OUTPUT_FORMAT SMALLINT, " + Environment.NewLine
                + "   OMIT_DATA SMALLINT) " + Environment.NewLine
                + " AS " + Environment.NewLine +
                " BEGIN      " + Environment.NewLine +
                "  /* Procedure body */      " + Environment.NewLine +
                "  FOR SELECT  REPORT_TYPE,TOP_COUNT,REPORT_MODE,SORT_BY,ORDER_TYPE,IDLE_TIME_STATUS,DISPLAY_IDLETIME_URLS,IDLETIME / 60,REPORT_PERIOD,START_DATE,END_DATE,TIMESPAN,NDAYS,FILE_OPERATIONS,OUTPUT_FORMAT, OMIT_DATA   FROM    PROFILE_DETAILS_TABLE_AP WHERE PROFILE_ID = :PROFILE_ID   " + Environment.NewLine +
                "  INTO  :REPORT_TYPE,:TOP_COUNT,:REPORT_MODE,:SORT_BY,:ORDER_TYPE,:IDLE_TIME_STATUS,:DISPLAY_IDLETIME_URLS,:IDLE_TIME,:REPORT_PERIOD,:START_DATE,:END_DATE,:TIME_SPAN,:NDAYS,:FILE_OPERATIONS,:OUTPUT_FORMAT, :OMIT_DATA      " + Environment.NewLine +
                "  DO      " + Environment.NewLine +
                "  BEGIN           " + Environment.NewLine +
                "  SUSPEND;      " + Environment.NewLine +
                "  END    " + Environment.NewLine +
                "  END; ";
            // SORT_BY is returned as VARCHAR(20) while PROFILE_DETAILS_PUT_AP takes it as
            // SMALLINT, so a stored 3 comes back as the text 3; NDAYS likewise comes back as
            // BIGINT after going in as INTEGER.
            return PROFILE_GET_DETAILS_AP;
        }
        #endregion
        #region "DEVICES_ACCESSED_ALL_PCMODE_AP"
        /// <summary>
        /// Returns the text of DEVICES_ACCESSED_ALL_PCMODE_AP, a device-access report that joins
        /// GROUP_PC_VIEW to DEVICE_LOG_TABLE with no permission filter. It shares the weekday
        /// fragments and their Monday-to-Sunday OR chain with the bandwidth reports but has no sort
        /// parameters, exclusion list or idle handling. ACCESS_TIME is selected twice, once aliased
        /// ACCESS_DATE, so both outputs carry the same timestamp, and ORDER BY 8 DESC sorts on that
        /// eighth column, newest access first.
        /// </summary>
        public String SP_ALTER_DEVICES_ACCESSED_ALL_PCMODE_AP()
        {
            // STROMITDATA chooses the join: any OMIT_DATA above 0 makes it an inner JOIN, so users
            // without log rows vanish; 0, a negative value or NULL keeps the LEFT JOIN, so they
            // appear with NULL device columns. STRRANGE is turned from NULL into an empty string
            // first because concatenating a NULL would make the whole statement NULL;
            // STRSUBCONDITION and STRCONDITION get no such treatment. A non-empty STRTIME is
            // placed inside the ON clause and again after STRCONDITION as OR(...), as in the
            // bandwidth reports.
            String DEVICES_ACCESSED_ALL_PCMODE_AP = " CREATE OR ALTER PROCEDURE DEVICES_ACCESSED_ALL_PCMODE_AP( " + Environment.NewLine
                + "   STRCONDITION VARCHAR(31000), " + Environment.NewLine
                + "   STRSUBCONDITION VARCHAR(23200), " + Environment.NewLine
                + "   STRRANGE VARCHAR(2000), " + Environment.NewLine
                + "   STRSUNDAY VARCHAR(1300), " + Environment.NewLine
                + "   STRMONDAY VARCHAR(1300), " + Environment.NewLine
                + "   STRTUESDAY VARCHAR(1300), " + Environment.NewLine
                + "   STRWEDNESDAY VARCHAR(1300), " + Environment.NewLine
                + "   STRTHURSDAY VARCHAR(1300), " + Environment.NewLine
                + "   STRFRIDAY VARCHAR(1300), " + Environment.NewLine
                + "   STRSATURDAY VARCHAR(1300), " + Environment.NewLine
                + "   OMIT_DATA SMALLINT) " + Environment.NewLine
                + " RETURNS( " + Environment.NewLine
                + "   GROUPPARENT VARCHAR(100), " + Environment.NewLine
                + "   COMPUTERGROUPNAME VARCHAR(100), " + Environment.NewLine
                + "   COMPUTERNAME VARCHAR(63), " + Environment.NewLine
                + "   USERNAME VARCHAR(192), " + Environment.NewLine
                + "   DEVICE_TYPE VARCHAR(100), " + Environment.NewLine
                + "   DEVICE_CATEGORY VARCHAR(100), " + Environment.NewLine
                + "   DEVICE_NAME VARCHAR(250), " + Environment.NewLine
                + "   ACCESS_DATE TIMESTAMP, " + Environment.NewLine
                + "   ACCESS_TIME TIMESTAMP, " + Environment.NewLine
                + "   COMPUTER_ALIAS VARCHAR(63)) " + Environment.NewLine
                + " AS " + Environment.NewLine + " DECLARE VARIABLE STR VARCHAR(32000); " + Environment.NewLine + " DECLARE VARIABLE STRTIME VARCHAR(10000); " + Environment.NewLine + " DECLARE VARIABLE STROMITDATA VARCHAR(1000); " + Environment.NewLine
                + " BEGIN " + Environment.NewLine
                + "      STRTIME = ''; " + Environment.NewLine
                + "           /* STR = 'SELECT (SELECT GROUP_NAME FROM GROUP_PC_VIEW WHERE GROUP_ID=PARENT_ID) AS ' " + Environment.NewLine
                + "            || 'GROUPPARENT, GROUP_NAME, COMPUTER_NAME, USER_NAME, DEVICE_TYPE,DEVICE_CATEGORY,DEVICE_NAME, ACCESS_TIME AS ACCESS_DATE, ACCESS_TIME  AS ACCESS_TIME,COMPUTER_ALIAS ' " + Environment.NewLine
                + "            || 'FROM GROUP_PC_VIEW GV, DEVICE_LOG_TABLE DLT ' " + Environment.NewLine
                + "            || 'WHERE DLT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID '|| :STRCONDITION;*/ " + Environment.NewLine
                + "      IF(STRRANGE IS NULL) THEN " + Environment.NewLine
                + "      BEGIN " + Environment.NewLine
                + "      STRRANGE=''; " + Environment.NewLine
                + "      END   " + Environment.NewLine
                + "      STROMITDATA=' LEFT JOIN DEVICE_LOG_TABLE DLT '; " + Environment.NewLine
                + "      IF(OMIT_DATA>0) THEN " + Environment.NewLine
                + "      BEGIN " + Environment.NewLine
                + "      STROMITDATA= ' JOIN DEVICE_LOG_TABLE DLT '; " + Environment.NewLine
                + "      END " + Environment.NewLine
                + "      STRTIME = IIF(STRMONDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRMONDAY || ')', STRTIME); " + Environment.NewLine
                + "      STRTIME = IIF(STRTUESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTUESDAY || ')', STRTIME); " + Environment.NewLine
                + "      STRTIME = IIF(STRWEDNESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRWEDNESDAY || ')', STRTIME); " + Environment.NewLine
                + "      STRTIME = IIF(STRTHURSDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTHURSDAY || ')', STRTIME); " + Environment.NewLine
                + "      STRTIME = IIF(STRFRIDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRFRIDAY || ')', STRTIME); " + Environment.NewLine
                + "      STRTIME = IIF(STRSATURDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSATURDAY || ')', STRTIME); " + Environment.NewLine
                + "      STRTIME = IIF(STRSUNDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSUNDAY || ')', STRTIME); " + Environment.NewLine
                + "      IF (STRTIME <> '') THEN " + Environment.NewLine
                + "      BEGIN " + Environment.NewLine
                + "         STR = 'SELECT (SELECT GROUP_NAME FROM GROUP_PC_VIEW WHERE GROUP_ID=PARENT_ID) AS ' " + Environment.NewLine
                + "            || 'GROUPPARENT, GROUP_NAME, COMPUTER_NAME, USER_NAME, DEVICE_TYPE,DEVICE_CATEGORY,DEVICE_NAME, ACCESS_TIME AS ACCESS_DATE, ACCESS_TIME  AS ACCESS_TIME,COMPUTER_ALIAS ' " + Environment.NewLine
                + "            || 'FROM GROUP_PC_VIEW GV ' " + Environment.NewLine
                + "            || :STROMITDATA " + Environment.NewLine
                + "            || 'ON DLT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID ' " + Environment.NewLine
                + "            || 'AND ( GV.COMPUTER_USER_ID IN ( SELECT COMPUTER_USER_ID FROM  GROUP_PC_VIEW GV  '|| :STRSUBCONDITION ||') ' " + Environment.NewLine
                + "            || :STRRANGE  ||' AND ( '|| :STRTIME ||')) ' " + Environment.NewLine
                + "            || :STRCONDITION; " + Environment.NewLine
                + "          STR = STR || ' OR(' || STRTIME || ')'; " + Environment.NewLine
                + "         /*STR = STR || ' AND(' || STRTIME || ')';*/ " + Environment.NewLine
                + "      END " + Environment.NewLine
                + "      ELSE " + Environment.NewLine
                + "      BEGIN " + Environment.NewLine
                + "         STR = 'SELECT (SELECT GROUP_NAME FROM GROUP_PC_VIEW WHERE GROUP_ID=PARENT_ID) AS ' " + Environment.NewLine
                + "            || 'GROUPPARENT, GROUP_NAME, COMPUTER_NAME, USER_NAME, DEVICE_TYPE,DEVICE_CATEGORY,DEVICE_NAME, ACCESS_TIME AS ACCESS_DATE, ACCESS_TIME  AS ACCESS_TIME,COMPUTER_ALIAS ' " + Environment.NewLine
                + "            || 'FROM GROUP_PC_VIEW GV ' " + Environment.NewLine
                + "            || :STROMITDATA " + Environment.NewLine
                + "            || 'ON DLT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID ' " + Environment.NewLine
                + "            || 'AND ( GV.COMPUTER_USER_ID IN ( SELECT COMPUTER_USER_ID FROM  GROUP_PC_VIEW GV  '|| :STRSUBCONDITION ||') ' " + Environment.NewLine
                + "            || :STRRANGE ||') ' " + Environment.NewLine
                + "            || :STRCONDITION;   " + Environment.NewLine
                + "      END " + Environment.NewLine
                + "     /*STR = STR || ' ORDER BY 1, 2, 3, 4, 5 ASC ';*/ " + Environment.NewLine
                + "     STR = STR || ' ORDER BY 8 DESC '; " + Environment.NewLine
                + "     FOR EXECUTE STATEMENT (STR) INTO :GROUPPARENT, " + Environment.NewLine
                + "     :COMPUTERGROUPNAME, " + Environment.NewLine
                + "     :COMPUTERNAME, " + Environment.NewLine
                + "     :USERNAME, " + Environment.NewLine
                + "     :DEVICE_TYPE, " + Environment.NewLine
                + "     :DEVICE_CATEGORY, " + Environment.NewLine
                + "     :DEVICE_NAME, " + Environment.NewLine
                + "     :ACCESS_DATE, " + Environment.NewLine
                + "     :ACCESS_TIME, " + Environment.NewLine
                + "     :COMPUTER_ALIAS " + Environment.NewLine
                + "     DO " + Environment.NewLine
                + "     BEGIN " + Environment.NewLine
                + "       SUSPEND; " + Environment.NewLine
                + "     END " + Environment.NewLine
                + " END; ";
            // Fragment positions set what each parameter may hold: STRSUBCONDITION follows FROM
            // GROUP_PC_VIEW GV inside the IN subquery, so it must be empty or a clause valid
            // there, such as a WHERE; STRRANGE follows that subquery's closing parenthesis inside
            // the ON condition, so it must be empty or begin with an operator such as AND; ORDER
            // BY is appended after STRCONDITION, so STRCONDITION cannot carry its own. Rows from
            // the built statement pass out one for one through SUSPEND with no per-row work.
            return DEVICES_ACCESSED_ALL_PCMODE_AP;
        }
        #endregion
        #region "DEVICES_ALLOWED_PCMODE_AP"
        /// <summary>
        /// Returns the text of DEVICES_ALLOWED_PCMODE_AP, built like DEVICES_ACCESSED_ALL_PCMODE_AP
        /// with the same parameters, outputs and fragment positions, except that
        /// DLT.DEVICE_PERMISSION=1 is part of the join condition and the group name is qualified as
        /// GV.GROUP_NAME.
        /// </summary>
        public String SP_ALTER_DEVICES_ALLOWED_PCMODE_AP()
        {
            // Because the permission test sits in the ON clause rather than a WHERE, it only
            // limits which log rows attach. Under the LEFT JOIN chosen for OMIT_DATA 0, a view row
            // with no permitted access still yields one row with NULL device fields; with
            // OMIT_DATA above 0 the inner join keeps only rows that have at least one permitted
            // access. Blocked accesses never show up in this report either way.
            String DEVICES_ALLOWED_PCMODE_AP = " CREATE OR ALTER PROCEDURE DEVICES_ALLOWED_PCMODE_AP( " + Environment.NewLine
                + "   STRCONDITION VARCHAR(31000), " + Environment.NewLine
                + "   STRSUBCONDITION VARCHAR(23200), " + Environment.NewLine
                + "   STRRANGE VARCHAR(2000), " + Environment.NewLine
                + "   STRSUNDAY VARCHAR(1300), " + Environment.NewLine
                + "   STRMONDAY VARCHAR(1300), " + Environment.NewLine
                + "   STRTUESDAY VARCHAR(1300), " + Environment.NewLine
                + "   STRWEDNESDAY VARCHAR(1300), " + Environment.NewLine
                + "   STRTHURSDAY VARCHAR(1300), " + Environment.NewLine
                + "   STRFRIDAY VARCHAR(1300), " + Environment.NewLine
                + "   STRSATURDAY VARCHAR(1300), " + Environment.NewLine
                + "   OMIT_DATA SMALLINT) " + Environment.NewLine
                + " RETURNS( " + Environment.NewLine
                + "   GROUPPARENT VARCHAR(100), " + Environment.NewLine
                + "   COMPUTERGROUPNAME VARCHAR(100), " + Environment.NewLine
                + "   COMPUTERNAME VARCHAR(63), " + Environment.NewLine
                + "   USERNAME VARCHAR(192), " + Environment.NewLine
                + "   DEVICE_TYPE VARCHAR(100), " + Environment.NewLine
                + "   DEVICE_CATEGORY VARCHAR(100), " + Environment.NewLine
                + "   DEVICE_NAME VARCHAR(250), " + Environment.NewLine
                + "   ACCESS_DATE TIMESTAMP, " + Environment.NewLine
                + "   ACCESS_TIME TIMESTAMP, " + Environment.NewLine
                + "   COMPUTER_ALIAS VARCHAR(63)) " + Environment.NewLine
                + " AS " + Environment.NewLine + " DECLARE VARIABLE STR VARCHAR(32000); " + Environment.NewLine + " DECLARE VARIABLE STRTIME VARCHAR(10000); " + Environment.NewLine + " DECLARE VARIABLE STROMITDATA VARCHAR(1000); " + Environment.NewLine
                + " BEGIN " + Environment.NewLine
                + "       STRTIME = ''; " + Environment.NewLine
                + "           /* STR = 'SELECT (SELECT GROUP_NAME FROM GROUP_PC_VIEW WHERE GROUP_ID=PARENT_ID) AS ' " + Environment.NewLine
                + "            || 'GROUPPARENT, GV.GROUP_NAME, COMPUTER_NAME, USER_NAME, DEVICE_TYPE,DEVICE_CATEGORY,DEVICE_NAME,ACCESS_TIME AS ACCESS_DATE, ACCESS_TIME  AS ACCESS_TIME,COMPUTER_ALIAS ' " + Environment.NewLine
                + "            || 'FROM GROUP_PC_VIEW GV, DEVICE_LOG_TABLE DLT ' " + Environment.NewLine
                + "            || 'WHERE DLT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID AND DLT.DEVICE_PERMISSION=1 '|| :STRCONDITION;*/ " + Environment.NewLine
                + "      IF(STRRANGE IS NULL) THEN " + Environment.NewLine
                + "      BEGIN " + Environment.NewLine
                + "      STRRANGE=''; " + Environment.NewLine
                + "      END " + Environment.NewLine
                + "      STROMITDATA=' LEFT JOIN DEVICE_LOG_TABLE DLT ';      " + Environment.NewLine
                + "      IF(OMIT_DATA>0) THEN " + Environment.NewLine
                + "      BEGIN " + Environment.NewLine
                + "      STROMITDATA= ' JOIN DEVICE_LOG_TABLE DLT '; " + Environment.NewLine
                + "      END " + Environment.NewLine
                + "      STRTIME = IIF(STRMONDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRMONDAY || ')', STRTIME); " + Environment.NewLine
                + "      STRTIME = IIF(STRTUESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTUESDAY || ')', STRTIME); " + Environment.NewLine
                + "      STRTIME = IIF(STRWEDNESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRWEDNESDAY || ')', STRTIME); " + Environment.NewLine
                + "      STRTIME = IIF(STRTHURSDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTHURSDAY || ')', STRTIME); " + Environment.NewLine
                + "      STRTIME = IIF(STRFRIDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRFRIDAY || ')', STRTIME); " + Environment.NewLine
                + "      STRTIME = IIF(STRSATURDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSATURDAY || ')', STRTIME); " + Environment.NewLine
                + "      STRTIME = IIF(STRSUNDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSUNDAY || ')', STRTIME); " + Environment.NewLine
                + "      IF (STRTIME <> '') THEN " + Environment.NewLine
                + "      BEGIN " + Environment.NewLine
                + "         STR = 'SELECT (SELECT GROUP_NAME FROM GROUP_PC_VIEW WHERE GROUP_ID=PARENT_ID) AS ' " + Environment.NewLine
                + "            || 'GROUPPARENT, GV.GROUP_NAME, COMPUTER_NAME, USER_NAME, DEVICE_TYPE,DEVICE_CATEGORY,DEVICE_NAME,ACCESS_TIME AS ACCESS_DATE, ACCESS_TIME  AS ACCESS_TIME,COMPUTER_ALIAS ' " + Environment.NewLine
                + "            || 'FROM GROUP_PC_VIEW GV ' " + Environment.NewLine
                + "            || :STROMITDATA " + Environment.NewLine
                + "            || 'ON DLT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID AND DLT.DEVICE_PERMISSION=1 ' " + Environment.NewLine
                + "            || 'AND ( GV.COMPUTER_USER_ID IN (SELECT COMPUTER_USER_ID FROM GROUP_PC_VIEW GV  '|| :STRSUBCONDITION ||') ' " + Environment.NewLine
                + "            || :STRRANGE  ||' AND ( '|| :STRTIME ||')) ' " + Environment.NewLine
                + "            || :STRCONDITION; " + Environment.NewLine
                + "          STR = STR || ' OR(' || STRTIME || ')'; " + Environment.NewLine
                + "           /*STR = STR || ' AND(' || STRTIME || ')';*/ " + Environment.NewLine
                + "      END " + Environment.NewLine
                + "      ELSE " + Environment.NewLine
                + "      BEGIN " + Environment.NewLine
                + "         STR = 'SELECT (SELECT GROUP_NAME FROM GROUP_PC_VIEW WHERE GROUP_ID=PARENT_ID) AS ' " + Environment.NewLine
                + "            || 'GROUPPARENT, GV.GROUP_NAME, COMPUTER_NAME, USER_NAME, DEVICE_TYPE,DEVICE_CATEGORY,DEVICE_NAME,ACCESS_TIME AS ACCESS_DATE, ACCESS_TIME  AS ACCESS_TIME,COMPUTER_ALIAS ' " + Environment.NewLine
                + "            || 'FROM GROUP_PC_VIEW GV ' " + Environment.NewLine
                + "            || :STROMITDATA " + Environment.NewLine
                + "            || 'ON DLT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID AND DLT.DEVICE_PERMISSION=1 ' " + Environment.NewLine
                + "            || 'AND ( GV.COMPUTER_USER_ID IN (SELECT COMPUTER_USER_ID FROM GROUP_PC_VIEW GV  '|| :STRSUBCONDITION ||') ' " + Environment.NewLine
                + "            || :STRRANGE ||') ' " + Environment.NewLine
                + "            || :STRCONDITION; " + Environment.NewLine
                + "      END " + Environment.NewLine
                + "    /* STR = STR || ' ORDER BY 1, 2, 3, 4, 5 ASC ';*/ " + Environment.NewLine
                + "     STR = STR || ' ORDER BY 8 DESC '; " + Environment.NewLine
                + "     FOR EXECUTE STATEMENT (STR) INTO :GROUPPARENT, " + Environment.NewLine
                + "     :COMPUTERGROUPNAME, " + Environment.NewLine
                + "     :COMPUTERNAME, " + Environment.NewLine
                + "     :USERNAME, " + Environment.NewLine
                + "     :DEVICE_TYPE, " + Environment.NewLine
                + "     :DEVICE_CATEGORY, " + Environment.NewLine
                + "     :DEVICE_NAME, " + Environment.NewLine
                + "     :ACCESS_DATE, " + Environment.NewLine
                + "     :ACCESS_TIME, " + Environment.NewLine
                + "     :COMPUTER_ALIAS " + Environment.NewLine
                + "     DO " + Environment.NewLine
                + "     BEGIN " + Environment.NewLine
                + "       SUSPEND; " + Environment.NewLine
                + "     END " + Environment.NewLine
                + " END; ";
            // The output columns and ORDER BY 8 DESC are the same as in the accessed and blocked
            // reports, so those three return one column layout and order.
            return DEVICES_ALLOWED_PCMODE_AP;
        }
        #endregion
        #region "DEVICES_BLOCKED_PCMODE_AP"
        /// <summary>
        /// Returns the text of DEVICES_BLOCKED_PCMODE_AP, the counterpart of
        /// DEVICES_ALLOWED_PCMODE_AP that attaches only log rows with DEVICE_PERMISSION=0, with the
        /// same NULL handling for STRRANGE and the same OMIT_DATA join switch.
        /// </summary>
        public String SP_ALTER_DEVICES_BLOCKED_PCMODE_AP()
        {
            // In the time branch the local STRTIME is concatenated without a colon; inside PSQL
            // the colon before a variable in an expression is optional, so the produced text is
            // the same as in the other reports. A log row whose DEVICE_PERMISSION is neither 0 nor
            // 1, or is NULL, appears in neither this report nor the allowed one, though the
            // accessed and combined reports, which have no permission filter, still show it.
            String DEVICES_BLOCKED_PCMODE_AP = " CREATE OR ALTER PROCEDURE DEVICES_BLOCKED_PCMODE_AP( " + Environment.NewLine
                + "   STRCONDITION VARCHAR(31000), " + Environment.NewLine
                + "   STRSUBCONDITION VARCHAR(23200), " + Environment.NewLine
                + "   STRRANGE VARCHAR(2000), " + Environment.NewLine
                + "   STRSUNDAY VARCHAR(1300), " + Environment.NewLine
                + "   STRMONDAY VARCHAR(1300), " + Environment.NewLine
                + "   STRTUESDAY VARCHAR(1300), " + Environment.NewLine
                + "   STRWEDNESDAY VARCHAR(1300), " + Environment.NewLine
                + "   STRTHURSDAY VARCHAR(1300), " + Environment.NewLine
                + "   STRFRIDAY VARCHAR(1300), " + Environment.NewLine
                + "   STRSATURDAY VARCHAR(1300), " + Environment.NewLine
                + "   OMIT_DATA SMALLINT) " + Environment.NewLine
                + " RETURNS( " + Environment.NewLine
                + "   GROUPPARENT VARCHAR(100), " + Environment.NewLine
                + "   COMPUTERGROUPNAME VARCHAR(100), " + Environment.NewLine
                + "   COMPUTERNAME VARCHAR(63), " + Environment.NewLine
                + "   USERNAME VARCHAR(192), " + Environment.NewLine
                + "   DEVICE_TYPE VARCHAR(100), " + Environment.NewLine
                + "   DEVICE_CATEGORY VARCHAR(100), " + Environment.NewLine
                + "   DEVICE_NAME VARCHAR(250), " + Environment.NewLine
                + "   ACCESS_DATE TIMESTAMP, " + Environment.NewLine
                + "   ACCESS_TIME TIMESTAMP, " + Environment.NewLine
                + "   COMPUTER_ALIAS VARCHAR(63)) " + Environment.NewLine
                + " AS " + Environment.NewLine + " DECLARE VARIABLE STR VARCHAR(32000); " + Environment.NewLine + " DECLARE VARIABLE STRTIME VARCHAR(10000); " + Environment.NewLine + " DECLARE VARIABLE STROMITDATA VARCHAR(1000); " + Environment.NewLine
                + " BEGIN " + Environment.NewLine
                + "      STRTIME = ''; " + Environment.NewLine
                + "           /* STR = 'SELECT (SELECT GROUP_NAME FROM GROUP_PC_VIEW WHERE GROUP_ID=PARENT_ID) AS ' " + Environment.NewLine
                + "            || 'GROUPPARENT, GV.GROUP_NAME, COMPUTER_NAME, USER_NAME, DEVICE_TYPE,DEVICE_CATEGORY,DEVICE_NAME,ACCESS_TIME AS ACCESS_DATE, ACCESS_TIME  AS ACCESS_TIME,COMPUTER_ALIAS ' " + Environment.NewLine
                + "            || 'FROM GROUP_PC_VIEW GV, DEVICE_LOG_TABLE DLT ' " + Environment.NewLine
                + "            || 'WHERE DLT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID AND DLT.DEVICE_PERMISSION=0 '|| :STRCONDITION;*/ " + Environment.NewLine
                + "            IF(STRRANGE IS NULL) THEN " + Environment.NewLine
                + "            BEGIN " + Environment.NewLine
                + "            STRRANGE=''; " + Environment.NewLine
                + "            END " + Environment.NewLine
                + "      STROMITDATA=' LEFT JOIN DEVICE_LOG_TABLE DLT '; " + Environment.NewLine
                + "      IF(OMIT_DATA>0) THEN " + Environment.NewLine
                + "      BEGIN " + Environment.NewLine
                + "      STROMITDATA= ' JOIN DEVICE_LOG_TABLE DLT '; " + Environment.NewLine
                + "      END " + Environment.NewLine
                + "      STRTIME = IIF(STRMONDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRMONDAY || ')', STRTIME); " + Environment.NewLine
                + "      STRTIME = IIF(STRTUESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTUESDAY || ')', STRTIME); " + Environment.NewLine
                + "      STRTIME = IIF(STRWEDNESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRWEDNESDAY || ')', STRTIME); " + Environment.NewLine
                + "      STRTIME = IIF(STRTHURSDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTHURSDAY || ')', STRTIME); " + Environment.NewLine
                + "      STRTIME = IIF(STRFRIDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRFRIDAY || ')', STRTIME); " + Environment.NewLine
                + "      STRTIME = IIF(STRSATURDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSATURDAY || ')', STRTIME); " + Environment.NewLine
                + "      STRTIME = IIF(STRSUNDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSUNDAY || ')', STRTIME); " + Environment.NewLine
                + "      IF (STRTIME <> '') THEN " + Environment.NewLine
                + "      BEGIN " + Environment.NewLine
                + "         STR = 'SELECT (SELECT GROUP_NAME FROM GROUP_PC_VIEW WHERE GROUP_ID=PARENT_ID) AS ' " + Environment.NewLine
                + "            || 'GROUPPARENT, GV.GROUP_NAME, COMPUTER_NAME, USER_NAME, DEVICE_TYPE,DEVICE_CATEGORY,DEVICE_NAME,ACCESS_TIME AS ACCESS_DATE, ACCESS_TIME  AS ACCESS_TIME,COMPUTER_ALIAS ' " + Environment.NewLine
                + "            || 'FROM GROUP_PC_VIEW GV ' " + Environment.NewLine
                + "            || :STROMITDATA " + Environment.NewLine
                + "            || 'ON DLT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID AND DLT.DEVICE_PERMISSION=0 ' " + Environment.NewLine
                + "            || 'AND ( GV.COMPUTER_USER_ID IN (SELECT COMPUTER_USER_ID FROM GROUP_PC_VIEW GV  '|| :STRSUBCONDITION ||') ' " + Environment.NewLine
                + "            || :STRRANGE || ' AND ( '||STRTIME ||')) ' " + Environment.NewLine
                + "            || :STRCONDITION; " + Environment.NewLine
                + "         STR = STR || ' OR(' || STRTIME || ')'; " + Environment.NewLine
                + "         /*STR = STR || ' AND(' || STRTIME || ')';*/ " + Environment.NewLine
                + "      END " + Environment.NewLine
                + "      ELSE " + Environment.NewLine
                + "      BEGIN " + Environment.NewLine
                + "         STR = 'SELECT (SELECT GROUP_NAME FROM GROUP_PC_VIEW WHERE GROUP_ID=PARENT_ID) AS ' " + Environment.NewLine
                + "            || 'GROUPPARENT, GV.GROUP_NAME, COMPUTER_NAME, USER_NAME, DEVICE_TYPE,DEVICE_CATEGORY,DEVICE_NAME,ACCESS_TIME AS ACCESS_DATE, ACCESS_TIME  AS ACCESS_TIME,COMPUTER_ALIAS ' " + Environment.NewLine
                + "            || 'FROM GROUP_PC_VIEW GV ' " + Environment.NewLine
                + "            || :STROMITDATA " + Environment.NewLine
                + "            || 'ON DLT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID AND DLT.DEVICE_PERMISSION=0 ' " + Environment.NewLine
                + "            || 'AND ( GV.COMPUTER_USER_ID IN (SELECT COMPUTER_USER_ID FROM GROUP_PC_VIEW GV  '|| :STRSUBCONDITION ||') ' " + Environment.NewLine
                + "            || :STRRANGE ||') ' " + Environment.NewLine
                + "            || :STRCONDITION; " + Environment.NewLine
                + "      END " + Environment.NewLine
                + "    /* STR = STR || ' ORDER BY 1, 2, 3, 4, 5 ASC ';*/ " + Environment.NewLine
                + "     STR = STR || ' ORDER BY 8 DESC '; " + Environment.NewLine
                + "     FOR EXECUTE STATEMENT (STR) INTO :GROUPPARENT, " + Environment.NewLine
                + "     :COMPUTERGROUPNAME, " + Environment.NewLine
                + "     :COMPUTERNAME, " + Environment.NewLine
                + "     :USERNAME, " + Environment.NewLine
                + "     :DEVICE_TYPE, " + Environment.NewLine
                + "     :DEVICE_CATEGORY, " + Environment.NewLine
                + "     :DEVICE_NAME, " + Environment.NewLine
                + "     :ACCESS_DATE, " + Environment.NewLine
                + "     :ACCESS_TIME, " + Environment.NewLine
                + "     :COMPUTER_ALIAS " + Environment.NewLine
                + "     DO " + Environment.NewLine
                + "     BEGIN " + Environment.NewLine
                + "       SUSPEND; " + Environment.NewLine
                + "     END " + Environment.NewLine
                + " END; ";
            return DEVICES_BLOCKED_PCMODE_AP;
        }
        #endregion
        #region "DEVICES_ALLOW_BLOCK_PCMODE_AP"
        /// <summary>
        /// Returns the text of DEVICES_ALLOW_BLOCK_PCMODE_AP, which lists which devices each user
        /// met and under which permission rather than each access. It selects DEVICE_PERMISSION
        /// where the other device reports select access times and applies SELECT DISTINCT, so
        /// repeated accesses to one device under one permission collapse into a single row, while a
        /// device seen both allowed and blocked by the same user yields two rows.
        /// </summary>
        public String SP_ALTER_DEVICES_ALLOW_BLOCK_PCMODE_AP()
        {
            // With no time column selected, the result is ordered by parent group, group,
            // computer, user and device type ascending instead of by recency. The weekday OR chain
            // and the ON-clause time filter still limit which accesses count toward the distinct
            // list. Under the LEFT JOIN for OMIT_DATA 0, users without log rows still appear with
            // NULL device fields, and DISTINCT folds duplicate NULL rows for the same user into
            // one.
            String DEVICES_ALLOW_BLOCK_PCMODE_AP = " CREATE OR ALTER PROCEDURE DEVICES_ALLOW_BLOCK_PCMODE_AP( " + Environment.NewLine
                + "   STRCONDITION VARCHAR(31000), " + Environment.NewLine
                + "   STRSUBCONDITION VARCHAR(23200), " + Environment.NewLine
                + "   STRRANGE VARCHAR(2000), " + Environment.NewLine
                + "   STRSUNDAY VARCHAR(1300), " + Environment.NewLine
                + "   STRMONDAY VARCHAR(1300), " + Environment.NewLine
                + "   STRTUESDAY VARCHAR(1300), " + Environment.NewLine
                + "   STRWEDNESDAY VARCHAR(1300), " + Environment.NewLine
                + "   STRTHURSDAY VARCHAR(1300), " + Environment.NewLine
                + "   STRFRIDAY VARCHAR(1300), " + Environment.NewLine
                + "   STRSATURDAY VARCHAR(1300), " + Environment.NewLine
                + "   OMIT_DATA SMALLINT) " + Environment.NewLine
                + " RETURNS( " + Environment.NewLine
                + "   GROUPPARENT VARCHAR(100), " + Environment.NewLine
                + "   COMPUTERGROUPNAME VARCHAR(100), " + Environment.NewLine
                + "   COMPUTERNAME VARCHAR(63), " + Environment.NewLine
                + "   USERNAME VARCHAR(192), " + Environment.NewLine
                + "   DEVICE_TYPE VARCHAR(100), " + Environment.NewLine
                + "   DEVICE_CATEGORY VARCHAR(100), " + Environment.NewLine
                + "   DEVICE_NAME VARCHAR(250), " + Environment.NewLine
                + "   DEVICE_PERMISSION SMALLINT, " + Environment.NewLine
                + "   COMPUTER_ALIAS VARCHAR(63)) " + Environment.NewLine
                + " AS " + Environment.NewLine + " DECLARE VARIABLE STR VARCHAR(32000); " + Environment.NewLine + " DECLARE VARIABLE STRTIME VARCHAR(10000); " + Environment.NewLine + " DECLARE VARIABLE STROMITDATA VARCHAR(1000); " + Environment.NewLine
                + " BEGIN " + Environment.NewLine
                + "      STRTIME = ''; " + Environment.NewLine
                + "          /*  STR = 'SELECT (SELECT GROUP_NAME FROM GROUP_PC_VIEW WHERE GROUP_ID=PARENT_ID) AS ' " + Environment.NewLine
                + "            || 'GROUPPARENT, GV.GROUP_NAME, COMPUTER_NAME, USER_NAME, DEVICE_TYPE,DEVICE_CATEGORY,DEVICE_NAME,DEVICE_PERMISSION,COMPUTER_ALIAS ' " + Environment.NewLine
                + "            || 'FROM GROUP_PC_VIEW GV, DEVICE_LOG_TABLE DLT ' " + Environment.NewLine
                + "            || 'WHERE DLT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID  '|| :STRCONDITION;*/ " + Environment.NewLine
                + "           IF(STRRANGE IS NULL) THEN " + Environment.NewLine
                + "            BEGIN " + Environment.NewLine
                + "            STRRANGE=''; " + Environment.NewLine
                + "            END " + Environment.NewLine
                + "      STROMITDATA=' LEFT JOIN DEVICE_LOG_TABLE DLT '; " + Environment.NewLine
                + "      IF(OMIT_DATA>0) THEN " + Environment.NewLine
                + "      BEGIN " + Environment.NewLine
                + "      STROMITDATA= ' JOIN DEVICE_LOG_TABLE DLT '; " + Environment.NewLine
                + "      END " + Environment.NewLine
                + "      STRTIME = IIF(STRMONDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRMONDAY || ')', STRTIME); " + Environment.NewLine
                + "      STRTIME = IIF(STRTUESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTUESDAY || ')', STRTIME); " + Environment.NewLine
                + "      STRTIME = IIF(STRWEDNESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRWEDNESDAY || ')', STRTIME); " + Environment.NewLine
                + "      STRTIME = IIF(STRTHURSDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTHURSDAY || ')', STRTIME); " + Environment.NewLine
                + "      STRTIME = IIF(STRFRIDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRFRIDAY || ')', STRTIME); " + Environment.NewLine
                + "      STRTIME = IIF(STRSATURDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSATURDAY || ')', STRTIME); " + Environment.NewLine
                + "      STRTIME = IIF(STRSUNDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSUNDAY || ')', STRTIME); " + Environment.NewLine
                + "      IF (STRTIME <> '') THEN " + Environment.NewLine
                + "      BEGIN " + Environment.NewLine
                + "         STR = 'SELECT DISTINCT (SELECT GROUP_NAME FROM GROUP_PC_VIEW WHERE GROUP_ID=PARENT_ID) AS ' " + Environment.NewLine
                + "            || 'GROUPPARENT, GV.GROUP_NAME, COMPUTER_NAME, USER_NAME, DEVICE_TYPE,DEVICE_CATEGORY,DEVICE_NAME,DEVICE_PERMISSION,COMPUTER_ALIAS ' " + Environment.NewLine
                + "            || 'FROM GROUP_PC_VIEW GV ' " + Environment.NewLine
                + "            || :STROMITDATA " + Environment.NewLine
                + "            || 'ON DLT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID  ' " + Environment.NewLine
                + "            || 'AND ( GV.COMPUTER_USER_ID IN (SELECT COMPUTER_USER_ID FROM GROUP_PC_VIEW GV  '|| :STRSUBCONDITION ||') ' " + Environment.NewLine
                + "            || :STRRANGE ||' AND ( '|| STRTIME ||')) ' " + Environment.NewLine
                + "            || :STRCONDITION; " + Environment.NewLine
                + "         STR = STR || ' OR(' || STRTIME || ')'; " + Environment.NewLine
                + "          /* STR = STR || ' AND(' || STRTIME || ')';*/ " + Environment.NewLine
                + "      END " + Environment.NewLine
                + "      ELSE " + Environment.NewLine
                + "      BEGIN " + Environment.NewLine
                + "         STR = 'SELECT DISTINCT (SELECT GROUP_NAME FROM GROUP_PC_VIEW WHERE GROUP_ID=PARENT_ID) AS ' " + Environment.NewLine
                + "            || 'GROUPPARENT, GV.GROUP_NAME, COMPUTER_NAME, USER_NAME, DEVICE_TYPE,DEVICE_CATEGORY,DEVICE_NAME,DEVICE_PERMISSION,COMPUTER_ALIAS ' " + Environment.NewLine
                + "            || 'FROM GROUP_PC_VIEW GV ' " + Environment.NewLine
                + "            || :STROMITDATA " + Environment.NewLine
                + "            || 'ON DLT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID  ' " + Environment.NewLine
                + "            || 'AND ( GV.COMPUTER_USER_ID IN (SELECT COMPUTER_USER_ID FROM GROUP_PC_VIEW GV  '|| :STRSUBCONDITION ||') ' " + Environment.NewLine
                + "            || :STRRANGE ||') ' " + Environment.NewLine
                + "            || :STRCONDITION; " + Environment.NewLine
                + "      END " + Environment.NewLine
                + "     STR = STR || ' ORDER BY 1, 2, 3, 4, 5 ASC '; " + Environment.NewLine
                + "     FOR EXECUTE STATEMENT (STR) INTO :GROUPPARENT, " + Environment.NewLine
                + "     :COMPUTERGROUPNAME, " + Environment.NewLine
                + "     :COMPUTERNAME, " + Environment.NewLine
                + "     :USERNAME, " + Environment.NewLine
                + "     :DEVICE_TYPE, " + Environment.NewLine
                + "     :DEVICE_CATEGORY, " + Environment.NewLine
                + "     :DEVICE_NAME, " + Environment.NewLine
                + "     :DEVICE_PERMISSION, " + Environment.NewLine
                + "     :COMPUTER_ALIAS " + Environment.NewLine
                + "     DO " + Environment.NewLine
                + "     BEGIN " + Environment.NewLine
                + "       SUSPEND; " + Environment.NewLine
                + "     END " + Environment.NewLine
                + " END; ";
            return DEVICES_ALLOW_BLOCK_PCMODE_AP;
        }
        #endregion
        #region "PROFILE_DETAILS_PUT_AP"
        /// <summary>
        /// Returns the text of PROFILE_DETAILS_PUT_AP, an insert-or-update on
        /// PROFILE_DETAILS_TABLE_AP keyed by PROFILE_ID that now also writes OMIT_DATA, so it must
        /// compile after ALTER_TABLE_PROFILE_DETAILS_TABLE_AP. Both the INSERT and the UPDATE list
        /// every stored column, so a NULL argument overwrites the stored value instead of leaving
        /// it alone.
        /// </summary>
        public String SP_ALTER_PROFILE_DETAILS_PUT_AP()
        {
            // PROF_ID starts at 0 and a singleton SELECT that finds no row leaves it unchanged, so
            // 0 afterwards means insert. A PROFILE_ID of 0 thus always takes the insert path, even
            // when such a row exists, and two stored rows with one id make the singleton SELECT
            // fail. IDLE_TIME is multiplied by 60 before storing, 5 becoming 300, which
            // PROFILE_GET_DETAILS_AP divides back to 5. The UPDATE filters on PROF_ID, which at
            // that point equals PROFILE_ID.
            String PROFILE_DETAILS_PUT_AP = " CREATE OR ALTER PROCEDURE PROFILE_DETAILS_PUT_AP( " + Environment.NewLine
                + "   PROFILE_ID INTEGER, " + Environment.NewLine
                + "   REPORT_TYPE SMALLINT, " + Environment.NewLine
                + "   TOP_COUNT INTEGER, " + Environment.NewLine
                + "   REPORT_MODE SMALLINT, " + Environment.NewLine
                + "   SORT_BY SMALLINT, " + Environment.NewLine
                + "   ORDER_TYPE VARCHAR(20), " + Environment.NewLine
                + "   IDLE_TIME_STATUS SMALLINT, " + Environment.NewLine
                + "   DISPLAY_IDLETIME_URLS SMALLINT, " + Environment.NewLine
                + "   IDLE_TIME INTEGER, " + Environment.NewLine
                + "   REPORT_PERIOD SMALLINT, " + Environment.NewLine
                + "   START_DATE DATE, " + Environment.NewLine
                + "   END_DATE DATE, " + Environment.NewLine
                + "   TIME_SPAN VARCHAR(255), " + Environment.NewLine
                + "   NDAYS INTEGER, " + Environment.NewLine
                + "   FILE_OPERATIONS VARCHAR(100), " + Environment.NewLine
                + "   OUTPUT_FORMAT SMALLINT, " + Environment.NewLine
                + "   OMIT_DATA SMALLINT) " + Environment.NewLine
                + " AS " + Environment.NewLine + " DECLARE VARIABLE PROF_ID INTEGER; " + Environment.NewLine + " BEGIN    /* Procedure body */      " + Environment.NewLine +
                "  PROF_ID = 0;      " + Environment.NewLine +
                "  SELECT PROFILE_ID FROM PROFILE_DETAILS_TABLE_AP WHERE PROFILE_ID = :PROFILE_ID   " + Environment.NewLine +
                "  INTO :PROF_ID;         " + Environment.NewLine +
                "  IF (PROF_ID = 0) THEN      " + Environment.NewLine +
                "  BEGIN           " + Environment.NewLine +
                "  INSERT INTO PROFILE_DETAILS_TABLE_AP (PROFILE_ID, REPORT_TYPE, TOP_COUNT,REPORT_MODE,  SORT_BY, ORDER_TYPE, IDLE_TIME_STATUS,DISPLAY_IDLETIME_URLS,IDLETIME, REPORT_PERIOD, START_DATE, END_DATE, TIMESPAN,NDAYS,FILE_OPERATIONS,OUTPUT_FORMAT,OMIT_DATA) VALUES (:PROFILE_ID, :REPORT_TYPE, :TOP_COUNT,:REPORT_MODE,:SORT_BY, :ORDER_TYPE, :IDLE_TIME_STATUS,:DISPLAY_IDLETIME_URLS,:IDLE_TIME * 60, :REPORT_PERIOD, :START_DATE, :END_DATE, :TIME_SPAN, :NDAYS, :FILE_OPERATIONS,:OUTPUT_FORMAT,:OMIT_DATA);      " + Environment.NewLine +
                "  END     " + Environment.NewLine +
                "  ELSE      " + Environment.NewLine +
                "  BEGIN           " + Environment.NewLine +
                "  UPDATE PROFILE_DETAILS_TABLE_AP SET REPORT_TYPE = :REPORT_TYPE, TOP_COUNT = :TOP_COUNT,REPORT_MODE=:REPORT_MODE,SORT_BY = :SORT_BY, ORDER_TYPE = :ORDER_TYPE, IDLE_TIME_STATUS = :IDLE_TIME_STATUS,DISPLAY_IDLETIME_URLS= :DISPLAY_IDLETIME_URLS,IDLETIME = :IDLE_TIME * 60,           " + Environment.NewLine +
                "  REPORT_PERIOD = :REPORT_PERIOD, START_DATE = :START_DATE, END_DATE = :END_DATE, TIMESPAN = :TIME_SPAN,NDAYS= :NDAYS, FILE_OPERATIONS = :FILE_OPERATIONS,OUTPUT_FORMAT=:OUTPUT_FORMAT ,OMIT_DATA=:OMIT_DATA WHERE PROFILE_ID = :PROF_ID;      " + Environment.NewLine +
                "  END      " + Environment.NewLine +
                "  SUSPEND;    " + Environment.NewLine +
                "  END; ";
            return PROFILE_DETAILS_PUT_AP;
        }
        #endregion

        #region "GROUP_BYPASS_GET_EXE_NAMES_BC"
        /// <summary>
        /// Returns the text of GROUP_BYPASS_GET_EXE_NAMES_BC, which lists executable names to
        /// bypass for one group. A group with its own rows in GROUP_BYPASS_EXE_TABLE gets exactly
        /// those, whatever its setting; only a group with none falls back to every row of
        /// BYPASS_COMMON_TABLE, and only when its ENABLE_BYPASS_COMMON_APPS is 1.
        /// </summary>
        public String SP_ALTER_GROUP_BYPASS_GET_EXE_NAMES_BC()
        {
            // Worked cases: no own entries with setting 1 returns every common name; three own
            // entries with setting 1 returns just those three; no own entries with setting 0
            // returns nothing, the ELSE loop finding no rows. ENABLE_COMMON_APP starts at 0 and
            // the singleton SELECT leaves it so when GROUP_SETTINGS_TABLE has no row for the
            // group, so a missing settings row behaves like a disabled setting; a NULL setting
            // fails the =1 test too. More than one settings row for a group makes that SELECT
            // fail.
            String GROUP_BYPASS_GET_EXE_NAMES_BC = " CREATE OR ALTER PROCEDURE GROUP_BYPASS_GET_EXE_NAMES_BC( " + Environment.NewLine +
                "   GROUP_ID INTEGER) " + Environment.NewLine +
                " RETURNS( " + Environment.NewLine +
                "   EXE_NAME VARCHAR(100)) " + Environment.NewLine +
                " AS " + Environment.NewLine +
                " DECLARE VARIABLE APPLICATION_COUNT INTEGER; " + Environment.NewLine +
                " DECLARE VARIABLE ENABLE_COMMON_APP SMALLINT; " + Environment.NewLine +
                " BEGIN     " + Environment.NewLine +
                "   ENABLE_COMMON_APP=0;     " + Environment.NewLine +
                "   SELECT ENABLE_BYPASS_COMMON_APPS FROM GROUP_SETTINGS_TABLE  WHERE GROUP_ID = :GROUP_ID  INTO :ENABLE_COMMON_APP;     " + Environment.NewLine +
                "   SELECT COUNT(*) FROM GROUP_BYPASS_EXE_TABLE WHERE GROUP_ID=:GROUP_ID INTO :APPLICATION_COUNT;  " + Environment.NewLine +
                "   IF(:APPLICATION_COUNT=0 AND :ENABLE_COMMON_APP=1)THEN  " + Environment.NewLine +
                "   BEGIN  " + Environment.NewLine +
                "   FOR SELECT EXE_NAME FROM BYPASS_COMMON_TABLE INTO :EXE_NAME     " + Environment.NewLine +
                "   DO     " + Environment.NewLine +
                "   BEGIN     " + Environment.NewLine +
                "   SUSPEND;     " + Environment.NewLine +
                "   END     " + Environment.NewLine +
                "   END     " + Environment.NewLine +
                "   ELSE    " + Environment.NewLine +
                "   BEGIN     " + Environment.NewLine +
                "   FOR SELECT  EXE_NAME FROM GROUP_BYPASS_EXE_TABLE WHERE GROUP_ID=:GROUP_ID  INTO :EXE_NAME     " + Environment.NewLine +
                "   DO     " + Environment.NewLine +
                "   BEGIN     " + Environment.NewLine +
                "   SUSPEND;     " + Environment.NewLine +
                "   END     " + Environment.NewLine +
                "   END     " + Environment.NewLine +
                "   END; ";
            return GROUP_BYPASS_GET_EXE_NAMES_BC;
        }
        #endregion

    }
}
