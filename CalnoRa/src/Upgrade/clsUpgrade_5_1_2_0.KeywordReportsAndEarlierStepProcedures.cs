using System;

namespace CalnoRa.Upgrade
{
    public partial class clsUpgrade_5_1_2_0
    {
        // Parameters the report callers (003/008 clsReportOptions) pass to the URL reports.
        private const string strReportParams =
            "   STRCONDITION VARCHAR(31000), STRSUBCONDITION VARCHAR(23200), STRRANGE VARCHAR(2000), " +
            "   INTSORT INTEGER, STRSORT VARCHAR(5), STRSUNDAY VARCHAR(1300), STRMONDAY VARCHAR(1300), " +
            "   STRTUESDAY VARCHAR(1300), STRWEDNESDAY VARCHAR(1300), STRTHURSDAY VARCHAR(1300), " +
            "   STRFRIDAY VARCHAR(1300), STRSATURDAY VARCHAR(1300), IDLE_TIME_STATUS SMALLINT, " +
            "   DISPLAY_IDLETIME_URLS SMALLINT, IDLE_TIME INTEGER, OMIT_DATA SMALLINT";

        /// <summary>
        /// A URL report over the logged URLs of the range (STRRANGE, a condition on ULT), with the
        /// computer or the user it was visited by.
        /// </summary>
        private string ReportProcedure(string strName, string strReturns, string strColumns, string strCondition, string strGroupBy = "")
        {
            return " CREATE OR ALTER PROCEDURE " + strName + "( " + Environment.NewLine +
                   strReportParams + ") " + Environment.NewLine +
                   " RETURNS(" + strReturns + ") " + Environment.NewLine +
                   " AS " + Environment.NewLine +
                   " BEGIN " + Environment.NewLine +
                   "   IF (STRRANGE IS NULL) THEN STRRANGE = ''; " + Environment.NewLine +
                   "   FOR EXECUTE STATEMENT 'SELECT " + strColumns + " FROM URL_LOG_TABLE ULT ' " + Environment.NewLine +
                   "     || 'INNER JOIN COMPUTER_USER_TABLE CUT ON CUT.COMPUTER_USER_ID = ULT.COMPUTER_USER_ID ' " + Environment.NewLine +
                   "     || 'INNER JOIN COMPUTER_TABLE CT ON CT.COMPUTER_ID = CUT.COMPUTER_ID ' " + Environment.NewLine +
                   "     || 'INNER JOIN USER_TABLE UT ON UT.USER_ID = CUT.USER_ID ' " + Environment.NewLine +
                   "     || 'WHERE " + strCondition + " ' || :STRRANGE || '" + strGroupBy + "' " + Environment.NewLine +
                   "   INTO " + IntoList(strReturns) + " " + Environment.NewLine +
                   "   DO SUSPEND; " + Environment.NewLine +
                   " END";
        }

        private static string IntoList(string strReturns)
        {
            string strInto = "";
            foreach (string strColumn in strReturns.Split(','))
            {
                strInto += (strInto == "" ? ":" : ", :") + strColumn.Trim().Split(' ')[0];
            }
            return strInto;
        }

        public string SP_PROCEDURE_KEYWORDS_GET_PCMODE()
        {
            return ReportProcedure("KEYWORDS_GET_PCMODE_BR",
                "COMPUTERNAME VARCHAR(63), KEYWORD VARCHAR(50), UPPERKEYWORD VARCHAR(50), DOMAINURL VARCHAR(1000), VISITEDTIME TIMESTAMP, COMPUTER_ALIAS VARCHAR(63)",
                "CT.COMPUTER_NAME, ULT.KEYWORD, UPPER(ULT.KEYWORD), ULT.DOMAIN_URL, ULT.VISITED_TIME, CT.ALIAS",
                "ULT.KEYWORD IS NOT NULL");
        }

        public string SP_PROCEDURE_KEYWORDS_GET_USERMODE()
        {
            return ReportProcedure("KEYWORDS_GET_USERMODE_BR",
                "USERNAME VARCHAR(63), KEYWORD VARCHAR(50), UPPERKEYWORD VARCHAR(50), DOMAINURL VARCHAR(1000), VISITEDTIME TIMESTAMP",
                "UT.USER_NAME, ULT.KEYWORD, UPPER(ULT.KEYWORD), ULT.DOMAIN_URL, ULT.VISITED_TIME",
                "ULT.KEYWORD IS NOT NULL");
        }

