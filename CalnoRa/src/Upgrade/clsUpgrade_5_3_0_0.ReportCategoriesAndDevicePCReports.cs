/*
 * Builds the SQL text for a Firebird schema upgrade; none of it runs here, since every method only
 * returns a string. UPDATE_CATEGORY_RPT_TABLE returns one EXECUTE BLOCK that adds, deletes and
 * renames rows in CATEGORY_RPT_TABLE. The other three methods each return a CREATE OR ALTER
 * PROCEDURE statement for a selectable procedure. The three procedures share one pattern: they
 * glue caller-supplied WHERE fragments into a query over GROUP_PC_VIEW and DEVICE_LOG_TABLE, run
 * it with FOR EXECUTE STATEMENT and stream each row out with SUSPEND. They differ only in the
 * DEVICE_PERMISSION filter they place in the join.
 */
using CalnoRa;
using FirebirdSql.Data.FirebirdClient;
using System;

namespace CalnoRa.Upgrade
{
    public partial class clsUpgrade_5_3_0_0
    {

        /// <summary>
        /// Returns one EXECUTE BLOCK, so the twelve inserts, the delete and the five renames travel
        /// as a single statement. If any of them fails, the engine undoes the whole block's changes
        /// rather than leaving the table half updated.
        /// </summary>
        public String UPDATE_CATEGORY_RPT_TABLE()
        {
            string STR = string.Empty;
            // The inserts list no column names, so each four-value tuple must match
            // CATEGORY_RPT_TABLE's column count and order. Running the block a second time inserts
            // ids 153 to 164 again. The delete and updates key only on CATEGORY_ID, and an id with
            // no row is simply a no-op.
            STR = " EXECUTE BLOCK " + Environment.NewLine +
                  " AS " + Environment.NewLine +
                  " BEGIN " + Environment.NewLine +
                  "  " + Environment.NewLine +
                  " insert into CATEGORY_RPT_TABLE values(153,'Fitness',2,2); " + Environment.NewLine +
                  " insert into CATEGORY_RPT_TABLE values(154,'Contact sport',2,2); " + Environment.NewLine +
                  " insert into CATEGORY_RPT_TABLE values(155,'Dancing',2,2); " + Environment.NewLine +
                  " insert into CATEGORY_RPT_TABLE values(156,'Software(Others)',2,2); " + Environment.NewLine +
                  " insert into CATEGORY_RPT_TABLE values(157,'Programming',2,2); " + Environment.NewLine +
                  " insert into CATEGORY_RPT_TABLE values(158,'Registry cleaner',2,2); " + Environment.NewLine +
                  " insert into CATEGORY_RPT_TABLE values(159,'Online security',2,2); " + Environment.NewLine +
                  " insert into CATEGORY_RPT_TABLE values(160,'Real estate',2,2); " + Environment.NewLine +
                  " insert into CATEGORY_RPT_TABLE values(161,'Loans',2,2); " + Environment.NewLine +
                  " insert into CATEGORY_RPT_TABLE values(162,'Forex',2,2); " + Environment.NewLine +
                  " insert into CATEGORY_RPT_TABLE values(163,'Banks',2,2); " + Environment.NewLine +
                  " insert into CATEGORY_RPT_TABLE values(164,'Insurance',2,2); " + Environment.NewLine +
                  "  " + Environment.NewLine +
                  " DELETE FROM CATEGORY_RPT_TABLE WHERE CATEGORY_ID=246; " + Environment.NewLine +
                  " UPDATE CATEGORY_RPT_TABLE SET CATEGORY_NAME='Blogs' WHERE CATEGORY_ID=7; " + Environment.NewLine +
                  " UPDATE CATEGORY_RPT_TABLE SET CATEGORY_NAME='Clothing and fashion' WHERE CATEGORY_ID=13; " + Environment.NewLine +
                  " UPDATE CATEGORY_RPT_TABLE SET CATEGORY_NAME='Cooking and food' WHERE CATEGORY_ID=14; " + Environment.NewLine +
                  " UPDATE CATEGORY_RPT_TABLE SET CATEGORY_NAME='Finance' WHERE CATEGORY_ID=23; " + Environment.NewLine +
                  " UPDATE CATEGORY_RPT_TABLE SET CATEGORY_NAME='General(safe)' WHERE CATEGORY_ID=26; " + Environment.NewLine +
                  "  " + Environment.NewLine +
                  " END ";
            // The caller gets the text and must execute it. A plain Environment.NewLine between
            // statements is just whitespace to the SQL parser.
            return STR;
        }

