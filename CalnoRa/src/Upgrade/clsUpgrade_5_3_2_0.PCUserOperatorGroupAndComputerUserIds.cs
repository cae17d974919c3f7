/*
 * Builds the full text of three ALTER PROCEDURE statements and returns each as a string, without
 * running any of them. Each method concatenates SQL fragments, inserting Environment.NewLine
 * between them so the stored procedure source keeps one SQL line per fragment. Two procedures
 * return rows of id, name and status. A MODE argument picks the shape of those rows, and
 * MODE_OF_LICENCE, read from REGISTRATION_TABLE, picks which feature flags must be set. The third
 * procedure maps a pair of ids to matching COMPUTER_USER_ID rows. The methods share no state and
 * can be called in any order.
 */
using System;

namespace CalnoRa.Upgrade
{
    partial class clsUpgrade_5_3_2_0
    {
        /// <summary>
        /// Builds the statement that alters PCUSER_GET_OPERATOR_GROUP_ID
        /// </summary>
        public string ALTER_PCUSER_GET_OPERATOR_GROUP_ID()
        {
            // The body yields no rows at all unless OPERATOR_GROUP_TABLE has at least one row
            // pairing OPERATOR_ID with GROUP_ID, because the outer IF on GROUP_COUNT has no ELSE.
            // After that gate, MODE=0 emits users (USER_ID, USER_NAME, LOGIN_COUNT), and any other
            // MODE emits computers (COMPUTER_ID, COMPUTER_NAME, CONNECTION_STATUS). Both kinds of
            // row go into the same PCUSER_ID, PCUSER_NAME and LOGIN_STATUS outputs. When
            // MODE_OF_LICENCE is 0, only COMPUTER_FEATURES.EBR=1 is required; otherwise
            // USER_FEATURES.EBR=1 is required as well. Each SUSPEND inside a FOR SELECT loop hands
            // one row back to the caller.
            String strProcedure = " ALTER PROCEDURE PCUSER_GET_OPERATOR_GROUP_ID( " +
            System.Environment.NewLine + "   GROUP_ID SMALLINT, " +
            System.Environment.NewLine + "   OPERATOR_ID INTEGER, " +
            System.Environment.NewLine + "   MODE SMALLINT) " +
            System.Environment.NewLine + " RETURNS( " +
            System.Environment.NewLine + "   PCUSER_ID INTEGER, " +
            System.Environment.NewLine + "   PCUSER_NAME VARCHAR(63), " +
            System.Environment.NewLine + "   LOGIN_STATUS INTEGER ) " +
            System.Environment.NewLine + " AS " +
            System.Environment.NewLine + " DECLARE VARIABLE MODE_OF_LICENCE SMALLINT; " +
            System.Environment.NewLine + " DECLARE VARIABLE GROUP_COUNT INTEGER; " +
            System.Environment.NewLine + " BEGIN " +
            System.Environment.NewLine + " SELECT COUNT(GROUP_ID) FROM OPERATOR_GROUP_TABLE WHERE OPERATOR_ID=:OPERATOR_ID AND GROUP_ID=:GROUP_ID INTO :GROUP_COUNT; " +
            System.Environment.NewLine + " IF(GROUP_COUNT>0) THEN " +
            System.Environment.NewLine + " BEGIN " +
            System.Environment.NewLine + "  IF(MODE=0) THEN " +
            System.Environment.NewLine + "      /*PC MODE*/ " +
            System.Environment.NewLine + "     BEGIN " +
            System.Environment.NewLine + "     SELECT MODE_OF_LICENCE FROM REGISTRATION_TABLE WHERE SOLUTION=2 INTO :MODE_OF_LICENCE; " +
            System.Environment.NewLine + "     IF(MODE_OF_LICENCE=0) THEN " +
            System.Environment.NewLine + "     BEGIN " +
            System.Environment.NewLine + "     /*COMPUTER*/ " +
            System.Environment.NewLine + "      IF(GROUP_ID=1) THEN " +
            System.Environment.NewLine + "      BEGIN " +
            System.Environment.NewLine + "      FOR SELECT DISTINCT UT.USER_ID,UT.USER_NAME , UT.LOGIN_COUNT    " +
            System.Environment.NewLine + " \t FROM USER_TABLE UT,COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF,COMPUTER_TABLE CT,OPERATOR_GROUP_TABLE OT " +
            System.Environment.NewLine + "      WHERE CUT.USER_ID=UT.USER_ID AND CUT.COMPUTER_ID=CF.COMPUTER_ID AND CF.EBR=1 AND CT.COMPUTER_ID=CUT.COMPUTER_ID   " +
            System.Environment.NewLine + " \t \tAND (CT.GROUP_ID= OT.GROUP_ID AND OT.OPERATOR_ID=:OPERATOR_ID) " +
            System.Environment.NewLine + "      INTO :PCUSER_ID,:PCUSER_NAME, :LOGIN_STATUS " +
            System.Environment.NewLine + "        DO " +
            System.Environment.NewLine + "            BEGIN " +
            System.Environment.NewLine + "            \tSUSPEND; " +
            System.Environment.NewLine + "            END " +
            System.Environment.NewLine + "      END " +
            System.Environment.NewLine + "      ELSE " +
            System.Environment.NewLine + "      BEGIN " +
            System.Environment.NewLine + "      FOR SELECT DISTINCT UT.USER_ID,UT.USER_NAME, UT.LOGIN_COUNT " +
            System.Environment.NewLine + "         FROM COMPUTER_TABLE CT, COMPUTER_USER_TABLE CUT, USER_TABLE UT, COMPUTER_FEATURES CF,OPERATOR_GROUP_TABLE OT " +
            System.Environment.NewLine + "          WHERE CT.GROUP_ID IN (SELECT GROUP_ID FROM GET_CHILDREN(:GROUP_ID)) " +
            System.Environment.NewLine + " \t\t\t AND (OT.GROUP_ID= CT.GROUP_ID OR OT.GROUP_ID= UT.GROUP_ID)  " +
            System.Environment.NewLine + " \t\t\t AND CT.COMPUTER_ID = CUT.COMPUTER_ID AND CUT.USER_ID=UT.USER_ID " +
            System.Environment.NewLine + " \t\t\t AND CUT.COMPUTER_ID=CF.COMPUTER_ID AND CF.EBR=1 " +
            System.Environment.NewLine + " \t\t\t AND (CT.GROUP_ID= OT.GROUP_ID AND OT.OPERATOR_ID=:OPERATOR_ID) " +
            System.Environment.NewLine + "          INTO :PCUSER_ID,:PCUSER_NAME, :LOGIN_STATUS " +
            System.Environment.NewLine + "          DO " +
            System.Environment.NewLine + "            BEGIN " +
            System.Environment.NewLine + " \t           SUSPEND; " +
            System.Environment.NewLine + "            END " +
            System.Environment.NewLine + "       END " +
            System.Environment.NewLine + "     END " +
            System.Environment.NewLine + "     ELSE " +
            System.Environment.NewLine + "     BEGIN " +
            System.Environment.NewLine + "     /*TERMINAL SERVER*/ " +
            System.Environment.NewLine + "      IF(GROUP_ID=1) THEN " +
            System.Environment.NewLine + "      BEGIN " +
            System.Environment.NewLine + "      \tFOR SELECT DISTINCT UT.USER_ID,UT.USER_NAME, UT.LOGIN_COUNT  " +
            System.Environment.NewLine + " \t\t\tFROM USER_TABLE UT,COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF ,USER_FEATURES UF ,COMPUTER_TABLE CT,OPERATOR_GROUP_TABLE OT " +
            System.Environment.NewLine + "     \t WHERE CUT.USER_ID=UT.USER_ID AND CUT.COMPUTER_ID=CF.COMPUTER_ID AND CF.EBR=1 " +
            System.Environment.NewLine + " \t\t   AND UF.USER_ID=CUT.USER_ID AND UT.USER_ID= UF.USER_ID AND UF.EBR=1 AND CT.COMPUTER_ID=CUT.COMPUTER_ID  " +
            System.Environment.NewLine + " \t\t   AND (CT.GROUP_ID= OT.GROUP_ID AND OT.OPERATOR_ID=:OPERATOR_ID)  " +
            System.Environment.NewLine + "      \tINTO :PCUSER_ID,:PCUSER_NAME, :LOGIN_STATUS " +
            System.Environment.NewLine + "        DO " +
            System.Environment.NewLine + "            BEGIN " +
            System.Environment.NewLine + "           \t SUSPEND; " +
            System.Environment.NewLine + "            END " +
            System.Environment.NewLine + "      END " +
            System.Environment.NewLine + "      ELSE " +
            System.Environment.NewLine + "      BEGIN " +
            System.Environment.NewLine + "      FOR SELECT DISTINCT UT.USER_ID,UT.USER_NAME, UT.LOGIN_COUNT " +
            System.Environment.NewLine + "         FROM  COMPUTER_TABLE CT, COMPUTER_USER_TABLE CUT, USER_TABLE UT,COMPUTER_FEATURES CF, USER_FEATURES UF,OPERATOR_GROUP_TABLE OT " +
            System.Environment.NewLine + "          WHERE CT.GROUP_ID IN (SELECT GROUP_ID FROM GET_CHILDREN(:GROUP_ID)) " +
            System.Environment.NewLine + " \t\t\t AND (OT.GROUP_ID= CT.GROUP_ID OR OT.GROUP_ID= UT.GROUP_ID)   " +
            System.Environment.NewLine + " \t\t\t AND CT.COMPUTER_ID = CUT.COMPUTER_ID AND CUT.USER_ID=UT.USER_ID  " +
            System.Environment.NewLine + " \t\t\t AND CUT.COMPUTER_ID=CF.COMPUTER_ID AND CF.EBR=1 AND UF.USER_ID=CUT.USER_ID AND UT.USER_ID= UF.USER_ID AND UF.EBR=1  " +
            System.Environment.NewLine + " \t\t\t AND (CT.GROUP_ID= OT.GROUP_ID AND OT.OPERATOR_ID=:OPERATOR_ID) " +
            System.Environment.NewLine + "          INTO :PCUSER_ID,:PCUSER_NAME, :LOGIN_STATUS " +
            System.Environment.NewLine + "          DO " +
            System.Environment.NewLine + "            BEGIN " +
            System.Environment.NewLine + "            SUSPEND; " +
            System.Environment.NewLine + "            END " +
            System.Environment.NewLine + "       END " +
            System.Environment.NewLine + "     END " +
            System.Environment.NewLine + " END " +
            System.Environment.NewLine + " ELSE " +
            System.Environment.NewLine + "   /*USER MODE*/ " +
            System.Environment.NewLine + " BEGIN " +
            System.Environment.NewLine + "     SELECT MODE_OF_LICENCE FROM REGISTRATION_TABLE WHERE SOLUTION=2 INTO :MODE_OF_LICENCE; " +
            System.Environment.NewLine + "     IF(MODE_OF_LICENCE=0) THEN " +
            System.Environment.NewLine + "     BEGIN " +
            System.Environment.NewLine + "     /*COMPUTER*/ " +
            System.Environment.NewLine + "       IF(GROUP_ID=2) THEN " +
            System.Environment.NewLine + "      BEGIN " +
            System.Environment.NewLine + "        FOR SELECT DISTINCT CT.COMPUTER_ID, CT.COMPUTER_NAME, CT.CONNECTION_STATUS  " +
            System.Environment.NewLine + "          FROM COMPUTER_TABLE CT,COMPUTER_FEATURES CF,COMPUTER_USER_TABLE CUT, USER_TABLE UT,OPERATOR_GROUP_TABLE OT " +
            System.Environment.NewLine + "          WHERE CT.COMPUTER_ID=CF.COMPUTER_ID AND CF.EBR=1 AND CUT.COMPUTER_ID= CT.COMPUTER_ID " +
            System.Environment.NewLine + " \t         AND CUT.USER_ID=UT.USER_ID AND (UT.GROUP_ID= OT.GROUP_ID AND OT.OPERATOR_ID=:OPERATOR_ID) " +
            System.Environment.NewLine + "          INTO :PCUSER_ID,:PCUSER_NAME, :LOGIN_STATUS " +
            System.Environment.NewLine + "       DO " +
            System.Environment.NewLine + "            BEGIN " +
            System.Environment.NewLine + "            \tSUSPEND; " +
            System.Environment.NewLine + "            END " +
            System.Environment.NewLine + "      END " +
            System.Environment.NewLine + "      ELSE " +
            System.Environment.NewLine + "      BEGIN " +
            System.Environment.NewLine + "          FOR SELECT DISTINCT CT.COMPUTER_ID,CT.COMPUTER_NAME, CT.CONNECTION_STATUS  " +
            System.Environment.NewLine + "          FROM COMPUTER_TABLE CT, COMPUTER_USER_TABLE CUT, USER_TABLE UT,COMPUTER_FEATURES CF,OPERATOR_GROUP_TABLE OT " +
            System.Environment.NewLine + "          WHERE UT.GROUP_ID IN (SELECT GROUP_ID FROM GET_CHILDREN(:GROUP_ID))  " +
            System.Environment.NewLine + " \t\t\t AND (OT.GROUP_ID= CT.GROUP_ID OR OT.GROUP_ID= UT.GROUP_ID)  " +
            System.Environment.NewLine + " \t\t\t AND UT.USER_ID = CUT.USER_ID AND CUT.COMPUTER_ID=CT.COMPUTER_ID " +
            System.Environment.NewLine + " \t\t\t AND CT.COMPUTER_ID=CF.COMPUTER_ID AND CF.COMPUTER_ID= CUT.COMPUTER_ID  " +
            System.Environment.NewLine + " \t\t\t AND CF.EBR=1 AND (UT.GROUP_ID= OT.GROUP_ID AND OT.OPERATOR_ID=:OPERATOR_ID) " +
            System.Environment.NewLine + "          INTO :PCUSER_ID,:PCUSER_NAME, :LOGIN_STATUS " +
            System.Environment.NewLine + "          DO " +
            System.Environment.NewLine + "            BEGIN " +
            System.Environment.NewLine + "            \tSUSPEND; " +
            System.Environment.NewLine + "            END " +
            System.Environment.NewLine + "        END " +
            System.Environment.NewLine + "     END " +
            System.Environment.NewLine + "     ELSE " +
            System.Environment.NewLine + "     BEGIN " +
            System.Environment.NewLine + "     /*TERMINAL SERVER*/ " +
            System.Environment.NewLine + "        IF(GROUP_ID=2) THEN " +
            System.Environment.NewLine + "      BEGIN " +
            System.Environment.NewLine + "       FOR SELECT DISTINCT CT.COMPUTER_ID, CT.COMPUTER_NAME, CT.CONNECTION_STATUS  " +
            System.Environment.NewLine + "       FROM COMPUTER_TABLE CT,COMPUTER_FEATURES CF,USER_FEATURES UF, COMPUTER_USER_TABLE CUT,USER_TABLE UT,OPERATOR_GROUP_TABLE OT " +
            System.Environment.NewLine + "          WHERE CT.COMPUTER_ID=CF.COMPUTER_ID AND CUT.USER_ID=UT.USER_ID AND CUT.COMPUTER_ID=CT.COMPUTER_ID " +
            System.Environment.NewLine + "          AND CUT.USER_ID= UF.USER_ID AND CUT.COMPUTER_ID=CF.COMPUTER_ID AND UF.EBR=1 AND CF.EBR=1 " +
            System.Environment.NewLine + "           AND (UT.GROUP_ID= OT.GROUP_ID AND OT.OPERATOR_ID=:OPERATOR_ID) " +
            System.Environment.NewLine + "          INTO :PCUSER_ID,:PCUSER_NAME, :LOGIN_STATUS " +
            System.Environment.NewLine + "       DO " +
            System.Environment.NewLine + "            BEGIN " +
            System.Environment.NewLine + "            \tSUSPEND; " +
            System.Environment.NewLine + "            END " +
            System.Environment.NewLine + "      END " +
            System.Environment.NewLine + "      ELSE " +
            System.Environment.NewLine + "      BEGIN " +
            System.Environment.NewLine + "          FOR SELECT DISTINCT CT.COMPUTER_ID,CT.COMPUTER_NAME, CT.CONNECTION_STATUS  " +
            System.Environment.NewLine + "          FROM COMPUTER_TABLE CT, COMPUTER_USER_TABLE CUT, USER_TABLE UT,COMPUTER_FEATURES CF,USER_FEATURES UF,OPERATOR_GROUP_TABLE OT " +
            System.Environment.NewLine + "          WHERE UT.GROUP_ID IN (SELECT GROUP_ID FROM GET_CHILDREN(:GROUP_ID))  " +
            System.Environment.NewLine + " \t\t\t AND (OT.GROUP_ID= CT.GROUP_ID OR OT.GROUP_ID= UT.GROUP_ID)  " +
            System.Environment.NewLine + " \t\t\t AND UT.USER_ID = CUT.USER_ID AND UF.USER_ID=CUT.USER_ID AND UF.EBR=1 " +
            System.Environment.NewLine + " \t\t\t AND CUT.COMPUTER_ID=CT.COMPUTER_ID AND CT.COMPUTER_ID=CF.COMPUTER_ID AND CF.COMPUTER_ID= CUT.COMPUTER_ID " +
            System.Environment.NewLine + " \t\t\t AND CF.EBR=1  AND (UT.GROUP_ID= OT.GROUP_ID AND OT.OPERATOR_ID=:OPERATOR_ID) " +
            System.Environment.NewLine + "          INTO :PCUSER_ID,:PCUSER_NAME, :LOGIN_STATUS " +
            System.Environment.NewLine + "          DO " +
            System.Environment.NewLine + "            BEGIN " +
            System.Environment.NewLine + "            \tSUSPEND; " +
            System.Environment.NewLine + "            END " +
            System.Environment.NewLine + "        END " +
            System.Environment.NewLine + "     END " +
            System.Environment.NewLine + " END " +
            System.Environment.NewLine + " END " +
            System.Environment.NewLine + " END ";
            // The group test differs by mode. In the PC-mode branches, GROUP_ID=1 skips
            // GET_CHILDREN and keeps computers whose CT.GROUP_ID is one of the operator's groups.
            // In the user-mode branches, the same shortcut is taken for GROUP_ID=2 and tests
            // UT.GROUP_ID instead. Any other GROUP_ID limits rows to groups returned by
            // GET_CHILDREN(GROUP_ID). For example, GROUP_ID=5, OPERATOR_ID=7, MODE=1 with
            // MODE_OF_LICENCE=0 passes the count check only if operator 7 holds group 5. It then
            // lists distinct computers with EBR=1 whose users sit in a child group of 5 that
            // operator 7 also holds.
            return strProcedure;
        }

