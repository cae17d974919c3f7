/*
 * Builds the text of Firebird SQL statements and returns it to the caller, which must execute it;
 * nothing here opens a connection or runs SQL. Two methods return CREATE OR ALTER PROCEDURE
 * statements, so running either one replaces an existing procedure of that name or creates it. The
 * third returns an EXECUTE BLOCK that inserts, deletes and renames rows in CATEGORY_TABLE. The
 * methods share no fields and read no state, so each returns the same string on every call and
 * they can be called in any order. Tables named in static SQL must exist when a statement runs,
 * but names inside EXECUTE STATEMENT strings are only resolved when the procedure runs.
 */
using System;
using System.Data.SqlClient;
using System.Net.NetworkInformation;
using System.Security.AccessControl;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;

namespace CalnoRa.Upgrade
{
    public partial class clsUpgrade_5_3_0_0
    {

        #region STOREPROCEDURES

        /// <summary>
        /// Returns a selectable procedure, so callers read its rows with SELECT ... FROM
        /// PCUSER_GET_ID(id, mode), and each SUSPEND hands out one row. MODE decides what OBJECT_ID
        /// means and what comes back. Mode 0 takes a computer ID and lists its users. Mode 1 takes
        /// a user ID and lists that user's computers. Mode 2 takes a computer ID and lists every
        /// computer linked in COMPUTER_USER_TABLE to any user of that computer, including the given
        /// one when it passes the filters. In modes 1 and 2 the PCUSER_ID and PCUSER_NAME outputs
        /// carry a computer ID and a computer name. Any other MODE yields no rows.
        /// </summary>
        public string ALTER_PROCEDURE_PCUSER_GET_ID()
        {

            // Each mode reads MODE_OF_LICENCE from the REGISTRATION_TABLE row with SOLUTION=2 and
            // branches on it. When it is 0, only the computer needs a COMPUTER_FEATURES row with
            // EBR=1; otherwise the user also needs a USER_FEATURES row with EBR=1. If no row
            // matches, the variable stays NULL, MODE_OF_LICENCE=0 is not true, and the stricter
            // branch runs. More than one matching row makes the singleton SELECT raise an error.
            // DISTINCT removes repeats caused by several feature rows or by shared users in mode
            // 2. For example, in mode 2 with licence mode 0, computer 5 is used by users 1 and 2,
            // and user 2 is also on computer 9. Computers 5 and 9 each come back once.
            string strSql = " CREATE OR ALTER PROCEDURE PCUSER_GET_ID( " + Environment.NewLine +
                            "   OBJECT_ID INTEGER, " + Environment.NewLine +
                            "   MODE SMALLINT) " + Environment.NewLine +
                            " RETURNS( " + Environment.NewLine +
                            "   PCUSER_ID INTEGER, " + Environment.NewLine +
                            "   PCUSER_NAME VARCHAR(63)) " + Environment.NewLine +
                            " AS " + Environment.NewLine +
                            " DECLARE VARIABLE MODE_OF_LICENCE SMALLINT; " + Environment.NewLine +
                            " BEGIN " + Environment.NewLine +
                            "   IF(MODE=0) THEN " + Environment.NewLine +
                            "   /*PC MODE*/ " + Environment.NewLine +
                            "   BEGIN " + Environment.NewLine +
                            "     SELECT MODE_OF_LICENCE FROM REGISTRATION_TABLE WHERE SOLUTION=2 INTO :MODE_OF_LICENCE; " + Environment.NewLine +
                            "     IF(MODE_OF_LICENCE=0) THEN " + Environment.NewLine +
                            "     BEGIN " + Environment.NewLine +
                            "     /*COMPUTER*/ " + Environment.NewLine +
                            "      FOR SELECT DISTINCT CUT.USER_ID,UT.USER_NAME " + Environment.NewLine +
                            "      FROM " + Environment.NewLine +
                            "      COMPUTER_USER_TABLE CUT, USER_TABLE UT,COMPUTER_FEATURES CF " + Environment.NewLine +
                            "      WHERE " + Environment.NewLine +
                            "      CUT.COMPUTER_ID = :OBJECT_ID " + Environment.NewLine +
                            "      AND " + Environment.NewLine +
                            "      CF.COMPUTER_ID=CUT.COMPUTER_ID " + Environment.NewLine +
                            "       AND " + Environment.NewLine +
                            "       CF.EBR=1 " + Environment.NewLine +
                            "       AND " + Environment.NewLine +
                            "       CUT.USER_ID=UT.USER_ID " + Environment.NewLine +
                            "       INTO :PCUSER_ID,:PCUSER_NAME " + Environment.NewLine +
                            "        DO " + Environment.NewLine +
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
                            "    COMPUTER_USER_TABLE CUT, USER_TABLE UT,COMPUTER_FEATURES CF,USER_FEATURES UF " + Environment.NewLine +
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
                            "    INTO :PCUSER_ID,:PCUSER_NAME " + Environment.NewLine +
                            "     DO " + Environment.NewLine +
                            "      BEGIN " + Environment.NewLine +
                            "      /* make users of those computer as disconnected */ " + Environment.NewLine +
                            "           SUSPEND; " + Environment.NewLine +
                            "      END " + Environment.NewLine +
                            "    END " + Environment.NewLine +
                            " END " + Environment.NewLine +
                            "   ELSE IF (MODE=1) THEN " + Environment.NewLine +
                            "  BEGIN " + Environment.NewLine +
                            "   /*USER MODE*/ " + Environment.NewLine +
                            "    SELECT MODE_OF_LICENCE FROM REGISTRATION_TABLE WHERE SOLUTION=2 INTO :MODE_OF_LICENCE; " + Environment.NewLine +
                            "    IF(MODE_OF_LICENCE=0) THEN " + Environment.NewLine +
                            "    BEGIN " + Environment.NewLine +
                            "    /*COMPUTER*/ " + Environment.NewLine +
                            "    FOR SELECT DISTINCT CUT.COMPUTER_ID,CT.COMPUTER_NAME " + Environment.NewLine +
                            "    FROM COMPUTER_USER_TABLE CUT, COMPUTER_TABLE CT,COMPUTER_FEATURES CF " + Environment.NewLine +
                            "    WHERE " + Environment.NewLine +
                            "    CUT.USER_ID = :OBJECT_ID " + Environment.NewLine +
                            "     AND " + Environment.NewLine +
                            "    CF.COMPUTER_ID=CUT.COMPUTER_ID " + Environment.NewLine +
                            "    AND " + Environment.NewLine +
                            "    CF.EBR=1 " + Environment.NewLine +
                            "    AND " + Environment.NewLine +
                            "    CUT.COMPUTER_ID=CT.COMPUTER_ID " + Environment.NewLine +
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
                            "    FROM COMPUTER_USER_TABLE CUT, COMPUTER_TABLE CT,COMPUTER_FEATURES CF,USER_FEATURES UF " + Environment.NewLine +
                            "    WHERE " + Environment.NewLine +
                            "    CUT.USER_ID = :OBJECT_ID " + Environment.NewLine +
                            "   AND " + Environment.NewLine +
                            "    CF.COMPUTER_ID=CUT.COMPUTER_ID " + Environment.NewLine +
                            "    AND " + Environment.NewLine +
                            "    CF.EBR=1 " + Environment.NewLine +
                            "    AND " + Environment.NewLine +
                            "    UF.USER_ID=CUT.USER_ID " + Environment.NewLine +
                            "    AND " + Environment.NewLine +
                            "    UF.EBR=1 " + Environment.NewLine +
                            "    AND " + Environment.NewLine +
                            "    CUT.COMPUTER_ID=CT.COMPUTER_ID " + Environment.NewLine +
                            "    INTO :PCUSER_ID,:PCUSER_NAME " + Environment.NewLine +
                            "     DO " + Environment.NewLine +
                            "      BEGIN " + Environment.NewLine +
                            "      /* make users of those computer as disconnected */ " + Environment.NewLine +
                            "           SUSPEND; " + Environment.NewLine +
                            "      END " + Environment.NewLine +
                            "    END " + Environment.NewLine +
                            " END " + Environment.NewLine +
                            " ELSE IF (MODE=2) THEN " + Environment.NewLine +
                            "  BEGIN " + Environment.NewLine +
                            "   /*USER MODE*/ " + Environment.NewLine +
                            "    SELECT MODE_OF_LICENCE FROM REGISTRATION_TABLE WHERE SOLUTION=2 INTO :MODE_OF_LICENCE; " + Environment.NewLine +
                            "    IF(MODE_OF_LICENCE=0) THEN " + Environment.NewLine +
                            "    BEGIN " + Environment.NewLine +
                            "    /*COMPUTER*/ " + Environment.NewLine +
                            "    FOR SELECT DISTINCT CUT.COMPUTER_ID,CT.COMPUTER_NAME " + Environment.NewLine +
                            "    FROM COMPUTER_USER_TABLE CUT, COMPUTER_TABLE CT,COMPUTER_FEATURES CF " + Environment.NewLine +
                            "    WHERE " + Environment.NewLine +
                            "    CUT.USER_ID IN (SELECT USER_ID FROM COMPUTER_USER_TABLE WHERE COMPUTER_ID=:OBJECT_ID) " + Environment.NewLine +
                            "     AND " + Environment.NewLine +
                            "    CF.COMPUTER_ID=CUT.COMPUTER_ID " + Environment.NewLine +
                            "    AND " + Environment.NewLine +
                            "    CF.EBR=1 " + Environment.NewLine +
                            "    AND " + Environment.NewLine +
                            "    CUT.COMPUTER_ID=CT.COMPUTER_ID " + Environment.NewLine +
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
                            "    FROM COMPUTER_USER_TABLE CUT, COMPUTER_TABLE CT,COMPUTER_FEATURES CF,USER_FEATURES UF " + Environment.NewLine +
                            "    WHERE " + Environment.NewLine +
                            "    CUT.USER_ID IN (SELECT USER_ID FROM COMPUTER_USER_TABLE WHERE COMPUTER_ID=:OBJECT_ID) " + Environment.NewLine +
                            "   AND " + Environment.NewLine +
                            "    CF.COMPUTER_ID=CUT.COMPUTER_ID " + Environment.NewLine +
                            "    AND " + Environment.NewLine +
                            "    CF.EBR=1 " + Environment.NewLine +
                            "    AND " + Environment.NewLine +
                            "    UF.USER_ID=CUT.USER_ID " + Environment.NewLine +
                            "    AND " + Environment.NewLine +
                            "    UF.EBR=1 " + Environment.NewLine +
                            "    AND " + Environment.NewLine +
                            "    CUT.COMPUTER_ID=CT.COMPUTER_ID " + Environment.NewLine +
                            "    INTO :PCUSER_ID,:PCUSER_NAME " + Environment.NewLine +
                            "     DO " + Environment.NewLine +
                            "      BEGIN " + Environment.NewLine +
                            "      /* make users of those computer as disconnected */ " + Environment.NewLine +
                            "           SUSPEND; " + Environment.NewLine +
                            "      END " + Environment.NewLine +
                            "    END " + Environment.NewLine +
                            " END " + Environment.NewLine +
                            " END;  ";
                            

            // Nothing runs here; the caller executes the returned statement. Because it uses
            // CREATE OR ALTER, it can be run again over an existing PCUSER_GET_ID. The whole body
            // is one string, so it must be sent as a single statement and not split at its inner
            // semicolons.
            return strSql;
        }

