/*
 * Supplies, as a C# string, the Firebird DDL that creates or replaces the EMPLOYEE_PROD_PCMODE_BR
 * stored procedure for this upgrade. The method only returns the text and runs nothing, so a
 * caller must execute it against the database. The procedure selects URL log rows for the chosen
 * computers and splits each row's active time across its categories into the work table
 * TEMPEMPLOYEERPT. It then returns graded rows read back from that table. The work table is
 * emptied at the start of every call, so its contents reflect only the latest run.
 */
using CalnoRa;
using FirebirdSql.Data.FirebirdClient;
using System.ServiceProcess;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using Microsoft.VisualBasic;

namespace CalnoRa.Upgrade
{
    public partial class clsUpgrade_5_1_2_0
    {
        #region MethodCreation
        /// <summary>
        /// Returns a fixed verbatim literal, so every call yields the same text, and CREATE OR
        /// ALTER lets the script run again to replace the stored procedure. STRSUBCONDITION,
        /// STRRANGE and STRCONDITION are concatenated unchanged into the dynamic SELECT, so callers
        /// must pass ready SQL fragments with their own leading keywords, or empty strings. The
        /// closing query joins the work table to CATEGORY_RPT_TABLE by category id. It prefers a
        /// positive SET_GRADE from a URL_SET_GRADE substring match over CUSTOM_GRADE and sorts by
        /// group, computer name and alias. A URL that matches several SET_URL patterns yields one
        /// row per match.
        /// </summary>
        public string SP_CREATE_EMPLOYEE_PROD_PCMODE_BR()
        {
            // Day fragments are ORed in Monday-to-Sunday order and wrapped once, so Monday X and
            // Friday Y give ' AND((X) OR (Y))'. The exclude filter is added only when the setting
            // is nonzero and EXCLUDE_TABLE has rows. The idle cap is added only when
            // IDLE_TIME_STATUS is 1 and DISPLAY_IDLETIME_URLS is 0. A row whose CATEGORY_IDS holds
            // a comma has its categories counted in one pass, then is inserted once per category.
            // ACTIVE_PERIOD is split by integer division, and the remainder is spread over the
            // first categories: 10 over '3,7,9' gives 4, 3, 3, keeping the total.
            return @" CREATE OR ALTER PROCEDURE EMPLOYEE_PROD_PCMODE_BR( 
   STRCONDITION VARCHAR(31000), 
   STRSUBCONDITION VARCHAR(23200), 
   STRRANGE VARCHAR(2000), 
   STRSUNDAY VARCHAR(1300), 
   STRMONDAY VARCHAR(1300), 
   STRTUESDAY VARCHAR(1300), 
   STRWEDNESDAY VARCHAR(1300), 
   STRTHURSDAY VARCHAR(1300), 
   STRFRIDAY VARCHAR(1300), 
   STRSATURDAY VARCHAR(1300), 
   IDLE_TIME_STATUS SMALLINT, 
   DISPLAY_IDLETIME_URLS SMALLINT, 
   IDLE_TIME INTEGER, 
   OMIT_DATA SMALLINT) 
 RETURNS( 
   COMPUTERGROUPNAME VARCHAR(100), 
   COMPUTERNAME VARCHAR(63), 
   COMPUTERALIAS VARCHAR(63), 
   CUSTOMGRADE SMALLINT, 
   ACTIVETIME INTEGER) 
 AS 
 DECLARE VARIABLE URL_COUNT INTEGER; 
 DECLARE VARIABLE USERNAMEA VARCHAR(63); 
 DECLARE VARIABLE USERID INTEGER; 
 DECLARE VARIABLE STR VARCHAR(15000); 
 DECLARE VARIABLE STRPRODUCTIVITY VARCHAR(32000); 
 DECLARE VARIABLE STRPRODUCTIVITYA VARCHAR(20000); 
 DECLARE VARIABLE STRTIME VARCHAR(10000); 
 DECLARE VARIABLE STRURLTIMEOUT VARCHAR(1000); 
 DECLARE VARIABLE ENABLE_EXCLUDE_LST SMALLINT; 
 DECLARE VARIABLE STR_EXCLUDE VARCHAR(1000); 
 DECLARE VARIABLE PRODUCTIVITY VARCHAR(100); 
 DECLARE VARIABLE LASTPOS INTEGER; 
 DECLARE VARIABLE FETCHPOS INTEGER; 
 DECLARE VARIABLE LASTCAT VARCHAR(5); 
 DECLARE VARIABLE CNTR INTEGER; 
 DECLARE VARIABLE INTCNTR INTEGER; 
 DECLARE VARIABLE ACTPERIOD INTEGER; 
 DECLARE VARIABLE GROUPNAMEA VARCHAR(100); 
 DECLARE VARIABLE COMPUTERNAMEA VARCHAR(63); 
 DECLARE VARIABLE COMPUTERALIASA VARCHAR(63); 
 DECLARE VARIABLE COMPUTERIDA INTEGER; 
 DECLARE VARIABLE URLA VARCHAR(256); 
 DECLARE VARIABLE CATEGORYIDSA VARCHAR(100); 
 DECLARE VARIABLE ACTIVETIMEA INTEGER; 
 DECLARE VARIABLE CURRPOS INTEGER; 
 DECLARE VARIABLE REFCNT SMALLINT; 
 DECLARE VARIABLE DIFFCNT INTEGER; 
 DECLARE VARIABLE VISITEDTIMEA TIMESTAMP; 
 BEGIN   
                                   URL_COUNT = 0;   
                                   ENABLE_EXCLUDE_LST = 0;   
                                   STRTIME = '';   
                                   STRURLTIMEOUT='';   
                                   USERNAMEA='';   
                                   CURRPOS=0;   
                                   REFCNT=0;   
                                   /*STR_PROD='';*/        
                                   DELETE FROM TEMPEMPLOYEERPT;   
                                   /* EXCLUDE LIST */   
                                   SELECT COUNT(*) FROM EXCLUDE_TABLE INTO :URL_COUNT;   
                                   SELECT ENABLE_EXCLUDE_LST FROM SETTINGS_TABLE INTO :ENABLE_EXCLUDE_LST;   
                                   IF (ENABLE_EXCLUDE_LST = 0) THEN   
                                   BEGIN   
                                        URL_COUNT = 0;   
                                   END   
                                 
