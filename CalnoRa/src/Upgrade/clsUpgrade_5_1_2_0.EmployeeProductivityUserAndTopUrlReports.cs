/*
 * Builds the text of three database stored-procedure scripts as C# strings, with
 * Environment.NewLine between lines; the methods only return text and execute nothing.
 * EMPLOYEE_PROD_USERMODE_BR empties the shared table TEMPEMPLOYEERPT and refills it from a
 * dynamically assembled, filtered query over user groups and URL logs, writing one row per log
 * entry and category. It then returns graded per-user rows from that table. Both TOPN procedures
 * read TEMPEMPLOYEERPT without writing it, so their URL rows depend on what
 * EMPLOYEE_PROD_USERMODE_BR last wrote there.
 */
using System;
using System.Windows.Forms;

namespace CalnoRa.Upgrade
{
    public partial class clsUpgrade_5_1_2_0
    {
        /// <summary>
        /// Returns the script for EMPLOYEE_PROD_USERMODE_BR, whose filter is assembled step by step
        /// before anything runs. Nonempty day fragments are OR-joined in Monday-to-Sunday order,
        /// each wrapped in parentheses, and the whole is wrapped as ' AND(...)'; for example,
        /// fragments A (Monday) and C (Wednesday) give ' AND((A) OR (C))'. The exclude test is
        /// added only when ENABLE_EXCLUDE_LST is nonzero and EXCLUDE_TABLE has rows, and it drops
        /// any URL that contains an entry, ignoring case. The clause SESSION_PERIOD &lt; IDLE_TIME
        /// is added only when IDLE_TIME_STATUS is 1 and DISPLAY_IDLETIME_URLS is 0. A null STRRANGE
        /// is replaced by '' so that the concatenation does not become null.
        /// </summary>
        public string SP_CREATE_EMPLOYEE_PROD_USERMODE_BR()
        {
            // STRSUBCONDITION follows 'FROM GROUP_USER_VIEW_BR GV' inside an IN subquery, so it
            // must be text that can follow that FROM. The fragments after that subquery extend the
            // join's ON condition, so STRRANGE and STRCONDITION must fit there. When CATEGORY_IDS
            // holds a comma, a trailing comma is appended, the first loop counts the entries into
            // CNTR, and the second loop splits ACTIVE_PERIOD so the shares add back up; the first
            // DIFFCNT entries get one extra unit. For example, '3,7' becomes '3,7,' and CNTR is 2;
            // with 7 units, DIFFCNT is 7-3*2=1, so '3' gets 4 and '7' gets 3. A value with no
            // comma is inserted whole.
            string QRYSTR = " CREATE OR ALTER PROCEDURE EMPLOYEE_PROD_USERMODE_BR( " + Environment.NewLine +
            "   STRCONDITION VARCHAR(31000), " + Environment.NewLine +
            "   STRSUBCONDITION VARCHAR(23200), " + Environment.NewLine +
            "   STRRANGE VARCHAR(2000), " + Environment.NewLine +
            "   STRSUNDAY VARCHAR(1300), " + Environment.NewLine +
            "   STRMONDAY VARCHAR(1300), " + Environment.NewLine +
            "   STRTUESDAY VARCHAR(1300), " + Environment.NewLine +
            "   STRWEDNESDAY VARCHAR(1300), " + Environment.NewLine +
            "   STRTHURSDAY VARCHAR(1300), " + Environment.NewLine +
            "   STRFRIDAY VARCHAR(1300), " + Environment.NewLine +
            "   STRSATURDAY VARCHAR(1300), " + Environment.NewLine +
            "   IDLE_TIME_STATUS SMALLINT, " + Environment.NewLine +
            "   DISPLAY_IDLETIME_URLS SMALLINT, " + Environment.NewLine +
            "   IDLE_TIME INTEGER, " + Environment.NewLine +
            "   OMIT_DATA SMALLINT) " + Environment.NewLine +
            " RETURNS( " + Environment.NewLine +
            "   USERGROUPNAME VARCHAR(100), " + Environment.NewLine +
            "   USERNAME VARCHAR(63), " + Environment.NewLine +
            "   CUSTOMGRADE SMALLINT, " + Environment.NewLine +
            "   ACTIVETIME INTEGER) " + Environment.NewLine +
            " AS " + Environment.NewLine +
            " DECLARE VARIABLE URL_COUNT INTEGER; " + Environment.NewLine +
            " DECLARE VARIABLE USERID INTEGER; " + Environment.NewLine +
            " DECLARE VARIABLE STR VARCHAR(15000); " + Environment.NewLine +
            " DECLARE VARIABLE STRPRODUCTIVITY VARCHAR(32000); " + Environment.NewLine +
            " DECLARE VARIABLE STRPRODUCTIVITYA VARCHAR(20000); " + Environment.NewLine +
            " DECLARE VARIABLE STRTIME VARCHAR(10000); " + Environment.NewLine +
            " DECLARE VARIABLE STRURLTIMEOUT VARCHAR(1000); " + Environment.NewLine +
            " DECLARE VARIABLE ENABLE_EXCLUDE_LST SMALLINT; " + Environment.NewLine +
            " DECLARE VARIABLE STR_EXCLUDE VARCHAR(1000); " + Environment.NewLine +
            " DECLARE VARIABLE PRODUCTIVITY VARCHAR(100); " + Environment.NewLine +
            " DECLARE VARIABLE LASTPOS INTEGER; " + Environment.NewLine +
            " DECLARE VARIABLE FETCHPOS INTEGER; " + Environment.NewLine +
            " DECLARE VARIABLE LASTCAT VARCHAR(5); " + Environment.NewLine +
            " DECLARE VARIABLE CNTR INTEGER; " + Environment.NewLine +
            " DECLARE VARIABLE INTCNTR INTEGER; " + Environment.NewLine +
            " DECLARE VARIABLE ACTPERIOD INTEGER; " + Environment.NewLine +
            " DECLARE VARIABLE GROUPNAMEA VARCHAR(100); " + Environment.NewLine +
            " DECLARE VARIABLE COMPUTERNAMEA VARCHAR(2); " + Environment.NewLine +
            " DECLARE VARIABLE COMPUTERALIASA VARCHAR(2); " + Environment.NewLine +
            " DECLARE VARIABLE USERNAMEA VARCHAR(63); " + Environment.NewLine +
            " DECLARE VARIABLE COMPUTERIDA INTEGER; " + Environment.NewLine +
            " DECLARE VARIABLE URLA VARCHAR(256); " + Environment.NewLine +
            " DECLARE VARIABLE CATEGORYIDSA VARCHAR(100); " + Environment.NewLine +
            " DECLARE VARIABLE ACTIVETIMEA INTEGER; " + Environment.NewLine +
            " DECLARE VARIABLE CURRPOS INTEGER; " + Environment.NewLine +
            " DECLARE VARIABLE REFCNT SMALLINT; " + Environment.NewLine +
            " DECLARE VARIABLE DIFFCNT INTEGER; " + Environment.NewLine +
            " DECLARE VARIABLE VISITEDTIMEA TIMESTAMP; " + Environment.NewLine +
            " BEGIN   " + Environment.NewLine +
            "                                   URL_COUNT = 0;   " + Environment.NewLine +
            "                                   ENABLE_EXCLUDE_LST = 0;   " + Environment.NewLine +
            "                                   STRTIME = '';   " + Environment.NewLine +
            "                                   STRURLTIMEOUT='';   " + Environment.NewLine +
            "                                   COMPUTERNAMEA='';   " + Environment.NewLine +
            "                                   COMPUTERALIASA='';   " + Environment.NewLine +
            "                                   CURRPOS=0;   " + Environment.NewLine +
            "                                   REFCNT=0;   " + Environment.NewLine +
            "                                   /*STR_PROD='';*/        " + Environment.NewLine +
            "                                   DELETE FROM TEMPEMPLOYEERPT;   " + Environment.NewLine +
            "                                   /* EXCLUDE LIST */   " + Environment.NewLine +
            "                                   SELECT COUNT(*) FROM EXCLUDE_TABLE INTO :URL_COUNT;   " + Environment.NewLine +
            "                                   SELECT ENABLE_EXCLUDE_LST FROM SETTINGS_TABLE INTO :ENABLE_EXCLUDE_LST;   " + Environment.NewLine +
            "                                   IF (ENABLE_EXCLUDE_LST = 0) THEN   " + Environment.NewLine +
            "                                   BEGIN   " + Environment.NewLine +
            "                                        URL_COUNT = 0;   " + Environment.NewLine +
            "                                   END   " + Environment.NewLine +
            "                                 " + Environment.NewLine +
            "                                   STRTIME = IIF(STRMONDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRMONDAY || ')', STRTIME);   " + Environment.NewLine +
            "                                   STRTIME = IIF(STRTUESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTUESDAY || ')', STRTIME);   " + Environment.NewLine +
            "                                   STRTIME = IIF(STRWEDNESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRWEDNESDAY || ')', STRTIME);   " + Environment.NewLine +
            "                                   STRTIME = IIF(STRTHURSDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTHURSDAY || ')', STRTIME);   " + Environment.NewLine +
            "                                   STRTIME = IIF(STRFRIDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRFRIDAY || ')', STRTIME);   " + Environment.NewLine +
            "                                   STRTIME = IIF(STRSATURDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSATURDAY || ')', STRTIME);   " + Environment.NewLine +
            "                                   STRTIME = IIF(STRSUNDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSUNDAY || ')', STRTIME);   " + Environment.NewLine +
            "                                      " + Environment.NewLine +
            "                                   IF(STRRANGE IS NULL OR CHARACTER_LENGTH(STRRANGE)<1) THEN   " + Environment.NewLine +
            "                                   BEGIN   " + Environment.NewLine +
            "                                   STRRANGE='';   " + Environment.NewLine +
            "                                   END   " + Environment.NewLine +
            "                                      " + Environment.NewLine +
            "                                    IF (STRTIME IS NULL OR CHARACTER_LENGTH(STRTIME)<1) THEN   " + Environment.NewLine +
            "                                   BEGIN   " + Environment.NewLine +
            "                                        STRTIME='';   " + Environment.NewLine +
            "                                   END   " + Environment.NewLine +
            "                                   ELSE   " + Environment.NewLine +
            "                                   BEGIN   " + Environment.NewLine +
            "                                        STRTIME=' AND(' || STRTIME || ')';        " + Environment.NewLine +
            "                                   END   " + Environment.NewLine +
            "                                     " + Environment.NewLine +
            "                                   IF (URL_COUNT > 0) THEN   " + Environment.NewLine +
            "                                   BEGIN   " + Environment.NewLine +
            "                                     STR_EXCLUDE = ' AND (SELECT COUNT(*) FROM EXCLUDE_TABLE WHERE UPPER(ULT.URL) LIKE ''%'' || UPPER(EXCLUDE_URL) || ''%'') = 0';   " + Environment.NewLine +
            "                                   END   " + Environment.NewLine +
            "                                   ELSE   " + Environment.NewLine +
            "                                   BEGIN   " + Environment.NewLine +
            "                                   STR_EXCLUDE='';   " + Environment.NewLine +
            "                                   END   " + Environment.NewLine +
            "                                      " + Environment.NewLine +
            "                                  IF (IDLE_TIME_STATUS = 1) THEN   " + Environment.NewLine +
            "                                   BEGIN   " + Environment.NewLine +
            "                                    IF(DISPLAY_IDLETIME_URLS = 0) THEN   " + Environment.NewLine +
            "                                    BEGIN   " + Environment.NewLine +
            "                                      STRURLTIMEOUT =  ' AND SESSION_PERIOD < ' || :IDLE_TIME;   " + Environment.NewLine +
            "                                    END        " + Environment.NewLine +
            "                                   END   " + Environment.NewLine +
            "                                 " + Environment.NewLine +
            "                                    STRPRODUCTIVITY = ' SELECT GV.GROUP_NAME, GV.USER_NAME, GV.USER_ID,ULT.DOMAIN_URL,ULT.CATEGORY_IDS,ULT.ACTIVE_PERIOD, '   " + Environment.NewLine +
            "                                           || ' ULT.VISITED_TIME FROM GROUP_USER_VIEW_BR GV JOIN URL_LOG_TABLE ULT ON GV.COMPUTER_USER_ID= ULT.COMPUTER_USER_ID '   " + Environment.NewLine +
            "                                           || ' AND CHARACTER_LENGTH(ULT.CATEGORY_IDS)>0 AND ULT.ACTIVE_PERIOD>0'   " + Environment.NewLine +
            "                                           || ' AND GV.COMPUTER_USER_ID IN ( SELECT COMPUTER_USER_ID FROM GROUP_USER_VIEW_BR GV  '|| :STRSUBCONDITION||') ' || :STRRANGE    " + Environment.NewLine +
            "                                           || STRTIME|| STRURLTIMEOUT || STR_EXCLUDE || :STRCONDITION ;                 " + Environment.NewLine +
            "                                                           " + Environment.NewLine +
            "                                   FOR EXECUTE STATEMENT (STRPRODUCTIVITY) INTO :GROUPNAMEA,:USERNAMEA,:COMPUTERIDA,:URLA,:CATEGORYIDSA,:ACTIVETIMEA,:VISITEDTIMEA   " + Environment.NewLine +
            "                                   DO   " + Environment.NewLine +
            "                                   BEGIN    " + Environment.NewLine +
            "                                    CNTR=0;         " + Environment.NewLine +
            "                                    IF (POSITION(',',CATEGORYIDSA,1)>0) THEN         " + Environment.NewLine +
            "                                    BEGIN  " + Environment.NewLine +
            "                                     CATEGORYIDSA=CATEGORYIDSA || ',';           " + Environment.NewLine +
            "                                     REFCNT=1;    " + Environment.NewLine +
            "                                     LASTPOS=1;        " + Environment.NewLine +
            "                                     WHILE (REFCNT>0) DO   " + Environment.NewLine +
            "                                     BEGIN   " + Environment.NewLine +
            "                                      IF (CNTR=0) THEN   " + Environment.NewLine +
            "                                      BEGIN   " + Environment.NewLine +
            "                                       FETCHPOS=LASTPOS;   " + Environment.NewLine +
            "                                       CURRPOS=LASTPOS;   " + Environment.NewLine +
            "                                      END   " + Environment.NewLine +
            "                                      ELSE   " + Environment.NewLine +
            "                                      BEGIN   " + Environment.NewLine +
            "                                       FETCHPOS=LASTPOS+1;   " + Environment.NewLine +
            "                                       CURRPOS=FETCHPOS;   " + Environment.NewLine +
            "                                      END         " + Environment.NewLine +
            "                                      LASTCAT=SUBSTRING(CATEGORYIDSA FROM FETCHPOS FOR POSITION(',',CATEGORYIDSA,CURRPOS)-FETCHPOS);   " + Environment.NewLine +
            "                                     IF (POSITION(',',CATEGORYIDSA,FETCHPOS)<CHARACTER_LENGTH(CATEGORYIDSA)) THEN   " + Environment.NewLine +
            "                                      BEGIN     " + Environment.NewLine +
            "                                        REFCNT=1;   " + Environment.NewLine +
            "                                      END           " + Environment.NewLine +
            "                                      ELSE   " + Environment.NewLine +
            "                                      BEGIN            " + Environment.NewLine +
            "                                       REFCNT=0;   " + Environment.NewLine +
            "                                      END       " + Environment.NewLine +
            "                                      LASTPOS=POSITION(',',CATEGORYIDSA,FETCHPOS);   " + Environment.NewLine +
            "                                      CNTR=CNTR+1;   " + Environment.NewLine +
            "                                     END   " + Environment.NewLine +
            "                                        " + Environment.NewLine +
            "                                     INTCNTR=0;   " + Environment.NewLine +
            "                                     LASTPOS=1;    " + Environment.NewLine +
            "                                     FETCHPOS=0;   " + Environment.NewLine +
            "                                     CURRPOS=0;   " + Environment.NewLine +
            "                                     DIFFCNT=ACTIVETIMEA-((ACTIVETIMEA/CNTR)*CNTR);   " + Environment.NewLine +
            "                                        " + Environment.NewLine +
            "                                     WHILE (CNTR > INTCNTR) DO   " + Environment.NewLine +
            "                                     BEGIN   " + Environment.NewLine +
            "                                      IF((DIFFCNT-INTCNTR)>0) THEN   " + Environment.NewLine +
            "                                      BEGIN   " + Environment.NewLine +
            "                                        ACTPERIOD=(ACTIVETIMEA/CNTR)+1;             " + Environment.NewLine +
            "                                      END   " + Environment.NewLine +
            "                                      ELSE   " + Environment.NewLine +
            "                                      BEGIN   " + Environment.NewLine +
            "                                       ACTPERIOD=(ACTIVETIMEA/CNTR);            " + Environment.NewLine +
            "                                      END          " + Environment.NewLine +
            "                                      IF (INTCNTR=0) THEN   " + Environment.NewLine +
            "                                       BEGIN   " + Environment.NewLine +
            "                                       FETCHPOS=LASTPOS;   " + Environment.NewLine +
            "                                       CURRPOS=LASTPOS;   " + Environment.NewLine +
            "                                       END   " + Environment.NewLine +
            "                                       ELSE   " + Environment.NewLine +
            "                                       BEGIN   " + Environment.NewLine +
            "                                       FETCHPOS=LASTPOS+1;   " + Environment.NewLine +
            "                                       CURRPOS=FETCHPOS;   " + Environment.NewLine +
            "                                       END                  " + Environment.NewLine +
            "                                       LASTCAT=SUBSTRING(CATEGORYIDSA FROM FETCHPOS FOR POSITION(',',CATEGORYIDSA,CURRPOS)-FETCHPOS);         " + Environment.NewLine +
            "                                       LASTPOS=POSITION(',',CATEGORYIDSA,FETCHPOS);   " + Environment.NewLine +
            "                                       INSERT INTO TEMPEMPLOYEERPT (GROUPNAME,COMPUTERNAME,USERNAME,COMPUTERALIAS,COMPUTERID,URL,CATEGORYIDS,ACTIVETIME,VISITEDTIME) VALUES(:GROUPNAMEA,:COMPUTERNAMEA,:USERNAMEA,:COMPUTERALIASA,:COMPUTERIDA,:URLA,:LASTCAT,:ACTPERIOD,:VISITEDTIMEA);   " + Environment.NewLine +
            "                                       INTCNTR=INTCNTR+1;             " + Environment.NewLine +
            "                                     END    " + Environment.NewLine +
            "                                    END   " + Environment.NewLine +
            "                                    ELSE   " + Environment.NewLine +
            "                                    BEGIN   " + Environment.NewLine +
            "                                    INSERT INTO TEMPEMPLOYEERPT (GROUPNAME,COMPUTERNAME,USERNAME,COMPUTERALIAS,COMPUTERID,URL,CATEGORYIDS,ACTIVETIME,VISITEDTIME) VALUES(:GROUPNAMEA,:COMPUTERNAMEA,:USERNAMEA,:COMPUTERALIASA,:COMPUTERIDA,:URLA,:CATEGORYIDSA,:ACTIVETIMEA,:VISITEDTIMEA);        " + Environment.NewLine +
            "                                    END      " + Environment.NewLine +
            "                                      /*SUSPEND;*/   " + Environment.NewLine +
            "                                   END   " + Environment.NewLine +
            "                                      " + Environment.NewLine +
            "                                    STRPRODUCTIVITYA = ' SELECT TEMP.GROUPNAME, TEMP.USERNAME, CASE WHEN USG.SET_GRADE >0 THEN USG.SET_GRADE ELSE CRT.CUSTOM_GRADE END AS GRADE, TEMP.ACTIVETIME'   " + Environment.NewLine +
            "                                     || ' FROM TEMPEMPLOYEERPT TEMP JOIN CATEGORY_RPT_TABLE CRT ON CRT.CATEGORY_ID=TEMP.CATEGORYIDS  '   " + Environment.NewLine +
            "                                     || ' LEFT JOIN URL_SET_GRADE USG ON (UPPER(TEMP.URL) LIKE ''%'' || UPPER(SET_URL) || ''%'') ORDER BY 1,2,3 ASC ';   " + Environment.NewLine +
            "                                              " + Environment.NewLine +
            "                                        FOR EXECUTE STATEMENT (STRPRODUCTIVITYA) INTO :USERGROUPNAME,:USERNAME,:CUSTOMGRADE,:ACTIVETIME    " + Environment.NewLine +
            "                                        DO     " + Environment.NewLine +
            "                                         BEGIN     " + Environment.NewLine +
            "                                         SUSPEND;     " + Environment.NewLine +
            "                                        END             " + Environment.NewLine +
            "                                END; ";
            // The final query joins each temp row to CATEGORY_RPT_TABLE by category, so a row
            // whose category has no entry there is dropped. It left-joins URL_SET_GRADE on a
            // case-insensitive substring match, so a URL that matches several SET_URL patterns
            // yields one row per match. The grade is SET_GRADE when it is above zero; otherwise,
            // including when there is no match, it is CUSTOM_GRADE. Each inserted row stores ''
            // for the computer name and alias and GV.USER_ID in COMPUTERID. Because the script
            // uses CREATE OR ALTER, running it again replaces the procedure.
            return (QRYSTR);
        }