        /// <summary>
        /// Builds the statement that alters PCUSER_GET_COMPUTERUSERID_BR
        /// </summary>
        public string ALTER_PCUSER_GET_COMPUTERUSERID_BR()
        {
            // Both ID parameters are INTEGER, like the output COMPUTER_USER_ID, so any id can be
            // passed.
            String strProcedure = " ALTER PROCEDURE PCUSER_GET_COMPUTERUSERID_BR( " +
                System.Environment.NewLine + "   OBJECT_ID INTEGER, " +
                System.Environment.NewLine + "   COMPUSERID INTEGER, " +
                System.Environment.NewLine + "   MODE SMALLINT) " +
                System.Environment.NewLine + " RETURNS( " +
                System.Environment.NewLine + "   COMPUTER_USER_ID INTEGER) " +
                System.Environment.NewLine + " AS " +
                System.Environment.NewLine + " BEGIN  " +
                System.Environment.NewLine + "  IF(MODE=0)THEN  " +
                System.Environment.NewLine + "  /*PC MODE*/  " +
                System.Environment.NewLine + "    BEGIN  " +
                System.Environment.NewLine + "    FOR SELECT COMPUTER_USER_ID FROM COMPUTER_USER_TABLE WHERE COMPUTER_ID=:OBJECT_ID  AND USER_ID= :COMPUSERID INTO :COMPUTER_USER_ID  " +
                System.Environment.NewLine + "      DO  " +
                System.Environment.NewLine + "        BEGIN  " +
                System.Environment.NewLine + "        SUSPEND;  " +
                System.Environment.NewLine + "      END  " +
                System.Environment.NewLine + "    END  " +
                System.Environment.NewLine + "  ELSE IF(MODE=1) THEN  " +
                System.Environment.NewLine + "  /*USER MODE*/  " +
                System.Environment.NewLine + "    BEGIN  " +
                System.Environment.NewLine + "      FOR SELECT COMPUTER_USER_ID FROM COMPUTER_USER_TABLE WHERE USER_ID=:OBJECT_ID AND COMPUTER_ID = :COMPUSERID INTO :COMPUTER_USER_ID  " +
                System.Environment.NewLine + "      DO  " +
                System.Environment.NewLine + "        BEGIN  " +
                System.Environment.NewLine + "        SUSPEND;  " +
                System.Environment.NewLine + "      END  " +
                System.Environment.NewLine + "    END  " +
                System.Environment.NewLine + "  END; ";

            // When MODE=0, OBJECT_ID is matched to COMPUTER_ID and COMPUSERID to USER_ID. When
            // MODE=1, the two roles swap. For example, OBJECT_ID=10, COMPUSERID=3, MODE=1 returns
            // the COMPUTER_USER_ID of every row with USER_ID=10 and COMPUTER_ID=3. Any other MODE
            // value returns no rows, because the IF/ELSE IF chain has no final ELSE. Several
            // matching rows each produce their own output row, since the lookup is a FOR SELECT
            // loop with SUSPEND.
            return strProcedure;
        }
         /// <summary>
         /// Returns the ALTER text for PCUSER_GET_ID_AP. That procedure lists either the users of
         /// one computer or the computers of one user, filtered on EAP feature flags. Unlike the
         /// group procedure above, it does no operator or group membership check.
         /// </summary>
         public string ALTER_PCUSER_GET_ID_AP()
        {
           // MODE=0 treats OBJECT_ID as a COMPUTER_ID and returns distinct users linked to it
           // through COMPUTER_USER_TABLE. Every other MODE value falls into the plain ELSE branch.
           // That branch treats OBJECT_ID as a USER_ID and returns distinct computers linked to
           // that user. MODE_OF_LICENCE is read from REGISTRATION_TABLE with SOLUTION=0, not the
           // SOLUTION=2 used by PCUSER_GET_OPERATOR_GROUP_ID. When that value is 0, only
           // COMPUTER_FEATURES.EAP=1 is required; otherwise USER_FEATURES.EAP=1 must also hold.
           // OBJECT_ID is declared SMALLINT here, so callers must pass ids that fit that type. The
           // bracketed remarks inside the strings become comments in the stored procedure body and
           // do not run.
           string strAlteredQuery=" ALTER PROCEDURE PCUSER_GET_ID_AP(OBJECT_ID SMALLINT, MODE SMALLINT) "+
                                  System.Environment.NewLine +" RETURNS( PCUSER_ID INTEGER, PCUSER_NAME VARCHAR(63),LOGIN_STATUS INTEGER) "+
                                  System.Environment.NewLine +" AS "+
                                  System.Environment.NewLine +" DECLARE VARIABLE MODE_OF_LICENCE SMALLINT; "+
                                  System.Environment.NewLine +" BEGIN "+
                                  System.Environment.NewLine +"   IF(MODE=0) THEN "+
                                  System.Environment.NewLine +"   /*PC MODE*/ "+
                                  System.Environment.NewLine +"   BEGIN "+
                                  System.Environment.NewLine +"  "+
                                  System.Environment.NewLine +"     SELECT MODE_OF_LICENCE FROM REGISTRATION_TABLE WHERE SOLUTION=0 INTO :MODE_OF_LICENCE; "+
                                  System.Environment.NewLine +"     IF(MODE_OF_LICENCE=0) THEN "+
                                  System.Environment.NewLine +"     BEGIN "+
                                  System.Environment.NewLine +"     /*COMPUTER*/ "+
                                  System.Environment.NewLine +"      FOR SELECT DISTINCT CUT.USER_ID,UT.USER_NAME, UT.LOGIN_COUNT   "+
                                  System.Environment.NewLine +" \t\t FROM  COMPUTER_USER_TABLE CUT, USER_TABLE UT,COMPUTER_FEATURES CF "+
                                  System.Environment.NewLine +" \t\t WHERE CUT.COMPUTER_ID = :OBJECT_ID AND CF.COMPUTER_ID=CUT.COMPUTER_ID AND  "+
                                  System.Environment.NewLine +" \t\t\t\tCF.EAP=1 AND CUT.USER_ID=UT.USER_ID  "+
                                  System.Environment.NewLine +" \t\tINTO :PCUSER_ID,:PCUSER_NAME, :LOGIN_STATUS  "+
                                  System.Environment.NewLine +"        DO "+
                                  System.Environment.NewLine +"          BEGIN "+
                                  System.Environment.NewLine +"               /* make users of those computer as disconnected */ "+
                                  System.Environment.NewLine +"          SUSPEND; "+
                                  System.Environment.NewLine +"          END "+
                                  System.Environment.NewLine +"    END "+ 
                                  System.Environment.NewLine +"    ELSE "+
                                  System.Environment.NewLine +"    BEGIN "+
                                  System.Environment.NewLine +"    /*TERMIANL SERVER*/ "+
                                  System.Environment.NewLine +"     FOR SELECT DISTINCT CUT.USER_ID,UT.USER_NAME, UT.LOGIN_COUNT  "+
                                  System.Environment.NewLine +" \t\tFROM COMPUTER_USER_TABLE CUT, USER_TABLE UT,COMPUTER_FEATURES CF,USER_FEATURES UF "+
                                  System.Environment.NewLine +" \t\tWHERE CUT.COMPUTER_ID = :OBJECT_ID AND CF.COMPUTER_ID=CUT.COMPUTER_ID  "+
                                  System.Environment.NewLine +" \t\t\t\tAND CF.EAP=1 AND UF.USER_ID=CUT.USER_ID AND UF.EAP=1 "+
                                  System.Environment.NewLine +" \t\t\t\tAND CUT.USER_ID=UT.USER_ID  "+
                                  System.Environment.NewLine +" \t\tINTO :PCUSER_ID,:PCUSER_NAME, :LOGIN_STATUS  "+
                                  System.Environment.NewLine +"     DO "+
                                  System.Environment.NewLine +"      BEGIN "+
                                  System.Environment.NewLine +"      /* make users of those computer as disconnected */ "+
                                  System.Environment.NewLine +"           SUSPEND; "+
                                  System.Environment.NewLine +"      END "+
                                  System.Environment.NewLine +"    END "+
                                  System.Environment.NewLine +"  "+                
                                  System.Environment.NewLine +" END "+
                                  System.Environment.NewLine +"   ELSE "+
                                  System.Environment.NewLine +" BEGIN "+
                                  System.Environment.NewLine +"   /*USER MODE*/ "+
                                  System.Environment.NewLine +" \tSELECT MODE_OF_LICENCE FROM REGISTRATION_TABLE WHERE SOLUTION=0 INTO :MODE_OF_LICENCE; "+
                                  System.Environment.NewLine +" \tIF(MODE_OF_LICENCE=0) THEN "+
                                  System.Environment.NewLine +" \t   BEGIN "+
                                  System.Environment.NewLine +" \t   /*COMPUTER*/ "+
                                  System.Environment.NewLine +" \t   FOR SELECT DISTINCT CUT.COMPUTER_ID,CT.COMPUTER_NAME, CT.CONNECTION_STATUS   "+
                                  System.Environment.NewLine +" \t\t\tFROM COMPUTER_USER_TABLE CUT, COMPUTER_TABLE CT,COMPUTER_FEATURES CF "+
                                  System.Environment.NewLine +" \t\t\tWHERE CUT.USER_ID = :OBJECT_ID AND CF.COMPUTER_ID=CUT.COMPUTER_ID "+
                                  System.Environment.NewLine +" \t\t\t\tAND CF.EAP=1 AND CUT.COMPUTER_ID=CT.COMPUTER_ID  "+
                                  System.Environment.NewLine +" \t\t\tINTO :PCUSER_ID,:PCUSER_NAME, :LOGIN_STATUS "+
                                  System.Environment.NewLine +" \t\t\tDO "+
                                  System.Environment.NewLine +" \t\t\t BEGIN "+
                                  System.Environment.NewLine +" \t\t\t /* make users of those computer as disconnected */ "+
                                  System.Environment.NewLine +" \t\t\t\t  SUSPEND; "+
                                  System.Environment.NewLine +" \t\t\t END "+ 
                                  System.Environment.NewLine +" \t   END "+
                                  System.Environment.NewLine +"    ELSE "+ 
                                  System.Environment.NewLine +" \t   BEGIN "+
                                  System.Environment.NewLine +" \t   /*TERMINAL SERVER*/ "+
                                  System.Environment.NewLine +" \t\t  FOR SELECT DISTINCT CUT.COMPUTER_ID,CT.COMPUTER_NAME, CT.CONNECTION_STATUS  "+
                                  System.Environment.NewLine +" \t\t\tFROM COMPUTER_USER_TABLE CUT, COMPUTER_TABLE CT,COMPUTER_FEATURES CF,USER_FEATURES UF "+
                                  System.Environment.NewLine +" \t\t\tWHERE CUT.USER_ID = :OBJECT_ID AND CF.COMPUTER_ID=CUT.COMPUTER_ID  "+
                                  System.Environment.NewLine +" \t\t\t\tAND CF.EAP=1 AND UF.USER_ID=CUT.USER_ID  "+
                                  System.Environment.NewLine +" \t\t\t\tAND UF.EAP=1 AND CUT.COMPUTER_ID=CT.COMPUTER_ID "+
                                  System.Environment.NewLine +" \t\t\tINTO :PCUSER_ID,:PCUSER_NAME, :LOGIN_STATUS "+
                                  System.Environment.NewLine +" \t\t\tDO "+
                                  System.Environment.NewLine +" \t\t\t BEGIN "+
                                  System.Environment.NewLine +" \t\t\t /* make users of those computer as disconnected */ "+
                                  System.Environment.NewLine +" \t\t\t\t  SUSPEND; "+
                                  System.Environment.NewLine +" \t\t\t END "+ 
                                  System.Environment.NewLine +" \t   END "+
                                  System.Environment.NewLine +" END "+
                                  System.Environment.NewLine +" END ";
           
           // The returned text is only the statement; the caller must run it for the procedure to
           // change. The tabs and spaces inside the literals affect only the layout of the stored
           // source, not what the procedure does.
           return strAlteredQuery;
        }

    }
}