                                   STRTIME = IIF(STRMONDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRMONDAY || ')', STRTIME);   
                                   STRTIME = IIF(STRTUESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTUESDAY || ')', STRTIME);   
                                   STRTIME = IIF(STRWEDNESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRWEDNESDAY || ')', STRTIME);   
                                   STRTIME = IIF(STRTHURSDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTHURSDAY || ')', STRTIME);   
                                   STRTIME = IIF(STRFRIDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRFRIDAY || ')', STRTIME);   
                                   STRTIME = IIF(STRSATURDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSATURDAY || ')', STRTIME);   
                                   STRTIME = IIF(STRSUNDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSUNDAY || ')', STRTIME);   
                                      
                                   IF(STRRANGE IS NULL OR CHARACTER_LENGTH(STRRANGE)<1) THEN   
                                   BEGIN   
                                   STRRANGE='';   
                                   END   
                                      
                                    IF (STRTIME IS NULL OR CHARACTER_LENGTH(STRTIME)<1) THEN   
                                   BEGIN   
                                        STRTIME='';   
                                   END   
                                   ELSE   
                                   BEGIN   
                                        STRTIME=' AND(' || STRTIME || ')';        
                                   END   
                                     
                                   IF (URL_COUNT > 0) THEN   
                                   BEGIN   
                                     STR_EXCLUDE = ' AND (SELECT COUNT(*) FROM EXCLUDE_TABLE WHERE UPPER(ULT.URL) LIKE ''%'' || UPPER(EXCLUDE_URL) || ''%'') = 0';   
                                   END   
                                   ELSE   
                                   BEGIN   
                                   STR_EXCLUDE='';   
                                   END   
                                      
                                  IF (IDLE_TIME_STATUS = 1) THEN   
                                   BEGIN   
                                    IF(DISPLAY_IDLETIME_URLS = 0) THEN   
                                    BEGIN   
                                      STRURLTIMEOUT =  ' AND SESSION_PERIOD < ' || :IDLE_TIME;   
                                    END        
                                   END   
                                 
                                    STRPRODUCTIVITY = ' SELECT GV.GROUP_NAME, GV.COMPUTER_NAME, GV.USER_NAME, GV.COMPUTER_ALIAS,GV.COMPUTER_ID,ULT.DOMAIN_URL,ULT.CATEGORY_IDS,'   
                                           || ' ULT.ACTIVE_PERIOD, ULT.VISITED_TIME FROM GROUP_PC_VIEW_BR GV JOIN URL_LOG_TABLE ULT ON GV.COMPUTER_USER_ID= ULT.COMPUTER_USER_ID '   
                                           || ' AND CHARACTER_LENGTH(ULT.CATEGORY_IDS)>0 AND ULT.ACTIVE_PERIOD>0'   
                                           || ' AND GV.COMPUTER_USER_ID IN ( SELECT COMPUTER_USER_ID FROM GROUP_PC_VIEW_BR GV  '|| :STRSUBCONDITION||') ' || :STRRANGE    
                                           || STRTIME|| STRURLTIMEOUT || STR_EXCLUDE || :STRCONDITION ;                 
                                                           
