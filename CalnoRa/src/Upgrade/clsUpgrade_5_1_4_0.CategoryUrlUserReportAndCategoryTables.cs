/*
 * Builds Firebird SQL text for a set of schema changes: a report procedure listing each user's
 * visited URLs with joined category names and an allowed or blocked label, a procedure that
 * renames or lists category display names, a working table, a CUSTOM_NAME column on
 * CATEGORY_TABLE, and a statement that empties CATEGORY_TABLE. Every method only returns a string
 * and runs nothing itself. Both procedures read CATEGORY_TABLE.CUSTOM_NAME in static PSQL, which
 * Firebird checks when the procedure is compiled. The ALTER_TABLE_CATEGORY_TABLE text therefore
 * has to run before either procedure text, or their CREATE fails.
 */
using System;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient; //Embeded Database
using System.Security.AccessControl;
using System.Linq;

namespace CalnoRa.Upgrade
{
    public partial class clsUpgrade_5_1_4_0
    {
       

        //ALTER_SP_PROCEDURE_CATEGORY_URL_USER_BR
        public string ALTER_SP_PROCEDURE_CATEGORY_URL_USER_BR()
        {
            // The procedure text held here builds one dynamic SELECT and runs it. When OMIT_DATA
            // is 0 it starts from GROUP_USER_VIEW_BR with a LEFT JOIN to URL_LOG_TABLE and puts
            // the category, subcondition, range, time, idle and exclude filters in the ON clause.
            // Those filters then only drop log rows, so users with no matching activity still come
            // back once with null URL columns. When OMIT_DATA is 1 it uses a plain join with a
            // WHERE clause instead, so users without a matching log row disappear from the result.
            string strSQL;

            // STRCONDITION, STRSUBCONDITION, STRRANGE and the seven day strings are SQL fragments
            // spliced into the statement text, so they must already be valid SQL. STRTIME joins
            // the non-empty day fragments, Monday through Saturday and then Sunday, each in
            // brackets with OR between them. For example, with STRMONDAY 'A', STRFRIDAY 'B' and
            // the rest empty, Monday turns '' into '(A)' and Friday turns it into '(A) OR (B)'.
            // URL_COUNT counts EXCLUDE_TABLE rows but is reset to 0 when SETTINGS_TABLE has the
            // exclude list disabled, so the substring-match exclude subquery is added only when
            // both hold.
            strSQL = " CREATE OR ALTER PROCEDURE CATEGORY_URL_USER_BR( STRCONDITION VARCHAR(31000),STRSUBCONDITION VARCHAR(23200), STRRANGE VARCHAR(2000), " + Environment.NewLine +
            "   INTSORT INTEGER, STRSORT VARCHAR(5), " + Environment.NewLine +
            "   STRSUNDAY VARCHAR(1300), STRMONDAY VARCHAR(1300), STRTUESDAY VARCHAR(1300), " + Environment.NewLine +
            "   STRWEDNESDAY VARCHAR(1300), STRTHURSDAY VARCHAR(1300), STRFRIDAY VARCHAR(1300), STRSATURDAY VARCHAR(1300), " + Environment.NewLine +
            "   IDLE_TIME_STATUS SMALLINT,DISPLAY_IDLETIME_URLS SMALLINT, IDLE_TIME INTEGER, OMIT_DATA SMALLINT) " + Environment.NewLine +
            " RETURNS( GROUPPARENT VARCHAR(100),USERGROUPNAME VARCHAR(100),USERNAME VARCHAR(300), COMPUTERNAME VARCHAR(300), " + Environment.NewLine +
            "   URL VARCHAR(257), VISITEDTIME TIMESTAMP, SESSIONPERIOD INTEGER, DISPLAY_IDLE_TIME SMALLINT, COMPUTER_ALIAS VARCHAR(63), " + Environment.NewLine +
            "   ACTIVEPERIOD INTEGER, CATEGORY_NAME VARCHAR(1000), BLOCK_STATUS VARCHAR(40)) " + Environment.NewLine +
            " AS " + Environment.NewLine +
            " DECLARE VARIABLE URL_COUNT INTEGER; " + Environment.NewLine +
            " DECLARE VARIABLE STR VARCHAR(32000); " + Environment.NewLine +
            " DECLARE VARIABLE STRTIME VARCHAR(10000); " + Environment.NewLine +
            " DECLARE VARIABLE STRURLTIMEOUT VARCHAR(1000); " + Environment.NewLine +
            " DECLARE VARIABLE ENABLE_EXCLUDE_LST SMALLINT; " + Environment.NewLine +
            " DECLARE VARIABLE STR_EXCLUDE VARCHAR(1000); " + Environment.NewLine +
            " DECLARE VARIABLE CATEGORY_IDS VARCHAR(1000); " + Environment.NewLine +
            " DECLARE VARIABLE BLOCKED_STATUS SMALLINT; " + Environment.NewLine +
            " DECLARE VARIABLE CAT_NAME VARCHAR(250); " + Environment.NewLine +
            " DECLARE VARIABLE CUSTOM_NAMES_STRING VARCHAR(10000); " + Environment.NewLine +
            " DECLARE VARIABLE CATNAMELENGTH INTEGER; " + Environment.NewLine +
            " DECLARE VARIABLE STRQUERY VARCHAR(12000); " + Environment.NewLine +
            " BEGIN " + Environment.NewLine +
            "      URL_COUNT = 0; " + Environment.NewLine +
            "      ENABLE_EXCLUDE_LST = 0; " + Environment.NewLine +
            "      STRTIME = ''; " + Environment.NewLine +
            "      STRURLTIMEOUT=''; " + Environment.NewLine +
            "      STR_EXCLUDE=''; " + Environment.NewLine +
            "         " + Environment.NewLine +
            "       /* EXCLUDE LIST */ " + Environment.NewLine +
            "      SELECT COUNT(*) FROM EXCLUDE_TABLE INTO :URL_COUNT; " + Environment.NewLine +
            "      SELECT ENABLE_EXCLUDE_LST FROM SETTINGS_TABLE INTO :ENABLE_EXCLUDE_LST; " + Environment.NewLine +
            "      IF (ENABLE_EXCLUDE_LST = 0) THEN " + Environment.NewLine +
            "      BEGIN " + Environment.NewLine +
            "           URL_COUNT = 0; " + Environment.NewLine +
            "      END " + Environment.NewLine +
            "     " + Environment.NewLine +
            "       " + Environment.NewLine +
            "      STRTIME = IIF(STRMONDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRMONDAY || ')', STRTIME); " + Environment.NewLine +
            "      STRTIME = IIF(STRTUESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTUESDAY || ')', STRTIME); " + Environment.NewLine +
            "      STRTIME = IIF(STRWEDNESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRWEDNESDAY || ')', STRTIME); " + Environment.NewLine +
            "      STRTIME = IIF(STRTHURSDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTHURSDAY || ')', STRTIME); " + Environment.NewLine +
            "      STRTIME = IIF(STRFRIDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRFRIDAY || ')', STRTIME); " + Environment.NewLine +
            "      STRTIME = IIF(STRSATURDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSATURDAY || ')', STRTIME); " + Environment.NewLine +
            "      STRTIME = IIF(STRSUNDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSUNDAY || ')', STRTIME); " + Environment.NewLine +
            " \t " + Environment.NewLine +
            "      IF(OMIT_DATA=0) THEN " + Environment.NewLine +
            "        BEGIN " + Environment.NewLine +
            "        /* DO NOT OMIT USERS WITH NO DATA*/ " + Environment.NewLine +
            "         IF (URL_COUNT > 0) THEN " + Environment.NewLine +
            "          BEGIN " + Environment.NewLine +
            "              STR_EXCLUDE= ' AND (SELECT COUNT(*) FROM EXCLUDE_TABLE WHERE UPPER(URL) LIKE ''%'' || UPPER(EXCLUDE_URL) || ''%'') = 0'; " + Environment.NewLine +
            "          END " + Environment.NewLine +
            "           " + Environment.NewLine +
            "         IF (IDLE_TIME_STATUS = 1) THEN " + Environment.NewLine +
            "         BEGIN " + Environment.NewLine +
            "           IF(DISPLAY_IDLETIME_URLS = 0) THEN " + Environment.NewLine +
            "           BEGIN " + Environment.NewLine +
            "             STRURLTIMEOUT = ' AND SESSION_PERIOD < ' || :IDLE_TIME; " + Environment.NewLine +
            "           END " + Environment.NewLine +
            "         END " + Environment.NewLine +
            "         IF (STRTIME <> '') THEN " + Environment.NewLine +
            "          BEGIN " + Environment.NewLine +
            "             IF(STRURLTIMEOUT <>'') THEN " + Environment.NewLine +
            "             BEGIN " + Environment.NewLine +
            "             STR = 'SELECT (SELECT GROUP_NAME FROM GROUP_USER_VIEW_BR WHERE GROUP_ID=PARENT_ID) AS ' " + Environment.NewLine +
            "                || 'GROUPPARENT, GV.GROUP_NAME,USER_NAME, COMPUTER_NAME,  DOMAIN_URL, VISITED_TIME, SESSION_PERIOD,COMPUTER_ALIAS,ACTIVE_PERIOD,CATEGORY_IDS, BLOCK_STATUS ' " + Environment.NewLine +
            "                || 'FROM GROUP_USER_VIEW_BR GV LEFT JOIN URL_LOG_TABLE ULT ' " + Environment.NewLine +
            "                || 'ON ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID ' " + Environment.NewLine +
            "                || 'AND (CATEGORY_IDS <> ''Null'' AND CATEGORY_IDS <>'''' AND CATEGORY_IDS <>''0'')' " + Environment.NewLine +
            "                || 'AND ( GV.COMPUTER_USER_ID IN ( SELECT COMPUTER_USER_ID FROM  GROUP_USER_VIEW_BR GV  '|| :STRSUBCONDITION  ||') ' " + Environment.NewLine +
            "                || :STRRANGE ||' AND( '|| :STRTIME ||')' || :STRURLTIMEOUT || STR_EXCLUDE || ' ) ' " + Environment.NewLine +
            "                || :STRCONDITION; " + Environment.NewLine +
            "                 " + Environment.NewLine +
            "               STR = STR || ' OR(' || STRTIME || ')'; " + Environment.NewLine +
            "             END " + Environment.NewLine +
            "             ELSE " + Environment.NewLine +
            "             BEGIN " + Environment.NewLine +
            "             STR = 'SELECT (SELECT GROUP_NAME FROM GROUP_USER_VIEW_BR WHERE GROUP_ID=PARENT_ID) AS ' " + Environment.NewLine +
            "                || 'GROUPPARENT, GV.GROUP_NAME,USER_NAME, COMPUTER_NAME,  DOMAIN_URL, VISITED_TIME, SESSION_PERIOD,COMPUTER_ALIAS,ACTIVE_PERIOD,CATEGORY_IDS, BLOCK_STATUS ' " + Environment.NewLine +
            "                || 'FROM GROUP_USER_VIEW_BR GV LEFT JOIN URL_LOG_TABLE ULT ' " + Environment.NewLine +
            "                || 'ON ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID ' " + Environment.NewLine +
            "                || 'AND (CATEGORY_IDS <> ''Null'' AND CATEGORY_IDS <>'''' AND CATEGORY_IDS <>''0'')' " + Environment.NewLine +
            "                || 'AND ( GV.COMPUTER_USER_ID IN ( SELECT COMPUTER_USER_ID FROM  GROUP_USER_VIEW_BR GV  '|| :STRSUBCONDITION  ||') ' " + Environment.NewLine +
            "                || :STRRANGE ||' AND ( '|| :STRTIME ||  ')' || STR_EXCLUDE || ')' " + Environment.NewLine +
            "                || :STRCONDITION; " + Environment.NewLine +
            "                 " + Environment.NewLine +
            "               STR = STR || ' OR(' || STRTIME || ')'; " + Environment.NewLine +
            "             END " + Environment.NewLine +
            "               /*STR = STR || ' AND(' || STRTIME || ')';*/ " + Environment.NewLine +
            "          END " + Environment.NewLine +
            "          ELSE " + Environment.NewLine +
            "          BEGIN " + Environment.NewLine +
            "             IF(STRURLTIMEOUT <>'') THEN " + Environment.NewLine +
            "             BEGIN " + Environment.NewLine +
            "             STR = 'SELECT (SELECT GROUP_NAME FROM GROUP_USER_VIEW_BR WHERE GROUP_ID=PARENT_ID) AS ' " + Environment.NewLine +
            "                || 'GROUPPARENT, GV.GROUP_NAME,USER_NAME, COMPUTER_NAME,  DOMAIN_URL, VISITED_TIME, SESSION_PERIOD,COMPUTER_ALIAS,ACTIVE_PERIOD,CATEGORY_IDS, BLOCK_STATUS ' " + Environment.NewLine +
            "                || 'FROM GROUP_USER_VIEW_BR GV LEFT JOIN URL_LOG_TABLE ULT ' " + Environment.NewLine +
            "                || 'ON ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID ' " + Environment.NewLine +
            "                || 'AND (CATEGORY_IDS <> ''Null'' AND CATEGORY_IDS <>'''' AND CATEGORY_IDS <>''0'')' " + Environment.NewLine +
            "                || 'AND ( GV.COMPUTER_USER_ID IN ( SELECT COMPUTER_USER_ID FROM  GROUP_USER_VIEW_BR GV  '|| :STRSUBCONDITION  ||') ' " + Environment.NewLine +
            "                || :STRRANGE || :STRURLTIMEOUT ||') ' " + Environment.NewLine +
            "                || STR_EXCLUDE || :STRCONDITION; " + Environment.NewLine +
            "             END " + Environment.NewLine +
            "             ELSE " + Environment.NewLine +
            "             BEGIN " + Environment.NewLine +
            "             STR = 'SELECT (SELECT GROUP_NAME FROM GROUP_USER_VIEW_BR WHERE GROUP_ID=PARENT_ID) AS ' " + Environment.NewLine +
            "                || 'GROUPPARENT, GV.GROUP_NAME,USER_NAME, COMPUTER_NAME,  DOMAIN_URL, VISITED_TIME, SESSION_PERIOD,COMPUTER_ALIAS,ACTIVE_PERIOD,CATEGORY_IDS, BLOCK_STATUS ' " + Environment.NewLine +
            "                || 'FROM GROUP_USER_VIEW_BR GV LEFT JOIN URL_LOG_TABLE ULT ' " + Environment.NewLine +
            "                || 'ON ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID ' " + Environment.NewLine +
            "                || 'AND (CATEGORY_IDS <> ''Null'' AND CATEGORY_IDS <>'''' AND CATEGORY_IDS <>''0'')' " + Environment.NewLine +
            "                || 'AND ( GV.COMPUTER_USER_ID IN ( SELECT COMPUTER_USER_ID FROM  GROUP_USER_VIEW_BR GV  '|| :STRSUBCONDITION  ||') ' " + Environment.NewLine +
            "                || :STRRANGE ||') ' " + Environment.NewLine +
            "                || STR_EXCLUDE || :STRCONDITION; " + Environment.NewLine +
            "             END " + Environment.NewLine +
            "          END " + Environment.NewLine +
            "              /* URL TIMEOUT */ " + Environment.NewLine +
            "          IF (IDLE_TIME_STATUS = 1) THEN " + Environment.NewLine +
            "          BEGIN " + Environment.NewLine +
            "             IF(DISPLAY_IDLETIME_URLS = 0) THEN " + Environment.NewLine +
            "             BEGIN " + Environment.NewLine +
            "               /*STR = STR || ' AND SESSION_PERIOD < ' || :IDLE_TIME;*/ " + Environment.NewLine +
            "                 STR = STR || ' OR SESSION_PERIOD < ' || :IDLE_TIME; " + Environment.NewLine +
            "             END " + Environment.NewLine +
            "          END " + Environment.NewLine +
            "          " + Environment.NewLine +
            "        END " + Environment.NewLine +
            "      ELSE IF(OMIT_DATA=1) THEN " + Environment.NewLine +
            "        BEGIN " + Environment.NewLine +
            "        /*OMIT USERS WITH NO DATA*/ " + Environment.NewLine +
            "         " + Environment.NewLine +
            "            STR = 'SELECT (SELECT GROUP_NAME FROM GROUP_USER_VIEW_BR WHERE GROUP_ID=PARENT_ID) AS ' " + Environment.NewLine +
            "              || 'GROUPPARENT, GV.GROUP_NAME,USER_NAME, COMPUTER_NAME,  DOMAIN_URL, VISITED_TIME, SESSION_PERIOD,COMPUTER_ALIAS,ACTIVE_PERIOD,CATEGORY_IDS, BLOCK_STATUS ' " + Environment.NewLine +
            "              || 'FROM GROUP_USER_VIEW_BR GV, URL_LOG_TABLE ULT ' " + Environment.NewLine +
            "              || 'WHERE ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID ' " + Environment.NewLine +
            "              || 'AND (CATEGORY_IDS <> ''Null'' AND CATEGORY_IDS <>'''' AND CATEGORY_IDS <>''0'')' " + Environment.NewLine +
            "              || :STRCONDITION; " + Environment.NewLine +
            "         " + Environment.NewLine +
            "        \t\t   IF (STRTIME <> '') THEN " + Environment.NewLine +
            "                BEGIN " + Environment.NewLine +
            "                     STR = STR || ' AND(' || STRTIME || ')'; " + Environment.NewLine +
            "                END " + Environment.NewLine +
            "  " + Environment.NewLine +
            "                IF (URL_COUNT > 0) THEN " + Environment.NewLine +
            "                BEGIN " + Environment.NewLine +
            "                    STR = STR || ' AND (SELECT COUNT(*) FROM EXCLUDE_TABLE WHERE UPPER(URL) LIKE ''%'' || UPPER(EXCLUDE_URL) || ''%'') = 0'; " + Environment.NewLine +
            "                END " + Environment.NewLine +
            "  " + Environment.NewLine +
            "  " + Environment.NewLine +
            "                 /* URL TIMEOUT */ " + Environment.NewLine +
            "                IF (IDLE_TIME_STATUS = 1) THEN " + Environment.NewLine +
            "                BEGIN " + Environment.NewLine +
            "                 IF(DISPLAY_IDLETIME_URLS = 0) THEN " + Environment.NewLine +
            "                 BEGIN " + Environment.NewLine +
            "                   STR = STR || ' AND SESSION_PERIOD < ' || :IDLE_TIME; " + Environment.NewLine +
            "                 END " + Environment.NewLine +
            "                END " + Environment.NewLine +
            "        " + Environment.NewLine +
            "        END " + Environment.NewLine +
            "       STR = STR || ' ORDER BY 1, 2, 3, 4, ' || :INTSORT || ' ' || :STRSORT; " + Environment.NewLine +
            "       FOR EXECUTE STATEMENT (STR) INTO :GROUPPARENT, " + Environment.NewLine +
            "       :USERGROUPNAME, " + Environment.NewLine +
            "       :USERNAME, " + Environment.NewLine +
            "       :COMPUTERNAME, " + Environment.NewLine +
            "       :URL, " + Environment.NewLine +
            "       :VISITEDTIME, " + Environment.NewLine +
            "       :SESSIONPERIOD, " + Environment.NewLine +
            "       :COMPUTER_ALIAS, " + Environment.NewLine +
            "       :ACTIVEPERIOD, " + Environment.NewLine +
            "       :CATEGORY_IDS, " + Environment.NewLine +
            "       :BLOCKED_STATUS " + Environment.NewLine +
            "       DO " + Environment.NewLine +
            "       BEGIN " + Environment.NewLine +
            "         DISPLAY_IDLE_TIME=0; " + Environment.NewLine +
            "         CATEGORY_NAME=''; " + Environment.NewLine +
            "         BLOCK_STATUS=''; " + Environment.NewLine +
            "       IF (IDLE_TIME_STATUS = 1) THEN " + Environment.NewLine +
            "       BEGIN " + Environment.NewLine +
            "             IF (DISPLAY_IDLETIME_URLS = 1) THEN " + Environment.NewLine +
            "             BEGIN " + Environment.NewLine +
            "              IF( :SESSIONPERIOD>:IDLE_TIME) THEN " + Environment.NewLine +
            "                BEGIN " + Environment.NewLine +
            "                  DISPLAY_IDLE_TIME=1; " + Environment.NewLine +
            "                END " + Environment.NewLine +
            "             END " + Environment.NewLine +
            "       END " + Environment.NewLine +
            "           " + Environment.NewLine +
            "         IF(CATEGORY_IDS <> '' AND CATEGORY_IDS <> '0') THEN " + Environment.NewLine +
            "         BEGIN " + Environment.NewLine +
            "              CAT_NAME=''; " + Environment.NewLine +
            "              CUSTOM_NAMES_STRING=''; " + Environment.NewLine +
            "              BLOCK_STATUS=''; " + Environment.NewLine +
            "              FOR SELECT CUSTOM_NAME FROM CATEGORY_TABLE " + Environment.NewLine +
            "                  WHERE POSITION(',' || CATEGORY_ID || ',' IN ',' || REPLACE(:CATEGORY_IDS, ' ', '') || ',') > 0 " + Environment.NewLine +
            "                  INTO :CAT_NAME " + Environment.NewLine +
            "              DO " + Environment.NewLine +
            "              BEGIN " + Environment.NewLine +
            "               CUSTOM_NAMES_STRING = CUSTOM_NAMES_STRING || :CAT_NAME || ','; " + Environment.NewLine +
            "              END " + Environment.NewLine +
            "              IF(CUSTOM_NAMES_STRING <>'') THEN " + Environment.NewLine +
            "              BEGIN " + Environment.NewLine +
            "               CATNAMELENGTH=CHAR_LENGTH(CUSTOM_NAMES_STRING); " + Environment.NewLine +
            "               CATEGORY_NAME=SUBSTRING(CUSTOM_NAMES_STRING FROM 1 FOR CATNAMELENGTH-1); " + Environment.NewLine +
            "              END " + Environment.NewLine +
            "              ELSE IF(CUSTOM_NAMES_STRING ='') THEN " + Environment.NewLine +
            "              BEGIN " + Environment.NewLine +
            "                CATEGORY_NAME='Unknown'; " + Environment.NewLine +
            "              END " + Environment.NewLine +
            "              IF(BLOCKED_STATUS=0) THEN " + Environment.NewLine +
            "              BEGIN " + Environment.NewLine +
            "               BLOCK_STATUS='Allowed'; " + Environment.NewLine +
            "              END " + Environment.NewLine +
            "              ELSE IF (BLOCKED_STATUS=1) THEN " + Environment.NewLine +
            "              BEGIN " + Environment.NewLine +
            "               BLOCK_STATUS='Blocked'; " + Environment.NewLine +
            "              END " + Environment.NewLine +
            "         END " + Environment.NewLine +
            "         SUSPEND; " + Environment.NewLine +
            "       END " + Environment.NewLine +
            " END; ";

            // Each fetched row resets DISPLAY_IDLE_TIME, CATEGORY_NAME and BLOCK_STATUS so values
            // do not carry over from the previous row. With idle display on, a SESSIONPERIOD
            // strictly above IDLE_TIME sets the flag: with IDLE_TIME 300, 450 gives 1 and 300
            // gives 0. The CATEGORY_IDS lookup strips spaces and wraps both sides in commas so id
            // 1 does not match inside 12. For example, '3, 12' becomes ',3,12,', which matches
            // ',3,' but not ',1,'. Matched names are joined as 'News,Sports,' and the last
            // character is cut off. No match gives 'Unknown'.
            return strSQL;
        }



