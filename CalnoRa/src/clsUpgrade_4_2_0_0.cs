/*
 * Builds the text of Firebird DDL statements: CREATE VIEW statements that join groups, computers,
 * users and computer-user links, and ALTER PROCEDURE statements for two top-ten domain reports.
 * Each method only concatenates fixed lines with Environment.NewLine and returns the string;
 * nothing here opens a connection or runs SQL. The views come in pairs that differ only in which
 * COMPUTER_FEATURES flag must equal 1, EAP or EBR. Both procedures read GROUP_TOPN_DOMAIN_VIEW_BR
 * at run time through EXECUTE STATEMENT, so that view must exist before either procedure is called
 * by an operator with a positive role.
 */
using System;
using FirebirdSql.Data.FirebirdClient;
using System.Windows.Forms;
using System.ServiceProcess;
using System.Net.NetworkInformation;
using System.Security.Cryptography;

namespace CalnoRa
{
    public partial class clsUpgrade_4_2_0_0
    {
        /// <summary>
        /// Returns the CREATE VIEW text for GROUP_TOPN_DOMAIN_VIEW_BR, which the two procedures
        /// further down query by name inside their dynamic SQL. Because it is a CREATE and not an
        /// ALTER, running the returned text against a database that already has this view fails, so
        /// it suits a database where the view is absent.
        /// </summary>
        public string GROUP_TOPN_DOMAIN_VIEW_BR()
        {
            // A group row matches when either the computer's GROUP_ID or the user's GROUP_ID
            // equals it, and there is no GROUP_TYPE filter. So a computer-user pair whose computer
            // is in group 3 and whose user is in group 5 yields two rows, one for each group. Only
            // computers whose COMPUTER_FEATURES row has EBR=1 are kept.
            return " CREATE VIEW GROUP_TOPN_DOMAIN_VIEW_BR(  " + Environment.NewLine
            + "   GROUP_ID,  " + Environment.NewLine
            + "   PARENT_ID,  " + Environment.NewLine
            + "   COMPUTER_ID,  " + Environment.NewLine
            + "   USER_ID,  " + Environment.NewLine
            + "   COMPUTER_USER_ID)  " + Environment.NewLine
            + " AS  " + Environment.NewLine
            + " SELECT GT.GROUP_ID AS GROUP_ID,PARENT_ID,CT.COMPUTER_ID AS COMPUTER_ID,  " + Environment.NewLine
            + " UT.USER_ID AS USER_ID,  " + Environment.NewLine
            + " CUT.COMPUTER_USER_ID AS COMPUTER_USER_ID  " + Environment.NewLine
            + " FROM  " + Environment.NewLine
            + " GROUP_TABLE GT,COMPUTER_TABLE CT,  " + Environment.NewLine
            + " USER_TABLE UT,COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF  " + Environment.NewLine
            + " WHERE  " + Environment.NewLine
            + " (GT.GROUP_ID=CT.GROUP_ID OR GT.GROUP_ID=UT.GROUP_ID)  " + Environment.NewLine
            + " AND  " + Environment.NewLine
            + " CUT.COMPUTER_ID=CT.COMPUTER_ID  " + Environment.NewLine
            + " AND  " + Environment.NewLine
            + " CUT.USER_ID= UT.USER_ID  " + Environment.NewLine
            + " AND CT.COMPUTER_ID=CF.COMPUTER_ID AND  " + Environment.NewLine
            + " CUT.COMPUTER_ID =CF.COMPUTER_ID  " + Environment.NewLine
            + " AND  " + Environment.NewLine
            + " CF.EBR=1;";

        }
        /// <summary>
        /// Returns CREATE VIEW text listing computer-user pairs under the group their computer
        /// belongs to, limited to type-0 groups and to computers flagged EAP=1.
        /// </summary>
        public string GROUP_PC_VIEW()
        {
            // Groups are reached through CT.GROUP_ID only, so a user's own group plays no part
            // here. GROUP_TYPE=0 keeps just the groups that hold computers, and CUT links each
            // computer to its users, giving one row per computer-user pair in such a group.
            return " CREATE VIEW GROUP_PC_VIEW(  " + Environment.NewLine
            + "   GROUP_ID,  " + Environment.NewLine
            + "   GROUP_NAME,  " + Environment.NewLine
            + "   PARENT_ID,  " + Environment.NewLine
            + "   COMPUTER_ID,  " + Environment.NewLine
            + "   COMPUTER_NAME,  " + Environment.NewLine
            + "   COMPUTER_ALIAS,  " + Environment.NewLine
            + "   USER_ID,  " + Environment.NewLine
            + "   USER_NAME,  " + Environment.NewLine
            + "   COMPUTER_USER_ID)  " + Environment.NewLine
            + " AS  " + Environment.NewLine
            + " SELECT GT.GROUP_ID AS GROUP_ID,GROUP_NAME,PARENT_ID,CT.COMPUTER_ID AS COMPUTER_ID,  " + Environment.NewLine
            + " CT.COMPUTER_NAME AS COMPUTER_NAME,  " + Environment.NewLine
            + " COMPUTER_ALIAS,UT.USER_ID AS USER_ID,UT.USER_NAME AS USER_NAME,  " + Environment.NewLine
            + " CUT.COMPUTER_USER_ID AS COMPUTER_USER_ID  " + Environment.NewLine
            + " FROM  " + Environment.NewLine
            + " GROUP_TABLE GT,COMPUTER_TABLE CT,USER_TABLE UT,  " + Environment.NewLine
            + " COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF  " + Environment.NewLine
            + " WHERE  " + Environment.NewLine
            + " GT.GROUP_ID=CT.GROUP_ID  " + Environment.NewLine
            + " AND  " + Environment.NewLine
            + " GROUP_TYPE=0  " + Environment.NewLine
            + " AND  " + Environment.NewLine
            + " CUT.COMPUTER_ID=CT.COMPUTER_ID  " + Environment.NewLine
            + " AND  " + Environment.NewLine
            + " CUT.USER_ID= UT.USER_ID  " + Environment.NewLine
            + " AND CT.COMPUTER_ID=CF.COMPUTER_ID AND  " + Environment.NewLine
            + " CUT.COMPUTER_ID =CF.COMPUTER_ID  " + Environment.NewLine
            + " AND  " + Environment.NewLine
            + " CF.EAP=1;";



        }