        /// <summary>
        /// Returns DDL for DEVICES_BLOCKED_PCMODE_AP, which reports device log rows whose
        /// DEVICE_PERMISSION is 0. It also lists every GROUP_PC_VIEW computer-user when the LEFT
        /// JOIN form is chosen. Because of CREATE OR ALTER, applying the text replaces any existing
        /// procedure of that name, and callers that pass the parameters in this order keep working.
        /// </summary>
        public string DEVICES_BLOCKED_PCMODE_AP()
        {
            // The SQL is built with + concatenation of literals joined by Environment.NewLine, so
            // the stored procedure source keeps one clause per line.
            string STR;

            // Inside the procedure, STRRANGE is the only parameter turned from NULL into ''. In
            // Firebird, concatenating with NULL yields NULL, so an unguarded NULL would make the
            // whole statement NULL. The day parameters need no guard, because NULL <> '' is
            // unknown, IIF takes its else branch, and a NULL day is skipped. STRCONDITION and
            // STRSUBCONDITION are concatenated as given. STRTIME joins the non-empty day
            // fragments, Monday through Saturday and then Sunday, each wrapped in parentheses and
            // separated by OR. For example, Monday 'A' and Friday 'B' give (A) OR (B). Seven full
            // 1300-character days plus six ' OR ' and fourteen parentheses come to 9138
            // characters, which fits STRTIME's 10000.
            STR = "  CREATE OR ALTER PROCEDURE DEVICES_BLOCKED_PCMODE_AP( " + Environment.NewLine +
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
"   OMIT_DATA SMALLINT) " + Environment.NewLine +
" RETURNS( " + Environment.NewLine +
"   GROUPPARENT VARCHAR(100), " + Environment.NewLine +
"   COMPUTERGROUPNAME VARCHAR(100), " + Environment.NewLine +
"   COMPUTERNAME VARCHAR(63), " + Environment.NewLine +
"   USERNAME VARCHAR(192), " + Environment.NewLine +
"   DEVICE_TYPE VARCHAR(100), " + Environment.NewLine +
"   DEVICE_CATEGORY VARCHAR(100), " + Environment.NewLine +
"   DEVICE_NAME VARCHAR(250), " + Environment.NewLine +
"   ACCESS_DATE TIMESTAMP, " + Environment.NewLine +
"   ACCESS_TIME TIMESTAMP, " + Environment.NewLine +
"   COMPUTER_ALIAS VARCHAR(63)) " + Environment.NewLine +
" AS " + Environment.NewLine +
" DECLARE VARIABLE STR VARCHAR(32000); " + Environment.NewLine +
" DECLARE VARIABLE STRTIME VARCHAR(10000); " + Environment.NewLine +
" DECLARE VARIABLE STROMITDATA VARCHAR(1000); " + Environment.NewLine +
" BEGIN  " + Environment.NewLine +
"       STRTIME = '';  " + Environment.NewLine +
"            /* STR = 'SELECT (SELECT GROUP_NAME FROM GROUP_PC_VIEW WHERE GROUP_ID=PARENT_ID) AS '  " + Environment.NewLine +
"             || 'GROUPPARENT, GV.GROUP_NAME, COMPUTER_NAME, USER_NAME, DEVICE_TYPE,DEVICE_CATEGORY,DEVICE_NAME,ACCESS_TIME AS ACCESS_DATE, ACCESS_TIME  AS ACCESS_TIME,COMPUTER_ALIAS '  " + Environment.NewLine +
"             || 'FROM GROUP_PC_VIEW GV, DEVICE_LOG_TABLE DLT '  " + Environment.NewLine +
"             || 'WHERE DLT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID AND DLT.DEVICE_PERMISSION=0 '|| :STRCONDITION;*/  " + Environment.NewLine +
"             IF(STRRANGE IS NULL) THEN  " + Environment.NewLine +
"             BEGIN  " + Environment.NewLine +
"             STRRANGE='';  " + Environment.NewLine +
"             END  " + Environment.NewLine +
"       STROMITDATA=' LEFT JOIN DEVICE_LOG_TABLE DLT ';  " + Environment.NewLine +
"       IF(OMIT_DATA>0) THEN  " + Environment.NewLine +
"       BEGIN  " + Environment.NewLine +
"       STROMITDATA= ' JOIN DEVICE_LOG_TABLE DLT ';  " + Environment.NewLine +
"       END  " + Environment.NewLine +
"       STRTIME = IIF(STRMONDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRMONDAY || ')', STRTIME);  " + Environment.NewLine +
"       STRTIME = IIF(STRTUESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTUESDAY || ')', STRTIME);  " + Environment.NewLine +
"       STRTIME = IIF(STRWEDNESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRWEDNESDAY || ')', STRTIME);  " + Environment.NewLine +
"       STRTIME = IIF(STRTHURSDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTHURSDAY || ')', STRTIME);  " + Environment.NewLine +
"       STRTIME = IIF(STRFRIDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRFRIDAY || ')', STRTIME);  " + Environment.NewLine +
"       STRTIME = IIF(STRSATURDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSATURDAY || ')', STRTIME);  " + Environment.NewLine +
"       STRTIME = IIF(STRSUNDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSUNDAY || ')', STRTIME);  " + Environment.NewLine +
"       IF (STRTIME <> '') THEN  " + Environment.NewLine +
"       BEGIN  " + Environment.NewLine +
"          STR = 'SELECT (SELECT GT.GROUP_NAME FROM GROUP_TABLE GT WHERE GT.GROUP_ID=GV.PARENT_ID) AS '  " + Environment.NewLine +
"             || 'GROUPPARENT, GV.GROUP_NAME, COMPUTER_NAME, USER_NAME, DEVICE_TYPE,DEVICE_CATEGORY,DEVICE_NAME,ACCESS_TIME AS ACCESS_DATE, ACCESS_TIME  AS ACCESS_TIME,COMPUTER_ALIAS '  " + Environment.NewLine +
"             || 'FROM GROUP_PC_VIEW GV '  " + Environment.NewLine +
"             || :STROMITDATA  " + Environment.NewLine +
"             || 'ON DLT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID AND DLT.DEVICE_PERMISSION=0 '  " + Environment.NewLine +
"             || 'AND ( GV.COMPUTER_USER_ID IN (SELECT COMPUTER_USER_ID FROM GROUP_PC_VIEW GV  '|| :STRSUBCONDITION ||') '  " + Environment.NewLine +
"             || :STRRANGE || 'AND DLT.DEVICE_TYPE<>''''  AND ( '||STRTIME ||')) '  " + Environment.NewLine +
"             || :STRCONDITION;  " + Environment.NewLine +
"          STR = STR || ' AND((' || STRTIME || ') OR DLT.COMPUTER_USER_ID IS NULL)';  " + Environment.NewLine +
"          /*STR = STR || ' AND(' || STRTIME || ')';*/  " + Environment.NewLine +
"       END  " + Environment.NewLine +
"       ELSE  " + Environment.NewLine +
"       BEGIN  " + Environment.NewLine +
"          STR = 'SELECT (SELECT GT.GROUP_NAME FROM GROUP_TABLE GT WHERE GT.GROUP_ID=GV.PARENT_ID) AS '  " + Environment.NewLine +
"             || 'GROUPPARENT, GV.GROUP_NAME, COMPUTER_NAME, USER_NAME, DEVICE_TYPE,DEVICE_CATEGORY,DEVICE_NAME,ACCESS_TIME AS ACCESS_DATE, ACCESS_TIME  AS ACCESS_TIME,COMPUTER_ALIAS '  " + Environment.NewLine +
"             || 'FROM GROUP_PC_VIEW GV '  " + Environment.NewLine +
"             || :STROMITDATA  " + Environment.NewLine +
"             || 'ON DLT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID AND DLT.DEVICE_PERMISSION=0 '  " + Environment.NewLine +
"             || 'AND ( GV.COMPUTER_USER_ID IN (SELECT COMPUTER_USER_ID FROM GROUP_PC_VIEW GV  '|| :STRSUBCONDITION ||') '  " + Environment.NewLine +
"             || :STRRANGE ||') AND DLT.DEVICE_TYPE<>'''''  " + Environment.NewLine +
"             || :STRCONDITION;  " + Environment.NewLine +
"       END  " + Environment.NewLine +
"     /* STR = STR || ' ORDER BY 1, 2, 3, 4, 5 ASC ';*/  " + Environment.NewLine +
"      STR = STR || ' ORDER BY 8 DESC ';  " + Environment.NewLine +
"      FOR EXECUTE STATEMENT (STR) INTO :GROUPPARENT,  " + Environment.NewLine +
"      :COMPUTERGROUPNAME,  " + Environment.NewLine +
"      :COMPUTERNAME,  " + Environment.NewLine +
"      :USERNAME,  " + Environment.NewLine +
"      :DEVICE_TYPE,  " + Environment.NewLine +
"      :DEVICE_CATEGORY,  " + Environment.NewLine +
"      :DEVICE_NAME,  " + Environment.NewLine +
"      :ACCESS_DATE,  " + Environment.NewLine +
"      :ACCESS_TIME,  " + Environment.NewLine +
"      :COMPUTER_ALIAS  " + Environment.NewLine +
"      DO  " + Environment.NewLine +
"      BEGIN  " + Environment.NewLine +
"        SUSPEND;  " + Environment.NewLine +
"      END  " + Environment.NewLine +
"  END; " ;
            // OMIT_DATA greater than 0 switches to an inner JOIN, which drops computer-users with
            // no matching log row. Otherwise the LEFT JOIN keeps them, with NULL device columns.
            // Permission, sub-condition, range, DEVICE_TYPE and day filters sit in the ON clause,
            // so they only limit which log rows attach, not which GROUP_PC_VIEW rows appear. The
            // day filter is then repeated after STRCONDITION, OR'd with DLT.COMPUTER_USER_ID IS
            // NULL so unmatched rows survive it. Each doubled quote pair in the C# literal becomes
            // one quote in PSQL, so the dynamic query compares DEVICE_TYPE with ''.
            return STR;
        }