                                   FOR EXECUTE STATEMENT (STRPRODUCTIVITY) INTO :GROUPNAMEA,:COMPUTERNAMEA,:USERNAMEA,:COMPUTERALIASA,:COMPUTERIDA,:URLA,:CATEGORYIDSA,:ACTIVETIMEA,:VISITEDTIMEA   
                                   DO   
                                   BEGIN    
                                    CNTR=0;         
                                    IF (POSITION(',',CATEGORYIDSA,1)>0) THEN         
                                    BEGIN   
                                     CATEGORYIDSA=CATEGORYIDSA || ',';          
                                     REFCNT=1;    
                                     LASTPOS=1;        
                                     WHILE (REFCNT>0) DO   
                                     BEGIN   
                                      IF (CNTR=0) THEN   
                                      BEGIN   
                                       FETCHPOS=LASTPOS;   
                                       CURRPOS=LASTPOS;   
                                      END   
                                      ELSE   
                                      BEGIN   
                                       FETCHPOS=LASTPOS+1;   
                                       CURRPOS=FETCHPOS;   
                                      END         
                                      LASTCAT=SUBSTRING(CATEGORYIDSA FROM FETCHPOS FOR POSITION(',',CATEGORYIDSA,CURRPOS)-FETCHPOS);   
                                     IF (POSITION(',',CATEGORYIDSA,FETCHPOS)<CHARACTER_LENGTH(CATEGORYIDSA)) THEN   
                                      BEGIN     
                                        REFCNT=1;   
                                      END           
                                      ELSE   
                                      BEGIN            
                                       REFCNT=0;   
                                      END       
                                      LASTPOS=POSITION(',',CATEGORYIDSA,FETCHPOS);   
                                      CNTR=CNTR+1;   
                                     END   
                                        
                                     INTCNTR=0;   
                                     LASTPOS=1;    
                                     FETCHPOS=0;   
                                     CURRPOS=0;   
                                     DIFFCNT=ACTIVETIMEA-((ACTIVETIMEA/CNTR)*CNTR);   
                                        
                                     WHILE (CNTR > INTCNTR) DO   
                                     BEGIN   
                                      IF((DIFFCNT-INTCNTR)>0) THEN   
                                      BEGIN            
                                       ACTPERIOD=(ACTIVETIMEA/CNTR)+1;          
                                      END     
                                      ELSE   
                                      BEGIN   
                                      ACTPERIOD=(ACTIVETIMEA/CNTR);   
                                      END        
                                      IF (INTCNTR=0) THEN   
                                       BEGIN   
                                       FETCHPOS=LASTPOS;   
                                       CURRPOS=LASTPOS;   
                                       END   
                                       ELSE   
                                       BEGIN   
                                       FETCHPOS=LASTPOS+1;   
                                       CURRPOS=FETCHPOS;   
                                       END                  
                                       LASTCAT=SUBSTRING(CATEGORYIDSA FROM FETCHPOS FOR POSITION(',',CATEGORYIDSA,CURRPOS)-FETCHPOS);         
                                       LASTPOS=POSITION(',',CATEGORYIDSA,FETCHPOS);   
                                       INSERT INTO TEMPEMPLOYEERPT (GROUPNAME,COMPUTERNAME,USERNAME,COMPUTERALIAS,COMPUTERID,URL,CATEGORYIDS,ACTIVETIME,VISITEDTIME) VALUES(:GROUPNAMEA,:COMPUTERNAMEA,:USERNAMEA,:COMPUTERALIASA,:COMPUTERIDA,:URLA,:LASTCAT,:ACTPERIOD,:VISITEDTIMEA);   
                                       INTCNTR=INTCNTR+1;             
                                     END    
                                    END   
                                    ELSE   
                                    BEGIN   
                                    INSERT INTO TEMPEMPLOYEERPT (GROUPNAME,COMPUTERNAME,USERNAME,COMPUTERALIAS,COMPUTERID,URL,CATEGORYIDS,ACTIVETIME,VISITEDTIME) VALUES(:GROUPNAMEA,:COMPUTERNAMEA,:USERNAMEA,:COMPUTERALIASA,:COMPUTERIDA,:URLA,:CATEGORYIDSA,:ACTIVETIMEA,:VISITEDTIMEA);        
                                    END      
                                      /*SUSPEND;*/   
                                   END   
                                      
                                    STRPRODUCTIVITYA = ' SELECT TEMP.GROUPNAME, TEMP.COMPUTERNAME, TEMP.COMPUTERALIAS, CASE WHEN USG.SET_GRADE >0 THEN USG.SET_GRADE ELSE CRT.CUSTOM_GRADE END AS GRADE, TEMP.ACTIVETIME'   
                                     || ' FROM TEMPEMPLOYEERPT TEMP JOIN CATEGORY_RPT_TABLE CRT ON CRT.CATEGORY_ID=TEMP.CATEGORYIDS  '   
                                     || ' LEFT JOIN URL_SET_GRADE USG ON (UPPER(TEMP.URL) LIKE ''%'' || UPPER(SET_URL) || ''%'') ORDER BY 1,2,3 ASC ';   
                                              
                                        FOR EXECUTE STATEMENT (STRPRODUCTIVITYA) INTO :COMPUTERGROUPNAME,:COMPUTERNAME,:COMPUTERALIAS,:CUSTOMGRADE,:ACTIVETIME    
                                        DO     
                                         BEGIN     
                                         SUSPEND;     
                                        END             
                                END; ";
        } 
        #endregion MethodCreation
    }
}
