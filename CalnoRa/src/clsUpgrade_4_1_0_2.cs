/*
 * Builds the Firebird PSQL text for one database upgrade step: four ALTER PROCEDURE texts and one
 * CREATE PROCEDURE text, each returned as a fixed string. None of the methods takes arguments, so
 * no caller value ever enters the SQL; all variation happens on the server through procedure
 * parameters. Inside the procedures, branches pick rows by the SOLUTION value (0, 1, 2, 3 or -1),
 * often by MODE_OF_LICENCE read from REGISTRATION_TABLE, and by flag columns on COMPUTER_FEATURES
 * and USER_FEATURES. The texts therefore need those tables and columns to exist before they are
 * run.
 */
using System;

using System.Windows.Forms;

namespace CalnoRa
{
   /// <summary>
   /// This class holds no state. Each method only returns the SQL text for this upgrade step and
   /// touches no database itself, so calling a method twice just builds the same text again, and
   /// the caller decides the order of execution and the transaction. The ALTER texts assume their
   /// procedures exist from an earlier step, while the CREATE text assumes its procedure does not;
   /// running the whole step a second time therefore fails at that CREATE.
   /// </summary>
   public class clsUpgrade_4_1_0_2
    {

       /// <summary>
       /// Returns the text that redefines CLIENT_GET_COUNT(SOLUTION, OPERATOR_ID), which yields one
       /// row of online and offline counts of computers and users. The string is rebuilt on each
       /// call from literals joined by Environment.NewLine, which is CRLF on Windows; the server
       /// reads those breaks as whitespace.
       /// </summary>
       public string CLIENT_GET_COUNT()
       {
           // OPERATOR_ID > 0 limits every count to groups linked to that operator through
           // OPERATOR_GROUP_TABLE; zero, a negative value or NULL counts whole tables instead.
           // Each SOLUTION test is a separate IF, not an ELSE chain. A SOLUTION outside -1 to 3
           // matches none of them, so SUSPEND still returns one row, but all four outputs are
           // NULL. Online means LOGIN_COUNT > 0 or CONNECTION_STATUS = 1, and offline means
           // exactly 0, so other values are counted in neither. For example, 3 users with no
           // computer link plus 2 linked users with zero logins gives OFF_COUNT_USER = 5.
           return " ALTER PROCEDURE CLIENT_GET_COUNT(  " + Environment.NewLine +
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
               "  STR='SELECT COUNT(USER_ID) FROM USER_TABLE WHERE USER_ID  " + Environment.NewLine +
               "  IN  " + Environment.NewLine +
               "  (SELECT CUT.USER_ID FROM COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF, USER_FEATURES UF  " + Environment.NewLine +
               "  WHERE  " + Environment.NewLine +
               "  UF.USER_ID=CUT.USER_ID  " + Environment.NewLine +
               "  AND  " + Environment.NewLine +
               "  CF.COMPUTER_ID=CUT.COMPUTER_ID  " + Environment.NewLine +
               "  AND  " + Environment.NewLine +
               "  CF.EBC=1  " + Environment.NewLine +
               "  AND  " + Environment.NewLine +
               "  UF.EBC=1  " + Environment.NewLine +
               "  )';  " + Environment.NewLine +
               "  EXECUTE STATEMENT(STR) INTO :USER_COUNT;  " + Environment.NewLine +
               "   " + Environment.NewLine +
               "  SELECT MODE_OF_LICENCE FROM REGISTRATION_TABLE WHERE SOLUTION =:SOLUTION INTO :LICENCE_MODE;  " + Environment.NewLine +
               "     /* USER MODE */  " + Environment.NewLine +
               "   IF(USER_COUNT>0) THEN  " + Environment.NewLine +
               "   BEGIN  " + Environment.NewLine +
               "   SELECT  COUNT(DISTINCT UT.USER_ID) FROM USER_TABLE UT, OPERATOR_GROUP_TABLE O, COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF  " + Environment.NewLine +
               "   WHERE  UT.USER_ID=CUT.USER_ID AND CUT.COMPUTER_ID=CF.COMPUTER_ID  AND CF.EBC=1 AND UT.LOGIN_COUNT > 0 AND UT.GROUP_ID = O.GROUP_ID AND O.OPERATOR_ID = :OPERATOR_ID INTO :ON_COUNT_USER;  " + Environment.NewLine +
               "   " + Environment.NewLine +
               "    SELECT COUNT(DISTINCT UT.USER_ID)  " + Environment.NewLine +
               "    FROM USER_TABLE UT, OPERATOR_GROUP_TABLE O,COMPUTER_USER_TABLE CUT,  " + Environment.NewLine +
               "    COMPUTER_FEATURES CF ,USER_FEATURES UF  " + Environment.NewLine +
               "    WHERE UT.USER_ID=CUT.USER_ID  " + Environment.NewLine +
               "    AND  " + Environment.NewLine +
               "    CUT.COMPUTER_ID=CF.COMPUTER_ID  " + Environment.NewLine +
               "    AND  " + Environment.NewLine +
               "    UT.LOGIN_COUNT = 0  " + Environment.NewLine +
               "    AND  " + Environment.NewLine +
               "    CF.EBC=1 AND  " + Environment.NewLine +
               "    UF.EBC=1  " + Environment.NewLine +
               "    AND UT.USER_ID=UF.USER_ID AND UT.GROUP_ID = O.GROUP_ID AND O.OPERATOR_ID = :OPERATOR_ID  " + Environment.NewLine +
               "    INTO  :CURRENT_USER_COUNT;  " + Environment.NewLine +
               "   " + Environment.NewLine +
               "     SELECT COUNT(UT.USER_ID) FROM USER_TABLE UT,OPERATOR_GROUP_TABLE O ,USER_FEATURES UF WHERE UT.USER_ID NOT IN  " + Environment.NewLine +
               "     (SELECT USER_ID FROM COMPUTER_USER_TABLE)  " + Environment.NewLine +
               "     AND  " + Environment.NewLine +
               "     UT.GROUP_ID = O.GROUP_ID  " + Environment.NewLine +
               "     AND  " + Environment.NewLine +
               "     UT.USER_ID=UF.USER_ID  " + Environment.NewLine +
               "     AND  " + Environment.NewLine +
               "     UF.EBC=1  " + Environment.NewLine +
               "     AND O.OPERATOR_ID = :OPERATOR_ID  " + Environment.NewLine +
               "     INTO  :IMPORT_USER_COUNT;  " + Environment.NewLine +
               "   " + Environment.NewLine +
               "      OFF_COUNT_USER=IMPORT_USER_COUNT+CURRENT_USER_COUNT;  " + Environment.NewLine +
               "   END  " + Environment.NewLine +
               "   ELSE  " + Environment.NewLine +
               "   BEGIN  " + Environment.NewLine +
               "   STR='SELECT  COUNT(DISTINCT UT.USER_ID) FROM USER_TABLE UT, OPERATOR_GROUP_TABLE O, COMPUTER_USER_TABLE CUT,USER_FEATURES UF  " + Environment.NewLine +
               "   WHERE  UT.USER_ID=CUT.USER_ID AND UT.USER_ID=UF.USER_ID AND UF.USER_ID= CUT.USER_ID AND UF.EBC=1 AND UT.LOGIN_COUNT > 0 AND UT.GROUP_ID = O.GROUP_ID AND O.OPERATOR_ID = '|| :OPERATOR_ID  " + Environment.NewLine +
               "   ||' AND  " + Environment.NewLine +
               "   UT.USER_ID NOT IN  " + Environment.NewLine +
               "   (SELECT USER_ID FROM COMPUTER_USER_TABLE)' ;  " + Environment.NewLine +
               "   EXECUTE STATEMENT(STR) INTO :ON_COUNT_USER;  " + Environment.NewLine +
               "   " + Environment.NewLine +
               "   SELECT COUNT(DISTINCT UT.USER_ID) FROM USER_TABLE UT, OPERATOR_GROUP_TABLE O,USER_FEATURES UF  " + Environment.NewLine +
               "   WHERE   UT.LOGIN_COUNT = 0 AND UT.GROUP_ID = O.GROUP_ID AND O.OPERATOR_ID = :OPERATOR_ID  " + Environment.NewLine +
               "   AND  " + Environment.NewLine +
               "  (UT.USER_ID =UF.USER_ID AND UF.EBC=1)  " + Environment.NewLine +
               "   AND  " + Environment.NewLine +
               "   UT.USER_ID NOT IN  " + Environment.NewLine +
               "  (SELECT USER_ID FROM COMPUTER_USER_TABLE)  " + Environment.NewLine +
               "   INTO :OFF_COUNT_USER;  " + Environment.NewLine +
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
               "    " + Environment.NewLine +
               "  END  " + Environment.NewLine +
               "   " + Environment.NewLine +
               "  ELSE  " + Environment.NewLine +
               "    " + Environment.NewLine +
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
               "    SELECT COUNT(USER_ID) FROM USER_TABLE WHERE USER_ID  " + Environment.NewLine +
               "    IN  " + Environment.NewLine +
               "    (SELECT CUT.USER_ID FROM COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF, USER_FEATURES UF  " + Environment.NewLine +
               "    WHERE  " + Environment.NewLine +
               "    UF.USER_ID=CUT.USER_ID  " + Environment.NewLine +
               "    AND  " + Environment.NewLine +
               "    CF.COMPUTER_ID=CUT.COMPUTER_ID  " + Environment.NewLine +
               "    AND  " + Environment.NewLine +
               "    CF.EBC=1  " + Environment.NewLine +
               "    AND  " + Environment.NewLine +
               "    UF.EBC=1  " + Environment.NewLine +
               "    ) INTO :USER_COUNT;  " + Environment.NewLine +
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
               "     ELSE  " + Environment.NewLine +
               "     BEGIN  " + Environment.NewLine +
               "      SELECT COUNT(DISTINCT UT.USER_ID) FROM USER_TABLE UT, COMPUTER_USER_TABLE CUT,USER_FEATURES UF  " + Environment.NewLine +
               "      WHERE UT.USER_ID=CUT.USER_ID AND UF.USER_ID=CUT.USER_ID AND  UT.USER_ID=UF.USER_ID  AND UT.LOGIN_COUNT > 0 AND UF.EBC=1  " + Environment.NewLine +
               "       AND  " + Environment.NewLine +
               "       UT.USER_ID NOT IN  " + Environment.NewLine +
               "     (SELECT USER_ID FROM COMPUTER_USER_TABLE)  " + Environment.NewLine +
               "      INTO :ON_COUNT_USER;  " + Environment.NewLine +
               "   " + Environment.NewLine +
               "     SELECT COUNT(DISTINCT UT.USER_ID) FROM USER_TABLE UT,USER_FEATURES UF  " + Environment.NewLine +
               "     WHERE  UT.LOGIN_COUNT = 0  " + Environment.NewLine +
               "     AND  " + Environment.NewLine +
               "     UT.USER_ID=UF.USER_ID AND UF.EBC=1 AND UT.USER_ID IN (SELECT USER_ID FROM COMPUTER_USER_TABLE) INTO  :CURRENT_USER_COUNT;  " + Environment.NewLine +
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
               "END;";
       }
       