        // CREATE PROCEDURE RENAMED_CATEGORY_LIST
        public string CREATE_SP_PROCEDURE_RENAMED_CATEGORY_LIST()
        {
            // RENAMED_CATEGORY_LIST acts on UPDENABLE. With 1 it sets CUSTOM_NAME to NEWCATNAME on
            // the row whose CATEGORY_NAME equals UPCATNAME ignoring case. The update only happens
            // when the stored custom name differs ignoring case. It also rewrites CATEGORY_NAME in
            // CATEGORY_RPT_TABLE for that category's id, and it returns no rows. The id subquery
            // expects at most one category with that name, because a second match raises
            // Firebird's multiple-rows error. With 2 it returns the categories whose custom name
            // already equals NEWCATNAME ignoring case. With 0 it returns every category and custom
            // name. Any other value returns nothing and changes nothing.
            string strSQL = " CREATE OR ALTER PROCEDURE RENAMED_CATEGORY_LIST(UPDENABLE INTEGER, UPCATNAME VARCHAR(256), NEWCATNAME VARCHAR(256)) " + Environment.NewLine +
                           " RETURNS( CATEGORYNAME VARCHAR(256), CUSTOMNAME VARCHAR(256)) " + Environment.NewLine +
                           " AS " + Environment.NewLine +
                           " DECLARE VARIABLE STR VARCHAR(1000); " + Environment.NewLine +
                           " BEGIN    " + Environment.NewLine +
                            "        " + Environment.NewLine +
                           "   IF(UPDENABLE=1) THEN  " + Environment.NewLine +
                           "    BEGIN  " + Environment.NewLine +
                           "     UPDATE CATEGORY_TABLE SET CUSTOM_NAME=:NEWCATNAME WHERE UPPER(CATEGORY_NAME)=UPPER(:UPCATNAME) AND UPPER(CUSTOM_NAME)<>UPPER(:NEWCATNAME);  " + Environment.NewLine +
                           "     /*UPDATE CATEGORY_RPT_TABLE SET CATEGORY_NAME=:NEWCATNAME WHERE UPPER(CATEGORY_NAME)=UPPER(:UPCATNAME); */ " + Environment.NewLine +
                           "     UPDATE CATEGORY_RPT_TABLE SET CATEGORY_NAME=:NEWCATNAME WHERE CATEGORY_ID=(SELECT CATEGORY_ID FROM CATEGORY_TABLE WHERE UPPER(CATEGORY_NAME)=UPPER(:UPCATNAME)) AND UPPER(CATEGORY_NAME)<>UPPER(:NEWCATNAME) ; " + Environment.NewLine +
                           "      " + Environment.NewLine +
                           "    END  " + Environment.NewLine +
                            "     " + Environment.NewLine +
                            "      IF(UPDENABLE=2) THEN  " + Environment.NewLine +
                           "    BEGIN  " + Environment.NewLine +
                           "     FOR SELECT CATEGORY_NAME, CUSTOM_NAME FROM CATEGORY_TABLE WHERE UPPER(CUSTOM_NAME)=UPPER(:NEWCATNAME) " + Environment.NewLine +
                           "      INTO :CATEGORYNAME, :CUSTOMNAME      " + Environment.NewLine +
                           "     DO  " + Environment.NewLine +
                           "       BEGIN  " + Environment.NewLine +
                           "          SUSPEND;  " + Environment.NewLine +
                           "       END      " + Environment.NewLine +
                           "    END  " + Environment.NewLine +
                            "      " + Environment.NewLine +
                            "    IF(UPDENABLE=0) THEN  " + Environment.NewLine +
                           "    BEGIN  " + Environment.NewLine +
                           "    STR= 'SELECT CATEGORY_NAME, CUSTOM_NAME FROM CATEGORY_TABLE ';    " + Environment.NewLine +
                           "    FOR EXECUTE STATEMENT (STR) INTO :CATEGORYNAME, :CUSTOMNAME      " + Environment.NewLine +
                           "     DO  " + Environment.NewLine +
                           "       BEGIN  " + Environment.NewLine +
                            "           SUSPEND;  " + Environment.NewLine +
                            "       END  " + Environment.NewLine +
                            "     END  " + Environment.NewLine +
                            "     END; ";

            // CUSTOM_NAME is VARCHAR(150) while NEWCATNAME allows 256 characters, so a new name
            // longer than 150 characters makes the UPDATE fail with a string truncation error.
            // UPCATNAME is read only when UPDENABLE is 1. Because the text uses CREATE OR ALTER,
            // running it again replaces the procedure instead of failing.
            return strSQL;
        }