        /// <summary>
        /// Returns the script for TOPN_EMPLOYEEURL_PCMODE_BR. It takes one filter, STRCONDITION,
        /// which is placed between 'WHERE GV.COMPUTER_USER_ID &gt;0' and ' ORDER BY 1', so it must
        /// be empty or contain further terms that fit there, such as AND clauses. For each computer
        /// row from GROUP_PC_VIEW_BR, it returns that computer's URLs whose computed grade is 4, 5
        /// or 6 and whose summed time is positive, largest total first. Those URLs are taken from
        /// TEMPEMPLOYEERPT rows whose COMPUTERID equals the computer id, which is concatenated into
        /// the inner statement text.
        /// </summary>
        public string SP_TOPN_EMPLOYEEURL_PCMODE_BR()
        {
            // DISTINCT covers all four selected columns, so a computer listed under two groups is
            // processed once per group. The inner query groups by computed grade and URL, so one
            // URL can appear once per grade. GRADE, URL and ACTIVETIME are reset before each inner
            // query. Because the inner query only passes grades 4 to 6, the three values stay at
            // 0, '' and 0 only when it found nothing, and the IF then emits a placeholder row. For
            // example, a computer with no qualifying URL still returns one row with its group,
            // name and alias, an empty URL and grade 0.
            string QRYSTR = " CREATE OR ALTER PROCEDURE TOPN_EMPLOYEEURL_PCMODE_BR( " + Environment.NewLine +
            "   STRCONDITION VARCHAR(32000)) " + Environment.NewLine +
            " RETURNS( " + Environment.NewLine +
            "   COMPUTERGROUPNAME VARCHAR(100), " + Environment.NewLine +
            "   COMPUTERNAME VARCHAR(63), " + Environment.NewLine +
            "   COMPUTERALIAS VARCHAR(63), " + Environment.NewLine +
            "   URL VARCHAR(256), " + Environment.NewLine +
            "   GRADE SMALLINT, " + Environment.NewLine +
            "   ACTIVETIME INTEGER) " + Environment.NewLine +
            " AS " + Environment.NewLine +
            " DECLARE VARIABLE STRPRODUCTIVITY VARCHAR(20000); " + Environment.NewLine +
            " DECLARE VARIABLE STR VARCHAR(31000); " + Environment.NewLine +
            " DECLARE VARIABLE STRCNT VARCHAR(10000); " + Environment.NewLine +
            " DECLARE VARIABLE COMPUTERID INTEGER; " + Environment.NewLine +
            " DECLARE VARIABLE CNTR INTEGER; " + Environment.NewLine +
            " BEGIN     " + Environment.NewLine +
            "                               STRPRODUCTIVITY='';  " + Environment.NewLine +
            "                                     " + Environment.NewLine +
            "                                       " + Environment.NewLine +
            "                                      STR =   'SELECT DISTINCT(COMPUTER_ID),GROUP_NAME, COMPUTER_NAME, COMPUTER_ALIAS '   " + Environment.NewLine +
            "                              \t\t || ' FROM GROUP_PC_VIEW_BR GV WHERE GV.COMPUTER_USER_ID >0  ' || :STRCONDITION   " + Environment.NewLine +
            "                                       || ' ORDER BY 1';   " + Environment.NewLine +
            "                                 " + Environment.NewLine +
            "                                  FOR EXECUTE STATEMENT (STR) INTO :COMPUTERID,:COMPUTERGROUPNAME,:COMPUTERNAME,:COMPUTERALIAS  " + Environment.NewLine +
            "                                  DO   " + Environment.NewLine +
            "                                  BEGIN   " + Environment.NewLine +
            "                                   GRADE=0;   " + Environment.NewLine +
            "                                   URL='';   " + Environment.NewLine +
            "                                   ACTIVETIME=0;   " + Environment.NewLine +
            "                                        " + Environment.NewLine +
            "                                    STRPRODUCTIVITY =' SELECT J.GRADE,J.URL,J.ACTTIME FROM '   " + Environment.NewLine +
            "                                     || ' ( SELECT CASE WHEN USG.SET_GRADE >0 THEN USG.SET_GRADE ELSE CRT.CUSTOM_GRADE END AS GRADE, TEMP.URL, SUM(TEMP.ACTIVETIME) AS ACTTIME'   " + Environment.NewLine +
            "                                     || ' FROM TEMPEMPLOYEERPT TEMP JOIN CATEGORY_RPT_TABLE CRT ON CRT.CATEGORY_ID=TEMP.CATEGORYIDS AND TEMP.COMPUTERID='||:COMPUTERID      " + Environment.NewLine +
            "                                     || ' LEFT JOIN URL_SET_GRADE USG ON (UPPER(TEMP.URL) LIKE ''%'' || UPPER(SET_URL) || ''%'') '   " + Environment.NewLine +
            "                                     || ' GROUP BY GRADE, TEMP.URL ) J WHERE J.GRADE IN (4,5,6) AND J.ACTTIME>0 ORDER BY 3 DESC ';   " + Environment.NewLine +
            "                                              " + Environment.NewLine +
            "                                   FOR EXECUTE STATEMENT (STRPRODUCTIVITY) INTO :GRADE,:URL,:ACTIVETIME   " + Environment.NewLine +
            "                                   DO   " + Environment.NewLine +
            "                                   BEGIN           " + Environment.NewLine +
            "                                       SUSPEND;   " + Environment.NewLine +
            "                                   END        " + Environment.NewLine +
            "                                   IF(GRADE =0 AND URL='' AND ACTIVETIME=0) THEN   " + Environment.NewLine +
            "                                   BEGIN      " + Environment.NewLine +
            "                                   SUSPEND;   " + Environment.NewLine +
            "                                   END        " + Environment.NewLine +
            "                                   END     " + Environment.NewLine +
            "                                  END; ";
            // The script applies no row limit, so every qualifying URL of every computer is
            // returned. Rows come out in COMPUTER_ID order from the outer query and, within a
            // computer, in descending summed time.
            return (QRYSTR);
        }

