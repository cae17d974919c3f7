/*
 * Builds, without running it, the text of an ALTER PROCEDURE script for CLIENT_GET_COUNT, a stored
 * procedure that returns one row (a single SUSPEND) with on- and off-line counts of computers and
 * users. The counts are scoped by OPERATOR_ID: when it is above zero, every query joins
 * OPERATOR_GROUP_TABLE so that only groups linked to that operator count; when it is zero or
 * negative, the counts cover all rows. SOLUTION then picks the feature column (EAP, EBC, EBR, EPM
 * for 0 to 3) that the joined COMPUTER_FEATURES or USER_FEATURES rows must have set to 1. With -1,
 * no feature filter applies, and any other value runs none of the count statements.
 */
namespace CalnoRa
{
    using System;

    public partial class clsUpgrade_4_1_0_1
    {
        /// <summary>
        /// The function which gives alter script for the procedure CLIENT_GET_COUNT
        /// </summary>
        public string CLIENT_GET_COUNT()
        {
            // Each verbatim line is joined with Environment.NewLine, so the script's line breaks
            // follow the host platform. Single quotes inside the text delimit the STR literals, so
            // any quote added to that SQL must be doubled. Without an operator, for SOLUTION 0 to
            // 2, MODE_OF_LICENCE decides the user counts: 0 needs only a flagged computer link,
            // and any other value also needs the matching USER_FEATURES flag. For SOLUTION 1,
            // USER_COUNT picks the user queries. Above 0, both flagged-computer users and users
            // without a COMPUTER_USER_TABLE row can count as offline. At 0, only unlinked users
            // count online.
            return @" ALTER PROCEDURE CLIENT_GET_COUNT(  " + Environment.NewLine +
@"   SOLUTION INTEGER,  " + Environment.NewLine +
@"   OPERATOR_ID INTEGER)  " + Environment.NewLine +
@" RETURNS(  " + Environment.NewLine +
@"   ON_COUNT_PC INTEGER,  " + Environment.NewLine +
@"   OFF_COUNT_PC INTEGER,  " + Environment.NewLine +
@"   ON_COUNT_USER INTEGER,  " + Environment.NewLine +
@"   OFF_COUNT_USER INTEGER)  " + Environment.NewLine +
@" AS  " + Environment.NewLine +
@" DECLARE VARIABLE LICENCE_MODE INTEGER;  " + Environment.NewLine +
@" DECLARE VARIABLE USER_COUNT INTEGER;  " + Environment.NewLine +
@" DECLARE VARIABLE STR VARCHAR(8000);  " + Environment.NewLine +
@" BEGIN  " + Environment.NewLine +
@"   /* PROCEDURE FOR GETTING CONNECTED AND NOT CONNECTED USERS AND CLIENTS*/  " + Environment.NewLine +
@"   " + Environment.NewLine +
@"  IF (OPERATOR_ID > 0) THEN  " + Environment.NewLine +
@"  /* OPERATOR CLIENT COUNT */  " + Environment.NewLine +
@"  BEGIN  " + Environment.NewLine +
@"  IF(SOLUTION=0) THEN  " + Environment.NewLine +
@"  BEGIN  " + Environment.NewLine +
@" /*AP*/  " + Environment.NewLine +
@"   /* USER MODE */  " + Environment.NewLine +
@"  SELECT  COUNT(DISTINCT UT.USER_ID) FROM USER_TABLE UT, OPERATOR_GROUP_TABLE O, COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF  " + Environment.NewLine +
@"  WHERE  UT.USER_ID=CUT.USER_ID AND CUT.COMPUTER_ID=CF.COMPUTER_ID  AND CF.EAP=1 AND UT.LOGIN_COUNT > 0 AND UT.GROUP_ID = O.GROUP_ID AND O.OPERATOR_ID = :OPERATOR_ID INTO :ON_COUNT_USER;  " + Environment.NewLine +
@"  SELECT COUNT(DISTINCT UT.USER_ID) FROM USER_TABLE UT, OPERATOR_GROUP_TABLE O, COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF  " + Environment.NewLine +
@"  WHERE  UT.USER_ID=CUT.USER_ID AND CUT.COMPUTER_ID=CF.COMPUTER_ID  AND CF.EAP=1 AND UT.LOGIN_COUNT = 0 AND UT.GROUP_ID = O.GROUP_ID AND O.OPERATOR_ID = :OPERATOR_ID INTO :OFF_COUNT_USER;  " + Environment.NewLine +
@"     /* PC MODE */  " + Environment.NewLine +
@"  SELECT COUNT(CT.COMPUTER_ID) FROM COMPUTER_TABLE CT, OPERATOR_GROUP_TABLE O,COMPUTER_FEATURES CF  " + Environment.NewLine +
@"  WHERE CT.COMPUTER_ID=CF.COMPUTER_ID AND CF.EAP=1 AND  CT.CONNECTION_STATUS = 1 AND CT.GROUP_ID = O.GROUP_ID AND O.OPERATOR_ID = :OPERATOR_ID INTO :ON_COUNT_PC;  " + Environment.NewLine +
@"  SELECT COUNT(CT.COMPUTER_ID) FROM COMPUTER_TABLE CT, OPERATOR_GROUP_TABLE O,COMPUTER_FEATURES CF  " + Environment.NewLine +
@"  WHERE CT.COMPUTER_ID=CF.COMPUTER_ID AND CF.EAP=1 AND  CT.CONNECTION_STATUS = 0 AND CT.GROUP_ID = O.GROUP_ID AND O.OPERATOR_ID = :OPERATOR_ID INTO :OFF_COUNT_PC;  " + Environment.NewLine +
@" END  " + Environment.NewLine +
@"   " + Environment.NewLine +
@" IF(SOLUTION=1) THEN  " + Environment.NewLine +
@" BEGIN  " + Environment.NewLine +
@" /*BC*/  " + Environment.NewLine +
@" STR='SELECT COUNT(USER_ID) FROM USER_TABLE WHERE USER_ID  " + Environment.NewLine +
@" IN  " + Environment.NewLine +
@" (SELECT CUT.USER_ID FROM COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF, USER_FEATURES UF  " + Environment.NewLine +
@" WHERE  " + Environment.NewLine +
@" UF.USER_ID=CUT.USER_ID  " + Environment.NewLine +
@" AND  " + Environment.NewLine +
@" CF.COMPUTER_ID=CUT.COMPUTER_ID  " + Environment.NewLine +
@" AND  " + Environment.NewLine +
@" CF.EBC=1  " + Environment.NewLine +
@" AND  " + Environment.NewLine +
@" UF.EBC=1  " + Environment.NewLine +
@" )';  " + Environment.NewLine +
@" EXECUTE STATEMENT(STR) INTO :USER_COUNT;  " + Environment.NewLine +
@"   " + Environment.NewLine +
@" SELECT MODE_OF_LICENCE FROM REGISTRATION_TABLE WHERE SOLUTION =:SOLUTION INTO :LICENCE_MODE;  " + Environment.NewLine +
@"   " + Environment.NewLine +
@"    /* USER MODE */  " + Environment.NewLine +
@"   " + Environment.NewLine +
@"  IF(USER_COUNT>0) THEN  " + Environment.NewLine +
@"  BEGIN  " + Environment.NewLine +
@"  SELECT  COUNT(DISTINCT UT.USER_ID) FROM USER_TABLE UT, OPERATOR_GROUP_TABLE O, COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF  " + Environment.NewLine +
@"  WHERE  UT.USER_ID=CUT.USER_ID AND CUT.COMPUTER_ID=CF.COMPUTER_ID  AND CF.EBC=1 AND UT.LOGIN_COUNT > 0 AND UT.GROUP_ID = O.GROUP_ID AND O.OPERATOR_ID = :OPERATOR_ID INTO :ON_COUNT_USER;  " + Environment.NewLine +
@"   " + Environment.NewLine +
@"   SELECT COUNT(DISTINCT UT.USER_ID)  " + Environment.NewLine +
@"   FROM USER_TABLE UT, OPERATOR_GROUP_TABLE O,COMPUTER_USER_TABLE CUT,  " + Environment.NewLine +
@"   COMPUTER_FEATURES CF ,USER_FEATURES UF  " + Environment.NewLine +
@"   WHERE (UT.USER_ID=CUT.USER_ID  " + Environment.NewLine +
@"   AND  " + Environment.NewLine +
@"   CUT.COMPUTER_ID=CF.COMPUTER_ID  " + Environment.NewLine +
@"   AND  " + Environment.NewLine +
@"   CF.EBC=1  " + Environment.NewLine +
@"   OR  " + Environment.NewLine +
@"   UT.USER_ID NOT IN  " + Environment.NewLine +
@"   (SELECT USER_ID FROM COMPUTER_USER_TABLE))  " + Environment.NewLine +
@"   AND  " + Environment.NewLine +
@"   UT.LOGIN_COUNT = 0 AND  " + Environment.NewLine +
@"   UT.USER_ID=UF.USER_ID AND  " + Environment.NewLine +
@"   UF.EBC=1  " + Environment.NewLine +
@"    AND  " + Environment.NewLine +
@"    UT.GROUP_ID = O.GROUP_ID  " + Environment.NewLine +
@"    AND O.OPERATOR_ID = :OPERATOR_ID  " + Environment.NewLine +
@"    INTO :OFF_COUNT_USER;  " + Environment.NewLine +
@"  END  " + Environment.NewLine +
@"  ELSE  " + Environment.NewLine +
@"  BEGIN  " + Environment.NewLine +
@"  STR='SELECT  COUNT(DISTINCT UT.USER_ID) FROM USER_TABLE UT, OPERATOR_GROUP_TABLE O, USER_FEATURES UF  " + Environment.NewLine +
@"  WHERE  UT.USER_ID=UF.USER_ID AND UF.EBC=1 AND UT.LOGIN_COUNT > 0 AND UT.GROUP_ID = O.GROUP_ID AND O.OPERATOR_ID = '|| :OPERATOR_ID  " + Environment.NewLine +
@"  ||' AND  " + Environment.NewLine +
@"  UT.USER_ID NOT IN  " + Environment.NewLine +
@"  (SELECT USER_ID FROM COMPUTER_USER_TABLE)' ;  " + Environment.NewLine +
@"  EXECUTE STATEMENT(STR) INTO :ON_COUNT_USER;  " + Environment.NewLine +
@"   " + Environment.NewLine +
@"  SELECT COUNT(DISTINCT UT.USER_ID) FROM USER_TABLE UT, OPERATOR_GROUP_TABLE O,USER_FEATURES UF  " + Environment.NewLine +
@"  WHERE   UT.LOGIN_COUNT = 0 AND UT.GROUP_ID = O.GROUP_ID AND O.OPERATOR_ID = :OPERATOR_ID  " + Environment.NewLine +
@"  AND  " + Environment.NewLine +
@" (UT.USER_ID =UF.USER_ID AND UF.EBC=1)  " + Environment.NewLine +
@"  AND  " + Environment.NewLine +
@"  UT.USER_ID NOT IN  " + Environment.NewLine +
@" (SELECT USER_ID FROM COMPUTER_USER_TABLE)  " + Environment.NewLine +
@"  INTO :OFF_COUNT_USER;  " + Environment.NewLine +
@"  END  " + Environment.NewLine +
@"     /* PC MODE */  " + Environment.NewLine +
@"  SELECT COUNT(CT.COMPUTER_ID) FROM COMPUTER_TABLE CT, OPERATOR_GROUP_TABLE O,COMPUTER_FEATURES CF  " + Environment.NewLine +
@"  WHERE CT.COMPUTER_ID=CF.COMPUTER_ID AND CF.EBC=1 AND  CT.CONNECTION_STATUS = 1 AND CT.GROUP_ID = O.GROUP_ID AND O.OPERATOR_ID = :OPERATOR_ID INTO :ON_COUNT_PC;  " + Environment.NewLine +
@"  SELECT COUNT(CT.COMPUTER_ID) FROM COMPUTER_TABLE CT, OPERATOR_GROUP_TABLE O,COMPUTER_FEATURES CF  " + Environment.NewLine +
@"  WHERE CT.COMPUTER_ID=CF.COMPUTER_ID AND CF.EBC=1 AND  CT.CONNECTION_STATUS = 0 AND CT.GROUP_ID = O.GROUP_ID AND O.OPERATOR_ID = :OPERATOR_ID INTO :OFF_COUNT_PC;  " + Environment.NewLine +
@"   " + Environment.NewLine +
@"   " + Environment.NewLine +
@" END  " + Environment.NewLine +
@"   " + Environment.NewLine +
@" IF(SOLUTION=2) THEN  " + Environment.NewLine +
@" BEGIN  " + Environment.NewLine +
@" /*BR*/  " + Environment.NewLine +
@"   /* USER MODE */  " + Environment.NewLine +
@"  SELECT  COUNT(DISTINCT UT.USER_ID) FROM USER_TABLE UT, OPERATOR_GROUP_TABLE O, COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF  " + Environment.NewLine +
@"  WHERE  UT.USER_ID=CUT.USER_ID AND CUT.COMPUTER_ID=CF.COMPUTER_ID  AND CF.EBR=1 AND UT.LOGIN_COUNT > 0 AND UT.GROUP_ID = O.GROUP_ID AND O.OPERATOR_ID = :OPERATOR_ID INTO :ON_COUNT_USER;  " + Environment.NewLine +
@"  SELECT COUNT(DISTINCT UT.USER_ID) FROM USER_TABLE UT, OPERATOR_GROUP_TABLE O, COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF  " + Environment.NewLine +
@"  WHERE  UT.USER_ID=CUT.USER_ID AND CUT.COMPUTER_ID=CF.COMPUTER_ID  AND CF.EBR=1 AND UT.LOGIN_COUNT = 0 AND UT.GROUP_ID = O.GROUP_ID AND O.OPERATOR_ID = :OPERATOR_ID INTO :OFF_COUNT_USER;  " + Environment.NewLine +
@"     /* PC MODE */  " + Environment.NewLine +
@"  SELECT COUNT(CT.COMPUTER_ID) FROM COMPUTER_TABLE CT, OPERATOR_GROUP_TABLE O,COMPUTER_FEATURES CF  " + Environment.NewLine +
@"  WHERE CT.COMPUTER_ID=CF.COMPUTER_ID AND CF.EBR=1 AND  CT.CONNECTION_STATUS = 1 AND CT.GROUP_ID = O.GROUP_ID AND O.OPERATOR_ID = :OPERATOR_ID INTO :ON_COUNT_PC;  " + Environment.NewLine +
@"  SELECT COUNT(CT.COMPUTER_ID) FROM COMPUTER_TABLE CT, OPERATOR_GROUP_TABLE O,COMPUTER_FEATURES CF  " + Environment.NewLine +
@"  WHERE CT.COMPUTER_ID=CF.COMPUTER_ID AND CF.EBR=1 AND  CT.CONNECTION_STATUS = 0 AND CT.GROUP_ID = O.GROUP_ID AND O.OPERATOR_ID = :OPERATOR_ID INTO :OFF_COUNT_PC;  " + Environment.NewLine +
@" END  " + Environment.NewLine +
@"   " + Environment.NewLine +
@" IF(SOLUTION=3) THEN  " + Environment.NewLine +
@" BEGIN  " + Environment.NewLine +
@" /*PM*/  " + Environment.NewLine +
@"    /* USER MODE */  " + Environment.NewLine +
@"  SELECT  COUNT(DISTINCT UT.USER_ID)  FROM USER_TABLE UT, OPERATOR_GROUP_TABLE O, COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF  " + Environment.NewLine +
@"  WHERE  UT.USER_ID=CUT.USER_ID AND CUT.COMPUTER_ID=CF.COMPUTER_ID  AND CF.EPM=1 AND UT.LOGIN_COUNT > 0 AND UT.GROUP_ID = O.GROUP_ID AND O.OPERATOR_ID = :OPERATOR_ID INTO :ON_COUNT_USER;  " + Environment.NewLine +
@"  SELECT COUNT(DISTINCT UT.USER_ID) FROM USER_TABLE UT, OPERATOR_GROUP_TABLE O, COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF  " + Environment.NewLine +
@"  WHERE  UT.USER_ID=CUT.USER_ID AND CUT.COMPUTER_ID=CF.COMPUTER_ID  AND CF.EPM=1 AND UT.LOGIN_COUNT = 0 AND UT.GROUP_ID = O.GROUP_ID AND O.OPERATOR_ID = :OPERATOR_ID INTO :OFF_COUNT_USER;  " + Environment.NewLine +
@"     /* PC MODE */  " + Environment.NewLine +
@"  SELECT COUNT(CT.COMPUTER_ID) FROM COMPUTER_TABLE CT, OPERATOR_GROUP_TABLE O,COMPUTER_FEATURES CF  " + Environment.NewLine +
@"  WHERE CT.COMPUTER_ID=CF.COMPUTER_ID AND CF.EPM=1 AND  CT.CONNECTION_STATUS = 1 AND CT.GROUP_ID = O.GROUP_ID AND O.OPERATOR_ID = :OPERATOR_ID INTO :ON_COUNT_PC;  " + Environment.NewLine +
@"  SELECT COUNT(CT.COMPUTER_ID) FROM COMPUTER_TABLE CT, OPERATOR_GROUP_TABLE O,COMPUTER_FEATURES CF  " + Environment.NewLine +
@"  WHERE CT.COMPUTER_ID=CF.COMPUTER_ID AND CF.EPM=1 AND  CT.CONNECTION_STATUS = 0 AND CT.GROUP_ID = O.GROUP_ID AND O.OPERATOR_ID = :OPERATOR_ID INTO :OFF_COUNT_PC;  " + Environment.NewLine +
@" END  " + Environment.NewLine +
@"   " + Environment.NewLine +
@" IF(SOLUTION=-1) THEN  " + Environment.NewLine +
@" BEGIN  " + Environment.NewLine +
@" /*CW*/  " + Environment.NewLine +
@"    /* USER MODE */  " + Environment.NewLine +
@"   SELECT  COUNT(DISTINCT U.USER_ID) FROM USER_TABLE U, OPERATOR_GROUP_TABLE O WHERE U.LOGIN_COUNT > 0 AND U.GROUP_ID = O.GROUP_ID AND O.OPERATOR_ID = :OPERATOR_ID INTO :ON_COUNT_USER;  " + Environment.NewLine +
@"   SELECT COUNT(DISTINCT U.USER_ID) FROM USER_TABLE U, OPERATOR_GROUP_TABLE O WHERE U.LOGIN_COUNT = 0 AND U.GROUP_ID = O.GROUP_ID AND O.OPERATOR_ID = :OPERATOR_ID INTO :OFF_COUNT_USER;  " + Environment.NewLine +
@"     /* PC MODE */  " + Environment.NewLine +
@"   SELECT COUNT(C.COMPUTER_ID) FROM COMPUTER_TABLE C, OPERATOR_GROUP_TABLE O WHERE C.CONNECTION_STATUS = 1 AND C.GROUP_ID = O.GROUP_ID AND O.OPERATOR_ID = :OPERATOR_ID INTO :ON_COUNT_PC;  " + Environment.NewLine +
@"   SELECT COUNT(C.COMPUTER_ID) FROM COMPUTER_TABLE C, OPERATOR_GROUP_TABLE O WHERE C.CONNECTION_STATUS = 0 AND C.GROUP_ID = O.GROUP_ID AND O.OPERATOR_ID = :OPERATOR_ID INTO :OFF_COUNT_PC;  " + Environment.NewLine +
@" END  " + Environment.NewLine +
@"   " + Environment.NewLine +
@" END  " + Environment.NewLine +
@"   " + Environment.NewLine +
@"  ELSE  " + Environment.NewLine +
@"   " + Environment.NewLine +
@"   " + Environment.NewLine +
@"   " + Environment.NewLine +
@"   " + Environment.NewLine +
@"   " + Environment.NewLine +
@" /* NORMAL COUNT */  " + Environment.NewLine +
@"  BEGIN  " + Environment.NewLine +
@"  IF(SOLUTION=0) THEN  " + Environment.NewLine +
@"   BEGIN  " + Environment.NewLine +
@"   /*AP*/  " + Environment.NewLine +
@"   SELECT MODE_OF_LICENCE FROM REGISTRATION_TABLE WHERE SOLUTION =:SOLUTION INTO :LICENCE_MODE;  " + Environment.NewLine +
@"   IF (LICENCE_MODE=0) THEN  " + Environment.NewLine +
@"   BEGIN  " + Environment.NewLine +
@"   /*COMPUTER*/  " + Environment.NewLine +
@"    /* USER MODE */  " + Environment.NewLine +
@"     SELECT COUNT(DISTINCT UT.USER_ID) FROM USER_TABLE UT, COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF  " + Environment.NewLine +
@"     WHERE UT.USER_ID=CUT.USER_ID  AND UT.LOGIN_COUNT > 0 AND  CUT.COMPUTER_ID=CF.COMPUTER_ID  AND CF.EAP=1  " + Environment.NewLine +
@"     INTO :ON_COUNT_USER;  " + Environment.NewLine +
@"   " + Environment.NewLine +
@"     SELECT COUNT(DISTINCT UT.USER_ID) FROM USER_TABLE UT, COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF  " + Environment.NewLine +
@"     WHERE UT.USER_ID=CUT.USER_ID  AND UT.LOGIN_COUNT = 0  AND CUT.COMPUTER_ID=CF.COMPUTER_ID  AND CF.EAP=1  " + Environment.NewLine +
@"     INTO  :OFF_COUNT_USER;  " + Environment.NewLine +
@"      /* PC MODE */  " + Environment.NewLine +
@"     SELECT COUNT(CT.COMPUTER_ID) FROM COMPUTER_TABLE CT ,COMPUTER_FEATURES CF  " + Environment.NewLine +
@"     WHERE CT.COMPUTER_ID=CF.COMPUTER_ID AND CF.EAP=1 AND CT.CONNECTION_STATUS = 1 INTO :ON_COUNT_PC;  " + Environment.NewLine +
@"   " + Environment.NewLine +
@"     SELECT COUNT(CT.COMPUTER_ID) FROM COMPUTER_TABLE CT ,COMPUTER_FEATURES CF  " + Environment.NewLine +
@"     WHERE CT.COMPUTER_ID=CF.COMPUTER_ID AND CF.EAP=1 AND CT.CONNECTION_STATUS = 0 INTO :OFF_COUNT_PC;  " + Environment.NewLine +
@"   " + Environment.NewLine +
@"   END  " + Environment.NewLine +
@"   ELSE  " + Environment.NewLine +
@"   BEGIN  " + Environment.NewLine +
@"    /*TERMINAL*/  " + Environment.NewLine +
@"     /* USER MODE */  " + Environment.NewLine +
@"     SELECT COUNT(UT.USER_ID) FROM USER_TABLE UT, COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF,USER_FEATURES UF  " + Environment.NewLine +
@"     WHERE UT.USER_ID=CUT.USER_ID  AND UT.LOGIN_COUNT > 0 AND  CUT.COMPUTER_ID=CF.COMPUTER_ID  AND CF.EAP=1 AND   UF.EAP=1  " + Environment.NewLine +
@"        AND  " + Environment.NewLine +
@"        UF.USER_ID=UT.USER_ID  " + Environment.NewLine +
@"        AND  " + Environment.NewLine +
@"        UF.USER_ID=CUT.USER_ID INTO :ON_COUNT_USER;  " + Environment.NewLine +
@"   " + Environment.NewLine +
@"     SELECT COUNT(UT.USER_ID) FROM USER_TABLE UT, COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF,USER_FEATURES UF  " + Environment.NewLine +
@"     WHERE UT.USER_ID=CUT.USER_ID  AND UT.LOGIN_COUNT = 0  AND CUT.COMPUTER_ID=CF.COMPUTER_ID  AND CF.EAP=1 AND   UF.EAP=1  " + Environment.NewLine +
@"        AND  " + Environment.NewLine +
@"        UF.USER_ID=UT.USER_ID  " + Environment.NewLine +
@"        AND  " + Environment.NewLine +
@"        UF.USER_ID=CUT.USER_ID INTO  :OFF_COUNT_USER;  " + Environment.NewLine +
@"      /* PC MODE */  " + Environment.NewLine +
@"     SELECT COUNT(CT.COMPUTER_ID) FROM COMPUTER_TABLE CT ,COMPUTER_FEATURES CF  " + Environment.NewLine +
@"     WHERE CT.COMPUTER_ID=CF.COMPUTER_ID AND CF.EAP=1 AND CT.CONNECTION_STATUS = 1 INTO :ON_COUNT_PC;  " + Environment.NewLine +
@"   " + Environment.NewLine +
@"     SELECT COUNT(CT.COMPUTER_ID) FROM COMPUTER_TABLE CT ,COMPUTER_FEATURES CF  " + Environment.NewLine +
@"     WHERE CT.COMPUTER_ID=CF.COMPUTER_ID AND CF.EAP=1 AND CT.CONNECTION_STATUS = 0 INTO :OFF_COUNT_PC;  " + Environment.NewLine +
@"   " + Environment.NewLine +
@"   END  " + Environment.NewLine +
@"   " + Environment.NewLine +
@"  END  " + Environment.NewLine +
@"   " + Environment.NewLine +
@"  IF(SOLUTION=1) THEN  " + Environment.NewLine +
@"  BEGIN  " + Environment.NewLine +
@"  /*BC*/  " + Environment.NewLine +
@"   STR='SELECT COUNT(USER_ID) FROM USER_TABLE WHERE USER_ID  " + Environment.NewLine +
@"   IN  " + Environment.NewLine +
@"   (SELECT CUT.USER_ID FROM COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF, USER_FEATURES UF  " + Environment.NewLine +
@"   WHERE  " + Environment.NewLine +
@"   UF.USER_ID=CUT.USER_ID  " + Environment.NewLine +
@"   AND  " + Environment.NewLine +
@"   CF.COMPUTER_ID=CUT.COMPUTER_ID  " + Environment.NewLine +
@"   AND  " + Environment.NewLine +
@"   CF.EBC=1  " + Environment.NewLine +
@"   AND  " + Environment.NewLine +
@"   UF.EBC=1  " + Environment.NewLine +
@"   )';  " + Environment.NewLine +
@"   EXECUTE STATEMENT(STR) INTO :USER_COUNT;  " + Environment.NewLine +
@"   SELECT MODE_OF_LICENCE FROM REGISTRATION_TABLE WHERE SOLUTION =:SOLUTION INTO :LICENCE_MODE;  " + Environment.NewLine +
@"   IF (LICENCE_MODE=0) THEN  " + Environment.NewLine +
@"   BEGIN  " + Environment.NewLine +
@"   /*COMPUTER*/  " + Environment.NewLine +
@"      /* USER MODE */  " + Environment.NewLine +
@"   " + Environment.NewLine +
@"    IF(USER_COUNT>0) THEN  " + Environment.NewLine +
@"     BEGIN  " + Environment.NewLine +
@"     SELECT COUNT(DISTINCT UT.USER_ID) FROM USER_TABLE UT, COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF  " + Environment.NewLine +
@"    WHERE UT.USER_ID=CUT.USER_ID  AND UT.LOGIN_COUNT > 0  AND  CUT.COMPUTER_ID=CF.COMPUTER_ID  AND CF.EBC=1  " + Environment.NewLine +
@"    INTO :ON_COUNT_USER;  " + Environment.NewLine +
@"   " + Environment.NewLine +
@"    SELECT COUNT(DISTINCT UT.USER_ID) FROM USER_TABLE UT, COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF ,USER_FEATURES UF  " + Environment.NewLine +
@"    WHERE (UT.USER_ID=CUT.USER_ID  " + Environment.NewLine +
@"    AND  " + Environment.NewLine +
@"    CUT.COMPUTER_ID=CF.COMPUTER_ID  " + Environment.NewLine +
@"    AND  " + Environment.NewLine +
@"    CF.EBC=1  " + Environment.NewLine +
@"    OR  " + Environment.NewLine +
@"    UT.USER_ID NOT IN  " + Environment.NewLine +
@"    (SELECT USER_ID FROM COMPUTER_USER_TABLE))  " + Environment.NewLine +
@"    AND  " + Environment.NewLine +
@"    UT.LOGIN_COUNT = 0 AND  " + Environment.NewLine +
@"    UT.USER_ID=UF.USER_ID AND  " + Environment.NewLine +
@"    UF.EBC=1  " + Environment.NewLine +
@"    INTO  :OFF_COUNT_USER;  " + Environment.NewLine +
@"    END  " + Environment.NewLine +
@"    ELSE  " + Environment.NewLine +
@"    BEGIN  " + Environment.NewLine +
@"     SELECT COUNT(DISTINCT UT.USER_ID) FROM USER_TABLE UT,USER_FEATURES UF  " + Environment.NewLine +
@"     WHERE UT.USER_ID=UF.USER_ID  AND UT.LOGIN_COUNT > 0 AND UF.EBC=1  " + Environment.NewLine +
@"      AND  " + Environment.NewLine +
@"      UT.USER_ID NOT IN  " + Environment.NewLine +
@"    (SELECT USER_ID FROM COMPUTER_USER_TABLE)  " + Environment.NewLine +
@"     INTO :ON_COUNT_USER;  " + Environment.NewLine +
@"   " + Environment.NewLine +
@"    SELECT COUNT(DISTINCT UT.USER_ID) FROM USER_TABLE UT,USER_FEATURES UF  " + Environment.NewLine +
@"     WHERE  UT.LOGIN_COUNT = 0  " + Environment.NewLine +
@"     AND  " + Environment.NewLine +
@"     UT.USER_ID=UF.USER_ID AND UF.EBC=1  " + Environment.NewLine +
@"     AND  " + Environment.NewLine +
@"     UT.USER_ID NOT IN  " + Environment.NewLine +
@"    (SELECT USER_ID FROM COMPUTER_USER_TABLE)  " + Environment.NewLine +
@"     INTO  :OFF_COUNT_USER;  " + Environment.NewLine +
@"    END  " + Environment.NewLine +
@"      /* PC MODE */  " + Environment.NewLine +
@"    SELECT COUNT(CT.COMPUTER_ID) FROM COMPUTER_TABLE CT ,COMPUTER_FEATURES CF  " + Environment.NewLine +
@"    WHERE CT.COMPUTER_ID=CF.COMPUTER_ID AND CF.EBC=1 AND CT.CONNECTION_STATUS = 1 INTO :ON_COUNT_PC;  " + Environment.NewLine +
@"    SELECT COUNT(CT.COMPUTER_ID) FROM COMPUTER_TABLE CT ,COMPUTER_FEATURES CF  " + Environment.NewLine +
@"    WHERE CT.COMPUTER_ID=CF.COMPUTER_ID AND CF.EBC=1 AND CT.CONNECTION_STATUS = 0 INTO :OFF_COUNT_PC;  " + Environment.NewLine +
@"   END  " + Environment.NewLine +
@"   ELSE  " + Environment.NewLine +
@"   BEGIN  " + Environment.NewLine +
@"    /*TERMINAL*/  " + Environment.NewLine +
@"       /* USER MODE */  " + Environment.NewLine +
@"    SELECT COUNT(UT.USER_ID) FROM USER_TABLE UT, COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF ,USER_FEATURES UF  " + Environment.NewLine +
@"    WHERE UT.USER_ID=CUT.USER_ID  AND UT.LOGIN_COUNT > 0 AND  CUT.COMPUTER_ID=CF.COMPUTER_ID  AND CF.EBC=1 AND   UF.EBC=1  " + Environment.NewLine +
@"        AND  " + Environment.NewLine +
@"        UF.USER_ID=UT.USER_ID  " + Environment.NewLine +
@"        AND  " + Environment.NewLine +
@"        UF.USER_ID=CUT.USER_ID INTO :ON_COUNT_USER;  " + Environment.NewLine +
@"     IF(USER_COUNT>0) THEN  " + Environment.NewLine +
@"     BEGIN  " + Environment.NewLine +
@"       SELECT COUNT(DISTINCT UT.USER_ID) FROM USER_TABLE UT, COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF ,USER_FEATURES UF  " + Environment.NewLine +
@"       WHERE (UT.USER_ID=CUT.USER_ID AND CUT.COMPUTER_ID=CF.COMPUTER_ID  AND CF.EBC=1  " + Environment.NewLine +
@"       OR  " + Environment.NewLine +
@"      UT.USER_ID NOT IN (SELECT USER_ID FROM COMPUTER_USER_TABLE))  AND UT.LOGIN_COUNT = 0  AND   UF.EBC=1  " + Environment.NewLine +
@"       AND  " + Environment.NewLine +
@"       UF.USER_ID=UT.USER_ID  " + Environment.NewLine +
@"       INTO  :OFF_COUNT_USER;  " + Environment.NewLine +
@"     END  " + Environment.NewLine +
@"     ELSE  " + Environment.NewLine +
@"     BEGIN  " + Environment.NewLine +
@"     SELECT COUNT(UT.USER_ID) FROM USER_TABLE UT,USER_FEATURES UF  " + Environment.NewLine +
@"       WHERE  " + Environment.NewLine +
@"      (UT.USER_ID=UF.USER_ID AND UF.EBC=1)  AND UT.LOGIN_COUNT = 0  AND  UF.EBC=1  " + Environment.NewLine +
@"       AND  " + Environment.NewLine +
@"       UF.USER_ID=UT.USER_ID  " + Environment.NewLine +
@"       INTO  :OFF_COUNT_USER;  " + Environment.NewLine +
@"     END  " + Environment.NewLine +
@"   " + Environment.NewLine +
@"      /* PC MODE */  " + Environment.NewLine +
@"    SELECT COUNT(CT.COMPUTER_ID) FROM COMPUTER_TABLE CT ,COMPUTER_FEATURES CF  " + Environment.NewLine +
@"    WHERE CT.COMPUTER_ID=CF.COMPUTER_ID AND CF.EBC=1 AND CT.CONNECTION_STATUS = 1 INTO :ON_COUNT_PC;  " + Environment.NewLine +
@"    SELECT COUNT(CT.COMPUTER_ID) FROM COMPUTER_TABLE CT ,COMPUTER_FEATURES CF  " + Environment.NewLine +
@"    WHERE CT.COMPUTER_ID=CF.COMPUTER_ID AND CF.EBC=1 AND CT.CONNECTION_STATUS = 0 INTO :OFF_COUNT_PC;  " + Environment.NewLine +
@"   END  " + Environment.NewLine +
@"  END  " + Environment.NewLine +
@"  IF(SOLUTION=2) THEN  " + Environment.NewLine +
@"  BEGIN  " + Environment.NewLine +
@"  /*BR*/  " + Environment.NewLine +
@"    SELECT MODE_OF_LICENCE FROM REGISTRATION_TABLE WHERE SOLUTION =:SOLUTION INTO :LICENCE_MODE;  " + Environment.NewLine +
@"   IF (LICENCE_MODE=0) THEN  " + Environment.NewLine +
@"   BEGIN  " + Environment.NewLine +
@"   /*COMPUTER*/  " + Environment.NewLine +
@"     /* USER MODE */  " + Environment.NewLine +
@"    SELECT COUNT(DISTINCT UT.USER_ID) FROM USER_TABLE UT, COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF  " + Environment.NewLine +
@"    WHERE UT.USER_ID=CUT.USER_ID  AND UT.LOGIN_COUNT > 0 AND  CUT.COMPUTER_ID=CF.COMPUTER_ID  AND CF.EBR=1 INTO :ON_COUNT_USER;  " + Environment.NewLine +
@"    SELECT COUNT(DISTINCT UT.USER_ID) FROM USER_TABLE UT, COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF  " + Environment.NewLine +
@"    WHERE UT.USER_ID=CUT.USER_ID  AND UT.LOGIN_COUNT = 0  AND CUT.COMPUTER_ID=CF.COMPUTER_ID  AND CF.EBR=1 INTO  :OFF_COUNT_USER;  " + Environment.NewLine +
@"      /* PC MODE */  " + Environment.NewLine +
@"    SELECT COUNT(CT.COMPUTER_ID) FROM COMPUTER_TABLE CT ,COMPUTER_FEATURES CF  " + Environment.NewLine +
@"    WHERE CT.COMPUTER_ID=CF.COMPUTER_ID AND CF.EBR=1 AND CT.CONNECTION_STATUS = 1 INTO :ON_COUNT_PC;  " + Environment.NewLine +
@"    SELECT COUNT(CT.COMPUTER_ID) FROM COMPUTER_TABLE CT ,COMPUTER_FEATURES CF  " + Environment.NewLine +
@"    WHERE CT.COMPUTER_ID=CF.COMPUTER_ID AND CF.EBR=1 AND CT.CONNECTION_STATUS = 0 INTO :OFF_COUNT_PC;  " + Environment.NewLine +
@"   END  " + Environment.NewLine +
@"   ELSE  " + Environment.NewLine +
@"   BEGIN  " + Environment.NewLine +
@"    /*TERMINAL*/  " + Environment.NewLine +
@"      /* USER MODE */  " + Environment.NewLine +
@"    SELECT COUNT( UT.USER_ID) FROM USER_TABLE UT, COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF ,USER_FEATURES UF  " + Environment.NewLine +
@"    WHERE UT.USER_ID=CUT.USER_ID  AND UT.LOGIN_COUNT > 0 AND  CUT.COMPUTER_ID=CF.COMPUTER_ID  AND CF.EBR=1 AND  " + Environment.NewLine +
@"        UF.EBR=1  " + Environment.NewLine +
@"        AND  " + Environment.NewLine +
@"        UF.USER_ID=UT.USER_ID  " + Environment.NewLine +
@"        AND  " + Environment.NewLine +
@"        UF.USER_ID=CUT.USER_ID INTO :ON_COUNT_USER;  " + Environment.NewLine +
@"    SELECT COUNT(UT.USER_ID) FROM USER_TABLE UT, COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF ,USER_FEATURES UF  " + Environment.NewLine +
@"    WHERE UT.USER_ID=CUT.USER_ID  AND UT.LOGIN_COUNT = 0  AND CUT.COMPUTER_ID=CF.COMPUTER_ID  AND CF.EBR=1 AND  " + Environment.NewLine +
@"        UF.EBR=1  " + Environment.NewLine +
@"        AND  " + Environment.NewLine +
@"        UF.USER_ID=UT.USER_ID  " + Environment.NewLine +
@"        AND  " + Environment.NewLine +
@"        UF.USER_ID=CUT.USER_ID INTO  :OFF_COUNT_USER;  " + Environment.NewLine +
@"      /* PC MODE */  " + Environment.NewLine +
@"    SELECT COUNT(CT.COMPUTER_ID) FROM COMPUTER_TABLE CT ,COMPUTER_FEATURES CF  " + Environment.NewLine +
@"    WHERE CT.COMPUTER_ID=CF.COMPUTER_ID AND CF.EBR=1 AND CT.CONNECTION_STATUS = 1 INTO :ON_COUNT_PC;  " + Environment.NewLine +
@"    SELECT COUNT(CT.COMPUTER_ID) FROM COMPUTER_TABLE CT ,COMPUTER_FEATURES CF  " + Environment.NewLine +
@"    WHERE CT.COMPUTER_ID=CF.COMPUTER_ID AND CF.EBR=1 AND CT.CONNECTION_STATUS = 0 INTO :OFF_COUNT_PC;  " + Environment.NewLine +
@"   END  " + Environment.NewLine +
@"   END  " + Environment.NewLine +
@"  IF(SOLUTION=3) THEN  " + Environment.NewLine +
@"  BEGIN  " + Environment.NewLine +
@"  /*PM*/  " + Environment.NewLine +
@"     /* USER MODE */  " + Environment.NewLine +
@"    SELECT COUNT(DISTINCT UT.USER_ID) FROM USER_TABLE UT, COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF  " + Environment.NewLine +
@"    WHERE UT.USER_ID=CUT.USER_ID  AND UT.LOGIN_COUNT > 0 AND  CUT.COMPUTER_ID=CF.COMPUTER_ID  AND CF.EPM=1 INTO :ON_COUNT_USER;  " + Environment.NewLine +
@"    SELECT COUNT(DISTINCT UT.USER_ID) FROM USER_TABLE UT, COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF  " + Environment.NewLine +
@"    WHERE UT.USER_ID=CUT.USER_ID  AND UT.LOGIN_COUNT = 0  AND CUT.COMPUTER_ID=CF.COMPUTER_ID  AND CF.EPM=1 INTO  :OFF_COUNT_USER;  " + Environment.NewLine +
@"      /* PC MODE */  " + Environment.NewLine +
@"    SELECT COUNT(CT.COMPUTER_ID) FROM COMPUTER_TABLE CT ,COMPUTER_FEATURES CF  " + Environment.NewLine +
@"    WHERE CT.COMPUTER_ID=CF.COMPUTER_ID AND CF.EPM=1 AND CT.CONNECTION_STATUS = 1 INTO :ON_COUNT_PC;  " + Environment.NewLine +
@"    SELECT COUNT(CT.COMPUTER_ID) FROM COMPUTER_TABLE CT ,COMPUTER_FEATURES CF  " + Environment.NewLine +
@"    WHERE CT.COMPUTER_ID=CF.COMPUTER_ID AND CF.EPM=1 AND CT.CONNECTION_STATUS = 0 INTO :OFF_COUNT_PC;  " + Environment.NewLine +
@"  END  " + Environment.NewLine +
@" IF(SOLUTION=-1) THEN  " + Environment.NewLine +
@" BEGIN  " + Environment.NewLine +
@" /*CW*/  " + Environment.NewLine +
@"    /* USER MODE */  " + Environment.NewLine +
@"    SELECT COUNT(U.USER_ID) FROM USER_TABLE U WHERE U.LOGIN_COUNT > 0   INTO :ON_COUNT_USER;  " + Environment.NewLine +
@"    SELECT COUNT(U.USER_ID) FROM USER_TABLE U WHERE U.LOGIN_COUNT = 0 INTO :OFF_COUNT_USER;  " + Environment.NewLine +
@"      /* PC MODE */  " + Environment.NewLine +
@"    SELECT COUNT(COMPUTER_ID) FROM COMPUTER_TABLE WHERE CONNECTION_STATUS = 1 INTO :ON_COUNT_PC;  " + Environment.NewLine +
@"    SELECT COUNT(COMPUTER_ID) FROM COMPUTER_TABLE WHERE CONNECTION_STATUS = 0 INTO :OFF_COUNT_PC;  " + Environment.NewLine +
@" END  " + Environment.NewLine +
@"  END  " + Environment.NewLine +
@"   SUSPEND;  " + Environment.NewLine +
@"END;" ;
        }
    }
}
