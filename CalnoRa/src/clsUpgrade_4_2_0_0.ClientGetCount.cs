/*
 * Builds, as part of the clsUpgrade_4_2_0_0 class, the Firebird DDL text that redefines the stored
 * procedure CLIENT_GET_COUNT. The C# side only concatenates fixed SQL fragments and hands the
 * result back, so running it against a database is left to the caller. The procedure takes a
 * SOLUTION code and an OPERATOR_ID and returns one row of four counts: connected and unconnected
 * computers, and users whose LOGIN_COUNT is positive or zero. An OPERATOR_ID above zero limits
 * every count to groups linked to that operator in OPERATOR_GROUP_TABLE, and otherwise the counts
 * span all rows.
 */
using System;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using System.Security.Principal;

namespace CalnoRa
{
    public partial class clsUpgrade_4_2_0_0
    {
        /// <summary>
        /// Returns the ALTER PROCEDURE script as text without touching a database, and it reads no
        /// state, so every call yields the same string. Firebird accepts ALTER only when
        /// CLIENT_GET_COUNT already exists, and the parameter list here replaces the old one. Each
        /// SOLUTION value 0, 1, 2, 3 and -1 has its own IF, so at most one block runs and any other
        /// value assigns no output. The blocks filter COMPUTER_FEATURES by the flag EAP, EBC, EBR
        /// or EPM respectively, while -1 counts all users and computers with no feature filter.
        /// </summary>
        public string CLIENT_GET_COUNT()
        {
            // Each fragment ends in spaces plus Environment.NewLine so that SQL tokens from
            // adjacent lines never fuse. For SOLUTION 1, OFF_COUNT_USER is derived rather than
            // selected when USER_COUNT from VUSER_COUNT_BC is positive; in the no-operator branch
            // this also requires MODE_OF_LICENCE 0. TOTALCOUNT counts EBC-flagged users and
            // RELATEDCOUNT counts those of them found in COMPUTER_USER_TABLE. Their difference is
            // IMPORT_USER_COUNT, and CURRENT_USER_COUNT is added to it, so 10, 7 and 2 give 10 - 7
            // + 2 = 5. The operator branch's other case concatenates OPERATOR_ID into a query
            // string and runs it through EXECUTE STATEMENT.
            string Observations = " ALTER PROCEDURE CLIENT_GET_COUNT(  " + Environment.NewLine +
                                  "   SOLUTION INTEGER,  " + Environment.NewLine +
                                  "   OPERATOR_ID INTEGER)  " + Environment.NewLine +
                                  " RETURNS(  " + Environment.NewLine +
                                  "   ON_COUNT_PC INTEGER,  " + Environment.NewLine +
                                  "   OFF_COUNT_PC INTEGER,  " + Environment.NewLine +
                                  "   ON_COUNT_USER INTEGER,  " + Environment.NewLine +
                                  "   OFF_COUNT_USER INTEGER)  " + Environment.NewLine +
                                  " AS  " + Environment.NewLine +
                                  " DECLARE VARIABLE LICENCE_MODE INTEGER;  " + Environment.NewLine +
                                  " DECLARE VARIABLE USER_COUNT INTEGER;  " + Environment.NewLine +
                                  " DECLARE VARIABLE STR VARCHAR(8000);  " + Environment.NewLine +
                                  " DECLARE VARIABLE IMPORT_USER_COUNT INTEGER;  " + Environment.NewLine +
                                  " DECLARE VARIABLE CURRENT_USER_COUNT INTEGER;  " + Environment.NewLine +
                                  " DECLARE VARIABLE TOTALCOUNT INTEGER;  " + Environment.NewLine +
                                  " DECLARE VARIABLE RELATEDCOUNT INTEGER;  " + Environment.NewLine +
                                  " BEGIN  " + Environment.NewLine +
                                  "    /* PROCEDURE FOR GETTING CONNECTED AND NOT CONNECTED USERS AND CLIENTS*/  " + Environment.NewLine +
                                  "   IF (OPERATOR_ID > 0) THEN  " + Environment.NewLine +
                                  "   /* OPERATOR CLIENT COUNT */  " + Environment.NewLine +
                                  "   BEGIN  " + Environment.NewLine +
                                  "   IF(SOLUTION=0) THEN  " + Environment.NewLine +
                                  "   BEGIN  " + Environment.NewLine +
                                  "  /*AP*/  " + Environment.NewLine +
                                  "    /* USER MODE */  " + Environment.NewLine +
                                  "   SELECT  COUNT(DISTINCT UT.USER_ID) FROM USER_TABLE UT, OPERATOR_GROUP_TABLE O, COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF  " + Environment.NewLine +
                                  "   WHERE  UT.USER_ID=CUT.USER_ID AND CUT.COMPUTER_ID=CF.COMPUTER_ID  AND CF.EAP=1 AND UT.LOGIN_COUNT > 0 AND UT.GROUP_ID = O.GROUP_ID AND O.OPERATOR_ID = :OPERATOR_ID INTO :ON_COUNT_USER;  " + Environment.NewLine +
                                  "   SELECT COUNT(DISTINCT UT.USER_ID) FROM USER_TABLE UT, OPERATOR_GROUP_TABLE O, COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF  " + Environment.NewLine +
                                  "   WHERE  UT.USER_ID=CUT.USER_ID AND CUT.COMPUTER_ID=CF.COMPUTER_ID  AND CF.EAP=1 AND UT.LOGIN_COUNT = 0 AND UT.GROUP_ID = O.GROUP_ID AND O.OPERATOR_ID = :OPERATOR_ID INTO :OFF_COUNT_USER;  " + Environment.NewLine +

                                  "      /* PC MODE */  " + Environment.NewLine +
                                  "   SELECT COUNT(CT.COMPUTER_ID) FROM COMPUTER_TABLE CT, OPERATOR_GROUP_TABLE O,COMPUTER_FEATURES CF  " + Environment.NewLine +
                                  "   WHERE CT.COMPUTER_ID=CF.COMPUTER_ID AND CF.EAP=1 AND  CT.CONNECTION_STATUS = 1 AND CT.GROUP_ID = O.GROUP_ID AND O.OPERATOR_ID = :OPERATOR_ID INTO :ON_COUNT_PC;  " + Environment.NewLine +
                                  "   SELECT COUNT(CT.COMPUTER_ID) FROM COMPUTER_TABLE CT, OPERATOR_GROUP_TABLE O,COMPUTER_FEATURES CF  " + Environment.NewLine +
                                  "   WHERE CT.COMPUTER_ID=CF.COMPUTER_ID AND CF.EAP=1 AND  CT.CONNECTION_STATUS = 0 AND CT.GROUP_ID = O.GROUP_ID AND O.OPERATOR_ID = :OPERATOR_ID INTO :OFF_COUNT_PC;  " + Environment.NewLine +
                                  "  END  " + Environment.NewLine +
                                  "   " + Environment.NewLine +
                                  "  IF(SOLUTION=1) THEN  " + Environment.NewLine +
                                  "  BEGIN  " + Environment.NewLine +
                                  "  /*BC*/  " + Environment.NewLine +
                                  " SELECT COUNT(UT.USER_ID) FROM USER_TABLE UT,VUSER_COUNT_BC  VC  " + Environment.NewLine +
                                  " WHERE  " + Environment.NewLine +
                                  " UT.USER_ID=VC.USER_ID INTO :USER_COUNT;  " + Environment.NewLine +
                                  "   " + Environment.NewLine +
                                  "  SELECT MODE_OF_LICENCE FROM REGISTRATION_TABLE WHERE SOLUTION =:SOLUTION INTO :LICENCE_MODE;  " + Environment.NewLine +
                                  "     /* USER MODE */  " + Environment.NewLine +
                                  "   IF(USER_COUNT>0) THEN  " + Environment.NewLine +
                                  "   BEGIN  " + Environment.NewLine +
                                  "   SELECT  COUNT(DISTINCT UT.USER_ID) FROM USER_TABLE UT, OPERATOR_GROUP_TABLE O, COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF  " + Environment.NewLine +
                                  "   WHERE  UT.USER_ID=CUT.USER_ID AND CUT.COMPUTER_ID=CF.COMPUTER_ID  AND CF.EBC=1 AND UT.LOGIN_COUNT > 0 AND UT.GROUP_ID = O.GROUP_ID AND O.OPERATOR_ID = :OPERATOR_ID INTO :ON_COUNT_USER;  " + Environment.NewLine +
                                  "   " + Environment.NewLine +
                                  "   SELECT COUNT(DISTINCT UT.USER_ID) FROM  " + Environment.NewLine +
                                  "     USER_TABLE UT,  " + Environment.NewLine +
                                  "     COMPUTER_USER_TABLE CUT,  " + Environment.NewLine +
                                  "     COMPUTER_FEATURES CF ,  " + Environment.NewLine +
                                  "     USER_FEATURES UF,  " + Environment.NewLine +
                                  "     OPERATOR_GROUP_TABLE O  " + Environment.NewLine +
                                  "     WHERE UT.USER_ID=CUT.USER_ID  " + Environment.NewLine +
                                  "     AND  " + Environment.NewLine +
                                  "     CUT.COMPUTER_ID=CF.COMPUTER_ID  " + Environment.NewLine +
                                  "     AND  " + Environment.NewLine +
                                  "     UT.LOGIN_COUNT = 0  " + Environment.NewLine +
                                  "     AND  " + Environment.NewLine +
                                  "     UT.USER_ID=UF.USER_ID  " + Environment.NewLine +
                                  "     AND  " + Environment.NewLine +
                                  "     O.GROUP_ID=UT.GROUP_ID  " + Environment.NewLine +
                                  "     AND  " + Environment.NewLine +
                                  "     O.OPERATOR_ID = :OPERATOR_ID  " + Environment.NewLine +
                                  "     AND  " + Environment.NewLine +
                                  "     CF.EBC=1 AND  " + Environment.NewLine +
                                  "     UF.EBC=1  " + Environment.NewLine +
                                  "    INTO  :CURRENT_USER_COUNT;  " + Environment.NewLine +
                                  "   " + Environment.NewLine +
                                  "  /*   SELECT COUNT(UT.USER_ID) FROM USER_TABLE UT,OPERATOR_GROUP_TABLE O ,USER_FEATURES UF WHERE UT.USER_ID NOT IN  " + Environment.NewLine +
                                  "     (SELECT USER_ID FROM COMPUTER_USER_TABLE)  " + Environment.NewLine +
                                  "     AND  " + Environment.NewLine +
                                  "     UT.GROUP_ID = O.GROUP_ID  " + Environment.NewLine +
                                  "     AND  " + Environment.NewLine +
                                  "     UT.USER_ID=UF.USER_ID  " + Environment.NewLine +
                                  "     AND  " + Environment.NewLine +
                                  "     UF.EBC=1  " + Environment.NewLine +
                                  "     AND O.OPERATOR_ID = :OPERATOR_ID  " + Environment.NewLine +
                                  "     INTO  :IMPORT_USER_COUNT;*/  " + Environment.NewLine +
                                  "   " + Environment.NewLine +
                                  "     SELECT COUNT( DISTINCT UT.USER_ID) FROM  " + Environment.NewLine +
                                  "     USER_TABLE UT,USER_FEATURES UF,OPERATOR_GROUP_TABLE O  " + Environment.NewLine +
                                  "     WHERE  " + Environment.NewLine +
                                  "     (UF.USER_ID=UT.USER_ID AND UF.EBC=1)  " + Environment.NewLine +
                                  "     AND  " + Environment.NewLine +
                                  "     UT.GROUP_ID = O.GROUP_ID  " + Environment.NewLine +
                                  "     AND O.OPERATOR_ID = :OPERATOR_ID  " + Environment.NewLine +
                                  "     INTO :TOTALCOUNT;  " + Environment.NewLine +
                                  "   " + Environment.NewLine +
                                  "     SELECT COUNT( DISTINCT CUT.USER_ID) FROM COMPUTER_USER_TABLE CUT  " + Environment.NewLine +
                                  "     ,USER_TABLE UT,USER_FEATURES UF,OPERATOR_GROUP_TABLE O  " + Environment.NewLine +
                                  "     WHERE  " + Environment.NewLine +
                                  "     CUT.USER_ID= UT.USER_ID  " + Environment.NewLine +
                                  "     AND  " + Environment.NewLine +
                                  "     UT.GROUP_ID = O.GROUP_ID  " + Environment.NewLine +
                                  "      AND  " + Environment.NewLine +
                                  "      O.OPERATOR_ID = :OPERATOR_ID  " + Environment.NewLine +
                                  "     AND  " + Environment.NewLine +
                                  "     (UF.USER_ID=UT.USER_ID AND UF.EBC=1) AND  " + Environment.NewLine +
                                  "     (CUT.USER_ID=UF.USER_ID AND UF.EBC=1) INTO :RELATEDCOUNT;  " + Environment.NewLine +
                                  "   " + Environment.NewLine +
                                  "    IMPORT_USER_COUNT=TOTALCOUNT-RELATEDCOUNT;  " + Environment.NewLine +
                                  "   " + Environment.NewLine +
                                  "    OFF_COUNT_USER=IMPORT_USER_COUNT+CURRENT_USER_COUNT;  " + Environment.NewLine +
                                  "   END  " + Environment.NewLine +
                                  "   ELSE  " + Environment.NewLine +
                                  "   BEGIN  " + Environment.NewLine +
                                  "   " + Environment.NewLine +
                                  "   STR='SELECT  COUNT(DISTINCT UT.USER_ID) FROM USER_TABLE UT, OPERATOR_GROUP_TABLE O, COMPUTER_USER_TABLE CUT,USER_FEATURES UF  " + Environment.NewLine +
                                  "   WHERE  UT.USER_ID=CUT.USER_ID AND UT.USER_ID=UF.USER_ID AND UF.USER_ID= CUT.USER_ID AND UF.EBC=1 AND UT.LOGIN_COUNT > 0 AND UT.GROUP_ID = O.GROUP_ID AND O.OPERATOR_ID = '|| :OPERATOR_ID  " + Environment.NewLine +
                                  "   ||' AND  " + Environment.NewLine +
                                  "   UT.USER_ID NOT IN  " + Environment.NewLine +
                                  "   (SELECT USER_ID FROM COMPUTER_USER_TABLE)' ;  " + Environment.NewLine +

                                  "   EXECUTE STATEMENT(STR) INTO :ON_COUNT_USER;  " + Environment.NewLine +
                                  "   " + Environment.NewLine +
                                  "  /* SELECT COUNT(DISTINCT UT.USER_ID) FROM USER_TABLE UT, OPERATOR_GROUP_TABLE O,USER_FEATURES UF  " + Environment.NewLine +
                                  "   WHERE   UT.LOGIN_COUNT = 0 AND UT.GROUP_ID = O.GROUP_ID AND O.OPERATOR_ID = :OPERATOR_ID  " + Environment.NewLine +
                                  "   AND  " + Environment.NewLine +
                                  "  (UT.USER_ID =UF.USER_ID AND UF.EBC=1)  " + Environment.NewLine +
                                  "   AND  " + Environment.NewLine +
                                  "   UT.USER_ID NOT IN  " + Environment.NewLine +
                                  "  (SELECT USER_ID FROM COMPUTER_USER_TABLE)  " + Environment.NewLine +
                                  "   INTO :OFF_COUNT_USER;*/  " + Environment.NewLine +
                                  "    SELECT COUNT(DISTINCT UT.USER_ID)FROM  " + Environment.NewLine +
                                  "  USERS_GET_OFFCOUNT_BC UT,USER_FEATURES UF,OPERATOR_GROUP_TABLE O  " + Environment.NewLine +
                                  "  WHERE  " + Environment.NewLine +
                                  "  UT.USER_ID=UF.USER_ID  " + Environment.NewLine +
                                  "  AND  " + Environment.NewLine +
                                  "  UT.LOGIN_COUNT = 0  " + Environment.NewLine +
                                  "  AND  " + Environment.NewLine +
                                  "  UT.GROUP_ID = O.GROUP_ID  " + Environment.NewLine +
                                  "  AND  " + Environment.NewLine +
                                  "  O.OPERATOR_ID = :OPERATOR_ID  " + Environment.NewLine +
                                  "  AND  " + Environment.NewLine +
                                  "  UF.EBC=1 INTO :OFF_COUNT_USER;  " + Environment.NewLine +
                                  "   " + Environment.NewLine +
                                  "   END  " + Environment.NewLine +
                                  "      /* PC MODE */  " + Environment.NewLine +
                                  "   SELECT COUNT(CT.COMPUTER_ID) FROM COMPUTER_TABLE CT, OPERATOR_GROUP_TABLE O,COMPUTER_FEATURES CF  " + Environment.NewLine +
                                  "   WHERE CT.COMPUTER_ID=CF.COMPUTER_ID AND CF.EBC=1 AND  CT.CONNECTION_STATUS = 1 AND CT.GROUP_ID = O.GROUP_ID AND O.OPERATOR_ID = :OPERATOR_ID INTO :ON_COUNT_PC;  " + Environment.NewLine +
                                  "   SELECT COUNT(CT.COMPUTER_ID) FROM COMPUTER_TABLE CT, OPERATOR_GROUP_TABLE O,COMPUTER_FEATURES CF  " + Environment.NewLine +
                                  "   WHERE CT.COMPUTER_ID=CF.COMPUTER_ID AND CF.EBC=1 AND  CT.CONNECTION_STATUS = 0 AND CT.GROUP_ID = O.GROUP_ID AND O.OPERATOR_ID = :OPERATOR_ID INTO :OFF_COUNT_PC;  " + Environment.NewLine +
                                  "  END  " + Environment.NewLine +
                                  "   " + Environment.NewLine +
                                  "  IF(SOLUTION=2) THEN  " + Environment.NewLine +
                                  "  BEGIN  " + Environment.NewLine +
                                  "  /*BR*/  " + Environment.NewLine +
                                  "    /* USER MODE */  " + Environment.NewLine +
                                  "   SELECT  COUNT(DISTINCT UT.USER_ID) FROM USER_TABLE UT, OPERATOR_GROUP_TABLE O, COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF  " + Environment.NewLine +
                                  "   WHERE  UT.USER_ID=CUT.USER_ID AND CUT.COMPUTER_ID=CF.COMPUTER_ID  AND CF.EBR=1 AND UT.LOGIN_COUNT > 0 AND UT.GROUP_ID = O.GROUP_ID AND O.OPERATOR_ID = :OPERATOR_ID INTO :ON_COUNT_USER;  " + Environment.NewLine +
                                  "   SELECT COUNT(DISTINCT UT.USER_ID) FROM USER_TABLE UT, OPERATOR_GROUP_TABLE O, COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF  " + Environment.NewLine +
                                  "   WHERE  UT.USER_ID=CUT.USER_ID AND CUT.COMPUTER_ID=CF.COMPUTER_ID  AND CF.EBR=1 AND UT.LOGIN_COUNT = 0 AND UT.GROUP_ID = O.GROUP_ID AND O.OPERATOR_ID = :OPERATOR_ID INTO :OFF_COUNT_USER;  " + Environment.NewLine +
                                  "      /* PC MODE */  " + Environment.NewLine +
                                  "   SELECT COUNT(CT.COMPUTER_ID) FROM COMPUTER_TABLE CT, OPERATOR_GROUP_TABLE O,COMPUTER_FEATURES CF  " + Environment.NewLine +
                                  "   WHERE CT.COMPUTER_ID=CF.COMPUTER_ID AND CF.EBR=1 AND  CT.CONNECTION_STATUS = 1 AND CT.GROUP_ID = O.GROUP_ID AND O.OPERATOR_ID = :OPERATOR_ID INTO :ON_COUNT_PC;  " + Environment.NewLine +
                                  "   SELECT COUNT(CT.COMPUTER_ID) FROM COMPUTER_TABLE CT, OPERATOR_GROUP_TABLE O,COMPUTER_FEATURES CF  " + Environment.NewLine +
                                  "   WHERE CT.COMPUTER_ID=CF.COMPUTER_ID AND CF.EBR=1 AND  CT.CONNECTION_STATUS = 0 AND CT.GROUP_ID = O.GROUP_ID AND O.OPERATOR_ID = :OPERATOR_ID INTO :OFF_COUNT_PC;  " + Environment.NewLine +
                                  "  END  " + Environment.NewLine +
                                  "   " + Environment.NewLine +
                                  "  IF(SOLUTION=3) THEN  " + Environment.NewLine +
                                  "  BEGIN  " + Environment.NewLine +
                                  "  /*PM*/  " + Environment.NewLine +
                                  "     /* USER MODE */  " + Environment.NewLine +
                                  "   SELECT  COUNT(DISTINCT UT.USER_ID)  FROM USER_TABLE UT, OPERATOR_GROUP_TABLE O, COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF  " + Environment.NewLine +
                                  "   WHERE  UT.USER_ID=CUT.USER_ID AND CUT.COMPUTER_ID=CF.COMPUTER_ID  AND CF.EPM=1 AND UT.LOGIN_COUNT > 0 AND UT.GROUP_ID = O.GROUP_ID AND O.OPERATOR_ID = :OPERATOR_ID INTO :ON_COUNT_USER;  " + Environment.NewLine +
                                  "   SELECT COUNT(DISTINCT UT.USER_ID) FROM USER_TABLE UT, OPERATOR_GROUP_TABLE O, COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF  " + Environment.NewLine +
                                  "   WHERE  UT.USER_ID=CUT.USER_ID AND CUT.COMPUTER_ID=CF.COMPUTER_ID  AND CF.EPM=1 AND UT.LOGIN_COUNT = 0 AND UT.GROUP_ID = O.GROUP_ID AND O.OPERATOR_ID = :OPERATOR_ID INTO :OFF_COUNT_USER;  " + Environment.NewLine +
                                  "      /* PC MODE */  " + Environment.NewLine +
                                  "   SELECT COUNT(CT.COMPUTER_ID) FROM COMPUTER_TABLE CT, OPERATOR_GROUP_TABLE O,COMPUTER_FEATURES CF  " + Environment.NewLine +
                                  "   WHERE CT.COMPUTER_ID=CF.COMPUTER_ID AND CF.EPM=1 AND  CT.CONNECTION_STATUS = 1 AND CT.GROUP_ID = O.GROUP_ID AND O.OPERATOR_ID = :OPERATOR_ID INTO :ON_COUNT_PC;  " + Environment.NewLine +
                                  "   SELECT COUNT(CT.COMPUTER_ID) FROM COMPUTER_TABLE CT, OPERATOR_GROUP_TABLE O,COMPUTER_FEATURES CF  " + Environment.NewLine +
                                  "   WHERE CT.COMPUTER_ID=CF.COMPUTER_ID AND CF.EPM=1 AND  CT.CONNECTION_STATUS = 0 AND CT.GROUP_ID = O.GROUP_ID AND O.OPERATOR_ID = :OPERATOR_ID INTO :OFF_COUNT_PC;  " + Environment.NewLine +
                                  "  END  " + Environment.NewLine +
                                  "   " + Environment.NewLine +
                                  "  IF(SOLUTION=-1) THEN  " + Environment.NewLine +
                                  "  BEGIN  " + Environment.NewLine +
                                  "  /*CW*/  " + Environment.NewLine +
                                  "     /* USER MODE */  " + Environment.NewLine +
                                  "    SELECT  COUNT(DISTINCT U.USER_ID) FROM USER_TABLE U, OPERATOR_GROUP_TABLE O WHERE U.LOGIN_COUNT > 0 AND U.GROUP_ID = O.GROUP_ID AND O.OPERATOR_ID = :OPERATOR_ID INTO :ON_COUNT_USER;  " + Environment.NewLine +
                                  "    SELECT COUNT(DISTINCT U.USER_ID) FROM USER_TABLE U, OPERATOR_GROUP_TABLE O WHERE U.LOGIN_COUNT = 0 AND U.GROUP_ID = O.GROUP_ID AND O.OPERATOR_ID = :OPERATOR_ID INTO :OFF_COUNT_USER;  " + Environment.NewLine +
                                  "      /* PC MODE */  " + Environment.NewLine +
                                  "    SELECT COUNT(C.COMPUTER_ID) FROM COMPUTER_TABLE C, OPERATOR_GROUP_TABLE O WHERE C.CONNECTION_STATUS = 1 AND C.GROUP_ID = O.GROUP_ID AND O.OPERATOR_ID = :OPERATOR_ID INTO :ON_COUNT_PC;  " + Environment.NewLine +
                                  "    SELECT COUNT(C.COMPUTER_ID) FROM COMPUTER_TABLE C, OPERATOR_GROUP_TABLE O WHERE C.CONNECTION_STATUS = 0 AND C.GROUP_ID = O.GROUP_ID AND O.OPERATOR_ID = :OPERATOR_ID INTO :OFF_COUNT_PC;  " + Environment.NewLine +
                                  "  END  " + Environment.NewLine +
                                  "   " + Environment.NewLine +
                                  "  END  " + Environment.NewLine +
                                  "   " + Environment.NewLine +
                                  "  ELSE  " + Environment.NewLine +
                                  "   " + Environment.NewLine +
                                  "  /* NORMAL COUNT */  " + Environment.NewLine +
                                  "   BEGIN  " + Environment.NewLine +
                                  "   IF(SOLUTION=0) THEN  " + Environment.NewLine +
                                  "    BEGIN  " + Environment.NewLine +
                                  "    /*AP*/  " + Environment.NewLine +
                                  "    SELECT MODE_OF_LICENCE FROM REGISTRATION_TABLE WHERE SOLUTION =:SOLUTION INTO :LICENCE_MODE;  " + Environment.NewLine +
                                  "    IF (LICENCE_MODE=0) THEN  " + Environment.NewLine +
                                  "    BEGIN  " + Environment.NewLine +
                                  "    /*COMPUTER*/  " + Environment.NewLine +
                                  "     /* USER MODE */  " + Environment.NewLine +
                                  "      SELECT COUNT(DISTINCT UT.USER_ID) FROM USER_TABLE UT, COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF  " + Environment.NewLine +
                                  "      WHERE UT.USER_ID=CUT.USER_ID  AND UT.LOGIN_COUNT > 0 AND  CUT.COMPUTER_ID=CF.COMPUTER_ID  AND CF.EAP=1  " + Environment.NewLine +
                                  "      INTO :ON_COUNT_USER;  " + Environment.NewLine +
                                  "   " + Environment.NewLine +
                                  "      SELECT COUNT(DISTINCT UT.USER_ID) FROM USER_TABLE UT, COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF  " + Environment.NewLine +
                                  "      WHERE UT.USER_ID=CUT.USER_ID  AND UT.LOGIN_COUNT = 0  AND CUT.COMPUTER_ID=CF.COMPUTER_ID  AND CF.EAP=1  " + Environment.NewLine +
                                  "      INTO  :OFF_COUNT_USER;  " + Environment.NewLine +
                                  "       /* PC MODE */  " + Environment.NewLine +
                                  "      SELECT COUNT(CT.COMPUTER_ID) FROM COMPUTER_TABLE CT ,COMPUTER_FEATURES CF  " + Environment.NewLine +
                                  "      WHERE CT.COMPUTER_ID=CF.COMPUTER_ID AND CF.EAP=1 AND CT.CONNECTION_STATUS = 1 INTO :ON_COUNT_PC;  " + Environment.NewLine +
                                  "   " + Environment.NewLine +
                                  "      SELECT COUNT(CT.COMPUTER_ID) FROM COMPUTER_TABLE CT ,COMPUTER_FEATURES CF  " + Environment.NewLine +
                                  "      WHERE CT.COMPUTER_ID=CF.COMPUTER_ID AND CF.EAP=1 AND CT.CONNECTION_STATUS = 0 INTO :OFF_COUNT_PC;  " + Environment.NewLine +
                                  "    END  " + Environment.NewLine +
                                  "    ELSE  " + Environment.NewLine +
                                  "    BEGIN  " + Environment.NewLine +
                                  "     /*TERMINAL*/  " + Environment.NewLine +
                                  "      /* USER MODE */  " + Environment.NewLine +
                                  "      SELECT COUNT(UT.USER_ID) FROM USER_TABLE UT, COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF,USER_FEATURES UF  " + Environment.NewLine +
                                  "      WHERE UT.USER_ID=CUT.USER_ID  AND UT.LOGIN_COUNT > 0 AND  CUT.COMPUTER_ID=CF.COMPUTER_ID  AND CF.EAP=1 AND   UF.EAP=1  " + Environment.NewLine +
                                  "         AND  " + Environment.NewLine +
                                  "         UF.USER_ID=UT.USER_ID  " + Environment.NewLine +
                                  "         AND  " + Environment.NewLine +
                                  "         UF.USER_ID=CUT.USER_ID INTO :ON_COUNT_USER;  " + Environment.NewLine +
                                  "   " + Environment.NewLine +
                                  "      SELECT COUNT(UT.USER_ID) FROM USER_TABLE UT, COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF,USER_FEATURES UF  " + Environment.NewLine +
                                  "      WHERE UT.USER_ID=CUT.USER_ID  AND UT.LOGIN_COUNT = 0  AND CUT.COMPUTER_ID=CF.COMPUTER_ID  AND CF.EAP=1 AND   UF.EAP=1  " + Environment.NewLine +
                                  "         AND  " + Environment.NewLine +
                                  "         UF.USER_ID=UT.USER_ID  " + Environment.NewLine +
                                  "         AND  " + Environment.NewLine +
                                  "         UF.USER_ID=CUT.USER_ID INTO  :OFF_COUNT_USER;  " + Environment.NewLine +
                                  "       /* PC MODE */  " + Environment.NewLine +
                                  "      SELECT COUNT(CT.COMPUTER_ID) FROM COMPUTER_TABLE CT ,COMPUTER_FEATURES CF  " + Environment.NewLine +
                                  "      WHERE CT.COMPUTER_ID=CF.COMPUTER_ID AND CF.EAP=1 AND CT.CONNECTION_STATUS = 1 INTO :ON_COUNT_PC;  " + Environment.NewLine +
                                  "   " + Environment.NewLine +
                                  "      SELECT COUNT(CT.COMPUTER_ID) FROM COMPUTER_TABLE CT ,COMPUTER_FEATURES CF  " + Environment.NewLine +
                                  "      WHERE CT.COMPUTER_ID=CF.COMPUTER_ID AND CF.EAP=1 AND CT.CONNECTION_STATUS = 0 INTO :OFF_COUNT_PC;  " + Environment.NewLine +
                                  "    END  " + Environment.NewLine +
                                  "   " + Environment.NewLine +
                                  "   END  " + Environment.NewLine +
                                  "   " + Environment.NewLine +
                                  "   IF(SOLUTION=1) THEN  " + Environment.NewLine +
                                  "   BEGIN  " + Environment.NewLine +
                                  "   /*BC*/  " + Environment.NewLine +
                                  "   " + Environment.NewLine +
                                  "    SELECT COUNT(UT.USER_ID) FROM USER_TABLE UT,VUSER_COUNT_BC  VC  " + Environment.NewLine +
                                  "    WHERE  " + Environment.NewLine +
                                  "    UT.USER_ID=VC.USER_ID  INTO :USER_COUNT;  " + Environment.NewLine +
                                  "   " + Environment.NewLine +
                                  "    SELECT MODE_OF_LICENCE FROM REGISTRATION_TABLE WHERE SOLUTION =:SOLUTION INTO :LICENCE_MODE;  " + Environment.NewLine +
                                  "    IF (LICENCE_MODE=0) THEN  " + Environment.NewLine +
                                  "    BEGIN  " + Environment.NewLine +
                                  "    /*COMPUTER*/  " + Environment.NewLine +
                                  "     IF(USER_COUNT>0) THEN  " + Environment.NewLine +
                                  "      BEGIN  " + Environment.NewLine +
                                  "     SELECT COUNT(DISTINCT UT.USER_ID) FROM USER_TABLE UT, COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF  " + Environment.NewLine +
                                  "     WHERE UT.USER_ID=CUT.USER_ID  AND UT.LOGIN_COUNT > 0  AND  CUT.COMPUTER_ID=CF.COMPUTER_ID  AND CF.EBC=1  " + Environment.NewLine +
                                  "     INTO :ON_COUNT_USER;  " + Environment.NewLine +
                                  "   " + Environment.NewLine +
                                  "     SELECT COUNT(DISTINCT UT.USER_ID) FROM USER_TABLE UT, COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF ,USER_FEATURES UF  " + Environment.NewLine +
                                  "     WHERE UT.USER_ID=CUT.USER_ID  " + Environment.NewLine +
                                  "     AND  " + Environment.NewLine +
                                  "     CUT.COMPUTER_ID=CF.COMPUTER_ID  " + Environment.NewLine +
                                  "     AND  " + Environment.NewLine +
                                  "     UT.LOGIN_COUNT = 0  " + Environment.NewLine +
                                  "     AND  " + Environment.NewLine +
                                  "     UT.USER_ID=UF.USER_ID  " + Environment.NewLine +
                                  "     AND  " + Environment.NewLine +
                                  "     CF.EBC=1 AND  " + Environment.NewLine +
                                  "     UF.EBC=1 INTO :CURRENT_USER_COUNT;  " + Environment.NewLine +
                                  "   " + Environment.NewLine +
                                  "    /* SELECT COUNT(UT.USER_ID) FROM USER_TABLE UT, USER_FEATURES UF WHERE UT.USER_ID NOT IN  " + Environment.NewLine +
                                  "     (SELECT USER_ID FROM COMPUTER_USER_TABLE)  " + Environment.NewLine +
                                  "     AND  " + Environment.NewLine +
                                  "     UT.USER_ID=UF.USER_ID  " + Environment.NewLine +
                                  "     AND  " + Environment.NewLine +
                                  "     UF.EBC=1  " + Environment.NewLine +
                                  "     INTO  :IMPORT_USER_COUNT;*/  " + Environment.NewLine +
                                  "   " + Environment.NewLine +
                                  "   " + Environment.NewLine +
                                  "  SELECT COUNT( DISTINCT UT.USER_ID) FROM  " + Environment.NewLine +
                                  "       USER_TABLE UT,USER_FEATURES UF  " + Environment.NewLine +
                                  "       WHERE  " + Environment.NewLine +
                                  "       (UF.USER_ID=UT.USER_ID AND UF.EBC=1) INTO :TOTALCOUNT;  " + Environment.NewLine +
                                  "   " + Environment.NewLine +
                                  " SELECT COUNT( DISTINCT CUT.USER_ID) FROM COMPUTER_USER_TABLE CUT  " + Environment.NewLine +
                                  "     ,USER_TABLE UT,USER_FEATURES UF  " + Environment.NewLine +
                                  "     WHERE  " + Environment.NewLine +
                                  "     CUT.USER_ID= UT.USER_ID  " + Environment.NewLine +
                                  "     AND  " + Environment.NewLine +
                                  "     (UF.USER_ID=UT.USER_ID AND UF.EBC=1) AND  " + Environment.NewLine +
                                  "     (CUT.USER_ID=UF.USER_ID AND UF.EBC=1) INTO :RELATEDCOUNT;  " + Environment.NewLine +
                                  "   " + Environment.NewLine +
                                  "     IMPORT_USER_COUNT=TOTALCOUNT-RELATEDCOUNT;  " + Environment.NewLine +
                                  "   " + Environment.NewLine +
                                  "     OFF_COUNT_USER=IMPORT_USER_COUNT+CURRENT_USER_COUNT;  " + Environment.NewLine +
                                  "   " + Environment.NewLine +
                                  "     END  " + Environment.NewLine +
                                  "     ELSE  " + Environment.NewLine +
                                  "     BEGIN  " + Environment.NewLine +
                                  "      SELECT COUNT(DISTINCT UT.USER_ID) FROM USER_TABLE UT, COMPUTER_USER_TABLE CUT,USER_FEATURES UF  " + Environment.NewLine +
                                  "      WHERE UT.USER_ID=CUT.USER_ID AND UF.USER_ID=CUT.USER_ID AND  UT.USER_ID=UF.USER_ID  AND UT.LOGIN_COUNT > 0 AND UF.EBC=1  " + Environment.NewLine +
                                  "       AND  " + Environment.NewLine +
                                  "       UT.USER_ID NOT IN  " + Environment.NewLine +
                                  "     (SELECT USER_ID FROM COMPUTER_USER_TABLE)  " + Environment.NewLine +
                                  "      INTO :ON_COUNT_USER;  " + Environment.NewLine +
                                  "   " + Environment.NewLine +
                                  "   " + Environment.NewLine +
                                  "     SELECT COUNT(DISTINCT UT.USER_ID) FROM USER_TABLE UT,USER_FEATURES UF, COMPUTER_USER_TABLE CUT  " + Environment.NewLine +
                                  "     WHERE  UT.LOGIN_COUNT = 0  " + Environment.NewLine +
                                  "     AND  " + Environment.NewLine +
                                  "     CUT.USER_ID=UT.USER_ID  " + Environment.NewLine +
                                  "     AND  " + Environment.NewLine +
                                  "     UT.USER_ID=UF.USER_ID AND UF.EBC=1 INTO  :CURRENT_USER_COUNT;  " + Environment.NewLine +
                                  "   " + Environment.NewLine +
                                  "     SELECT COUNT(UT.USER_ID) FROM USER_TABLE UT, USER_FEATURES UF WHERE UT.USER_ID NOT IN  " + Environment.NewLine +
                                  "     (SELECT USER_ID FROM COMPUTER_USER_TABLE)  " + Environment.NewLine +
                                  "     AND  " + Environment.NewLine +
                                  "     UT.USER_ID=UF.USER_ID  " + Environment.NewLine +
                                  "     AND  " + Environment.NewLine +
                                  "     UF.EBC=1  " + Environment.NewLine +
                                  "     INTO  :IMPORT_USER_COUNT;  " + Environment.NewLine +
                                  "   " + Environment.NewLine +
                                  "     OFF_COUNT_USER=IMPORT_USER_COUNT+CURRENT_USER_COUNT;  " + Environment.NewLine +
                                  "   " + Environment.NewLine +
                                  "     END  " + Environment.NewLine +
                                  "       /* PC MODE */  " + Environment.NewLine +
                                  "     SELECT COUNT(CT.COMPUTER_ID) FROM COMPUTER_TABLE CT ,COMPUTER_FEATURES CF  " + Environment.NewLine +
                                  "     WHERE CT.COMPUTER_ID=CF.COMPUTER_ID AND CF.EBC=1 AND CT.CONNECTION_STATUS = 1 INTO :ON_COUNT_PC;  " + Environment.NewLine +
                                  "     SELECT COUNT(CT.COMPUTER_ID) FROM COMPUTER_TABLE CT ,COMPUTER_FEATURES CF  " + Environment.NewLine +
                                  "     WHERE CT.COMPUTER_ID=CF.COMPUTER_ID AND CF.EBC=1 AND CT.CONNECTION_STATUS = 0 INTO :OFF_COUNT_PC;  " + Environment.NewLine +
                                  "    END  " + Environment.NewLine +
                                  "    ELSE  " + Environment.NewLine +
                                  "    BEGIN  " + Environment.NewLine +
                                  "     /*TERMINAL*/  " + Environment.NewLine +
                                  "        /* USER MODE */  " + Environment.NewLine +
                                  "     SELECT COUNT(UT.USER_ID) FROM USER_TABLE UT, COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF ,USER_FEATURES UF  " + Environment.NewLine +
                                  "     WHERE UT.USER_ID=CUT.USER_ID  AND UT.LOGIN_COUNT > 0 AND  CUT.COMPUTER_ID=CF.COMPUTER_ID  AND CF.EBC=1 AND   UF.EBC=1  " + Environment.NewLine +
                                  "         AND  " + Environment.NewLine +
                                  "         UF.USER_ID=UT.USER_ID  " + Environment.NewLine +
                                  "         AND  " + Environment.NewLine +
                                  "         UF.USER_ID=CUT.USER_ID INTO :ON_COUNT_USER;  " + Environment.NewLine +
                                  "      IF(USER_COUNT>0) THEN  " + Environment.NewLine +
                                  "      BEGIN  " + Environment.NewLine +
                                  "        SELECT COUNT(UT.USER_ID) FROM USER_TABLE UT, COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF ,USER_FEATURES UF  " + Environment.NewLine +
                                  "        WHERE (UT.USER_ID=CUT.USER_ID  " + Environment.NewLine +
                                  "        OR  " + Environment.NewLine +
                                  "       (UT.USER_ID=UF.USER_ID AND UF.EBC=1))  AND UT.LOGIN_COUNT = 0  AND CUT.COMPUTER_ID=CF.COMPUTER_ID  AND CF.EBC=1 AND   UF.EBC=1  " + Environment.NewLine +
                                  "        AND  " + Environment.NewLine +
                                  "        UF.USER_ID=UT.USER_ID  " + Environment.NewLine +
                                  "        INTO  :OFF_COUNT_USER;  " + Environment.NewLine +
                                  "      END  " + Environment.NewLine +
                                  "      ELSE  " + Environment.NewLine +
                                  "      BEGIN  " + Environment.NewLine +
                                  "      SELECT COUNT(UT.USER_ID) FROM USER_TABLE UT,USER_FEATURES UF  " + Environment.NewLine +
                                  "        WHERE  " + Environment.NewLine +
                                  "       (UT.USER_ID=UF.USER_ID AND UF.EBC=1)  AND UT.LOGIN_COUNT = 0  AND  UF.EBC=1  " + Environment.NewLine +
                                  "        AND  " + Environment.NewLine +
                                  "        UF.USER_ID=UT.USER_ID  " + Environment.NewLine +
                                  "        INTO  :OFF_COUNT_USER;  " + Environment.NewLine +
                                  "      END  " + Environment.NewLine +
                                  "       /* PC MODE */  " + Environment.NewLine +
                                  "     SELECT COUNT(CT.COMPUTER_ID) FROM COMPUTER_TABLE CT ,COMPUTER_FEATURES CF  " + Environment.NewLine +
                                  "     WHERE CT.COMPUTER_ID=CF.COMPUTER_ID AND CF.EBC=1 AND CT.CONNECTION_STATUS = 1 INTO :ON_COUNT_PC;  " + Environment.NewLine +
                                  "     SELECT COUNT(CT.COMPUTER_ID) FROM COMPUTER_TABLE CT ,COMPUTER_FEATURES CF  " + Environment.NewLine +
                                  "     WHERE CT.COMPUTER_ID=CF.COMPUTER_ID AND CF.EBC=1 AND CT.CONNECTION_STATUS = 0 INTO :OFF_COUNT_PC;  " + Environment.NewLine +
                                  "    END  " + Environment.NewLine +
                                  "   END  " + Environment.NewLine +
                                  "   IF(SOLUTION=2) THEN  " + Environment.NewLine +
                                  "   BEGIN  " + Environment.NewLine +
                                  "   /*BR*/  " + Environment.NewLine +
                                  "     SELECT MODE_OF_LICENCE FROM REGISTRATION_TABLE WHERE SOLUTION =:SOLUTION INTO :LICENCE_MODE;  " + Environment.NewLine +
                                  "    IF (LICENCE_MODE=0) THEN  " + Environment.NewLine +
                                  "    BEGIN  " + Environment.NewLine +
                                  "    /*COMPUTER*/  " + Environment.NewLine +
                                  "      /* USER MODE */  " + Environment.NewLine +
                                  "     SELECT COUNT(DISTINCT UT.USER_ID) FROM USER_TABLE UT, COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF  " + Environment.NewLine +
                                  "     WHERE UT.USER_ID=CUT.USER_ID  AND UT.LOGIN_COUNT > 0 AND  CUT.COMPUTER_ID=CF.COMPUTER_ID  AND CF.EBR=1 INTO :ON_COUNT_USER;  " + Environment.NewLine +
                                  "     SELECT COUNT(DISTINCT UT.USER_ID) FROM USER_TABLE UT, COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF  " + Environment.NewLine +
                                  "     WHERE UT.USER_ID=CUT.USER_ID  AND UT.LOGIN_COUNT = 0  AND CUT.COMPUTER_ID=CF.COMPUTER_ID  AND CF.EBR=1 INTO  :OFF_COUNT_USER;  " + Environment.NewLine +
                                  "       /* PC MODE */  " + Environment.NewLine +
                                  "     SELECT COUNT(CT.COMPUTER_ID) FROM COMPUTER_TABLE CT ,COMPUTER_FEATURES CF  " + Environment.NewLine +
                                  "     WHERE CT.COMPUTER_ID=CF.COMPUTER_ID AND CF.EBR=1 AND CT.CONNECTION_STATUS = 1 INTO :ON_COUNT_PC;  " + Environment.NewLine +
                                  "     SELECT COUNT(CT.COMPUTER_ID) FROM COMPUTER_TABLE CT ,COMPUTER_FEATURES CF  " + Environment.NewLine +
                                  "     WHERE CT.COMPUTER_ID=CF.COMPUTER_ID AND CF.EBR=1 AND CT.CONNECTION_STATUS = 0 INTO :OFF_COUNT_PC;  " + Environment.NewLine +
                                  "    END  " + Environment.NewLine +
                                  "    ELSE  " + Environment.NewLine +
                                  "    BEGIN  " + Environment.NewLine +
                                  "     /*TERMINAL*/  " + Environment.NewLine +
                                  "       /* USER MODE */  " + Environment.NewLine +
                                  "     SELECT COUNT( UT.USER_ID) FROM USER_TABLE UT, COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF ,USER_FEATURES UF  " + Environment.NewLine +
                                  "     WHERE UT.USER_ID=CUT.USER_ID  AND UT.LOGIN_COUNT > 0 AND  CUT.COMPUTER_ID=CF.COMPUTER_ID  AND CF.EBR=1 AND  " + Environment.NewLine +
                                  "         UF.EBR=1  " + Environment.NewLine +
                                  "         AND  " + Environment.NewLine +
                                  "         UF.USER_ID=UT.USER_ID  " + Environment.NewLine +
                                  "         AND  " + Environment.NewLine +
                                  "         UF.USER_ID=CUT.USER_ID INTO :ON_COUNT_USER;  " + Environment.NewLine +
                                  "     SELECT COUNT(UT.USER_ID) FROM USER_TABLE UT, COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF ,USER_FEATURES UF  " + Environment.NewLine +
                                  "     WHERE UT.USER_ID=CUT.USER_ID  AND UT.LOGIN_COUNT = 0  AND CUT.COMPUTER_ID=CF.COMPUTER_ID  AND CF.EBR=1 AND  " + Environment.NewLine +
                                  "         UF.EBR=1  " + Environment.NewLine +
                                  "         AND  " + Environment.NewLine +
                                  "         UF.USER_ID=UT.USER_ID  " + Environment.NewLine +
                                  "         AND  " + Environment.NewLine +
                                  "         UF.USER_ID=CUT.USER_ID INTO  :OFF_COUNT_USER;  " + Environment.NewLine +
                                  "       /* PC MODE */  " + Environment.NewLine +
                                  "     SELECT COUNT(CT.COMPUTER_ID) FROM COMPUTER_TABLE CT ,COMPUTER_FEATURES CF  " + Environment.NewLine +
                                  "     WHERE CT.COMPUTER_ID=CF.COMPUTER_ID AND CF.EBR=1 AND CT.CONNECTION_STATUS = 1 INTO :ON_COUNT_PC;  " + Environment.NewLine +
                                  "     SELECT COUNT(CT.COMPUTER_ID) FROM COMPUTER_TABLE CT ,COMPUTER_FEATURES CF  " + Environment.NewLine +
                                  "     WHERE CT.COMPUTER_ID=CF.COMPUTER_ID AND CF.EBR=1 AND CT.CONNECTION_STATUS = 0 INTO :OFF_COUNT_PC;  " + Environment.NewLine +
                                  "    END  " + Environment.NewLine +
                                  "    END  " + Environment.NewLine +
                                  "   IF(SOLUTION=3) THEN  " + Environment.NewLine +
                                  "   BEGIN  " + Environment.NewLine +
                                  "   /*PM*/  " + Environment.NewLine +
                                  "      /* USER MODE */  " + Environment.NewLine +
                                  "     SELECT COUNT(DISTINCT UT.USER_ID) FROM USER_TABLE UT, COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF  " + Environment.NewLine +
                                  "     WHERE UT.USER_ID=CUT.USER_ID  AND UT.LOGIN_COUNT > 0 AND  CUT.COMPUTER_ID=CF.COMPUTER_ID  AND CF.EPM=1 INTO :ON_COUNT_USER;  " + Environment.NewLine +
                                  "     SELECT COUNT(DISTINCT UT.USER_ID) FROM USER_TABLE UT, COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF  " + Environment.NewLine +
                                  "     WHERE UT.USER_ID=CUT.USER_ID  AND UT.LOGIN_COUNT = 0  AND CUT.COMPUTER_ID=CF.COMPUTER_ID  AND CF.EPM=1 INTO  :OFF_COUNT_USER;  " + Environment.NewLine +
                                  "       /* PC MODE */  " + Environment.NewLine +
                                  "     SELECT COUNT(CT.COMPUTER_ID) FROM COMPUTER_TABLE CT ,COMPUTER_FEATURES CF  " + Environment.NewLine +
                                  "     WHERE CT.COMPUTER_ID=CF.COMPUTER_ID AND CF.EPM=1 AND CT.CONNECTION_STATUS = 1 INTO :ON_COUNT_PC;  " + Environment.NewLine +
                                  "     SELECT COUNT(CT.COMPUTER_ID) FROM COMPUTER_TABLE CT ,COMPUTER_FEATURES CF  " + Environment.NewLine +
                                  "     WHERE CT.COMPUTER_ID=CF.COMPUTER_ID AND CF.EPM=1 AND CT.CONNECTION_STATUS = 0 INTO :OFF_COUNT_PC;  " + Environment.NewLine +
                                  "   END  " + Environment.NewLine +
                                  "  IF(SOLUTION=-1) THEN  " + Environment.NewLine +
                                  "  BEGIN  " + Environment.NewLine +
                                  "  /*CW*/  " + Environment.NewLine +
                                  "     /* USER MODE */  " + Environment.NewLine +
                                  "     SELECT COUNT(U.USER_ID) FROM USER_TABLE U WHERE U.LOGIN_COUNT > 0   INTO :ON_COUNT_USER;  " + Environment.NewLine +
                                  "     SELECT COUNT(U.USER_ID) FROM USER_TABLE U WHERE U.LOGIN_COUNT = 0 INTO :OFF_COUNT_USER;  " + Environment.NewLine +
                                  "       /* PC MODE */  " + Environment.NewLine +
                                  "     SELECT COUNT(COMPUTER_ID) FROM COMPUTER_TABLE WHERE CONNECTION_STATUS = 1 INTO :ON_COUNT_PC;  " + Environment.NewLine +
                                  "     SELECT COUNT(COMPUTER_ID) FROM COMPUTER_TABLE WHERE CONNECTION_STATUS = 0 INTO :OFF_COUNT_PC;  " + Environment.NewLine +
                                  "  END  " + Environment.NewLine +
                                  "   END  " + Environment.NewLine +
                                  "    SUSPEND;  " + Environment.NewLine +
                                  " END;";

            // The script closes with a single SUSPEND after all branches, so selecting from the
            // procedure yields exactly one row holding the four outputs from whichever block ran.
            // For SOLUTION 0, 1 and 2 without an operator, MODE_OF_LICENCE read from
            // REGISTRATION_TABLE decides which queries run. A value of 0 selects the
            // computer-based queries, and otherwise the queries that also require the matching
            // USER_FEATURES flag are used.
            return Observations;
        }
    }
}