        /// <summary>
        /// Returns a selectable procedure that reports web domains per computer. The outer dynamic
        /// query takes each distinct group, computer name, ID and alias from GROUP_PC_VIEW_BR rows
        /// with COMPUTER_USER_ID above 0 that also meet STRCONDITION1, ordered by group name. For
        /// each computer it emits up to 10 rows with DOMAINURLTOP10 and ACTIVEPERIODTOP10 set, then
        /// up to TOPCOUNT rows with DOMAINURL, SESSIONPERIOD and ACTIVEPERIOD set. DOMAINURLTOP10
        /// and ACTIVEPERIODTOP10 are never reset. As a result, detail rows repeat the last top pair
        /// fetched, and top rows show DOMAINURL as NULL for the first computer and as ''
        /// afterwards.
        /// </summary>
        public string ALTER_PROCEDURE_DOMAIN_BYBROWSING_GET_PCMODE_BR()
        {
            // ENABLE_EXCLUDE_LST and URL_COUNT start at 0 because a SELECT INTO that finds no row
            // leaves its variables unchanged. If the setting is 0 or EXCLUDE_TABLE is empty,
            // URL_COUNT ends at 0 and no exclude filter is added. A NULL STRDATECONDITION becomes
            // '' because joining NULL with || would make the whole query string NULL. For the same
            // reason, every other concatenated input, such as TOPCOUNT, INTSORT, STRSORT and the
            // two conditions, must be non-null. STRTIME joins the day strings with OR, Monday
            // first, each in brackets: Monday 'A', Friday 'B' and the rest '' give '(A) OR (B)'. A
            // NULL day is skipped because NULL <> '' is not true.
            string strSql = " CREATE OR ALTER PROCEDURE DOMAIN_BYBROWSING_GET_PCMODE_BR( " + Environment.NewLine +
                            "   STRCONDITION1 VARCHAR(26000), " + Environment.NewLine +
                            "   STRCONDITION2 VARCHAR(30000), " + Environment.NewLine +
                            "   STRDATECONDITION VARCHAR(200), " + Environment.NewLine +
                            "   TOPCOUNT INTEGER, " + Environment.NewLine +
                            "   INTSORT INTEGER, " + Environment.NewLine +
                            "   STRSORT VARCHAR(5), " + Environment.NewLine +
                            "   STRSUNDAY VARCHAR(1300), " + Environment.NewLine +
                            "   STRMONDAY VARCHAR(1300), " + Environment.NewLine +
                            "   STRTUESDAY VARCHAR(1300), " + Environment.NewLine +
                            "   STRWEDNESDAY VARCHAR(1300), " + Environment.NewLine +
                            "   STRTHURSDAY VARCHAR(1300), " + Environment.NewLine +
                            "   STRFRIDAY VARCHAR(1300), " + Environment.NewLine +
                            "   STRSATURDAY VARCHAR(1300), " + Environment.NewLine +
                            "   IDLE_TIME_STATUS SMALLINT, " + Environment.NewLine +
                            "   DISPLAY_IDLETIME_URLS SMALLINT, " + Environment.NewLine +
                            "   IDLE_TIME INTEGER) " + Environment.NewLine +
                            " RETURNS( " + Environment.NewLine +
                            "   COMPUTERGROUPNAME VARCHAR(100), " + Environment.NewLine +
                            "   COMPUTERNAME VARCHAR(200), " + Environment.NewLine +
                            "   DOMAINURLTOP10 VARCHAR(257), " + Environment.NewLine +
                            "   ACTIVEPERIODTOP10 BIGINT, " + Environment.NewLine +
                            "   DOMAINURL VARCHAR(257), " + Environment.NewLine +
                            "   SESSIONPERIOD BIGINT, " + Environment.NewLine +
                            "   COMPUTER_ALIAS VARCHAR(200), " + Environment.NewLine +
                            "   ACTIVEPERIOD BIGINT) " + Environment.NewLine +
                            " AS " + Environment.NewLine +
                            " DECLARE VARIABLE COMPUTERID INTEGER;  " + Environment.NewLine +
                            "  DECLARE VARIABLE STR VARCHAR(32000);  " + Environment.NewLine +
                            "  DECLARE VARIABLE STRHITS VARCHAR(32000);  " + Environment.NewLine +
                            "  DECLARE VARIABLE STRHITSTOP10 VARCHAR(32000);  " + Environment.NewLine +
                            "  DECLARE VARIABLE STRTIME VARCHAR(10000);  " + Environment.NewLine +
                            "  DECLARE VARIABLE ENABLE_EXCLUDE_LST SMALLINT;  " + Environment.NewLine +
                            "  DECLARE VARIABLE URL_COUNT INTEGER; " + Environment.NewLine +
                            " BEGIN    " + Environment.NewLine +
                            "                                    STR='';    " + Environment.NewLine +
                            "                                    STRHITS='';    " + Environment.NewLine +
                            "                                    URL_COUNT = 0;    " + Environment.NewLine +
                            "                                    ENABLE_EXCLUDE_LST = 0;    " + Environment.NewLine +
                            "                                    STRTIME = '';    " + Environment.NewLine +
                            "                                   " + Environment.NewLine +
                            "                                    /* EXCLUDE LIST */    " + Environment.NewLine +
                            "                                    SELECT COUNT(*) FROM EXCLUDE_TABLE INTO :URL_COUNT;    " + Environment.NewLine +
                            "                                    SELECT ENABLE_EXCLUDE_LST FROM SETTINGS_TABLE INTO :ENABLE_EXCLUDE_LST;    " + Environment.NewLine +
                            "                                    IF (ENABLE_EXCLUDE_LST = 0) THEN    " + Environment.NewLine +
                            "                                    BEGIN    " + Environment.NewLine +
                            "                                         URL_COUNT = 0;    " + Environment.NewLine +
                            "                                    END    " + Environment.NewLine +
                            "                                   " + Environment.NewLine +
                            "                                   IF(STRDATECONDITION IS NULL) THEN    " + Environment.NewLine +
                            "                                   BEGIN    " + Environment.NewLine +
                            "                                   STRDATECONDITION='';    " + Environment.NewLine +
                            "                                   END    " + Environment.NewLine +
                            "                                   " + Environment.NewLine +
                            "                                    STRTIME = IIF(STRMONDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRMONDAY || ')', STRTIME);    " + Environment.NewLine +
                            "                                    STRTIME = IIF(STRTUESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTUESDAY || ')', STRTIME);    " + Environment.NewLine +
                            "                                    STRTIME = IIF(STRWEDNESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRWEDNESDAY || ')', STRTIME);    " + Environment.NewLine +
                            "                                    STRTIME = IIF(STRTHURSDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTHURSDAY || ')', STRTIME);    " + Environment.NewLine +
                            "                                    STRTIME = IIF(STRFRIDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRFRIDAY || ')', STRTIME);    " + Environment.NewLine +
                            "                                    STRTIME = IIF(STRSATURDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSATURDAY || ')', STRTIME);    " + Environment.NewLine +
                            "                                    STRTIME = IIF(STRSUNDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSUNDAY || ')', STRTIME);    " + Environment.NewLine +
                            "                                   " + Environment.NewLine +
                            "                                    /* USER CONDITION */    " + Environment.NewLine +
                            "                                  /*  STR = 'SELECT GT.GROUP_NAME AS COMPUTERGROUPNAME, CT.COMPUTER_NAME AS COMPUTERNAME, CT.COMPUTER_ID AS COMPUTERID '    " + Environment.NewLine +
                            "                                          || 'FROM GROUP_TABLE GT, COMPUTER_TABLE CT, USER_TABLE, COMPUTER_USER_TABLE ULT WHERE '    " + Environment.NewLine +
                            "                                          || 'GT.GROUP_TYPE=0 AND GT.GROUP_ID = CT.GROUP_ID AND USER_TABLE.USER_ID=ULT.USER_ID '    " + Environment.NewLine +
                            "                                          || 'AND ULT.COMPUTER_ID=CT.COMPUTER_ID ' || :STRCONDITION1    " + Environment.NewLine +
                            "                                          || ' GROUP BY CT.COMPUTER_NAME, GT.GROUP_NAME, CT.COMPUTER_ID ORDER BY 1';*/    " + Environment.NewLine +
                            "                                   " + Environment.NewLine +
                            "                                    /* STR = 'SELECT GT.GROUP_NAME AS COMPUTERGROUPNAME, CT.COMPUTER_NAME AS COMPUTERNAME, CT.COMPUTER_ID AS COMPUTERID '    " + Environment.NewLine +
                            "                                          || 'FROM GROUP_TABLE GT, COMPUTER_TABLE CT, USER_TABLE, COMPUTER_USER_TABLE ULT ,COMPUTER_FEATURES CF WHERE '    " + Environment.NewLine +
                            "                                          || 'GT.GROUP_TYPE=0 AND GT.GROUP_ID = CT.GROUP_ID AND USER_TABLE.USER_ID=ULT.USER_ID AND CF.COMPUTER_ID= ULT.COMPUTER_ID  AND CF.EBR=1 '    " + Environment.NewLine +
                            "                                          || 'AND ULT.COMPUTER_ID=CT.COMPUTER_ID ' || :STRCONDITION1    " + Environment.NewLine +
                            "                                          || ' GROUP BY CT.COMPUTER_NAME, GT.GROUP_NAME, CT.COMPUTER_ID ORDER BY 1';    " + Environment.NewLine +
                            "                               */    " + Environment.NewLine +
                            "                                STR =   'SELECT GROUP_NAME AS COMPUTERGROUPNAME, COMPUTER_NAME AS COMPUTERNAME, COMPUTER_ID AS COMPUTERID, COMPUTER_ALIAS '    " + Environment.NewLine +
                            "                               \t\t || ' FROM GROUP_PC_VIEW_BR GV WHERE GV.COMPUTER_USER_ID >0  ' || :STRCONDITION1    " + Environment.NewLine +
                            "                                        || ' GROUP BY COMPUTER_NAME, GROUP_NAME, COMPUTER_ID, COMPUTER_ALIAS ORDER BY 1';    " + Environment.NewLine +
                            "                                   " + Environment.NewLine +
                            "                                   FOR EXECUTE STATEMENT (STR) INTO    " + Environment.NewLine +
                            "                                   :COMPUTERGROUPNAME,    " + Environment.NewLine +
                            "                                   :COMPUTERNAME,    " + Environment.NewLine +
                            "                                   :COMPUTERID,    " + Environment.NewLine +
                            "                                   :COMPUTER_ALIAS    " + Environment.NewLine +
                            "                                   DO    " + Environment.NewLine +
                            "                                   BEGIN    " + Environment.NewLine +
                            "                                   " + Environment.NewLine +
                            "                                 /*  STRHITS = 'SELECT FIRST ' || TOPCOUNT || ' DOMAIN_URL AS DOMAINURL, SUM(SESSION_PERIOD) AS SESSIONPERIOD FROM GROUP_TABLE GT, USER_TABLE, URL_LOG_TABLE ULT, COMPUTER_TABLE,COMPUTER_USER_TABLE CUT '    " + Environment.NewLine +
                            "                                                    || ' WHERE GT.GROUP_TYPE=0 AND ULT.COMPUTER_USER_ID=CUT.COMPUTER_USER_ID AND COMPUTER_TABLE.COMPUTER_ID=cut.COMPUTER_ID AND USER_TABLE.USER_ID = cut.USER_ID AND GT.GROUP_ID = COMPUTER_TABLE.GROUP_ID ' || :STRCONDITION2    " + Environment.NewLine +
                            "                                                    || ' AND COMPUTER_TABLE.COMPUTER_ID=' || :COMPUTERID || :STRDATECONDITION;*/    " + Environment.NewLine +
                            "                                                        " + Environment.NewLine +
                            "                                                        " + Environment.NewLine +
                            "                                            STRHITSTOP10 = 'SELECT FIRST 10 DOMAIN_URL AS DOMAINURL, SUM(ACTIVE_PERIOD) AS ACTIVEPERIOD  '    " + Environment.NewLine +
                            "                                                    || ' FROM GROUP_PC_VIEW_BR GV, URL_LOG_TABLE ULT '    " + Environment.NewLine +
                            "                                                    || ' WHERE ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID ' || :STRCONDITION2    " + Environment.NewLine +
                            "                                                    || ' AND GV.COMPUTER_ID = ' || :COMPUTERID || :STRDATECONDITION;    " + Environment.NewLine +
                            "                                   " + Environment.NewLine +
                            "                                   " + Environment.NewLine +
                            "                                             STRHITS = 'SELECT FIRST ' || TOPCOUNT || ' DOMAIN_URL AS DOMAINURL, SUM(SESSION_PERIOD) AS SESSIONPERIOD, SUM(ACTIVE_PERIOD) AS ACTIVEPERIOD  '    " + Environment.NewLine +
                            "                                                    || ' FROM GROUP_PC_VIEW_BR GV, URL_LOG_TABLE ULT '    " + Environment.NewLine +
                            "                                                    || ' WHERE ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID ' || :STRCONDITION2    " + Environment.NewLine +
                            "                                                    || ' AND GV.COMPUTER_ID = ' || :COMPUTERID || :STRDATECONDITION;    " + Environment.NewLine +
                            "                                   " + Environment.NewLine +
                            "                                    IF (STRTIME <> '') THEN    " + Environment.NewLine +
                            "                                    BEGIN    " + Environment.NewLine +
                            "                                         STRHITS = STRHITS || ' AND(' || STRTIME || ')';    " + Environment.NewLine +
                            "                                         STRHITSTOP10 = STRHITSTOP10 || ' AND(' || STRTIME || ')';    " + Environment.NewLine +
                            "                                    END    " + Environment.NewLine +
                            "                                   " + Environment.NewLine +
                            "                                    IF (URL_COUNT > 0) THEN    " + Environment.NewLine +
                            "                                    BEGIN    " + Environment.NewLine +
                            "                                        STRHITS = STRHITS || ' AND (SELECT COUNT(*) FROM EXCLUDE_TABLE WHERE UPPER(URL) LIKE ''%'' || UPPER(EXCLUDE_URL) || ''%'') = 0';    " + Environment.NewLine +
                            "                                        STRHITSTOP10 = STRHITSTOP10 || ' AND (SELECT COUNT(*) FROM EXCLUDE_TABLE WHERE UPPER(URL) LIKE ''%'' || UPPER(EXCLUDE_URL) || ''%'') = 0';    " + Environment.NewLine +
                            "                                    END    " + Environment.NewLine +
                            "                                   " + Environment.NewLine +
                            "                                     /* URL TIMEOUT */    " + Environment.NewLine +
                            "                                    IF (IDLE_TIME_STATUS = 1) THEN    " + Environment.NewLine +
                            "                                    BEGIN    " + Environment.NewLine +
                            "                                     IF(DISPLAY_IDLETIME_URLS = 0) THEN    " + Environment.NewLine +
                            "                                     BEGIN    " + Environment.NewLine +
                            "                                          STRHITS = STRHITS || ' AND SESSION_PERIOD < ' || :IDLE_TIME;    " + Environment.NewLine +
                            "                                          STRHITSTOP10 = STRHITSTOP10 || ' AND SESSION_PERIOD < ' || :IDLE_TIME;    " + Environment.NewLine +
                            "                                     END    " + Environment.NewLine +
                            "                                    END    " + Environment.NewLine +
                            "                                        " + Environment.NewLine +
                            "                                         " + Environment.NewLine +
                            "                                    STRHITSTOP10= ' SELECT G.DOMAINURL, G.ACTIVEPERIOD FROM ('||STRHITSTOP10||' GROUP BY 1 ORDER BY 2 DESC) G';    " + Environment.NewLine +
                            "                                    STRHITSTOP10 = STRHITSTOP10 || ' GROUP BY 1,2 ORDER BY 2 DESC';    " + Environment.NewLine +
                            "                                    FOR EXECUTE STATEMENT (STRHITSTOP10) INTO    " + Environment.NewLine +
                            "                                    :DOMAINURLTOP10,         " + Environment.NewLine +
                            "                                    :ACTIVEPERIODTOP10    " + Environment.NewLine +
                            "                                        " + Environment.NewLine +
                            "                                    DO    " + Environment.NewLine +
                            "                                    BEGIN    " + Environment.NewLine +
                            "                                        SUSPEND;    " + Environment.NewLine +
                            "                                    END    " + Environment.NewLine +
                            "                                       " + Environment.NewLine +
                            "                                   /* DOMAINURLTOP10='N/A';*/     " + Environment.NewLine +
                            "                                   /* ACTIVEPERIODTOP10=-1; */    " + Environment.NewLine +
                            "                                        " + Environment.NewLine +
                            "                                    STRHITS= ' SELECT G.DOMAINURL, G.SESSIONPERIOD, G.ACTIVEPERIOD FROM ('||STRHITS||' GROUP BY 1 ORDER BY 3 DESC) G';    " + Environment.NewLine +
                            "                                    STRHITS = STRHITS || ' GROUP BY 1,2,3 ORDER BY ' || :INTSORT || ' ' || :STRSORT;    " + Environment.NewLine +
                            "                                   " + Environment.NewLine +
                            "                                    FOR EXECUTE STATEMENT (STRHITS) INTO    " + Environment.NewLine +
                            "                                    :DOMAINURL,    " + Environment.NewLine +
                            "                                    :SESSIONPERIOD,    " + Environment.NewLine +
                            "                                    :ACTIVEPERIOD    " + Environment.NewLine +
                            "                                    DO    " + Environment.NewLine +
                            "                                    BEGIN    " + Environment.NewLine +
                            "                                        SUSPEND;    " + Environment.NewLine +
                            "                                    END    " + Environment.NewLine +
                            "                                        " + Environment.NewLine +
                            "                                    DOMAINURL='';    " + Environment.NewLine +
                            "                                    SESSIONPERIOD=null;    " + Environment.NewLine +
                            "                                    ACTIVEPERIOD=null;    " + Environment.NewLine +
                            "                                     " + Environment.NewLine +
                            "                                   " + Environment.NewLine +
                            "                                  END    " + Environment.NewLine +
                            "                               END; ";

            // STRCONDITION1, STRCONDITION2 and STRDATECONDITION are pasted after an existing WHERE
            // term, so each must be empty or start with a connective such as AND. For each
            // computer, both queries join URL_LOG_TABLE to the view. They may add ' AND(' plus
            // STRTIME, an exclude test that drops any URL containing an EXCLUDE_URL regardless of
            // case, and a SESSION_PERIOD below IDLE_TIME when IDLE_TIME_STATUS is 1 and
            // DISPLAY_IDLETIME_URLS is 0. FIRST picks the domains with the most active time inside
            // a derived table, and the outer select re-sorts them. For example, TOPCOUNT 5,
            // INTSORT 1 and STRSORT 'ASC' list those five domains alphabetically.
            return strSql;

        }