        /// <summary>
        /// Same view shape as GROUP_PC_VIEW, but it filters on the EBR flag, so callers can choose
        /// between the two feature sets by picking the view name.
        /// </summary>
        public string GROUP_PC_VIEW_BR()
        {
            // Apart from the view name and the final CF.EBR=1 test, the column list, the joins and
            // the GROUP_TYPE=0 filter match GROUP_PC_VIEW. Any column change made in one of these
            // two views has to be repeated in the other if the pair must stay interchangeable.
            return " CREATE VIEW GROUP_PC_VIEW_BR(  " + Environment.NewLine
            + "   GROUP_ID,  " + Environment.NewLine
            + "   GROUP_NAME,  " + Environment.NewLine
            + "   PARENT_ID,  " + Environment.NewLine
            + "   COMPUTER_ID,  " + Environment.NewLine
            + "   COMPUTER_NAME,  " + Environment.NewLine
            + "   COMPUTER_ALIAS,  " + Environment.NewLine
            + "   USER_ID,  " + Environment.NewLine
            + "   USER_NAME,  " + Environment.NewLine
            + "   COMPUTER_USER_ID)  " + Environment.NewLine
            + " AS  " + Environment.NewLine
            + " SELECT GT.GROUP_ID AS GROUP_ID,GROUP_NAME,PARENT_ID,  " + Environment.NewLine
            + " CT.COMPUTER_ID AS COMPUTER_ID,CT.COMPUTER_NAME AS COMPUTER_NAME,  " + Environment.NewLine
            + " COMPUTER_ALIAS, UT.USER_ID AS USER_ID,UT.USER_NAME AS USER_NAME,  " + Environment.NewLine
            + " CUT.COMPUTER_USER_ID AS COMPUTER_USER_ID  " + Environment.NewLine
            + " FROM  " + Environment.NewLine
            + " GROUP_TABLE GT,COMPUTER_TABLE CT,USER_TABLE UT,  " + Environment.NewLine
            + " COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF  " + Environment.NewLine
            + " WHERE  " + Environment.NewLine
            + " GT.GROUP_ID=CT.GROUP_ID  " + Environment.NewLine
            + " AND  " + Environment.NewLine
            + " GROUP_TYPE=0  " + Environment.NewLine
            + " AND  " + Environment.NewLine
            + " CUT.COMPUTER_ID=CT.COMPUTER_ID  " + Environment.NewLine
            + " AND  " + Environment.NewLine
            + " CUT.USER_ID= UT.USER_ID  " + Environment.NewLine
            + " AND CT.COMPUTER_ID=CF.COMPUTER_ID AND  " + Environment.NewLine
            + " CUT.COMPUTER_ID =CF.COMPUTER_ID  " + Environment.NewLine
            + " AND  " + Environment.NewLine
            + " CF.EBR=1;";

        }

