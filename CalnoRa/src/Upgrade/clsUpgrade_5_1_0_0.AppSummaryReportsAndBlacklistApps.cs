/*
 * Builds, as plain strings, the Firebird DDL scripts for the 5.1 database upgrade. The scripts
 * cover two selectable procedures that assemble and run a dynamic application-usage summary per
 * computer or per user, a procedure returning the first and last logged date, a view merging the
 * archived and current application logs, and a procedure listing a group's blocked executables.
 * Each method only returns its script, so running the scripts and choosing their order is up to
 * the caller. The date-range procedure names APP_LOG_TABLE_VIEW in static PSQL, so the view script
 * has to be applied before that procedure is created; the summary procedures reach the view only
 * through EXECUTE STATEMENT, so Firebird resolves it only when they run.
 */
using FirebirdSql.Data.FirebirdClient;
using System;
using System.Windows.Forms;

namespace CalnoRa.Upgrade
{
    /// <summary>
    ///  This class handles the database version upgrades
    /// </summary>
    /// <see cref="clsDatabase_Base"/>
    /// <see cref="clsDatabase_2_9_0_0"/>
    /// <see cref="clsDatabase_2_8_0_0"/>

    public partial class clsUpgrade_5_1_0_0
    {
        
        //AT-TASK  5.1 Changes

