/*
 * Builds Firebird PSQL schema scripts and returns each as a string joined with
 * System.Environment.NewLine; nothing here opens a connection or executes SQL. The two quota
 * procedures share INTERNET_TABLE rows keyed by OBJECT_ID and OBJECT_TYPE, where 0 is a group, 1 a
 * computer and 2 a user. They work together through TEMP_QUOTA_DATE: the remover stamps today's
 * date as it zeroes a quota, and the getter reads only quotas stamped today. The caller must run
 * the ALTER only where that procedure already exists, and each CREATE only where its name is still
 * free, because no script checks first.
 */
using System;

namespace CalnoRa
{
     public partial class clsUpgrade_4_2_0_0
    {
        /// <summary>
        /// Returns an ALTER PROCEDURE script for a selectable procedure that reports each user's
        /// most-hit domains. An outer dynamic query lists group name, user name and user id from
        /// GROUP_USER_VIEW_BR. For each user, a second query is built with that USERID embedded; it
        /// counts URL_LOG_TABLE rows per DOMAIN_URL and keeps the first TOPCOUNT groups. Each inner
        /// row is sent by SUSPEND with the current user's group and name, so 3 users and TOPCOUNT 5
        /// give at most 15 rows, and a user with no matching hits gives none. Both queries are
        /// strings run by EXECUTE STATEMENT, so GROUP_USER_VIEW_BR is resolved only when the
        /// procedure runs.
        /// </summary>
        public string DOMAIN_BYHITS_GET_USERMODE_BR()
        {
            // STRCONDITION1 is appended after the outer WHERE term, STRCONDITION2 after the log
            // join, and STRDATECONDITION after the user id, each verbatim. Each must therefore be
            // empty or start with a connector such as AND to keep the SQL valid. STRSORT follows
            // ORDER BY 2, the hit count, so an empty value sorts ascending. Each non-empty day
            // string is wrapped in brackets and OR-joined in Monday-to-Sunday order. For example,
            // with only STRMONDAY 'A' and STRFRIDAY 'B' set, STRTIME becomes (A) OR (B) and the
            // inner query gains AND((A) OR (B)). With all seven empty, no time filter is added.
            string strSQL = " ALTER PROCEDURE DOMAIN_BYHITS_GET_USERMODE_BR(  " + System.Environment.NewLine +
                        "   STRCONDITION1 VARCHAR(26000) CHARACTER SET NONE,  " + System.Environment.NewLine +
                        "   STRCONDITION2 VARCHAR(30000) CHARACTER SET NONE,  " + System.Environment.NewLine +
                        "   STRDATECONDITION VARCHAR(200) CHARACTER SET NONE,  " + System.Environment.NewLine +
                        "   TOPCOUNT INTEGER,  " + System.Environment.NewLine +
                        "   STRSORT VARCHAR(5) CHARACTER SET NONE,  " + System.Environment.NewLine +
                        "   STRSUNDAY VARCHAR(1300) CHARACTER SET NONE,  " + System.Environment.NewLine +
                        "   STRMONDAY VARCHAR(1300) CHARACTER SET NONE,  " + System.Environment.NewLine +
                        "   STRTUESDAY VARCHAR(1300) CHARACTER SET NONE,  " + System.Environment.NewLine +
                        "   STRWEDNESDAY VARCHAR(1300) CHARACTER SET NONE,  " + System.Environment.NewLine +
                        "   STRTHURSDAY VARCHAR(1300) CHARACTER SET NONE,  " + System.Environment.NewLine +
                        "   STRFRIDAY VARCHAR(1300) CHARACTER SET NONE,  " + System.Environment.NewLine +
                        "   STRSATURDAY VARCHAR(1300) CHARACTER SET NONE,  " + System.Environment.NewLine +
                        "   IDLE_TIME_STATUS SMALLINT,  " + System.Environment.NewLine +
                        "   DISPLAY_IDLETIME_URLS SMALLINT,  " + System.Environment.NewLine +
                        "   IDLE_TIME INTEGER)  " + System.Environment.NewLine +
                        " RETURNS(  " + System.Environment.NewLine +
                        "   USERGROUPNAME VARCHAR(100) CHARACTER SET NONE,  " + System.Environment.NewLine +
                        "   USERNAME VARCHAR(192) CHARACTER SET NONE,  " + System.Environment.NewLine +
                        "   DOMAINURL VARCHAR(257) CHARACTER SET NONE,  " + System.Environment.NewLine +
                        "   URLCOUNT INTEGER)  " + System.Environment.NewLine +
                        " AS  " + System.Environment.NewLine +
                        " DECLARE VARIABLE USERID INTEGER;  " + System.Environment.NewLine +
                        " DECLARE VARIABLE STR VARCHAR(32000);  " + System.Environment.NewLine +
                        " DECLARE VARIABLE STRHITS VARCHAR(32000);  " + System.Environment.NewLine +
                        " DECLARE VARIABLE STRTIME VARCHAR(10000);  " + System.Environment.NewLine +
                        " DECLARE VARIABLE ENABLE_EXCLUDE_LST SMALLINT;  " + System.Environment.NewLine +
                        " DECLARE VARIABLE URL_COUNT INTEGER;  " + System.Environment.NewLine +
                        " BEGIN  " + System.Environment.NewLine +
                        "      URL_COUNT = 0;  " + System.Environment.NewLine +
                        "      ENABLE_EXCLUDE_LST = 0;  " + System.Environment.NewLine +
                        "      STRTIME = '';  " + System.Environment.NewLine +
                        "   " + System.Environment.NewLine +
                        "      /* EXCLUDE LIST */  " + System.Environment.NewLine +
                        "      SELECT COUNT(*) FROM EXCLUDE_TABLE INTO :URL_COUNT;  " + System.Environment.NewLine +
                        "      SELECT ENABLE_EXCLUDE_LST FROM SETTINGS_TABLE INTO :ENABLE_EXCLUDE_LST;  " + System.Environment.NewLine +
                        "      IF (ENABLE_EXCLUDE_LST = 0) THEN  " + System.Environment.NewLine +
                        "      BEGIN  " + System.Environment.NewLine +
                        "           URL_COUNT = 0;  " + System.Environment.NewLine +
                        "      END  " + System.Environment.NewLine +
                        "   " + System.Environment.NewLine +
                        "      STRTIME = IIF(STRMONDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRMONDAY || ')', STRTIME);  " + System.Environment.NewLine +
                        "      STRTIME = IIF(STRTUESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTUESDAY || ')', STRTIME);  " + System.Environment.NewLine +
                        "      STRTIME = IIF(STRWEDNESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRWEDNESDAY || ')', STRTIME);  " + System.Environment.NewLine +
                        "      STRTIME = IIF(STRTHURSDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTHURSDAY || ')', STRTIME);  " + System.Environment.NewLine +
                        "      STRTIME = IIF(STRFRIDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRFRIDAY || ')', STRTIME);  " + System.Environment.NewLine +
                        "      STRTIME = IIF(STRSATURDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSATURDAY || ')', STRTIME);  " + System.Environment.NewLine +
                        "      STRTIME = IIF(STRSUNDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSUNDAY || ')', STRTIME);  " + System.Environment.NewLine +
                        "   " + System.Environment.NewLine +
                        "      /* USER CONDITION */  " + System.Environment.NewLine +
                        "     /* STR = 'SELECT GROUP_NAME, USER_NAME, USER_TABLE.USER_ID '  " + System.Environment.NewLine +
                        "            || 'FROM GROUP_TABLE GT, USER_TABLE, COMPUTER_TABLE, COMPUTER_USER_TABLE ULT WHERE '  " + System.Environment.NewLine +
                        "            || 'GT.GROUP_TYPE=1 AND GT.GROUP_ID = USER_TABLE.GROUP_ID AND COMPUTER_TABLE.COMPUTER_ID=ULT.COMPUTER_ID '  " + System.Environment.NewLine +
                        "            || 'AND ULT.USER_ID=USER_TABLE.USER_ID ' || :STRCONDITION1  " + System.Environment.NewLine +
                        "            || ' GROUP BY USER_NAME, GROUP_NAME, USER_ID ORDER BY 1';*/  " + System.Environment.NewLine +
                        "   " + System.Environment.NewLine +
                        "      /*STR = 'SELECT GROUP_NAME, USER_NAME, USER_TABLE.USER_ID '  " + System.Environment.NewLine +
                        "            || 'FROM GROUP_TABLE GT, USER_TABLE, COMPUTER_TABLE, COMPUTER_USER_TABLE ULT ,COMPUTER_FEATURES CF WHERE '  " + System.Environment.NewLine +
                        "            || 'GT.GROUP_TYPE=1 AND GT.GROUP_ID = USER_TABLE.GROUP_ID AND COMPUTER_TABLE.COMPUTER_ID=ULT.COMPUTER_ID AND CF.COMPUTER_ID= ULT.COMPUTER_ID  AND CF.EBR=1 '  " + System.Environment.NewLine +
                        "            || 'AND ULT.USER_ID=USER_TABLE.USER_ID ' || :STRCONDITION1  " + System.Environment.NewLine +
                        "            || ' GROUP BY USER_NAME, GROUP_NAME, USER_ID ORDER BY 1';*/  " + System.Environment.NewLine +
                        "   " + System.Environment.NewLine +
                        "        STR =   'SELECT GROUP_NAME, USER_NAME, USER_ID '  " + System.Environment.NewLine +
                        " \t\t || ' FROM GROUP_USER_VIEW_BR GV WHERE GV.COMPUTER_USER_ID >0  ' || :STRCONDITION1  " + System.Environment.NewLine +
                        "          || ' GROUP BY USER_NAME, GROUP_NAME, USER_ID ORDER BY 1';  " + System.Environment.NewLine +
                        "   " + System.Environment.NewLine +
                        "     FOR EXECUTE STATEMENT (STR) INTO  " + System.Environment.NewLine +
                        "     :USERGROUPNAME,  " + System.Environment.NewLine +
                        "     :USERNAME,  " + System.Environment.NewLine +
                        "     :USERID  " + System.Environment.NewLine +
                        "     DO  " + System.Environment.NewLine +
                        "     BEGIN  " + System.Environment.NewLine +
                        "   " + System.Environment.NewLine +
                        "    /* STRHITS = 'SELECT FIRST ' || TOPCOUNT || ' DOMAIN_URL, COUNT(*) AS URLCOUNT FROM GROUP_TABLE GT, COMPUTER_TABLE, URL_LOG_TABLE ULT, USER_TABLE,COMPUTER_USER_TABLE CUT '  " + System.Environment.NewLine +
                        "      || ' WHERE GT.GROUP_TYPE=1 AND ULT.COMPUTER_USER_ID=CUT.COMPUTER_USER_ID AND USER_TABLE.USER_ID=CUT.USER_ID AND COMPUTER_TABLE.COMPUTER_ID = CUT.COMPUTER_ID AND GT.GROUP_ID = USER_TABLE.GROUP_ID ' || :STRCONDITION2  " + System.Environment.NewLine +
                        "      || ' AND USER_TABLE.USER_ID = ' || :USERID || :STRDATECONDITION;*/  " + System.Environment.NewLine +
                        "   " + System.Environment.NewLine +
                        "   STRHITS = 'SELECT FIRST ' || TOPCOUNT || ' DOMAIN_URL, COUNT(*) AS URLCOUNT '  " + System.Environment.NewLine +
                        "      || ' FROM GROUP_USER_VIEW_BR GV, URL_LOG_TABLE ULT '  " + System.Environment.NewLine +
                        "      || ' WHERE ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID ' || :STRCONDITION2  " + System.Environment.NewLine +
                        "      || ' AND GV.USER_ID = ' || :USERID || :STRDATECONDITION;  " + System.Environment.NewLine +
                        "   " + System.Environment.NewLine +
                        "      IF (STRTIME <> '') THEN  " + System.Environment.NewLine +
                        "      BEGIN  " + System.Environment.NewLine +
                        "           STRHITS = STRHITS || ' AND(' || STRTIME || ')';  " + System.Environment.NewLine +
                        "      END  " + System.Environment.NewLine +
                        "   " + System.Environment.NewLine +
                        "      IF (URL_COUNT > 0) THEN  " + System.Environment.NewLine +
                        "      BEGIN  " + System.Environment.NewLine +
                        "          STRHITS = STRHITS || ' AND (SELECT COUNT(*) FROM EXCLUDE_TABLE WHERE UPPER(URL) LIKE ''%'' || UPPER(EXCLUDE_URL) || ''%'') = 0';  " + System.Environment.NewLine +
                        "      END  " + System.Environment.NewLine +
                        "   " + System.Environment.NewLine +
                        "      /* URL TIMEOUT */  " + System.Environment.NewLine +
                        "      IF (IDLE_TIME_STATUS = 1) THEN  " + System.Environment.NewLine +
                        "      BEGIN  " + System.Environment.NewLine +
                        "       IF(DISPLAY_IDLETIME_URLS = 0) THEN  " + System.Environment.NewLine +
                        "       BEGIN  " + System.Environment.NewLine +
                        "         STRHITS = STRHITS || ' AND SESSION_PERIOD < ' || :IDLE_TIME;  " + System.Environment.NewLine +
                        "       END  " + System.Environment.NewLine +
                        "      END  " + System.Environment.NewLine +
                        "   " + System.Environment.NewLine +
                        "      STRHITS = STRHITS || ' GROUP BY 1 ORDER BY 2 ' || :STRSORT;  " + System.Environment.NewLine +
                        "   " + System.Environment.NewLine +
                        "      FOR EXECUTE STATEMENT (STRHITS) INTO  " + System.Environment.NewLine +
                        "      :DOMAINURL,  " + System.Environment.NewLine +
                        "      :URLCOUNT  " + System.Environment.NewLine +
                        "      DO  " + System.Environment.NewLine +
                        "      BEGIN  " + System.Environment.NewLine +
                        "          SUSPEND;  " + System.Environment.NewLine +
                        "      END  " + System.Environment.NewLine +
                        "   " + System.Environment.NewLine +
                        "     END  " + System.Environment.NewLine +
                        " END;";
            // In the returned script, URL_COUNT is the number of EXCLUDE_TABLE rows, forced to 0
            // when SETTINGS_TABLE has ENABLE_EXCLUDE_LST 0. Only a positive count adds the
            // exclusion subquery, which drops a log row whose upper-cased URL contains any
            // upper-cased EXCLUDE_URL. The doubled quotes inside that literal become single quotes
            // in the dynamic SQL, so the pattern there reads '%' || UPPER(EXCLUDE_URL) || '%'. The
            // session filter is added only when IDLE_TIME_STATUS is 1 and DISPLAY_IDLETIME_URLS is
            // 0. With IDLE_TIME 300, the inner query gains AND SESSION_PERIOD < 300 and keeps only
            // rows below that value.
            return strSQL;
        }

     
       /// <summary>
       /// Returns a CREATE PROCEDURE script that yields today's temporary quota for a group,
       /// computer or user. OBJECT_ID 0 means the group itself: OBJECT_TYPE is forced to 0 and the
       /// row for GROUP_ID is read. For OBJECT_TYPE 1, the computer's own row is used when
       /// COMPUTER_TABLE has ENABLE_COMPUTER_SETTINGS 1. Otherwise OBJECT_ID is replaced by the
       /// computer's GROUP_ID, OBJECT_TYPE becomes 0, and the group row is read. OBJECT_TYPE 2 does
       /// the same through USER_TABLE and ENABLE_USER_SETTINGS. The GROUP_ID argument is read only
       /// when OBJECT_ID is 0, so for members the group comes from their own table row.
       /// </summary>
       public string QUOTA_GET_TEMP_QUOTA_BC()
        {
            // Every lookup presets TEMP_QUOTA to 0, because a singleton SELECT that finds no row
            // leaves the variable unchanged. A missing row, or one stamped with another date,
            // therefore reads as 0. Whenever the result is 0, the script also sets TEMP_QUOTA to 0
            // on that object's INTERNET_TABLE rows whatever their date, so a stale quota is
            // cleared on first read. For example, a computer row holding 50 dated yesterday is not
            // matched, the output is 0, and the stored 50 becomes 0. A row holding 50 dated today
            // is returned as 50 and left unchanged.
            string strSQL = " CREATE PROCEDURE QUOTA_GET_TEMP_QUOTA_BC(  " +System.Environment.NewLine +
                        "   OBJECT_ID INTEGER,  " +System.Environment.NewLine +
                        "   GROUP_ID INTEGER,  " +System.Environment.NewLine +
                        "   OBJECT_TYPE SMALLINT)  " +System.Environment.NewLine +
                        " RETURNS(  " +System.Environment.NewLine +
                        "   TEMP_QUOTA INTEGER)  " +System.Environment.NewLine +
                        " AS  " +System.Environment.NewLine +
                        " DECLARE VARIABLE INTGROUP INTEGER;  " +System.Environment.NewLine +
                        " DECLARE VARIABLE SETTINGS SMALLINT;  " +System.Environment.NewLine +
                        " BEGIN  " +System.Environment.NewLine +
                        "  IF(OBJECT_ID=0)THEN  " +System.Environment.NewLine +
                        "      /* FOR THE GROUP ITS OWN SETTINGS*/  " +System.Environment.NewLine +
                        "    BEGIN  " +System.Environment.NewLine +
                        "        OBJECT_TYPE=0;  " +System.Environment.NewLine +
                        "        TEMP_QUOTA=0;  " +System.Environment.NewLine +
                        "        SELECT TEMP_QUOTA FROM INTERNET_TABLE WHERE  " +System.Environment.NewLine +
                        "        OBJECT_ID = :GROUP_ID  " +System.Environment.NewLine +
                        "        AND OBJECT_TYPE=:OBJECT_TYPE AND TEMP_QUOTA_DATE=CURRENT_DATE INTO :TEMP_QUOTA ;  " +System.Environment.NewLine +
                        "        IF( TEMP_QUOTA=0) THEN  " +System.Environment.NewLine +
                        "        BEGIN  " +System.Environment.NewLine +
                        "          UPDATE INTERNET_TABLE SET TEMP_QUOTA=0 WHERE  OBJECT_ID = :GROUP_ID AND OBJECT_TYPE=:OBJECT_TYPE;  " +System.Environment.NewLine +
                        "        END  " +System.Environment.NewLine +
                        "    END  " +System.Environment.NewLine +
                        "    ELSE  " +System.Environment.NewLine +
                        "    BEGIN  " +System.Environment.NewLine +
                        "    IF (OBJECT_TYPE=1) THEN  " +System.Environment.NewLine +
                        "          /* COMPUTER MODE */  " +System.Environment.NewLine +
                        "        BEGIN  " +System.Environment.NewLine +
                        "          SELECT ENABLE_COMPUTER_SETTINGS FROM COMPUTER_TABLE WHERE COMPUTER_ID=:OBJECT_ID INTO :SETTINGS;  " +System.Environment.NewLine +
                        "          IF(SETTINGS=1) THEN  " +System.Environment.NewLine +
                        "            BEGIN  " +System.Environment.NewLine +
                        "             TEMP_QUOTA=0;  " +System.Environment.NewLine +
                        "            SELECT TEMP_QUOTA FROM INTERNET_TABLE WHERE  " +System.Environment.NewLine +
                        "            OBJECT_ID = :OBJECT_ID  " +System.Environment.NewLine +
                        "            AND OBJECT_TYPE=:OBJECT_TYPE AND TEMP_QUOTA_DATE=CURRENT_DATE INTO :TEMP_QUOTA ;  " +System.Environment.NewLine +
                        "            IF( TEMP_QUOTA=0) THEN  " +System.Environment.NewLine +
                        "            BEGIN  " +System.Environment.NewLine +
                        "             UPDATE INTERNET_TABLE SET TEMP_QUOTA=0 WHERE  OBJECT_ID = :OBJECT_ID AND OBJECT_TYPE=:OBJECT_TYPE;  " +System.Environment.NewLine +
                        "            END  " +System.Environment.NewLine +
                        "            END  " +System.Environment.NewLine +
                        "            ELSE  " +System.Environment.NewLine +
                        "            /* SELECTS GROUPS SETTINGS FOR COMPUTER */  " +System.Environment.NewLine +
                        "            BEGIN  " +System.Environment.NewLine +
                        "             SELECT GROUP_ID FROM COMPUTER_TABLE WHERE COMPUTER_ID=:OBJECT_ID INTO OBJECT_ID;  " +System.Environment.NewLine +
                        "             OBJECT_TYPE=0;  " +System.Environment.NewLine +
                        "             TEMP_QUOTA=0;  " +System.Environment.NewLine +
                        "             SELECT TEMP_QUOTA FROM INTERNET_TABLE WHERE  " +System.Environment.NewLine +
                        "             OBJECT_ID = :OBJECT_ID  " +System.Environment.NewLine +
                        "             AND OBJECT_TYPE=:OBJECT_TYPE AND TEMP_QUOTA_DATE=CURRENT_DATE INTO :TEMP_QUOTA ;  " +System.Environment.NewLine +
                        "             IF( TEMP_QUOTA=0) THEN  " +System.Environment.NewLine +
                        "             BEGIN  " +System.Environment.NewLine +
                        "              UPDATE INTERNET_TABLE SET TEMP_QUOTA=0 WHERE  OBJECT_ID = :OBJECT_ID AND OBJECT_TYPE=:OBJECT_TYPE;  " +System.Environment.NewLine +
                        "             END  " +System.Environment.NewLine +
                        "         END  " +System.Environment.NewLine +
                        "     END  " +System.Environment.NewLine +
                        "      ELSE IF (OBJECT_TYPE=2) THEN  " +System.Environment.NewLine +
                        "       /* USER MODE */  " +System.Environment.NewLine +
                        "      BEGIN  " +System.Environment.NewLine +
                        "          SELECT ENABLE_USER_SETTINGS FROM USER_TABLE WHERE USER_ID=:OBJECT_ID INTO :SETTINGS;  " +System.Environment.NewLine +
                        "          IF(SETTINGS=1) THEN  " +System.Environment.NewLine +
                        "            BEGIN  " +System.Environment.NewLine +
                        "             TEMP_QUOTA=0;  " +System.Environment.NewLine +
                        "             SELECT TEMP_QUOTA FROM INTERNET_TABLE WHERE  " +System.Environment.NewLine +
                        "             OBJECT_ID = :OBJECT_ID  " +System.Environment.NewLine +
                        "             AND OBJECT_TYPE=:OBJECT_TYPE AND TEMP_QUOTA_DATE=CURRENT_DATE INTO :TEMP_QUOTA ;  " +System.Environment.NewLine +
                        "             IF( TEMP_QUOTA=0) THEN  " +System.Environment.NewLine +
                        "             BEGIN  " +System.Environment.NewLine +
                        "              UPDATE INTERNET_TABLE SET TEMP_QUOTA=0 WHERE  OBJECT_ID = :OBJECT_ID AND OBJECT_TYPE=:OBJECT_TYPE;  " +System.Environment.NewLine +
                        "             END  " +System.Environment.NewLine +
                        "            END  " +System.Environment.NewLine +
                        "          ELSE  " +System.Environment.NewLine +
                        "            /* SELECTS GROUPS SETTINGS FOR COMPUTER */  " +System.Environment.NewLine +
                        "            BEGIN  " +System.Environment.NewLine +
                        "             SELECT GROUP_ID FROM USER_TABLE WHERE USER_ID=:OBJECT_ID INTO OBJECT_ID;  " +System.Environment.NewLine +
                        "             OBJECT_TYPE=0;  " +System.Environment.NewLine +
                        "             TEMP_QUOTA=0;  " +System.Environment.NewLine +
                        "             SELECT TEMP_QUOTA FROM INTERNET_TABLE WHERE  " +System.Environment.NewLine +
                        "             OBJECT_ID = :OBJECT_ID  " +System.Environment.NewLine +
                        "             AND OBJECT_TYPE=:OBJECT_TYPE AND TEMP_QUOTA_DATE=CURRENT_DATE INTO :TEMP_QUOTA ;  " +System.Environment.NewLine +
                        "             IF( TEMP_QUOTA=0) THEN  " +System.Environment.NewLine +
                        "             BEGIN  " +System.Environment.NewLine +
                        "              UPDATE INTERNET_TABLE SET TEMP_QUOTA=0 WHERE  OBJECT_ID = :OBJECT_ID AND OBJECT_TYPE=:OBJECT_TYPE;  " +System.Environment.NewLine +
                        "             END  " +System.Environment.NewLine +
                        "           END  " +System.Environment.NewLine +
                        "       END  " +System.Environment.NewLine +
                        " END  " +System.Environment.NewLine +
                        "   SUSPEND;  " +System.Environment.NewLine +
                        " END;";
            // The script ends with one SUSPEND after all branches, so selecting from the procedure
            // returns one row. With a non-zero OBJECT_ID and an OBJECT_TYPE other than 1 or 2, no
            // branch runs and TEMP_QUOTA is never assigned before that row is sent. Although
            // callers use it to read, the procedure also writes to INTERNET_TABLE. It therefore
            // needs a transaction that permits updates, and the zeroing of stale quotas is kept
            // only when that transaction commits.
            return strSQL;

           } 
       