        //Create temptopncategory temptable
        public string CREATE_TABLE_TEMPTOPNCATEGORY() {
            // Plain CREATE TABLE fails if TEMPTOPNCATEGORY already exists, unlike the CREATE OR
            // ALTER procedure texts, so this text can succeed only once per database. GROUPNAME is
            // the only required column, and there is no key, so duplicate rows are accepted.
            // CATEGORYIDS is CHAR(100), so stored values come back padded with trailing spaces to
            // 100 characters. ACTIVETIME and TOTALTIME are BIGINT.
            string strSQL = " CREATE TABLE TEMPTOPNCATEGORY ( GROUPNAME VARCHAR(100) NOT NULL, COMPUTERNAME VARCHAR(100), USERNAME VARCHAR(100), " + Environment.NewLine +
                            "   COMPUTERID INTEGER, COMPUTERALIAS VARCHAR(100), CATEGORYIDS CHAR(100), ACTIVETIME BIGINT, TOTALTIME BIGINT); ";
            // Returns the statement text unchanged each call, and the method keeps no state.
            return strSQL;
        }

        // Adding category name column into category table.
        public string ALTER_TABLE_CATEGORY_TABLE() {
            // Existing rows get a null CUSTOM_NAME. Running this a second time fails because the
            // column already exists. Both procedure texts refer to this column, so it must be
            // added before they are created. The 150-character limit caps the names that
            // RENAMED_CATEGORY_LIST can store.
            string strsql = " ALTER TABLE CATEGORY_TABLE ADD CUSTOM_NAME VARCHAR (150); ";
            // The returned text is a single statement and has to be run as its own DDL command.
            return strsql;
        }
        // delete all the values from the category table
        public string DELETE_TABLE_CATEGORY_TABLE() {
            // Removes every row from CATEGORY_TABLE, because there is no WHERE clause, and the
            // custom names stored on those rows go with them. Until rows are loaded again,
            // CATEGORY_URL_USER_BR finds no names and reports 'Unknown' for any row with category
            // ids. RENAMED_CATEGORY_LIST then lists nothing and updates nothing.
            // CATEGORY_RPT_TABLE is not touched by this statement.
            string strsql = " DELETE FROM CATEGORY_TABLE;";
            // Returns the delete text unchanged, and nothing here runs it or asks for
            // confirmation.
            return strsql;
        }
    }
}