        public string ALTER_SP_APP_SUMMARY_GET_PC_BR()
        {
 // The generated procedure picks its log source from IDLE_TIME_STATUS: 2 reads APP_LOG_TABLE_CURR,
 // 3 reads APP_LOG_TABLE, and any other value reads the merged APP_LOG_TABLE_VIEW, always aliased
 // ALTV. APP_COUNT holds the EX_APP_TABLE row count but is reset to 0 when ENABLE_APP_EXCLUDE_LIST
 // in SETTINGS_TABLE is 0, so exclusion applies only when the list is both enabled and non-empty.
 // Each non-empty day fragment is wrapped in parentheses and ORed onto STRTIME from Monday through
 // Sunday. For example, Monday 'X' and Friday 'Y' give '(X) OR (Y)', and all-empty days leave
 // STRTIME empty.
 string strSQL = 
" CREATE OR ALTER PROCEDURE APP_SUMMARY_GET_PC_BR( STRCONDITION VARCHAR(31000), STRSUBCONDITION VARCHAR(23200), STRRANGE VARCHAR(2000), INTSORT INTEGER, STRSORT VARCHAR(5), " + Environment.NewLine + 
"   STRSUNDAY VARCHAR(1300), STRMONDAY VARCHAR(1300), STRTUESDAY VARCHAR(1300), STRWEDNESDAY VARCHAR(1300), STRTHURSDAY VARCHAR(1300), STRFRIDAY VARCHAR(1300), " + Environment.NewLine + 
"   STRSATURDAY VARCHAR(1300), IDLE_TIME_STATUS SMALLINT, DISPLAY_IDLETIME_URLS SMALLINT, IDLE_TIME INTEGER, OMIT_DATA SMALLINT) " + Environment.NewLine + 
" RETURNS( COMPUTERGROUPID INTEGER, COMPUTERGROUPNAME VARCHAR(100), COMPUTERNAME VARCHAR(63), APPLNAME VARCHAR(1000), CAPPLDESC VARCHAR(1000), APPLDESC VARCHAR(1000), " + Environment.NewLine + 
"   COMPUTER_ALIAS VARCHAR(63), ACTIVEPERIOD BIGINT) " + Environment.NewLine + 
" AS " + Environment.NewLine + 
" DECLARE VARIABLE APP_COUNT INTEGER; " + Environment.NewLine + 
" DECLARE VARIABLE STR VARCHAR(32000); " + Environment.NewLine + 
" DECLARE VARIABLE STRTIME VARCHAR(10000); " + Environment.NewLine + 
" DECLARE VARIABLE STRURLTIMEOUT VARCHAR(1000); " + Environment.NewLine + 
" DECLARE VARIABLE ENABLE_EXCLUDE_LST SMALLINT; " + Environment.NewLine + 
" DECLARE VARIABLE STR_EXCLUDE VARCHAR(1000); " + Environment.NewLine + 
" DECLARE VARIABLE REPORTPERIOD VARCHAR(200); " + Environment.NewLine + 
" BEGIN  " + Environment.NewLine + 
"       APP_COUNT = 0;  " + Environment.NewLine + 
"       ENABLE_EXCLUDE_LST = 0;  " + Environment.NewLine + 
"       STRTIME = '';  " + Environment.NewLine + 
"       STRURLTIMEOUT='';  " + Environment.NewLine + 
"       STR_EXCLUDE='';  " + Environment.NewLine + 
"       REPORTPERIOD='APP_LOG_TABLE_VIEW ALTV'; " + Environment.NewLine + 
"        " + Environment.NewLine + 
"       /*REPORTING PERIOD CHECK*/ " + Environment.NewLine + 
"        " + Environment.NewLine + 
"       IF(IDLE_TIME_STATUS=2) THEN  /*TODAY*/ " + Environment.NewLine + 
"       BEGIN " + Environment.NewLine + 
"       REPORTPERIOD='APP_LOG_TABLE_CURR ALTV'; " + Environment.NewLine + 
"       END " + Environment.NewLine + 
"       ELSE IF(IDLE_TIME_STATUS=3) THEN /*YESTERDAY*/ " + Environment.NewLine + 
"       BEGIN " + Environment.NewLine + 
"       REPORTPERIOD='APP_LOG_TABLE ALTV'; " + Environment.NewLine + 
"       END  " + Environment.NewLine + 
"       " +Environment.NewLine + 
"       /* EXCLUDE LIST */  " + Environment.NewLine + 
"         " + Environment.NewLine + 
"       SELECT COUNT(*) FROM EX_APP_TABLE INTO :APP_COUNT;  " + Environment.NewLine + 
"       SELECT ENABLE_APP_EXCLUDE_LIST FROM SETTINGS_TABLE INTO :ENABLE_EXCLUDE_LST;  " + Environment.NewLine + 
"       IF (ENABLE_EXCLUDE_LST = 0) THEN  " + Environment.NewLine + 
"       BEGIN  " + Environment.NewLine + 
"            APP_COUNT = 0;  " + Environment.NewLine + 
"       END  " + Environment.NewLine + 
"           " + Environment.NewLine + 
"       STRTIME = IIF(STRMONDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRMONDAY || ')', STRTIME);  " + Environment.NewLine + 
"       STRTIME = IIF(STRTUESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTUESDAY || ')', STRTIME);  " + Environment.NewLine + 
"       STRTIME = IIF(STRWEDNESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRWEDNESDAY || ')', STRTIME);  " + Environment.NewLine + 
"       STRTIME = IIF(STRTHURSDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTHURSDAY || ')', STRTIME);  " + Environment.NewLine + 
"       STRTIME = IIF(STRFRIDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRFRIDAY || ')', STRTIME);  " + Environment.NewLine + 
"       STRTIME = IIF(STRSATURDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSATURDAY || ')', STRTIME);  " + Environment.NewLine + 
"       STRTIME = IIF(STRSUNDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSUNDAY || ')', STRTIME);  " + Environment.NewLine + 
"    " + Environment.NewLine + 
"         IF(OMIT_DATA=0) THEN  " + Environment.NewLine +
"         BEGIN  " + Environment.NewLine +
"         /* DO NOT OMIT USERS WITH NO DATA*/  " + Environment.NewLine +
"           IF (APP_COUNT > 0) THEN  " + Environment.NewLine + 
"           BEGIN  " + Environment.NewLine + 
"               STR_EXCLUDE= ' AND (SELECT COUNT(*) FROM EX_APP_TABLE WHERE UPPER(ALTV.APP_NAME) LIKE ''%'' || UPPER(EX_APP_NAME) || ''%'') = 0';  " + Environment.NewLine + 
"           END  " + Environment.NewLine + 
"       \t    /* IF (IDLE_TIME_STATUS = 1) THEN  " + Environment.NewLine + 
"           BEGIN  " + Environment.NewLine + 
"              IF(DISPLAY_IDLETIME_URLS = 0) THEN  " + Environment.NewLine + 
"              BEGIN  " + Environment.NewLine + 
"                STRURLTIMEOUT = ' AND SESSION_PERIOD < ' || :IDLE_TIME;  " + Environment.NewLine + 
"              END  " + Environment.NewLine + 
"           END*/  " + Environment.NewLine + 
"           IF (STRTIME <> '') THEN  " + Environment.NewLine + 
"           BEGIN  " + Environment.NewLine + 
"              IF(STRURLTIMEOUT ='') THEN  " + Environment.NewLine + 
"              BEGIN  " + Environment.NewLine + 
"               STR = 'SELECT GV.GROUP_ID,GV.GROUP_NAME,GV.COMPUTER_NAME,ALTV.APP_NAME,UPPER(ALTV.APP_DESC)AS CAPPLDESC,ALTV.APP_DESC,GV.COMPUTER_ALIAS,SUM(ALTV.ACTIVE_PERIOD) AS ACTIVEPERIOD '  " + Environment.NewLine + 
"                 || 'FROM GROUP_PC_VIEW_BR GV LEFT JOIN '|| REPORTPERIOD ||' '  " + Environment.NewLine + 
"                 || 'ON ALTV.COMP_USER_ID=GV.COMPUTER_USER_ID '  " + Environment.NewLine + 
"                 || 'AND ALTV.BLOCKED_STATUS <> 1 '  " + Environment.NewLine + 
"                 /*|| 'AND (GV.COMPUTER_USER_ID IN ('|| :STRCUID ||')'*/  " + Environment.NewLine + 
"                 || 'AND ( GV.COMPUTER_USER_ID IN ( SELECT COMPUTER_USER_ID FROM  GROUP_PC_VIEW_BR GV  '|| :STRSUBCONDITION ||') '  " + Environment.NewLine + 
"                 || :STRRANGE ||' AND( '|| :STRTIME ||')' || :STRURLTIMEOUT || STR_EXCLUDE || ' ) '  " + Environment.NewLine + 
"                 || :STRCONDITION;  " + Environment.NewLine + 
"                   " + Environment.NewLine + 
"                /*STR = STR || ' OR(' || STRTIME || ')';*/  " + Environment.NewLine + 
"              END  " + Environment.NewLine + 
"           END  " + Environment.NewLine + 
"           ELSE  " + Environment.NewLine + 
"           BEGIN  " + Environment.NewLine + 
"              IF(STRURLTIMEOUT ='') THEN  " + Environment.NewLine + 
"              BEGIN  " + Environment.NewLine + 
"               STR = 'SELECT GV.GROUP_ID,GV.GROUP_NAME, GV.COMPUTER_NAME,ALTV.APP_NAME,UPPER(ALTV.APP_DESC)AS CAPPLDESC,ALTV.APP_DESC,GV.COMPUTER_ALIAS,SUM(ALTV.ACTIVE_PERIOD) AS ACTIVEPERIOD '  " + Environment.NewLine + 
"                 || 'FROM GROUP_PC_VIEW_BR GV LEFT JOIN '|| REPORTPERIOD ||' '  " + Environment.NewLine + 
"                 || 'ON ALTV.COMP_USER_ID=GV.COMPUTER_USER_ID '  " + Environment.NewLine + 
"                 || 'AND ALTV.BLOCKED_STATUS <> 1 '  " + Environment.NewLine + 
"                /* || 'AND (GV.COMPUTER_USER_ID IN ('|| :STRCUID ||')'*/  " + Environment.NewLine + 
"                 || 'AND ( GV.COMPUTER_USER_ID IN ( SELECT COMPUTER_USER_ID FROM  GROUP_PC_VIEW_BR GV  '|| :STRSUBCONDITION ||') '  " + Environment.NewLine + 
"                 || :STRRANGE || :STRURLTIMEOUT ||') '  " + Environment.NewLine + 
"                 || STR_EXCLUDE || :STRCONDITION;  " + Environment.NewLine + 
"              END  " + Environment.NewLine + 
"           END  " + Environment.NewLine + 
"       \t  /* URL TIMEOUT */  " + Environment.NewLine + 
"           /*IF (IDLE_TIME_STATUS = 1) THEN  " + Environment.NewLine + 
"           BEGIN  " + Environment.NewLine + 
"            IF(DISPLAY_IDLETIME_URLS = 0) THEN  " + Environment.NewLine + 
"            BEGIN  " + Environment.NewLine + 
"              STR = STR || ' AND SESSION_PERIOD < ' || :IDLE_TIME;  " + Environment.NewLine + 
"              STR = STR || ' OR SESSION_PERIOD < ' || :IDLE_TIME;  " + Environment.NewLine + 
"            END  " + Environment.NewLine + 
"           END*/  " + Environment.NewLine + 
"             " + Environment.NewLine + 
"         END  " + Environment.NewLine + 
"         ELSE IF(OMIT_DATA=1) THEN  " + Environment.NewLine + 
"         BEGIN  " + Environment.NewLine + 
"         /*OMIT USERS WITH NO DATA*/  " + Environment.NewLine + 
"              STR = 'SELECT GV.GROUP_ID,GV.GROUP_NAME, GV.COMPUTER_NAME,ALTV.APP_NAME,UPPER(ALTV.APP_DESC)AS CAPPLDESC,ALTV.APP_DESC,GV.COMPUTER_ALIAS,SUM(ALTV.ACTIVE_PERIOD) AS ACTIVEPERIOD '  " + Environment.NewLine + 
"               || 'FROM GROUP_PC_VIEW_BR GV , '|| REPORTPERIOD ||' '  " + Environment.NewLine + 
"               || 'WHERE ALTV.COMP_USER_ID=GV.COMPUTER_USER_ID '  " + Environment.NewLine + 
"               || 'AND ALTV.BLOCKED_STATUS <> 1 '  " + Environment.NewLine + 
"               || :STRCONDITION;  " + Environment.NewLine + 
"                 " + Environment.NewLine + 
"              IF (STRTIME <> '') THEN  " + Environment.NewLine + 
"               BEGIN  " + Environment.NewLine + 
"                    STR = STR || ' AND(' || STRTIME || ')';  " + Environment.NewLine + 
"               END  " + Environment.NewLine + 
"    " + Environment.NewLine + 
"               IF (APP_COUNT > 0) THEN  " + Environment.NewLine + 
"               BEGIN  " + Environment.NewLine + 
"                   STR = STR || ' AND (SELECT COUNT(*) FROM EX_APP_TABLE WHERE UPPER(ALTV.APP_NAME) LIKE ''%'' || UPPER(EX_APP_NAME) || ''%'') = 0';  " + Environment.NewLine + 
"               END  " + Environment.NewLine + 
"    " + Environment.NewLine + 
"                /* URL TIMEOUT */  " + Environment.NewLine + 
"               /*IF (IDLE_TIME_STATUS = 1) THEN  " + Environment.NewLine + 
"               BEGIN  " + Environment.NewLine + 
"                IF(DISPLAY_IDLETIME_URLS = 0) THEN  " + Environment.NewLine + 
"                BEGIN  " + Environment.NewLine + 
"                  STR = STR || ' AND SESSION_PERIOD < ' || :IDLE_TIME;  " + Environment.NewLine + 
"                END  " + Environment.NewLine + 
"               END*/  " + Environment.NewLine + 
"         END  " + Environment.NewLine + 
"       " + Environment.NewLine +
"      STR = STR || ' GROUP BY GV.GROUP_ID,GV.GROUP_NAME,GV.COMPUTER_NAME,ALTV.APP_NAME,CAPPLDESC,ALTV.APP_DESC,GV.COMPUTER_ALIAS ORDER BY 3, ' || :INTSORT || ' ' || :STRSORT;  " + Environment.NewLine + 
"    " + Environment.NewLine + 
"      FOR EXECUTE STATEMENT (STR) INTO :COMPUTERGROUPID,:COMPUTERGROUPNAME,:COMPUTERNAME,:APPLNAME,:CAPPLDESC,:APPLDESC,:COMPUTER_ALIAS,:ACTIVEPERIOD  " + Environment.NewLine + 
"      DO  " + Environment.NewLine + 
"      BEGIN  " + Environment.NewLine + 
"        SUSPEND;  " + Environment.NewLine + 
"      END  " + Environment.NewLine + 
"  END; ";
// With OMIT_DATA 0, the script LEFT JOINs the log to GROUP_PC_VIEW_BR and puts the subcondition,
// range, day and exclusion filters in the ON clause, so the join itself drops no computer rows.
// With OMIT_DATA 1, it inner-joins and adds the day filter and exclusion after STRCONDITION, so
// only computers with matching log rows remain; only these two values build a query. The exclusion
// drops a row when any EX_APP_NAME occurs case-insensitively inside APP_NAME, so 'game' removes
// 'MyGame.exe'. Rows are sorted by column 3 (COMPUTERNAME), then by the INTSORT column in STRSORT
// order; INTSORT 8 with 'DESC' ranks ACTIVEPERIOD highest first.
return strSQL;
        }


        