        #endregion STOREPROCEDURES

        #region Tables

        /// <summary>
        /// Returns an EXECUTE BLOCK that adds categories 153 to 164, deletes category 246 and
        /// renames categories 7, 13, 14, 23 and 26, in that order. Each inserted row repeats the
        /// same text as its second and third values, and each rename overwrites both CATEGORY_NAME
        /// and CUSTOM_NAME, replacing any custom name on those rows. The inserts list no columns,
        /// so they rely on CATEGORY_TABLE having exactly three columns in the order the values are
        /// given.
        /// </summary>
        public string UPDATE_CATEGORY_TABLE()
        {
            // The block is one statement, so its changes succeed or fail together within the
            // caller's transaction. The inserts are plain INSERTs, so running the block again adds
            // the rows a second time or, where CATEGORY_ID has a unique key, raises an error. The
            // DELETE and UPDATEs affect no rows when the ID is absent. The block declares no
            // parameters or variables, so it takes no input and returns nothing.
            string strSP = " EXECUTE BLOCK " + Environment.NewLine +
                           " AS " + Environment.NewLine +
                           " BEGIN " + Environment.NewLine +
                           "  " + Environment.NewLine +
                           " insert into CATEGORY_TABLE values(153,'Fitness','Fitness'); " + Environment.NewLine +
                           " insert into CATEGORY_TABLE values(154,'Contact sport','Contact sport'); " + Environment.NewLine +
                           " insert into CATEGORY_TABLE values(155,'Dancing','Dancing'); " + Environment.NewLine +
                           " insert into CATEGORY_TABLE values(156,'Software(Others)','Software(Others)'); " + Environment.NewLine +
                           " insert into CATEGORY_TABLE values(157,'Programming','Programming'); " + Environment.NewLine +
                           " insert into CATEGORY_TABLE values(158,'Registry cleaner','Registry cleaner'); " + Environment.NewLine +
                           " insert into CATEGORY_TABLE values(159,'Online security','Online security'); " + Environment.NewLine +
                           " insert into CATEGORY_TABLE values(160,'Real estate','Real estate'); " + Environment.NewLine +
                           " insert into CATEGORY_TABLE values(161,'Loans','Loans'); " + Environment.NewLine +
                           " insert into CATEGORY_TABLE values(162,'Forex','Forex'); " + Environment.NewLine +
                           " insert into CATEGORY_TABLE values(163,'Banks','Banks'); " + Environment.NewLine +
                           " insert into CATEGORY_TABLE values(164,'Insurnace','Insurnace'); " + Environment.NewLine +
                           "  " + Environment.NewLine +
                           " DELETE FROM CATEGORY_TABLE WHERE CATEGORY_ID=246; " + Environment.NewLine +
                           " UPDATE CATEGORY_TABLE SET CATEGORY_NAME='Blogs',CUSTOM_NAME='Blogs' WHERE CATEGORY_ID=7; " + Environment.NewLine +
                           " UPDATE CATEGORY_TABLE SET CATEGORY_NAME='Clothing and fashion',CUSTOM_NAME='Clothing and fashion' WHERE CATEGORY_ID=13; " + Environment.NewLine +
                           " UPDATE CATEGORY_TABLE SET CATEGORY_NAME='Cooking and food',CUSTOM_NAME='Cooking and food' WHERE CATEGORY_ID=14; " + Environment.NewLine +
                           " UPDATE CATEGORY_TABLE SET CATEGORY_NAME='Finance',CUSTOM_NAME='Finance' WHERE CATEGORY_ID=23; " + Environment.NewLine +
                           " UPDATE CATEGORY_TABLE SET CATEGORY_NAME='General(safe)',CUSTOM_NAME='General(safe)' WHERE CATEGORY_ID=26; " + Environment.NewLine +
                           "  " + Environment.NewLine +
                           " END ";

            // Like the procedure builders, this only returns text; the category changes happen
            // only when the caller executes it and commits.
            return strSP;

        }
        #endregion
    }
}