        /// <summary>
        /// Returns DDL for DEVICES_ACCESSED_ALL_PCMODE_AP. It has the same parameters, outputs and
        /// flow as the blocked variant, but its join has no DEVICE_PERMISSION test, so log rows of
        /// any permission attach. GROUP_NAME is selected without the GV qualifier. That resolves to
        /// the view's column only as long as DEVICE_LOG_TABLE has no column of that name.
        /// </summary>
        public string DEVICES_ACCESSED_ALL_PCMODE_AP()
        {
            // The ten RETURNS columns are filled positionally from the ten select-list columns by
            // FOR EXECUTE STATEMENT ... INTO. Reordering or adding a select column without
            // changing the INTO list shifts or breaks every output.
            string STR;

            // The two query branches differ in where the "AND (" opened before the
            // COMPUTER_USER_ID IN subquery is closed. With day fragments, it closes after the day
            // filter, so STRRANGE, DEVICE_TYPE and STRTIME all sit inside it. Without them, it
            // closes right after STRRANGE, and the DEVICE_TYPE test follows outside. STRRANGE is
            // pasted directly between those pieces, so a non-empty range must start with its own
            // AND and be valid SQL at that spot.
            STR = " CREATE OR ALTER PROCEDURE DEVICES_ACCESSED_ALL_PCMODE_AP( " + Environment.NewLine +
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
"   OMIT_DATA SMALLINT) " + Environment.NewLine +
" RETURNS( " + Environment.NewLine +
"   GROUPPARENT VARCHAR(100), " + Environment.NewLine +
"   COMPUTERGROUPNAME VARCHAR(100), " + Environment.NewLine +
"   COMPUTERNAME VARCHAR(63), " + Environment.NewLine +
"   USERNAME VARCHAR(192), " + Environment.NewLine +
"   DEVICE_TYPE VARCHAR(100), " + Environment.NewLine +
"   DEVICE_CATEGORY VARCHAR(100), " + Environment.NewLine +
"   DEVICE_NAME VARCHAR(250), " + Environment.NewLine +
"   ACCESS_DATE TIMESTAMP, " + Environment.NewLine +
"   ACCESS_TIME TIMESTAMP, " + Environment.NewLine +
"   COMPUTER_ALIAS VARCHAR(63)) " + Environment.NewLine +
" AS " + Environment.NewLine +
" DECLARE VARIABLE STR VARCHAR(32000); " + Environment.NewLine +
" DECLARE VARIABLE STRTIME VARCHAR(10000); " + Environment.NewLine +
" DECLARE VARIABLE STROMITDATA VARCHAR(1000); " + Environment.NewLine +
" BEGIN  " + Environment.NewLine +
"       STRTIME = '';  " + Environment.NewLine +
"            /* STR = 'SELECT (SELECT GROUP_NAME FROM GROUP_PC_VIEW WHERE GROUP_ID=PARENT_ID) AS '  " + Environment.NewLine +
"             || 'GROUPPARENT, GROUP_NAME, COMPUTER_NAME, USER_NAME, DEVICE_TYPE,DEVICE_CATEGORY,DEVICE_NAME, ACCESS_TIME AS ACCESS_DATE, ACCESS_TIME  AS ACCESS_TIME,COMPUTER_ALIAS '  " + Environment.NewLine +
"             || 'FROM GROUP_PC_VIEW GV, DEVICE_LOG_TABLE DLT '  " + Environment.NewLine +
"             || 'WHERE DLT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID '|| :STRCONDITION;*/  " + Environment.NewLine +
"       IF(STRRANGE IS NULL) THEN  " + Environment.NewLine +
"       BEGIN  " + Environment.NewLine +
"       STRRANGE='';  " + Environment.NewLine +
"       END    " + Environment.NewLine +
"       STROMITDATA=' LEFT JOIN DEVICE_LOG_TABLE DLT ';  " + Environment.NewLine +
"       IF(OMIT_DATA>0) THEN  " + Environment.NewLine +
"       BEGIN  " + Environment.NewLine +
"       STROMITDATA= ' JOIN DEVICE_LOG_TABLE DLT ';  " + Environment.NewLine +
"       END  " + Environment.NewLine +
"       STRTIME = IIF(STRMONDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRMONDAY || ')', STRTIME);  " + Environment.NewLine +
"       STRTIME = IIF(STRTUESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTUESDAY || ')', STRTIME);  " + Environment.NewLine +
"       STRTIME = IIF(STRWEDNESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRWEDNESDAY || ')', STRTIME);  " + Environment.NewLine +
"       STRTIME = IIF(STRTHURSDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTHURSDAY || ')', STRTIME);  " + Environment.NewLine +
"       STRTIME = IIF(STRFRIDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRFRIDAY || ')', STRTIME);  " + Environment.NewLine +
"       STRTIME = IIF(STRSATURDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSATURDAY || ')', STRTIME);  " + Environment.NewLine +
"       STRTIME = IIF(STRSUNDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSUNDAY || ')', STRTIME);  " + Environment.NewLine +
"       IF (STRTIME <> '') THEN  " + Environment.NewLine +
"       BEGIN  " + Environment.NewLine +
"          STR = 'SELECT (SELECT GT.GROUP_NAME FROM GROUP_TABLE GT WHERE GT.GROUP_ID=GV.PARENT_ID) AS '  " + Environment.NewLine +
"             || 'GROUPPARENT, GROUP_NAME, COMPUTER_NAME, USER_NAME, DEVICE_TYPE,DEVICE_CATEGORY,DEVICE_NAME, ACCESS_TIME AS ACCESS_DATE, ACCESS_TIME  AS ACCESS_TIME,COMPUTER_ALIAS '  " + Environment.NewLine +
"             || 'FROM GROUP_PC_VIEW GV '  " + Environment.NewLine +
"             || :STROMITDATA  " + Environment.NewLine +
"             || 'ON DLT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID '  " + Environment.NewLine +
"             || 'AND ( GV.COMPUTER_USER_ID IN ( SELECT COMPUTER_USER_ID FROM  GROUP_PC_VIEW GV  '|| :STRSUBCONDITION ||') '  " + Environment.NewLine +
"             || :STRRANGE  ||' AND DLT.DEVICE_TYPE<>'''' AND ( '|| :STRTIME ||')) '  " + Environment.NewLine +
"             || :STRCONDITION;  " + Environment.NewLine +
"           STR = STR || ' AND((' || STRTIME || ') OR DLT.COMPUTER_USER_ID IS NULL)';  " + Environment.NewLine +
"          /*STR = STR || ' AND(' || STRTIME || ')';*/  " + Environment.NewLine +
"       END  " + Environment.NewLine +
"       ELSE  " + Environment.NewLine +
"       BEGIN  " + Environment.NewLine +
"          STR = 'SELECT (SELECT GT.GROUP_NAME FROM GROUP_TABLE GT WHERE GT.GROUP_ID=GV.PARENT_ID) AS '  " + Environment.NewLine +
"             || 'GROUPPARENT, GROUP_NAME, COMPUTER_NAME, USER_NAME, DEVICE_TYPE,DEVICE_CATEGORY,DEVICE_NAME, ACCESS_TIME AS ACCESS_DATE, ACCESS_TIME  AS ACCESS_TIME,COMPUTER_ALIAS '  " + Environment.NewLine +
"             || 'FROM GROUP_PC_VIEW GV '  " + Environment.NewLine +
"             || :STROMITDATA  " + Environment.NewLine +
"             || 'ON DLT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID '  " + Environment.NewLine +
"             || 'AND ( GV.COMPUTER_USER_ID IN ( SELECT COMPUTER_USER_ID FROM  GROUP_PC_VIEW GV  '|| :STRSUBCONDITION ||') '  " + Environment.NewLine +
"             || :STRRANGE ||') AND DLT.DEVICE_TYPE<>'''''  " + Environment.NewLine +
"             || :STRCONDITION;    " + Environment.NewLine +
"       END  " + Environment.NewLine +
"      /*STR = STR || ' ORDER BY 1, 2, 3, 4, 5 ASC ';*/  " + Environment.NewLine +
"      STR = STR || ' ORDER BY 8 DESC ';  " + Environment.NewLine +
"      FOR EXECUTE STATEMENT (STR) INTO :GROUPPARENT,  " + Environment.NewLine +
"      :COMPUTERGROUPNAME,  " + Environment.NewLine +
"      :COMPUTERNAME,  " + Environment.NewLine +
"      :USERNAME,  " + Environment.NewLine +
"      :DEVICE_TYPE,  " + Environment.NewLine +
"      :DEVICE_CATEGORY,  " + Environment.NewLine +
"      :DEVICE_NAME,  " + Environment.NewLine +
"      :ACCESS_DATE,  " + Environment.NewLine +
"      :ACCESS_TIME,  " + Environment.NewLine +
"      :COMPUTER_ALIAS  " + Environment.NewLine +
"      DO  " + Environment.NewLine +
"      BEGIN  " + Environment.NewLine +
"        SUSPEND;  " + Environment.NewLine +
"      END  " + Environment.NewLine +
"  END; " ;

            // ORDER BY 8 DESC refers to the eighth select column, ACCESS_TIME aliased as
            // ACCESS_DATE, so rows come out newest access first. Inserting a column before it
            // changes which value sorts the report. STR holds 32000 characters, while STRCONDITION
            // alone may reach 31000 and STRSUBCONDITION 23200. When the combined text exceeds
            // 32000, Firebird raises a string truncation error instead of running a shortened
            // query.
            return STR;
        }