    /// <summary>
    /// Builds the per-user counterpart of ALTER_SP_APP_SUMMARY_GET_PC_BR. It takes the same sixteen
    /// parameters and applies the same log-source, day and exclusion logic, but it joins
    /// GROUP_USER_VIEW_BR and returns USER_NAME instead of the computer name and alias. The result
    /// has seven columns instead of eight, so ORDER BY 3 sorts by USERNAME, and ACTIVEPERIOD is
    /// reached with INTSORT 7 rather than 8.
    /// </summary>
    public string ALTER_SP_APP_SUMMARY_GET_USER_BR()
    {
       // In both summary scripts, STRCONDITION, STRSUBCONDITION and STRRANGE are pasted into the
       // statement verbatim, so each must be a SQL fragment that fits its spot. STRSUBCONDITION
       // follows 'FROM GROUP_USER_VIEW_BR GV' inside the IN subquery, and STRRANGE follows that
       // subquery's closing parenthesis. STRURLTIMEOUT never receives anything but its initial
       // empty string, so it adds nothing, and IDLE_TIME_STATUS only chooses the log source. When
       // STRTIME is empty, the exclusion fragment lands after the parenthesised ON group instead
       // of inside it, still ahead of STRCONDITION.
       string strSQL = 
" CREATE OR ALTER PROCEDURE APP_SUMMARY_GET_USER_BR( STRCONDITION VARCHAR(31000), STRSUBCONDITION VARCHAR(23200), STRRANGE VARCHAR(2000), INTSORT INTEGER, STRSORT VARCHAR(5), " + Environment.NewLine + 
"   STRSUNDAY VARCHAR(1300), STRMONDAY VARCHAR(1300), STRTUESDAY VARCHAR(1300), STRWEDNESDAY VARCHAR(1300), STRTHURSDAY VARCHAR(1300), STRFRIDAY VARCHAR(1300), " + Environment.NewLine + 
"   STRSATURDAY VARCHAR(1300), IDLE_TIME_STATUS SMALLINT, DISPLAY_IDLETIME_URLS SMALLINT, IDLE_TIME INTEGER, OMIT_DATA SMALLINT) " + Environment.NewLine + 
" RETURNS( USERGROUPID INTEGER, USERGROUPNAME VARCHAR(100), USERNAME VARCHAR(192), APPLNAME VARCHAR(1000), CAPPLDESC VARCHAR(1000), APPLDESC VARCHAR(1000), " + Environment.NewLine + 
"   ACTIVEPERIOD BIGINT) " + Environment.NewLine + 
" AS " + Environment.NewLine + 
" DECLARE VARIABLE APP_COUNT INTEGER; " + Environment.NewLine + 
" DECLARE VARIABLE STR VARCHAR(32000); " + Environment.NewLine + 
" DECLARE VARIABLE STRTIME VARCHAR(10000); " + Environment.NewLine + 
" DECLARE VARIABLE STRURLTIMEOUT VARCHAR(1000); " + Environment.NewLine + 
" DECLARE VARIABLE ENABLE_EXCLUDE_LST SMALLINT; " + Environment.NewLine + 
" DECLARE VARIABLE STR_EXCLUDE VARCHAR(1000); " + Environment.NewLine + 
" DECLARE VARIABLE REPORTPERIOD VARCHAR(200); " + Environment.NewLine + 
" BEGIN  " + Environment.NewLine + 
"       APP_COUNT = 0;  " + Environment.NewLine + 
"       ENABLE_EXCLUDE_LST = 0;  " + Environment.NewLine + 
"       STRTIME = '';  " + Environment.NewLine + 
"       STRURLTIMEOUT='';  " + Environment.NewLine + 
"       STR_EXCLUDE='';  " + Environment.NewLine + 
"       REPORTPERIOD='APP_LOG_TABLE_VIEW ALTV'; " + Environment.NewLine + 
"        " + Environment.NewLine + 
"        /*REPORTING PERIOD CHECK*/ " + Environment.NewLine + 
"        " + Environment.NewLine + 
"       IF(IDLE_TIME_STATUS=2) THEN  /*TODAY*/ " + Environment.NewLine + 
"       BEGIN " + Environment.NewLine + 
"       REPORTPERIOD='APP_LOG_TABLE_CURR ALTV'; " + Environment.NewLine + 
"       END " + Environment.NewLine + 
"       ELSE IF(IDLE_TIME_STATUS=3) THEN /*YESTERDAY*/ " + Environment.NewLine + 
"       BEGIN " + Environment.NewLine + 
"       REPORTPERIOD='APP_LOG_TABLE ALTV'; " + Environment.NewLine + 
"       END  " + Environment.NewLine + 
"    " + Environment.NewLine + 
"       /* EXCLUDE LIST */  " + Environment.NewLine + 
"       SELECT COUNT(*) FROM EX_APP_TABLE INTO :APP_COUNT;  " + Environment.NewLine + 
"       SELECT ENABLE_APP_EXCLUDE_LIST FROM SETTINGS_TABLE INTO :ENABLE_EXCLUDE_LST;  " + Environment.NewLine + 
"       IF (ENABLE_EXCLUDE_LST = 0) THEN  " + Environment.NewLine + 
"       BEGIN  " + Environment.NewLine + 
"            APP_COUNT = 0;  " + Environment.NewLine + 
"       END  " + Environment.NewLine + 
"        " + Environment.NewLine + 
"       STRTIME = IIF(STRMONDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRMONDAY || ')', STRTIME);  " + Environment.NewLine + 
"       STRTIME = IIF(STRTUESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTUESDAY || ')', STRTIME);  " + Environment.NewLine + 
"       STRTIME = IIF(STRWEDNESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRWEDNESDAY || ')', STRTIME);  " + Environment.NewLine + 
"       STRTIME = IIF(STRTHURSDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTHURSDAY || ')', STRTIME);  " + Environment.NewLine + 
"       STRTIME = IIF(STRFRIDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRFRIDAY || ')', STRTIME);  " + Environment.NewLine + 
"       STRTIME = IIF(STRSATURDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSATURDAY || ')', STRTIME);  " + Environment.NewLine + 
"       STRTIME = IIF(STRSUNDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSUNDAY || ')', STRTIME);  " + Environment.NewLine + 
"  \t  " + Environment.NewLine + 
"        IF(OMIT_DATA=0) THEN  " + Environment.NewLine + 
"         BEGIN  " + Environment.NewLine + 
"         /* DO NOT OMIT USERS WITH NO DATA*/  " + Environment.NewLine + 
"            IF (APP_COUNT > 0) THEN  " + Environment.NewLine + 
"             BEGIN  " + Environment.NewLine + 
"                STR_EXCLUDE = ' AND (SELECT COUNT(*) FROM EX_APP_TABLE WHERE UPPER(ALTV.APP_NAME) LIKE ''%'' || UPPER(EX_APP_NAME) || ''%'') = 0';  " + Environment.NewLine + 
"             END  " + Environment.NewLine + 
"             /*IF (IDLE_TIME_STATUS = 1) THEN  " + Environment.NewLine + 
"             BEGIN  " + Environment.NewLine + 
"                IF(DISPLAY_IDLETIME_URLS = 0) THEN  " + Environment.NewLine + 
"                BEGIN  " + Environment.NewLine + 
"                  STRURLTIMEOUT = ' AND SESSION_PERIOD < ' || :IDLE_TIME;  " + Environment.NewLine + 
"                END  " + Environment.NewLine + 
"             END\t*/  " + Environment.NewLine + 
"             IF (STRTIME <> '') THEN  " + Environment.NewLine + 
"             BEGIN               " + Environment.NewLine + 
"                STR = 'SELECT GV.GROUP_ID, GV.GROUP_NAME, GV.USER_NAME,ALTV.APP_NAME,UPPER(ALTV.APP_DESC)AS CAPPLDESC,ALTV.APP_DESC,SUM(ALTV.ACTIVE_PERIOD) AS ACTIVEPERIOD '  " + Environment.NewLine + 
"                  || 'FROM GROUP_USER_VIEW_BR GV LEFT JOIN '|| REPORTPERIOD ||'  '  " + Environment.NewLine + 
"                  || 'ON ALTV.COMP_USER_ID=GV.COMPUTER_USER_ID '  " + Environment.NewLine + 
"                  || 'AND BLOCKED_STATUS <> 1 '  " + Environment.NewLine + 
"                 /* || 'AND (GV.COMPUTER_USER_ID IN ('|| :STRCUID ||') '*/  " + Environment.NewLine + 
"                  || ' AND ( GV.COMPUTER_USER_ID IN ( SELECT COMPUTER_USER_ID FROM  GROUP_USER_VIEW_BR GV  '|| :STRSUBCONDITION ||') '  " + Environment.NewLine + 
"                  || :STRRANGE || ' AND( '|| :STRTIME ||')' || :STRURLTIMEOUT || STR_EXCLUDE || ')'                   " + Environment.NewLine + 
"                  || :STRCONDITION ;  " + Environment.NewLine + 
"                 " + Environment.NewLine + 
"                /*STR = STR || ' OR (' || STRTIME || ')';*/  " + Environment.NewLine + 
"                              " + Environment.NewLine + 
"                /*STR = STR || ' AND(' || STRTIME || ')';*/  " + Environment.NewLine + 
"             END  " + Environment.NewLine + 
"             ELSE  " + Environment.NewLine + 
"             BEGIN                " + Environment.NewLine + 
"                STR = 'SELECT GV.GROUP_ID, GV.GROUP_NAME, GV.USER_NAME,ALTV.APP_NAME,UPPER(ALTV.APP_DESC)AS CAPPLDESC,ALTV.APP_DESC,SUM(ALTV.ACTIVE_PERIOD) AS ACTIVEPERIOD '  " + Environment.NewLine + 
"                  || 'FROM GROUP_USER_VIEW_BR GV LEFT JOIN '|| REPORTPERIOD ||'  '  " + Environment.NewLine + 
"                  || 'ON ALTV.COMP_USER_ID=GV.COMPUTER_USER_ID '  " + Environment.NewLine + 
"                  || 'AND BLOCKED_STATUS <> 1 '  " + Environment.NewLine + 
"                 /* || ' AND (GV.COMPUTER_USER_ID IN ('|| :STRCUID ||') ' */  " + Environment.NewLine + 
"                  || ' AND ( GV.COMPUTER_USER_ID IN ( SELECT COMPUTER_USER_ID FROM  GROUP_USER_VIEW_BR GV  '|| :STRSUBCONDITION||') '  " + Environment.NewLine + 
"                  || :STRRANGE || :STRURLTIMEOUT ||') '  " + Environment.NewLine + 
"                  || STR_EXCLUDE || :STRCONDITION;   " + Environment.NewLine + 
"                   " + Environment.NewLine + 
"                               " + Environment.NewLine + 
"             END  " + Environment.NewLine + 
"  \t\t   /* URL TIMEOUT */  " + Environment.NewLine + 
"            /* IF (IDLE_TIME_STATUS = 1) THEN  " + Environment.NewLine + 
"             BEGIN  " + Environment.NewLine + 
"              IF(DISPLAY_IDLETIME_URLS = 0) THEN  " + Environment.NewLine + 
"              BEGIN  " + Environment.NewLine + 
"                 STR = STR || ' AND SESSION_PERIOD < ' || :IDLE_TIME;  " + Environment.NewLine + 
"                 STR = STR || ' OR SESSION_PERIOD < ' || :IDLE_TIME;  " + Environment.NewLine + 
"              END  " + Environment.NewLine + 
"             END */  " + Environment.NewLine + 
"         END  " + Environment.NewLine + 
"         ELSE IF(OMIT_DATA=1) THEN  " + Environment.NewLine + 
"         BEGIN  " + Environment.NewLine + 
"         /*OMIT USERS WITH NO DATA*/  " + Environment.NewLine + 
"         \t\t STR = 'SELECT GV.GROUP_ID, GV.GROUP_NAME, GV.USER_NAME,ALTV.APP_NAME,UPPER(ALTV.APP_DESC)AS CAPPLDESC,ALTV.APP_DESC,SUM(ALTV.ACTIVE_PERIOD) AS ACTIVEPERIOD '  " + Environment.NewLine + 
"            || 'FROM GROUP_USER_VIEW_BR GV, '|| REPORTPERIOD ||'  '  " + Environment.NewLine + 
"            || 'WHERE ALTV.COMP_USER_ID=GV.COMPUTER_USER_ID '  " + Environment.NewLine + 
"            || 'AND BLOCKED_STATUS <> 1 '  " + Environment.NewLine + 
"            || :STRCONDITION;  " + Environment.NewLine + 
"              " + Environment.NewLine + 
"             IF (STRTIME <> '') THEN  " + Environment.NewLine + 
"             BEGIN  " + Environment.NewLine + 
"                  STR = STR || ' AND(' || STRTIME || ')';  " + Environment.NewLine + 
"             END  " + Environment.NewLine + 
"    " + Environment.NewLine + 
"             IF (APP_COUNT > 0) THEN  " + Environment.NewLine + 
"             BEGIN  " + Environment.NewLine + 
"                 STR = STR || ' AND (SELECT COUNT(*) FROM EX_APP_TABLE WHERE UPPER(ALTV.APP_NAME) LIKE ''%'' || UPPER(EX_APP_NAME) || ''%'') = 0';  " + Environment.NewLine + 
"             END  " + Environment.NewLine + 
"    " + Environment.NewLine + 
"               /* URL TIMEOUT */  " + Environment.NewLine + 
"           /*  IF (IDLE_TIME_STATUS = 1) THEN  " + Environment.NewLine + 
"             BEGIN  " + Environment.NewLine + 
"              IF(DISPLAY_IDLETIME_URLS = 0) THEN  " + Environment.NewLine + 
"              BEGIN  " + Environment.NewLine + 
"                STR = STR || ' AND SESSION_PERIOD < ' || :IDLE_TIME;  " + Environment.NewLine + 
"              END  " + Environment.NewLine + 
"             END*/  " + Environment.NewLine + 
"         END  " + Environment.NewLine + 
"       " + Environment.NewLine + 
"       STR = STR || ' GROUP BY GV.GROUP_ID, GV.GROUP_NAME, GV.USER_NAME,ALTV.APP_NAME,CAPPLDESC,ALTV.APP_DESC ORDER BY 3, ' || :INTSORT || ' ' || :STRSORT;  " + Environment.NewLine + 
"    " + Environment.NewLine + 
"       FOR EXECUTE STATEMENT (STR) INTO  :USERGROUPID,:USERGROUPNAME,:USERNAME,:APPLNAME,:CAPPLDESC,:APPLDESC,:ACTIVEPERIOD  " + Environment.NewLine + 
"       DO  " + Environment.NewLine + 
"       BEGIN  " + Environment.NewLine + 
"        SUSPEND;  " + Environment.NewLine + 
"       END  " + Environment.NewLine + 
"  END; ";
// The OMIT_DATA 1 branch of the returned script appends the day filter and the exclusion after
// STRCONDITION, so that fragment has to leave the query open for further AND terms. In the 0
// branch, STRCONDITION is the last piece before GROUP BY. INTSORT is joined into ORDER BY as text,
// so it names a column position, and STRSORT is at most five characters, enough for ASC or DESC.
// Each result row is handed back through SUSPEND, so callers select from the procedure like a
// table.
return strSQL;
       
    }

