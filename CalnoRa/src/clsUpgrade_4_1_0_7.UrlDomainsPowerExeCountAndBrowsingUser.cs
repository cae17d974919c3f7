/*
 * Builds the text of three Firebird stored-procedure statements and returns each as a string,
 * without touching a database. The caller has to run each one. Each method is independent and
 * shares no state. Each method joins its SQL lines with Environment.NewLine, so the script keeps
 * its line layout when logged or run. Two of the statements use ALTER PROCEDURE, which works only
 * if a procedure of that name already exists. The third uses CREATE PROCEDURE, which fails if one
 * exists, so the order and target database state matter when these are run as an upgrade step.
 */
using System;

namespace CalnoRa
{
    public partial class clsUpgrade_4_1_0_7
    {
        #region URL_GET_DOMAINS_BR

        /// <summary>
        /// Returns the ALTER PROCEDURE text for URL_GET_DOMAINS_BR, a selectable procedure that
        /// yields one row per domain with the total session period logged for it. INTMODE 0 reads
        /// through GROUP_PC_VIEW_BR, and every other value reads through GROUP_USER_VIEW_BR.
        /// STRCONDITION and the seven per-day strings are spliced into the query text as they are,
        /// right after an existing predicate. Each must therefore be empty or begin with a
        /// connective such as AND. Callers read the result with SELECT ... FROM
        /// URL_GET_DOMAINS_BR(...), not EXECUTE PROCEDURE, because rows are emitted with SUSPEND.
        /// </summary>
        public string URL_GET_DOMAINS_BR()
        {
            // The live query is a UNION ALL of seven branches, one per EXTRACT(WEEKDAY) value,
            // where Firebird counts Sunday as 0 and Saturday as 6. Each branch appends
            // STRCONDITION plus that day's own string, so a filter can differ by weekday. The
            // outer SELECT then sums Session_Period per Domain_Url across all days. UNION ALL
            // keeps duplicate rows, so identical visits on different days are all summed. With
            // empty filters, the Monday branch reads "WHERE
            // ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID AND EXTRACT(WEEKDAY FROM VISITED_TIME) =
            // 1". INTSORT=2 with STRSORT='DESC' gives "ORDER BY 2 DESC", which puts the largest
            // total first. Pass empty strings rather than NULL, since || with NULL makes the whole
            // query text NULL.
            return " ALTER PROCEDURE URL_GET_DOMAINS_BR(  " + Environment.NewLine +
                   "   STRCONDITION VARCHAR(30000) CHARACTER SET NONE,  " + Environment.NewLine +
                   "   INTSORT INTEGER,  " + Environment.NewLine +
                   "   STRSORT VARCHAR(50) CHARACTER SET NONE,  " + Environment.NewLine +
                   "   STRSUNDAY VARCHAR(5000) CHARACTER SET NONE,  " + Environment.NewLine +
                   "   STRMONDAY VARCHAR(5000) CHARACTER SET NONE,  " + Environment.NewLine +
                   "   STRTUESDAY VARCHAR(5000) CHARACTER SET NONE,  " + Environment.NewLine +
                   "   STRWEDNESDAY VARCHAR(5000) CHARACTER SET NONE,  " + Environment.NewLine +
                   "   STRTHURSDAY VARCHAR(5000) CHARACTER SET NONE,  " + Environment.NewLine +
                   "   STRFRIDAY VARCHAR(5000) CHARACTER SET NONE,  " + Environment.NewLine +
                   "   STRSATURDAY VARCHAR(5000) CHARACTER SET NONE,  " + Environment.NewLine +
                   "   INTMODE INTEGER)  " + Environment.NewLine +
                   " RETURNS(  " + Environment.NewLine +
                   "   DOMAINURL VARCHAR(257) CHARACTER SET NONE,  " + Environment.NewLine +
                   "   SESSIONPERIOD BIGINT)  " + Environment.NewLine +
                   " AS  " + Environment.NewLine +
                   " DECLARE VARIABLE STRQRY VARCHAR(32000);  " + Environment.NewLine +
                   " BEGIN  " + Environment.NewLine +
                   " IF(INTMODE=0) THEN  " + Environment.NewLine +
                   " BEGIN  " + Environment.NewLine +
                   " /*PC*/  " + Environment.NewLine +
                   "  /* STRQRY = 'SELECT Domain_Url AS DomainUrl , SUM(Session_Period) AS SessionPeriod FROM  " + Environment.NewLine +
                   "                           (SELECT Domain_Url, Session_Period FROM Group_Table GT, Computer_Table CT, Url_Log_Table ULT, COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF WHERE GT.GROUP_ID=CT.GROUP_ID AND ULT.COMPUTER_USER_ID=CUT.COMPUTER_USER_ID AND CF.COMPUTER_ID=CUT.COMPUTER_ID  AND CF.EBR=1 AND CT.COMPUTER_ID=CUT.COMPUTER_ID ' || :STRCONDITION || ' AND EXTRACT(WEEKDAY FROM VISITED_TIME) = 1 ' || :STRMONDAY ||  " + Environment.NewLine +
                   "                ' UNION ALL SELECT Domain_Url, Session_Period FROM Group_Table GT, Computer_Table CT, Url_Log_Table ULT, COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF WHERE GT.GROUP_ID=CT.GROUP_ID AND ULT.COMPUTER_USER_ID=CUT.COMPUTER_USER_ID AND CF.COMPUTER_ID=CUT.COMPUTER_ID  AND CF.EBR=1 AND CT.COMPUTER_ID=CUT.COMPUTER_ID ' || :STRCONDITION || ' AND EXTRACT(WEEKDAY FROM VISITED_TIME) = 2 ' || :STRTUESDAY ||  " + Environment.NewLine +
                   "                ' UNION ALL SELECT Domain_Url, Session_Period FROM Group_Table GT, Computer_Table CT, Url_Log_Table ULT, COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF WHERE GT.GROUP_ID=CT.GROUP_ID AND ULT.COMPUTER_USER_ID=CUT.COMPUTER_USER_ID AND CF.COMPUTER_ID=CUT.COMPUTER_ID  AND CF.EBR=1 AND CT.COMPUTER_ID=CUT.COMPUTER_ID ' || :STRCONDITION || ' AND EXTRACT(WEEKDAY FROM VISITED_TIME) = 3 ' || :STRWEDNESDAY ||  " + Environment.NewLine +
                   "                ' UNION ALL SELECT Domain_Url, Session_Period FROM Group_Table GT, Computer_Table CT, Url_Log_Table ULT, COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF WHERE GT.GROUP_ID=CT.GROUP_ID AND ULT.COMPUTER_USER_ID=CUT.COMPUTER_USER_ID AND CF.COMPUTER_ID=CUT.COMPUTER_ID  AND CF.EBR=1 AND CT.COMPUTER_ID=CUT.COMPUTER_ID ' || :STRCONDITION || ' AND EXTRACT(WEEKDAY FROM VISITED_TIME) = 4 ' || :STRTHURSDAY ||  " + Environment.NewLine +
                   "                ' UNION ALL SELECT Domain_Url, Session_Period FROM Group_Table GT, Computer_Table CT, Url_Log_Table ULT, COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF WHERE GT.GROUP_ID=CT.GROUP_ID AND ULT.COMPUTER_USER_ID=CUT.COMPUTER_USER_ID AND CF.COMPUTER_ID=CUT.COMPUTER_ID  AND CF.EBR=1 AND CT.COMPUTER_ID=CUT.COMPUTER_ID ' || :STRCONDITION || ' AND EXTRACT(WEEKDAY FROM VISITED_TIME) = 5 ' || :STRFRIDAY ||  " + Environment.NewLine +
                   "                ' UNION ALL SELECT Domain_Url, Session_Period FROM Group_Table GT, Computer_Table CT, Url_Log_Table ULT, COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF WHERE GT.GROUP_ID=CT.GROUP_ID AND ULT.COMPUTER_USER_ID=CUT.COMPUTER_USER_ID AND CF.COMPUTER_ID=CUT.COMPUTER_ID  AND CF.EBR=1 AND CT.COMPUTER_ID=CUT.COMPUTER_ID ' || :STRCONDITION || ' AND EXTRACT(WEEKDAY FROM VISITED_TIME) = 6 ' || :STRSATURDAY ||  " + Environment.NewLine +
                   "                ' UNION ALL SELECT Domain_Url, Session_Period FROM Group_Table GT, Computer_Table CT, Url_Log_Table ULT, COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF WHERE GT.GROUP_ID=CT.GROUP_ID AND ULT.COMPUTER_USER_ID=CUT.COMPUTER_USER_ID AND CF.COMPUTER_ID=CUT.COMPUTER_ID  AND CF.EBR=1 AND CT.COMPUTER_ID=CUT.COMPUTER_ID ' || :STRCONDITION || ' AND EXTRACT(WEEKDAY FROM VISITED_TIME) = 0 ' || :STRSUNDAY ||  " + Environment.NewLine +
                   "                ') GROUP BY DomainUrl ORDER BY 1, ' || :INTSORT || ' ' || :STRSORT;*/  " + Environment.NewLine +
                   "   " + Environment.NewLine +
                    "     STRQRY = 'SELECT Domain_Url AS DomainUrl , SUM(Session_Period) AS SessionPeriod FROM  " + Environment.NewLine +
                   "                           (SELECT Domain_Url, Session_Period FROM Url_Log_Table ULT, GROUP_PC_VIEW_BR GV WHERE ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID ' || :STRCONDITION || ' AND EXTRACT(WEEKDAY FROM VISITED_TIME) = 1 ' || :STRMONDAY ||  " + Environment.NewLine +
                   "                ' UNION ALL SELECT Domain_Url, Session_Period FROM Url_Log_Table ULT, GROUP_PC_VIEW_BR GV WHERE ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID ' || :STRCONDITION || ' AND EXTRACT(WEEKDAY FROM VISITED_TIME) = 2 ' || :STRTUESDAY ||  " + Environment.NewLine +
                   "                ' UNION ALL SELECT Domain_Url, Session_Period FROM Url_Log_Table ULT, GROUP_PC_VIEW_BR GV WHERE ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID ' || :STRCONDITION || ' AND EXTRACT(WEEKDAY FROM VISITED_TIME) = 3 ' || :STRWEDNESDAY ||  " + Environment.NewLine +
                   "                ' UNION ALL SELECT Domain_Url, Session_Period FROM Url_Log_Table ULT, GROUP_PC_VIEW_BR GV WHERE ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID ' || :STRCONDITION || ' AND EXTRACT(WEEKDAY FROM VISITED_TIME) = 4 ' || :STRTHURSDAY ||  " + Environment.NewLine +
                   "                ' UNION ALL SELECT Domain_Url, Session_Period FROM Url_Log_Table ULT, GROUP_PC_VIEW_BR GV WHERE ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID ' || :STRCONDITION || ' AND EXTRACT(WEEKDAY FROM VISITED_TIME) = 5 ' || :STRFRIDAY ||  " + Environment.NewLine +
                   "                ' UNION ALL SELECT Domain_Url, Session_Period FROM Url_Log_Table ULT, GROUP_PC_VIEW_BR GV WHERE ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID ' || :STRCONDITION || ' AND EXTRACT(WEEKDAY FROM VISITED_TIME) = 6 ' || :STRSATURDAY ||  " + Environment.NewLine +
                   "                ' UNION ALL SELECT Domain_Url, Session_Period FROM Url_Log_Table ULT, GROUP_PC_VIEW_BR GV WHERE ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID ' || :STRCONDITION || ' AND EXTRACT(WEEKDAY FROM VISITED_TIME) = 0 ' || :STRSUNDAY ||  " + Environment.NewLine +
                   "                ') GROUP BY DomainUrl ORDER BY ' || :INTSORT || ' ' || :STRSORT;  " + Environment.NewLine +
                   " END  " + Environment.NewLine +
                   " ELSE  " + Environment.NewLine +
                   " BEGIN  " + Environment.NewLine +
                   " /*USER*/  " + Environment.NewLine +
                   " /*STRQRY = 'SELECT Domain_Url AS DomainUrl , SUM(Session_Period) AS SessionPeriod FROM  " + Environment.NewLine +
                   "                           (SELECT Domain_Url, Session_Period FROM Group_Table GT, USER_Table UT, Url_Log_Table ULT, COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF WHERE GT.GROUP_ID=UT.GROUP_ID AND ULT.COMPUTER_USER_ID=CUT.COMPUTER_USER_ID AND CF.COMPUTER_ID=CUT.COMPUTER_ID  AND CF.EBR=1 AND UT.USER_ID=CUT.USER_ID ' || :STRCONDITION || ' AND EXTRACT(WEEKDAY FROM VISITED_TIME) = 1 ' || :STRMONDAY ||  " + Environment.NewLine +
                   "                ' UNION ALL SELECT Domain_Url, Session_Period FROM Group_Table GT, USER_Table UT, Url_Log_Table ULT, COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF WHERE GT.GROUP_ID=UT.GROUP_ID AND ULT.COMPUTER_USER_ID=CUT.COMPUTER_USER_ID AND CF.COMPUTER_ID=CUT.COMPUTER_ID  AND CF.EBR=1 AND UT.USER_ID=CUT.USER_ID ' || :STRCONDITION || ' AND EXTRACT(WEEKDAY FROM VISITED_TIME) = 2 ' || :STRTUESDAY ||  " + Environment.NewLine +
                   "                ' UNION ALL SELECT Domain_Url, Session_Period FROM Group_Table GT, USER_Table UT, Url_Log_Table ULT, COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF WHERE GT.GROUP_ID=UT.GROUP_ID AND ULT.COMPUTER_USER_ID=CUT.COMPUTER_USER_ID AND CF.COMPUTER_ID=CUT.COMPUTER_ID  AND CF.EBR=1 AND UT.USER_ID=CUT.USER_ID ' || :STRCONDITION || ' AND EXTRACT(WEEKDAY FROM VISITED_TIME) = 3 ' || :STRWEDNESDAY ||  " + Environment.NewLine +
                   "                ' UNION ALL SELECT Domain_Url, Session_Period FROM Group_Table GT, USER_Table UT, Url_Log_Table ULT, COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF WHERE GT.GROUP_ID=UT.GROUP_ID AND ULT.COMPUTER_USER_ID=CUT.COMPUTER_USER_ID AND CF.COMPUTER_ID=CUT.COMPUTER_ID  AND CF.EBR=1 AND UT.USER_ID=CUT.USER_ID ' || :STRCONDITION || ' AND EXTRACT(WEEKDAY FROM VISITED_TIME) = 4 ' || :STRTHURSDAY ||  " + Environment.NewLine +
                   "                ' UNION ALL SELECT Domain_Url, Session_Period FROM Group_Table GT, USER_Table UT, Url_Log_Table ULT, COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF WHERE GT.GROUP_ID=UT.GROUP_ID AND ULT.COMPUTER_USER_ID=CUT.COMPUTER_USER_ID AND CF.COMPUTER_ID=CUT.COMPUTER_ID  AND CF.EBR=1 AND UT.USER_ID=CUT.USER_ID ' || :STRCONDITION || ' AND EXTRACT(WEEKDAY FROM VISITED_TIME) = 5 ' || :STRFRIDAY ||  " + Environment.NewLine +
                   "                ' UNION ALL SELECT Domain_Url, Session_Period FROM Group_Table GT, USER_Table UT, Url_Log_Table ULT, COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF WHERE GT.GROUP_ID=UT.GROUP_ID AND ULT.COMPUTER_USER_ID=CUT.COMPUTER_USER_ID AND CF.COMPUTER_ID=CUT.COMPUTER_ID  AND CF.EBR=1 AND UT.USER_ID=CUT.USER_ID ' || :STRCONDITION || ' AND EXTRACT(WEEKDAY FROM VISITED_TIME) = 6 ' || :STRSATURDAY ||  " + Environment.NewLine +
                   "                ' UNION ALL SELECT Domain_Url, Session_Period FROM Group_Table GT, USER_Table UT, Url_Log_Table ULT, COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF WHERE GT.GROUP_ID=UT.GROUP_ID AND ULT.COMPUTER_USER_ID=CUT.COMPUTER_USER_ID AND CF.COMPUTER_ID=CUT.COMPUTER_ID  AND CF.EBR=1 AND UT.USER_ID=CUT.USER_ID ' || :STRCONDITION || ' AND EXTRACT(WEEKDAY FROM VISITED_TIME) = 0 ' || :STRSUNDAY ||  " + Environment.NewLine +
                   "                ') GROUP BY DomainUrl ORDER BY 1, ' || :INTSORT || ' ' || :STRSORT;*/  " + Environment.NewLine +
                    "   " + Environment.NewLine +
                 " STRQRY = 'SELECT Domain_Url AS DomainUrl , SUM(Session_Period) AS SessionPeriod FROM  " + Environment.NewLine +
                   "                           (SELECT Domain_Url, Session_Period FROM Url_Log_Table ULT, GROUP_USER_VIEW_BR GV WHERE ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID ' || :STRCONDITION || ' AND EXTRACT(WEEKDAY FROM VISITED_TIME) = 1 ' || :STRMONDAY ||  " + Environment.NewLine +
                   "                ' UNION ALL SELECT Domain_Url, Session_Period FROM Url_Log_Table ULT, GROUP_USER_VIEW_BR GV WHERE ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID ' || :STRCONDITION || ' AND EXTRACT(WEEKDAY FROM VISITED_TIME) = 2 ' || :STRTUESDAY ||  " + Environment.NewLine +
                   "                ' UNION ALL SELECT Domain_Url, Session_Period FROM Url_Log_Table ULT, GROUP_USER_VIEW_BR GV WHERE ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID ' || :STRCONDITION || ' AND EXTRACT(WEEKDAY FROM VISITED_TIME) = 3 ' || :STRWEDNESDAY ||  " + Environment.NewLine +
                   "                ' UNION ALL SELECT Domain_Url, Session_Period FROM Url_Log_Table ULT, GROUP_USER_VIEW_BR GV WHERE ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID ' || :STRCONDITION || ' AND EXTRACT(WEEKDAY FROM VISITED_TIME) = 4 ' || :STRTHURSDAY ||  " + Environment.NewLine +
                   "                ' UNION ALL SELECT Domain_Url, Session_Period FROM Url_Log_Table ULT, GROUP_USER_VIEW_BR GV WHERE ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID ' || :STRCONDITION || ' AND EXTRACT(WEEKDAY FROM VISITED_TIME) = 5 ' || :STRFRIDAY ||  " + Environment.NewLine +
                   "                ' UNION ALL SELECT Domain_Url, Session_Period FROM Url_Log_Table ULT, GROUP_USER_VIEW_BR GV WHERE ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID ' || :STRCONDITION || ' AND EXTRACT(WEEKDAY FROM VISITED_TIME) = 6 ' || :STRSATURDAY ||  " + Environment.NewLine +
                   "                ' UNION ALL SELECT Domain_Url, Session_Period FROM Url_Log_Table ULT, GROUP_USER_VIEW_BR GV WHERE ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID ' || :STRCONDITION || ' AND EXTRACT(WEEKDAY FROM VISITED_TIME) = 0 ' || :STRSUNDAY ||  " + Environment.NewLine +
                   "                ') GROUP BY DomainUrl ORDER BY ' || :INTSORT || ' ' || :STRSORT;  " + Environment.NewLine +
                   " END  " + Environment.NewLine +
                   "   " + Environment.NewLine +
                   " FOR EXECUTE STATEMENT (STRQRY)  " + Environment.NewLine +
                   "      INTO :DOMAINURL,  " + Environment.NewLine +
                   "      :SESSIONPERIOD  " + Environment.NewLine +
                   "      DO  " + Environment.NewLine +
                   "      BEGIN  " + Environment.NewLine +
                   "      SUSPEND;  " + Environment.NewLine +
                   "      END  " + Environment.NewLine +
                   "   " + Environment.NewLine +
                   " END;";
        }