        /// <summary>
        /// Returns the user-mode counterpart of the PC-mode script. The outer query takes distinct
        /// USER_ID, GROUP_NAME and USER_NAME rows from GROUP_USER_VIEW_BR, and the inner query
        /// matches TEMP.COMPUTERID against that user id. This lines up with the rows
        /// EMPLOYEE_PROD_USERMODE_BR writes, because that procedure stores GV.USER_ID in the
        /// COMPUTERID column of TEMPEMPLOYEERPT.
        /// </summary>
        public string SP_TOPN_EMPLOYEEURL_USERMODE_BR()
        {
            // STRCONDITION sits between 'WHERE GV.COMPUTER_USER_ID >0' and ' ORDER BY 1', so it
            // must be empty or contain extra terms such as AND clauses. The placeholder logic
            // matches the PC-mode procedure: a user with no grade 4 to 6 URL of positive time is
            // returned once per outer row, with URL '', grade 0 and time 0. Summed time adds the
            // split shares written by the fill procedure; for example, the 4 and 3 from one 7-unit
            // visit add back to 7 when both categories have the same computed grade.
            string QRYSTR = " CREATE OR ALTER PROCEDURE TOPN_EMPLOYEEURL_USERMODE_BR( " + Environment.NewLine +
            "   STRCONDITION VARCHAR(32000)) " + Environment.NewLine +
            " RETURNS( " + Environment.NewLine +
            "   USERGROUPNAME VARCHAR(100), " + Environment.NewLine +
            "   USERNAME VARCHAR(63), " + Environment.NewLine +
            "   URL VARCHAR(256), " + Environment.NewLine +
            "   GRADE SMALLINT, " + Environment.NewLine +
            "   ACTIVETIME INTEGER) " + Environment.NewLine +
            " AS " + Environment.NewLine +
            " DECLARE VARIABLE STRPRODUCTIVITY VARCHAR(20000); " + Environment.NewLine +
            " DECLARE VARIABLE STR VARCHAR(31000); " + Environment.NewLine +
            " DECLARE VARIABLE STRCNT VARCHAR(10000); " + Environment.NewLine +
            " DECLARE VARIABLE USERID INTEGER; " + Environment.NewLine +
            " DECLARE VARIABLE CNTR INTEGER; " + Environment.NewLine +
            " BEGIN    " + Environment.NewLine +
            "   STRPRODUCTIVITY='';   " + Environment.NewLine +
            "  " + Environment.NewLine +
            "          STR =   'SELECT DISTINCT(USER_ID), GROUP_NAME, USER_NAME'  " + Environment.NewLine +
            "  \t\t || ' FROM GROUP_USER_VIEW_BR GV WHERE GV.COMPUTER_USER_ID >0  ' || :STRCONDITION  " + Environment.NewLine +
            "           || ' ORDER BY 1';  " + Environment.NewLine +
            "    " + Environment.NewLine +
            "      FOR EXECUTE STATEMENT (STR) INTO :USERID,:USERGROUPNAME,:USERNAME  " + Environment.NewLine +
            "      DO  " + Environment.NewLine +
            "      BEGIN  " + Environment.NewLine +
            "       GRADE=0;  " + Environment.NewLine +
            "       URL='';  " + Environment.NewLine +
            "       ACTIVETIME=0;  " + Environment.NewLine +
            "           " + Environment.NewLine +
            "        STRPRODUCTIVITY =' SELECT J.GRADE,J.URL,J.ACTTIME FROM '  " + Environment.NewLine +
            "         || ' ( SELECT CASE WHEN USG.SET_GRADE >0 THEN USG.SET_GRADE ELSE CRT.CUSTOM_GRADE END AS GRADE, TEMP.URL, SUM(TEMP.ACTIVETIME) AS ACTTIME'  " + Environment.NewLine +
            "         || ' FROM TEMPEMPLOYEERPT TEMP JOIN CATEGORY_RPT_TABLE CRT ON CRT.CATEGORY_ID=TEMP.CATEGORYIDS AND TEMP.COMPUTERID='||:USERID     " + Environment.NewLine +
            "         || ' LEFT JOIN URL_SET_GRADE USG ON (UPPER(TEMP.URL) LIKE ''%'' || UPPER(SET_URL) || ''%'') '  " + Environment.NewLine +
            "         || ' GROUP BY GRADE, TEMP.URL ) J WHERE J.GRADE IN (4,5,6) AND J.ACTTIME>0 ORDER BY 3 DESC ';  " + Environment.NewLine +
            "                 " + Environment.NewLine +
            "       FOR EXECUTE STATEMENT (STRPRODUCTIVITY) INTO :GRADE,:URL,:ACTIVETIME  " + Environment.NewLine +
            "       DO  " + Environment.NewLine +
            "       BEGIN          " + Environment.NewLine +
            "           SUSPEND;  " + Environment.NewLine +
            "       END       " + Environment.NewLine +
            "       IF(GRADE =0 AND URL='' AND ACTIVETIME=0) THEN  " + Environment.NewLine +
            "       BEGIN     " + Environment.NewLine +
            "       SUSPEND;  " + Environment.NewLine +
            "       END       " + Environment.NewLine +
            "       END    " + Environment.NewLine +
            "      END; ";
            // Only the text is returned. Once created, the procedure reads whatever
            // TEMPEMPLOYEERPT holds when it runs, so its URL rows reflect the filters of the most
            // recent EMPLOYEE_PROD_USERMODE_BR run that wrote there.
            return (QRYSTR);
        }
    }

}