        /// <summary>
        /// Returns CREATE VIEW text for a view that does not use GROUP_TABLE or USER_TABLE: the
        /// group comes straight from the computer's GROUP_ID column. Computers with no
        /// COMPUTER_USER_TABLE rows drop out because of the inner join to CUT.
        /// </summary>
        public string GROUP_TOPN_VIEW_AP()
        {
            // Produces one row per computer-user link whose computer has EAP=1. Since no group row
            // is joined, a GROUP_ID on the computer that matches no group still appears here,
            // unlike in the group views above.
            return " CREATE VIEW GROUP_TOPN_VIEW_AP(  " + Environment.NewLine
            + "   COMPUTER_ID,  " + Environment.NewLine
            + "   COMPUTER_NAME,  " + Environment.NewLine
            + "   COMPUTER_ALIAS,  " + Environment.NewLine
            + "   GROUP_ID,  " + Environment.NewLine
            + "   COMPUTER_USER_ID)  " + Environment.NewLine
            + " AS  " + Environment.NewLine
            + " SELECT CT.COMPUTER_ID AS COMPUTER_ID,CT.COMPUTER_NAME AS COMPUTER_NAME,  " + Environment.NewLine
            + " COMPUTER_ALIAS,CT.GROUP_ID AS GROUP_ID,  " + Environment.NewLine
            + " CUT.COMPUTER_USER_ID AS COMPUTER_USER_ID  " + Environment.NewLine
            + " FROM  " + Environment.NewLine
            + " COMPUTER_TABLE CT,COMPUTER_USER_TABLE CUT,  " + Environment.NewLine
            + " COMPUTER_FEATURES CF  " + Environment.NewLine
            + " WHERE  " + Environment.NewLine
            + " CUT.COMPUTER_ID=CT.COMPUTER_ID  " + Environment.NewLine
            + " AND  " + Environment.NewLine
            + " CT.COMPUTER_ID=CF.COMPUTER_ID  " + Environment.NewLine
            + " AND  " + Environment.NewLine
            + " CUT.COMPUTER_ID =CF.COMPUTER_ID  " + Environment.NewLine
            + " AND  " + Environment.NewLine
            + " CF.EAP=1;";
        }

        /// <summary>
        /// The EBR counterpart of GROUP_TOPN_VIEW_AP. It has the same five columns and joins and
        /// differs only in the final feature test.
        /// </summary>
        public string GROUP_TOPN_VIEW_BR()
        {
            // As in the AP view, GROUP_ID is taken from COMPUTER_TABLE and no user columns are
            // selected. A computer with three linked users therefore gives three rows that differ
            // only in COMPUTER_USER_ID.
            return " CREATE VIEW GROUP_TOPN_VIEW_BR(  " + Environment.NewLine
            + "   COMPUTER_ID,  " + Environment.NewLine
            + "   COMPUTER_NAME,  " + Environment.NewLine
            + "   COMPUTER_ALIAS,  " + Environment.NewLine
            + "   GROUP_ID,  " + Environment.NewLine
            + "   COMPUTER_USER_ID)  " + Environment.NewLine
            + " AS  " + Environment.NewLine
            + " SELECT CT.COMPUTER_ID AS COMPUTER_ID,CT.COMPUTER_NAME AS COMPUTER_NAME,  " + Environment.NewLine
            + " COMPUTER_ALIAS,CT.GROUP_ID AS GROUP_ID,  " + Environment.NewLine
            + " CUT.COMPUTER_USER_ID AS COMPUTER_USER_ID  " + Environment.NewLine
            + " FROM  " + Environment.NewLine
            + " COMPUTER_TABLE CT,COMPUTER_USER_TABLE CUT,  " + Environment.NewLine
            + " COMPUTER_FEATURES CF  " + Environment.NewLine
            + " WHERE  " + Environment.NewLine
            + " CUT.COMPUTER_ID=CT.COMPUTER_ID  " + Environment.NewLine
            + " AND  " + Environment.NewLine
            + " CT.COMPUTER_ID=CF.COMPUTER_ID  " + Environment.NewLine
            + " AND  " + Environment.NewLine
            + " CUT.COMPUTER_ID =CF.COMPUTER_ID  " + Environment.NewLine
            + " AND  " + Environment.NewLine
            + " CF.EBR=1;";

        }