       /// <summary>
       /// Returns a CREATE PROCEDURE script that clears a temporary quota and changes which level's
       /// settings are in force. OBJECT_ID 0 targets the group GROUP_ID: its INTERNET_TABLE row for
       /// the given OBJECT_TYPE is zeroed and dated today, and group settings are enabled. MODE
       /// then chooses whether the group's computers (0) or users (1) have their own settings
       /// disabled and their quotas zeroed. Any other OBJECT_ID targets one computer or user.
       /// Because every zeroed row is stamped with CURRENT_DATE, QUOTA_GET_TEMP_QUOTA_BC finds a
       /// row dated today holding 0 and returns 0 for it for the rest of the day.
       /// </summary>
       public string QUOTA_REMOVE_TEMP_QUOTA_BC()
        {

            // In the group branch, MODE 0 first clears ENABLE_COMPUTER_SETTINGS for every computer
            // whose GROUP_ID matches. It then loops over those computers and zeroes each
            // INTERNET_TABLE row with OBJECT_TYPE 1. MODE 1 does the same through USER_TABLE,
            // ENABLE_USER_SETTINGS and OBJECT_TYPE 2, so PC_USER_ID holds a computer id or a user
            // id depending on the mode. Any other MODE still zeroes the group row and enables
            // group settings but leaves members untouched. Rows are only updated, never inserted.
            // After MODE 0, the getter falls back for those computers to the group row, which was
            // just zeroed and dated today.
            string strSQL = " CREATE PROCEDURE QUOTA_REMOVE_TEMP_QUOTA_BC(  " +System.Environment.NewLine +
                        "   GROUP_ID INTEGER,  " +System.Environment.NewLine +
                        "   OBJECT_ID INTEGER,  " +System.Environment.NewLine +
                        "   OBJECT_TYPE SMALLINT,  " +System.Environment.NewLine +
                        "   MODE SMALLINT)  " +System.Environment.NewLine +
                        " AS  " +System.Environment.NewLine +
                        " DECLARE VARIABLE INTGROUP INTEGER;  " +System.Environment.NewLine +
                        " DECLARE VARIABLE PC_USER_ID INTEGER;  " +System.Environment.NewLine +
                        " BEGIN  " +System.Environment.NewLine +
                        "   " +System.Environment.NewLine +
                        "   " +System.Environment.NewLine +
                        " IF (OBJECT_ID=0) THEN  " +System.Environment.NewLine +
                        " BEGIN  " +System.Environment.NewLine +
                        "  UPDATE INTERNET_TABLE  " +System.Environment.NewLine +
                        "      SET  " +System.Environment.NewLine +
                        "      TEMP_QUOTA=0,  " +System.Environment.NewLine +
                        "      TEMP_QUOTA_DATE=CURRENT_DATE  " +System.Environment.NewLine +
                        "      WHERE  " +System.Environment.NewLine +
                        "      OBJECT_ID = :GROUP_ID AND OBJECT_TYPE=:OBJECT_TYPE;  " +System.Environment.NewLine +
                        "   " +System.Environment.NewLine +
                        "      UPDATE GROUP_TABLE SET ENABLE_GROUP_SETTINGS=1 WHERE GROUP_ID=:GROUP_ID;  " +System.Environment.NewLine +
                        "   " +System.Environment.NewLine +
                        "      IF(MODE=0) THEN  " +System.Environment.NewLine +
                        "      /*PC MODE*/  " +System.Environment.NewLine +
                        "         BEGIN  " +System.Environment.NewLine +
                        "          UPDATE COMPUTER_TABLE SET  ENABLE_COMPUTER_SETTINGS = 0  " +System.Environment.NewLine +
                        "          WHERE (GROUP_ID = :GROUP_ID);  " +System.Environment.NewLine +
                        "          /*Update all Computers with these values*/  " +System.Environment.NewLine +
                        "          FOR SELECT COMPUTER_ID  " +System.Environment.NewLine +
                        "          FROM COMPUTER_TABLE  " +System.Environment.NewLine +
                        "          WHERE GROUP_ID = :GROUP_ID  " +System.Environment.NewLine +
                        "          INTO :PC_USER_ID  " +System.Environment.NewLine +
                        "          DO  " +System.Environment.NewLine +
                        "          BEGIN  " +System.Environment.NewLine +
                        "           UPDATE INTERNET_TABLE  " +System.Environment.NewLine +
                        "           SET  " +System.Environment.NewLine +
                        "           TEMP_QUOTA=0,  " +System.Environment.NewLine +
                        "           TEMP_QUOTA_DATE=CURRENT_DATE  " +System.Environment.NewLine +
                        "           WHERE  " +System.Environment.NewLine +
                        "           OBJECT_ID = :PC_USER_ID AND OBJECT_TYPE=1;  " +System.Environment.NewLine +
                        "             " +System.Environment.NewLine +
                        "          END  " +System.Environment.NewLine +
                        "        END  " +System.Environment.NewLine +
                        "      ELSE IF (MODE=1) THEN  " +System.Environment.NewLine +
                        "      /*USER MODE*/  " + System.Environment.NewLine +
                        "        BEGIN  " +System.Environment.NewLine +
                        "         UPDATE USER_TABLE SET  ENABLE_USER_SETTINGS = 0  " +System.Environment.NewLine +
                        "         WHERE (GROUP_ID = :GROUP_ID);  " +System.Environment.NewLine +
                        "          /*Update all Users with these values*/  " +System.Environment.NewLine +
                        "          FOR SELECT USER_ID  " + System.Environment.NewLine +
                        "          FROM USER_TABLE  " +System.Environment.NewLine +
                        "          WHERE GROUP_ID = :GROUP_ID  " +System.Environment.NewLine +
                        "          INTO :PC_USER_ID  " +System.Environment.NewLine +
                        "          DO  " +System.Environment.NewLine +
                        "          BEGIN  " +System.Environment.NewLine +
                        "           UPDATE INTERNET_TABLE  " +System.Environment.NewLine +
                        "           SET  " +System.Environment.NewLine +
                        "           TEMP_QUOTA=0,  " +System.Environment.NewLine +
                        "           TEMP_QUOTA_DATE=CURRENT_DATE  " +System.Environment.NewLine +
                        "           WHERE  " +System.Environment.NewLine +
                        "           OBJECT_ID = :PC_USER_ID AND OBJECT_TYPE=2;  " +System.Environment.NewLine +
                        "            " +System.Environment.NewLine +
                        "          END  " +System.Environment.NewLine +
                        "        END  " +System.Environment.NewLine +
                        " END  " +System.Environment.NewLine +
                        " ELSE  " +System.Environment.NewLine +
                        " BEGIN  " +System.Environment.NewLine +
                        "        UPDATE INTERNET_TABLE  " +System.Environment.NewLine +
                        "        SET  " +System.Environment.NewLine +
                        "        TEMP_QUOTA=0,  " +System.Environment.NewLine +
                        "        TEMP_QUOTA_DATE=CURRENT_DATE  " +System.Environment.NewLine +
                        "        WHERE  " +System.Environment.NewLine +
                        "        OBJECT_ID=:OBJECT_ID AND OBJECT_TYPE=:OBJECT_TYPE;  " +System.Environment.NewLine +
                        "     /* UPDATE GROUP_TABLE SET ENABLE_GROUP_SETTINGS=1 WHERE GROUP_ID=:OBJECT_ID;*/  " +System.Environment.NewLine +
                        "   " +System.Environment.NewLine +
                        "       IF(OBJECT_TYPE=1) THEN  " +System.Environment.NewLine +
                        "         BEGIN  " +System.Environment.NewLine +
                        "          INTGROUP=0;  " +System.Environment.NewLine +
                        "          SELECT GROUP_ID FROM COMPUTER_TABLE WHERE COMPUTER_ID = :OBJECT_ID INTO :INTGROUP;  " +System.Environment.NewLine +
                        "          IF (INTGROUP IS NOT NULL ) THEN  " +System.Environment.NewLine +
                        "          BEGIN  " +System.Environment.NewLine +
                        "           UPDATE GROUP_TABLE SET ENABLE_GROUP_SETTINGS=0 WHERE GROUP_ID = :INTGROUP;  " +System.Environment.NewLine +
                        "   " +System.Environment.NewLine +
                        "           UPDATE COMPUTER_TABLE SET  ENABLE_COMPUTER_SETTINGS = 1  " +System.Environment.NewLine +
                        "           WHERE (GROUP_ID = :INTGROUP);  " +System.Environment.NewLine +
                        "          END  " +System.Environment.NewLine +
                        "        END  " +System.Environment.NewLine +
                        "        ELSE IF (OBJECT_TYPE=2) THEN  " +System.Environment.NewLine +
                        "        BEGIN  " +System.Environment.NewLine +
                        "          INTGROUP=0;  " +System.Environment.NewLine +
                        "          SELECT GROUP_ID FROM USER_TABLE WHERE USER_ID= :OBJECT_ID INTO :INTGROUP;  " +System.Environment.NewLine +
                        "          IF (INTGROUP IS NOT NULL ) THEN  " +System.Environment.NewLine +
                        "          BEGIN  " +System.Environment.NewLine +
                        "           UPDATE GROUP_TABLE SET ENABLE_GROUP_SETTINGS=0 WHERE GROUP_ID = :INTGROUP;  " +System.Environment.NewLine +
                        "   " +System.Environment.NewLine +
                        "           UPDATE USER_TABLE SET  ENABLE_USER_SETTINGS = 1  " +System.Environment.NewLine +
                        "           WHERE (GROUP_ID = :INTGROUP);  " +System.Environment.NewLine +
                        "          END  " +System.Environment.NewLine +
                        "         END  " +System.Environment.NewLine +
                        " END  " +System.Environment.NewLine +
                        " SUSPEND;  " +System.Environment.NewLine +
                        " END;";
            // In the single-member branch, the member's own INTERNET_TABLE row is zeroed and dated
            // today before any flags change. OBJECT_TYPE 1 then looks up the computer's group and
            // OBJECT_TYPE 2 the user's. That group's ENABLE_GROUP_SETTINGS is cleared, and the
            // own-settings flag is set on every computer or user of the group, not only the one
            // passed in. The getter then reads that member's own row and returns 0 for today. An
            // OBJECT_TYPE other than 1 or 2 only zeroes the matching INTERNET_TABLE rows. The
            // closing SUSPEND runs after either branch.
            return strSQL;


           }