    /// <summary>
    /// Builds a selectable procedure that returns one row with the earliest and latest APP_DATE
    /// across both the archived and the current log, read through APP_LOG_TABLE_VIEW. When both
    /// tables are empty, MIN and MAX yield NULL, and the single row still comes back with both
    /// dates NULL.
    /// </summary>
    public string APP_LOG_GET_DATE_RANGE_BR()
    {
         // CREATE OR ALTER lets this script run again on a database that already has the
         // procedure. SUSPEND runs exactly once because there is no FOR loop.
         string strSQL =
" CREATE OR ALTER PROCEDURE APP_LOG_GET_DATE_RANGE_BR " + Environment.NewLine + 
" RETURNS( START_DATE DATE, STOP_DATE DATE) " + Environment.NewLine + 
" AS " + Environment.NewLine + 
" BEGIN " + Environment.NewLine + 
"  SELECT  MIN(APP_DATE), MAX(APP_DATE) FROM APP_LOG_TABLE_VIEW INTO :START_DATE,:STOP_DATE; " + Environment.NewLine + 
"  SUSPEND; " + Environment.NewLine + 
" END; ";
// Because the view includes APP_LOG_TABLE_CURR, STOP_DATE covers current rows too: if archived
// rows end on one day and current rows fall on the next, STOP_DATE is that later day.
return strSQL;
   
 }

