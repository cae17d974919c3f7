/*
 * Builds the Firebird PSQL text that redefines the stored procedure USERS_GET_ALL, which returns
 * one row per user of a group. The procedure branches first on SORTED (1 orders by
 * UPPER(USER_NAME), any other value by USER_ID) and then on SOLUTION. Each SOLUTION value has its
 * own IF block: 0, 1, 2, 3 or -1. Except for -1, each block reads MODE_OF_LICENCE from
 * REGISTRATION_TABLE. A mode of 0 joins users to computers filtered by a per-solution flag, and
 * any other mode also joins USER_FEATURES. For each user row, up to 10 logged-in computer names
 * and IP addresses are comma-joined before SUSPEND emits the row.
 */
using System;




using FirebirdSql.Data.FirebirdClient;

namespace CalnoRa
{
  public  partial class clsUpgrade_4_2_0_0
  {
    

     
/// <summary>
/// Takes no arguments, reads no instance state and builds a new string on every call, so repeated
/// calls return equal text. Because the text begins with ALTER PROCEDURE, the database rejects it
/// unless USER_GET_ALL's target procedure USERS_GET_ALL already exists there. Its body also names
/// VUSER_COUNT_BC and USERS_GET_IMPORTED_BC, so those objects must exist when the statement runs.
/// The whole procedure, including its closing "END;", is one statement and has to be run as a
/// single command.
/// </summary>
public    string USERS_GET_ALL()
            {
             return  " ALTER PROCEDURE USERS_GET_ALL(  " +Environment.NewLine + 
"   GROUP_ID INTEGER,  " + Environment.NewLine + 
"   SORTED SMALLINT,  " + Environment.NewLine + 
"   SOLUTION SMALLINT)  " + Environment.NewLine + 
" RETURNS(  " + Environment.NewLine + 
"   USER_ID INTEGER,  " + Environment.NewLine + 
"   USER_NAME VARCHAR(63) CHARACTER SET NONE,  " + Environment.NewLine + 
"   USER_KEY VARCHAR(50) CHARACTER SET NONE,  " + Environment.NewLine + 
"   COMPUTER_NAMES VARCHAR(500) CHARACTER SET NONE,  " + Environment.NewLine + 
"   GROUPNAME VARCHAR(100) CHARACTER SET NONE,  " + Environment.NewLine + 
"   IPADDRESSES VARCHAR(500) CHARACTER SET NONE,  " + Environment.NewLine + 
"   LOGIN_COUNT INTEGER,  " + Environment.NewLine + 
"   LOGIN_DESCRIPTION VARCHAR(100) CHARACTER SET NONE)  " + Environment.NewLine + 
" AS  " + Environment.NewLine + 
" DECLARE VARIABLE COMPUTER_NAME VARCHAR(63);  " + Environment.NewLine + 
"  DECLARE VARIABLE IP_ADDRESS VARCHAR(20);  " + Environment.NewLine + 
"  DECLARE VARIABLE LICENCE_MODE  INTEGER;  " + Environment.NewLine + 
"  DECLARE VARIABLE USER_COUNT INTEGER;  " + Environment.NewLine + 
"  DECLARE VARIABLE STR VARCHAR(30000);  " + Environment.NewLine + 
"  DECLARE VARIABLE TEMP_USER_COUNT INTEGER;  " + Environment.NewLine + 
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
"   " + Environment.NewLine + 
" SELECT COUNT(UT.USER_ID) FROM USER_TABLE UT,VUSER_COUNT_BC  VC  " + Environment.NewLine + 
" WHERE  " + Environment.NewLine + 
" UT.USER_ID=VC.USER_ID INTO :USER_COUNT;  " + Environment.NewLine + 
" TEMP_USER_COUNT=0;  " + Environment.NewLine + 
" SELECT COUNT(UT.USER_ID) FROM USER_TABLE UT  " + Environment.NewLine + 
" LEFT OUTER JOIN  " + Environment.NewLine + 
" COMPUTER_USER_TABLE CUT  " + Environment.NewLine + 
" ON (UT.USER_ID = CUT.USER_ID)  " + Environment.NewLine + 
" WHERE CUT.USER_ID IS NULL AND UT.GROUP_ID=:GROUP_ID INTO :TEMP_USER_COUNT;  " + Environment.NewLine + 
"   " + Environment.NewLine + 
"  SELECT MODE_OF_LICENCE FROM REGISTRATION_TABLE WHERE SOLUTION =:SOLUTION INTO :LICENCE_MODE;  " + Environment.NewLine + 
"  IF (LICENCE_MODE=0) THEN  " + Environment.NewLine + 
"  BEGIN  " + Environment.NewLine + 
"  /*COMPUTER*/  " + Environment.NewLine + 
"  IF(USER_COUNT>0) THEN  " + Environment.NewLine + 
"  BEGIN  " + Environment.NewLine + 
"  IF (TEMP_USER_COUNT>0) THEN  " + Environment.NewLine + 
"   BEGIN  " + Environment.NewLine + 
"     FOR  SELECT USER_ID,USER_NAME,  " + Environment.NewLine + 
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
"         SELECT DISTINCT UT.USER_ID,USER_NAME,USER_KEY,  " + Environment.NewLine + 
"         GROUPNAME,  " + Environment.NewLine + 
"         LOGIN_COUNT,LOGIN_DESCRIPTION FROM USERS_GET_IMPORTED_BC (:GROUP_ID) UT,USER_FEATURES UF  " + Environment.NewLine + 
"         WHERE UT.USER_ID=UF.USER_ID AND UF.EBC=1  " + Environment.NewLine + 
"       /*  SELECT DISTINCT UT.USER_ID,USER_NAME,USER_KEY,  " + Environment.NewLine + 
"         (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID = :GROUP_ID AND GROUP_TYPE=1),  " + Environment.NewLine + 
"         LOGIN_COUNT,LOGIN_DESCRIPTION  " + Environment.NewLine + 
"         FROM USER_TABLE UT,USER_FEATURES UF WHERE  " + Environment.NewLine + 
"         UT.USER_ID NOT IN  " + Environment.NewLine + 
"         (SELECT USER_ID FROM COMPUTER_USER_TABLE)  " + Environment.NewLine + 
"         AND  " + Environment.NewLine + 
"         UT.GROUP_ID = :GROUP_ID  " + Environment.NewLine + 
"         AND UT.USER_ID=UF.USER_ID  " + Environment.NewLine + 
"         AND  " + Environment.NewLine + 
"         UF.EBC=1*/  " + Environment.NewLine + 
"         )  " + Environment.NewLine + 
"         ORDER BY UPPER(USER_NAME)  " + Environment.NewLine + 
"   " + Environment.NewLine + 
"   " + Environment.NewLine + 
"   " + Environment.NewLine + 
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
"   END  " + Environment.NewLine + 
"   ELSE  " + Environment.NewLine + 
"   BEGIN  " + Environment.NewLine + 
"  FOR   SELECT  DISTINCT  UT.USER_ID, UT.USER_NAME,  " + Environment.NewLine + 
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
"         ORDER BY UPPER(USER_NAME)  " + Environment.NewLine + 
"         INTO :USER_ID,  " + Environment.NewLine + 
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
"   END  " + Environment.NewLine + 
"   " + Environment.NewLine + 
"   " + Environment.NewLine + 
"  END  " + Environment.NewLine + 
"  ELSE  " + Environment.NewLine + 
"  /*USER_COUNT=0*/  " + Environment.NewLine + 
"  BEGIN  " + Environment.NewLine + 
" /* STR='SELECT  DISTINCT  UT.USER_ID,UT.USER_NAME, UT.USER_KEY,  " + Environment.NewLine + 
"        (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID = '||:GROUP_ID || 'AND GROUP_TYPE=1) ,  " + Environment.NewLine + 
"         UT.LOGIN_COUNT,UT.LOGIN_DESCRIPTION  " + Environment.NewLine + 
"         FROM USER_TABLE UT,USER_FEATURES UF  " + Environment.NewLine + 
"         WHERE  " + Environment.NewLine + 
"         UT.GROUP_ID ='|| :GROUP_ID || '  " + Environment.NewLine + 
"         AND  " + Environment.NewLine + 
"         (UT.USER_ID=UF.USER_ID AND UF.EBC=1)  " + Environment.NewLine + 
"          AND  " + Environment.NewLine + 
"         UT.USER_ID NOT IN(SELECT USER_ID FROM COMPUTER_USER_TABLE)  " + Environment.NewLine + 
"         ORDER BY USER_ID';*/  " + Environment.NewLine + 
"  FOR  SELECT DISTINCT UT.USER_ID,USER_NAME,USER_KEY,  " + Environment.NewLine + 
"       GROUPNAME,  " + Environment.NewLine + 
"       LOGIN_COUNT,LOGIN_DESCRIPTION FROM USERS_GET_IMPORTED_BC (:GROUP_ID) UT,USER_FEATURES UF  " + Environment.NewLine + 
"       WHERE UT.USER_ID=UF.USER_ID AND UF.EBC=1 ORDER BY USER_ID INTO  " + Environment.NewLine + 
"          :USER_ID,  " + Environment.NewLine + 
"          :USER_NAME,  " + Environment.NewLine + 
"          :USER_KEY,  " + Environment.NewLine + 
"          :GROUPNAME,  " + Environment.NewLine + 
"          :LOGIN_COUNT,  " + Environment.NewLine + 
"          :LOGIN_DESCRIPTION  " + Environment.NewLine + 
"  /* FOR EXECUTE STATEMENT(STR) INTO  " + Environment.NewLine + 
"          :USER_ID,  " + Environment.NewLine + 
"          :USER_NAME,  " + Environment.NewLine + 
"          :USER_KEY,  " + Environment.NewLine + 
"          :GROUPNAME,  " + Environment.NewLine + 
"          :LOGIN_COUNT,  " + Environment.NewLine + 
"          :LOGIN_DESCRIPTION*/  " + Environment.NewLine + 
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
"   " + Environment.NewLine + 
"  END  " + Environment.NewLine + 
"   " + Environment.NewLine + 
"  END  " + Environment.NewLine + 
"   " + Environment.NewLine + 
"  END  " + Environment.NewLine + 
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
"  SELECT COUNT(UT.USER_ID) FROM USER_TABLE UT,VUSER_COUNT_BC  VC  " + Environment.NewLine + 
" WHERE  " + Environment.NewLine + 
" UT.USER_ID=VC.USER_ID INTO :USER_COUNT;  " + Environment.NewLine + 
" TEMP_USER_COUNT=0;  " + Environment.NewLine + 
" SELECT COUNT(UT.USER_ID) FROM USER_TABLE UT  " + Environment.NewLine + 
" LEFT OUTER JOIN  " + Environment.NewLine + 
" COMPUTER_USER_TABLE CUT  " + Environment.NewLine + 
" ON (UT.USER_ID = CUT.USER_ID)  " + Environment.NewLine + 
" WHERE CUT.USER_ID IS NULL AND UT.GROUP_ID=:GROUP_ID INTO :TEMP_USER_COUNT;  " + Environment.NewLine + 
"   " + Environment.NewLine + 
"  SELECT MODE_OF_LICENCE FROM REGISTRATION_TABLE WHERE SOLUTION =:SOLUTION INTO :LICENCE_MODE;  " + Environment.NewLine + 
"   IF (LICENCE_MODE=0) THEN  " + Environment.NewLine + 
"   BEGIN  " + Environment.NewLine + 
"   /*COMPUTER*/  " + Environment.NewLine + 
"   IF(USER_COUNT>0) THEN  " + Environment.NewLine + 
"   BEGIN  " + Environment.NewLine + 
"   IF(TEMP_USER_COUNT>0) THEN  " + Environment.NewLine + 
"   BEGIN  " + Environment.NewLine + 
"    FOR SELECT USER_ID,USER_NAME,  " + Environment.NewLine + 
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
"        SELECT DISTINCT UT.USER_ID,USER_NAME,USER_KEY,  " + Environment.NewLine + 
"         GROUPNAME,  " + Environment.NewLine + 
"         LOGIN_COUNT,LOGIN_DESCRIPTION FROM USERS_GET_IMPORTED_BC (:GROUP_ID) UT,USER_FEATURES UF  " + Environment.NewLine + 
"         WHERE UT.USER_ID=UF.USER_ID AND UF.EBC=1  " + Environment.NewLine + 
"         /*SELECT DISTINCT UT.USER_ID,USER_NAME,USER_KEY,  " + Environment.NewLine + 
"         (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID = :GROUP_ID AND GROUP_TYPE=1),  " + Environment.NewLine + 
"         LOGIN_COUNT,LOGIN_DESCRIPTION  " + Environment.NewLine + 
"         FROM USER_TABLE UT,USER_FEATURES UF WHERE  " + Environment.NewLine + 
"         UT.USER_ID NOT IN  " + Environment.NewLine + 
"         (SELECT USER_ID FROM COMPUTER_USER_TABLE)  " + Environment.NewLine + 
"         AND  " + Environment.NewLine + 
"         UT.GROUP_ID = :GROUP_ID  " + Environment.NewLine + 
"         AND UT.USER_ID=UF.USER_ID  " + Environment.NewLine + 
"         AND  " + Environment.NewLine + 
"         UF.EBC=1*/  " + Environment.NewLine + 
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
"   END  " + Environment.NewLine + 
"   ELSE  " + Environment.NewLine + 
"   BEGIN  " + Environment.NewLine + 
"     FOR SELECT  DISTINCT  UT.USER_ID, UT.USER_NAME,  " + Environment.NewLine + 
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
"   END  " + Environment.NewLine + 
"   " + Environment.NewLine + 
"   " + Environment.NewLine + 
"  END  " + Environment.NewLine + 
"  ELSE  " + Environment.NewLine + 
"  /*USER_COUNT=0*/  " + Environment.NewLine + 
"  BEGIN  " + Environment.NewLine + 
"  /*STR='SELECT  DISTINCT  UT.USER_ID,UT.USER_NAME, UT.USER_KEY,  " + Environment.NewLine + 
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
"          :LOGIN_DESCRIPTION*/  " + Environment.NewLine + 
"       FOR  SELECT DISTINCT UT.USER_ID,USER_NAME,USER_KEY,  " + Environment.NewLine + 
"       GROUPNAME,  " + Environment.NewLine + 
"       LOGIN_COUNT,LOGIN_DESCRIPTION FROM USERS_GET_IMPORTED_BC (:GROUP_ID) UT,USER_FEATURES UF  " + Environment.NewLine + 
"       WHERE UT.USER_ID=UF.USER_ID AND UF.EBC=1 ORDER BY USER_ID INTO  " + Environment.NewLine + 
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
"END;"  ;

            }

}
}