        /// <summary>
        /// Returns CREATE VIEW text that groups computer-user pairs by the user's group rather than
        /// the computer's, limited to type-1 groups and EAP=1 computers.
        /// </summary>
        public string GROUP_USER_VIEW()
        {
            // The join is GT.GROUP_ID=UT.GROUP_ID together with GROUP_TYPE=1, the mirror of
            // GROUP_PC_VIEW. A user in group 7 who is linked to two EAP computers gives two rows
            // under group 7, whatever groups those computers are in.
            return " CREATE VIEW GROUP_USER_VIEW(  " + Environment.NewLine
            + "   GROUP_ID,  " + Environment.NewLine
            + "   GROUP_NAME,  " + Environment.NewLine
            + "   PARENT_ID,  " + Environment.NewLine
            + "   COMPUTER_ID,  " + Environment.NewLine
            + "   COMPUTER_NAME,  " + Environment.NewLine
            + "   COMPUTER_ALIAS,  " + Environment.NewLine
            + "   USER_ID,  " + Environment.NewLine
            + "   USER_NAME,  " + Environment.NewLine
            + "   COMPUTER_USER_ID)  " + Environment.NewLine
            + " AS  " + Environment.NewLine
            + " SELECT GT.GROUP_ID AS GROUP_ID,GROUP_NAME,  " + Environment.NewLine
            + " PARENT_ID,CT.COMPUTER_ID AS COMPUTER_ID,CT.COMPUTER_NAME AS COMPUTER_NAME,  " + Environment.NewLine
            + " COMPUTER_ALIAS,UT.USER_ID AS USER_ID,UT.USER_NAME AS USER_NAME,  " + Environment.NewLine
            + " CUT.COMPUTER_USER_ID AS COMPUTER_USER_ID  " + Environment.NewLine
            + " FROM  " + Environment.NewLine
            + " GROUP_TABLE GT,COMPUTER_TABLE CT,  " + Environment.NewLine
            + " USER_TABLE UT,COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF  " + Environment.NewLine
            + " WHERE  " + Environment.NewLine
            + " GT.GROUP_ID=UT.GROUP_ID  " + Environment.NewLine
            + " AND  " + Environment.NewLine
            + " GROUP_TYPE=1  " + Environment.NewLine
            + " AND  " + Environment.NewLine
            + " CUT.COMPUTER_ID=CT.COMPUTER_ID  " + Environment.NewLine
            + " AND  " + Environment.NewLine
            + " CUT.USER_ID= UT.USER_ID  " + Environment.NewLine
            + " AND CT.COMPUTER_ID=CF.COMPUTER_ID AND  " + Environment.NewLine
            + " CUT.COMPUTER_ID =CF.COMPUTER_ID  " + Environment.NewLine
            + " AND  " + Environment.NewLine
            + " CF.EAP=1;";


        }