       /// <summary>
       /// Returns the text that redefines USERS_GET_ALL(GROUP_ID, SORTED, SOLUTION), listing a
       /// group's users with up to ten active computer names and addresses each. The RETURNS list
       /// fixes the columns and types every reader of the result binds to, so changing it changes
       /// what all callers receive.
       /// </summary>
       public string USERS_GET_ALL()
       {
           // SORTED = 1 orders rows by UPPER(USER_NAME); any other value, including NULL, takes
           // the ELSE branch and orders by USER_ID. A SOLUTION outside -1 to 3 returns no rows.
           // COMPUTER_NAMES and IPADDRESSES are reset to NULL for each user so that one user's
           // list never carries into the next. With LOGIN_COUNT > 0 they join up to ten computers
           // whose LOGIN_STATUS is 1 with ', ', for example 'PC1, PC2'; if no computer matches,
           // they stay NULL, while LOGIN_COUNT <= 0 gives ''. Ten 30-character names need 10*30 +
           // 9*2 = 318 characters, which fits within VARCHAR(500).
           return " ALTER PROCEDURE USERS_GET_ALL(  " + Environment.NewLine +
               "   GROUP_ID INTEGER,  " + Environment.NewLine +
               "   SORTED SMALLINT,  " + Environment.NewLine +
               "   SOLUTION SMALLINT)  " + Environment.NewLine +
               " RETURNS(  " + Environment.NewLine +
               "   USER_ID INTEGER,  " + Environment.NewLine +
               "   USER_NAME VARCHAR(30) CHARACTER SET NONE,  " + Environment.NewLine +
               "   USER_KEY VARCHAR(50) CHARACTER SET NONE,  " + Environment.NewLine +
               "   COMPUTER_NAMES VARCHAR(500) CHARACTER SET NONE,  " + Environment.NewLine +
               "   GROUPNAME VARCHAR(50) CHARACTER SET NONE,  " + Environment.NewLine +
               "   IPADDRESSES VARCHAR(500) CHARACTER SET NONE,  " + Environment.NewLine +
               "   LOGIN_COUNT INTEGER,  " + Environment.NewLine +
               "   LOGIN_DESCRIPTION VARCHAR(100) CHARACTER SET NONE)  " + Environment.NewLine +
               " AS  " + Environment.NewLine +
               " DECLARE VARIABLE COMPUTER_NAME VARCHAR(30);  " + Environment.NewLine +
               "  DECLARE VARIABLE IP_ADDRESS VARCHAR(20);  " + Environment.NewLine +
               "  DECLARE VARIABLE LICENCE_MODE  INTEGER;  " + Environment.NewLine +
               "  DECLARE VARIABLE USER_COUNT INTEGER;  " + Environment.NewLine +
               "  DECLARE VARIABLE STR VARCHAR(30000);  " + Environment.NewLine +
               " BEGIN  " + Environment.NewLine +
               "  /* GETS USERS OF A GROUP */  " + Environment.NewLine +
               "   " + Environment.NewLine +
               "  IF (SORTED=1) THEN  " + Environment.NewLine +
               "  BEGIN  " + Environment.NewLine +
               "  /* SORTED ALPHABETICALLY */  " + Environment.NewLine +
               "  IF(SOLUTION=0) THEN  " + Environment.NewLine +
               "  BEGIN  " + Environment.NewLine +
               "  /*AP*/  " + Environment.NewLine +
               "  SELECT MODE_OF_LICENCE FROM REGISTRATION_TABLE WHERE SOLUTION =:SOLUTION INTO :LICENCE_MODE;  " + Environment.NewLine +
               "  IF (LICENCE_MODE=0) THEN  " + Environment.NewLine +
               "  BEGIN  " + Environment.NewLine +
               "  /*COMPUTER*/  " + Environment.NewLine +
               "  FOR SELECT DISTINCT UT.USER_ID,UT.USER_NAME, UT.USER_KEY,  " + Environment.NewLine +
               "        (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID = :GROUP_ID AND GROUP_TYPE=1) ,  " + Environment.NewLine +
               "         UT.LOGIN_COUNT,UT.LOGIN_DESCRIPTION  " + Environment.NewLine +
               "         FROM USER_TABLE UT, COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF  " + Environment.NewLine +
               "         WHERE  " + Environment.NewLine +
               "         UT.GROUP_ID = :GROUP_ID  " + Environment.NewLine +
               "         AND  " + Environment.NewLine +
               "         UT.USER_ID=CUT.USER_ID  " + Environment.NewLine +
               "         AND  " + Environment.NewLine +
               "         CUT.COMPUTER_ID=CF.COMPUTER_ID  " + Environment.NewLine +
               "         AND  " + Environment.NewLine +
               "         CF.EAP=1  " + Environment.NewLine +
               "         ORDER BY UPPER(USER_NAME)  " + Environment.NewLine +
               "          INTO :USER_ID,  " + Environment.NewLine +
               "          :USER_NAME,  " + Environment.NewLine +
               "          :USER_KEY,  " + Environment.NewLine +
               "          :GROUPNAME,  " + Environment.NewLine +
               "          :LOGIN_COUNT,  " + Environment.NewLine +
               "          :LOGIN_DESCRIPTION  " + Environment.NewLine +
               "  DO  " + Environment.NewLine +
               "  BEGIN  " + Environment.NewLine +
               "    COMPUTER_NAMES = NULL;  " + Environment.NewLine +
               "    IPADDRESSES = NULL;  " + Environment.NewLine +
               "   " + Environment.NewLine +
               "       IF (LOGIN_COUNT > 0) THEN  " + Environment.NewLine +
               "       BEGIN  " + Environment.NewLine +
               "       FOR  " + Environment.NewLine +
               "          SELECT FIRST 10 C.COMPUTER_NAME,  " + Environment.NewLine +
               "                 C.IP_ADDRESS  " + Environment.NewLine +
               "          FROM COMPUTER_TABLE C,  " + Environment.NewLine +
               "               COMPUTER_USER_TABLE CU,  " + Environment.NewLine +
               "               USER_TABLE U,COMPUTER_FEATURES CF  " + Environment.NewLine +
               "          WHERE C.COMPUTER_ID = CU.COMPUTER_ID AND  " + Environment.NewLine +
               "                CU.USER_ID = U.USER_ID AND  " + Environment.NewLine +
               "                U.USER_ID = :USER_ID AND  " + Environment.NewLine +
               "                CU.LOGIN_STATUS = 1  " + Environment.NewLine +
               "                AND  " + Environment.NewLine +
               "                CF.COMPUTER_ID=C.COMPUTER_ID  " + Environment.NewLine +
               "                AND  " + Environment.NewLine +
               "                CF.COMPUTER_ID=CU.COMPUTER_ID  " + Environment.NewLine +
               "                AND  " + Environment.NewLine +
               "                CF.EAP=1  " + Environment.NewLine +
               "          INTO :COMPUTER_NAME,  " + Environment.NewLine +
               "               :IP_ADDRESS  " + Environment.NewLine +
               "               DO  " + Environment.NewLine +
               "       BEGIN  " + Environment.NewLine +
               "            IF (COMPUTER_NAMES IS NULL) THEN  " + Environment.NewLine +
               "            COMPUTER_NAMES = COMPUTER_NAME;  " + Environment.NewLine +
               "            ELSE  " + Environment.NewLine +
               "            COMPUTER_NAMES = COMPUTER_NAMES || ', ' || COMPUTER_NAME;  " + Environment.NewLine +
               "   " + Environment.NewLine +
               "            IF (IPADDRESSES IS NULL) THEN  " + Environment.NewLine +
               "            IPADDRESSES = IP_ADDRESS;  " + Environment.NewLine +
               "            ELSE  " + Environment.NewLine +
               "            IPADDRESSES = IPADDRESSES || ', ' || IP_ADDRESS;  " + Environment.NewLine +
               "       END  " + Environment.NewLine +
               "       END  " + Environment.NewLine +
               "       ELSE  " + Environment.NewLine +
               "       BEGIN  " + Environment.NewLine +
               "              COMPUTER_NAMES = '';  " + Environment.NewLine +
               "              IPADDRESSES = '';  " + Environment.NewLine +
               "       END  " + Environment.NewLine +
               "  SUSPEND;  " + Environment.NewLine +
               "  END  " + Environment.NewLine +
               "   " + Environment.NewLine +
               "  END  " + Environment.NewLine +
               "  ELSE  " + Environment.NewLine +
               "  BEGIN  " + Environment.NewLine +
               "  /*TERMINAL SERVER*/  " + Environment.NewLine +
               "  FOR SELECT DISTINCT UT.USER_ID,UT.USER_NAME, UT.USER_KEY,  " + Environment.NewLine +
               "        (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID = :GROUP_ID AND GROUP_TYPE=1) ,  " + Environment.NewLine +
               "         UT.LOGIN_COUNT,UT.LOGIN_DESCRIPTION  " + Environment.NewLine +
               "         FROM USER_TABLE UT, COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF,USER_FEATURES UF  " + Environment.NewLine +
               "         WHERE  " + Environment.NewLine +
               "         UT.GROUP_ID = :GROUP_ID  " + Environment.NewLine +
               "         AND  " + Environment.NewLine +
               "         UT.USER_ID=CUT.USER_ID  " + Environment.NewLine +
               "         AND  " + Environment.NewLine +
               "         CUT.COMPUTER_ID=CF.COMPUTER_ID  " + Environment.NewLine +
               "         AND  " + Environment.NewLine +
               "         CF.EAP=1  " + Environment.NewLine +
               "         AND  " + Environment.NewLine +
               "         UF.EAP=1  " + Environment.NewLine +
               "         AND  " + Environment.NewLine +
               "         UF.USER_ID=UT.USER_ID  " + Environment.NewLine +
               "         AND  " + Environment.NewLine +
               "         UF.USER_ID=CUT.USER_ID  " + Environment.NewLine +
               "         ORDER BY UPPER(USER_NAME)  " + Environment.NewLine +
               "          INTO :USER_ID,  " + Environment.NewLine +
               "          :USER_NAME,  " + Environment.NewLine +
               "          :USER_KEY,  " + Environment.NewLine +
               "          :GROUPNAME,  " + Environment.NewLine +
               "          :LOGIN_COUNT,  " + Environment.NewLine +
               "          :LOGIN_DESCRIPTION  " + Environment.NewLine +
               "  DO  " + Environment.NewLine +
               "  BEGIN  " + Environment.NewLine +
               "    COMPUTER_NAMES = NULL;  " + Environment.NewLine +
               "    IPADDRESSES = NULL;  " + Environment.NewLine +
               "   " + Environment.NewLine +
               "       IF (LOGIN_COUNT > 0) THEN  " + Environment.NewLine +
               "       BEGIN  " + Environment.NewLine +
               "       FOR  " + Environment.NewLine +
               "          SELECT FIRST 10 C.COMPUTER_NAME,  " + Environment.NewLine +
               "                 C.IP_ADDRESS  " + Environment.NewLine +
               "          FROM COMPUTER_TABLE C,  " + Environment.NewLine +
               "               COMPUTER_USER_TABLE CU,  " + Environment.NewLine +
               "               USER_TABLE U,COMPUTER_FEATURES CF  " + Environment.NewLine +
               "          WHERE C.COMPUTER_ID = CU.COMPUTER_ID AND  " + Environment.NewLine +
               "                CU.USER_ID = U.USER_ID AND  " + Environment.NewLine +
               "                U.USER_ID = :USER_ID AND  " + Environment.NewLine +
               "                CU.LOGIN_STATUS = 1  " + Environment.NewLine +
               "                AND  " + Environment.NewLine +
               "                CF.COMPUTER_ID=C.COMPUTER_ID  " + Environment.NewLine +
               "                AND  " + Environment.NewLine +
               "                CF.COMPUTER_ID=CU.COMPUTER_ID  " + Environment.NewLine +
               "                AND  " + Environment.NewLine +
               "                CF.EAP=1  " + Environment.NewLine +
               "          INTO :COMPUTER_NAME,  " + Environment.NewLine +
               "               :IP_ADDRESS  " + Environment.NewLine +
               "               DO  " + Environment.NewLine +
               "       BEGIN  " + Environment.NewLine +
               "            IF (COMPUTER_NAMES IS NULL) THEN  " + Environment.NewLine +
               "            COMPUTER_NAMES = COMPUTER_NAME;  " + Environment.NewLine +
               "            ELSE  " + Environment.NewLine +
               "            COMPUTER_NAMES = COMPUTER_NAMES || ', ' || COMPUTER_NAME;  " + Environment.NewLine +
               "   " + Environment.NewLine +
               "            IF (IPADDRESSES IS NULL) THEN  " + Environment.NewLine +
               "            IPADDRESSES = IP_ADDRESS;  " + Environment.NewLine +
               "            ELSE  " + Environment.NewLine +
               "            IPADDRESSES = IPADDRESSES || ', ' || IP_ADDRESS;  " + Environment.NewLine +
               "       END  " + Environment.NewLine +
               "       END  " + Environment.NewLine +
               "       ELSE  " + Environment.NewLine +
               "       BEGIN  " + Environment.NewLine +
               "              COMPUTER_NAMES = '';  " + Environment.NewLine +
               "              IPADDRESSES = '';  " + Environment.NewLine +
               "       END  " + Environment.NewLine +
               "  SUSPEND;  " + Environment.NewLine +
               "  END  " + Environment.NewLine +
               "  END  " + Environment.NewLine +
               "   " + Environment.NewLine +
               "  END  " + Environment.NewLine +
               "   " + Environment.NewLine +
               "  IF(SOLUTION=1) THEN  " + Environment.NewLine +
               "  BEGIN  " + Environment.NewLine +
               "  /*BC*/  " + Environment.NewLine +
               "    " + Environment.NewLine +
               "  SELECT COUNT(USER_ID) FROM USER_TABLE WHERE USER_ID  " + Environment.NewLine +
               "  IN  " + Environment.NewLine +
               "  (SELECT CUT.USER_ID FROM COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF, USER_FEATURES UF  " + Environment.NewLine +
               "  WHERE  " + Environment.NewLine +
               "  UF.USER_ID=CUT.USER_ID  " + Environment.NewLine +
               "  AND  " + Environment.NewLine +
               "  CF.COMPUTER_ID=CUT.COMPUTER_ID  " + Environment.NewLine +
               "  AND  " + Environment.NewLine +
               "  CF.EBC=1  " + Environment.NewLine +
               "  AND  " + Environment.NewLine +
               "  UF.EBC=1 ) INTO :USER_COUNT;  " + Environment.NewLine +
               "   " + Environment.NewLine +
               "  SELECT MODE_OF_LICENCE FROM REGISTRATION_TABLE WHERE SOLUTION =:SOLUTION INTO :LICENCE_MODE;  " + Environment.NewLine +
               "  IF (LICENCE_MODE=0) THEN  " + Environment.NewLine +
               "  BEGIN  " + Environment.NewLine +
               "  /*COMPUTER*/  " + Environment.NewLine +
               "  IF(USER_COUNT>0) THEN  " + Environment.NewLine +
               "  BEGIN  " + Environment.NewLine +
               "  FOR  SELECT USER_ID,USER_NAME,  " + Environment.NewLine +
               "        USER_KEY,  " + Environment.NewLine +
               "        GROUP_NAME ,  " + Environment.NewLine +
               "        LOGIN_COUNT,LOGIN_DESCRIPTION FROM  " + Environment.NewLine +
               "        (  " + Environment.NewLine +
               "        SELECT  DISTINCT  UT.USER_ID, UT.USER_NAME,  " + Environment.NewLine +
               "        UT.USER_KEY,  " + Environment.NewLine +
               "        (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID = :GROUP_ID AND GROUP_TYPE=1),  " + Environment.NewLine +
               "         UT.LOGIN_COUNT,UT.LOGIN_DESCRIPTION  " + Environment.NewLine +
               "         FROM  " + Environment.NewLine +
               "         USER_TABLE UT,  " + Environment.NewLine +
               "         COMPUTER_USER_TABLE CUT,  " + Environment.NewLine +
               "         COMPUTER_FEATURES CF,  " + Environment.NewLine +
               "         USER_FEATURES UF  " + Environment.NewLine +
               "         WHERE  " + Environment.NewLine +
               "         UT.GROUP_ID = :GROUP_ID  " + Environment.NewLine +
               "          AND  " + Environment.NewLine +
               "         UT.USER_ID=CUT.USER_ID  " + Environment.NewLine +
               "         AND  " + Environment.NewLine +
               "         UT.USER_ID=UF.USER_ID  " + Environment.NewLine +
               "         AND  " + Environment.NewLine +
               "         CUT.COMPUTER_ID=CF.COMPUTER_ID  " + Environment.NewLine +
               "         AND  " + Environment.NewLine +
               "         CF.EBC=1 AND  " + Environment.NewLine +
               "         UF.EBC=1  " + Environment.NewLine +
               "   " + Environment.NewLine +
               "         UNION ALL  " + Environment.NewLine +
               "   " + Environment.NewLine +
               "         SELECT DISTINCT UT.USER_ID,USER_NAME,USER_KEY,  " + Environment.NewLine +
               "         (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID = :GROUP_ID AND GROUP_TYPE=1),  " + Environment.NewLine +
               "         LOGIN_COUNT,LOGIN_DESCRIPTION  " + Environment.NewLine +
               "         FROM USER_TABLE UT,USER_FEATURES UF WHERE  " + Environment.NewLine +
               "         UT.USER_ID NOT IN  " + Environment.NewLine +
               "         (SELECT USER_ID FROM COMPUTER_USER_TABLE)  " + Environment.NewLine +
               "         AND  " + Environment.NewLine +
               "         UT.USER_ID=UF.USER_ID  " + Environment.NewLine +
               "         AND  " + Environment.NewLine +
               "         UF.EBC=1  " + Environment.NewLine +
               "         AND  " + Environment.NewLine +
               "         UT.GROUP_ID = :GROUP_ID  " + Environment.NewLine +
               "         )  " + Environment.NewLine +
               "         ORDER BY UPPER(USER_NAME)  " + Environment.NewLine +
               "   " + Environment.NewLine +
               "          INTO :USER_ID,  " + Environment.NewLine +
               "          :USER_NAME,  " + Environment.NewLine +
               "          :USER_KEY,  " + Environment.NewLine +
               "          :GROUPNAME,  " + Environment.NewLine +
               "          :LOGIN_COUNT,  " + Environment.NewLine +
               "          :LOGIN_DESCRIPTION  " + Environment.NewLine +
               "  DO  " + Environment.NewLine +
               "  BEGIN  " + Environment.NewLine +
               "    COMPUTER_NAMES = NULL;  " + Environment.NewLine +
               "    IPADDRESSES = NULL;  " + Environment.NewLine +
               "   " + Environment.NewLine +
               "       IF (LOGIN_COUNT > 0) THEN  " + Environment.NewLine +
               "       BEGIN  " + Environment.NewLine +
               "       FOR  " + Environment.NewLine +
               "          SELECT FIRST 10 C.COMPUTER_NAME,  " + Environment.NewLine +
               "                 C.IP_ADDRESS  " + Environment.NewLine +
               "          FROM COMPUTER_TABLE C,  " + Environment.NewLine +
               "               COMPUTER_USER_TABLE CU,  " + Environment.NewLine +
               "               USER_TABLE U,COMPUTER_FEATURES CF  " + Environment.NewLine +
               "          WHERE C.COMPUTER_ID = CU.COMPUTER_ID AND  " + Environment.NewLine +
               "                CU.USER_ID = U.USER_ID AND  " + Environment.NewLine +
               "                U.USER_ID = :USER_ID AND  " + Environment.NewLine +
               "                CU.LOGIN_STATUS = 1  " + Environment.NewLine +
               "                AND  " + Environment.NewLine +
               "                CF.COMPUTER_ID=C.COMPUTER_ID  " + Environment.NewLine +
               "                AND  " + Environment.NewLine +
               "                CF.COMPUTER_ID=CU.COMPUTER_ID  " + Environment.NewLine +
               "                AND  " + Environment.NewLine +
               "                CF.EBC=1  " + Environment.NewLine +
               "          INTO :COMPUTER_NAME,  " + Environment.NewLine +
               "               :IP_ADDRESS  " + Environment.NewLine +
               "               DO  " + Environment.NewLine +
               "       BEGIN  " + Environment.NewLine +
               "            IF (COMPUTER_NAMES IS NULL) THEN  " + Environment.NewLine +
               "            COMPUTER_NAMES = COMPUTER_NAME;  " + Environment.NewLine +
               "            ELSE  " + Environment.NewLine +
               "            COMPUTER_NAMES = COMPUTER_NAMES || ', ' || COMPUTER_NAME;  " + Environment.NewLine +
               "   " + Environment.NewLine +
               "            IF (IPADDRESSES IS NULL) THEN  " + Environment.NewLine +
               "            IPADDRESSES = IP_ADDRESS;  " + Environment.NewLine +
               "            ELSE  " + Environment.NewLine +
               "            IPADDRESSES = IPADDRESSES || ', ' || IP_ADDRESS;  " + Environment.NewLine +
               "       END  " + Environment.NewLine +
               "       END  " + Environment.NewLine +
               "       ELSE  " + Environment.NewLine +
               "       BEGIN  " + Environment.NewLine +
               "              COMPUTER_NAMES = '';  " + Environment.NewLine +
               "              IPADDRESSES = '';  " + Environment.NewLine +
               "       END  " + Environment.NewLine +
               "  SUSPEND;  " + Environment.NewLine +
               "  END  " + Environment.NewLine +
               "   " + Environment.NewLine +
               "  END  " + Environment.NewLine +
               "  ELSE  " + Environment.NewLine +
               "  /*USER_COUNT=0*/  " + Environment.NewLine +
               "  BEGIN  " + Environment.NewLine +
               "  STR='SELECT  DISTINCT  UT.USER_ID,UT.USER_NAME, UT.USER_KEY,  " + Environment.NewLine +
               "        (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID = '||:GROUP_ID || 'AND GROUP_TYPE=1) ,  " + Environment.NewLine +
               "         UT.LOGIN_COUNT,UT.LOGIN_DESCRIPTION  " + Environment.NewLine +
               "         FROM USER_TABLE UT,USER_FEATURES UF  " + Environment.NewLine +
               "         WHERE  " + Environment.NewLine +
               "         UT.GROUP_ID ='|| :GROUP_ID || '  " + Environment.NewLine +
               "         AND  " + Environment.NewLine +
               "         (UT.USER_ID=UF.USER_ID AND UF.EBC=1)  " + Environment.NewLine +
               "          AND  " + Environment.NewLine +
               "         UT.USER_ID NOT IN(SELECT USER_ID FROM COMPUTER_USER_TABLE)  " + Environment.NewLine +
               "         ORDER BY USER_ID';  " + Environment.NewLine +
               "   FOR EXECUTE STATEMENT(STR) INTO  " + Environment.NewLine +
               "          :USER_ID,  " + Environment.NewLine +
               "          :USER_NAME,  " + Environment.NewLine +
               "          :USER_KEY,  " + Environment.NewLine +
               "          :GROUPNAME,  " + Environment.NewLine +
               "          :LOGIN_COUNT,  " + Environment.NewLine +
               "          :LOGIN_DESCRIPTION  " + Environment.NewLine +
               "  DO  " + Environment.NewLine +
               "  BEGIN  " + Environment.NewLine +
               "    COMPUTER_NAMES = NULL;  " + Environment.NewLine +
               "    IPADDRESSES = NULL;  " + Environment.NewLine +
               "   " + Environment.NewLine +
               "       IF (LOGIN_COUNT > 0) THEN  " + Environment.NewLine +
               "       BEGIN  " + Environment.NewLine +
               "       FOR  " + Environment.NewLine +
               "          SELECT FIRST 10 C.COMPUTER_NAME,  " + Environment.NewLine +
               "                 C.IP_ADDRESS  " + Environment.NewLine +
               "          FROM COMPUTER_TABLE C,  " + Environment.NewLine +
               "               COMPUTER_USER_TABLE CU,  " + Environment.NewLine +
               "               USER_TABLE U,COMPUTER_FEATURES CF  " + Environment.NewLine +
               "          WHERE C.COMPUTER_ID = CU.COMPUTER_ID AND  " + Environment.NewLine +
               "                CU.USER_ID = U.USER_ID AND  " + Environment.NewLine +
               "                U.USER_ID = :USER_ID AND  " + Environment.NewLine +
               "                CU.LOGIN_STATUS = 1  " + Environment.NewLine +
               "                AND  " + Environment.NewLine +
               "                CF.COMPUTER_ID=C.COMPUTER_ID  " + Environment.NewLine +
               "                AND  " + Environment.NewLine +
               "                CF.COMPUTER_ID=CU.COMPUTER_ID  " + Environment.NewLine +
               "                AND  " + Environment.NewLine +
               "                CF.EBC=1  " + Environment.NewLine +
               "          INTO :COMPUTER_NAME,  " + Environment.NewLine +
               "               :IP_ADDRESS  " + Environment.NewLine +
               "               DO  " + Environment.NewLine +
               "       BEGIN  " + Environment.NewLine +
               "            IF (COMPUTER_NAMES IS NULL) THEN  " + Environment.NewLine +
               "            COMPUTER_NAMES = COMPUTER_NAME;  " + Environment.NewLine +
               "            ELSE  " + Environment.NewLine +
               "            COMPUTER_NAMES = COMPUTER_NAMES || ', ' || COMPUTER_NAME;  " + Environment.NewLine +
               "   " + Environment.NewLine +
               "            IF (IPADDRESSES IS NULL) THEN  " + Environment.NewLine +
               "            IPADDRESSES = IP_ADDRESS;  " + Environment.NewLine +
               "            ELSE  " + Environment.NewLine +
               "            IPADDRESSES = IPADDRESSES || ', ' || IP_ADDRESS;  " + Environment.NewLine +
               "       END  " + Environment.NewLine +
               "       END  " + Environment.NewLine +
               "       ELSE  " + Environment.NewLine +
               "       BEGIN  " + Environment.NewLine +
               "              COMPUTER_NAMES = '';  " + Environment.NewLine +
               "              IPADDRESSES = '';  " + Environment.NewLine +
               "       END  " + Environment.NewLine +
               "  SUSPEND;  " + Environment.NewLine +
               "  END  " + Environment.NewLine +
               "  END  " + Environment.NewLine +
               "   " + Environment.NewLine +
               "  END  " + Environment.NewLine +
               "  ELSE  " + Environment.NewLine +
               "  BEGIN  " + Environment.NewLine +
               "  /*TERMINAL SERVER*/  " + Environment.NewLine +
               "  IF(USER_COUNT>0) THEN  " + Environment.NewLine +
               "  BEGIN  " + Environment.NewLine +
               "  FOR SELECT DISTINCT UT.USER_ID,UT.USER_NAME, UT.USER_KEY,  " + Environment.NewLine +
               "        (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID = :GROUP_ID AND GROUP_TYPE=1) ,  " + Environment.NewLine +
               "         UT.LOGIN_COUNT,UT.LOGIN_DESCRIPTION  " + Environment.NewLine +
               "         FROM USER_TABLE UT, COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF,USER_FEATURES UF  " + Environment.NewLine +
               "         WHERE  " + Environment.NewLine +
               "         UT.GROUP_ID = :GROUP_ID  " + Environment.NewLine +
               "         AND  " + Environment.NewLine +
               "          ((UT.USER_ID=CUT.USER_ID AND UT.USER_ID=UF.USER_ID AND UF.EBC=1)  " + Environment.NewLine +
               "          OR  " + Environment.NewLine +
               "         (UT.USER_ID=UF.USER_ID AND UF.EBC=1))  " + Environment.NewLine +
               "         AND  " + Environment.NewLine +
               "         CUT.COMPUTER_ID=CF.COMPUTER_ID  " + Environment.NewLine +
               "         AND  " + Environment.NewLine +
               "         CF.EBC=1  " + Environment.NewLine +
               "         AND  " + Environment.NewLine +
               "         UF.EBC=1  " + Environment.NewLine +
               "         ORDER BY UPPER(USER_NAME)  " + Environment.NewLine +
               "          INTO :USER_ID,  " + Environment.NewLine +
               "          :USER_NAME,  " + Environment.NewLine +
               "          :USER_KEY,  " + Environment.NewLine +
               "          :GROUPNAME,  " + Environment.NewLine +
               "          :LOGIN_COUNT,  " + Environment.NewLine +
               "          :LOGIN_DESCRIPTION  " + Environment.NewLine +
               "  DO  " + Environment.NewLine +
               "  BEGIN  " + Environment.NewLine +
               "    COMPUTER_NAMES = NULL;  " + Environment.NewLine +
               "    IPADDRESSES = NULL;  " + Environment.NewLine +
               "   " + Environment.NewLine +
               "       IF (LOGIN_COUNT > 0) THEN  " + Environment.NewLine +
               "       BEGIN  " + Environment.NewLine +
               "       FOR  " + Environment.NewLine +
               "          SELECT FIRST 10 C.COMPUTER_NAME,  " + Environment.NewLine +
               "                 C.IP_ADDRESS  " + Environment.NewLine +
               "          FROM COMPUTER_TABLE C,  " + Environment.NewLine +
               "               COMPUTER_USER_TABLE CU,  " + Environment.NewLine +
               "               USER_TABLE U,COMPUTER_FEATURES CF  " + Environment.NewLine +
               "          WHERE C.COMPUTER_ID = CU.COMPUTER_ID AND  " + Environment.NewLine +
               "                CU.USER_ID = U.USER_ID AND  " + Environment.NewLine +
               "                U.USER_ID = :USER_ID AND  " + Environment.NewLine +
               "                CU.LOGIN_STATUS = 1  " + Environment.NewLine +
               "                AND  " + Environment.NewLine +
               "                CF.COMPUTER_ID=C.COMPUTER_ID  " + Environment.NewLine +
               "                AND  " + Environment.NewLine +
               "                CF.COMPUTER_ID=CU.COMPUTER_ID  " + Environment.NewLine +
               "                AND  " + Environment.NewLine +
               "                CF.EBC=1  " + Environment.NewLine +
               "          INTO :COMPUTER_NAME,  " + Environment.NewLine +
               "               :IP_ADDRESS  " + Environment.NewLine +
               "               DO  " + Environment.NewLine +
               "       BEGIN  " + Environment.NewLine +
               "            IF (COMPUTER_NAMES IS NULL) THEN  " + Environment.NewLine +
               "            COMPUTER_NAMES = COMPUTER_NAME;  " + Environment.NewLine +
               "            ELSE  " + Environment.NewLine +
               "            COMPUTER_NAMES = COMPUTER_NAMES || ', ' || COMPUTER_NAME;  " + Environment.NewLine +
               "   " + Environment.NewLine +
               "            IF (IPADDRESSES IS NULL) THEN  " + Environment.NewLine +
               "            IPADDRESSES = IP_ADDRESS;  " + Environment.NewLine +
               "            ELSE  " + Environment.NewLine +
               "            IPADDRESSES = IPADDRESSES || ', ' || IP_ADDRESS;  " + Environment.NewLine +
               "       END  " + Environment.NewLine +
               "       END  " + Environment.NewLine +
               "       ELSE  " + Environment.NewLine +
               "       BEGIN  " + Environment.NewLine +
               "              COMPUTER_NAMES = '';  " + Environment.NewLine +
               "              IPADDRESSES = '';  " + Environment.NewLine +
               "       END  " + Environment.NewLine +
               "  SUSPEND;  " + Environment.NewLine +
               "  END  " + Environment.NewLine +
               "  END  " + Environment.NewLine +
               "  ELSE  " + Environment.NewLine +
               "  BEGIN  " + Environment.NewLine +
               "  /*USERCOUNT=0*/  " + Environment.NewLine +
               "  STR='SELECT DISTINCT  UT.USER_ID,UT.USER_NAME, UT.USER_KEY,  " + Environment.NewLine +
               "        (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID = '||:GROUP_ID || 'AND GROUP_TYPE=1) ,  " + Environment.NewLine +
               "         UT.LOGIN_COUNT,UT.LOGIN_DESCRIPTION  " + Environment.NewLine +
               "         FROM USER_TABLE UT,USER_FEATURES UF  " + Environment.NewLine +
               "         WHERE  " + Environment.NewLine +
               "         UT.GROUP_ID ='|| :GROUP_ID || '  " + Environment.NewLine +
               "         AND  " + Environment.NewLine +
               "         (UT.USER_ID=UF.USER_ID AND UF.EBC=1)  " + Environment.NewLine +
               "         AND  " + Environment.NewLine +
               "         UF.EBC=1  " + Environment.NewLine +
               "         ORDER BY UPPER(USER_NAME)';  " + Environment.NewLine +
               "    FOR EXECUTE STATEMENT(STR) INTO  " + Environment.NewLine +
               "          :USER_ID,  " + Environment.NewLine +
               "          :USER_NAME,  " + Environment.NewLine +
               "          :USER_KEY,  " + Environment.NewLine +
               "          :GROUPNAME,  " + Environment.NewLine +
               "          :LOGIN_COUNT,  " + Environment.NewLine +
               "          :LOGIN_DESCRIPTION  " + Environment.NewLine +
               "  DO  " + Environment.NewLine +
               "  BEGIN  " + Environment.NewLine +
               "    COMPUTER_NAMES = NULL;  " + Environment.NewLine +
               "    IPADDRESSES = NULL;  " + Environment.NewLine +
               "   " + Environment.NewLine +
               "       IF (LOGIN_COUNT > 0) THEN  " + Environment.NewLine +
               "       BEGIN  " + Environment.NewLine +
               "       FOR  " + Environment.NewLine +
               "          SELECT FIRST 10 C.COMPUTER_NAME,  " + Environment.NewLine +
               "                 C.IP_ADDRESS  " + Environment.NewLine +
               "          FROM COMPUTER_TABLE C,  " + Environment.NewLine +
               "               COMPUTER_USER_TABLE CU,  " + Environment.NewLine +
               "               USER_TABLE U,COMPUTER_FEATURES CF  " + Environment.NewLine +
               "          WHERE C.COMPUTER_ID = CU.COMPUTER_ID AND  " + Environment.NewLine +
               "                CU.USER_ID = U.USER_ID AND  " + Environment.NewLine +
               "                U.USER_ID = :USER_ID AND  " + Environment.NewLine +
               "                CU.LOGIN_STATUS = 1  " + Environment.NewLine +
               "                AND  " + Environment.NewLine +
               "                CF.COMPUTER_ID=C.COMPUTER_ID  " + Environment.NewLine +
               "                AND  " + Environment.NewLine +
               "                CF.COMPUTER_ID=CU.COMPUTER_ID  " + Environment.NewLine +
               "                AND  " + Environment.NewLine +
               "                CF.EBC=1  " + Environment.NewLine +
               "          INTO :COMPUTER_NAME,  " + Environment.NewLine +
               "               :IP_ADDRESS  " + Environment.NewLine +
               "               DO  " + Environment.NewLine +
               "       BEGIN  " + Environment.NewLine +
               "            IF (COMPUTER_NAMES IS NULL) THEN  " + Environment.NewLine +
               "            COMPUTER_NAMES = COMPUTER_NAME;  " + Environment.NewLine +
               "            ELSE  " + Environment.NewLine +
               "            COMPUTER_NAMES = COMPUTER_NAMES || ', ' || COMPUTER_NAME;  " + Environment.NewLine +
               "   " + Environment.NewLine +
               "            IF (IPADDRESSES IS NULL) THEN  " + Environment.NewLine +
               "            IPADDRESSES = IP_ADDRESS;  " + Environment.NewLine +
               "            ELSE  " + Environment.NewLine +
               "            IPADDRESSES = IPADDRESSES || ', ' || IP_ADDRESS;  " + Environment.NewLine +
               "       END  " + Environment.NewLine +
               "       END  " + Environment.NewLine +
               "       ELSE  " + Environment.NewLine +
               "       BEGIN  " + Environment.NewLine +
               "              COMPUTER_NAMES = '';  " + Environment.NewLine +
               "              IPADDRESSES = '';  " + Environment.NewLine +
               "       END  " + Environment.NewLine +
               "  SUSPEND;  " + Environment.NewLine +
               "  END  " + Environment.NewLine +
               "  END  " + Environment.NewLine +
               "   " + Environment.NewLine +
               "  END  " + Environment.NewLine +
               "   " + Environment.NewLine +
               "  END  " + Environment.NewLine +
               "   " + Environment.NewLine +
               "  IF(SOLUTION=2) THEN  " + Environment.NewLine +
               "  BEGIN  " + Environment.NewLine +
               "  /*BR*/  " + Environment.NewLine +
               "   " + Environment.NewLine +
               "  SELECT MODE_OF_LICENCE FROM REGISTRATION_TABLE WHERE SOLUTION =:SOLUTION INTO :LICENCE_MODE;  " + Environment.NewLine +
               "  IF (LICENCE_MODE=0) THEN  " + Environment.NewLine +
               "  BEGIN  " + Environment.NewLine +
               "  /*COMPUTER*/  " + Environment.NewLine +
               "  FOR SELECT DISTINCT UT.USER_ID,UT.USER_NAME, UT.USER_KEY,  " + Environment.NewLine +
               "        (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID = :GROUP_ID AND GROUP_TYPE=1) ,  " + Environment.NewLine +
               "         UT.LOGIN_COUNT,UT.LOGIN_DESCRIPTION  " + Environment.NewLine +
               "         FROM USER_TABLE UT, COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF  " + Environment.NewLine +
               "         WHERE  " + Environment.NewLine +
               "         UT.GROUP_ID = :GROUP_ID  " + Environment.NewLine +
               "         AND  " + Environment.NewLine +
               "         UT.USER_ID=CUT.USER_ID  " + Environment.NewLine +
               "         AND  " + Environment.NewLine +
               "         CUT.COMPUTER_ID=CF.COMPUTER_ID  " + Environment.NewLine +
               "         AND  " + Environment.NewLine +
               "         EBR=1  " + Environment.NewLine +
               "         ORDER BY UPPER(USER_NAME)  " + Environment.NewLine +
               "          INTO :USER_ID,  " + Environment.NewLine +
               "          :USER_NAME,  " + Environment.NewLine +
               "          :USER_KEY,  " + Environment.NewLine +
               "          :GROUPNAME,  " + Environment.NewLine +
               "          :LOGIN_COUNT,  " + Environment.NewLine +
               "          :LOGIN_DESCRIPTION  " + Environment.NewLine +
               "  DO  " + Environment.NewLine +
               "  BEGIN  " + Environment.NewLine +
               "    COMPUTER_NAMES = NULL;  " + Environment.NewLine +
               "    IPADDRESSES = NULL;  " + Environment.NewLine +
               "   " + Environment.NewLine +
               "       IF (LOGIN_COUNT > 0) THEN  " + Environment.NewLine +
               "       BEGIN  " + Environment.NewLine +
               "       FOR  " + Environment.NewLine +
               "          SELECT FIRST 10 C.COMPUTER_NAME,  " + Environment.NewLine +
               "                 C.IP_ADDRESS  " + Environment.NewLine +
               "          FROM COMPUTER_TABLE C,  " + Environment.NewLine +
               "               COMPUTER_USER_TABLE CU,  " + Environment.NewLine +
               "               USER_TABLE U,COMPUTER_FEATURES CF  " + Environment.NewLine +
               "          WHERE C.COMPUTER_ID = CU.COMPUTER_ID AND  " + Environment.NewLine +
               "                CU.USER_ID = U.USER_ID AND  " + Environment.NewLine +
               "                U.USER_ID = :USER_ID AND  " + Environment.NewLine +
               "                CU.LOGIN_STATUS = 1  " + Environment.NewLine +
               "                AND  " + Environment.NewLine +
               "                CF.COMPUTER_ID=C.COMPUTER_ID  " + Environment.NewLine +
               "                AND  " + Environment.NewLine +
               "                CF.COMPUTER_ID=CU.COMPUTER_ID  " + Environment.NewLine +
               "                AND  " + Environment.NewLine +
               "                CF.EBR=1  " + Environment.NewLine +
               "          INTO :COMPUTER_NAME,  " + Environment.NewLine +
               "               :IP_ADDRESS  " + Environment.NewLine +
               "               DO  " + Environment.NewLine +
               "       BEGIN  " + Environment.NewLine +
               "            IF (COMPUTER_NAMES IS NULL) THEN  " + Environment.NewLine +
               "            COMPUTER_NAMES = COMPUTER_NAME;  " + Environment.NewLine +
               "            ELSE  " + Environment.NewLine +
               "            COMPUTER_NAMES = COMPUTER_NAMES || ', ' || COMPUTER_NAME;  " + Environment.NewLine +
               "   " + Environment.NewLine +
               "            IF (IPADDRESSES IS NULL) THEN  " + Environment.NewLine +
               "            IPADDRESSES = IP_ADDRESS;  " + Environment.NewLine +
               "            ELSE  " + Environment.NewLine +
               "            IPADDRESSES = IPADDRESSES || ', ' || IP_ADDRESS;  " + Environment.NewLine +
               "       END  " + Environment.NewLine +
               "       END  " + Environment.NewLine +
               "       ELSE  " + Environment.NewLine +
               "       BEGIN  " + Environment.NewLine +
               "              COMPUTER_NAMES = '';  " + Environment.NewLine +
               "              IPADDRESSES = '';  " + Environment.NewLine +
               "       END  " + Environment.NewLine +
               "  SUSPEND;  " + Environment.NewLine +
               "  END  " + Environment.NewLine +
               "   " + Environment.NewLine +
               "  END  " + Environment.NewLine +
               "  ELSE  " + Environment.NewLine +
               "  BEGIN  " + Environment.NewLine +
               "  /*TERMINAL SERVER*/  " + Environment.NewLine +
               "  FOR SELECT DISTINCT UT.USER_ID,UT.USER_NAME, UT.USER_KEY,  " + Environment.NewLine +
               "        (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID = :GROUP_ID AND GROUP_TYPE=1) ,  " + Environment.NewLine +
               "         UT.LOGIN_COUNT,UT.LOGIN_DESCRIPTION  " + Environment.NewLine +
               "         FROM USER_TABLE UT, COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF,USER_FEATURES UF  " + Environment.NewLine +
               "         WHERE  " + Environment.NewLine +
               "         UT.GROUP_ID = :GROUP_ID  " + Environment.NewLine +
               "         AND  " + Environment.NewLine +
               "         UT.USER_ID=CUT.USER_ID  " + Environment.NewLine +
               "         AND  " + Environment.NewLine +
               "         CUT.COMPUTER_ID=CF.COMPUTER_ID  " + Environment.NewLine +
               "         AND  " + Environment.NewLine +
               "         CF.EBR=1  " + Environment.NewLine +
               "         AND  " + Environment.NewLine +
               "         UF.EBR=1  " + Environment.NewLine +
               "         AND  " + Environment.NewLine +
               "         UF.USER_ID=UT.USER_ID  " + Environment.NewLine +
               "         AND  " + Environment.NewLine +
               "         UF.USER_ID=CUT.USER_ID  " + Environment.NewLine +
               "   " + Environment.NewLine +
               "         ORDER BY UPPER(USER_NAME)  " + Environment.NewLine +
               "          INTO :USER_ID,  " + Environment.NewLine +
               "          :USER_NAME,  " + Environment.NewLine +
               "          :USER_KEY,  " + Environment.NewLine +
               "          :GROUPNAME,  " + Environment.NewLine +
               "          :LOGIN_COUNT,  " + Environment.NewLine +
               "          :LOGIN_DESCRIPTION  " + Environment.NewLine +
               "  DO  " + Environment.NewLine +
               "  BEGIN  " + Environment.NewLine +
               "    COMPUTER_NAMES = NULL;  " + Environment.NewLine +
               "    IPADDRESSES = NULL;  " + Environment.NewLine +
               "   " + Environment.NewLine +
               "       IF (LOGIN_COUNT > 0) THEN  " + Environment.NewLine +
               "       BEGIN  " + Environment.NewLine +
               "       FOR  " + Environment.NewLine +
               "          SELECT FIRST 10 C.COMPUTER_NAME,  " + Environment.NewLine +
               "                 C.IP_ADDRESS  " + Environment.NewLine +
               "          FROM COMPUTER_TABLE C,  " + Environment.NewLine +
               "               COMPUTER_USER_TABLE CU,  " + Environment.NewLine +
               "               USER_TABLE U,COMPUTER_FEATURES CF  " + Environment.NewLine +
               "          WHERE C.COMPUTER_ID = CU.COMPUTER_ID AND  " + Environment.NewLine +
               "                CU.USER_ID = U.USER_ID AND  " + Environment.NewLine +
               "                U.USER_ID = :USER_ID AND  " + Environment.NewLine +
               "                CU.LOGIN_STATUS = 1  " + Environment.NewLine +
               "                AND  " + Environment.NewLine +
               "                CF.COMPUTER_ID=C.COMPUTER_ID  " + Environment.NewLine +
               "                AND  " + Environment.NewLine +
               "                CF.COMPUTER_ID=CU.COMPUTER_ID  " + Environment.NewLine +
               "                AND  " + Environment.NewLine +
               "                CF.EBR=1  " + Environment.NewLine +
               "          INTO :COMPUTER_NAME,  " + Environment.NewLine +
               "               :IP_ADDRESS  " + Environment.NewLine +
               "               DO  " + Environment.NewLine +
               "       BEGIN  " + Environment.NewLine +
               "            IF (COMPUTER_NAMES IS NULL) THEN  " + Environment.NewLine +
               "            COMPUTER_NAMES = COMPUTER_NAME;  " + Environment.NewLine +
               "            ELSE  " + Environment.NewLine +
               "            COMPUTER_NAMES = COMPUTER_NAMES || ', ' || COMPUTER_NAME;  " + Environment.NewLine +
               "   " + Environment.NewLine +
               "            IF (IPADDRESSES IS NULL) THEN  " + Environment.NewLine +
               "            IPADDRESSES = IP_ADDRESS;  " + Environment.NewLine +
               "            ELSE  " + Environment.NewLine +
               "            IPADDRESSES = IPADDRESSES || ', ' || IP_ADDRESS;  " + Environment.NewLine +
               "       END  " + Environment.NewLine +
               "       END  " + Environment.NewLine +
               "       ELSE  " + Environment.NewLine +
               "       BEGIN  " + Environment.NewLine +
               "              COMPUTER_NAMES = '';  " + Environment.NewLine +
               "              IPADDRESSES = '';  " + Environment.NewLine +
               "       END  " + Environment.NewLine +
               "  SUSPEND;  " + Environment.NewLine +
               "  END  " + Environment.NewLine +
               "  END  " + Environment.NewLine +
               "   " + Environment.NewLine +
               "  END  " + Environment.NewLine +
               "   " + Environment.NewLine +
               "  IF(SOLUTION=3) THEN  " + Environment.NewLine +
               "  BEGIN  " + Environment.NewLine +
               "  /*PM*/  " + Environment.NewLine +
               "   " + Environment.NewLine +
               "  SELECT MODE_OF_LICENCE FROM REGISTRATION_TABLE WHERE SOLUTION =:SOLUTION INTO :LICENCE_MODE;  " + Environment.NewLine +
               "  IF (LICENCE_MODE=0) THEN  " + Environment.NewLine +
               "  BEGIN  " + Environment.NewLine +
               "  /*COMPUTER*/  " + Environment.NewLine +
               "  FOR SELECT DISTINCT UT.USER_ID,UT.USER_NAME, UT.USER_KEY,  " + Environment.NewLine +
               "        (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID = :GROUP_ID AND GROUP_TYPE=1) ,  " + Environment.NewLine +
               "         UT.LOGIN_COUNT,UT.LOGIN_DESCRIPTION  " + Environment.NewLine +
               "         FROM USER_TABLE UT, COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF  " + Environment.NewLine +
               "         WHERE  " + Environment.NewLine +
               "         UT.GROUP_ID = :GROUP_ID  " + Environment.NewLine +
               "         AND  " + Environment.NewLine +
               "         UT.USER_ID=CUT.USER_ID  " + Environment.NewLine +
               "         AND  " + Environment.NewLine +
               "         CUT.COMPUTER_ID=CF.COMPUTER_ID  " + Environment.NewLine +
               "         AND  " + Environment.NewLine +
               "         EPM=1  " + Environment.NewLine +
               "         ORDER BY UPPER(USER_NAME)  " + Environment.NewLine +
               "          INTO :USER_ID,  " + Environment.NewLine +
               "          :USER_NAME,  " + Environment.NewLine +
               "          :USER_KEY,  " + Environment.NewLine +
               "          :GROUPNAME,  " + Environment.NewLine +
               "          :LOGIN_COUNT,  " + Environment.NewLine +
               "          :LOGIN_DESCRIPTION  " + Environment.NewLine +
               "  DO  " + Environment.NewLine +
               "  BEGIN  " + Environment.NewLine +
               "    COMPUTER_NAMES = NULL;  " + Environment.NewLine +
               "    IPADDRESSES = NULL;  " + Environment.NewLine +
               "   " + Environment.NewLine +
               "       IF (LOGIN_COUNT > 0) THEN  " + Environment.NewLine +
               "       BEGIN  " + Environment.NewLine +
               "       FOR  " + Environment.NewLine +
               "          SELECT FIRST 10 C.COMPUTER_NAME,  " + Environment.NewLine +
               "                 C.IP_ADDRESS  " + Environment.NewLine +
               "          FROM COMPUTER_TABLE C,  " + Environment.NewLine +
               "               COMPUTER_USER_TABLE CU,  " + Environment.NewLine +
               "               USER_TABLE U,COMPUTER_FEATURES CF  " + Environment.NewLine +
               "          WHERE C.COMPUTER_ID = CU.COMPUTER_ID AND  " + Environment.NewLine +
               "                CU.USER_ID = U.USER_ID AND  " + Environment.NewLine +
               "                U.USER_ID = :USER_ID AND  " + Environment.NewLine +
               "                CU.LOGIN_STATUS = 1  " + Environment.NewLine +
               "                AND  " + Environment.NewLine +
               "                CF.COMPUTER_ID=C.COMPUTER_ID  " + Environment.NewLine +
               "                AND  " + Environment.NewLine +
               "                CF.COMPUTER_ID=CU.COMPUTER_ID  " + Environment.NewLine +
               "                AND  " + Environment.NewLine +
               "                CF.EPM=1  " + Environment.NewLine +
               "          INTO :COMPUTER_NAME,  " + Environment.NewLine +
               "               :IP_ADDRESS  " + Environment.NewLine +
               "               DO  " + Environment.NewLine +
               "       BEGIN  " + Environment.NewLine +
               "            IF (COMPUTER_NAMES IS NULL) THEN  " + Environment.NewLine +
               "            COMPUTER_NAMES = COMPUTER_NAME;  " + Environment.NewLine +
               "            ELSE  " + Environment.NewLine +
               "            COMPUTER_NAMES = COMPUTER_NAMES || ', ' || COMPUTER_NAME;  " + Environment.NewLine +
               "   " + Environment.NewLine +
               "            IF (IPADDRESSES IS NULL) THEN  " + Environment.NewLine +
               "            IPADDRESSES = IP_ADDRESS;  " + Environment.NewLine +
               "            ELSE  " + Environment.NewLine +
               "            IPADDRESSES = IPADDRESSES || ', ' || IP_ADDRESS;  " + Environment.NewLine +
               "       END  " + Environment.NewLine +
               "       END  " + Environment.NewLine +
               "       ELSE  " + Environment.NewLine +
               "       BEGIN  " + Environment.NewLine +
               "              COMPUTER_NAMES = '';  " + Environment.NewLine +
               "              IPADDRESSES = '';  " + Environment.NewLine +
               "       END  " + Environment.NewLine +
               "  SUSPEND;  " + Environment.NewLine +
               "  END  " + Environment.NewLine +
               "   " + Environment.NewLine +
               "  END  " + Environment.NewLine +
               "  ELSE  " + Environment.NewLine +
               "  BEGIN  " + Environment.NewLine +
               "  /*TERMINAL SERVER*/  " + Environment.NewLine +
               "  FOR SELECT DISTINCT UT.USER_ID,UT.USER_NAME, UT.USER_KEY,  " + Environment.NewLine +
               "        (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID = :GROUP_ID AND GROUP_TYPE=1) ,  " + Environment.NewLine +
               "         UT.LOGIN_COUNT,UT.LOGIN_DESCRIPTION  " + Environment.NewLine +
               "         FROM USER_TABLE UT, COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF,USER_FEATURES UF  " + Environment.NewLine +
               "         WHERE  " + Environment.NewLine +
               "         UT.GROUP_ID = :GROUP_ID  " + Environment.NewLine +
               "         AND  " + Environment.NewLine +
               "         UT.USER_ID=CUT.USER_ID  " + Environment.NewLine +
               "         AND  " + Environment.NewLine +
               "         CUT.COMPUTER_ID=CF.COMPUTER_ID  " + Environment.NewLine +
               "         AND  " + Environment.NewLine +
               "         CF.EPM=1  " + Environment.NewLine +
               "         AND  " + Environment.NewLine +
               "         UF.EPM=1  " + Environment.NewLine +
               "         AND  " + Environment.NewLine +
               "         UF.USER_ID=UT.USER_ID  " + Environment.NewLine +
               "         AND  " + Environment.NewLine +
               "         UF.USER_ID=CUT.USER_ID  " + Environment.NewLine +
               "   " + Environment.NewLine +
               "         ORDER BY UPPER(USER_NAME)  " + Environment.NewLine +
               "          INTO :USER_ID,  " + Environment.NewLine +
               "          :USER_NAME,  " + Environment.NewLine +
               "          :USER_KEY,  " + Environment.NewLine +
               "          :GROUPNAME,  " + Environment.NewLine +
               "          :LOGIN_COUNT,  " + Environment.NewLine +
               "          :LOGIN_DESCRIPTION  " + Environment.NewLine +
               "  DO  " + Environment.NewLine +
               "  BEGIN  " + Environment.NewLine +
               "    COMPUTER_NAMES = NULL;  " + Environment.NewLine +
               "    IPADDRESSES = NULL;  " + Environment.NewLine +
               "   " + Environment.NewLine +
               "       IF (LOGIN_COUNT > 0) THEN  " + Environment.NewLine +
               "       BEGIN  " + Environment.NewLine +
               "       FOR  " + Environment.NewLine +
               "          SELECT FIRST 10 C.COMPUTER_NAME,  " + Environment.NewLine +
               "                 C.IP_ADDRESS  " + Environment.NewLine +
               "          FROM COMPUTER_TABLE C,  " + Environment.NewLine +
               "               COMPUTER_USER_TABLE CU,  " + Environment.NewLine +
               "               USER_TABLE U,COMPUTER_FEATURES CF  " + Environment.NewLine +
               "          WHERE C.COMPUTER_ID = CU.COMPUTER_ID AND  " + Environment.NewLine +
               "                CU.USER_ID = U.USER_ID AND  " + Environment.NewLine +
               "                U.USER_ID = :USER_ID AND  " + Environment.NewLine +
               "                CU.LOGIN_STATUS = 1  " + Environment.NewLine +
               "                AND  " + Environment.NewLine +
               "                CF.COMPUTER_ID=C.COMPUTER_ID  " + Environment.NewLine +
               "                AND  " + Environment.NewLine +
               "                CF.COMPUTER_ID=CU.COMPUTER_ID  " + Environment.NewLine +
               "                AND  " + Environment.NewLine +
               "                CF.EPM=1  " + Environment.NewLine +
               "          INTO :COMPUTER_NAME,  " + Environment.NewLine +
               "               :IP_ADDRESS  " + Environment.NewLine +
               "               DO  " + Environment.NewLine +
               "       BEGIN  " + Environment.NewLine +
               "            IF (COMPUTER_NAMES IS NULL) THEN  " + Environment.NewLine +
               "            COMPUTER_NAMES = COMPUTER_NAME;  " + Environment.NewLine +
               "            ELSE  " + Environment.NewLine +
               "            COMPUTER_NAMES = COMPUTER_NAMES || ', ' || COMPUTER_NAME;  " + Environment.NewLine +
               "   " + Environment.NewLine +
               "            IF (IPADDRESSES IS NULL) THEN  " + Environment.NewLine +
               "            IPADDRESSES = IP_ADDRESS;  " + Environment.NewLine +
               "            ELSE  " + Environment.NewLine +
               "            IPADDRESSES = IPADDRESSES || ', ' || IP_ADDRESS;  " + Environment.NewLine +
               "       END  " + Environment.NewLine +
               "       END  " + Environment.NewLine +
               "       ELSE  " + Environment.NewLine +
               "       BEGIN  " + Environment.NewLine +
               "              COMPUTER_NAMES = '';  " + Environment.NewLine +
               "              IPADDRESSES = '';  " + Environment.NewLine +
               "       END  " + Environment.NewLine +
               "  SUSPEND;  " + Environment.NewLine +
               "  END  " + Environment.NewLine +
               "  END  " + Environment.NewLine +
               "   " + Environment.NewLine +
               "   " + Environment.NewLine +
               "  END  " + Environment.NewLine +
               "   " + Environment.NewLine +
               "  IF(SOLUTION=-1) THEN  " + Environment.NewLine +
               "  BEGIN  " + Environment.NewLine +
               "  /*CW*/  " + Environment.NewLine +
               "  FOR  " + Environment.NewLine +
               "     SELECT DISTINCT USER_ID,  " + Environment.NewLine +
               "            USER_NAME,  " + Environment.NewLine +
               "            USER_KEY,  " + Environment.NewLine +
               "            (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID = :GROUP_ID AND GROUP_TYPE=1) ,  " + Environment.NewLine +
               "            LOGIN_COUNT,  " + Environment.NewLine +
               "            LOGIN_DESCRIPTION  " + Environment.NewLine +
               "     FROM USER_TABLE  " + Environment.NewLine +
               "     WHERE GROUP_ID = :GROUP_ID  " + Environment.NewLine +
               "     ORDER BY UPPER(USER_NAME)  " + Environment.NewLine +
               "     INTO :USER_ID,  " + Environment.NewLine +
               "          :USER_NAME,  " + Environment.NewLine +
               "          :USER_KEY,  " + Environment.NewLine +
               "          :GROUPNAME,  " + Environment.NewLine +
               "          :LOGIN_COUNT,  " + Environment.NewLine +
               "          :LOGIN_DESCRIPTION  " + Environment.NewLine +
               "  DO  " + Environment.NewLine +
               "  BEGIN  " + Environment.NewLine +
               "    COMPUTER_NAMES = NULL;  " + Environment.NewLine +
               "    IPADDRESSES = NULL;  " + Environment.NewLine +
               "   " + Environment.NewLine +
               "       IF (LOGIN_COUNT > 0) THEN  " + Environment.NewLine +
               "       BEGIN  " + Environment.NewLine +
               "       FOR  " + Environment.NewLine +
               "          SELECT FIRST 10 C.COMPUTER_NAME,  " + Environment.NewLine +
               "                 C.IP_ADDRESS  " + Environment.NewLine +
               "          FROM COMPUTER_TABLE C,  " + Environment.NewLine +
               "               COMPUTER_USER_TABLE CU,  " + Environment.NewLine +
               "               USER_TABLE U  " + Environment.NewLine +
               "          WHERE C.COMPUTER_ID = CU.COMPUTER_ID AND  " + Environment.NewLine +
               "                CU.USER_ID = U.USER_ID AND  " + Environment.NewLine +
               "                U.USER_ID = :USER_ID AND  " + Environment.NewLine +
               "                CU.LOGIN_STATUS = 1  " + Environment.NewLine +
               "          INTO :COMPUTER_NAME,  " + Environment.NewLine +
               "               :IP_ADDRESS  " + Environment.NewLine +
               "               DO  " + Environment.NewLine +
               "       BEGIN  " + Environment.NewLine +
               "            IF (COMPUTER_NAMES IS NULL) THEN  " + Environment.NewLine +
               "            COMPUTER_NAMES = COMPUTER_NAME;  " + Environment.NewLine +
               "            ELSE  " + Environment.NewLine +
               "            COMPUTER_NAMES = COMPUTER_NAMES || ', ' || COMPUTER_NAME;  " + Environment.NewLine +
               "   " + Environment.NewLine +
               "            IF (IPADDRESSES IS NULL) THEN  " + Environment.NewLine +
               "            IPADDRESSES = IP_ADDRESS;  " + Environment.NewLine +
               "            ELSE  " + Environment.NewLine +
               "            IPADDRESSES = IPADDRESSES || ', ' || IP_ADDRESS;  " + Environment.NewLine +
               "       END  " + Environment.NewLine +
               "       END  " + Environment.NewLine +
               "       ELSE  " + Environment.NewLine +
               "       BEGIN  " + Environment.NewLine +
               "              COMPUTER_NAMES = '';  " + Environment.NewLine +
               "              IPADDRESSES = '';  " + Environment.NewLine +
               "   " + Environment.NewLine +
               "       END  " + Environment.NewLine +
               "  SUSPEND;  " + Environment.NewLine +
               "  END  " + Environment.NewLine +
               "  END  " + Environment.NewLine +
               "   " + Environment.NewLine +
               "  END  " + Environment.NewLine +
               "   " + Environment.NewLine +
               "  ELSE  " + Environment.NewLine +
               "   " + Environment.NewLine +
               "  /* NO SORTING */  " + Environment.NewLine +
               "  BEGIN  " + Environment.NewLine +
               "  IF(SOLUTION=0) THEN  " + Environment.NewLine +
               "  BEGIN  " + Environment.NewLine +
               "  /*AP*/  " + Environment.NewLine +
               "  SELECT MODE_OF_LICENCE FROM REGISTRATION_TABLE WHERE SOLUTION =:SOLUTION INTO :LICENCE_MODE;  " + Environment.NewLine +
               "   IF (LICENCE_MODE=0) THEN  " + Environment.NewLine +
               "   BEGIN  " + Environment.NewLine +
               "   /*COMPUTER*/  " + Environment.NewLine +
               "  FOR SELECT DISTINCT  UT.USER_ID,UT.USER_NAME, UT.USER_KEY,  " + Environment.NewLine +
               "        (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID = :GROUP_ID AND GROUP_TYPE=1) ,  " + Environment.NewLine +
               "         UT.LOGIN_COUNT,UT.LOGIN_DESCRIPTION  " + Environment.NewLine +
               "         FROM USER_TABLE UT, COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF  " + Environment.NewLine +
               "         WHERE  " + Environment.NewLine +
               "         UT.GROUP_ID = :GROUP_ID  " + Environment.NewLine +
               "         AND  " + Environment.NewLine +
               "         UT.USER_ID=CUT.USER_ID  " + Environment.NewLine +
               "         AND  " + Environment.NewLine +
               "         CUT.COMPUTER_ID=CF.COMPUTER_ID  " + Environment.NewLine +
               "         AND  " + Environment.NewLine +
               "          EAP=1  " + Environment.NewLine +
               "          ORDER BY USER_ID  " + Environment.NewLine +
               "         INTO :USER_ID,  " + Environment.NewLine +
               "          :USER_NAME,  " + Environment.NewLine +
               "          :USER_KEY,  " + Environment.NewLine +
               "          :GROUPNAME,  " + Environment.NewLine +
               "          :LOGIN_COUNT,  " + Environment.NewLine +
               "          :LOGIN_DESCRIPTION  " + Environment.NewLine +
               "  DO  " + Environment.NewLine +
               "  BEGIN  " + Environment.NewLine +
               "       COMPUTER_NAMES = NULL;  " + Environment.NewLine +
               "       IPADDRESSES = NULL;  " + Environment.NewLine +
               "       IF (LOGIN_COUNT > 0) THEN  " + Environment.NewLine +
               "       BEGIN  " + Environment.NewLine +
               "               FOR  " + Environment.NewLine +
               "               SELECT FIRST 10 C.COMPUTER_NAME, C.IP_ADDRESS  " + Environment.NewLine +
               "               FROM COMPUTER_TABLE C,  " + Environment.NewLine +
               "               COMPUTER_USER_TABLE CU,  " + Environment.NewLine +
               "               USER_TABLE U,COMPUTER_FEATURES CF  " + Environment.NewLine +
               "               WHERE C.COMPUTER_ID = CU.COMPUTER_ID AND  " + Environment.NewLine +
               "                CU.USER_ID = U.USER_ID AND  " + Environment.NewLine +
               "                U.USER_ID = :USER_ID AND  " + Environment.NewLine +
               "                CU.LOGIN_STATUS = 1  " + Environment.NewLine +
               "                AND  " + Environment.NewLine +
               "                CF.COMPUTER_ID=C.COMPUTER_ID  " + Environment.NewLine +
               "                AND  " + Environment.NewLine +
               "                CF.COMPUTER_ID=CU.COMPUTER_ID  " + Environment.NewLine +
               "                AND  " + Environment.NewLine +
               "                CF.EAP=1  " + Environment.NewLine +
               "                INTO :COMPUTER_NAME,  " + Environment.NewLine +
               "               :IP_ADDRESS  " + Environment.NewLine +
               "               DO  " + Environment.NewLine +
               "                BEGIN  " + Environment.NewLine +
               "                     IF (COMPUTER_NAMES IS NULL) THEN  " + Environment.NewLine +
               "                     COMPUTER_NAMES = COMPUTER_NAME;  " + Environment.NewLine +
               "                     ELSE  " + Environment.NewLine +
               "                     COMPUTER_NAMES = COMPUTER_NAMES || ', ' || COMPUTER_NAME;  " + Environment.NewLine +
               "   " + Environment.NewLine +
               "                     IF (IPADDRESSES IS NULL) THEN  " + Environment.NewLine +
               "                     IPADDRESSES = IP_ADDRESS;  " + Environment.NewLine +
               "                     ELSE  " + Environment.NewLine +
               "                     IPADDRESSES = IPADDRESSES || ', ' || IP_ADDRESS;  " + Environment.NewLine +
               "                END  " + Environment.NewLine +
               "       END  " + Environment.NewLine +
               "       ELSE  " + Environment.NewLine +
               "       BEGIN  " + Environment.NewLine +
               "              COMPUTER_NAMES = '';  " + Environment.NewLine +
               "              IPADDRESSES = '';  " + Environment.NewLine +
               "   " + Environment.NewLine +
               "       END  " + Environment.NewLine +
               "  SUSPEND;  " + Environment.NewLine +
               "  END  " + Environment.NewLine +
               "   END  " + Environment.NewLine +
               "   ELSE  " + Environment.NewLine +
               "   BEGIN  " + Environment.NewLine +
               "   /*TERMINAL SERVER*/  " + Environment.NewLine +
               "  FOR SELECT DISTINCT  UT.USER_ID,UT.USER_NAME, UT.USER_KEY,  " + Environment.NewLine +
               "        (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID = :GROUP_ID AND GROUP_TYPE=1) ,  " + Environment.NewLine +
               "         UT.LOGIN_COUNT,UT.LOGIN_DESCRIPTION  " + Environment.NewLine +
               "         FROM USER_TABLE UT, COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF,USER_FEATURES UF  " + Environment.NewLine +
               "         WHERE  " + Environment.NewLine +
               "         UT.GROUP_ID = :GROUP_ID  " + Environment.NewLine +
               "         AND  " + Environment.NewLine +
               "         UT.USER_ID=CUT.USER_ID  " + Environment.NewLine +
               "         AND  " + Environment.NewLine +
               "         CUT.COMPUTER_ID=CF.COMPUTER_ID  " + Environment.NewLine +
               "         AND  " + Environment.NewLine +
               "         CF.EAP=1  " + Environment.NewLine +
               "         AND  " + Environment.NewLine +
               "         UF.EAP=1  " + Environment.NewLine +
               "         AND  " + Environment.NewLine +
               "         UF.USER_ID=UT.USER_ID  " + Environment.NewLine +
               "         AND  " + Environment.NewLine +
               "         UF.USER_ID=CUT.USER_ID  " + Environment.NewLine +
               "         ORDER BY USER_ID  " + Environment.NewLine +
               "         INTO :USER_ID,  " + Environment.NewLine +
               "          :USER_NAME,  " + Environment.NewLine +
               "          :USER_KEY,  " + Environment.NewLine +
               "          :GROUPNAME,  " + Environment.NewLine +
               "          :LOGIN_COUNT,  " + Environment.NewLine +
               "          :LOGIN_DESCRIPTION  " + Environment.NewLine +
               "  DO  " + Environment.NewLine +
               "  BEGIN  " + Environment.NewLine +
               "       COMPUTER_NAMES = NULL;  " + Environment.NewLine +
               "       IPADDRESSES = NULL;  " + Environment.NewLine +
               "       IF (LOGIN_COUNT > 0) THEN  " + Environment.NewLine +
               "       BEGIN  " + Environment.NewLine +
               "               FOR  " + Environment.NewLine +
               "               SELECT FIRST 10 C.COMPUTER_NAME, C.IP_ADDRESS  " + Environment.NewLine +
               "               FROM COMPUTER_TABLE C,  " + Environment.NewLine +
               "               COMPUTER_USER_TABLE CU,  " + Environment.NewLine +
               "               USER_TABLE U,COMPUTER_FEATURES CF  " + Environment.NewLine +
               "               WHERE C.COMPUTER_ID = CU.COMPUTER_ID AND  " + Environment.NewLine +
               "                CU.USER_ID = U.USER_ID AND  " + Environment.NewLine +
               "                U.USER_ID = :USER_ID AND  " + Environment.NewLine +
               "                CU.LOGIN_STATUS = 1  " + Environment.NewLine +
               "                AND  " + Environment.NewLine +
               "                CF.COMPUTER_ID=C.COMPUTER_ID  " + Environment.NewLine +
               "                AND  " + Environment.NewLine +
               "                CF.COMPUTER_ID=CU.COMPUTER_ID  " + Environment.NewLine +
               "                AND  " + Environment.NewLine +
               "                CF.EAP=1  " + Environment.NewLine +
               "                INTO :COMPUTER_NAME,  " + Environment.NewLine +
               "               :IP_ADDRESS  " + Environment.NewLine +
               "               DO  " + Environment.NewLine +
               "                BEGIN  " + Environment.NewLine +
               "                     IF (COMPUTER_NAMES IS NULL) THEN  " + Environment.NewLine +
               "                     COMPUTER_NAMES = COMPUTER_NAME;  " + Environment.NewLine +
               "                     ELSE  " + Environment.NewLine +
               "                     COMPUTER_NAMES = COMPUTER_NAMES || ', ' || COMPUTER_NAME;  " + Environment.NewLine +
               "   " + Environment.NewLine +
               "                     IF (IPADDRESSES IS NULL) THEN  " + Environment.NewLine +
               "                     IPADDRESSES = IP_ADDRESS;  " + Environment.NewLine +
               "                     ELSE  " + Environment.NewLine +
               "                     IPADDRESSES = IPADDRESSES || ', ' || IP_ADDRESS;  " + Environment.NewLine +
               "                END  " + Environment.NewLine +
               "       END  " + Environment.NewLine +
               "       ELSE  " + Environment.NewLine +
               "       BEGIN  " + Environment.NewLine +
               "              COMPUTER_NAMES = '';  " + Environment.NewLine +
               "              IPADDRESSES = '';  " + Environment.NewLine +
               "   " + Environment.NewLine +
               "       END  " + Environment.NewLine +
               "  SUSPEND;  " + Environment.NewLine +
               "  END  " + Environment.NewLine +
               "   " + Environment.NewLine +
               "   END  " + Environment.NewLine +
               "  END  " + Environment.NewLine +
               "   " + Environment.NewLine +
               "  IF(SOLUTION=1) THEN  " + Environment.NewLine +
               "  BEGIN  " + Environment.NewLine +
               "  /*BC*/  " + Environment.NewLine +
               "  STR='SELECT COUNT(USER_ID) FROM USER_TABLE WHERE USER_ID  " + Environment.NewLine +
               "  IN  " + Environment.NewLine +
               "  (SELECT CUT.USER_ID FROM COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF, USER_FEATURES UF  " + Environment.NewLine +
               "  WHERE  " + Environment.NewLine +
               "  UF.USER_ID=CUT.USER_ID  " + Environment.NewLine +
               "  AND  " + Environment.NewLine +
               "  CF.COMPUTER_ID=CUT.COMPUTER_ID  " + Environment.NewLine +
               "  AND  " + Environment.NewLine +
               "  CF.EBC=1  " + Environment.NewLine +
               "  AND  " + Environment.NewLine +
               "  UF.EBC=1  " + Environment.NewLine +
               "  )';  " + Environment.NewLine +
               "  EXECUTE STATEMENT(STR) INTO :USER_COUNT;  " + Environment.NewLine +
               "   " + Environment.NewLine +
               "  SELECT MODE_OF_LICENCE FROM REGISTRATION_TABLE WHERE SOLUTION =:SOLUTION INTO :LICENCE_MODE;  " + Environment.NewLine +
               "   IF (LICENCE_MODE=0) THEN  " + Environment.NewLine +
               "   BEGIN  " + Environment.NewLine +
               "   /*COMPUTER*/  " + Environment.NewLine +
               "   IF(USER_COUNT>0) THEN  " + Environment.NewLine +
               "   BEGIN  " + Environment.NewLine +
               "   FOR SELECT USER_ID,USER_NAME,  " + Environment.NewLine +
               "        USER_KEY,  " + Environment.NewLine +
               "        GROUP_NAME ,  " + Environment.NewLine +
               "        LOGIN_COUNT,LOGIN_DESCRIPTION FROM  " + Environment.NewLine +
               "        (  " + Environment.NewLine +
               "        SELECT  DISTINCT  UT.USER_ID, UT.USER_NAME,  " + Environment.NewLine +
               "        UT.USER_KEY,  " + Environment.NewLine +
               "        (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID = :GROUP_ID AND GROUP_TYPE=1),  " + Environment.NewLine +
               "         UT.LOGIN_COUNT,UT.LOGIN_DESCRIPTION  " + Environment.NewLine +
               "         FROM  " + Environment.NewLine +
               "         USER_TABLE UT,  " + Environment.NewLine +
               "         COMPUTER_USER_TABLE CUT,  " + Environment.NewLine +
               "         COMPUTER_FEATURES CF,  " + Environment.NewLine +
               "         USER_FEATURES UF  " + Environment.NewLine +
               "         WHERE  " + Environment.NewLine +
               "         UT.GROUP_ID = :GROUP_ID  " + Environment.NewLine +
               "          AND  " + Environment.NewLine +
               "         UT.USER_ID=CUT.USER_ID  " + Environment.NewLine +
               "         AND  " + Environment.NewLine +
               "         UT.USER_ID=UF.USER_ID  " + Environment.NewLine +
               "         AND  " + Environment.NewLine +
               "         CUT.COMPUTER_ID=CF.COMPUTER_ID  " + Environment.NewLine +
               "         AND  " + Environment.NewLine +
               "         CF.EBC=1 AND  " + Environment.NewLine +
               "         UF.EBC=1  " + Environment.NewLine +
               "   " + Environment.NewLine +
               "         UNION ALL  " + Environment.NewLine +
               "   " + Environment.NewLine +
               "         SELECT DISTINCT UT.USER_ID,USER_NAME,USER_KEY,  " + Environment.NewLine +
               "         (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID = :GROUP_ID AND GROUP_TYPE=1),  " + Environment.NewLine +
               "         LOGIN_COUNT,LOGIN_DESCRIPTION  " + Environment.NewLine +
               "         FROM USER_TABLE UT,USER_FEATURES UF WHERE  " + Environment.NewLine +
               "         UT.USER_ID NOT IN  " + Environment.NewLine +
               "         (SELECT USER_ID FROM COMPUTER_USER_TABLE)  " + Environment.NewLine +
               "         AND  " + Environment.NewLine +
               "         UT.USER_ID=UF.USER_ID  " + Environment.NewLine +
               "         AND  " + Environment.NewLine +
               "         UF.EBC=1  " + Environment.NewLine +
               "         AND  " + Environment.NewLine +
               "         UT.GROUP_ID = :GROUP_ID  " + Environment.NewLine +
               "         )  " + Environment.NewLine +
               "         ORDER BY USER_ID  " + Environment.NewLine +
               "         INTO :USER_ID,  " + Environment.NewLine +
               "          :USER_NAME,  " + Environment.NewLine +
               "          :USER_KEY,  " + Environment.NewLine +
               "          :GROUPNAME,  " + Environment.NewLine +
               "          :LOGIN_COUNT,  " + Environment.NewLine +
               "          :LOGIN_DESCRIPTION  " + Environment.NewLine +
               "  DO  " + Environment.NewLine +
               "  BEGIN  " + Environment.NewLine +
               "       COMPUTER_NAMES = NULL;  " + Environment.NewLine +
               "       IPADDRESSES = NULL;  " + Environment.NewLine +
               "       IF (LOGIN_COUNT > 0) THEN  " + Environment.NewLine +
               "       BEGIN  " + Environment.NewLine +
               "               FOR  " + Environment.NewLine +
               "               SELECT FIRST 10 C.COMPUTER_NAME, C.IP_ADDRESS  " + Environment.NewLine +
               "               FROM COMPUTER_TABLE C,  " + Environment.NewLine +
               "               COMPUTER_USER_TABLE CU,  " + Environment.NewLine +
               "               USER_TABLE U,COMPUTER_FEATURES CF  " + Environment.NewLine +
               "               WHERE C.COMPUTER_ID = CU.COMPUTER_ID AND  " + Environment.NewLine +
               "                CU.USER_ID = U.USER_ID AND  " + Environment.NewLine +
               "                U.USER_ID = :USER_ID AND  " + Environment.NewLine +
               "                CU.LOGIN_STATUS = 1  " + Environment.NewLine +
               "                AND  " + Environment.NewLine +
               "                CF.COMPUTER_ID=C.COMPUTER_ID  " + Environment.NewLine +
               "                AND  " + Environment.NewLine +
               "                CF.COMPUTER_ID=CU.COMPUTER_ID  " + Environment.NewLine +
               "                AND  " + Environment.NewLine +
               "                CF.EBC=1  " + Environment.NewLine +
               "                INTO :COMPUTER_NAME,  " + Environment.NewLine +
               "               :IP_ADDRESS  " + Environment.NewLine +
               "               DO  " + Environment.NewLine +
               "                BEGIN  " + Environment.NewLine +
               "                     IF (COMPUTER_NAMES IS NULL) THEN  " + Environment.NewLine +
               "                     COMPUTER_NAMES = COMPUTER_NAME;  " + Environment.NewLine +
               "                     ELSE  " + Environment.NewLine +
               "                     COMPUTER_NAMES = COMPUTER_NAMES || ', ' || COMPUTER_NAME;  " + Environment.NewLine +
               "   " + Environment.NewLine +
               "                     IF (IPADDRESSES IS NULL) THEN  " + Environment.NewLine +
               "                     IPADDRESSES = IP_ADDRESS;  " + Environment.NewLine +
               "                     ELSE  " + Environment.NewLine +
               "                     IPADDRESSES = IPADDRESSES || ', ' || IP_ADDRESS;  " + Environment.NewLine +
               "                END  " + Environment.NewLine +
               "       END  " + Environment.NewLine +
               "       ELSE  " + Environment.NewLine +
               "       BEGIN  " + Environment.NewLine +
               "              COMPUTER_NAMES = '';  " + Environment.NewLine +
               "              IPADDRESSES = '';  " + Environment.NewLine +
               "       END  " + Environment.NewLine +
               "  SUSPEND;  " + Environment.NewLine +
               "  END  " + Environment.NewLine +
               "   " + Environment.NewLine +
               "  END  " + Environment.NewLine +
               "  ELSE  " + Environment.NewLine +
               "  /*USER_COUNT=0*/  " + Environment.NewLine +
               "  BEGIN  " + Environment.NewLine +
               "  STR='SELECT  DISTINCT  UT.USER_ID,UT.USER_NAME, UT.USER_KEY,  " + Environment.NewLine +
               "        (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID = '||:GROUP_ID || 'AND GROUP_TYPE=1) ,  " + Environment.NewLine +
               "         UT.LOGIN_COUNT,UT.LOGIN_DESCRIPTION  " + Environment.NewLine +
               "         FROM USER_TABLE UT,USER_FEATURES UF  " + Environment.NewLine +
               "         WHERE  " + Environment.NewLine +
               "         UT.GROUP_ID ='|| :GROUP_ID || '  " + Environment.NewLine +
               "         AND  " + Environment.NewLine +
               "         (UT.USER_ID=UF.USER_ID AND UF.EBC=1)  " + Environment.NewLine +
               "           AND  " + Environment.NewLine +
               "         UT.USER_ID NOT IN(SELECT USER_ID FROM COMPUTER_USER_TABLE)  " + Environment.NewLine +
               "         ORDER BY USER_ID';  " + Environment.NewLine +
               "    FOR EXECUTE STATEMENT(STR) INTO  " + Environment.NewLine +
               "          :USER_ID,  " + Environment.NewLine +
               "          :USER_NAME,  " + Environment.NewLine +
               "          :USER_KEY,  " + Environment.NewLine +
               "          :GROUPNAME,  " + Environment.NewLine +
               "          :LOGIN_COUNT,  " + Environment.NewLine +
               "          :LOGIN_DESCRIPTION  " + Environment.NewLine +
               "  DO  " + Environment.NewLine +
               "  BEGIN  " + Environment.NewLine +
               "       COMPUTER_NAMES = NULL;  " + Environment.NewLine +
               "       IPADDRESSES = NULL;  " + Environment.NewLine +
               "       IF (LOGIN_COUNT > 0) THEN  " + Environment.NewLine +
               "       BEGIN  " + Environment.NewLine +
               "               FOR  " + Environment.NewLine +
               "               SELECT FIRST 10 C.COMPUTER_NAME, C.IP_ADDRESS  " + Environment.NewLine +
               "               FROM COMPUTER_TABLE C,  " + Environment.NewLine +
               "               COMPUTER_USER_TABLE CU,  " + Environment.NewLine +
               "               USER_TABLE U,COMPUTER_FEATURES CF  " + Environment.NewLine +
               "               WHERE C.COMPUTER_ID = CU.COMPUTER_ID AND  " + Environment.NewLine +
               "                CU.USER_ID = U.USER_ID AND  " + Environment.NewLine +
               "                U.USER_ID = :USER_ID AND  " + Environment.NewLine +
               "                CU.LOGIN_STATUS = 1  " + Environment.NewLine +
               "                AND  " + Environment.NewLine +
               "                CF.COMPUTER_ID=C.COMPUTER_ID  " + Environment.NewLine +
               "                AND  " + Environment.NewLine +
               "                CF.COMPUTER_ID=CU.COMPUTER_ID  " + Environment.NewLine +
               "                AND  " + Environment.NewLine +
               "                CF.EBC=1  " + Environment.NewLine +
               "                INTO :COMPUTER_NAME,  " + Environment.NewLine +
               "               :IP_ADDRESS  " + Environment.NewLine +
               "               DO  " + Environment.NewLine +
               "                BEGIN  " + Environment.NewLine +
               "                     IF (COMPUTER_NAMES IS NULL) THEN  " + Environment.NewLine +
               "                     COMPUTER_NAMES = COMPUTER_NAME;  " + Environment.NewLine +
               "                     ELSE  " + Environment.NewLine +
               "                     COMPUTER_NAMES = COMPUTER_NAMES || ', ' || COMPUTER_NAME;  " + Environment.NewLine +
               "   " + Environment.NewLine +
               "                     IF (IPADDRESSES IS NULL) THEN  " + Environment.NewLine +
               "                     IPADDRESSES = IP_ADDRESS;  " + Environment.NewLine +
               "                     ELSE  " + Environment.NewLine +
               "                     IPADDRESSES = IPADDRESSES || ', ' || IP_ADDRESS;  " + Environment.NewLine +
               "                END  " + Environment.NewLine +
               "       END  " + Environment.NewLine +
               "       ELSE  " + Environment.NewLine +
               "       BEGIN  " + Environment.NewLine +
               "              COMPUTER_NAMES = '';  " + Environment.NewLine +
               "              IPADDRESSES = '';  " + Environment.NewLine +
               "   " + Environment.NewLine +
               "       END  " + Environment.NewLine +
               "  SUSPEND;  " + Environment.NewLine +
               "  END  " + Environment.NewLine +
               "  END  " + Environment.NewLine +
               "   " + Environment.NewLine +
               "   END  " + Environment.NewLine +
               "   ELSE  " + Environment.NewLine +
               "   BEGIN  " + Environment.NewLine +
               "   /*TERMINAL SERVER*/  " + Environment.NewLine +
               "    IF(USER_COUNT>0) THEN  " + Environment.NewLine +
               "     BEGIN  " + Environment.NewLine +
               "     FOR SELECT DISTINCT  UT.USER_ID,UT.USER_NAME, UT.USER_KEY,  " + Environment.NewLine +
               "        (SELECT GROUP_NAME FROM GROUP_TABLE  " + Environment.NewLine +
               "        WHERE GROUP_ID = :GROUP_ID AND GROUP_TYPE=1) ,  " + Environment.NewLine +
               "         UT.LOGIN_COUNT,UT.LOGIN_DESCRIPTION  " + Environment.NewLine +
               "         FROM USER_TABLE UT, COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF,USER_FEATURES UF  " + Environment.NewLine +
               "         WHERE  " + Environment.NewLine +
               "         UT.GROUP_ID = :GROUP_ID  " + Environment.NewLine +
               "         AND  " + Environment.NewLine +
               "           ((UT.USER_ID=CUT.USER_ID AND UT.USER_ID=UF.USER_ID AND UF.EBC=1)  " + Environment.NewLine +
               "          OR  " + Environment.NewLine +
               "         (UT.USER_ID=UF.USER_ID AND UF.EBC=1))  " + Environment.NewLine +
               "         AND  " + Environment.NewLine +
               "         CUT.COMPUTER_ID=CF.COMPUTER_ID  " + Environment.NewLine +
               "         AND  " + Environment.NewLine +
               "         CF.EBC=1  " + Environment.NewLine +
               "         AND  " + Environment.NewLine +
               "         UF.EBC=1  " + Environment.NewLine +
               "         ORDER BY USER_ID  " + Environment.NewLine +
               "         INTO :USER_ID,  " + Environment.NewLine +
               "          :USER_NAME,  " + Environment.NewLine +
               "          :USER_KEY,  " + Environment.NewLine +
               "          :GROUPNAME,  " + Environment.NewLine +
               "          :LOGIN_COUNT,  " + Environment.NewLine +
               "          :LOGIN_DESCRIPTION  " + Environment.NewLine +
               "  DO  " + Environment.NewLine +
               "  BEGIN  " + Environment.NewLine +
               "       COMPUTER_NAMES = NULL;  " + Environment.NewLine +
               "       IPADDRESSES = NULL;  " + Environment.NewLine +
               "       IF (LOGIN_COUNT > 0) THEN  " + Environment.NewLine +
               "       BEGIN  " + Environment.NewLine +
               "               FOR  " + Environment.NewLine +
               "               SELECT FIRST 10 C.COMPUTER_NAME, C.IP_ADDRESS  " + Environment.NewLine +
               "               FROM COMPUTER_TABLE C,  " + Environment.NewLine +
               "               COMPUTER_USER_TABLE CU,  " + Environment.NewLine +
               "               USER_TABLE U,COMPUTER_FEATURES CF  " + Environment.NewLine +
               "               WHERE C.COMPUTER_ID = CU.COMPUTER_ID AND  " + Environment.NewLine +
               "                CU.USER_ID = U.USER_ID AND  " + Environment.NewLine +
               "                U.USER_ID = :USER_ID AND  " + Environment.NewLine +
               "                CU.LOGIN_STATUS = 1  " + Environment.NewLine +
               "                AND  " + Environment.NewLine +
               "                CF.COMPUTER_ID=C.COMPUTER_ID  " + Environment.NewLine +
               "                AND  " + Environment.NewLine +
               "                CF.COMPUTER_ID=CU.COMPUTER_ID  " + Environment.NewLine +
               "                AND  " + Environment.NewLine +
               "                CF.EBC=1  " + Environment.NewLine +
               "                INTO :COMPUTER_NAME,  " + Environment.NewLine +
               "               :IP_ADDRESS  " + Environment.NewLine +
               "               DO  " + Environment.NewLine +
               "                BEGIN  " + Environment.NewLine +
               "                     IF (COMPUTER_NAMES IS NULL) THEN  " + Environment.NewLine +
               "                     COMPUTER_NAMES = COMPUTER_NAME;  " + Environment.NewLine +
               "                     ELSE  " + Environment.NewLine +
               "                     COMPUTER_NAMES = COMPUTER_NAMES || ', ' || COMPUTER_NAME;  " + Environment.NewLine +
               "   " + Environment.NewLine +
               "                     IF (IPADDRESSES IS NULL) THEN  " + Environment.NewLine +
               "                     IPADDRESSES = IP_ADDRESS;  " + Environment.NewLine +
               "                     ELSE  " + Environment.NewLine +
               "                     IPADDRESSES = IPADDRESSES || ', ' || IP_ADDRESS;  " + Environment.NewLine +
               "                END  " + Environment.NewLine +
               "       END  " + Environment.NewLine +
               "       ELSE  " + Environment.NewLine +
               "       BEGIN  " + Environment.NewLine +
               "              COMPUTER_NAMES = '';  " + Environment.NewLine +
               "              IPADDRESSES = '';  " + Environment.NewLine +
               "   " + Environment.NewLine +
               "       END  " + Environment.NewLine +
               "  SUSPEND;  " + Environment.NewLine +
               "  END  " + Environment.NewLine +
               "     END  " + Environment.NewLine +
               "     ELSE  " + Environment.NewLine +
               "     BEGIN  " + Environment.NewLine +
               "     /*USERCOUNT=0*/  " + Environment.NewLine +
               "     STR='SELECT DISTINCT  UT.USER_ID,UT.USER_NAME, UT.USER_KEY,  " + Environment.NewLine +
               "        (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID = '||:GROUP_ID || 'AND GROUP_TYPE=1) ,  " + Environment.NewLine +
               "         UT.LOGIN_COUNT,UT.LOGIN_DESCRIPTION  " + Environment.NewLine +
               "         FROM USER_TABLE UT,USER_FEATURES UF  " + Environment.NewLine +
               "         WHERE  " + Environment.NewLine +
               "         UT.GROUP_ID ='|| :GROUP_ID || '  " + Environment.NewLine +
               "         AND  " + Environment.NewLine +
               "         (UT.USER_ID=UF.USER_ID AND UF.EBC=1)  " + Environment.NewLine +
               "         AND  " + Environment.NewLine +
               "         UF.EBC=1  " + Environment.NewLine +
               "         ORDER BY USER_ID';  " + Environment.NewLine +
               "    FOR EXECUTE STATEMENT(STR) INTO  " + Environment.NewLine +
               "          :USER_ID,  " + Environment.NewLine +
               "          :USER_NAME,  " + Environment.NewLine +
               "          :USER_KEY,  " + Environment.NewLine +
               "          :GROUPNAME,  " + Environment.NewLine +
               "          :LOGIN_COUNT,  " + Environment.NewLine +
               "          :LOGIN_DESCRIPTION  " + Environment.NewLine +
               "   " + Environment.NewLine +
               "  DO  " + Environment.NewLine +
               "  BEGIN  " + Environment.NewLine +
               "       COMPUTER_NAMES = NULL;  " + Environment.NewLine +
               "       IPADDRESSES = NULL;  " + Environment.NewLine +
               "       IF (LOGIN_COUNT > 0) THEN  " + Environment.NewLine +
               "       BEGIN  " + Environment.NewLine +
               "               FOR  " + Environment.NewLine +
               "               SELECT FIRST 10 C.COMPUTER_NAME, C.IP_ADDRESS  " + Environment.NewLine +
               "               FROM COMPUTER_TABLE C,  " + Environment.NewLine +
               "               COMPUTER_USER_TABLE CU,  " + Environment.NewLine +
               "               USER_TABLE U,COMPUTER_FEATURES CF  " + Environment.NewLine +
               "               WHERE C.COMPUTER_ID = CU.COMPUTER_ID AND  " + Environment.NewLine +
               "                CU.USER_ID = U.USER_ID AND  " + Environment.NewLine +
               "                U.USER_ID = :USER_ID AND  " + Environment.NewLine +
               "                CU.LOGIN_STATUS = 1  " + Environment.NewLine +
               "                AND  " + Environment.NewLine +
               "                CF.COMPUTER_ID=C.COMPUTER_ID  " + Environment.NewLine +
               "                AND  " + Environment.NewLine +
               "                CF.COMPUTER_ID=CU.COMPUTER_ID  " + Environment.NewLine +
               "                AND  " + Environment.NewLine +
               "                CF.EBC=1  " + Environment.NewLine +
               "                INTO :COMPUTER_NAME,  " + Environment.NewLine +
               "               :IP_ADDRESS  " + Environment.NewLine +
               "               DO  " + Environment.NewLine +
               "                BEGIN  " + Environment.NewLine +
               "                     IF (COMPUTER_NAMES IS NULL) THEN  " + Environment.NewLine +
               "                     COMPUTER_NAMES = COMPUTER_NAME;  " + Environment.NewLine +
               "                     ELSE  " + Environment.NewLine +
               "                     COMPUTER_NAMES = COMPUTER_NAMES || ', ' || COMPUTER_NAME;  " + Environment.NewLine +
               "   " + Environment.NewLine +
               "                     IF (IPADDRESSES IS NULL) THEN  " + Environment.NewLine +
               "                     IPADDRESSES = IP_ADDRESS;  " + Environment.NewLine +
               "                     ELSE  " + Environment.NewLine +
               "                     IPADDRESSES = IPADDRESSES || ', ' || IP_ADDRESS;  " + Environment.NewLine +
               "                END  " + Environment.NewLine +
               "       END  " + Environment.NewLine +
               "       ELSE  " + Environment.NewLine +
               "       BEGIN  " + Environment.NewLine +
               "              COMPUTER_NAMES = '';  " + Environment.NewLine +
               "              IPADDRESSES = '';  " + Environment.NewLine +
               "       END  " + Environment.NewLine +
               "  SUSPEND;  " + Environment.NewLine +
               "  END  " + Environment.NewLine +
               "     END  " + Environment.NewLine +
               "   " + Environment.NewLine +
               "   END  " + Environment.NewLine +
               "   END  " + Environment.NewLine +
               "   " + Environment.NewLine +
               "  IF(SOLUTION=2) THEN  " + Environment.NewLine +
               "  BEGIN  " + Environment.NewLine +
               "  /*BR*/  " + Environment.NewLine +
               "   " + Environment.NewLine +
               "  SELECT MODE_OF_LICENCE FROM REGISTRATION_TABLE WHERE SOLUTION =:SOLUTION INTO :LICENCE_MODE;  " + Environment.NewLine +
               "  IF (LICENCE_MODE=0) THEN  " + Environment.NewLine +
               "  BEGIN  " + Environment.NewLine +
               "  /*COMPUTER*/  " + Environment.NewLine +
               "  FOR SELECT  DISTINCT  UT.USER_ID,UT.USER_NAME, UT.USER_KEY,  " + Environment.NewLine +
               "        (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID = :GROUP_ID AND GROUP_TYPE=1) ,  " + Environment.NewLine +
               "         UT.LOGIN_COUNT,UT.LOGIN_DESCRIPTION  " + Environment.NewLine +
               "         FROM USER_TABLE UT, COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF  " + Environment.NewLine +
               "         WHERE  " + Environment.NewLine +
               "         UT.GROUP_ID = :GROUP_ID  " + Environment.NewLine +
               "         AND  " + Environment.NewLine +
               "         UT.USER_ID=CUT.USER_ID  " + Environment.NewLine +
               "         AND  " + Environment.NewLine +
               "         CUT.COMPUTER_ID=CF.COMPUTER_ID  " + Environment.NewLine +
               "         AND  " + Environment.NewLine +
               "         EBR=1  " + Environment.NewLine +
               "         ORDER BY USER_ID  " + Environment.NewLine +
               "         INTO :USER_ID,  " + Environment.NewLine +
               "          :USER_NAME,  " + Environment.NewLine +
               "          :USER_KEY,  " + Environment.NewLine +
               "          :GROUPNAME,  " + Environment.NewLine +
               "          :LOGIN_COUNT,  " + Environment.NewLine +
               "          :LOGIN_DESCRIPTION  " + Environment.NewLine +
               "  DO  " + Environment.NewLine +
               "  BEGIN  " + Environment.NewLine +
               "       COMPUTER_NAMES = NULL;  " + Environment.NewLine +
               "       IPADDRESSES = NULL;  " + Environment.NewLine +
               "       IF (LOGIN_COUNT > 0) THEN  " + Environment.NewLine +
               "       BEGIN  " + Environment.NewLine +
               "               FOR  " + Environment.NewLine +
               "               SELECT FIRST 10 C.COMPUTER_NAME, C.IP_ADDRESS  " + Environment.NewLine +
               "               FROM COMPUTER_TABLE C,  " + Environment.NewLine +
               "               COMPUTER_USER_TABLE CU,  " + Environment.NewLine +
               "               USER_TABLE U,COMPUTER_FEATURES CF  " + Environment.NewLine +
               "               WHERE C.COMPUTER_ID = CU.COMPUTER_ID AND  " + Environment.NewLine +
               "                CU.USER_ID = U.USER_ID AND  " + Environment.NewLine +
               "                U.USER_ID = :USER_ID AND  " + Environment.NewLine +
               "                CU.LOGIN_STATUS = 1  " + Environment.NewLine +
               "                AND  " + Environment.NewLine +
               "                CF.COMPUTER_ID=C.COMPUTER_ID  " + Environment.NewLine +
               "                AND  " + Environment.NewLine +
               "                CF.COMPUTER_ID=CU.COMPUTER_ID  " + Environment.NewLine +
               "                AND  " + Environment.NewLine +
               "                CF.EBR=1  " + Environment.NewLine +
               "                INTO :COMPUTER_NAME,  " + Environment.NewLine +
               "               :IP_ADDRESS  " + Environment.NewLine +
               "               DO  " + Environment.NewLine +
               "                BEGIN  " + Environment.NewLine +
               "                     IF (COMPUTER_NAMES IS NULL) THEN  " + Environment.NewLine +
               "                     COMPUTER_NAMES = COMPUTER_NAME;  " + Environment.NewLine +
               "                     ELSE  " + Environment.NewLine +
               "                     COMPUTER_NAMES = COMPUTER_NAMES || ', ' || COMPUTER_NAME;  " + Environment.NewLine +
               "   " + Environment.NewLine +
               "                     IF (IPADDRESSES IS NULL) THEN  " + Environment.NewLine +
               "                     IPADDRESSES = IP_ADDRESS;  " + Environment.NewLine +
               "                     ELSE  " + Environment.NewLine +
               "                     IPADDRESSES = IPADDRESSES || ', ' || IP_ADDRESS;  " + Environment.NewLine +
               "                END  " + Environment.NewLine +
               "       END  " + Environment.NewLine +
               "       ELSE  " + Environment.NewLine +
               "       BEGIN  " + Environment.NewLine +
               "              COMPUTER_NAMES = '';  " + Environment.NewLine +
               "              IPADDRESSES = '';  " + Environment.NewLine +
               "       END  " + Environment.NewLine +
               "  SUSPEND;  " + Environment.NewLine +
               "  END  " + Environment.NewLine +
               "   " + Environment.NewLine +
               "  END  " + Environment.NewLine +
               "  ELSE  " + Environment.NewLine +
               "  BEGIN  " + Environment.NewLine +
               "  /*TERMINAL SERVER*/  " + Environment.NewLine +
               "  FOR SELECT DISTINCT  UT.USER_ID,UT.USER_NAME, UT.USER_KEY,  " + Environment.NewLine +
               "        (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID = :GROUP_ID AND GROUP_TYPE=1) ,  " + Environment.NewLine +
               "         UT.LOGIN_COUNT,UT.LOGIN_DESCRIPTION  " + Environment.NewLine +
               "         FROM USER_TABLE UT, COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF,USER_FEATURES UF  " + Environment.NewLine +
               "         WHERE  " + Environment.NewLine +
               "         UT.GROUP_ID = :GROUP_ID  " + Environment.NewLine +
               "         AND  " + Environment.NewLine +
               "         UT.USER_ID=CUT.USER_ID  " + Environment.NewLine +
               "         AND  " + Environment.NewLine +
               "         CUT.COMPUTER_ID=CF.COMPUTER_ID  " + Environment.NewLine +
               "         AND  " + Environment.NewLine +
               "         CF.EBR=1  " + Environment.NewLine +
               "         AND  " + Environment.NewLine +
               "         UF.EBR=1  " + Environment.NewLine +
               "         AND  " + Environment.NewLine +
               "         UF.USER_ID=UT.USER_ID  " + Environment.NewLine +
               "         AND  " + Environment.NewLine +
               "         UF.USER_ID=CUT.USER_ID  " + Environment.NewLine +
               "         ORDER BY USER_ID  " + Environment.NewLine +
               "         INTO :USER_ID,  " + Environment.NewLine +
               "          :USER_NAME,  " + Environment.NewLine +
               "          :USER_KEY,  " + Environment.NewLine +
               "          :GROUPNAME,  " + Environment.NewLine +
               "          :LOGIN_COUNT,  " + Environment.NewLine +
               "          :LOGIN_DESCRIPTION  " + Environment.NewLine +
               "  DO  " + Environment.NewLine +
               "  BEGIN  " + Environment.NewLine +
               "       COMPUTER_NAMES = NULL;  " + Environment.NewLine +
               "       IPADDRESSES = NULL;  " + Environment.NewLine +
               "       IF (LOGIN_COUNT > 0) THEN  " + Environment.NewLine +
               "       BEGIN  " + Environment.NewLine +
               "               FOR  " + Environment.NewLine +
               "               SELECT FIRST 10 C.COMPUTER_NAME, C.IP_ADDRESS  " + Environment.NewLine +
               "               FROM COMPUTER_TABLE C,  " + Environment.NewLine +
               "               COMPUTER_USER_TABLE CU,  " + Environment.NewLine +
               "               USER_TABLE U,COMPUTER_FEATURES CF  " + Environment.NewLine +
               "               WHERE C.COMPUTER_ID = CU.COMPUTER_ID AND  " + Environment.NewLine +
               "                CU.USER_ID = U.USER_ID AND  " + Environment.NewLine +
               "                U.USER_ID = :USER_ID AND  " + Environment.NewLine +
               "                CU.LOGIN_STATUS = 1  " + Environment.NewLine +
               "                AND  " + Environment.NewLine +
               "                CF.COMPUTER_ID=C.COMPUTER_ID  " + Environment.NewLine +
               "                AND  " + Environment.NewLine +
               "                CF.COMPUTER_ID=CU.COMPUTER_ID  " + Environment.NewLine +
               "                AND  " + Environment.NewLine +
               "                CF.EBR=1  " + Environment.NewLine +
               "                INTO :COMPUTER_NAME,  " + Environment.NewLine +
               "               :IP_ADDRESS  " + Environment.NewLine +
               "               DO  " + Environment.NewLine +
               "                BEGIN  " + Environment.NewLine +
               "                     IF (COMPUTER_NAMES IS NULL) THEN  " + Environment.NewLine +
               "                     COMPUTER_NAMES = COMPUTER_NAME;  " + Environment.NewLine +
               "                     ELSE  " + Environment.NewLine +
               "                     COMPUTER_NAMES = COMPUTER_NAMES || ', ' || COMPUTER_NAME;  " + Environment.NewLine +
               "   " + Environment.NewLine +
               "                     IF (IPADDRESSES IS NULL) THEN  " + Environment.NewLine +
               "                     IPADDRESSES = IP_ADDRESS;  " + Environment.NewLine +
               "                     ELSE  " + Environment.NewLine +
               "                     IPADDRESSES = IPADDRESSES || ', ' || IP_ADDRESS;  " + Environment.NewLine +
               "                END  " + Environment.NewLine +
               "       END  " + Environment.NewLine +
               "       ELSE  " + Environment.NewLine +
               "       BEGIN  " + Environment.NewLine +
               "              COMPUTER_NAMES = '';  " + Environment.NewLine +
               "              IPADDRESSES = '';  " + Environment.NewLine +
               "       END  " + Environment.NewLine +
               "  SUSPEND;  " + Environment.NewLine +
               "  END  " + Environment.NewLine +
               "  END  " + Environment.NewLine +
               "   " + Environment.NewLine +
               "   " + Environment.NewLine +
               "  END  " + Environment.NewLine +
               "   " + Environment.NewLine +
               "  IF(SOLUTION=3) THEN  " + Environment.NewLine +
               "  BEGIN  " + Environment.NewLine +
               "  /*PM*/  " + Environment.NewLine +
               "   " + Environment.NewLine +
               "  SELECT MODE_OF_LICENCE FROM REGISTRATION_TABLE WHERE SOLUTION =:SOLUTION INTO :LICENCE_MODE;  " + Environment.NewLine +
               "  IF (LICENCE_MODE=0) THEN  " + Environment.NewLine +
               "  BEGIN  " + Environment.NewLine +
               "  /*COMPUTER*/  " + Environment.NewLine +
               "  FOR SELECT  DISTINCT  UT.USER_ID,UT.USER_NAME, UT.USER_KEY,  " + Environment.NewLine +
               "        (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID = :GROUP_ID AND GROUP_TYPE=1) ,  " + Environment.NewLine +
               "         UT.LOGIN_COUNT,UT.LOGIN_DESCRIPTION  " + Environment.NewLine +
               "         FROM USER_TABLE UT, COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF  " + Environment.NewLine +
               "         WHERE  " + Environment.NewLine +
               "         UT.GROUP_ID = :GROUP_ID  " + Environment.NewLine +
               "         AND  " + Environment.NewLine +
               "         UT.USER_ID=CUT.USER_ID  " + Environment.NewLine +
               "         AND  " + Environment.NewLine +
               "         CUT.COMPUTER_ID=CF.COMPUTER_ID  " + Environment.NewLine +
               "         AND  " + Environment.NewLine +
               "         EPM=1  " + Environment.NewLine +
               "         ORDER BY USER_ID  " + Environment.NewLine +
               "         INTO :USER_ID,  " + Environment.NewLine +
               "          :USER_NAME,  " + Environment.NewLine +
               "          :USER_KEY,  " + Environment.NewLine +
               "          :GROUPNAME,  " + Environment.NewLine +
               "          :LOGIN_COUNT,  " + Environment.NewLine +
               "          :LOGIN_DESCRIPTION  " + Environment.NewLine +
               "  DO  " + Environment.NewLine +
               "  BEGIN  " + Environment.NewLine +
               "       COMPUTER_NAMES = NULL;  " + Environment.NewLine +
               "       IPADDRESSES = NULL;  " + Environment.NewLine +
               "       IF (LOGIN_COUNT > 0) THEN  " + Environment.NewLine +
               "       BEGIN  " + Environment.NewLine +
               "               FOR  " + Environment.NewLine +
               "               SELECT FIRST 10 C.COMPUTER_NAME, C.IP_ADDRESS  " + Environment.NewLine +
               "               FROM COMPUTER_TABLE C,  " + Environment.NewLine +
               "               COMPUTER_USER_TABLE CU,  " + Environment.NewLine +
               "               USER_TABLE U,COMPUTER_FEATURES CF  " + Environment.NewLine +
               "               WHERE C.COMPUTER_ID = CU.COMPUTER_ID AND  " + Environment.NewLine +
               "                CU.USER_ID = U.USER_ID AND  " + Environment.NewLine +
               "                U.USER_ID = :USER_ID AND  " + Environment.NewLine +
               "                CU.LOGIN_STATUS = 1  " + Environment.NewLine +
               "                AND  " + Environment.NewLine +
               "                CF.COMPUTER_ID=C.COMPUTER_ID  " + Environment.NewLine +
               "                AND  " + Environment.NewLine +
               "                CF.COMPUTER_ID=CU.COMPUTER_ID  " + Environment.NewLine +
               "                AND  " + Environment.NewLine +
               "                CF.EPM=1  " + Environment.NewLine +
               "                INTO :COMPUTER_NAME,  " + Environment.NewLine +
               "               :IP_ADDRESS  " + Environment.NewLine +
               "               DO  " + Environment.NewLine +
               "                BEGIN  " + Environment.NewLine +
               "                     IF (COMPUTER_NAMES IS NULL) THEN  " + Environment.NewLine +
               "                     COMPUTER_NAMES = COMPUTER_NAME;  " + Environment.NewLine +
               "                     ELSE  " + Environment.NewLine +
               "                     COMPUTER_NAMES = COMPUTER_NAMES || ', ' || COMPUTER_NAME;  " + Environment.NewLine +
               "   " + Environment.NewLine +
               "                     IF (IPADDRESSES IS NULL) THEN  " + Environment.NewLine +
               "                     IPADDRESSES = IP_ADDRESS;  " + Environment.NewLine +
               "                     ELSE  " + Environment.NewLine +
               "                     IPADDRESSES = IPADDRESSES || ', ' || IP_ADDRESS;  " + Environment.NewLine +
               "                END  " + Environment.NewLine +
               "       END  " + Environment.NewLine +
               "       ELSE  " + Environment.NewLine +
               "       BEGIN  " + Environment.NewLine +
               "              COMPUTER_NAMES = '';  " + Environment.NewLine +
               "              IPADDRESSES = '';  " + Environment.NewLine +
               "       END  " + Environment.NewLine +
               "  SUSPEND;  " + Environment.NewLine +
               "  END  " + Environment.NewLine +
               "   " + Environment.NewLine +
               "  END  " + Environment.NewLine +
               "  ELSE  " + Environment.NewLine +
               "  BEGIN  " + Environment.NewLine +
               "  /*TERMINAL SERVER*/  " + Environment.NewLine +
               "  FOR SELECT DISTINCT  UT.USER_ID,UT.USER_NAME, UT.USER_KEY,  " + Environment.NewLine +
               "        (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID = :GROUP_ID AND GROUP_TYPE=1) ,  " + Environment.NewLine +
               "         UT.LOGIN_COUNT,UT.LOGIN_DESCRIPTION  " + Environment.NewLine +
               "         FROM USER_TABLE UT, COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF,USER_FEATURES UF  " + Environment.NewLine +
               "         WHERE  " + Environment.NewLine +
               "         UT.GROUP_ID = :GROUP_ID  " + Environment.NewLine +
               "         AND  " + Environment.NewLine +
               "         UT.USER_ID=CUT.USER_ID  " + Environment.NewLine +
               "         AND  " + Environment.NewLine +
               "         CUT.COMPUTER_ID=CF.COMPUTER_ID  " + Environment.NewLine +
               "         AND  " + Environment.NewLine +
               "         CF.EPM=1  " + Environment.NewLine +
               "         AND  " + Environment.NewLine +
               "         UF.EPM=1  " + Environment.NewLine +
               "         AND  " + Environment.NewLine +
               "         UF.USER_ID=UT.USER_ID  " + Environment.NewLine +
               "         AND  " + Environment.NewLine +
               "         UF.USER_ID=CUT.USER_ID  " + Environment.NewLine +
               "         ORDER BY USER_ID  " + Environment.NewLine +
               "         INTO :USER_ID,  " + Environment.NewLine +
               "          :USER_NAME,  " + Environment.NewLine +
               "          :USER_KEY,  " + Environment.NewLine +
               "          :GROUPNAME,  " + Environment.NewLine +
               "          :LOGIN_COUNT,  " + Environment.NewLine +
               "          :LOGIN_DESCRIPTION  " + Environment.NewLine +
               "  DO  " + Environment.NewLine +
               "  BEGIN  " + Environment.NewLine +
               "       COMPUTER_NAMES = NULL;  " + Environment.NewLine +
               "       IPADDRESSES = NULL;  " + Environment.NewLine +
               "       IF (LOGIN_COUNT > 0) THEN  " + Environment.NewLine +
               "       BEGIN  " + Environment.NewLine +
               "               FOR  " + Environment.NewLine +
               "               SELECT FIRST 10 C.COMPUTER_NAME, C.IP_ADDRESS  " + Environment.NewLine +
               "               FROM COMPUTER_TABLE C,  " + Environment.NewLine +
               "               COMPUTER_USER_TABLE CU,  " + Environment.NewLine +
               "               USER_TABLE U,COMPUTER_FEATURES CF  " + Environment.NewLine +
               "               WHERE C.COMPUTER_ID = CU.COMPUTER_ID AND  " + Environment.NewLine +
               "                CU.USER_ID = U.USER_ID AND  " + Environment.NewLine +
               "                U.USER_ID = :USER_ID AND  " + Environment.NewLine +
               "                CU.LOGIN_STATUS = 1  " + Environment.NewLine +
               "                AND  " + Environment.NewLine +
               "                CF.COMPUTER_ID=C.COMPUTER_ID  " + Environment.NewLine +
               "                AND  " + Environment.NewLine +
               "                CF.COMPUTER_ID=CU.COMPUTER_ID  " + Environment.NewLine +
               "                AND  " + Environment.NewLine +
               "                CF.EPM=1  " + Environment.NewLine +
               "                INTO :COMPUTER_NAME,  " + Environment.NewLine +
               "               :IP_ADDRESS  " + Environment.NewLine +
               "               DO  " + Environment.NewLine +
               "                BEGIN  " + Environment.NewLine +
               "                     IF (COMPUTER_NAMES IS NULL) THEN  " + Environment.NewLine +
               "                     COMPUTER_NAMES = COMPUTER_NAME;  " + Environment.NewLine +
               "                     ELSE  " + Environment.NewLine +
               "                     COMPUTER_NAMES = COMPUTER_NAMES || ', ' || COMPUTER_NAME;  " + Environment.NewLine +
               "   " + Environment.NewLine +
               "                     IF (IPADDRESSES IS NULL) THEN  " + Environment.NewLine +
               "                     IPADDRESSES = IP_ADDRESS;  " + Environment.NewLine +
               "                     ELSE  " + Environment.NewLine +
               "                     IPADDRESSES = IPADDRESSES || ', ' || IP_ADDRESS;  " + Environment.NewLine +
               "                END  " + Environment.NewLine +
               "       END  " + Environment.NewLine +
               "       ELSE  " + Environment.NewLine +
               "       BEGIN  " + Environment.NewLine +
               "              COMPUTER_NAMES = '';  " + Environment.NewLine +
               "              IPADDRESSES = '';  " + Environment.NewLine +
               "       END  " + Environment.NewLine +
               "  SUSPEND;  " + Environment.NewLine +
               "  END  " + Environment.NewLine +
               "  END  " + Environment.NewLine +
               "   " + Environment.NewLine +
               "  END  " + Environment.NewLine +
               "   " + Environment.NewLine +
               "  IF(SOLUTION=-1) THEN  " + Environment.NewLine +
               "  BEGIN  " + Environment.NewLine +
               "  /*CW*/  " + Environment.NewLine +
               "  FOR  " + Environment.NewLine +
               "     SELECT  DISTINCT  USER_ID,  " + Environment.NewLine +
               "            USER_NAME,  " + Environment.NewLine +
               "            USER_KEY,  " + Environment.NewLine +
               "            (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID = :GROUP_ID AND GROUP_TYPE=1),  " + Environment.NewLine +
               "            LOGIN_COUNT,  " + Environment.NewLine +
               "            LOGIN_DESCRIPTION  " + Environment.NewLine +
               "     FROM USER_TABLE  " + Environment.NewLine +
               "     WHERE GROUP_ID = :GROUP_ID  " + Environment.NewLine +
               "     ORDER BY USER_ID  " + Environment.NewLine +
               "     INTO :USER_ID,  " + Environment.NewLine +
               "          :USER_NAME,  " + Environment.NewLine +
               "          :USER_KEY,  " + Environment.NewLine +
               "          :GROUPNAME,  " + Environment.NewLine +
               "          :LOGIN_COUNT,  " + Environment.NewLine +
               "          :LOGIN_DESCRIPTION  " + Environment.NewLine +
               "  DO  " + Environment.NewLine +
               "  BEGIN  " + Environment.NewLine +
               "       COMPUTER_NAMES = NULL;  " + Environment.NewLine +
               "       IPADDRESSES = NULL;  " + Environment.NewLine +
               "       IF (LOGIN_COUNT > 0) THEN  " + Environment.NewLine +
               "       BEGIN  " + Environment.NewLine +
               "               FOR  " + Environment.NewLine +
               "               SELECT FIRST 10 C.COMPUTER_NAME, C.IP_ADDRESS  " + Environment.NewLine +
               "               FROM COMPUTER_TABLE C,  " + Environment.NewLine +
               "               COMPUTER_USER_TABLE CU,  " + Environment.NewLine +
               "               USER_TABLE U  " + Environment.NewLine +
               "               WHERE C.COMPUTER_ID = CU.COMPUTER_ID AND  " + Environment.NewLine +
               "                CU.USER_ID = U.USER_ID AND  " + Environment.NewLine +
               "                U.USER_ID = :USER_ID AND  " + Environment.NewLine +
               "                CU.LOGIN_STATUS = 1  " + Environment.NewLine +
               "                INTO :COMPUTER_NAME,  " + Environment.NewLine +
               "               :IP_ADDRESS  " + Environment.NewLine +
               "               DO  " + Environment.NewLine +
               "                BEGIN  " + Environment.NewLine +
               "                     IF (COMPUTER_NAMES IS NULL) THEN  " + Environment.NewLine +
               "                     COMPUTER_NAMES = COMPUTER_NAME;  " + Environment.NewLine +
               "                     ELSE  " + Environment.NewLine +
               "                     COMPUTER_NAMES = COMPUTER_NAMES || ', ' || COMPUTER_NAME;  " + Environment.NewLine +
               "   " + Environment.NewLine +
               "                     IF (IPADDRESSES IS NULL) THEN  " + Environment.NewLine +
               "                     IPADDRESSES = IP_ADDRESS;  " + Environment.NewLine +
               "                     ELSE  " + Environment.NewLine +
               "                     IPADDRESSES = IPADDRESSES || ', ' || IP_ADDRESS;  " + Environment.NewLine +
               "                END  " + Environment.NewLine +
               "       END  " + Environment.NewLine +
               "       ELSE  " + Environment.NewLine +
               "       BEGIN  " + Environment.NewLine +
               "              COMPUTER_NAMES = '';  " + Environment.NewLine +
               "              IPADDRESSES = '';  " + Environment.NewLine +
               "       END  " + Environment.NewLine +
               "  SUSPEND;  " + Environment.NewLine +
               "  END  " + Environment.NewLine +
               "  END  " + Environment.NewLine +
               "   " + Environment.NewLine +
               "  END  " + Environment.NewLine +
               "END;";
       }

