/*
 * Builds the text of two ALTER PROCEDURE statements in Firebird-style PSQL. Each statement
 * redefines a selectable procedure that lists either users or computers for a group tree, keeping
 * only rows whose COMPUTER_FEATURES.EAP (and in terminal-server licensing also USER_FEATURES.EAP)
 * is 1. The C# methods only assemble and return strings; nothing here opens a connection or runs
 * the DDL. Both procedures read MODE_OF_LICENCE from REGISTRATION_TABLE when they run, to choose
 * between a computer-licence branch and a terminal-server branch. The second procedure repeats the
 * branch layout of the first, but it first checks that the operator holds the requested group and
 * then joins OPERATOR_GROUP_TABLE to limit rows to that operator's groups.
 */
namespace CalnoRa.Upgrade
{
    partial class clsUpgrade_5_3_2_0
    {
        /// <summary>
        /// Returns DDL that redefines PCUSER_GROUP_GET_ID_AP, which emits rows through SUSPEND
        /// inside FOR SELECT loops, so callers read it with SELECT ... FROM. MODE=0 lists users
        /// (USER_ID, USER_NAME, LOGIN_COUNT). Any other MODE, including NULL, fails IF(MODE=0),
        /// takes the ELSE branch and lists computers. In PC mode, GROUP_ID=1 means every user
        /// linked through COMPUTER_USER_TABLE to a computer whose COMPUTER_FEATURES.EAP is 1. Any
        /// other id keeps only computers whose GROUP_ID is among the rows GET_CHILDREN(:GROUP_ID)
        /// returns.
        /// </summary>
        public string ALTER_PCUSER_GROUP_GET_ID_AP()
        {
            // In user mode the root id is 2, not 1. GROUP_ID=2 under computer licensing lists
            // every computer with CF.EAP=1 without joining COMPUTER_USER_TABLE, so computers with
            // no linked user appear too. Under terminal-server licensing, the same id requires a
            // linked user whose USER_FEATURES.EAP is 1. Other ids reach computers through users
            // whose USER_TABLE.GROUP_ID is in GET_CHILDREN(:GROUP_ID). Computer rows reuse the
            // output columns: PCUSER_ID carries COMPUTER_ID, PCUSER_NAME carries COMPUTER_NAME and
            // LOGIN_STATUS carries CONNECTION_STATUS. Each fragment ends with Environment.NewLine,
            // so the stored source keeps its line layout.
            string strQuery = " ALTER PROCEDURE PCUSER_GROUP_GET_ID_AP(GROUP_ID SMALLINT, MODE SMALLINT) " + System.Environment.NewLine +
                             " RETURNS( PCUSER_ID INTEGER, PCUSER_NAME VARCHAR(63), LOGIN_STATUS INTEGER) " + System.Environment.NewLine + 
                             " AS " + System.Environment.NewLine + 
                             " DECLARE VARIABLE MODE_OF_LICENCE SMALLINT; " + System.Environment.NewLine + 
                             " BEGIN " + System.Environment.NewLine +
                             "     IF(MODE=0) THEN " + System.Environment.NewLine +
                             "      /*PC MODE*/ " + System.Environment.NewLine +
                             "     BEGIN " + System.Environment.NewLine +
                             "     SELECT MODE_OF_LICENCE FROM REGISTRATION_TABLE WHERE SOLUTION=0 INTO :MODE_OF_LICENCE; " + System.Environment.NewLine +
                             "     IF(MODE_OF_LICENCE=0) THEN " + System.Environment.NewLine +
                             "     BEGIN " + System.Environment.NewLine +
                             "     /*COMPUTER*/ " + System.Environment.NewLine +
                             "      IF(GROUP_ID=1) THEN " + System.Environment.NewLine +
                             "      BEGIN " + System.Environment.NewLine +
                             "      FOR SELECT DISTINCT UT.USER_ID,UT.USER_NAME, UT.LOGIN_COUNT   " + System.Environment.NewLine +
                             " \t\tFROM USER_TABLE UT,COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF " + System.Environment.NewLine +
                             " \t\tWHERE CUT.USER_ID=UT.USER_ID AND CUT.COMPUTER_ID=CF.COMPUTER_ID  " + System.Environment.NewLine +
                             " \t\t\tAND CF.EAP=1 " + System.Environment.NewLine +
                             " \t\tINTO :PCUSER_ID,:PCUSER_NAME, :LOGIN_STATUS " + System.Environment.NewLine +
                             "        DO " + System.Environment.NewLine +
                             "            BEGIN " + System.Environment.NewLine +
                             "            SUSPEND; " + System.Environment.NewLine +
                             "            END " + System.Environment.NewLine +
                             "      END " + System.Environment.NewLine +
                             "      ELSE " + System.Environment.NewLine +
                             "      BEGIN " + System.Environment.NewLine +
                             "      FOR SELECT DISTINCT UT.USER_ID,UT.USER_NAME, UT.LOGIN_COUNT " + System.Environment.NewLine +
                             " \t\t\tFROM COMPUTER_TABLE CT, COMPUTER_USER_TABLE CUT, USER_TABLE UT, COMPUTER_FEATURES CF " + System.Environment.NewLine +
                             " \t\t\tWHERE CT.GROUP_ID IN (SELECT GROUP_ID FROM GET_CHILDREN(:GROUP_ID)) " + System.Environment.NewLine +
                             " \t\t\t\tAND CT.COMPUTER_ID = CUT.COMPUTER_ID AND CUT.USER_ID=UT.USER_ID " + System.Environment.NewLine +
                             " \t\t\t\tAND CUT.COMPUTER_ID=CF.COMPUTER_ID AND CF.EAP=1 " + System.Environment.NewLine +
                             " \t\t\tINTO :PCUSER_ID,:PCUSER_NAME, :LOGIN_STATUS " + System.Environment.NewLine +
                             "          DO " + System.Environment.NewLine +
                             "            BEGIN " + System.Environment.NewLine +
                             " \t\t\tSUSPEND; " + System.Environment.NewLine +
                             "            END " + System.Environment.NewLine +
                             "       END " + System.Environment.NewLine +
                             "     END " + System.Environment.NewLine + 
                             "     ELSE " + System.Environment.NewLine +
                             "     BEGIN " + System.Environment.NewLine +
                             "     /*TERMINAL SERVER*/ " + System.Environment.NewLine +
                             "      IF(GROUP_ID=1) THEN " + System.Environment.NewLine +
                             "      BEGIN " + System.Environment.NewLine +
                             " \t\t FOR SELECT DISTINCT UT.USER_ID,UT.USER_NAME , UT.LOGIN_COUNT " + System.Environment.NewLine +
                             " \t\t\tFROM USER_TABLE UT,COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF ,USER_FEATURES UF " + System.Environment.NewLine +
                             " \t\t\tWHERE  CUT.USER_ID=UT.USER_ID AND CUT.COMPUTER_ID=CF.COMPUTER_ID AND CF.EAP=1 " + System.Environment.NewLine +
                             " \t\t\t\tAND UF.USER_ID=CUT.USER_ID AND UT.USER_ID= UF.USER_ID AND UF.EAP=1  " + System.Environment.NewLine +
                             " \t\t\tINTO :PCUSER_ID,:PCUSER_NAME, :LOGIN_STATUS " + System.Environment.NewLine +
                             " \t\t   DO " + System.Environment.NewLine +
                             " \t\t\t BEGIN " + System.Environment.NewLine +
                             " \t\t\t\tSUSPEND; " + System.Environment.NewLine +
                             " \t\t\t END " + System.Environment.NewLine +
                             "      END " + System.Environment.NewLine +
                             "      ELSE " + System.Environment.NewLine +
                             "      BEGIN " + System.Environment.NewLine +
                             " \t\tFOR SELECT DISTINCT UT.USER_ID,UT.USER_NAME, UT.LOGIN_COUNT " + System.Environment.NewLine +
                             " \t\t\tFROM COMPUTER_TABLE CT, COMPUTER_USER_TABLE CUT, USER_TABLE UT,COMPUTER_FEATURES CF, USER_FEATURES UF " + System.Environment.NewLine +
                             " \t\t\tWHERE CT.GROUP_ID IN (SELECT GROUP_ID FROM GET_CHILDREN(:GROUP_ID)) AND CT.COMPUTER_ID = CUT.COMPUTER_ID " + System.Environment.NewLine +
                             " \t\t\t\tAND CUT.USER_ID=UT.USER_ID AND CUT.COMPUTER_ID=CF.COMPUTER_ID AND CF.EAP=1 " + System.Environment.NewLine +
                             " \t\t\t\tAND UF.USER_ID=CUT.USER_ID AND UT.USER_ID= UF.USER_ID AND UF.EAP=1 " + System.Environment.NewLine +
                             " \t\t\tINTO :PCUSER_ID,:PCUSER_NAME, :LOGIN_STATUS " + System.Environment.NewLine +
                             "          DO " + System.Environment.NewLine +
                             "            BEGIN " + System.Environment.NewLine +
                             " \t\t\t\tSUSPEND; " + System.Environment.NewLine +
                             "            END " + System.Environment.NewLine +
                             "       END " + System.Environment.NewLine +
                             "     END " + System.Environment.NewLine +
                             "  " + System.Environment.NewLine +
                             " END " + System.Environment.NewLine +
                             "  " + System.Environment.NewLine +
                             " ELSE " + System.Environment.NewLine +
                             "      /*USER MODE*/ " + System.Environment.NewLine +
                             " \t\tBEGIN " + System.Environment.NewLine +
                             " \t\t\tSELECT MODE_OF_LICENCE FROM REGISTRATION_TABLE WHERE SOLUTION=0 INTO :MODE_OF_LICENCE; " + System.Environment.NewLine +
                             " \t\t\tIF(MODE_OF_LICENCE=0) THEN " + System.Environment.NewLine +
                             " \t\t\tBEGIN " + System.Environment.NewLine +
                             " \t\t\t/*COMPUTER*/ " + System.Environment.NewLine +
                             " \t\t\t  IF(GROUP_ID=2) THEN " + System.Environment.NewLine +
                             " \t\t\t BEGIN " + System.Environment.NewLine +
                             " \t\t\t  FOR SELECT DISTINCT CT.COMPUTER_ID, CT.COMPUTER_NAME, CT.CONNECTION_STATUS  " + System.Environment.NewLine +
                             " \t\t\t\t\tFROM COMPUTER_TABLE CT,COMPUTER_FEATURES CF  " + System.Environment.NewLine +
                             " \t\t\t\t\tWHERE CT.COMPUTER_ID=CF.COMPUTER_ID AND CF.EAP=1 " + System.Environment.NewLine +
                             " \t\t\t\t\tINTO :PCUSER_ID,:PCUSER_NAME, :LOGIN_STATUS " + System.Environment.NewLine +
                             " \t\t\t  DO " + System.Environment.NewLine +
                             " \t\t\t\t   BEGIN " + System.Environment.NewLine +
                             "  " + System.Environment.NewLine +
                             " \t\t\t\t   SUSPEND; " + System.Environment.NewLine +
                             " \t\t\t\t   END " + System.Environment.NewLine +
                             " \t\t\t END " + System.Environment.NewLine +
                             "      ELSE " + System.Environment.NewLine +
                             " \t\t BEGIN " + System.Environment.NewLine +
                             " \t\t\t FOR SELECT DISTINCT CT.COMPUTER_ID,CT.COMPUTER_NAME, CT.CONNECTION_STATUS  " + System.Environment.NewLine +
                             " \t\t\t\tFROM COMPUTER_TABLE CT, COMPUTER_USER_TABLE CUT, USER_TABLE UT,COMPUTER_FEATURES CF " + System.Environment.NewLine +
                             " \t\t\t\tWHERE UT.GROUP_ID IN (SELECT GROUP_ID FROM GET_CHILDREN(:GROUP_ID)) AND " + System.Environment.NewLine +
                             " \t\t\t\t\tUT.USER_ID = CUT.USER_ID AND CUT.COMPUTER_ID=CT.COMPUTER_ID  " + System.Environment.NewLine +
                             " \t\t\t\t\tAND CT.COMPUTER_ID=CF.COMPUTER_ID AND CF.COMPUTER_ID= CUT.COMPUTER_ID AND CF.EAP=1 " + System.Environment.NewLine +
                             " \t\t\t\tINTO :PCUSER_ID,:PCUSER_NAME, :LOGIN_STATUS " + System.Environment.NewLine +
                             " \t\t\t DO " + System.Environment.NewLine +
                             " \t\t\t   BEGIN " + System.Environment.NewLine +
                             " \t\t\t\tSUSPEND; " + System.Environment.NewLine +
                             " \t\t\t   END " + System.Environment.NewLine +
                             " \t\t   END " + System.Environment.NewLine +
                             " \t\tEND " + System.Environment.NewLine +
                             "     ELSE " + System.Environment.NewLine +
                             "     BEGIN " + System.Environment.NewLine +
                             "     /*TERMINAL SERVER*/ " + System.Environment.NewLine +
                             "        IF(GROUP_ID=2) THEN " + System.Environment.NewLine +
                             "      BEGIN " + System.Environment.NewLine +
                             "       FOR SELECT DISTINCT CT.COMPUTER_ID, CT.COMPUTER_NAME, CT.CONNECTION_STATUS  " + System.Environment.NewLine +
                             " \t\tFROM COMPUTER_TABLE CT,COMPUTER_FEATURES CF,USER_FEATURES UF, COMPUTER_USER_TABLE CUT " + System.Environment.NewLine + 
                             "          WHERE CT.COMPUTER_ID=CF.COMPUTER_ID AND CUT.COMPUTER_ID=CT.COMPUTER_ID  " + System.Environment.NewLine +
                             " \t\t\tAND CUT.USER_ID= UF.USER_ID AND CUT.COMPUTER_ID=CF.COMPUTER_ID " + System.Environment.NewLine +
                             " \t\t\tAND UF.EAP=1  AND CF.EAP=1 " + System.Environment.NewLine +
                             "          INTO :PCUSER_ID,:PCUSER_NAME, :LOGIN_STATUS " + System.Environment.NewLine +
                             "       DO " + System.Environment.NewLine +
                             "            BEGIN " + System.Environment.NewLine +
                             " \t\t\t\tSUSPEND; " + System.Environment.NewLine +
                             "            END " + System.Environment.NewLine +
                             "      END " + System.Environment.NewLine +
                             "      ELSE " + System.Environment.NewLine +
                             "      BEGIN " + System.Environment.NewLine +
                             "          FOR SELECT DISTINCT CT.COMPUTER_ID,CT.COMPUTER_NAME, CT.CONNECTION_STATUS  " + System.Environment.NewLine +
                             " \t\t\tFROM COMPUTER_TABLE CT, COMPUTER_USER_TABLE CUT, USER_TABLE UT,COMPUTER_FEATURES CF, USER_FEATURES UF " + System.Environment.NewLine +
                             " \t\t\tWHERE UT.GROUP_ID IN (SELECT GROUP_ID FROM GET_CHILDREN(:GROUP_ID))  " + System.Environment.NewLine +
                             " \t\t\t\tAND UT.USER_ID = CUT.USER_ID AND CUT.COMPUTER_ID=CT.COMPUTER_ID  " + System.Environment.NewLine +
                             " \t\t\t\tAND CT.COMPUTER_ID=CF.COMPUTER_ID AND CF.COMPUTER_ID= CUT.COMPUTER_ID  " + System.Environment.NewLine +
                             " \t\t\t\tAND CF.EAP=1 AND UF.USER_ID=CUT.USER_ID AND UF.EAP=1  " + System.Environment.NewLine +
                             " \t\t\tINTO :PCUSER_ID,:PCUSER_NAME, :LOGIN_STATUS " + System.Environment.NewLine +
                             "          DO " + System.Environment.NewLine +
                             "            BEGIN " + System.Environment.NewLine +
                             " \t\t\tSUSPEND; " + System.Environment.NewLine +
                             "            END " + System.Environment.NewLine +
                             "        END " + System.Environment.NewLine +
                             "     END " + System.Environment.NewLine +
                             " END " + System.Environment.NewLine +
                             " END ";

            // The text is returned, not executed. Its body holds many semicolons, so it has to
            // reach the server as one statement, and ALTER PROCEDURE fails unless a procedure with
            // this name already exists. If no REGISTRATION_TABLE row has SOLUTION=0,
            // MODE_OF_LICENCE stays NULL, IF(MODE_OF_LICENCE=0) is not true and the
            // terminal-server branch runs. DISTINCT collapses join duplicates: user 7 linked to
            // EAP computers 10 and 11 gives two joined rows with the same (7, name, count), and
            // that user is suspended once.
            return strQuery;
        }