        /// <summary>
        /// Keywords searched, with their number of searches, of each PC or user of the selection
        /// (STRCONDITION1 on the group view, STRCONDITION2 on the logged URLs), in the parameters
        /// the 008 keywords-by-hits report passes; SORTBY 0 orders by keyword, else by hits.
        /// </summary>
        private string KeywordsByHitsProcedure(string strName, string strObject, string strView, string strNameColumn, string strIdColumn)
        {
            return " CREATE OR ALTER PROCEDURE " + strName + "( " + Environment.NewLine +
                   "   STRCONDITION1 VARCHAR(26000), STRCONDITION2 VARCHAR(30000), STRDATECONDITION VARCHAR(200), " + Environment.NewLine +
                   "   STRSORT VARCHAR(5), STRSUNDAY VARCHAR(1300), STRMONDAY VARCHAR(1300), STRTUESDAY VARCHAR(1300), " + Environment.NewLine +
                   "   STRWEDNESDAY VARCHAR(1300), STRTHURSDAY VARCHAR(1300), STRFRIDAY VARCHAR(1300), STRSATURDAY VARCHAR(1300), " + Environment.NewLine +
                   "   IDLE_TIME_STATUS SMALLINT, DISPLAY_IDLETIME_URLS SMALLINT, SORTBY SMALLINT) " + Environment.NewLine +
                   " RETURNS( " + strObject + "GROUPNAME VARCHAR(100), " + strObject + "NAME VARCHAR(63), KEYWORD VARCHAR(50), HITS INTEGER) " + Environment.NewLine +
                   " AS " + Environment.NewLine +
                   " DECLARE VARIABLE OBJECTID INTEGER; " + Environment.NewLine +
                   " DECLARE VARIABLE STR VARCHAR(32000); " + Environment.NewLine +
                   " DECLARE VARIABLE STRHITS VARCHAR(32000); " + Environment.NewLine +
                   " DECLARE VARIABLE STRTIME VARCHAR(10000); " + Environment.NewLine +
                   " DECLARE VARIABLE ENABLE_EXCLUDE_LST SMALLINT; " + Environment.NewLine +
                   " DECLARE VARIABLE URL_COUNT INTEGER; " + Environment.NewLine +
                   " BEGIN " + Environment.NewLine +
                   "      URL_COUNT = 0; " + Environment.NewLine +
                   "      ENABLE_EXCLUDE_LST = 0; " + Environment.NewLine +
                   "      STRTIME = ''; " + Environment.NewLine +
                   "      IF (STRDATECONDITION IS NULL) THEN STRDATECONDITION = ''; " + Environment.NewLine +
                   "      /* EXCLUDE LIST */ " + Environment.NewLine +
                   "      SELECT COUNT(*) FROM EXCLUDE_TABLE INTO :URL_COUNT; " + Environment.NewLine +
                   "      SELECT ENABLE_EXCLUDE_LST FROM SETTINGS_TABLE INTO :ENABLE_EXCLUDE_LST; " + Environment.NewLine +
                   "      IF (ENABLE_EXCLUDE_LST = 0) THEN URL_COUNT = 0; " + Environment.NewLine +
                   "      STRTIME = IIF(STRMONDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRMONDAY || ')', STRTIME); " + Environment.NewLine +
                   "      STRTIME = IIF(STRTUESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTUESDAY || ')', STRTIME); " + Environment.NewLine +
                   "      STRTIME = IIF(STRWEDNESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRWEDNESDAY || ')', STRTIME); " + Environment.NewLine +
                   "      STRTIME = IIF(STRTHURSDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTHURSDAY || ')', STRTIME); " + Environment.NewLine +
                   "      STRTIME = IIF(STRFRIDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRFRIDAY || ')', STRTIME); " + Environment.NewLine +
                   "      STRTIME = IIF(STRSATURDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSATURDAY || ')', STRTIME); " + Environment.NewLine +
                   "      STRTIME = IIF(STRSUNDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSUNDAY || ')', STRTIME); " + Environment.NewLine +
                   "      STR = 'SELECT GROUP_NAME, " + strNameColumn + ", " + strIdColumn + " FROM " + strView + " GV WHERE GV.COMPUTER_USER_ID >0 ' || :STRCONDITION1 " + Environment.NewLine +
                   "          || ' GROUP BY " + strNameColumn + ", GROUP_NAME, " + strIdColumn + " ORDER BY 1'; " + Environment.NewLine +
                   "      FOR EXECUTE STATEMENT (STR) INTO :" + strObject + "GROUPNAME, :" + strObject + "NAME, :OBJECTID " + Environment.NewLine +
                   "      DO " + Environment.NewLine +
                   "      BEGIN " + Environment.NewLine +
                   "           STRHITS = 'SELECT UPPER(ULT.KEYWORD), COUNT(*) FROM " + strView + " GV, URL_LOG_TABLE ULT ' " + Environment.NewLine +
                   "                || ' WHERE ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID AND ULT.SETFLAG=1 AND ULT.KEYWORD <> '''' ' || :STRCONDITION2 " + Environment.NewLine +
                   "                || ' AND GV." + strIdColumn + " = ' || :OBJECTID || :STRDATECONDITION; " + Environment.NewLine +
                   "           IF (STRTIME <> '') THEN STRHITS = STRHITS || ' AND(' || STRTIME || ')'; " + Environment.NewLine +
                   "           IF (URL_COUNT > 0) THEN " + Environment.NewLine +
                   "               STRHITS = STRHITS || ' AND (SELECT COUNT(*) FROM EXCLUDE_TABLE WHERE UPPER(URL) LIKE ''%'' || UPPER(EXCLUDE_URL) || ''%'') = 0'; " + Environment.NewLine +
                   "           STRHITS = STRHITS || ' GROUP BY 1 ORDER BY ' || IIF(SORTBY = 0, 1, 2) || ' ' || :STRSORT; " + Environment.NewLine +
                   "           FOR EXECUTE STATEMENT (STRHITS) INTO :KEYWORD, :HITS " + Environment.NewLine +
                   "           DO SUSPEND; " + Environment.NewLine +
                   "      END " + Environment.NewLine +
                   " END";
        }

