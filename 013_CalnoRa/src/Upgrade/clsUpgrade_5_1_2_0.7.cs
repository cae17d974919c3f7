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

        public string SP_PROCEDURE_KEYWORDS_BYHITS_GET_PCMODE()
        {
            return ReportProcedure("KEYWORDS_BYHITS_GET_PCMODE_BR",
                "COMPUTERNAME VARCHAR(63), KEYWORD VARCHAR(50), HITS INTEGER",
                "CT.COMPUTER_NAME, UPPER(ULT.KEYWORD), COUNT(*)",
                "ULT.KEYWORD IS NOT NULL", " GROUP BY 1, 2");
        }

        public string SP_PROCEDURE_KEYWORDS_BYHITS_GET_USERMODE()
        {
            return ReportProcedure("KEYWORDS_BYHITS_GET_USERMODE_BR",
                "USERNAME VARCHAR(63), KEYWORD VARCHAR(50), HITS INTEGER",
                "UT.USER_NAME, UPPER(ULT.KEYWORD), COUNT(*)",
                "ULT.KEYWORD IS NOT NULL", " GROUP BY 1, 2");
        }

        public string SP_PROCEDURE_SOCIAL_GET_PCMODE_BR()
        {
            return ReportProcedure("SP_SOCIAL_GET_PCMODE_BR",
                "COMPUTERNAME VARCHAR(63), URL VARCHAR(300), DOMAINURL VARCHAR(300), VISITEDTIME TIMESTAMP, SESSIONPERIOD INTEGER",
                "CT.COMPUTER_NAME, ULT.URL, ULT.DOMAIN_URL, ULT.VISITED_TIME, ULT.SESSION_PERIOD",
                "1 = 1");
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
