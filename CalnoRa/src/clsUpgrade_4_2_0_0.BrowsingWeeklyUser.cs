/*
 * Produces the Firebird DDL text that redefines the stored procedure BROWSING_WEEKLY_GET_USER_BR
 * and returns it as one string. The procedure walks a date range one day at a time and builds a
 * dynamic query with one call to HOURLY_BROWSING_GET_SUM_BR per day. Each call gets that day's
 * weekday-specific range string. It then runs the query, which totals session time per group, user
 * and date, and emits each total with the weekday's name. The C# method only assembles text, so
 * any change to the SQL must stay valid Firebird syntax inside the literals.
 */
using System;
using FirebirdSql.Data.FirebirdClient;

namespace CalnoRa
{
    public partial class clsUpgrade_4_2_0_0
    {
        /// <summary>
        /// Builds the statement by concatenating string literals, with Environment.NewLine after
        /// each SQL line. Nothing here executes it; the caller receives the complete ALTER
        /// PROCEDURE text. Doubled quotes inside the literals are SQL escapes, so a SQL quote
        /// written as '' becomes ''''-style sequences wherever the procedure itself builds quoted
        /// text.
        /// </summary>
        public string BROWSING_WEEKLY_GET_USER_BR()
        {
            // The loop covers START_DATE through END_DATE inclusive, adding one day per pass.
            // EXTRACT(WEEKDAY) yields 0 for Sunday through 6 for Saturday and selects which STR*
            // parameter becomes STRRANGE. For example, Monday to Wednesday gives three passes
            // using STRMONDAY, STRTUESDAY and STRWEDNESDAY, and DAYCOUNT puts UNION before the
            // second and third subqueries. Quotes in STRCONDITION, STRCONDITION1 and STRRANGE are
            // doubled by REPLACE so they survive as literals in the dynamic text. A null STRRANGE
            // or idle parameter makes the quoted concatenation null, so COALESCE writes the
            // literal NULL instead. The assembled query is held in a BLOB, which keeps long ranges
            // from hitting a VARCHAR limit. After execution, each grouped row's BROWSE_DATE is
            // mapped back to its weekday name before SUSPEND returns it.
            return " ALTER PROCEDURE BROWSING_WEEKLY_GET_USER_BR(  " + Environment.NewLine +
            "   STRCONDITION VARCHAR(30000) CHARACTER SET NONE,  " + Environment.NewLine +
            "   STRCONDITION1 VARCHAR(28000) CHARACTER SET NONE,  " + Environment.NewLine +
            "   START_DATE DATE,  " + Environment.NewLine +
            "   END_DATE DATE,  " + Environment.NewLine +
            "   STRSUNDAY VARCHAR(1000) CHARACTER SET NONE DEFAULT NULL,  " + Environment.NewLine +
            "   STRMONDAY VARCHAR(1000) CHARACTER SET NONE DEFAULT NULL,  " + Environment.NewLine +
            "   STRTUESDAY VARCHAR(1000) CHARACTER SET NONE DEFAULT NULL,  " + Environment.NewLine +
            "   STRWEDNESDAY VARCHAR(1000) CHARACTER SET NONE DEFAULT NULL,  " + Environment.NewLine +
            "   STRTHURSDAY VARCHAR(1000) CHARACTER SET NONE DEFAULT NULL,  " + Environment.NewLine +
            "   STRFRIDAY VARCHAR(1000) CHARACTER SET NONE DEFAULT NULL,  " + Environment.NewLine +
            "   STRSATURDAY VARCHAR(1000) CHARACTER SET NONE DEFAULT NULL,  " + Environment.NewLine +
            "   IDLE_TIME_STATUS SMALLINT DEFAULT NULL,  " + Environment.NewLine +
            "   DISPLAY_IDLETIME_URLS SMALLINT DEFAULT NULL,  " + Environment.NewLine +
            "   IDLE_TIME INTEGER DEFAULT NULL)  " + Environment.NewLine +
            " RETURNS(  " + Environment.NewLine +
            "   USERGROUPNAME VARCHAR(100) CHARACTER SET NONE,  " + Environment.NewLine +
            "   USERNAME VARCHAR(192) CHARACTER SET NONE,  " + Environment.NewLine +
            "   WEEK_DAY VARCHAR(10) CHARACTER SET NONE,  " + Environment.NewLine +
            "   BROWSE_DATE DATE,  " + Environment.NewLine +
            "   SESSIONPERIOD BIGINT)  " + Environment.NewLine +
            " AS  " + Environment.NewLine +
            " DECLARE VARIABLE WKDAY SMALLINT;  " + Environment.NewLine +
            " DECLARE VARIABLE DAYCOUNT SMALLINT;  " + Environment.NewLine +
            " DECLARE VARIABLE STRQUERY BLOB SUB_TYPE TEXT;  " + Environment.NewLine +
            " DECLARE VARIABLE STRRANGE VARCHAR(1000);  " + Environment.NewLine +
            " BEGIN  " + Environment.NewLine +
            "   " + Environment.NewLine +
            " DAYCOUNT = 0;  " + Environment.NewLine +
            " STRQUERY = 'select USERGROUPNAME , USERNAME , BROWSING_DATE , sum (sessionperiod) from (';  " + Environment.NewLine +
            "  WHILE (START_DATE <= END_DATE)  " + Environment.NewLine +
            "  DO  " + Environment.NewLine +
            "  BEGIN  " + Environment.NewLine +
            "   " + Environment.NewLine +
            "       WKDAY = EXTRACT(WEEKDAY FROM START_DATE);  " + Environment.NewLine +
            "   " + Environment.NewLine +
            "       IF (WKDAY = 0) THEN  " + Environment.NewLine +
            "       STRRANGE = STRSUNDAY;  " + Environment.NewLine +
            "       ELSE IF (WKDAY = 1) THEN  " + Environment.NewLine +
            "       STRRANGE = STRMONDAY;  " + Environment.NewLine +
            "       ELSE IF (WKDAY = 2) THEN  " + Environment.NewLine +
            "       STRRANGE = STRTUESDAY;  " + Environment.NewLine +
            "       ELSE IF (WKDAY = 3) THEN  " + Environment.NewLine +
            "       STRRANGE = STRWEDNESDAY;  " + Environment.NewLine +
            "       ELSE IF (WKDAY = 4) THEN  " + Environment.NewLine +
            "       STRRANGE = STRTHURSDAY;  " + Environment.NewLine +
            "       ELSE IF (WKDAY = 5) THEN  " + Environment.NewLine +
            "       STRRANGE = STRFRIDAY;  " + Environment.NewLine +
            "       ELSE IF (WKDAY = 6) THEN  " + Environment.NewLine +
            "       STRRANGE = STRSATURDAY;  " + Environment.NewLine +
            "   " + Environment.NewLine +
            "       IF (DAYCOUNT > 0) THEN  " + Environment.NewLine +
            "       STRQUERY = STRQUERY || ' UNION ';  " + Environment.NewLine +
            "   " + Environment.NewLine +
            "       STRQUERY =  STRQUERY || 'select USERGROUPNAME , USERNAME , sessionperiod , BROWSING_DATE from HOURLY_BROWSING_GET_SUM_BR('''  " + Environment.NewLine +
            "                   || REPLACE(:STRCONDITION, '''', '''''') ||''',''' || REPLACE(:STRCONDITION1, '''', '''''') || ''', Cast(''' || :START_DATE ||''' as date), ' || COALESCE('''' || REPLACE(:STRRANGE, '''', '''''') || '''', 'NULL') ||', '  " + Environment.NewLine +
            "                   || COALESCE(CAST(:IDLE_TIME_STATUS AS VARCHAR(6)), 'NULL')  || ', '|| COALESCE(CAST(:DISPLAY_IDLETIME_URLS AS VARCHAR(6)), 'NULL') ||', '|| COALESCE(CAST(:IDLE_TIME AS VARCHAR(11)), 'NULL') ||')';  " + Environment.NewLine +
            "   " + Environment.NewLine +
            "       START_DATE =  START_DATE + 1.00;  " + Environment.NewLine +
            "       DAYCOUNT = DAYCOUNT +1;  " + Environment.NewLine +
            "   " + Environment.NewLine +
            "   " + Environment.NewLine +
            "   " + Environment.NewLine +
            "  END  " + Environment.NewLine +
            "  STRQUERY = STRQUERY || ') group BY USERGROUPNAME , USERNAME , BROWSING_DATE';  " + Environment.NewLine +
            "   " + Environment.NewLine +
            "   " + Environment.NewLine +
            "  for EXECUTE STATEMENT (:STRQUERY) INTO  " + Environment.NewLine +
            "  :USERGROUPNAME, :USERNAME,  :BROWSE_DATE, :SESSIONPERIOD  " + Environment.NewLine +
            "   " + Environment.NewLine +
            "      DO  " + Environment.NewLine +
            "      BEGIN  " + Environment.NewLine +
            "   " + Environment.NewLine +
            "       WKDAY = EXTRACT(WEEKDAY FROM BROWSE_DATE);  " + Environment.NewLine +
            "   " + Environment.NewLine +
            "       IF (WKDAY = 0) THEN  " + Environment.NewLine +
            "       WEEK_DAY = 'SUNDAY';  " + Environment.NewLine +
            "       ELSE IF (WKDAY = 1) THEN  " + Environment.NewLine +
            "       WEEK_DAY = 'MONDAY';  " + Environment.NewLine +
            "       ELSE IF (WKDAY = 2) THEN  " + Environment.NewLine +
            "       WEEK_DAY = 'TUESDAY';  " + Environment.NewLine +
            "       ELSE IF (WKDAY = 3) THEN  " + Environment.NewLine +
            "       WEEK_DAY = 'WEDNESDAY';  " + Environment.NewLine +
            "       ELSE IF (WKDAY = 4) THEN  " + Environment.NewLine +
            "       WEEK_DAY = 'THURSDAY';  " + Environment.NewLine +
            "       ELSE IF (WKDAY = 5) THEN  " + Environment.NewLine +
            "       WEEK_DAY = 'FRIDAY';  " + Environment.NewLine +
            "       ELSE IF (WKDAY = 6) THEN  " + Environment.NewLine +
            "       WEEK_DAY = 'SATURDAY';  " + Environment.NewLine +
            "   " + Environment.NewLine +
            "   " + Environment.NewLine +
            "      SUSPEND;  " + Environment.NewLine +
            "      END  " + Environment.NewLine +
            " END;";
        }
    }
}