       /// <summary>
       /// Returns a CREATE TRIGGER script that removes USB_FILE_TABLE rows tied to a deleted
       /// DEVICE_LOG_TABLE row, matching on DEVICE_APR_ID. It fires after each delete at position
       /// 0. It runs inside the deleting transaction, so rolling back that delete also restores the
       /// removed USB_FILE_TABLE rows. Unlike the procedures, it takes no arguments and is never
       /// called directly; the server runs it whenever DEVICE_LOG_TABLE rows are deleted.
       /// </summary>
       public string USB_FILE_TABLE_REMOVE_APR_ID()
       {
           // OLD holds the values of the row just deleted. The count guards the DELETE, so it runs
           // only when at least one USB_FILE_TABLE row shares the id. A NULL OLD.DEVICE_APR_ID
           // matches nothing under =, gives a count of 0 and deletes nothing. Because an AFTER
           // DELETE trigger runs once per deleted row, deleting 10 log rows that share one id runs
           // the body 10 times, and only the first run finds rows to delete. Another remaining
           // DEVICE_LOG_TABLE row with the same DEVICE_APR_ID does not stop the delete.
           string strSQL=" CREATE TRIGGER USB_FILE_TABLE_REMOVE_APR_ID FOR DEVICE_LOG_TABLE  " + System.Environment.NewLine +
                       " ACTIVE AFTER DELETE  " + System.Environment.NewLine +
                       " POSITION 0  " + System.Environment.NewLine +
                       " AS  " + System.Environment.NewLine +
                       " DECLARE VARIABLE ID_COUNT INTEGER;  " + System.Environment.NewLine +
                       " BEGIN  " + System.Environment.NewLine +
                       "   /* Trigger body */  " + System.Environment.NewLine +
                       "   SELECT COUNT(DEVICE_APR_ID) FROM USB_FILE_TABLE WHERE DEVICE_APR_ID=OLD.DEVICE_APR_ID  INTO :ID_COUNT;  " + System.Environment.NewLine +
                       "   IF(ID_COUNT > 0) THEN  " + System.Environment.NewLine +
                       "   BEGIN  " + System.Environment.NewLine +
                       "   DELETE FROM USB_FILE_TABLE WHERE DEVICE_APR_ID=OLD.DEVICE_APR_ID;  " + System.Environment.NewLine +
                       "   END  " + System.Environment.NewLine +
                       " END;";
           // Like the other scripts, this text holds inner semicolons and no SET TERM lines. It
           // therefore has to reach the server as one statement rather than through a tool that
           // splits text at each semicolon.
           return strSQL;


       }

    }
}
