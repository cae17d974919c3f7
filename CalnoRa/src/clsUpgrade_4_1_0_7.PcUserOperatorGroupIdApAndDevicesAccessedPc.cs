/*
 * Builds, as plain strings, two PSQL ALTER PROCEDURE statements that redefine stored procedures.
 * Nothing here opens a connection or runs them, so a caller has to execute each returned text
 * against the database. The two methods are independent, share no state and can be called in any
 * order. Every SQL line ends with Environment.NewLine, so the script keeps its line layout. ALTER
 * PROCEDURE only succeeds when the procedure already exists. The new bodies also need the
 * referenced tables, the GROUP_PC_VIEW view and the GET_CHILDREN procedure to be present.
 */
using System;
using System.Windows.Forms;

namespace CalnoRa
{
    public partial class clsUpgrade_4_1_0_7
    {

        /// <summary>
        /// Returns the full text that redefines PCUSER_GET_OPERATOR_GROUP_ID_AP, a selectable
        /// procedure that yields id and name pairs in PCUSER_ID and PCUSER_NAME. MODE chooses what
        /// those pairs are: 0 lists users (USER_ID, USER_NAME), and any other value lists computers
        /// (COMPUTER_ID, COMPUTER_NAME). Callers therefore read the output columns according to the
        /// mode they passed. If OPERATOR_GROUP_TABLE has no row linking OPERATOR_ID to GROUP_ID,
        /// GROUP_COUNT is 0 and the procedure yields no rows. The string is rebuilt on every call
        /// because Environment.NewLine is not a compile-time constant.
        /// </summary>
        public string PCUSER_GET_OPERATOR_GROUP_ID_AP()
        {
            // The body branches three times. It tests MODE first, then MODE_OF_LICENCE read from
            // the REGISTRATION_TABLE row with SOLUTION=0, then whether GROUP_ID is 1 (user
            // listing) or 2 (computer listing). Licence 0 only requires CF.EAP=1 on the computer.
            // Any other licence value also requires USER_FEATURES EAP=1, and so does NULL when no
            // registration row exists, because NULL=0 is not true. The special group ids skip
            // GET_CHILDREN; other ids also filter through GET_CHILDREN(:GROUP_ID). Operator scope
            // matches the computer's group when MODE is 0 and the user's group otherwise. DISTINCT
            // removes repeats produced by the joins.
            return " ALTER PROCEDURE PCUSER_GET_OPERATOR_GROUP_ID_AP(  " + Environment.NewLine +
                    "   GROUP_ID SMALLINT,  " + Environment.NewLine +
                    "   OPERATOR_ID INTEGER,  " + Environment.NewLine +
                    "   MODE SMALLINT)  " + Environment.NewLine +
                    " RETURNS(  " + Environment.NewLine +
                    "   PCUSER_ID INTEGER,  " + Environment.NewLine +
                    "   PCUSER_NAME VARCHAR(63) CHARACTER SET NONE)  " + Environment.NewLine +

                    " AS  " + Environment.NewLine +
                    " DECLARE VARIABLE MODE_OF_LICENCE SMALLINT;  " + Environment.NewLine +
                    " DECLARE VARIABLE GROUP_COUNT INTEGER;  " + Environment.NewLine +
" BEGIN  " + Environment.NewLine +
" SELECT COUNT(GROUP_ID) FROM OPERATOR_GROUP_TABLE WHERE OPERATOR_ID=:OPERATOR_ID AND GROUP_ID=:GROUP_ID INTO :GROUP_COUNT;  " + Environment.NewLine +
" IF(GROUP_COUNT>0) THEN  " + Environment.NewLine +
" BEGIN  " + Environment.NewLine +
"  IF(MODE=0) THEN  " + Environment.NewLine +
"      /*PC MODE*/  " + Environment.NewLine +
"     BEGIN  " + Environment.NewLine +
"     SELECT MODE_OF_LICENCE FROM REGISTRATION_TABLE WHERE SOLUTION=0 INTO :MODE_OF_LICENCE;  " + Environment.NewLine +
"     IF(MODE_OF_LICENCE=0) THEN  " + Environment.NewLine +
"     BEGIN  " + Environment.NewLine +
"     /*COMPUTER*/  " + Environment.NewLine +
"      IF(GROUP_ID=1) THEN  " + Environment.NewLine +
"      BEGIN  " + Environment.NewLine +
"      FOR SELECT DISTINCT UT.USER_ID,UT.USER_NAME FROM USER_TABLE UT,COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF,COMPUTER_TABLE CT,OPERATOR_GROUP_TABLE OT  " + Environment.NewLine +
"      WHERE  " + Environment.NewLine +
"      CUT.USER_ID=UT.USER_ID  " + Environment.NewLine +
"      AND  " + Environment.NewLine +
"      CUT.COMPUTER_ID=CF.COMPUTER_ID  " + Environment.NewLine +
"      AND  " + Environment.NewLine +
"      CF.EAP=1  " + Environment.NewLine +
"      AND  " + Environment.NewLine +
"      CT.COMPUTER_ID=CUT.COMPUTER_ID  " + Environment.NewLine +
"      /*AND  " + Environment.NewLine +
"      UT.GROUP_ID IN(SELECT GROUP_ID FROM OPERATOR_GROUP_TABLE WHERE OPERATOR_ID=:OPERATOR_ID)*/  " + Environment.NewLine +
"      AND  " + Environment.NewLine +
"     ( CT.GROUP_ID= OT.GROUP_ID  " + Environment.NewLine +
"      AND  " + Environment.NewLine +
"      OT.OPERATOR_ID=:OPERATOR_ID)  " + Environment.NewLine +
"      INTO :PCUSER_ID,:PCUSER_NAME  " + Environment.NewLine +
"        DO  " + Environment.NewLine +
"            BEGIN  " + Environment.NewLine +
"            SUSPEND;  " + Environment.NewLine +
"            END  " + Environment.NewLine +
"      END  " + Environment.NewLine +
"      ELSE  " + Environment.NewLine +
"      BEGIN  " + Environment.NewLine +
"      FOR SELECT DISTINCT UT.USER_ID,UT.USER_NAME  " + Environment.NewLine +
"         FROM  " + Environment.NewLine +
"          COMPUTER_TABLE CT, COMPUTER_USER_TABLE CUT, USER_TABLE UT, COMPUTER_FEATURES CF,OPERATOR_GROUP_TABLE OT  " + Environment.NewLine +
"          WHERE  " + Environment.NewLine +
"          CT.GROUP_ID IN (SELECT GROUP_ID FROM GET_CHILDREN(:GROUP_ID))  " + Environment.NewLine +
"          AND  " + Environment.NewLine +
"          (OT.GROUP_ID= CT.GROUP_ID OR OT.GROUP_ID= UT.GROUP_ID)  " + Environment.NewLine +
"          AND  " + Environment.NewLine +
"          OT.GROUP_ID IN (SELECT GROUP_ID FROM GET_CHILDREN(:GROUP_ID))  " + Environment.NewLine +
"          AND  " + Environment.NewLine +
"          CT.COMPUTER_ID = CUT.COMPUTER_ID  " + Environment.NewLine +
"          AND  " + Environment.NewLine +
"          CUT.USER_ID=UT.USER_ID  " + Environment.NewLine +
"          AND  " + Environment.NewLine +
"          CUT.COMPUTER_ID=CF.COMPUTER_ID  " + Environment.NewLine +
"          AND  " + Environment.NewLine +
"          CF.EAP=1  " + Environment.NewLine +
"          /*AND  " + Environment.NewLine +
"          UT.GROUP_ID IN(SELECT GROUP_ID FROM OPERATOR_GROUP_TABLE WHERE OPERATOR_ID=:OPERATOR_ID)*/  " + Environment.NewLine +
"           AND  " + Environment.NewLine +
"          ( CT.GROUP_ID= OT.GROUP_ID  " + Environment.NewLine +
"          AND  " + Environment.NewLine +
"          OT.OPERATOR_ID=:OPERATOR_ID)  " + Environment.NewLine +
"          INTO :PCUSER_ID,:PCUSER_NAME  " + Environment.NewLine +
"          DO  " + Environment.NewLine +
"            BEGIN  " + Environment.NewLine +
"            SUSPEND;  " + Environment.NewLine +
"            END  " + Environment.NewLine +
"       END  " + Environment.NewLine +
"     END  " + Environment.NewLine +
"     ELSE  " + Environment.NewLine +
"     BEGIN  " + Environment.NewLine +
"     /*TERMINAL SERVER*/  " + Environment.NewLine +
"      IF(GROUP_ID=1) THEN  " + Environment.NewLine +
"      BEGIN  " + Environment.NewLine +
"      FOR SELECT DISTINCT UT.USER_ID,UT.USER_NAME FROM USER_TABLE UT,COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF ,USER_FEATURES UF ,COMPUTER_TABLE CT,OPERATOR_GROUP_TABLE OT  " + Environment.NewLine +
"      WHERE  " + Environment.NewLine +
"      CUT.USER_ID=UT.USER_ID  " + Environment.NewLine +
"      AND  " + Environment.NewLine +
"      CUT.COMPUTER_ID=CF.COMPUTER_ID  " + Environment.NewLine +
"      AND  " + Environment.NewLine +
"      CF.EAP=1  " + Environment.NewLine +
"      AND  " + Environment.NewLine +
"      UF.USER_ID=CUT.USER_ID  " + Environment.NewLine +
"      AND  " + Environment.NewLine +
"      UT.USER_ID= UF.USER_ID  " + Environment.NewLine +
"      AND  " + Environment.NewLine +
"      UF.EAP=1  " + Environment.NewLine +
"      AND  " + Environment.NewLine +
"      CT.COMPUTER_ID=CUT.COMPUTER_ID  " + Environment.NewLine +
"    /*  AND  " + Environment.NewLine +
"      UT.GROUP_ID IN(SELECT GROUP_ID FROM OPERATOR_GROUP_TABLE WHERE OPERATOR_ID=:OPERATOR_ID)*/  " + Environment.NewLine +
"       AND  " + Environment.NewLine +
"     ( CT.GROUP_ID= OT.GROUP_ID  " + Environment.NewLine +
"      AND  " + Environment.NewLine +
"      OT.OPERATOR_ID=:OPERATOR_ID)  " + Environment.NewLine +
"      INTO :PCUSER_ID,:PCUSER_NAME  " + Environment.NewLine +
"        DO  " + Environment.NewLine +
"            BEGIN  " + Environment.NewLine +
"            SUSPEND;  " + Environment.NewLine +
"            END  " + Environment.NewLine +
"      END  " + Environment.NewLine +
"      ELSE  " + Environment.NewLine +
"      BEGIN  " + Environment.NewLine +
"      FOR SELECT DISTINCT UT.USER_ID,UT.USER_NAME  " + Environment.NewLine +
"         FROM  " + Environment.NewLine +
"          COMPUTER_TABLE CT, COMPUTER_USER_TABLE CUT, USER_TABLE UT,COMPUTER_FEATURES CF, USER_FEATURES UF,OPERATOR_GROUP_TABLE OT  " + Environment.NewLine +
"          WHERE  " + Environment.NewLine +
"          CT.GROUP_ID IN (SELECT GROUP_ID FROM GET_CHILDREN(:GROUP_ID))  " + Environment.NewLine +
"          AND  " + Environment.NewLine +
"          (OT.GROUP_ID= CT.GROUP_ID OR OT.GROUP_ID= UT.GROUP_ID)  " + Environment.NewLine +
"          AND  " + Environment.NewLine +
"          OT.GROUP_ID=:GROUP_ID  " + Environment.NewLine +
"          AND  " + Environment.NewLine +
"          CT.COMPUTER_ID = CUT.COMPUTER_ID  " + Environment.NewLine +
"          AND  " + Environment.NewLine +
"          CUT.USER_ID=UT.USER_ID  " + Environment.NewLine +
"          AND  " + Environment.NewLine +
"          CUT.COMPUTER_ID=CF.COMPUTER_ID  " + Environment.NewLine +
"          AND  " + Environment.NewLine +
"          CF.EAP=1  " + Environment.NewLine +
"          AND  " + Environment.NewLine +
"          UF.USER_ID=CUT.USER_ID  " + Environment.NewLine +
"          AND  " + Environment.NewLine +
"          UT.USER_ID= UF.USER_ID  " + Environment.NewLine +
"          AND  " + Environment.NewLine +
"          UF.EAP=1  " + Environment.NewLine +
"         /* AND  " + Environment.NewLine +
"          UT.GROUP_ID IN(SELECT GROUP_ID FROM OPERATOR_GROUP_TABLE WHERE OPERATOR_ID=:OPERATOR_ID)*/  " + Environment.NewLine +
"          AND  " + Environment.NewLine +
"          ( CT.GROUP_ID= OT.GROUP_ID  " + Environment.NewLine +
"          AND  " + Environment.NewLine +
"          OT.OPERATOR_ID=:OPERATOR_ID)  " + Environment.NewLine +
"          INTO :PCUSER_ID,:PCUSER_NAME  " + Environment.NewLine +
"          DO  " + Environment.NewLine +
"            BEGIN  " + Environment.NewLine +
"            SUSPEND;  " + Environment.NewLine +
"            END  " + Environment.NewLine +
"       END  " + Environment.NewLine +
"     END  " + Environment.NewLine +
" END  " + Environment.NewLine +
" ELSE  " + Environment.NewLine +
"   /*USER MODE*/  " + Environment.NewLine +
" BEGIN  " + Environment.NewLine +
"     SELECT MODE_OF_LICENCE FROM REGISTRATION_TABLE WHERE SOLUTION=0 INTO :MODE_OF_LICENCE;  " + Environment.NewLine +
"     IF(MODE_OF_LICENCE=0) THEN  " + Environment.NewLine +
"     BEGIN  " + Environment.NewLine +
"     /*COMPUTER*/  " + Environment.NewLine +
"       IF(GROUP_ID=2) THEN  " + Environment.NewLine +
"      BEGIN  " + Environment.NewLine +
"       FOR SELECT DISTINCT CT.COMPUTER_ID, CT.COMPUTER_NAME  " + Environment.NewLine +
"       FROM  " + Environment.NewLine +
"          COMPUTER_TABLE CT,COMPUTER_FEATURES CF,COMPUTER_USER_TABLE CUT, USER_TABLE UT,OPERATOR_GROUP_TABLE OT  " + Environment.NewLine +
"          WHERE  " + Environment.NewLine +
"          CT.COMPUTER_ID=CF.COMPUTER_ID  " + Environment.NewLine +
"          AND  " + Environment.NewLine +
"          CF.EAP=1  " + Environment.NewLine +
"          AND  " + Environment.NewLine +
"          CUT.COMPUTER_ID= CT.COMPUTER_ID  " + Environment.NewLine +
"          AND  " + Environment.NewLine +
"          CUT.USER_ID=UT.USER_ID  " + Environment.NewLine +
"        /*  AND  " + Environment.NewLine +
"          CT.GROUP_ID IN(SELECT GROUP_ID FROM OPERATOR_GROUP_TABLE WHERE OPERATOR_ID=:OPERATOR_ID)*/  " + Environment.NewLine +
"          AND  " + Environment.NewLine +
"          (UT.GROUP_ID= OT.GROUP_ID  " + Environment.NewLine +
"          AND  " + Environment.NewLine +
"          OT.OPERATOR_ID=:OPERATOR_ID)  " + Environment.NewLine +
"          INTO :PCUSER_ID,:PCUSER_NAME  " + Environment.NewLine +
"       DO  " + Environment.NewLine +
"            BEGIN  " + Environment.NewLine +
"            SUSPEND;  " + Environment.NewLine +
"            END  " + Environment.NewLine +
"      END  " + Environment.NewLine +
"      ELSE  " + Environment.NewLine +
"      BEGIN  " + Environment.NewLine +
"          FOR SELECT DISTINCT CT.COMPUTER_ID,CT.COMPUTER_NAME  " + Environment.NewLine +
"          FROM  " + Environment.NewLine +
"          COMPUTER_TABLE CT, COMPUTER_USER_TABLE CUT, USER_TABLE UT,COMPUTER_FEATURES CF,OPERATOR_GROUP_TABLE OT  " + Environment.NewLine +
"          WHERE  " + Environment.NewLine +
"          UT.GROUP_ID IN (SELECT GROUP_ID FROM GET_CHILDREN(:GROUP_ID))  " + Environment.NewLine +
"          AND  " + Environment.NewLine +
"          (OT.GROUP_ID= CT.GROUP_ID OR OT.GROUP_ID= UT.GROUP_ID)  " + Environment.NewLine +
"          AND  " + Environment.NewLine +
"          OT.GROUP_ID IN (SELECT GROUP_ID FROM GET_CHILDREN(:GROUP_ID))  " + Environment.NewLine +
"          AND  " + Environment.NewLine +
"          UT.USER_ID = CUT.USER_ID  " + Environment.NewLine +
"          AND  " + Environment.NewLine +
"          CUT.COMPUTER_ID=CT.COMPUTER_ID  " + Environment.NewLine +
"          AND  " + Environment.NewLine +
"          CT.COMPUTER_ID=CF.COMPUTER_ID  " + Environment.NewLine +
"          AND  " + Environment.NewLine +
"          CF.COMPUTER_ID= CUT.COMPUTER_ID  " + Environment.NewLine +
"          AND  " + Environment.NewLine +
"          CF.EAP=1  " + Environment.NewLine +
"          /*AND  " + Environment.NewLine +
"          CT.GROUP_ID IN(SELECT GROUP_ID FROM OPERATOR_GROUP_TABLE WHERE OPERATOR_ID=:OPERATOR_ID)*/  " + Environment.NewLine +
"          AND  " + Environment.NewLine +
"          (UT.GROUP_ID= OT.GROUP_ID  " + Environment.NewLine +
"          AND  " + Environment.NewLine +
"          OT.OPERATOR_ID=:OPERATOR_ID)  " + Environment.NewLine +
"          INTO :PCUSER_ID,:PCUSER_NAME  " + Environment.NewLine +
"          DO  " + Environment.NewLine +
"            BEGIN  " + Environment.NewLine +
"            SUSPEND;  " + Environment.NewLine +
"            END  " + Environment.NewLine +
"        END  " + Environment.NewLine +
"     END  " + Environment.NewLine +
"     ELSE  " + Environment.NewLine +
"     BEGIN  " + Environment.NewLine +
"     /*TERMINAL SERVER*/  " + Environment.NewLine +
"        IF(GROUP_ID=2) THEN  " + Environment.NewLine +
"      BEGIN  " + Environment.NewLine +
"       FOR SELECT DISTINCT CT.COMPUTER_ID, CT.COMPUTER_NAME  " + Environment.NewLine +
"       FROM  " + Environment.NewLine +
"          COMPUTER_TABLE CT,COMPUTER_FEATURES CF,USER_FEATURES UF, COMPUTER_USER_TABLE CUT,USER_TABLE UT,OPERATOR_GROUP_TABLE OT  " + Environment.NewLine +
"          WHERE  " + Environment.NewLine +
"          CT.COMPUTER_ID=CF.COMPUTER_ID  " + Environment.NewLine +
"          AND  " + Environment.NewLine +
"          CUT.USER_ID=UT.USER_ID  " + Environment.NewLine +
"          AND  " + Environment.NewLine +
"          CUT.COMPUTER_ID=CT.COMPUTER_ID  " + Environment.NewLine +
"          AND  " + Environment.NewLine +
"          CUT.USER_ID= UF.USER_ID  " + Environment.NewLine +
"          AND  " + Environment.NewLine +
"          CUT.COMPUTER_ID=CF.COMPUTER_ID  " + Environment.NewLine +
"          AND  " + Environment.NewLine +
"          UF.EAP=1  " + Environment.NewLine +
"          AND  " + Environment.NewLine +
"          CF.EAP=1  " + Environment.NewLine +
"        /*  AND  " + Environment.NewLine +
"          CT.GROUP_ID IN(SELECT GROUP_ID FROM OPERATOR_GROUP_TABLE WHERE OPERATOR_ID=:OPERATOR_ID)*/  " + Environment.NewLine +
"          AND  " + Environment.NewLine +
"          (UT.GROUP_ID= OT.GROUP_ID  " + Environment.NewLine +
"          AND  " + Environment.NewLine +
"          OT.OPERATOR_ID=:OPERATOR_ID)  " + Environment.NewLine +
"          INTO :PCUSER_ID,:PCUSER_NAME  " + Environment.NewLine +
"       DO  " + Environment.NewLine +
"            BEGIN  " + Environment.NewLine +
"            SUSPEND;  " + Environment.NewLine +
"            END  " + Environment.NewLine +
"      END  " + Environment.NewLine +
"      ELSE  " + Environment.NewLine +
"      BEGIN  " + Environment.NewLine +
"          FOR SELECT DISTINCT CT.COMPUTER_ID,CT.COMPUTER_NAME  " + Environment.NewLine +
"          FROM  " + Environment.NewLine +
"          COMPUTER_TABLE CT, COMPUTER_USER_TABLE CUT, USER_TABLE UT,COMPUTER_FEATURES CF,OPERATOR_GROUP_TABLE OT  " + Environment.NewLine +
"          WHERE  " + Environment.NewLine +
"          UT.GROUP_ID IN (SELECT GROUP_ID FROM GET_CHILDREN(:GROUP_ID))  " + Environment.NewLine +
"          AND  " + Environment.NewLine +
"          (OT.GROUP_ID= CT.GROUP_ID OR OT.GROUP_ID= UT.GROUP_ID)  " + Environment.NewLine +
"          AND  " + Environment.NewLine +
"          OT.GROUP_ID=:GROUP_ID  " + Environment.NewLine +
"          AND  " + Environment.NewLine +
"          UT.USER_ID = CUT.USER_ID  " + Environment.NewLine +
"          AND  " + Environment.NewLine +
"          CUT.COMPUTER_ID=CT.COMPUTER_ID  " + Environment.NewLine +
"          AND  " + Environment.NewLine +
"          CT.COMPUTER_ID=CF.COMPUTER_ID  " + Environment.NewLine +
"          AND  " + Environment.NewLine +
"          CF.COMPUTER_ID= CUT.COMPUTER_ID  " + Environment.NewLine +
"          AND  " + Environment.NewLine +
"          CF.EAP=1  " + Environment.NewLine +
"          AND  " + Environment.NewLine +
"          UT.USER_ID IN (SELECT USER_ID FROM USER_FEATURES WHERE EAP=1)  " + Environment.NewLine +
"         /* AND  " + Environment.NewLine +
"          CT.GROUP_ID IN(SELECT GROUP_ID FROM OPERATOR_GROUP_TABLE WHERE OPERATOR_ID=:OPERATOR_ID)*/  " + Environment.NewLine +
"         AND  " + Environment.NewLine +
"          (UT.GROUP_ID= OT.GROUP_ID  " + Environment.NewLine +
"          AND  " + Environment.NewLine +
"          OT.OPERATOR_ID=:OPERATOR_ID)  " + Environment.NewLine +
"          INTO :PCUSER_ID,:PCUSER_NAME  " + Environment.NewLine +
"          DO  " + Environment.NewLine +
"            BEGIN  " + Environment.NewLine +
"            SUSPEND;  " + Environment.NewLine +
"            END  " + Environment.NewLine +
"        END  " + Environment.NewLine +
"     END  " + Environment.NewLine +
" END  " + Environment.NewLine +
" END  " + Environment.NewLine +
" END;";
        }