        #endregion

        #region POWER_GET_EXE_COUNT_PM

        /// <summary>
        /// Returns the CREATE PROCEDURE text for POWER_GET_EXE_COUNT_PM, a parameterless selectable
        /// procedure that reports how many rows in POWER_EXE_TABLE have an APP_ID. Because it uses
        /// CREATE rather than ALTER, running this text against a database that already has the
        /// procedure fails. This differs from the other two statements in this class, which expect
        /// their procedures to be present already.
        /// </summary>
        public string POWER_GET_EXE_COUNT_PM()
        {
            // COUNT(APP_ID) counts only rows whose APP_ID is not NULL. An aggregate with no GROUP
            // BY always returns exactly one row, so the SELECT INTO always assigns APP_COUNT. An
            // empty table therefore yields 0 rather than leaving the earlier assignment in place.
            // The single SUSPEND then emits that one row, so SELECT APP_COUNT FROM
            // POWER_GET_EXE_COUNT_PM returns a single value.
            return 
                  " CREATE PROCEDURE POWER_GET_EXE_COUNT_PM  " + Environment.NewLine +
                   " RETURNS(  " + Environment.NewLine +
                   "   APP_COUNT INTEGER)  " + Environment.NewLine +
                   " AS  " + Environment.NewLine +
                   " BEGIN  " + Environment.NewLine +
                  " APP_COUNT=0;  " + Environment.NewLine +
                   "   SELECT COUNT(APP_ID) FROM POWER_EXE_TABLE INTO :APP_COUNT;  " + Environment.NewLine +
                   "   SUSPEND;  " + Environment.NewLine +
                   " END;";
        }