    /// <summary>
    /// Returns the text that creates COMPUTER_FEATURES_GET_INC_AP(COMPUTER_ID), which reads INC_AP
    /// for one computer.
    /// </summary>
    public string COMPUTER_FEATURES_GET_INC_AP()
    {
        // The text is a CREATE, unlike the ALTERs in this class: it fails with an already-exists
        // error when the procedure is present, so this step can be applied to a given database
        // only once. The procedure is selectable with one SUSPEND and always yields one row.
        // INC_VALUE is NULL when COMPUTER_FEATURES has no row for the COMPUTER_ID. More than one
        // such row makes the singleton SELECT raise a multiple-rows error.
        return
               " CREATE PROCEDURE COMPUTER_FEATURES_GET_INC_AP(  " + Environment.NewLine +
               "   COMPUTER_ID INTEGER)  " + Environment.NewLine +
               " RETURNS(  " + Environment.NewLine +
               "   INC_VALUE INTEGER)  " + Environment.NewLine +
               " AS  " + Environment.NewLine +
               " BEGIN  " + Environment.NewLine +
               "   SELECT INC_AP FROM COMPUTER_FEATURES WHERE COMPUTER_ID=:COMPUTER_ID INTO INC_VALUE;  " + Environment.NewLine +
               "   SUSPEND;  " + Environment.NewLine +
               "END;";
    }