        /// <summary>
        /// Returns the text that redefines DEVICES_ACCESSED_ALL_PCMODE_AP, a selectable procedure
        /// that builds and runs a query over DEVICE_LOG_TABLE rows joined to GROUP_PC_VIEW on
        /// COMPUTER_USER_ID. The caller supplies a free-form condition plus one optional filter per
        /// weekday, and all of them are spliced in as raw SQL text. Each must therefore be a valid
        /// fragment over the GV and DLT aliases. STRCONDITION is appended straight after the join
        /// predicate, so it has to begin with a connective such as AND, or be empty. A NULL there
        /// makes the whole concatenated query NULL.
        /// </summary>
        public string DEVICES_ACCESSED_ALL_PCMODE_AP()
        {
            // The fixed SELECT returns ACCESS_TIME twice, as ACCESS_DATE and as ACCESS_TIME, and
            // gets the parent group name from a subquery on GV.PARENT_ID. Weekday fragments are
            // joined from Monday through Sunday, whatever the parameter order, with each one
            // wrapped in parentheses and separated by OR. For example, STRMONDAY='A' and
            // STRFRIDAY='B' with the rest empty give STRTIME '(A) OR (B)', which is appended as '
            // AND((A) OR (B))'. Empty or NULL weekdays fail the <> '' test and add nothing. ORDER
            // BY 8 DESC sorts on ACCESS_DATE, newest first, and each executed row is emitted
            // through SUSPEND.
            return  " ALTER PROCEDURE DEVICES_ACCESSED_ALL_PCMODE_AP(  " + Environment.NewLine +
                    "   STRCONDITION VARCHAR(32000) CHARACTER SET NONE,  " + Environment.NewLine +
                    "   STRSUNDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine +
                    "   STRMONDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine +
                    "   STRTUESDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine +
                    "   STRWEDNESDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine +
                    "   STRTHURSDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine +
                    "   STRFRIDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine +
                    "   STRSATURDAY VARCHAR(1300) CHARACTER SET NONE)  " + Environment.NewLine +
                    " RETURNS(  " + Environment.NewLine +
                    "   GROUPPARENT VARCHAR(30) CHARACTER SET NONE,  " + Environment.NewLine +
                    "   COMPUTERGROUPNAME VARCHAR(30) CHARACTER SET NONE,  " + Environment.NewLine +
                    "   COMPUTERNAME VARCHAR(31) CHARACTER SET NONE,  " + Environment.NewLine +
                    "   USERNAME VARCHAR(192) CHARACTER SET NONE,  " + Environment.NewLine +
                    "   DEVICE_TYPE VARCHAR(100) CHARACTER SET NONE,  " + Environment.NewLine +
                    "   DEVICE_CATEGORY VARCHAR(100) CHARACTER SET NONE,  " + Environment.NewLine +
                    "   DEVICE_NAME VARCHAR(250) CHARACTER SET NONE,  " + Environment.NewLine +
                    "   ACCESS_DATE TIMESTAMP,  " + Environment.NewLine +
                    "   ACCESS_TIME TIMESTAMP)  " + Environment.NewLine +
                    " AS  " + Environment.NewLine +
                    " DECLARE VARIABLE STR VARCHAR(32000);  " + Environment.NewLine +
                    " DECLARE VARIABLE STRTIME VARCHAR(10000);  " + Environment.NewLine +
                    " BEGIN  " + Environment.NewLine +
                    "   " + Environment.NewLine +
                    "      STRTIME = '';  " + Environment.NewLine +
                    "            STR = 'SELECT (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID=GV.PARENT_ID) AS '  " + Environment.NewLine +
                    "            || 'GROUPPARENT, GROUP_NAME, COMPUTER_NAME, USER_NAME, DEVICE_TYPE,DEVICE_CATEGORY,DEVICE_NAME, ACCESS_TIME AS ACCESS_DATE, ACCESS_TIME  AS ACCESS_TIME '  " + Environment.NewLine +
                    "            || 'FROM GROUP_PC_VIEW GV, DEVICE_LOG_TABLE DLT '  " + Environment.NewLine +
                    "            || 'WHERE DLT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID '|| :STRCONDITION;  " + Environment.NewLine +
                    "   " + Environment.NewLine +
                    "   " + Environment.NewLine +
                    "      STRTIME = IIF(STRMONDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRMONDAY || ')', STRTIME);  " + Environment.NewLine +
                    "      STRTIME = IIF(STRTUESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTUESDAY || ')', STRTIME);  " + Environment.NewLine +
                    "      STRTIME = IIF(STRWEDNESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRWEDNESDAY || ')', STRTIME);  " + Environment.NewLine +
                    "      STRTIME = IIF(STRTHURSDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTHURSDAY || ')', STRTIME);  " + Environment.NewLine +
                    "      STRTIME = IIF(STRFRIDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRFRIDAY || ')', STRTIME);  " + Environment.NewLine +
                    "      STRTIME = IIF(STRSATURDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSATURDAY || ')', STRTIME);  " + Environment.NewLine +
                    "      STRTIME = IIF(STRSUNDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSUNDAY || ')', STRTIME);  " + Environment.NewLine +
                    "   " + Environment.NewLine +
                    "      IF (STRTIME <> '') THEN  " + Environment.NewLine +
                    "      BEGIN  " + Environment.NewLine +
                    "           STR = STR || ' AND(' || STRTIME || ')';  " + Environment.NewLine +
                    "      END  " + Environment.NewLine +
                    "   " + Environment.NewLine +
                    "     /*STR = STR || ' ORDER BY 1, 2, 3, 4, 5 ASC ';*/  " + Environment.NewLine +
                    "     STR = STR || ' ORDER BY 8 DESC ';  " + Environment.NewLine +
                    "     FOR EXECUTE STATEMENT (STR) INTO :GROUPPARENT,  " + Environment.NewLine +
                    "     :COMPUTERGROUPNAME,  " + Environment.NewLine +
                    "     :COMPUTERNAME,  " + Environment.NewLine +
                    "     :USERNAME,  " + Environment.NewLine +
                    "     :DEVICE_TYPE,  " + Environment.NewLine +
                    "     :DEVICE_CATEGORY,  " + Environment.NewLine +
                    "     :DEVICE_NAME,  " + Environment.NewLine +
                    "     :ACCESS_DATE,  " + Environment.NewLine +
                    "     :ACCESS_TIME  " + Environment.NewLine +
                    "     DO  " + Environment.NewLine +
                    "     BEGIN  " + Environment.NewLine +
                    "       SUSPEND;  " + Environment.NewLine +
                    "     END  " + Environment.NewLine +
                    " END;";
        }
    }
}