        #endregion

        #region GET_BROWSING_USER

        /// <summary>
        /// Returns the ALTER PROCEDURE text for GET_BROWSING_USER, a selectable procedure that
        /// lists each distinct group-name and user-name pair found in GROUP_USER_VIEW_BR. The
        /// caller's STRCONDITION narrows the rows and is appended directly to the WHERE clause, so
        /// it must be empty or start with AND. The second parameter is not used for filtering and
        /// is copied into every output row.
        /// </summary>
        public string GET_BROWSING_USER()
        {
            // The dynamic query always includes GV.COMPUTER_USER_ID > 0, so view rows with a zero
            // or negative id never appear whatever STRCONDITION adds. The concatenation uses
            // STRCONDITION without a colon prefix, which PSQL accepts inside the body. DISTINCT
            // collapses repeated pairs: a user who appears twice in the view for the same group,
            // for example through two computers, comes back as one row. For each fetched pair the
            // loop sets VISITEDTIME to BROWSE_DATE and SESSIONPERIOD to 0 before SUSPEND. The
            // output therefore carries no timing read from any log table. Fetched names must fit
            // the declared output widths of 30 and 192 characters, or the INTO assignment raises a
            // string truncation error.
            return 
            " ALTER PROCEDURE GET_BROWSING_USER(  " + Environment.NewLine +
            "   STRCONDITION VARCHAR(10000) CHARACTER SET NONE,  " + Environment.NewLine +
            "   BROWSE_DATE DATE)  " + Environment.NewLine +
            " RETURNS(  " + Environment.NewLine +
            "   USERGROUPNAME VARCHAR(30) CHARACTER SET NONE,  " + Environment.NewLine +
            "   USERNAME VARCHAR(192) CHARACTER SET NONE,  " + Environment.NewLine +
            "   VISITEDTIME DATE,  " + Environment.NewLine +
            "   SESSIONPERIOD INTEGER)  " + Environment.NewLine +
            " AS  " + Environment.NewLine +
            " DECLARE VARIABLE STRQUERY VARCHAR(20000);  " + Environment.NewLine +
            " BEGIN  " + Environment.NewLine +
            "   /* STRQUERY = 'SELECT distinct GROUP_NAME, USER_NAME from USER_TABLE, GROUP_TABLE GT, COMPUTER_USER_TABLE ULT  " + Environment.NewLine +
            "      WHERE GT.Group_ID = User_Table.Group_ID AND ULT.USER_ID = USER_TABLE.USER_ID '|| STRCONDITION ;*/  " + Environment.NewLine +
            "   " + Environment.NewLine +
            "     /* STRQUERY = 'SELECT distinct GROUP_NAME, USER_NAME from USER_TABLE, GROUP_TABLE GT, COMPUTER_USER_TABLE ULT, COMPUTER_FEATURES CF  " + Environment.NewLine +
            "      WHERE GT.Group_ID = User_Table.Group_ID AND CF.COMPUTER_ID= ULT.COMPUTER_ID  AND CF.EBR=1 AND ULT.USER_ID = USER_TABLE.USER_ID '|| STRCONDITION ;*/  " + Environment.NewLine +
            "        " + Environment.NewLine +
            "      STRQUERY = 'SELECT DISTINCT GROUP_NAME, USER_NAME FROM  GROUP_USER_VIEW_BR GV '  " + Environment.NewLine +
            "       \t\t\t|| '  WHERE   GV.COMPUTER_USER_ID  >0 '|| STRCONDITION ;  " + Environment.NewLine +
            "                   " + Environment.NewLine +
            "      for EXECUTE STATEMENT (:STRQUERY) INTO :USERGROUPNAME, :USERNAME  " + Environment.NewLine +
            "      DO  " + Environment.NewLine +
            "      BEGIN  " + Environment.NewLine +
            "           VISITEDTIME = BROWSE_DATE;  " + Environment.NewLine +
            "           SESSIONPERIOD = 0;  " + Environment.NewLine +
            "           suspend;  " + Environment.NewLine +
            "      END  " + Environment.NewLine +
            " END";
        }

        #endregion
    }
}