    /// <summary>
    /// Returns the text that redefines COPY_SET_SETTING_BC(SETTING, SOURCE, DESTINATION,
    /// GROUP_TYPE), which copies one kind of group setting, chosen by SETTING, from one group to
    /// another.
    /// </summary>
    public string COPY_SET_SETTING_BC()
    {
        // SUSPEND sits inside the TEMP_GROUP_ID check, so a SOURCE that is not a group of
        // GROUP_TYPE returns no row at all rather than RET_VAL = 0. A found group returns RET_VAL
        // = 1, even when SETTING matches no branch. Settings 1, 2, 3, 4 and 7 delete the
        // destination's rows before copying, so the destination ends as a copy; when SOURCE equals
        // DESTINATION, the copy reads the rows it just deleted. Setting 6 merges instead: it
        // inserts missing categories, updates existing ones and keeps categories found only in the
        // destination. Setting 1 takes MAX(GROUP_SCHEDULER_ID) right after each insert as the new
        // row's id.
        return
               " ALTER PROCEDURE COPY_SET_SETTING_BC(  " + Environment.NewLine +
               "   SETTING INTEGER,  " + Environment.NewLine +
               "   SOURCE INTEGER,  " + Environment.NewLine +
               "   DESTINATION INTEGER,  " + Environment.NewLine +
               "   GROUP_TYPE INTEGER)  " + Environment.NewLine +
               " RETURNS(  " + Environment.NewLine +
               "   RET_VAL INTEGER)  " + Environment.NewLine +
               " AS  " + Environment.NewLine +
               " DECLARE VARIABLE EXE_ID INTEGER;  " + Environment.NewLine +
               " DECLARE VARIABLE URL_ID INTEGER;  " + Environment.NewLine +
               " DECLARE VARIABLE DAILY_WEEKLY_MONTHLY SMALLINT;  " + Environment.NewLine +
               " DECLARE VARIABLE DAILY_WEEKLY SMALLINT;  " + Environment.NewLine +
               " DECLARE VARIABLE WEEKDAYS SMALLINT;  " + Environment.NewLine +
               " DECLARE VARIABLE MONTHS SMALLINT;  " + Environment.NewLine +
               " DECLARE VARIABLE SCH_TYPE SMALLINT;  " + Environment.NewLine +
               " DECLARE VARIABLE SCHEDULER_TYPE SMALLINT;  " + Environment.NewLine +
               " DECLARE VARIABLE INTERNET_STATE SMALLINT;  " + Environment.NewLine +
               " DECLARE VARIABLE START_TIME TIME;  " + Environment.NewLine +
               " DECLARE VARIABLE STOP_TIME TIME;  " + Environment.NewLine +
               " DECLARE VARIABLE SCH_TIME TIME;  " + Environment.NewLine +
               " DECLARE VARIABLE PORT_NUMBER INTEGER;  " + Environment.NewLine +
               " DECLARE VARIABLE FILTER_TYPE INTEGER;  " + Environment.NewLine +
               " DECLARE VARIABLE PORT_TYPE VARCHAR(30);  " + Environment.NewLine +
               " DECLARE VARIABLE APPBLOCKER_MESSAGE VARCHAR(255);  " + Environment.NewLine +
               " DECLARE VARIABLE BLOCKED_URL_MESSAGE VARCHAR(255);  " + Environment.NewLine +
               " DECLARE VARIABLE AVOID_IMAGE_FILTER SMALLINT;  " + Environment.NewLine +
               " DECLARE VARIABLE DISABLE_STYLE_FILTER SMALLINT;  " + Environment.NewLine +
               " DECLARE VARIABLE BLOCK_DOWNLOADS SMALLINT;  " + Environment.NewLine +
               " DECLARE VARIABLE BLOCK_AUDIO_DOWNLOADS SMALLINT;  " + Environment.NewLine +
               " DECLARE VARIABLE BLOCK_VIDEO_DOWNLOADS SMALLINT;  " + Environment.NewLine +
               " DECLARE VARIABLE ALWAYS_BLOCK_PORT SMALLINT;  " + Environment.NewLine +
               " DECLARE VARIABLE DISABLE_APP_MESSAGE SMALLINT;  " + Environment.NewLine +
               " DECLARE VARIABLE DISABLE_URL_MESSAGE SMALLINT;  " + Environment.NewLine +
               " DECLARE VARIABLE EXE_NAME VARCHAR(100);  " + Environment.NewLine +
               " DECLARE VARIABLE EXE_DESC VARCHAR(150);  " + Environment.NewLine +
               " DECLARE VARIABLE TIMER_STARTTIME TIMESTAMP;  " + Environment.NewLine +
               " DECLARE VARIABLE TIMER_PERIOD TIMESTAMP;  " + Environment.NewLine +
               " DECLARE VARIABLE ENABLE_GROUP_SETTINGS SMALLINT;  " + Environment.NewLine +
               " DECLARE VARIABLE PREV_SCHEDULE_TYPE INTEGER;  " + Environment.NewLine +
               " DECLARE VARIABLE SCHEDULE_TYPE INTEGER;  " + Environment.NewLine +
               " DECLARE VARIABLE TIMER_TYPE INTEGER;  " + Environment.NewLine +
               " DECLARE VARIABLE ON_INTERNET SMALLINT;  " + Environment.NewLine +
               " DECLARE VARIABLE RUN_STARTUP SMALLINT;  " + Environment.NewLine +
               " DECLARE VARIABLE SHOW_SYSTEM_TRAY SMALLINT;  " + Environment.NewLine +
               " DECLARE VARIABLE SET_INTERNET_ON SMALLINT;  " + Environment.NewLine +
               " DECLARE VARIABLE PROTECT_CLIENT SMALLINT;  " + Environment.NewLine +
               " DECLARE VARIABLE CLIENT_PASSWORD VARCHAR(20);  " + Environment.NewLine +
               " DECLARE VARIABLE ENABLE_APP_BLOCKER SMALLINT;  " + Environment.NewLine +
               " DECLARE VARIABLE DEVICE_LOCK INTEGER;  " + Environment.NewLine +
               " DECLARE VARIABLE ENABLE SMALLINT;  " + Environment.NewLine +
               " DECLARE VARIABLE TEMP_GROUP_ID INTEGER;  " + Environment.NewLine +
               " DECLARE VARIABLE GROUP_SHT_MESSAGE VARCHAR(255);  " + Environment.NewLine +
               " DECLARE VARIABLE GROUP_SHT_TIME INTEGER;  " + Environment.NewLine +
               " DECLARE VARIABLE GROUP_DISPLAY_URL VARCHAR(200);  " + Environment.NewLine +
               " DECLARE VARIABLE CUSTOM_SCHEDULE SMALLINT;  " + Environment.NewLine +
               " DECLARE VARIABLE GROUP_SCHEDULER_ID INTEGER;  " + Environment.NewLine +
               " DECLARE VARIABLE GROUP_SCHEDULER_ID2 INTEGER;  " + Environment.NewLine +
               " DECLARE VARIABLE URL_FILTER_MESSAGE VARCHAR(255);  " + Environment.NewLine +
               "      DECLARE VARIABLE ENABLE_URL_MESSAGE SMALLINT;  " + Environment.NewLine +
               "      DECLARE VARIABLE REDIRECT_URL VARCHAR(255);  " + Environment.NewLine +
               " DECLARE VARIABLE EXECOUNT INTEGER;  " + Environment.NewLine +
               "        DECLARE VARIABLE BYEPASS_EXE_NAME VARCHAR(100);  " + Environment.NewLine +
               "        DECLARE VARIABLE  BYEPASS_EXE_DESC VARCHAR(150);  " + Environment.NewLine +
               " DECLARE VARIABLE CATEGORY_COUNT INTEGER;  " + Environment.NewLine +
               " DECLARE VARIABLE CATEGORY_ID INTEGER;  " + Environment.NewLine +
               " DECLARE VARIABLE FILTER_STATUS SMALLINT;  " + Environment.NewLine +
               " BEGIN  " + Environment.NewLine +
               " RET_VAL = 0;  " + Environment.NewLine +
               " SELECT GROUP_ID FROM GROUP_TABLE WHERE GROUP_ID =:SOURCE AND GROUP_TYPE=:GROUP_TYPE INTO :TEMP_GROUP_ID;  " + Environment.NewLine +
               "   " + Environment.NewLine +
               " IF (TEMP_GROUP_ID IS NOT NULL) THEN  " + Environment.NewLine +
               " BEGIN  " + Environment.NewLine +
               " /*  COPYING SETTINGS OF A GROUP TO DESTINATION GROUP*/  " + Environment.NewLine +
               " /* FIRST DELETE THE EXISTING SETTINGS OF DESTINATION GROUP*/  " + Environment.NewLine +
               " IF (SETTING = 1) THEN  " + Environment.NewLine +
               " BEGIN  " + Environment.NewLine +
               "      /* COPY INTERNET SETTINGS */  " + Environment.NewLine +
               "      /* FIRST SCHEDULER  */  " + Environment.NewLine +
               "      DELETE FROM GROUP_SCHEDULER_TABLE WHERE GROUP_ID = :DESTINATION AND SCH_TYPE=1;  " + Environment.NewLine +
               "   " + Environment.NewLine +
               "      FOR SELECT GROUP_SCHEDULER_ID, DAILY_WEEKLY_MONTHLY, WEEKDAYS, MONTHS, SCH_TYPE, INTERNET_STATE, START_TIME, STOP_TIME, CUSTOM_SCHEDULE  FROM GROUP_SCHEDULER_TABLE  " + Environment.NewLine +
               "      WHERE GROUP_ID = :SOURCE AND SCH_TYPE=1 INTO :GROUP_SCHEDULER_ID, :DAILY_WEEKLY_MONTHLY, :WEEKDAYS, :MONTHS, :SCH_TYPE, :INTERNET_STATE, :START_TIME, :STOP_TIME, :CUSTOM_SCHEDULE  " + Environment.NewLine +
               "      DO  " + Environment.NewLine +
               "      BEGIN  " + Environment.NewLine +
               "   " + Environment.NewLine +
               "         INSERT INTO GROUP_SCHEDULER_TABLE(DAILY_WEEKLY_MONTHLY, GROUP_ID, WEEKDAYS,  MONTHS, SCH_TYPE, INTERNET_STATE, START_TIME, STOP_TIME, CUSTOM_SCHEDULE,GROUP_TYPE)  " + Environment.NewLine +
               "         VALUES(:DAILY_WEEKLY_MONTHLY, :DESTINATION, :WEEKDAYS, :MONTHS, :SCH_TYPE, :INTERNET_STATE, :START_TIME, :STOP_TIME, :CUSTOM_SCHEDULE,:GROUP_TYPE);  " + Environment.NewLine +
               "   " + Environment.NewLine +
               "         IF (CUSTOM_SCHEDULE = 1 OR CUSTOM_SCHEDULE = 2 ) THEN  " + Environment.NewLine +
               "         BEGIN  " + Environment.NewLine +
               "              /* COPY CUSTOM ALLOWED LIST SETTINGS*/  " + Environment.NewLine +
               "              SELECT MAX(GROUP_SCHEDULER_ID) FROM GROUP_SCHEDULER_TABLE INTO :GROUP_SCHEDULER_ID2;  " + Environment.NewLine +
               "              FOR SELECT URL_ID FROM CUSTOM_ALLOWEDLIST_TABLE WHERE GROUP_SCHEDULER_ID = :GROUP_SCHEDULER_ID INTO :URL_ID  " + Environment.NewLine +
               "              DO BEGIN  " + Environment.NewLine +
               "                 INSERT INTO CUSTOM_ALLOWEDLIST_TABLE(GROUP_SCHEDULER_ID, URL_ID) VALUES(:GROUP_SCHEDULER_ID2, :URL_ID);  " + Environment.NewLine +
               "              END  " + Environment.NewLine +
               "              URL_ID = NULL;  " + Environment.NewLine +
               "         END  " + Environment.NewLine +
               "      END  " + Environment.NewLine +
               "   " + Environment.NewLine +
               "      /* SECOND INTERNET SETTINGS */  " + Environment.NewLine +
               "      SELECT TIMER_STARTTIME, TIMER_PERIOD, PREV_SCHEDULE_TYPE, SCHEDULE_TYPE, TIMER_TYPE, INTERNET_ON FROM INTERNET_TABLE WHERE OBJECT_ID = :SOURCE AND OBJECT_TYPE=0  " + Environment.NewLine +
               "      INTO :TIMER_STARTTIME, :TIMER_PERIOD, :PREV_SCHEDULE_TYPE, :SCHEDULE_TYPE, :TIMER_TYPE, :ON_INTERNET;  " + Environment.NewLine +
               "      UPDATE INTERNET_TABLE SET TIMER_STARTTIME = :TIMER_STARTTIME, TIMER_PERIOD = :TIMER_PERIOD,  " + Environment.NewLine +
               "      PREV_SCHEDULE_TYPE = :PREV_SCHEDULE_TYPE, SCHEDULE_TYPE = :SCHEDULE_TYPE, TIMER_TYPE = :TIMER_TYPE, INTERNET_ON = :ON_INTERNET  WHERE OBJECT_ID = :DESTINATION AND OBJECT_TYPE=0;  " + Environment.NewLine +
               "   " + Environment.NewLine +
               "      SELECT ENABLE_GROUP_SETTINGS FROM GROUP_TABLE WHERE GROUP_ID=:SOURCE AND GROUP_TYPE=:GROUP_TYPE INTO :ENABLE_GROUP_SETTINGS;  " + Environment.NewLine +
               "      UPDATE GROUP_TABLE SET ENABLE_GROUP_SETTINGS=:ENABLE_GROUP_SETTINGS WHERE GROUP_ID=:DESTINATION AND GROUP_TYPE=:GROUP_TYPE;  " + Environment.NewLine +
               "   " + Environment.NewLine +
               "       /*SET WARNING MESSAGES*/  " + Environment.NewLine +
               "        SELECT URL_FILTER_MESSAGE,ENABLE_URL_MESSAGE,REDIRECT_URL FROM  " + Environment.NewLine +
               "        GROUP_SETTINGS_TABLE WHERE GROUP_ID=:SOURCE INTO  " + Environment.NewLine +
               "        :URL_FILTER_MESSAGE,  " + Environment.NewLine +
               "        :ENABLE_URL_MESSAGE,  " + Environment.NewLine +
               "        :REDIRECT_URL;  " + Environment.NewLine +
               "   " + Environment.NewLine +
               "        UPDATE GROUP_SETTINGS_TABLE  " + Environment.NewLine +
               "        SET  " + Environment.NewLine +
               "        URL_FILTER_MESSAGE = :URL_FILTER_MESSAGE,  " + Environment.NewLine +
               "        ENABLE_URL_MESSAGE = :ENABLE_URL_MESSAGE,  " + Environment.NewLine +
               "        REDIRECT_URL = :REDIRECT_URL  " + Environment.NewLine +
               "        WHERE  " + Environment.NewLine +
               "        GROUP_ID = :DESTINATION;  " + Environment.NewLine +
               "   " + Environment.NewLine +
               "   " + Environment.NewLine +
               "      END  " + Environment.NewLine +
               "   " + Environment.NewLine +
               " IF (SETTING = 2) THEN  " + Environment.NewLine +
               " BEGIN  " + Environment.NewLine +
               "      /* COPY URL FILTER */  " + Environment.NewLine +
               "      DELETE  FROM GROUP_WHITELIST_TABLE WHERE GROUP_ID = :DESTINATION;  " + Environment.NewLine +
               "      DELETE  FROM GROUP_BLACKLIST_TABLE WHERE GROUP_ID = :DESTINATION;  " + Environment.NewLine +
               "   " + Environment.NewLine +
               "      FOR SELECT URL_ID FROM GROUP_WHITELIST_TABLE WHERE GROUP_ID = :SOURCE INTO :URL_ID  " + Environment.NewLine +
               "      DO  " + Environment.NewLine +
               "      BEGIN  " + Environment.NewLine +
               "         INSERT INTO GROUP_WHITELIST_TABLE(GROUP_ID, URL_ID)VALUES(:DESTINATION, :URL_ID);  " + Environment.NewLine +
               "      END  " + Environment.NewLine +
               "   " + Environment.NewLine +
               "      FOR SELECT URL_ID FROM GROUP_BLACKLIST_TABLE WHERE GROUP_ID = :SOURCE INTO :URL_ID  " + Environment.NewLine +
               "      DO  " + Environment.NewLine +
               "      BEGIN  " + Environment.NewLine +
               "         INSERT INTO GROUP_BLACKLIST_TABLE(GROUP_ID, URL_ID)VALUES(:DESTINATION, :URL_ID);  " + Environment.NewLine +
               "      END  " + Environment.NewLine +
               "      /* ENABLE BIT  URL*/  " + Environment.NewLine +
               "      SELECT ENABLE_URL_FILTER FROM GROUP_SETTINGS_TABLE WHERE GROUP_ID = :SOURCE INTO :ENABLE;  " + Environment.NewLine +
               "      UPDATE GROUP_SETTINGS_TABLE SET ENABLE_URL_FILTER = :ENABLE WHERE GROUP_ID = :DESTINATION;  " + Environment.NewLine +
               " END  " + Environment.NewLine +
               "   " + Environment.NewLine +
               " IF (SETTING = 3) THEN  " + Environment.NewLine +
               " BEGIN  " + Environment.NewLine +
               "      /* COPY APP BLOCKER */  " + Environment.NewLine +
               "      DELETE  FROM GROUP_EXE_TABLE WHERE GROUP_ID = :DESTINATION;  " + Environment.NewLine +
               "      FOR SELECT EXE_ID FROM GROUP_EXE_TABLE WHERE GROUP_ID = :SOURCE INTO :EXE_ID  " + Environment.NewLine +
               "      DO  " + Environment.NewLine +
               "      BEGIN  " + Environment.NewLine +
               "         INSERT INTO GROUP_EXE_TABLE(GROUP_ID, EXE_ID)VALUES(:DESTINATION, :EXE_ID);  " + Environment.NewLine +
               "      END  " + Environment.NewLine +
               "   " + Environment.NewLine +
               "       /* ENABLE BIT APP  */  " + Environment.NewLine +
               "      SELECT ENABLE_APP_BLOCKER FROM GROUP_SETTINGS_TABLE WHERE GROUP_ID = :SOURCE INTO :ENABLE;  " + Environment.NewLine +
               "      UPDATE GROUP_SETTINGS_TABLE SET ENABLE_APP_BLOCKER = :ENABLE WHERE GROUP_ID = :DESTINATION;  " + Environment.NewLine +
               "   " + Environment.NewLine +
               "      /* APP BLOCKER SCHEDULER */  " + Environment.NewLine +
               "       DELETE FROM GROUP_SCHEDULER_TABLE WHERE GROUP_ID = :DESTINATION AND SCH_TYPE=2;  " + Environment.NewLine +
               "   " + Environment.NewLine +
               "      FOR SELECT DAILY_WEEKLY_MONTHLY, WEEKDAYS, MONTHS, SCH_TYPE, INTERNET_STATE, START_TIME, STOP_TIME  FROM GROUP_SCHEDULER_TABLE  " + Environment.NewLine +
               "      WHERE GROUP_ID = :SOURCE AND SCH_TYPE=2 INTO :DAILY_WEEKLY_MONTHLY, :WEEKDAYS, :MONTHS, :SCH_TYPE, :INTERNET_STATE, :START_TIME, :STOP_TIME  " + Environment.NewLine +
               "      DO  " + Environment.NewLine +
               "      BEGIN  " + Environment.NewLine +
               "         INSERT INTO GROUP_SCHEDULER_TABLE(DAILY_WEEKLY_MONTHLY, GROUP_ID, WEEKDAYS,  MONTHS, SCH_TYPE, INTERNET_STATE, START_TIME, STOP_TIME,GROUP_TYPE)  " + Environment.NewLine +
               "         VALUES(:DAILY_WEEKLY_MONTHLY, :DESTINATION, :WEEKDAYS, :MONTHS, :SCH_TYPE, :INTERNET_STATE, :START_TIME, :STOP_TIME,:GROUP_TYPE);  " + Environment.NewLine +
               "      END  " + Environment.NewLine +
               "   " + Environment.NewLine +
               "        /* ENABLE BIT APP SCH */  " + Environment.NewLine +
               "     SELECT ENABLE_APP_SCH FROM GROUP_SETTINGS_TABLE WHERE GROUP_ID = :SOURCE INTO :ENABLE;  " + Environment.NewLine +
               "      UPDATE GROUP_SETTINGS_TABLE SET ENABLE_APP_SCH = :ENABLE WHERE GROUP_ID = :DESTINATION;  " + Environment.NewLine +
               "   " + Environment.NewLine +
               " END  " + Environment.NewLine +
               " IF (SETTING=4) THEN  " + Environment.NewLine +
               " BEGIN  " + Environment.NewLine +
               " /* PORTS SETTINGS */  " + Environment.NewLine +
               "      DELETE FROM GROUP_PORT_TABLE WHERE GROUP_ID = :DESTINATION;  " + Environment.NewLine +
               "      FOR SELECT PORT_NUMBER, FILTER_TYPE, PORT_TYPE  FROM GROUP_PORT_TABLE WHERE GROUP_ID = :SOURCE INTO :PORT_NUMBER, :FILTER_TYPE, :PORT_TYPE  " + Environment.NewLine +
               "      DO  " + Environment.NewLine +
               "      BEGIN  " + Environment.NewLine +
               "         INSERT INTO GROUP_PORT_TABLE(GROUP_ID, PORT_NUMBER, FILTER_TYPE, PORT_TYPE)VALUES(:DESTINATION, :PORT_NUMBER, :FILTER_TYPE, :PORT_TYPE);  " + Environment.NewLine +
               "      END  " + Environment.NewLine +
               " END  " + Environment.NewLine +
               " IF (SETTING=6) THEN  " + Environment.NewLine +
               " BEGIN  " + Environment.NewLine +
               " /*DOWNLOAD FILTER SETTINGS */  " + Environment.NewLine +
               "  FOR SELECT CATEGORY_ID,FILTER_STATUS FROM GROUP_CATEGORY_TABLE  " + Environment.NewLine +
               " WHERE GROUP_ID=:SOURCE INTO :CATEGORY_ID,:FILTER_STATUS  " + Environment.NewLine +
               " DO  " + Environment.NewLine +
               " BEGIN  " + Environment.NewLine +
               "   " + Environment.NewLine +
               "       SELECT COUNT(CATEGORY_ID) FROM GROUP_CATEGORY_TABLE WHERE CATEGORY_ID=:CATEGORY_ID AND GROUP_ID=:DESTINATION INTO :CATEGORY_COUNT;  " + Environment.NewLine +
               "        IF (CATEGORY_COUNT=0) THEN  " + Environment.NewLine +
               "        /*INSERT THE DETAILS*/  " + Environment.NewLine +
               "        BEGIN  " + Environment.NewLine +
               "         INSERT INTO GROUP_CATEGORY_TABLE (CATEGORY_ID,GROUP_ID,FILTER_STATUS)  " + Environment.NewLine +
               "         VALUES  " + Environment.NewLine +
               "         (:CATEGORY_ID,:DESTINATION,:FILTER_STATUS);  " + Environment.NewLine +
               "        END  " + Environment.NewLine +
               "        ELSE  " + Environment.NewLine +
               "        /*UPDATE THE DETAILS*/  " + Environment.NewLine +
               "        BEGIN  " + Environment.NewLine +
               "         UPDATE GROUP_CATEGORY_TABLE  SET FILTER_STATUS=:FILTER_STATUS WHERE CATEGORY_ID=:CATEGORY_ID AND GROUP_ID=:DESTINATION;  " + Environment.NewLine +
               "   " + Environment.NewLine +
               "        END  " + Environment.NewLine +
               "        END  " + Environment.NewLine +
               " END  " + Environment.NewLine +
               "   " + Environment.NewLine +
               " IF (SETTING=7) THEN  " + Environment.NewLine +
               " BEGIN  " + Environment.NewLine +
               "   /*SET BYEPASS APPLICATION SETTINGS*/  " + Environment.NewLine +
               "        DELETE FROM GROUP_BYPASS_EXE_TABLE  " + Environment.NewLine +
               "        WHERE  " + Environment.NewLine +
               "        (GROUP_ID = :DESTINATION);  " + Environment.NewLine +
               "   " + Environment.NewLine +
               "        FOR SELECT  EXE_NAME,EXE_DESC FROM GROUP_BYPASS_EXE_TABLE WHERE  " + Environment.NewLine +
               "        GROUP_ID=:SOURCE INTO :BYEPASS_EXE_NAME,:BYEPASS_EXE_DESC  " + Environment.NewLine +
               "        DO  " + Environment.NewLine +
               "        BEGIN  " + Environment.NewLine +
               "         SELECT COUNT(EXE_BYP_ID) FROM GROUP_BYPASS_EXE_TABLE  " + Environment.NewLine +
               "         WHERE GROUP_ID = :DESTINATION AND EXE_NAME = :BYEPASS_EXE_NAME  " + Environment.NewLine +
               "         INTO :EXECOUNT;  " + Environment.NewLine +
               "   " + Environment.NewLine +
               "       IF (EXECOUNT=0) THEN  " + Environment.NewLine +
               "       BEGIN  " + Environment.NewLine +
               "         INSERT INTO GROUP_BYPASS_EXE_TABLE (  " + Environment.NewLine +
               "         EXE_NAME,  " + Environment.NewLine +
               "         EXE_DESC,  " + Environment.NewLine +
               "         GROUP_ID )  " + Environment.NewLine +
               "         VALUES (  " + Environment.NewLine +
               "         :BYEPASS_EXE_NAME,  " + Environment.NewLine +
               "         :BYEPASS_EXE_DESC,  " + Environment.NewLine +
               "         :DESTINATION);  " + Environment.NewLine +
               "       END  " + Environment.NewLine +
               "       END  " + Environment.NewLine +
               " END  " + Environment.NewLine +
               "   " + Environment.NewLine +
               " RET_VAL = 1;  " + Environment.NewLine +
               " suspend;  " + Environment.NewLine +
               " END  " + Environment.NewLine +
               "END;";
    }

