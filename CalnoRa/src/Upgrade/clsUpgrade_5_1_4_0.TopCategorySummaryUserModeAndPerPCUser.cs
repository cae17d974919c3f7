/*
 * Builds the text of three Firebird stored procedures behind top-N category summaries. One
 * procedure fills the TEMPTOPNCATEGORY work table from URL_LOG_TABLE rows and splits each
 * multi-category row's times across its categories. The other two read that table back and return
 * the top N categories per computer or per user. Each method only concatenates a CREATE OR ALTER
 * PROCEDURE string with Environment.NewLine and returns it, without touching the database. At run
 * time the reporting procedures see whatever TEMPTOPNCATEGORY holds, and the user-mode procedure
 * empties and refills that table on every call, so it has to run before them.
 */
using System;	// Environment

namespace CalnoRa.Upgrade
{
  public partial class clsUpgrade_5_1_4_0
  {
    /// <summary>
    /// CREATE SP TOPN UTILIZED TIME USER SUMMARY
    /// </summary>
    /// <returns></returns>
    public string CREATE_SP_TOPN_CATEGORY_SUMMARY_USERMODE()
    {
      // Builds the user-mode filling procedure. After emptying TEMPTOPNCATEGORY, it assembles one
      // dynamic SELECT over GROUP_USER_VIEW_BR joined to URL_LOG_TABLE that keeps rows with a
      // non-empty CATEGORY_IDS and a positive ACTIVE_PERIOD. Non-empty day filters are OR-joined,
      // each in parentheses, Monday through Saturday and then Sunday, and the result is wrapped as
      // ' AND(...)'. With Monday 'A' and Friday 'B' this gives ' AND((A) OR (B))'. The exclude
      // test is added only when EXCLUDE_TABLE has rows and SETTINGS_TABLE enables it. The idle
      // test is added only when IDLE_TIME_STATUS is 1 and DISPLAY_IDLETIME_URLS is 0, and the
      // block test only when BLOCKED_STATUS is 1.
      string StrQuery= " CREATE OR ALTER PROCEDURE TOPN_CATEGORY_SUMMARY_USERMODE( STRCONDITION VARCHAR(31000), STRSUBCONDITION VARCHAR(23200), "+
                        Environment.NewLine + "   STRRANGE VARCHAR(2000), STRSUNDAY VARCHAR(1300), STRMONDAY VARCHAR(1300), STRTUESDAY VARCHAR(1300), STRWEDNESDAY VARCHAR(1300), "+
                        Environment.NewLine + "   STRTHURSDAY VARCHAR(1300),STRFRIDAY VARCHAR(1300), STRSATURDAY VARCHAR(1300), "+
                        Environment.NewLine + "   IDLE_TIME_STATUS SMALLINT, DISPLAY_IDLETIME_URLS SMALLINT,  IDLE_TIME INTEGER, OMIT_DATA SMALLINT, BLOCKED_STATUS SMALLINT) "+
                        Environment.NewLine + " AS "+
                        Environment.NewLine + " DECLARE VARIABLE URL_COUNT INTEGER; "+
					              Environment.NewLine + " DECLARE VARIABLE USERID INTEGER; "+
                        Environment.NewLine + " DECLARE VARIABLE STR VARCHAR(15000); "+
                        Environment.NewLine + " DECLARE VARIABLE STRPRODUCTIVITY VARCHAR(32000); "+
                        Environment.NewLine + " DECLARE VARIABLE STRPRODUCTIVITYA VARCHAR(20000); "+
                        Environment.NewLine + " DECLARE VARIABLE STRTIME VARCHAR(10000); "+
                        Environment.NewLine + " DECLARE VARIABLE STRURLTIMEOUT VARCHAR(1000); "+
                        Environment.NewLine + " DECLARE VARIABLE ENABLE_EXCLUDE_LST SMALLINT; "+
                        Environment.NewLine + " DECLARE VARIABLE STR_EXCLUDE VARCHAR(1000); "+
                        Environment.NewLine + " DECLARE VARIABLE PRODUCTIVITY VARCHAR(100); "+
                        Environment.NewLine + " DECLARE VARIABLE LASTPOS INTEGER; "+
                        Environment.NewLine + " DECLARE VARIABLE FETCHPOS INTEGER; "+
                        Environment.NewLine + " DECLARE VARIABLE LASTCAT VARCHAR(5); "+
                        Environment.NewLine + " DECLARE VARIABLE CNTR INTEGER; "+
                        Environment.NewLine + " DECLARE VARIABLE INTCNTR INTEGER; "+
                        Environment.NewLine + " DECLARE VARIABLE ACTPERIOD INTEGER; "+
                        Environment.NewLine + " DECLARE VARIABLE GROUPNAMEA VARCHAR(100); "+
                        Environment.NewLine + " DECLARE VARIABLE COMPUTERNAMEA VARCHAR(2); "+
                        Environment.NewLine + " DECLARE VARIABLE COMPUTERALIASA VARCHAR(2); "+
                        Environment.NewLine + " DECLARE VARIABLE USERNAMEA VARCHAR(300); "+
                        Environment.NewLine + " DECLARE VARIABLE COMPUTERIDA INTEGER; "+
                        Environment.NewLine + " DECLARE VARIABLE CATEGORYIDSA VARCHAR(100); "+
                        Environment.NewLine + " DECLARE VARIABLE ACTIVETIMEA INTEGER; "+
                        Environment.NewLine + " DECLARE VARIABLE CURRPOS INTEGER; "+
                        Environment.NewLine + " DECLARE VARIABLE REFCNT SMALLINT; "+
                        Environment.NewLine + " DECLARE VARIABLE DIFFCNT INTEGER; "+
                        Environment.NewLine + " DECLARE VARIABLE DIFFCNTA INTEGER; "+
                        Environment.NewLine + " DECLARE VARIABLE VISITEDTIMEA TIMESTAMP; "+
                        Environment.NewLine + " DECLARE VARIABLE SESSIONPERIOD BIGINT; "+
                        Environment.NewLine + " DECLARE VARIABLE SESSIONPERIODA BIGINT; "+
                        Environment.NewLine + " DECLARE VARIABLE BLOCKEDSTATUS VARCHAR(50); "+
                        Environment.NewLine + " BEGIN     "+
                        Environment.NewLine + "                                                                URL_COUNT = 0;     "+
                        Environment.NewLine + "                                                                ENABLE_EXCLUDE_LST = 0;     "+
                        Environment.NewLine + "                                                                STRTIME = '';     "+
                        Environment.NewLine + "                                                                STRURLTIMEOUT='';     "+
                        Environment.NewLine + "                                                                COMPUTERNAMEA='';     "+
                        Environment.NewLine + "                                                                COMPUTERALIASA='';     "+
                        Environment.NewLine + "                                                                CURRPOS=0;     "+
                        Environment.NewLine + "                                                                REFCNT=0;    "+
                        Environment.NewLine + "                                                                BLOCKEDSTATUS='';  "+
                        Environment.NewLine + "                                                                /*STR_PROD='';*/          "+
                        Environment.NewLine + "                                                                DELETE FROM TEMPTOPNCATEGORY;   "+
                        Environment.NewLine + "                                                                /* EXCLUDE LIST */     "+
                        Environment.NewLine + "                                                                SELECT COUNT(*) FROM EXCLUDE_TABLE INTO :URL_COUNT;     "+
                        Environment.NewLine + "                                                                SELECT ENABLE_EXCLUDE_LST FROM SETTINGS_TABLE INTO :ENABLE_EXCLUDE_LST;     "+
                        Environment.NewLine + "                                                                IF (ENABLE_EXCLUDE_LST = 0) THEN     "+
                        Environment.NewLine + "                                                                BEGIN     "+
                        Environment.NewLine + "                                                                     URL_COUNT = 0;     "+
                        Environment.NewLine + "                                                                END     "+
                        Environment.NewLine + "                                                                "+
                        Environment.NewLine + "                                                                STRTIME = IIF(STRMONDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRMONDAY || ')', STRTIME);     "+
                        Environment.NewLine + "                                                                STRTIME = IIF(STRTUESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTUESDAY || ')', STRTIME);     "+
                        Environment.NewLine + "                                                                STRTIME = IIF(STRWEDNESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRWEDNESDAY || ')', STRTIME);     "+
                        Environment.NewLine + "                                                                STRTIME = IIF(STRTHURSDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTHURSDAY || ')', STRTIME);     "+
                        Environment.NewLine + "                                                                STRTIME = IIF(STRFRIDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRFRIDAY || ')', STRTIME);     "+
                        Environment.NewLine + "                                                                STRTIME = IIF(STRSATURDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSATURDAY || ')', STRTIME);     "+
                        Environment.NewLine + "                                                                STRTIME = IIF(STRSUNDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSUNDAY || ')', STRTIME);     "+
                        Environment.NewLine + "                                                                     "+
                        Environment.NewLine + "                                                                IF(STRRANGE IS NULL OR CHARACTER_LENGTH(STRRANGE)<1) THEN     "+
                        Environment.NewLine + "                                                                BEGIN     "+
                        Environment.NewLine + "                                                                STRRANGE='';     "+
                        Environment.NewLine + "                                                                END     "+
                        Environment.NewLine + "                                                                     "+
                        Environment.NewLine + "                                                                 IF (STRTIME IS NULL OR CHARACTER_LENGTH(STRTIME)<1) THEN     "+
                        Environment.NewLine + "                                                                BEGIN     "+
                        Environment.NewLine + "                                                                     STRTIME='';     "+
                        Environment.NewLine + "                                                                END     "+
                        Environment.NewLine + "                                                                ELSE     "+
                        Environment.NewLine + "                                                                BEGIN     "+
                        Environment.NewLine + "                                                                     STRTIME=' AND(' || STRTIME || ')';          "+
                        Environment.NewLine + "                                                                END     "+
                        Environment.NewLine + "                                                                    "+
                        Environment.NewLine + "                                                                IF (URL_COUNT > 0) THEN     "+
                        Environment.NewLine + "                                                                BEGIN     "+
                        Environment.NewLine + "                                                                  STR_EXCLUDE = ' AND (SELECT COUNT(*) FROM EXCLUDE_TABLE WHERE UPPER(ULT.URL) LIKE ''%'' || UPPER(EXCLUDE_URL) || ''%'') = 0';     "+
                        Environment.NewLine + "                                                                END     "+
                        Environment.NewLine + "                                                                ELSE     "+
                        Environment.NewLine + "                                                                BEGIN     "+
                        Environment.NewLine + "                                                                STR_EXCLUDE='';     "+
                        Environment.NewLine + "                                                                END     "+
                        Environment.NewLine + "                                                                     "+
                        Environment.NewLine + "                                                               IF (IDLE_TIME_STATUS = 1) THEN     "+
                        Environment.NewLine + "                                                                BEGIN     "+
                        Environment.NewLine + "                                                                 IF(DISPLAY_IDLETIME_URLS = 0) THEN     "+
                        Environment.NewLine + "                                                                 BEGIN     "+
                        Environment.NewLine + "                                                                   STRURLTIMEOUT =  ' AND SESSION_PERIOD < ' || :IDLE_TIME;     "+
                        Environment.NewLine + "                                                                 END          "+
                        Environment.NewLine + "                                                                END    "+
                        Environment.NewLine + "                                                                 "+
                        Environment.NewLine + "                                                                IF(BLOCKED_STATUS=1) THEN "+
                        Environment.NewLine + "                                                                BEGIN "+
                        Environment.NewLine + "                                                                BLOCKEDSTATUS='AND ULT.BLOCK_STATUS=1';                                                                "+
                        Environment.NewLine + "                                                                END "+
                        Environment.NewLine + "                                                                "+
                        Environment.NewLine + "                                                                 STRPRODUCTIVITY = ' SELECT GV.GROUP_NAME, GV.USER_NAME, GV.USER_ID,ULT.CATEGORY_IDS,ULT.ACTIVE_PERIOD, '     "+
                        Environment.NewLine + "                                                                        || ' ULT.SESSION_PERIOD FROM GROUP_USER_VIEW_BR GV JOIN URL_LOG_TABLE ULT ON GV.COMPUTER_USER_ID= ULT.COMPUTER_USER_ID '     "+
                        Environment.NewLine + "                                                                        || ' AND CHARACTER_LENGTH(ULT.CATEGORY_IDS)>0 AND ULT.ACTIVE_PERIOD>0 '||:BLOCKEDSTATUS     "+
                        Environment.NewLine + "                                                                        || ' AND GV.COMPUTER_USER_ID IN ( SELECT COMPUTER_USER_ID FROM GROUP_USER_VIEW_BR GV  '|| :STRSUBCONDITION||') ' || :STRRANGE      "+
                        Environment.NewLine + "                                                                        || STRTIME|| STRURLTIMEOUT || STR_EXCLUDE || :STRCONDITION ;                   "+
                        Environment.NewLine + "                                                                                          "+
                        Environment.NewLine + "                                                                FOR EXECUTE STATEMENT (STRPRODUCTIVITY) INTO :GROUPNAMEA,:USERNAMEA,:COMPUTERIDA,:CATEGORYIDSA,:ACTIVETIMEA,:SESSIONPERIODA   "+
                        Environment.NewLine + "                                                                DO     "+
                        Environment.NewLine + "                                                                BEGIN      "+
                        Environment.NewLine + "                                                                 CNTR=0;           "+
                        Environment.NewLine + "                                                                 IF (POSITION(',',CATEGORYIDSA,1)>0) THEN           "+
                        Environment.NewLine + "                                                                 BEGIN    "+
                        Environment.NewLine + "                                                                  CATEGORYIDSA=CATEGORYIDSA || ',';             "+
                        Environment.NewLine + "                                                                  REFCNT=1;      "+
                        Environment.NewLine + "                                                                  LASTPOS=1;          "+
                        Environment.NewLine + "                                                                  WHILE (REFCNT>0) DO     "+
                        Environment.NewLine + "                                                                  BEGIN     "+
                        Environment.NewLine + "                                                                   IF (CNTR=0) THEN     "+
                        Environment.NewLine + "                                                                   BEGIN     "+
                        Environment.NewLine + "                                                                    FETCHPOS=LASTPOS;     "+
                        Environment.NewLine + "                                                                    CURRPOS=LASTPOS;     "+
                        Environment.NewLine + "                                                                   END     "+
                        Environment.NewLine + "                                                                   ELSE     "+
                        Environment.NewLine + "                                                                   BEGIN     "+
                        Environment.NewLine + "                                                                    FETCHPOS=LASTPOS+1;     "+
                        Environment.NewLine + "                                                                    CURRPOS=FETCHPOS;     "+
                        Environment.NewLine + "                                                                   END           "+
                        Environment.NewLine + "                                                                   LASTCAT=SUBSTRING(CATEGORYIDSA FROM FETCHPOS FOR POSITION(',',CATEGORYIDSA,CURRPOS)-FETCHPOS);     "+
                        Environment.NewLine + "                                                                  IF (POSITION(',',CATEGORYIDSA,FETCHPOS)<CHARACTER_LENGTH(CATEGORYIDSA)) THEN     "+
                        Environment.NewLine + "                                                                   BEGIN       "+
                        Environment.NewLine + "                                                                     REFCNT=1;     "+
                        Environment.NewLine + "                                                                   END             "+
                        Environment.NewLine + "                                                                   ELSE     "+
                        Environment.NewLine + "                                                                   BEGIN              "+
                        Environment.NewLine + "                                                                    REFCNT=0;     "+
                        Environment.NewLine + "                                                                   END         "+
                        Environment.NewLine + "                                                                   LASTPOS=POSITION(',',CATEGORYIDSA,FETCHPOS);     "+
                        Environment.NewLine + "                                                                   CNTR=CNTR+1;     "+
                        Environment.NewLine + "                                                                  END     "+
                        Environment.NewLine + "                                                                       "+
                        Environment.NewLine + "                                                                  INTCNTR=0;     "+
                        Environment.NewLine + "                                                                  LASTPOS=1;      "+
                        Environment.NewLine + "                                                                  FETCHPOS=0;     "+
                        Environment.NewLine + "                                                                  CURRPOS=0;     "+
                        Environment.NewLine + "                                                                  DIFFCNT=ACTIVETIMEA-((ACTIVETIMEA/CNTR)*CNTR);   "+
                        Environment.NewLine + "                                                                  DIFFCNTA=SESSIONPERIODA-((SESSIONPERIODA/CNTR)*CNTR);   "+
                        Environment.NewLine + "                                                                       "+
                        Environment.NewLine + "                                                                  WHILE (CNTR > INTCNTR) DO     "+
                        Environment.NewLine + "                                                                  BEGIN     "+
                        Environment.NewLine + "                                                                   IF((DIFFCNT-INTCNTR)>0) THEN     "+
                        Environment.NewLine + "                                                                   BEGIN     "+
                        Environment.NewLine + "                                                                     ACTPERIOD=(ACTIVETIMEA/CNTR)+1;               "+
                        Environment.NewLine + "                                                                   END     "+
                        Environment.NewLine + "                                                                   ELSE     "+
                        Environment.NewLine + "                                                                   BEGIN     "+
                        Environment.NewLine + "                                                                    ACTPERIOD=(ACTIVETIMEA/CNTR);              "+
                        Environment.NewLine + "                                                                   END    "+
                        Environment.NewLine + "                                                                    "+
                        Environment.NewLine + "                                                                   IF((DIFFCNTA-INTCNTR)>0) THEN     "+
                        Environment.NewLine + "                                                                   BEGIN     "+
                        Environment.NewLine + "                                                                     SESSIONPERIOD=(SESSIONPERIODA/CNTR)+1;               "+
                        Environment.NewLine + "                                                                   END     "+
                        Environment.NewLine + "                                                                   ELSE     "+
                        Environment.NewLine + "                                                                   BEGIN     "+
                        Environment.NewLine + "                                                                    SESSIONPERIOD=(SESSIONPERIODA/CNTR);              "+
                        Environment.NewLine + "                                                                   END   "+
                        Environment.NewLine + "                                                                            "+
                        Environment.NewLine + "                                                                   IF (INTCNTR=0) THEN     "+
                        Environment.NewLine + "                                                                    BEGIN     "+
                        Environment.NewLine + "                                                                    FETCHPOS=LASTPOS;     "+
                        Environment.NewLine + "                                                                    CURRPOS=LASTPOS;     "+
                        Environment.NewLine + "                                                                    END     "+
                        Environment.NewLine + "                                                                    ELSE     "+
                        Environment.NewLine + "                                                                    BEGIN     "+
                        Environment.NewLine + "                                                                    FETCHPOS=LASTPOS+1;     "+
                        Environment.NewLine + "                                                                    CURRPOS=FETCHPOS;     "+
                        Environment.NewLine + "                                                                    END                    "+
                        Environment.NewLine + "                                                                    LASTCAT=SUBSTRING(CATEGORYIDSA FROM FETCHPOS FOR POSITION(',',CATEGORYIDSA,CURRPOS)-FETCHPOS);           "+
                        Environment.NewLine + "                                                                    LASTPOS=POSITION(',',CATEGORYIDSA,FETCHPOS);     "+
                        Environment.NewLine + "                                                                    INSERT INTO TEMPTOPNCATEGORY (GROUPNAME,COMPUTERNAME,USERNAME,COMPUTERALIAS,COMPUTERID,CATEGORYIDS,ACTIVETIME,TOTALTIME) VALUES(:GROUPNAMEA,:COMPUTERNAMEA,:USERNAMEA,:COMPUTERALIASA,:COMPUTERIDA,:LASTCAT,:ACTPERIOD,:SESSIONPERIOD);     "+
                        Environment.NewLine + "                                                                    INTCNTR=INTCNTR+1;               "+
                        Environment.NewLine + "                                                                  END      "+
                        Environment.NewLine + "                                                                 END     "+
                        Environment.NewLine + "                                                                 ELSE     "+
                        Environment.NewLine + "                                                                 BEGIN     "+
                        Environment.NewLine + "                                                                 INSERT INTO TEMPTOPNCATEGORY (GROUPNAME,COMPUTERNAME,USERNAME,COMPUTERALIAS,COMPUTERID,CATEGORYIDS,ACTIVETIME,TOTALTIME) VALUES(:GROUPNAMEA,:COMPUTERNAMEA,:USERNAMEA,:COMPUTERALIASA,:COMPUTERIDA,:CATEGORYIDSA,:ACTIVETIMEA,:SESSIONPERIODA);          "+
                        Environment.NewLine + "                                                                 END        "+
                        Environment.NewLine + "                                                                   /*SUSPEND;*/     "+
                        Environment.NewLine + "                                                                END  "+
                        Environment.NewLine + "                                                                           "+
                        Environment.NewLine + "                                                             END; ";
      // For each fetched row, a CATEGORYIDSA that contains a comma gets a trailing comma. A first
      // scan counts its ids into CNTR, and a second scan inserts one row per id with an even share
      // of both times. The first DIFFCNT (or DIFFCNTA) ids get one extra unit, so the shares add
      // back to the original total. For example, '12,7' with active time 11 becomes '12,7,' and
      // CNTR becomes 2. Since 11/2 is 5 and DIFFCNT is 1, id 12 gets 6 and id 7 gets 5. A row
      // without a comma is inserted unchanged. COMPUTERID receives GV.USER_ID, and the procedure
      // returns no rows.
      return StrQuery;
    }
    