    /// <summary>
    /// Builds the view that the summary procedures read when IDLE_TIME_STATUS is neither 2 nor 3,
    /// and that the date-range procedure always reads, by stacking APP_LOG_TABLE and
    /// APP_LOG_TABLE_CURR.
    /// </summary>
    public string CREATE_VIEW_APP_LOG_TABLE() 
    {
        // UNION ALL keeps every row of both tables without removing duplicates, and the eight
        // columns are matched by position, so both SELECTs must list them in the same order.
        // Unlike the CREATE OR ALTER procedures, plain CREATE VIEW raises an error when
        // APP_LOG_TABLE_VIEW already exists, so this script can succeed only once per database.
        string strSQL =
" CREATE VIEW APP_LOG_TABLE_VIEW( APP_NAME, " + Environment.NewLine + 
" APP_DESC, APP_DATE, APP_HOUR, ACTIVE_PERIOD, BLOCKED_STATUS, ISALIVE, COMP_USER_ID) " + Environment.NewLine + 
" AS " + Environment.NewLine + 
" SELECT APP_NAME,APP_DESC,APP_DATE,APP_HOUR,ACTIVE_PERIOD,BLOCKED_STATUS,ISALIVE,COMP_USER_ID FROM APP_LOG_TABLE " + Environment.NewLine + 
" UNION ALL " + Environment.NewLine + 
" SELECT APP_NAME,APP_DESC,APP_DATE,APP_HOUR,ACTIVE_PERIOD,BLOCKED_STATUS,ISALIVE,COMP_USER_ID FROM APP_LOG_TABLE_CURR; ";
// The summary procedures use APP_NAME, APP_DESC, ACTIVE_PERIOD, BLOCKED_STATUS and COMP_USER_ID
// from this view through EXECUTE STATEMENT. Renaming any of these columns surfaces as an error
// when a report runs, not when the procedures are created.
return strSQL;
   
 }