        /// <summary>
        /// Returns DDL that redefines PCUSER_GET_OPERATOR_GROUP_ID_AP with the same outputs and the
        /// same MODE, licence and root-id branches as PCUSER_GROUP_GET_ID_AP, scoped to one
        /// operator. It first counts OPERATOR_GROUP_TABLE rows pairing OPERATOR_ID with GROUP_ID.
        /// COUNT always yields a row, and when it is 0 the IF has no ELSE, so the procedure ends
        /// without any SUSPEND and the caller gets an empty result. This check covers the root ids
        /// too: GROUP_ID=1 or 2 returns nothing unless the operator is assigned that id itself.
        /// </summary>
        public string ALTER_PCUSER_GET_OPERATOR_GROUP_ID_AP()
        {
            // Every branch joins OPERATOR_GROUP_TABLE OT with OT.OPERATOR_ID=:OPERATOR_ID. In PC
            // mode the test is CT.GROUP_ID=OT.GROUP_ID, so users come only from computers in the
            // operator's groups. In user mode it is UT.GROUP_ID=OT.GROUP_ID, so computers come
            // only from users in those groups. The subtree branches also carry
            // (OT.GROUP_ID=CT.GROUP_ID OR OT.GROUP_ID=UT.GROUP_ID), but the later AND demands the
            // stricter match. A row therefore passes only when its group is both in
            // GET_CHILDREN(:GROUP_ID) and assigned to the operator.
            string strQuery = "  ALTER PROCEDURE PCUSER_GET_OPERATOR_GROUP_ID_AP( GROUP_ID SMALLINT, OPERATOR_ID INTEGER, MODE SMALLINT) " + System.Environment.NewLine +
                             " RETURNS( PCUSER_ID INTEGER, PCUSER_NAME VARCHAR(63), LOGIN_STATUS INTEGER) " + System.Environment.NewLine +
                             " AS " + System.Environment.NewLine +
                             " DECLARE VARIABLE MODE_OF_LICENCE SMALLINT; " + System.Environment.NewLine +
                             " DECLARE VARIABLE GROUP_COUNT INTEGER; " + System.Environment.NewLine +

                             " BEGIN " + System.Environment.NewLine +
                             " SELECT COUNT(GROUP_ID) FROM OPERATOR_GROUP_TABLE WHERE OPERATOR_ID=:OPERATOR_ID AND GROUP_ID=:GROUP_ID INTO :GROUP_COUNT; " + System.Environment.NewLine +
                             " IF(GROUP_COUNT>0) THEN " + System.Environment.NewLine +
                             " \tBEGIN " + System.Environment.NewLine +
                             " \t IF(MODE=0) THEN " + System.Environment.NewLine +
                             " \t\t /*PC MODE*/ " + System.Environment.NewLine +
                             " \t\tBEGIN " + System.Environment.NewLine +
                             " \t\tSELECT MODE_OF_LICENCE FROM REGISTRATION_TABLE WHERE SOLUTION=0 INTO :MODE_OF_LICENCE; " + System.Environment.NewLine +
                             " \t\tIF(MODE_OF_LICENCE=0) THEN " + System.Environment.NewLine +
                             " \t\t\tBEGIN " + System.Environment.NewLine +
                             " \t\t\t/*COMPUTER*/ " + System.Environment.NewLine +
                             " \t\t\t IF(GROUP_ID=1) THEN " + System.Environment.NewLine +
                             " \t\t\t\t BEGIN " + System.Environment.NewLine +
                             " \t\t\t\t\tFOR SELECT DISTINCT UT.USER_ID,UT.USER_NAME, UT.LOGIN_COUNT    " + System.Environment.NewLine +
                             " \t\t\t\t\t\tFROM USER_TABLE UT,COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF,COMPUTER_TABLE CT,OPERATOR_GROUP_TABLE OT " + System.Environment.NewLine +
                             " \t\t\t\t\t\tWHERE CUT.USER_ID=UT.USER_ID AND CUT.COMPUTER_ID=CF.COMPUTER_ID AND CF.EAP=1 AND CT.COMPUTER_ID=CUT.COMPUTER_ID " + System.Environment.NewLine +
                             " \t\t\t\t\t\t\tAND ( CT.GROUP_ID= OT.GROUP_ID AND OT.OPERATOR_ID=:OPERATOR_ID)  " + System.Environment.NewLine +
                             " \t\t\t\t\t\tINTO :PCUSER_ID,:PCUSER_NAME, :LOGIN_STATUS " + System.Environment.NewLine +
                             " \t\t\t\t   DO " + System.Environment.NewLine +
                             " \t\t\t\t\t BEGIN " + System.Environment.NewLine +
                             " \t\t\t\t\t   SUSPEND; " + System.Environment.NewLine +
                             " \t\t\t\t\t END " + System.Environment.NewLine +
                             " \t\t\t END " + System.Environment.NewLine +
                             " \t\t ELSE " + System.Environment.NewLine +
                             " \t\t\t BEGIN " + System.Environment.NewLine +
                             " \t\t\t\tFOR SELECT DISTINCT UT.USER_ID,UT.USER_NAME , UT.LOGIN_COUNT " + System.Environment.NewLine +
                             " \t\t\t\t\tFROM COMPUTER_TABLE CT, COMPUTER_USER_TABLE CUT, USER_TABLE UT, COMPUTER_FEATURES CF,OPERATOR_GROUP_TABLE OT " + System.Environment.NewLine +
                             " \t\t\t\t\tWHERE CT.GROUP_ID IN (SELECT GROUP_ID FROM GET_CHILDREN(:GROUP_ID)) AND  " + System.Environment.NewLine +
                             " \t\t\t\t\t\t(OT.GROUP_ID= CT.GROUP_ID OR OT.GROUP_ID= UT.GROUP_ID) AND CT.COMPUTER_ID = CUT.COMPUTER_ID " + System.Environment.NewLine +
                             " \t\t\t\t\t\tAND CUT.USER_ID=UT.USER_ID AND CUT.COMPUTER_ID=CF.COMPUTER_ID AND CF.EAP=1 " + System.Environment.NewLine +
                             " \t\t\t\t\t\tAND ( CT.GROUP_ID= OT.GROUP_ID AND OT.OPERATOR_ID=:OPERATOR_ID)  " + System.Environment.NewLine +
                             " \t\t\t\t INTO :PCUSER_ID,:PCUSER_NAME, :LOGIN_STATUS " + System.Environment.NewLine +
                             " \t\t\t\t DO " + System.Environment.NewLine +
                             " \t\t\t\t   BEGIN " + System.Environment.NewLine +
                             " \t\t\t\t   SUSPEND; " + System.Environment.NewLine +
                             " \t\t\t\t   END " + System.Environment.NewLine +
                             " \t\t\t  END " + System.Environment.NewLine +
                             " \t\tEND " + System.Environment.NewLine +
                             " \t\tELSE " + System.Environment.NewLine +
                             " \t\tBEGIN " + System.Environment.NewLine +
                             " \t\t/*TERMINAL SERVER*/ " + System.Environment.NewLine +
                             " \t\t IF(GROUP_ID=1) THEN " + System.Environment.NewLine +
                             " \t\t BEGIN " + System.Environment.NewLine +
                             " \t\t\tFOR SELECT DISTINCT UT.USER_ID,UT.USER_NAME, UT.LOGIN_COUNT   " + System.Environment.NewLine +
                             " \t\t\t\tFROM USER_TABLE UT,COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF ,USER_FEATURES UF ,COMPUTER_TABLE CT,OPERATOR_GROUP_TABLE OT " + System.Environment.NewLine +
                             " \t\t\t\tWHERE CUT.USER_ID=UT.USER_ID AND  CUT.COMPUTER_ID=CF.COMPUTER_ID AND CF.EAP=1 AND UF.USER_ID=CUT.USER_ID  " + System.Environment.NewLine +
                             " \t\t\t\t\tAND UT.USER_ID= UF.USER_ID AND UF.EAP=1 AND CT.COMPUTER_ID=CUT.COMPUTER_ID AND  " + System.Environment.NewLine +
                             " \t\t\t\t\t( CT.GROUP_ID= OT.GROUP_ID AND OT.OPERATOR_ID=:OPERATOR_ID) " + System.Environment.NewLine +
                             " \t\t\t\tINTO :PCUSER_ID,:PCUSER_NAME, :LOGIN_STATUS  " + System.Environment.NewLine +
                             " \t\t   DO " + System.Environment.NewLine +
                             " \t\t\t   BEGIN " + System.Environment.NewLine +
                             " \t\t\t   SUSPEND; " + System.Environment.NewLine +
                             " \t\t\t   END " + System.Environment.NewLine +
                             " \t\t END " + System.Environment.NewLine +
                             " \t\t ELSE " + System.Environment.NewLine +
                             " \t\t BEGIN " + System.Environment.NewLine +
                             " \t\t\tFOR SELECT DISTINCT UT.USER_ID,UT.USER_NAME , UT.LOGIN_COUNT " + System.Environment.NewLine +
                             " \t\t\t\tFROM COMPUTER_TABLE CT, COMPUTER_USER_TABLE CUT, USER_TABLE UT,COMPUTER_FEATURES CF, USER_FEATURES UF,OPERATOR_GROUP_TABLE OT " + System.Environment.NewLine +
                             " \t\t\t\tWHERE CT.GROUP_ID IN (SELECT GROUP_ID FROM GET_CHILDREN(:GROUP_ID)) AND " + System.Environment.NewLine +
                             " \t\t\t\t\t(OT.GROUP_ID= CT.GROUP_ID OR OT.GROUP_ID= UT.GROUP_ID) AND CT.COMPUTER_ID = CUT.COMPUTER_ID " + System.Environment.NewLine +
                             " \t\t\t\t\tAND CUT.USER_ID=UT.USER_ID AND CUT.COMPUTER_ID=CF.COMPUTER_ID AND CF.EAP=1 AND UF.USER_ID=CUT.USER_ID  " + System.Environment.NewLine +
                             " \t\t\t\t\tAND UT.USER_ID= UF.USER_ID AND UF.EAP=1 AND  " + System.Environment.NewLine +
                             " \t\t\t\t\t( CT.GROUP_ID= OT.GROUP_ID AND OT.OPERATOR_ID=:OPERATOR_ID) " + System.Environment.NewLine +
                             " \t\t\t\tINTO :PCUSER_ID,:PCUSER_NAME, :LOGIN_STATUS " + System.Environment.NewLine +
                             " \t\t\t DO " + System.Environment.NewLine +
                             " \t\t\t   BEGIN " + System.Environment.NewLine +
                             " \t\t\t   SUSPEND; " + System.Environment.NewLine +
                             " \t\t\t   END " + System.Environment.NewLine +
                             " \t\t  END " + System.Environment.NewLine +
                             " \t\tEND " + System.Environment.NewLine +
                             " \tEND " + System.Environment.NewLine +
                             " ELSE " + System.Environment.NewLine +
                             "   /*USER MODE*/ " + System.Environment.NewLine +
                             " \tBEGIN " + System.Environment.NewLine +
                             " \t\tSELECT MODE_OF_LICENCE FROM REGISTRATION_TABLE WHERE SOLUTION=0 INTO :MODE_OF_LICENCE; " + System.Environment.NewLine +
                             " \t\tIF(MODE_OF_LICENCE=0) THEN " + System.Environment.NewLine +
                             " \t\tBEGIN " + System.Environment.NewLine +
                             " \t\t/*COMPUTER*/ " + System.Environment.NewLine +
                             " \t\t  IF(GROUP_ID=2) THEN " + System.Environment.NewLine +
                             " \t\t\t BEGIN " + System.Environment.NewLine +
                             " \t\t\t\t  FOR SELECT DISTINCT CT.COMPUTER_ID, CT.COMPUTER_NAME, CT.CONNECTION_STATUS " + System.Environment.NewLine +
                             " \t\t\t\t\tFROM COMPUTER_TABLE CT,COMPUTER_FEATURES CF,COMPUTER_USER_TABLE CUT, USER_TABLE UT,OPERATOR_GROUP_TABLE OT " + System.Environment.NewLine +
                             " \t\t\t\t\t WHERE CT.COMPUTER_ID=CF.COMPUTER_ID AND CF.EAP=1 AND CUT.COMPUTER_ID= CT.COMPUTER_ID AND " + System.Environment.NewLine +
                             " \t\t\t\t\t CUT.USER_ID=UT.USER_ID AND (UT.GROUP_ID= OT.GROUP_ID AND OT.OPERATOR_ID=:OPERATOR_ID) " + System.Environment.NewLine +
                             " \t\t\t\t\t INTO :PCUSER_ID,:PCUSER_NAME, :LOGIN_STATUS " + System.Environment.NewLine +
                             " \t\t\t\t  DO " + System.Environment.NewLine +
                             " \t\t\t\t\tBEGIN " + System.Environment.NewLine +
                             " \t\t\t\t\t   SUSPEND; " + System.Environment.NewLine +
                             " \t\t\t\t\tEND " + System.Environment.NewLine +
                             " \t\t\t END " + System.Environment.NewLine +
                             " \t\t ELSE " + System.Environment.NewLine +
                             " \t\t\t BEGIN " + System.Environment.NewLine +
                             " \t\t\t\t FOR SELECT DISTINCT CT.COMPUTER_ID,CT.COMPUTER_NAME, CT.CONNECTION_STATUS " + System.Environment.NewLine +
                             " \t\t\t\t\t FROM COMPUTER_TABLE CT, COMPUTER_USER_TABLE CUT, USER_TABLE UT,COMPUTER_FEATURES CF,OPERATOR_GROUP_TABLE OT " + System.Environment.NewLine +
                             " \t\t\t\t\t WHERE UT.GROUP_ID IN (SELECT GROUP_ID FROM GET_CHILDREN(:GROUP_ID)) AND " + System.Environment.NewLine +
                             " \t\t\t\t\t\t (OT.GROUP_ID= CT.GROUP_ID OR OT.GROUP_ID= UT.GROUP_ID) AND " + System.Environment.NewLine +
                             " \t\t\t\t\t\t UT.USER_ID = CUT.USER_ID AND CUT.COMPUTER_ID=CT.COMPUTER_ID AND CT.COMPUTER_ID=CF.COMPUTER_ID " + System.Environment.NewLine +
                             " \t\t\t\t\t\t AND CF.COMPUTER_ID= CUT.COMPUTER_ID AND CF.EAP=1  AND  " + System.Environment.NewLine +
                             " \t\t\t\t\t\t (UT.GROUP_ID= OT.GROUP_ID  AND OT.OPERATOR_ID=:OPERATOR_ID) " + System.Environment.NewLine +
                             " \t\t\t\t\t INTO :PCUSER_ID,:PCUSER_NAME, :LOGIN_STATUS " + System.Environment.NewLine +
                             " \t\t\t\t DO " + System.Environment.NewLine +
                             " \t\t\t\t   BEGIN " + System.Environment.NewLine +
                             " \t\t\t\t\t\tSUSPEND; " + System.Environment.NewLine +
                             " \t\t\t\t   END " + System.Environment.NewLine +
                             " \t\t\t   END " + System.Environment.NewLine +
                             " \t\tEND " + System.Environment.NewLine +
                             " \t\tELSE " + System.Environment.NewLine +
                             " \t\tBEGIN " + System.Environment.NewLine +
                             " \t\t/*TERMINAL SERVER*/ " + System.Environment.NewLine +
                             " \t\t   IF(GROUP_ID=2) THEN " + System.Environment.NewLine +
                             " \t\t\t BEGIN " + System.Environment.NewLine +
                             " \t\t\t\tFOR SELECT DISTINCT CT.COMPUTER_ID, CT.COMPUTER_NAME, CT.CONNECTION_STATUS " + System.Environment.NewLine +
                             " \t\t\t\t\tFROM COMPUTER_TABLE CT,COMPUTER_FEATURES CF,USER_FEATURES UF, COMPUTER_USER_TABLE CUT,USER_TABLE UT,OPERATOR_GROUP_TABLE OT " + System.Environment.NewLine +
                             " \t\t\t\t\tWHERE CT.COMPUTER_ID=CF.COMPUTER_ID AND CUT.USER_ID=UT.USER_ID AND  " + System.Environment.NewLine +
                             " \t\t\t\t\t\t\tCUT.COMPUTER_ID=CT.COMPUTER_ID AND CUT.USER_ID= UF.USER_ID AND CUT.COMPUTER_ID=CF.COMPUTER_ID " + System.Environment.NewLine +
                             " \t\t\t\t\t\tAND UF.EAP=1 AND CF.EAP=1 AND (UT.GROUP_ID= OT.GROUP_ID AND OT.OPERATOR_ID=:OPERATOR_ID) " + System.Environment.NewLine +
                             " \t\t\t\t INTO :PCUSER_ID,:PCUSER_NAME, :LOGIN_STATUS " + System.Environment.NewLine +
                             " \t\t\t  DO " + System.Environment.NewLine +
                             " \t\t\t\t   BEGIN " + System.Environment.NewLine +
                             " \t\t\t\t\t\tSUSPEND; " + System.Environment.NewLine +
                             " \t\t\t\t   END " + System.Environment.NewLine +
                             " \t\t\t END " + System.Environment.NewLine +
                             " \t\t ELSE " + System.Environment.NewLine +
                             " \t\t BEGIN " + System.Environment.NewLine +
                             " \t\t\t FOR SELECT DISTINCT CT.COMPUTER_ID,CT.COMPUTER_NAME, CT.CONNECTION_STATUS " + System.Environment.NewLine +
                             " \t\t\t\tFROM COMPUTER_TABLE CT, COMPUTER_USER_TABLE CUT, USER_TABLE UT,COMPUTER_FEATURES CF, USER_FEATURES UF,OPERATOR_GROUP_TABLE OT " + System.Environment.NewLine +
                             " \t\t\t\tWHERE UT.GROUP_ID IN (SELECT GROUP_ID FROM GET_CHILDREN(:GROUP_ID)) AND " + System.Environment.NewLine +
                             " \t\t\t\t\t(OT.GROUP_ID= CT.GROUP_ID OR OT.GROUP_ID= UT.GROUP_ID) AND UT.USER_ID = CUT.USER_ID " + System.Environment.NewLine +
                             " \t\t\t\t\tAND CUT.COMPUTER_ID=CT.COMPUTER_ID AND CT.COMPUTER_ID=CF.COMPUTER_ID AND CF.COMPUTER_ID= CUT.COMPUTER_ID " + System.Environment.NewLine +
                             " \t\t\t\t\tAND CF.EAP=1 AND UF.USER_ID=CUT.USER_ID AND UF.EAP=1 AND (UT.GROUP_ID= OT.GROUP_ID AND OT.OPERATOR_ID=:OPERATOR_ID) " + System.Environment.NewLine +
                             " \t\t\t\tINTO :PCUSER_ID,:PCUSER_NAME, :LOGIN_STATUS " + System.Environment.NewLine +
                             " \t\t\t DO " + System.Environment.NewLine +
                             " \t\t\t   BEGIN " + System.Environment.NewLine +
                             " \t\t\t\tSUSPEND; " + System.Environment.NewLine +
                             " \t\t\t   END " + System.Environment.NewLine +
                             " \t\t   END " + System.Environment.NewLine +
                             " \t\tEND " + System.Environment.NewLine +
                             " \tEND " + System.Environment.NewLine +
                             " END " + System.Environment.NewLine +
                             " END ";

            // Worked example: operator 5 has rows for groups 3 and 4. A call with GROUP_ID=3,
            // OPERATOR_ID=5 and MODE=0, with MODE_OF_LICENCE=0, passes the count check with 1 and
            // skips the GROUP_ID=1 branch. It then returns users on EAP computers whose group is
            // in GET_CHILDREN(3) and is 3 or 4. The same call with GROUP_ID=9 returns no rows. As
            // with the first method, the string is only returned and must be run as one statement.
            return strQuery;
        }
    }
}