    /// <summary>
    /// CREATE SP TOPN CATEGORY PC SUMMARY
    /// </summary>
    /// <returns></returns>
    public string CREATE_SP_TOPN_CATEGORY_PC_SUMMARY()
    { 
      // Builds the per-computer report procedure. It returns rows through SUSPEND, so it is
      // queried with SELECT. It loops over distinct computer rows joined to URL_LOG_TABLE, and
      // DISTINCT covers all four selected columns, not only COMPUTER_ID. For each computer, the
      // inner query sums ACTIVETIME and TOTALTIME per category name where ET.COMPUTERID equals
      // that computer. It orders the sums by active time descending and keeps the FIRST TOPN. The
      // outer query then reorders those rows by column number SORTBY (1 name, 2 upper-case name, 3
      // active time, 4 total time) in SORTORDER. With TOPN 3, SORTBY 1 and 'ASC', the three
      // busiest categories come back in alphabetical order.
      string StrQuery = " CREATE OR ALTER PROCEDURE TOPN_CATEGORY_PC_SUMMARY( TOPN INTEGER, SORTBY SMALLINT, SORTORDER VARCHAR(5)) "+ 
                        Environment.NewLine + " RETURNS( COMPUTERGROUPNAME VARCHAR(100), COMPUTERALIAS VARCHAR(300), COMPUTERNAME VARCHAR(300), CATEGORYNAME VARCHAR(56), UPPERCATEGORYNAME VARCHAR(56), ACTIVETIME BIGINT, TOTALTIME BIGINT) "+
                        Environment.NewLine + " AS "+
                        Environment.NewLine + " DECLARE VARIABLE STR VARCHAR(15000); "+
                        Environment.NewLine + " DECLARE VARIABLE STRTOPNCATEGORY VARCHAR(15000); "+
                        Environment.NewLine + " DECLARE VARIABLE COMPUTERID INTEGER; "+
                        Environment.NewLine + " DECLARE VARIABLE COMPUTERUSERID INTEGER; "+
                        Environment.NewLine + " BEGIN    "+
                        Environment.NewLine + "           STR= 'SELECT DISTINCT(GV.COMPUTER_ID),GV.GROUP_NAME, GV.COMPUTER_NAME, GV.COMPUTER_ALIAS FROM GROUP_PC_VIEW_BR GV' "+
                        Environment.NewLine + "              || ' JOIN URL_LOG_TABLE ULT ON GV.COMPUTER_USER_ID=ULT.COMPUTER_USER_ID'; "+
                        Environment.NewLine + "               "+
                        Environment.NewLine + "              FOR EXECUTE STATEMENT(STR) INTO :COMPUTERID,:COMPUTERGROUPNAME,:COMPUTERNAME,:COMPUTERALIAS "+
                        Environment.NewLine + "               "+
                        Environment.NewLine + "              DO "+
                        Environment.NewLine + "              BEGIN "+
                        Environment.NewLine + "               "+
                        Environment.NewLine + "                  STRTOPNCATEGORY= 'SELECT G.CUSTOM_NAME, G.UPPERCATNAME, G.ACTTIME, G.SESSIONTIME FROM ( SELECT FIRST ' ||:TOPN|| ' CT.CUSTOM_NAME,UPPER(CT.CUSTOM_NAME) AS UPPERCATNAME,SUM(ET.ACTIVETIME) AS ACTTIME, ' " + 
                        Environment.NewLine + "                  || ' SUM(ET.TOTALTIME) AS SESSIONTIME FROM CATEGORY_TABLE CT JOIN TEMPTOPNCATEGORY ET ON CT.CATEGORY_ID=ET.CATEGORYIDS ' " + 
                        Environment.NewLine + "                  || ' AND ET.COMPUTERID= ' ||:COMPUTERID " +
                        Environment.NewLine + "                  || ' GROUP BY 1,2 ORDER BY 3 DESC ) G GROUP BY 1,2,3,4 ORDER BY ' ||:SORTBY ||' ' ||:SORTORDER; "+
                        Environment.NewLine + "                   "+
                        Environment.NewLine + "                  FOR EXECUTE STATEMENT(STRTOPNCATEGORY) INTO : CATEGORYNAME,:UPPERCATEGORYNAME,:ACTIVETIME, :TOTALTIME "+
                        Environment.NewLine + "                  DO "+
                        Environment.NewLine + "                  BEGIN "+
                        Environment.NewLine + "                  SUSPEND;                  "+
                        Environment.NewLine + "                  END "+
                        Environment.NewLine + "                          "+
                        Environment.NewLine + "              END "+
                        Environment.NewLine + "               "+
                        Environment.NewLine + "              END; ";
      // Only the procedure text is returned. TOPN, SORTBY and SORTORDER are spliced into the
      // dynamic statement when the procedure runs. A SORTBY outside 1 to 4, or a SORTORDER other
      // than ASC, DESC or empty, therefore makes that EXECUTE STATEMENT fail instead of being
      // ignored.
      return StrQuery;
    }
    