        /// <summary>
        /// The EBR variant of GROUP_USER_VIEW. It has the same columns, the same join through the
        /// user's group and the same GROUP_TYPE=1 filter.
        /// </summary>
        public string GROUP_USER_VIEW_BR()
        {
            // Only the closing CF.EBR=1 test separates this from GROUP_USER_VIEW. Rows also need a
            // matching COMPUTER_FEATURES row, so a computer with no features row is left out of
            // every view in this class.
            return " CREATE VIEW GROUP_USER_VIEW_BR(  " + Environment.NewLine
            + "   GROUP_ID,  " + Environment.NewLine
            + "   GROUP_NAME,  " + Environment.NewLine
            + "   PARENT_ID,  " + Environment.NewLine
            + "   COMPUTER_ID,  " + Environment.NewLine
            + "   COMPUTER_NAME,  " + Environment.NewLine
            + "   COMPUTER_ALIAS,  " + Environment.NewLine
            + "   USER_ID,  " + Environment.NewLine
            + "   USER_NAME,  " + Environment.NewLine
            + "   COMPUTER_USER_ID)  " + Environment.NewLine
            + " AS  " + Environment.NewLine
            + " SELECT GT.GROUP_ID AS GROUP_ID,GROUP_NAME,  " + Environment.NewLine
            + " PARENT_ID,CT.COMPUTER_ID AS COMPUTER_ID,CT.COMPUTER_NAME AS COMPUTER_NAME,  " + Environment.NewLine
            + " COMPUTER_ALIAS, UT.USER_ID AS USER_ID,UT.USER_NAME AS USER_NAME,  " + Environment.NewLine
            + " CUT.COMPUTER_USER_ID AS COMPUTER_USER_ID  " + Environment.NewLine
            + " FROM  " + Environment.NewLine
            + " GROUP_TABLE GT,COMPUTER_TABLE CT,  " + Environment.NewLine
            + " USER_TABLE UT,COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF  " + Environment.NewLine
            + " WHERE  " + Environment.NewLine
            + " GT.GROUP_ID=UT.GROUP_ID  " + Environment.NewLine
            + " AND  " + Environment.NewLine
            + " GROUP_TYPE=1  " + Environment.NewLine
            + " AND  " + Environment.NewLine
            + " CUT.COMPUTER_ID=CT.COMPUTER_ID  " + Environment.NewLine
            + " AND  " + Environment.NewLine
            + " CUT.USER_ID= UT.USER_ID  " + Environment.NewLine
            + " AND CT.COMPUTER_ID=CF.COMPUTER_ID AND  " + Environment.NewLine
            + " CUT.COMPUTER_ID =CF.COMPUTER_ID  " + Environment.NewLine
            + " AND  " + Environment.NewLine
            + " CF.EBR=1;";


        }