        /// <summary>
        /// Returns DDL for DEVICES_ALLOWED_PCMODE_AP, identical in parameters, outputs and branch
        /// logic to the blocked variant except that only log rows with DEVICE_PERMISSION equal to 1
        /// attach in the join. Under the LEFT JOIN form, computer-users whose only log rows carry
        /// another permission still appear once, with NULL device columns.
        /// </summary>
        public string DEVICES_ALLOWED_PCMODE_AP()
        {
            // The commented-out PSQL lines kept inside the text are PSQL block comments. They
            // become part of the stored procedure source and have no effect when it runs.
            string STR;

            // Because the procedure ends its loop with SUSPEND, it is selectable: a caller reads
            // it with SELECT ... FROM DEVICES_ALLOWED_PCMODE_AP(...), which yields one row per
            // fetched record. With OMIT_DATA at 0 and no matching logs, that is one row per
            // matching computer-user. When STRTIME is empty, no day filter is added at all, so
            // records from every day qualify.
            STR = " CREATE OR ALTER PROCEDURE DEVICES_ALLOWED_PCMODE_AP( " + Environment.NewLine +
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
"   OMIT_DATA SMALLINT) " + Environment.NewLine +
" RETURNS( " + Environment.NewLine +
"   GROUPPARENT VARCHAR(100), " + Environment.NewLine +
"   COMPUTERGROUPNAME VARCHAR(100), " + Environment.NewLine +
"   COMPUTERNAME VARCHAR(63), " + Environment.NewLine +
"   USERNAME VARCHAR(192), " + Environment.NewLine +
"   DEVICE_TYPE VARCHAR(100), " + Environment.NewLine +
"   DEVICE_CATEGORY VARCHAR(100), " + Environment.NewLine +
"   DEVICE_NAME VARCHAR(250), " + Environment.NewLine +
"   ACCESS_DATE TIMESTAMP, " + Environment.NewLine +
"   ACCESS_TIME TIMESTAMP, " + Environment.NewLine +
"   COMPUTER_ALIAS VARCHAR(63)) " + Environment.NewLine +
" AS " + Environment.NewLine +
" DECLARE VARIABLE STR VARCHAR(32000); " + Environment.NewLine +
" DECLARE VARIABLE STRTIME VARCHAR(10000); " + Environment.NewLine +
" DECLARE VARIABLE STROMITDATA VARCHAR(1000); " + Environment.NewLine +
" BEGIN  " + Environment.NewLine +
"        STRTIME = '';  " + Environment.NewLine +
"            /* STR = 'SELECT (SELECT GROUP_NAME FROM GROUP_PC_VIEW WHERE GROUP_ID=PARENT_ID) AS '  " + Environment.NewLine +
"             || 'GROUPPARENT, GV.GROUP_NAME, COMPUTER_NAME, USER_NAME, DEVICE_TYPE,DEVICE_CATEGORY,DEVICE_NAME,ACCESS_TIME AS ACCESS_DATE, ACCESS_TIME  AS ACCESS_TIME,COMPUTER_ALIAS '  " + Environment.NewLine +
"             || 'FROM GROUP_PC_VIEW GV, DEVICE_LOG_TABLE DLT '  " + Environment.NewLine +
"             || 'WHERE DLT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID AND DLT.DEVICE_PERMISSION=1 '|| :STRCONDITION;*/  " + Environment.NewLine +
"       IF(STRRANGE IS NULL) THEN  " + Environment.NewLine +
"       BEGIN  " + Environment.NewLine +
"       STRRANGE='';  " + Environment.NewLine +
"       END  " + Environment.NewLine +
"       STROMITDATA=' LEFT JOIN DEVICE_LOG_TABLE DLT ';       " + Environment.NewLine +
"       IF(OMIT_DATA>0) THEN  " + Environment.NewLine +
"       BEGIN  " + Environment.NewLine +
"       STROMITDATA= ' JOIN DEVICE_LOG_TABLE DLT ';  " + Environment.NewLine +
"       END  " + Environment.NewLine +
"       STRTIME = IIF(STRMONDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRMONDAY || ')', STRTIME);  " + Environment.NewLine +
"       STRTIME = IIF(STRTUESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTUESDAY || ')', STRTIME);  " + Environment.NewLine +
"       STRTIME = IIF(STRWEDNESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRWEDNESDAY || ')', STRTIME);  " + Environment.NewLine +
"       STRTIME = IIF(STRTHURSDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTHURSDAY || ')', STRTIME);  " + Environment.NewLine +
"       STRTIME = IIF(STRFRIDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRFRIDAY || ')', STRTIME);  " + Environment.NewLine +
"       STRTIME = IIF(STRSATURDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSATURDAY || ')', STRTIME);  " + Environment.NewLine +
"       STRTIME = IIF(STRSUNDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSUNDAY || ')', STRTIME);  " + Environment.NewLine +
"       IF (STRTIME <> '') THEN  " + Environment.NewLine +
"       BEGIN  " + Environment.NewLine +
"          STR = 'SELECT (SELECT GT.GROUP_NAME FROM GROUP_TABLE GT WHERE GT.GROUP_ID=GV.PARENT_ID) AS '  " + Environment.NewLine +
"             || 'GROUPPARENT, GV.GROUP_NAME, COMPUTER_NAME, USER_NAME, DEVICE_TYPE,DEVICE_CATEGORY,DEVICE_NAME,ACCESS_TIME AS ACCESS_DATE, ACCESS_TIME  AS ACCESS_TIME,COMPUTER_ALIAS '  " + Environment.NewLine +
"             || 'FROM GROUP_PC_VIEW GV '  " + Environment.NewLine +
"             || :STROMITDATA  " + Environment.NewLine +
"             || 'ON DLT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID AND DLT.DEVICE_PERMISSION=1 '  " + Environment.NewLine +
"             || 'AND ( GV.COMPUTER_USER_ID IN (SELECT COMPUTER_USER_ID FROM GROUP_PC_VIEW GV  '|| :STRSUBCONDITION ||') '  " + Environment.NewLine +
"             || :STRRANGE  ||'AND DLT.DEVICE_TYPE<>'''' AND ( '|| :STRTIME ||')) '  " + Environment.NewLine +
"             || :STRCONDITION;  " + Environment.NewLine +
"           STR = STR || ' AND((' || STRTIME || ') OR DLT.COMPUTER_USER_ID IS NULL)';  " + Environment.NewLine +
"            /*STR = STR || ' AND(' || STRTIME || ')';*/  " + Environment.NewLine +
"       END  " + Environment.NewLine +
"       ELSE  " + Environment.NewLine +
"       BEGIN  " + Environment.NewLine +
"          STR = 'SELECT (SELECT GT.GROUP_NAME FROM GROUP_TABLE GT WHERE GT.GROUP_ID=GV.PARENT_ID) AS '  " + Environment.NewLine +
"             || 'GROUPPARENT, GV.GROUP_NAME, COMPUTER_NAME, USER_NAME, DEVICE_TYPE,DEVICE_CATEGORY,DEVICE_NAME,ACCESS_TIME AS ACCESS_DATE, ACCESS_TIME  AS ACCESS_TIME,COMPUTER_ALIAS '  " + Environment.NewLine +
"             || 'FROM GROUP_PC_VIEW GV '  " + Environment.NewLine +
"             || :STROMITDATA  " + Environment.NewLine +
"             || 'ON DLT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID AND DLT.DEVICE_PERMISSION=1 '  " + Environment.NewLine +
"             || 'AND ( GV.COMPUTER_USER_ID IN (SELECT COMPUTER_USER_ID FROM GROUP_PC_VIEW GV  '|| :STRSUBCONDITION ||') '  " + Environment.NewLine +
"             || :STRRANGE ||') AND DLT.DEVICE_TYPE<>'''''  " + Environment.NewLine +
"             || :STRCONDITION;  " + Environment.NewLine +
"       END  " + Environment.NewLine +
"     /* STR = STR || ' ORDER BY 1, 2, 3, 4, 5 ASC ';*/  " + Environment.NewLine +
"      STR = STR || ' ORDER BY 8 DESC ';  " + Environment.NewLine +
"      FOR EXECUTE STATEMENT (STR) INTO :GROUPPARENT,  " + Environment.NewLine +
"      :COMPUTERGROUPNAME,  " + Environment.NewLine +
"      :COMPUTERNAME,  " + Environment.NewLine +
"      :USERNAME,  " + Environment.NewLine +
"      :DEVICE_TYPE,  " + Environment.NewLine +
"      :DEVICE_CATEGORY,  " + Environment.NewLine +
"      :DEVICE_NAME,  " + Environment.NewLine +
"      :ACCESS_DATE,  " + Environment.NewLine +
"      :ACCESS_TIME,  " + Environment.NewLine +
"      :COMPUTER_ALIAS  " + Environment.NewLine +
"      DO  " + Environment.NewLine +
"      BEGIN  " + Environment.NewLine +
"        SUSPEND;  " + Environment.NewLine +
"      END  " + Environment.NewLine +
"  END; " ;

            // Applying this text together with the other two procedure strings leaves all three
            // procedures sharing one parameter list and one output shape. A caller can switch
            // between blocked, allowed and all reports by name alone.
            return STR;
        }
    }
}