    /// <summary>
    /// Returns the text that redefines INTERNETSETTINGS_SET_CHILDS_BC(GROUP_ID, GROUP_TYPE), which
    /// turns on a group's own settings and clears the matching flag on its computers or users.
    /// </summary>
    public string INTERNETSETTINGS_SET_CHILDS_BC()
    {
        // This is an executable procedure with no RETURNS and no SUSPEND, so it is run with
        // EXECUTE PROCEDURE and hands nothing back. ALTER needs it to exist already, and the text
        // must be sent as one statement. It sets the group's ENABLE_GROUP_SETTINGS to 1, matching
        // GROUP_TABLE on GROUP_ID alone, and then clears the per-member flag of every member of
        // that group. GROUP_TYPE = 0 clears ENABLE_COMPUTER_SETTINGS on COMPUTER_TABLE; any other
        // value clears ENABLE_USER_SETTINGS on USER_TABLE, and that includes NULL, because an IF
        // whose condition is NULL takes the ELSE. An empty group, or a GROUP_ID with no rows, just
        // updates nothing and raises no error. Running it again leaves the same values, since it
        // only writes constants. Both updates belong to one statement, so an error in the member
        // update also undoes the group update.
        return
               " ALTER PROCEDURE INTERNETSETTINGS_SET_CHILDS_BC(  " + Environment.NewLine +
               "   GROUP_ID INTEGER,  " + Environment.NewLine +
               "   GROUP_TYPE INTEGER)  " + Environment.NewLine +
               " AS  " + Environment.NewLine +
               " BEGIN  " + Environment.NewLine +
               "       UPDATE GROUP_TABLE SET ENABLE_GROUP_SETTINGS=1  " + Environment.NewLine +
               "       WHERE GROUP_ID = :GROUP_ID;  " + Environment.NewLine +
               "       IF (GROUP_TYPE=0) THEN  " + Environment.NewLine +
               "       BEGIN  " + Environment.NewLine +
               "       /*PC MODE*/  " + Environment.NewLine +
               "        UPDATE COMPUTER_TABLE SET ENABLE_COMPUTER_SETTINGS=0  " + Environment.NewLine +
               "       WHERE GROUP_ID = :GROUP_ID;  " + Environment.NewLine +
               "       END  " + Environment.NewLine +
               "       ELSE  " + Environment.NewLine +
               "       BEGIN  " + Environment.NewLine +
               "       /*USER MODE*/  " + Environment.NewLine +
               "         UPDATE USER_TABLE SET ENABLE_USER_SETTINGS=0  " + Environment.NewLine +
               "       WHERE GROUP_ID = :GROUP_ID;  " + Environment.NewLine +
               "       END  " + Environment.NewLine +
               "        " + Environment.NewLine +
               " END;";
    }

    }
}