        /// <summary>
        /// Returns ALTER PROCEDURE text, so the procedure must already exist in the database. The
        /// body contains its own semicolons, so whatever runs it has to send the string as one
        /// statement and not split it on semicolons.
        /// </summary>
        public string TOPTEN_DOMAINSBYHIT_GET_BR()
        {
            return " ALTER PROCEDURE TOPTEN_DOMAINSBYHIT_GET_BR(  " + Environment.NewLine
            + "   STRCONDITION VARCHAR(200) CHARACTER SET NONE,  " + Environment.NewLine
            + "   STRSUNDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine
            + "   STRMONDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine
            + "   STRTUESDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine
            + "   STRWEDNESDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine
            + "   STRTHURSDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine
            + "   STRFRIDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine
            + "   STRSATURDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine
            + "   IDLE_TIME_STATUS SMALLINT,  " + Environment.NewLine
            + "   DISPLAY_IDLETIME_URLS SMALLINT,  " + Environment.NewLine
            + "   IDLE_TIME INTEGER,  " + Environment.NewLine
            + "   OPERATOR_ID INTEGER,  " + Environment.NewLine
            + "   OPERATOR_ROLE INTEGER)  " + Environment.NewLine
            + " RETURNS(  " + Environment.NewLine
            + "   DOMAINURL VARCHAR(257) CHARACTER SET NONE,  " + Environment.NewLine
            + "   FREQUENCY INTEGER)  " + Environment.NewLine
            + " AS  " + Environment.NewLine
            + " DECLARE VARIABLE URL_COUNT INTEGER;  " + Environment.NewLine
            + " DECLARE VARIABLE STR VARCHAR(32000);  " + Environment.NewLine
            + " DECLARE VARIABLE STRTIME VARCHAR(10000);  " + Environment.NewLine
            + " DECLARE VARIABLE ENABLE_EXCLUDE_LST SMALLINT;  " + Environment.NewLine
            + " BEGIN  " + Environment.NewLine
            + "   " + Environment.NewLine
            + "      URL_COUNT = 0;  " + Environment.NewLine
            + "      ENABLE_EXCLUDE_LST = 0;  " + Environment.NewLine
            + "      STRTIME = '';  " + Environment.NewLine
            + "      IF (OPERATOR_ROLE=0) THEN  " + Environment.NewLine
            + "      BEGIN  " + Environment.NewLine
            + "        STR = 'SELECT FIRST 10 DOMAIN_URL, COUNT(*) AS FREQUENCY FROM URL_LOG_TABLE WHERE SESSION_PERIOD > 0 ' || :STRCONDITION;  " + Environment.NewLine
            + "      END  " + Environment.NewLine
            + "      ELSE IF(OPERATOR_ROLE>0) THEN  " + Environment.NewLine
            + "      BEGIN  " + Environment.NewLine
            + "        STR = 'SELECT FIRST 10 DOMAIN_URL, COUNT(*) AS FREQUENCY FROM URL_LOG_TABLE ULT WHERE SESSION_PERIOD > 0 '  " + Environment.NewLine
            + "           || ' AND ULT.COMPUTER_USER_ID IN (SELECT GV.COMPUTER_USER_ID FROM OPERATOR_GROUP_TABLE O,GROUP_TOPN_DOMAIN_VIEW_BR GV '  " + Environment.NewLine
            + "           || ' WHERE O.GROUP_ID=GV.GROUP_ID AND O.OPERATOR_ID='||OPERATOR_ID ||') '|| :STRCONDITION;  " + Environment.NewLine
            + "      END  " + Environment.NewLine
            + "   " + Environment.NewLine
            + "      /* EXCLUDE LIST */  " + Environment.NewLine
            + "      SELECT COUNT(*) FROM EXCLUDE_TABLE INTO :URL_COUNT;  " + Environment.NewLine
            + "      SELECT ENABLE_EXCLUDE_LST FROM SETTINGS_TABLE INTO :ENABLE_EXCLUDE_LST;  " + Environment.NewLine
            + "      IF (ENABLE_EXCLUDE_LST = 0) THEN  " + Environment.NewLine
            + "      BEGIN  " + Environment.NewLine
            + "           URL_COUNT = 0;  " + Environment.NewLine
            + "      END  " + Environment.NewLine
            + "   " + Environment.NewLine
            + "      STRTIME = IIF(STRMONDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRMONDAY || ')', STRTIME);  " + Environment.NewLine
            + "      STRTIME = IIF(STRTUESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTUESDAY || ')', STRTIME);  " + Environment.NewLine
            + "      STRTIME = IIF(STRWEDNESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRWEDNESDAY || ')', STRTIME);  " + Environment.NewLine
            + "      STRTIME = IIF(STRTHURSDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTHURSDAY || ')', STRTIME);  " + Environment.NewLine
            + "      STRTIME = IIF(STRFRIDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRFRIDAY || ')', STRTIME);  " + Environment.NewLine
            + "      STRTIME = IIF(STRSATURDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSATURDAY || ')', STRTIME);  " + Environment.NewLine
            + "      STRTIME = IIF(STRSUNDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSUNDAY || ')', STRTIME);  " + Environment.NewLine
            + "   " + Environment.NewLine
            + "      IF (STRTIME <> '') THEN  " + Environment.NewLine
            + "      BEGIN  " + Environment.NewLine
            + "           STR = STR || ' AND(' || STRTIME || ')';  " + Environment.NewLine
            + "      END  " + Environment.NewLine
            + "   " + Environment.NewLine
            + "      IF (URL_COUNT > 0) THEN  " + Environment.NewLine
            + "      BEGIN  " + Environment.NewLine
            + "           STR = STR || ' AND (SELECT COUNT(*) FROM EXCLUDE_TABLE WHERE UPPER(URL) LIKE ''%'' || UPPER(EXCLUDE_URL) || ''%'') = 0';  " + Environment.NewLine
            + "      END  " + Environment.NewLine
            + "   " + Environment.NewLine
            + "      /* URL TIMEOUT */  " + Environment.NewLine
            + "      IF (IDLE_TIME_STATUS = 1) THEN  " + Environment.NewLine
            + "      BEGIN  " + Environment.NewLine
            + "       IF(DISPLAY_IDLETIME_URLS = 0) THEN  " + Environment.NewLine
            + "       BEGIN  " + Environment.NewLine
            + "          STR = STR || ' AND SESSION_PERIOD < ' || :IDLE_TIME;  " + Environment.NewLine
            + "       END  " + Environment.NewLine
            + "      END  " + Environment.NewLine
            + "   " + Environment.NewLine
            + "      STR = STR || ' GROUP BY DOMAIN_URL ORDER BY 2 DESC';  " + Environment.NewLine
            + "   " + Environment.NewLine
            + "     FOR EXECUTE STATEMENT (STR) INTO  " + Environment.NewLine
            + "     :DOMAINURL,  " + Environment.NewLine
            + "     :FREQUENCY  " + Environment.NewLine
            + "     DO  " + Environment.NewLine
            + "     BEGIN  " + Environment.NewLine
            + "       SUSPEND;  " + Environment.NewLine
            + "     END  " + Environment.NewLine
            + " END;";

        }

