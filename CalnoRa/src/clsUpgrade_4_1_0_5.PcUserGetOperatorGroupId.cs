/*
 * Builds the full text of a CREATE PROCEDURE statement, written in Firebird/InterBase procedural
 * SQL (FOR SELECT ... INTO ... DO SUSPEND), and hands it back as one string; nothing here opens or
 * changes a database. The generated procedure takes a group, an operator and a mode. It checks
 * that the operator is linked to that group, then streams id and name rows. A mode of 0 yields
 * users and any other mode yields computers. A licence setting read inside the procedure decides
 * whether user feature flags are checked as well as computer ones.
 */
using System;
using System.Windows.Forms;
using System.Net.NetworkInformation;
namespace CalnoRa
{
    public partial class clsUpgrade_4_1_0_5
    {
        /// <summary>
        /// Takes no input and reads no fields, so every call returns the same text. Whichever
        /// branch produces the rows, the procedure's outputs are the two columns PCUSER_ID and
        /// PCUSER_NAME.
        /// </summary>
        public String PCUSER_GET_OPERATOR_GROUP_ID_AP()
        {
          
            // The procedure first counts OPERATOR_GROUP_TABLE rows for the given operator and
            // group. With a count of 0 nothing else runs, so an operator not linked to the group
            // gets an empty result, not an error. Otherwise MODE=0 picks the user branch and any
            // other MODE, NULL included (IF(NULL=0) is not true), picks the computer branch. Both
            // branches then read MODE_OF_LICENCE from REGISTRATION_TABLE where SOLUTION=0. A value
            // of 0 runs the computer-licence queries; any other value runs the terminal-server
            // queries, which add USER_FEATURES with UF.EAP=1 to the joins.
            string strStoredProcedure = null;
            // Each licence case has two queries. GROUP_ID=1 in the user branch, or GROUP_ID=2 in
            // the computer branch, skips the group tree: it returns every match with CF.EAP=1
            // whose computer group (user branch) or user group (computer branch) is one of the
            // operator's groups. Any other GROUP_ID also requires that group to come from
            // GET_CHILDREN(:GROUP_ID), and through OT.GROUP_ID=:GROUP_ID that the computer or the
            // user sit in GROUP_ID itself. Example: MODE=0, licence 0, GROUP_ID=5 yields users on
            // EAP computers whose group is from GET_CHILDREN(5) and among the operator's groups,
            // where the computer or the user is in group 5.
            strStoredProcedure =
             " CREATE PROCEDURE PCUSER_GET_OPERATOR_GROUP_ID_AP(  " + Environment.NewLine +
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
                  "       CT.GROUP_ID IN(SELECT GROUP_ID FROM OPERATOR_GROUP_TABLE WHERE OPERATOR_ID=:OPERATOR_ID)  " + Environment.NewLine +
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
                  "          OT.GROUP_ID=:GROUP_ID  " + Environment.NewLine +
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
                  "          AND  " + Environment.NewLine +
                  "          CT.GROUP_ID IN(SELECT GROUP_ID FROM OPERATOR_GROUP_TABLE WHERE OPERATOR_ID=:OPERATOR_ID)  " + Environment.NewLine +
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
                  "      AND  " + Environment.NewLine +
                  "      CT.GROUP_ID IN(SELECT GROUP_ID FROM OPERATOR_GROUP_TABLE WHERE OPERATOR_ID=:OPERATOR_ID)  " + Environment.NewLine +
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
                  "          CT.GROUP_ID IN(SELECT GROUP_ID FROM OPERATOR_GROUP_TABLE WHERE OPERATOR_ID=:OPERATOR_ID)  " + Environment.NewLine +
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
                  "          UT.GROUP_ID IN(SELECT GROUP_ID FROM OPERATOR_GROUP_TABLE WHERE OPERATOR_ID=:OPERATOR_ID)  " + Environment.NewLine +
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
                  "          /*AND  " + Environment.NewLine +
                  "          CT.GROUP_ID IN(SELECT GROUP_ID FROM OPERATOR_GROUP_TABLE WHERE OPERATOR_ID=:OPERATOR_ID)*/  " + Environment.NewLine +
                  "          AND  " + Environment.NewLine +
                  "          UT.GROUP_ID IN(SELECT GROUP_ID FROM OPERATOR_GROUP_TABLE WHERE OPERATOR_ID=:OPERATOR_ID)  " + Environment.NewLine +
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
                  "          UT.GROUP_ID IN(SELECT GROUP_ID FROM OPERATOR_GROUP_TABLE WHERE OPERATOR_ID=:OPERATOR_ID)  " + Environment.NewLine +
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
                  "          COMPUTER_TABLE CT, COMPUTER_USER_TABLE CUT, USER_TABLE UT,COMPUTER_FEATURES CF, USER_FEATURES UF,OPERATOR_GROUP_TABLE OT  " + Environment.NewLine +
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
                  "          UF.USER_ID=CUT.USER_ID  " + Environment.NewLine +
                  "          AND  " + Environment.NewLine +
                  "          UF.EAP=1  " + Environment.NewLine +
                  "         /* AND  " + Environment.NewLine +
                  "          CT.GROUP_ID IN(SELECT GROUP_ID FROM OPERATOR_GROUP_TABLE WHERE OPERATOR_ID=:OPERATOR_ID)*/  " + Environment.NewLine +
                  "          AND  " + Environment.NewLine +
                  "          UT.GROUP_ID IN(SELECT GROUP_ID FROM OPERATOR_GROUP_TABLE WHERE OPERATOR_ID=:OPERATOR_ID)  " + Environment.NewLine +
                  "          INTO :PCUSER_ID,:PCUSER_NAME  " + Environment.NewLine +
                  "          DO  " + Environment.NewLine +
                  "            BEGIN  " + Environment.NewLine +
                  "            SUSPEND;  " + Environment.NewLine +
                  "            END  " + Environment.NewLine +
                  "        END  " + Environment.NewLine +
                  "     END  " + Environment.NewLine +
                  " END  " + Environment.NewLine +
                  " END  " + Environment.NewLine +
                  "END;";
            // The text is returned unchanged; this method does not run it. Each fragment ends with
            // spaces and Environment.NewLine, so keywords from adjoining fragments never merge. In
            // the user branch PCUSER_ID and PCUSER_NAME hold a user id and name, and in the
            // computer branch a computer id and name, so whoever reads the rows must know which
            // MODE was passed. If no REGISTRATION_TABLE row has SOLUTION=0, MODE_OF_LICENCE stays
            // at its initial NULL and the terminal-server queries run.
            return strStoredProcedure;
        }
    }
}