    /// <summary>
    /// CREATE SP TOPN CATEGORY USER SUMMARY
    /// </summary>
    /// <returns></returns>
    public string CREATE_SP_TOPN_CATEGORY_USER_SUMMARY()
    { 
      // Builds the per-user counterpart, which uses the same two-level top-N query but is driven
      // by distinct user rows from GROUP_USER_VIEW_BR instead of computers. It matches
      // ET.COMPUTERID against USER_ID, which lines up with the user-mode procedure above because
      // that procedure writes GV.USER_ID into the COMPUTERID column. Every returned row repeats
      // the driving row's group and user name beside one category name and its summed times. A
      // user row with at least TOPN matching categories yields TOPN rows, and one with no
      // TEMPTOPNCATEGORY rows yields none.
      string StrQuery = " CREATE OR ALTER PROCEDURE TOPN_CATEGORY_USER_SUMMARY(TOPN INTEGER, SORTBY SMALLINT, SORTORDER VARCHAR(5)) "+
                        Environment.NewLine + " RETURNS(USERGROUPNAME VARCHAR(100), USERNAME VARCHAR(300), CATEGORYNAME VARCHAR(56), UPPERCATEGORYNAME VARCHAR(56), ACTIVETIME BIGINT, TOTALTIME BIGINT) "+
                        Environment.NewLine + " AS "+
                        Environment.NewLine + " DECLARE VARIABLE STR VARCHAR(15000); "+
                        Environment.NewLine + " DECLARE VARIABLE STRTOPNCATEGORY VARCHAR(15000); "+
                        Environment.NewLine + " DECLARE VARIABLE USERID INTEGER; "+
                        Environment.NewLine + " DECLARE VARIABLE COMPUTERUSERID INTEGER; "+
                        Environment.NewLine + " BEGIN    "+
                        Environment.NewLine + "           STR= 'SELECT DISTINCT(GV.USER_ID),GV.GROUP_NAME, GV.USER_NAME FROM GROUP_USER_VIEW_BR GV' "+
                        Environment.NewLine + "              || ' JOIN URL_LOG_TABLE ULT ON GV.COMPUTER_USER_ID=ULT.COMPUTER_USER_ID'; "+
                        Environment.NewLine + "               "+
                        Environment.NewLine + "              FOR EXECUTE STATEMENT(STR) INTO :USERID,:USERGROUPNAME,:USERNAME "+
                        Environment.NewLine + "               "+
                        Environment.NewLine + "              DO "+
                        Environment.NewLine + "              BEGIN "+
                        Environment.NewLine + "               "+
                        Environment.NewLine + "                  STRTOPNCATEGORY= 'SELECT G.CUSTOM_NAME, G.UPPERCATNAME, G.ACTTIME, G.SESSIONTIME FROM ( SELECT FIRST ' ||:TOPN|| ' CT.CUSTOM_NAME,UPPER(CT.CUSTOM_NAME) AS UPPERCATNAME, SUM(ET.ACTIVETIME) AS ACTTIME, ' " + 
                        Environment.NewLine + "                  || ' SUM(ET.TOTALTIME) AS SESSIONTIME FROM CATEGORY_TABLE CT JOIN TEMPTOPNCATEGORY ET ON CT.CATEGORY_ID=ET.CATEGORYIDS ' " + 
                        Environment.NewLine + "                  || ' AND ET.COMPUTERID= ' ||:USERID " +
                        Environment.NewLine + "                  || ' GROUP BY 1,2 ORDER BY 3 DESC ) G GROUP BY 1,2,3,4 ORDER BY ' ||:SORTBY ||' ' ||:SORTORDER; "+
                        Environment.NewLine + "                   "+
                        Environment.NewLine + "                  FOR EXECUTE STATEMENT(STRTOPNCATEGORY) INTO : CATEGORYNAME,:UPPERCATEGORYNAME, :ACTIVETIME, :TOTALTIME "+
                        Environment.NewLine + "                  DO "+
                        Environment.NewLine + "                  BEGIN "+
                        Environment.NewLine + "                  SUSPEND;                  "+
                        Environment.NewLine + "                  END "+
                        Environment.NewLine + "                          "+
                        Environment.NewLine + "              END "+
                        Environment.NewLine + "               "+
                        Environment.NewLine + "              END; ";
      // Like the other builders, this returns the string without running it. Its body matches
      // TOPN_CATEGORY_PC_SUMMARY except for the driving query, the filter variable and the RETURNS
      // columns. The two procedures keep the same top-N behaviour only while their shared query
      // text is edited in both places.
      return StrQuery;
    }
  }
}