        /// <summary>
        /// Builds the ALTER PROCEDURE text for the time-based top-ten report. Its parameters and
        /// filter logic are the same as TOPTEN_DOMAINSBYHIT_GET_BR; it ranks domains by summed
        /// SESSION_PERIOD instead of by row count.
        /// </summary>
        public string TOPTEN_DOMAINSBYTIME_GET_BR()
        {
            // Only the selected measure and the output name differ from the hit-count procedure.
            // Here SUM(SESSION_PERIOD) is divided by 60 and cast to INT. For example, 3600 in
            // total for a domain is returned as SESSIONPERIOD 60. The base WHERE still requires
            // SESSION_PERIOD > 0, and the idle filter drops periods of IDLE_TIME or more before
            // the sum is taken. ORDER BY 2 therefore ranks by the converted total. Because both
            // procedures build the same string step by step, a change to the day, exclude or idle
            // rules in one usually has to be made in the other as well.
            return " ALTER PROCEDURE TOPTEN_DOMAINSBYTIME_GET_BR(  " + Environment.NewLine
            + "   STRCONDITION VARCHAR(200) CHARACTER SET NONE,  " + Environment.NewLine
            + "   STRSUNDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine
            + "   STRMONDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine
            + "   STRTUESDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine
            + "   STRWEDNESDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine
            + "   STRTHURSDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine
            + "   STRFRIDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine
            + "   STRSATURDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine
            + "   IDLE_TIME_STATUS SMALLINT,  " + Environment.NewLine
            + "   DISPLAY_IDLETIME_URLS SMALLINT,  " + Environment.NewLine
            + "   IDLE_TIME INTEGER,  " + Environment.NewLine
            + "   OPERATOR_ID INTEGER,  " + Environment.NewLine
            + "   OPERATOR_ROLE INTEGER)  " + Environment.NewLine
            + " RETURNS(  " + Environment.NewLine
            + "   DOMAINURL VARCHAR(257) CHARACTER SET NONE,  " + Environment.NewLine
            + "   SESSIONPERIOD INTEGER)  " + Environment.NewLine
            + " AS  " + Environment.NewLine
            + " DECLARE VARIABLE URL_COUNT INTEGER;  " + Environment.NewLine
            + " DECLARE VARIABLE STR VARCHAR(32000);  " + Environment.NewLine
            + " DECLARE VARIABLE STRTIME VARCHAR(10000);  " + Environment.NewLine
            + " DECLARE VARIABLE ENABLE_EXCLUDE_LST SMALLINT;  " + Environment.NewLine
            + " BEGIN  " + Environment.NewLine
            + "   " + Environment.NewLine
            + "      URL_COUNT = 0;  " + Environment.NewLine
            + "      ENABLE_EXCLUDE_LST = 0;  " + Environment.NewLine
            + "      STRTIME = '';  " + Environment.NewLine
            + "   " + Environment.NewLine
            + "      IF (OPERATOR_ROLE=0) THEN  " + Environment.NewLine
            + "      BEGIN  " + Environment.NewLine
            + "        STR = 'SELECT FIRST 10 DOMAIN_URL, CAST(SUM(SESSION_PERIOD)/60 AS INT) AS SESSIONPERIOD FROM URL_LOG_TABLE WHERE SESSION_PERIOD > 0 ' || :STRCONDITION;  " + Environment.NewLine
            + "      END  " + Environment.NewLine
            + "      ELSE IF(OPERATOR_ROLE>0) THEN  " + Environment.NewLine
            + "      BEGIN  " + Environment.NewLine
            + "        STR = 'SELECT FIRST 10 DOMAIN_URL, CAST(SUM(SESSION_PERIOD)/60 AS INT) AS SESSIONPERIOD FROM URL_LOG_TABLE ULT WHERE SESSION_PERIOD > 0 '  " + Environment.NewLine
            + "           || ' AND ULT.COMPUTER_USER_ID IN (SELECT GV.COMPUTER_USER_ID FROM OPERATOR_GROUP_TABLE O,GROUP_TOPN_DOMAIN_VIEW_BR GV '  " + Environment.NewLine
            + "           || ' WHERE O.GROUP_ID=GV.GROUP_ID AND O.OPERATOR_ID='||OPERATOR_ID ||') '|| :STRCONDITION;  " + Environment.NewLine
            + "      END  " + Environment.NewLine
            + "      /* EXCLUDE LIST */  " + Environment.NewLine
            + "      SELECT COUNT(*) FROM EXCLUDE_TABLE INTO :URL_COUNT;  " + Environment.NewLine
            + "      SELECT ENABLE_EXCLUDE_LST FROM SETTINGS_TABLE INTO :ENABLE_EXCLUDE_LST;  " + Environment.NewLine
            + "      IF (ENABLE_EXCLUDE_LST = 0) THEN  " + Environment.NewLine
            + "      BEGIN  " + Environment.NewLine
            + "           URL_COUNT = 0;  " + Environment.NewLine
            + "      END  " + Environment.NewLine
            + "   " + Environment.NewLine
            + "   " + Environment.NewLine
            + "      STRTIME = IIF(STRMONDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRMONDAY || ')', STRTIME);  " + Environment.NewLine
            + "      STRTIME = IIF(STRTUESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTUESDAY || ')', STRTIME);  " + Environment.NewLine
            + "      STRTIME = IIF(STRWEDNESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRWEDNESDAY || ')', STRTIME);  " + Environment.NewLine
            + "      STRTIME = IIF(STRTHURSDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTHURSDAY || ')', STRTIME);  " + Environment.NewLine
            + "      STRTIME = IIF(STRFRIDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRFRIDAY || ')', STRTIME);  " + Environment.NewLine
            + "      STRTIME = IIF(STRSATURDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSATURDAY || ')', STRTIME);  " + Environment.NewLine
            + "      STRTIME = IIF(STRSUNDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSUNDAY || ')', STRTIME);  " + Environment.NewLine
            + "   " + Environment.NewLine
            + "      IF (STRTIME <> '') THEN  " + Environment.NewLine
            + "      BEGIN  " + Environment.NewLine
            + "           STR = STR || ' AND(' || STRTIME || ')';  " + Environment.NewLine
            + "      END  " + Environment.NewLine
            + "   " + Environment.NewLine
            + "      IF (URL_COUNT > 0) THEN  " + Environment.NewLine
            + "      BEGIN  " + Environment.NewLine
            + "           STR = STR || ' AND (SELECT COUNT(*) FROM EXCLUDE_TABLE WHERE UPPER(URL) LIKE ''%'' || UPPER(EXCLUDE_URL) || ''%'') = 0';  " + Environment.NewLine
            + "      END  " + Environment.NewLine
            + "   " + Environment.NewLine
            + "   /* URL TIMEOUT */  " + Environment.NewLine
            + "      IF (IDLE_TIME_STATUS = 1) THEN  " + Environment.NewLine
            + "      BEGIN  " + Environment.NewLine
            + "       IF(DISPLAY_IDLETIME_URLS = 0) THEN  " + Environment.NewLine
            + "       BEGIN  " + Environment.NewLine
            + "          STR = STR || ' AND SESSION_PERIOD < ' || :IDLE_TIME;  " + Environment.NewLine
            + "       END  " + Environment.NewLine
            + "      END  " + Environment.NewLine
            + "   " + Environment.NewLine
            + "   " + Environment.NewLine
            + "      STR = STR || ' GROUP BY DOMAIN_URL ORDER BY 2 DESC';  " + Environment.NewLine
            + "   " + Environment.NewLine
            + "     FOR EXECUTE STATEMENT (str) INTO  " + Environment.NewLine
            + "     :DOMAINURL,  " + Environment.NewLine
            + "     :SESSIONPERIOD  " + Environment.NewLine
            + "     DO  " + Environment.NewLine
            + "     BEGIN  " + Environment.NewLine
            + "       SUSPEND;  " + Environment.NewLine
            + "     END  " + Environment.NewLine
            + " END;";

        }
    }



}