    //UPDATED IN 5.1
    public string CREATE_SP_GROUP_GET_BLACKLIST_APPS_BR() 
    {
        // The generated procedure returns one row for each EXE_TABLE entry whose EXE_ID is linked
        // to the given group in GROUP_EXE_TABLE, sorted by name. Because of the IN subquery, a
        // link repeated in GROUP_EXE_TABLE still yields that executable once, while two EXE_TABLE
        // rows with the same name both appear. A group with no links returns no rows, and APPNAME
        // is limited to 255 characters.
        string strSQL = " CREATE OR ALTER PROCEDURE GROUP_GET_BLACKLIST_APPS_BR( GROUP_ID INTEGER) " + Environment.NewLine + 
" RETURNS( APPNAME VARCHAR(255)) " + Environment.NewLine + 
" AS " + Environment.NewLine + 
" BEGIN " + Environment.NewLine + 
" /* get the blocked App list of a group */"+ Environment.NewLine +
" FOR SELECT EXE_NAME AS APPNAME FROM EXE_TABLE WHERE EXE_ID IN " + Environment.NewLine + 
" (SELECT EXE_ID FROM GROUP_EXE_TABLE WHERE GROUP_ID=:GROUP_ID ) ORDER BY APPNAME INTO :APPNAME " + Environment.NewLine + 
" DO " + Environment.NewLine + 
" BEGIN " + Environment.NewLine + 
" SUSPEND; " + Environment.NewLine + 
" END " + Environment.NewLine + 
" END; ";
// Like the other builders, this only returns the DDL text; executing it against the database is
// left to the caller.
return strSQL;

    }

    }
}