        public string SP_PROCEDURE_KEYWORDS_BYHITS_GET_PCMODE()
        {
            return KeywordsByHitsProcedure("KEYWORDS_BYHITS_GET_PCMODE_BR", "COMPUTER", "GROUP_PC_VIEW_BR", "COMPUTER_NAME", "COMPUTER_ID");
        }

        public string SP_PROCEDURE_KEYWORDS_BYHITS_GET_USERMODE()
        {
            return KeywordsByHitsProcedure("KEYWORDS_BYHITS_GET_USERMODE_BR", "USER", "GROUP_USER_VIEW_BR", "USER_NAME", "USER_ID");
        }

        /// <summary>
        /// The PC-mode social media report: the user-mode procedure of this step over the PCs of
        /// the selection.
        /// </summary>
        public string SP_PROCEDURE_SOCIAL_GET_PCMODE_BR()
        {
            return SP_PROCEDURE_SOCIAL_GET_USERMODE_BR().Replace("SP_SOCIAL_GET_USERMODE_BR", "SP_SOCIAL_GET_PCMODE_BR")
                .Replace("USERGROUPNAME", "COMPUTERGROUPNAME").Replace("USERNAME", "COMPUTERNAME").Replace("USER_NAME AS", "COMPUTER_NAME AS")
                .Replace("GROUP_USER_VIEW_BR", "GROUP_PC_VIEW_BR").Replace("GV.USER_ID", "GV.COMPUTER_ID");
        }

        /// <summary>
        /// The user-mode sites report as the 4.3.3.1 step left it.
        /// </summary>
        public string SP_ALTER_SITE_VISITED_BR_USER()
        {
            return new CalnoRa.clsUpgrade_4_3_3_1().SITES_VISITED_GET_USERMODE_BR();
        }

        public string SP_ALTER_URLS_GET_SPECIFIED_BR()
        {
            return new CalnoRa.clsUpgrade_4_2_0_2().URLS_GET_SPECIFIED_BR().Replace("CREATE PROCEDURE", "CREATE OR ALTER PROCEDURE");
        }

        public string SP_ALTER_GET_APPCOUNT()
        {
            return new clsUpgrade_5_1_0_0().CHECK_CREATE_SP_GET_APP_COUNT();
        }

        public string GROUP_BYPASS_GET_EXE_NAMES_BC()
        {
            return new clsUpgrade_5_0_6_0().ALTER_GROUP_BYPASS_GET_EXE_NAMES_BC();
        }
    }
}
