/*
 * Produces the text of a Firebird ALTER PROCEDURE statement that redefines the selectable
 * procedure USERS_GET_ALL; nothing here opens a connection or runs it. The procedure branches
 * first on SORTED: 1 orders rows by UPPER(USER_NAME), and any other value orders them by USER_ID.
 * It then branches on SOLUTION (0, 1, 2, 3 or -1; other values return no rows), and after that on
 * MODE_OF_LICENCE read from REGISTRATION_TABLE. Each branch streams the users of GROUP_ID through
 * SUSPEND, attaching comma-joined names and addresses of their logged-in computers. Because it is
 * ALTER, the procedure and the objects it reads, such as USERS_GET_IMPORTED_BC and VUSER_COUNT_BC,
 * must already exist when the text is executed.
 */
using System;
using System.Data.SqlClient;
using FirebirdSql.Data.FirebirdClient;
using System.Windows.Forms;

namespace CalnoRa
{
    public partial class clsUpgrade_4_1_0_7
    {
        /// <summary>
        /// Takes no input and touches no state. Each call concatenates the same literal pieces into
        /// one string that ends in END;, closing every source line with Environment.NewLine and
        /// trailing spaces. The text holds no SET TERM lines, so it is a single statement, and its
        /// inner semicolons belong to the procedure body. A caller must send it to a Firebird
        /// database as command text. Running it replaces the parameters, output columns and body of
        /// USERS_GET_ALL with those below. Any syntax or dependency error appears only then, from
        /// the server, not when this method returns.
        /// </summary>
        public string USERS_GET_ALL()
        {
            return " ALTER PROCEDURE USERS_GET_ALL(  " + System.Environment.NewLine +
                "   GROUP_ID INTEGER,  " + System.Environment.NewLine +
                "   SORTED SMALLINT,  " + System.Environment.NewLine +
                "   SOLUTION SMALLINT)  " + System.Environment.NewLine +
                " RETURNS(  " + System.Environment.NewLine +
                "   USER_ID INTEGER,  " + System.Environment.NewLine +
                "   USER_NAME VARCHAR(30) CHARACTER SET NONE,  " + System.Environment.NewLine +
                "   USER_KEY VARCHAR(50) CHARACTER SET NONE,  " + System.Environment.NewLine +
                "   COMPUTER_NAMES VARCHAR(500) CHARACTER SET NONE,  " + System.Environment.NewLine +
                "   GROUPNAME VARCHAR(50) CHARACTER SET NONE,  " + System.Environment.NewLine +
                "   IPADDRESSES VARCHAR(500) CHARACTER SET NONE,  " + System.Environment.NewLine +
                "   LOGIN_COUNT INTEGER,  " + System.Environment.NewLine +
                "   LOGIN_DESCRIPTION VARCHAR(100) CHARACTER SET NONE)  " + System.Environment.NewLine +
                " AS  " + System.Environment.NewLine +
                " DECLARE VARIABLE COMPUTER_NAME VARCHAR(30);  " + System.Environment.NewLine +
                "  DECLARE VARIABLE IP_ADDRESS VARCHAR(20);  " + System.Environment.NewLine +
                "  DECLARE VARIABLE LICENCE_MODE  INTEGER;  " + System.Environment.NewLine +
                "  DECLARE VARIABLE USER_COUNT INTEGER;  " + System.Environment.NewLine +
                "  DECLARE VARIABLE STR VARCHAR(30000);  " + System.Environment.NewLine +
                " BEGIN  " + System.Environment.NewLine +
                "  /* GETS USERS OF A GROUP */  " + System.Environment.NewLine +
                "   " + System.Environment.NewLine +
                "  IF (SORTED=1) THEN  " + System.Environment.NewLine +
                "  BEGIN  " + System.Environment.NewLine +
                "  /* SORTED ALPHABETICALLY */  " + System.Environment.NewLine +
                "  IF(SOLUTION=0) THEN  " + System.Environment.NewLine +
                "  BEGIN  " + System.Environment.NewLine +
                "  /*AP*/  " + System.Environment.NewLine +
                "  SELECT MODE_OF_LICENCE FROM REGISTRATION_TABLE WHERE SOLUTION =:SOLUTION INTO :LICENCE_MODE;  " + System.Environment.NewLine +
                "  IF (LICENCE_MODE=0) THEN  " + System.Environment.NewLine +
                "  BEGIN  " + System.Environment.NewLine +
                "  /*COMPUTER*/  " + System.Environment.NewLine +
                "  FOR SELECT DISTINCT UT.USER_ID,UT.USER_NAME, UT.USER_KEY,  " + System.Environment.NewLine +
                "        (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID = :GROUP_ID AND GROUP_TYPE=1) ,  " + System.Environment.NewLine +
                "         UT.LOGIN_COUNT,UT.LOGIN_DESCRIPTION  " + System.Environment.NewLine +
                "         FROM USER_TABLE UT, COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF  " + System.Environment.NewLine +
                "         WHERE  " + System.Environment.NewLine +
                "         UT.GROUP_ID = :GROUP_ID  " + System.Environment.NewLine +
                "         AND  " + System.Environment.NewLine +
                "         UT.USER_ID=CUT.USER_ID  " + System.Environment.NewLine +
                "         AND  " + System.Environment.NewLine +
                "         CUT.COMPUTER_ID=CF.COMPUTER_ID  " + System.Environment.NewLine +
                "         AND  " + System.Environment.NewLine +
                "         CF.EAP=1  " + System.Environment.NewLine +
                "         ORDER BY UPPER(USER_NAME)  " + System.Environment.NewLine +
                "          INTO :USER_ID,  " + System.Environment.NewLine +
                "          :USER_NAME,  " + System.Environment.NewLine +
                "          :USER_KEY,  " + System.Environment.NewLine +
                "          :GROUPNAME,  " + System.Environment.NewLine +
                "          :LOGIN_COUNT,  " + System.Environment.NewLine +
                "          :LOGIN_DESCRIPTION  " + System.Environment.NewLine +
                "  DO  " + System.Environment.NewLine +
                "  BEGIN  " + System.Environment.NewLine +
                "    COMPUTER_NAMES = NULL;  " + System.Environment.NewLine +
                "    IPADDRESSES = NULL;  " + System.Environment.NewLine +
                "   " + System.Environment.NewLine +
                "       IF (LOGIN_COUNT > 0) THEN  " + System.Environment.NewLine +
                "       BEGIN  " + System.Environment.NewLine +
                "       FOR  " + System.Environment.NewLine +
                "          SELECT FIRST 10 C.COMPUTER_NAME,  " + System.Environment.NewLine +
                "                 C.IP_ADDRESS  " + System.Environment.NewLine +
                "          FROM COMPUTER_TABLE C,  " + System.Environment.NewLine +
                "               COMPUTER_USER_TABLE CU,  " + System.Environment.NewLine +
                "               USER_TABLE U,COMPUTER_FEATURES CF  " + System.Environment.NewLine +
                "          WHERE C.COMPUTER_ID = CU.COMPUTER_ID AND  " + System.Environment.NewLine +
                "                CU.USER_ID = U.USER_ID AND  " + System.Environment.NewLine +
                "                U.USER_ID = :USER_ID AND  " + System.Environment.NewLine +
                "                CU.LOGIN_STATUS = 1  " + System.Environment.NewLine +
                "                AND  " + System.Environment.NewLine +
                "                CF.COMPUTER_ID=C.COMPUTER_ID  " + System.Environment.NewLine +
                "                AND  " + System.Environment.NewLine +
                "                CF.COMPUTER_ID=CU.COMPUTER_ID  " + System.Environment.NewLine +
                "                AND  " + System.Environment.NewLine +
                "                CF.EAP=1  " + System.Environment.NewLine +
                "          INTO :COMPUTER_NAME,  " + System.Environment.NewLine +
                "               :IP_ADDRESS  " + System.Environment.NewLine +
                "               DO  " + System.Environment.NewLine +
                "       BEGIN  " + System.Environment.NewLine +
                "            IF (COMPUTER_NAMES IS NULL) THEN  " + System.Environment.NewLine +
                "            COMPUTER_NAMES = COMPUTER_NAME;  " + System.Environment.NewLine +
                "            ELSE  " + System.Environment.NewLine +
                "            COMPUTER_NAMES = COMPUTER_NAMES || ', ' || COMPUTER_NAME;  " + System.Environment.NewLine +
                "   " + System.Environment.NewLine +
                "            IF (IPADDRESSES IS NULL) THEN  " + System.Environment.NewLine +
                "            IPADDRESSES = IP_ADDRESS;  " + System.Environment.NewLine +
                "            ELSE  " + System.Environment.NewLine +
                "            IPADDRESSES = IPADDRESSES || ', ' || IP_ADDRESS;  " + System.Environment.NewLine +
                "       END  " + System.Environment.NewLine +
                "       END  " + System.Environment.NewLine +
                "       ELSE  " + System.Environment.NewLine +
                "       BEGIN  " + System.Environment.NewLine +
                "              COMPUTER_NAMES = '';  " + System.Environment.NewLine +
                "              IPADDRESSES = '';  " + System.Environment.NewLine +
                "       END  " + System.Environment.NewLine +
                "  SUSPEND;  " + System.Environment.NewLine +
                "  END  " + System.Environment.NewLine +
                "   " + System.Environment.NewLine +
                "  END  " + System.Environment.NewLine +
                "  ELSE  " + System.Environment.NewLine +
                "  BEGIN  " + System.Environment.NewLine +
                "  /*TERMINAL SERVER*/  " + System.Environment.NewLine +
                "  FOR SELECT DISTINCT UT.USER_ID,UT.USER_NAME, UT.USER_KEY,  " + System.Environment.NewLine +
                "        (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID = :GROUP_ID AND GROUP_TYPE=1) ,  " + System.Environment.NewLine +
                "         UT.LOGIN_COUNT,UT.LOGIN_DESCRIPTION  " + System.Environment.NewLine +
                "         FROM USER_TABLE UT, COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF,USER_FEATURES UF  " + System.Environment.NewLine +
                "         WHERE  " + System.Environment.NewLine +
                "         UT.GROUP_ID = :GROUP_ID  " + System.Environment.NewLine +
                "         AND  " + System.Environment.NewLine +
                "         UT.USER_ID=CUT.USER_ID  " + System.Environment.NewLine +
                "         AND  " + System.Environment.NewLine +
                "         CUT.COMPUTER_ID=CF.COMPUTER_ID  " + System.Environment.NewLine +
                "         AND  " + System.Environment.NewLine +
                "         CF.EAP=1  " + System.Environment.NewLine +
                "         AND  " + System.Environment.NewLine +
                "         UF.EAP=1  " + System.Environment.NewLine +
                "         AND  " + System.Environment.NewLine +
                "         UF.USER_ID=UT.USER_ID  " + System.Environment.NewLine +
                "         AND  " + System.Environment.NewLine +
                "         UF.USER_ID=CUT.USER_ID  " + System.Environment.NewLine +
                "         ORDER BY UPPER(USER_NAME)  " + System.Environment.NewLine +
                "          INTO :USER_ID,  " + System.Environment.NewLine +
                "          :USER_NAME,  " + System.Environment.NewLine +
                "          :USER_KEY,  " + System.Environment.NewLine +
                "          :GROUPNAME,  " + System.Environment.NewLine +
                "          :LOGIN_COUNT,  " + System.Environment.NewLine +
                "          :LOGIN_DESCRIPTION  " + System.Environment.NewLine +
                "  DO  " + System.Environment.NewLine +
                "  BEGIN  " + System.Environment.NewLine +
                "    COMPUTER_NAMES = NULL;  " + System.Environment.NewLine +
                "    IPADDRESSES = NULL;  " + System.Environment.NewLine +
                "   " + System.Environment.NewLine +
                "       IF (LOGIN_COUNT > 0) THEN  " + System.Environment.NewLine +
                "       BEGIN  " + System.Environment.NewLine +
                "       FOR  " + System.Environment.NewLine +
                "          SELECT FIRST 10 C.COMPUTER_NAME,  " + System.Environment.NewLine +
                "                 C.IP_ADDRESS  " + System.Environment.NewLine +
                "          FROM COMPUTER_TABLE C,  " + System.Environment.NewLine +
                "               COMPUTER_USER_TABLE CU,  " + System.Environment.NewLine +
                "               USER_TABLE U,COMPUTER_FEATURES CF  " + System.Environment.NewLine +
                "          WHERE C.COMPUTER_ID = CU.COMPUTER_ID AND  " + System.Environment.NewLine +
                "                CU.USER_ID = U.USER_ID AND  " + System.Environment.NewLine +
                "                U.USER_ID = :USER_ID AND  " + System.Environment.NewLine +
                "                CU.LOGIN_STATUS = 1  " + System.Environment.NewLine +
                "                AND  " + System.Environment.NewLine +
                "                CF.COMPUTER_ID=C.COMPUTER_ID  " + System.Environment.NewLine +
                "                AND  " + System.Environment.NewLine +
                "                CF.COMPUTER_ID=CU.COMPUTER_ID  " + System.Environment.NewLine +
                "                AND  " + System.Environment.NewLine +
                "                CF.EAP=1  " + System.Environment.NewLine +
                "          INTO :COMPUTER_NAME,  " + System.Environment.NewLine +
                "               :IP_ADDRESS  " + System.Environment.NewLine +
                "               DO  " + System.Environment.NewLine +
                "       BEGIN  " + System.Environment.NewLine +
                "            IF (COMPUTER_NAMES IS NULL) THEN  " + System.Environment.NewLine +
                "            COMPUTER_NAMES = COMPUTER_NAME;  " + System.Environment.NewLine +
                "            ELSE  " + System.Environment.NewLine +
                "            COMPUTER_NAMES = COMPUTER_NAMES || ', ' || COMPUTER_NAME;  " + System.Environment.NewLine +
                "   " + System.Environment.NewLine +
                "            IF (IPADDRESSES IS NULL) THEN  " + System.Environment.NewLine +
                "            IPADDRESSES = IP_ADDRESS;  " + System.Environment.NewLine +
                "            ELSE  " + System.Environment.NewLine +
                "            IPADDRESSES = IPADDRESSES || ', ' || IP_ADDRESS;  " + System.Environment.NewLine +
                "       END  " + System.Environment.NewLine +
                "       END  " + System.Environment.NewLine +
                "       ELSE  " + System.Environment.NewLine +
                "       BEGIN  " + System.Environment.NewLine +
                "              COMPUTER_NAMES = '';  " + System.Environment.NewLine +
                "              IPADDRESSES = '';  " + System.Environment.NewLine +
                "       END  " + System.Environment.NewLine +
                "  SUSPEND;  " + System.Environment.NewLine +
                "  END  " + System.Environment.NewLine +
                "  END  " + System.Environment.NewLine +
                "   " + System.Environment.NewLine +
                "  END  " + System.Environment.NewLine +
                "   " + System.Environment.NewLine +
                "  IF(SOLUTION=1) THEN  " + System.Environment.NewLine +
                "  BEGIN  " + System.Environment.NewLine +
                "  /*BC*/  " + System.Environment.NewLine +
                "   " + System.Environment.NewLine +
                " SELECT COUNT(UT.USER_ID) FROM USER_TABLE UT,VUSER_COUNT_BC  VC  " + System.Environment.NewLine +
                " WHERE  " + System.Environment.NewLine +
                " UT.USER_ID=VC.USER_ID INTO :USER_COUNT;  " + System.Environment.NewLine +
                "   " + System.Environment.NewLine +
                "  SELECT MODE_OF_LICENCE FROM REGISTRATION_TABLE WHERE SOLUTION =:SOLUTION INTO :LICENCE_MODE;  " + System.Environment.NewLine +
                "  IF (LICENCE_MODE=0) THEN  " + System.Environment.NewLine +
                "  BEGIN  " + System.Environment.NewLine +
                "  /*COMPUTER*/  " + System.Environment.NewLine +
                "  IF(USER_COUNT>0) THEN  " + System.Environment.NewLine +
                "  BEGIN  " + System.Environment.NewLine +
                "  FOR  SELECT USER_ID,USER_NAME,  " + System.Environment.NewLine +
                "        USER_KEY,  " + System.Environment.NewLine +
                "        GROUP_NAME ,  " + System.Environment.NewLine +
                "        LOGIN_COUNT,LOGIN_DESCRIPTION FROM  " + System.Environment.NewLine +
                "        (  " + System.Environment.NewLine +
                "        SELECT  DISTINCT  UT.USER_ID, UT.USER_NAME,  " + System.Environment.NewLine +
                "        UT.USER_KEY,  " + System.Environment.NewLine +
                "        (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID = :GROUP_ID AND GROUP_TYPE=1),  " + System.Environment.NewLine +
                "         UT.LOGIN_COUNT,UT.LOGIN_DESCRIPTION  " + System.Environment.NewLine +
                "         FROM  " + System.Environment.NewLine +
                "         USER_TABLE UT,  " + System.Environment.NewLine +
                "         COMPUTER_USER_TABLE CUT,  " + System.Environment.NewLine +
                "         COMPUTER_FEATURES CF,  " + System.Environment.NewLine +
                "         USER_FEATURES UF  " + System.Environment.NewLine +
                "         WHERE  " + System.Environment.NewLine +
                "         UT.GROUP_ID = :GROUP_ID  " + System.Environment.NewLine +
                "          AND  " + System.Environment.NewLine +
                "         UT.USER_ID=CUT.USER_ID  " + System.Environment.NewLine +
                "         AND  " + System.Environment.NewLine +
                "         UT.USER_ID=UF.USER_ID  " + System.Environment.NewLine +
                "         AND  " + System.Environment.NewLine +
                "         CUT.COMPUTER_ID=CF.COMPUTER_ID  " + System.Environment.NewLine +
                "         AND  " + System.Environment.NewLine +
                "         CF.EBC=1 AND  " + System.Environment.NewLine +
                "         UF.EBC=1  " + System.Environment.NewLine +
                "   " + System.Environment.NewLine +
                "         UNION ALL  " + System.Environment.NewLine +
                "         SELECT DISTINCT UT.USER_ID,USER_NAME,USER_KEY,  " + System.Environment.NewLine +
                "         GROUPNAME,  " + System.Environment.NewLine +
                "         LOGIN_COUNT,LOGIN_DESCRIPTION FROM USERS_GET_IMPORTED_BC (:GROUP_ID) UT,USER_FEATURES UF  " + System.Environment.NewLine +
                "         WHERE UT.USER_ID=UF.USER_ID AND UF.EBC=1  " + System.Environment.NewLine +
                "       /*  SELECT DISTINCT UT.USER_ID,USER_NAME,USER_KEY,  " + System.Environment.NewLine +
                "         (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID = :GROUP_ID AND GROUP_TYPE=1),  " + System.Environment.NewLine +
                "         LOGIN_COUNT,LOGIN_DESCRIPTION  " + System.Environment.NewLine +
                "         FROM USER_TABLE UT,USER_FEATURES UF WHERE  " + System.Environment.NewLine +
                "         UT.USER_ID NOT IN  " + System.Environment.NewLine +
                "         (SELECT USER_ID FROM COMPUTER_USER_TABLE)  " + System.Environment.NewLine +
                "         AND  " + System.Environment.NewLine +
                "         UT.GROUP_ID = :GROUP_ID  " + System.Environment.NewLine +
                "         AND UT.USER_ID=UF.USER_ID  " + System.Environment.NewLine +
                "         AND  " + System.Environment.NewLine +
                "         UF.EBC=1*/  " + System.Environment.NewLine +
                "         )  " + System.Environment.NewLine +
                "         ORDER BY UPPER(USER_NAME)  " + System.Environment.NewLine +
                "   " + System.Environment.NewLine +
                "   " + System.Environment.NewLine +
                "   " + System.Environment.NewLine +
                "   " + System.Environment.NewLine +
                "          INTO :USER_ID,  " + System.Environment.NewLine +
                "          :USER_NAME,  " + System.Environment.NewLine +
                "          :USER_KEY,  " + System.Environment.NewLine +
                "          :GROUPNAME,  " + System.Environment.NewLine +
                "          :LOGIN_COUNT,  " + System.Environment.NewLine +
                "          :LOGIN_DESCRIPTION  " + System.Environment.NewLine +
                "  DO  " + System.Environment.NewLine +
                "  BEGIN  " + System.Environment.NewLine +
                "    COMPUTER_NAMES = NULL;  " + System.Environment.NewLine +
                "    IPADDRESSES = NULL;  " + System.Environment.NewLine +
                "   " + System.Environment.NewLine +
                "       IF (LOGIN_COUNT > 0) THEN  " + System.Environment.NewLine +
                "       BEGIN  " + System.Environment.NewLine +
                "       FOR  " + System.Environment.NewLine +
                "          SELECT FIRST 10 C.COMPUTER_NAME,  " + System.Environment.NewLine +
                "                 C.IP_ADDRESS  " + System.Environment.NewLine +
                "          FROM COMPUTER_TABLE C,  " + System.Environment.NewLine +
                "               COMPUTER_USER_TABLE CU,  " + System.Environment.NewLine +
                "               USER_TABLE U,COMPUTER_FEATURES CF  " + System.Environment.NewLine +
                "          WHERE C.COMPUTER_ID = CU.COMPUTER_ID AND  " + System.Environment.NewLine +
                "                CU.USER_ID = U.USER_ID AND  " + System.Environment.NewLine +
                "                U.USER_ID = :USER_ID AND  " + System.Environment.NewLine +
                "                CU.LOGIN_STATUS = 1  " + System.Environment.NewLine +
                "                AND  " + System.Environment.NewLine +
                "                CF.COMPUTER_ID=C.COMPUTER_ID  " + System.Environment.NewLine +
                "                AND  " + System.Environment.NewLine +
                "                CF.COMPUTER_ID=CU.COMPUTER_ID  " + System.Environment.NewLine +
                "                AND  " + System.Environment.NewLine +
                "                CF.EBC=1  " + System.Environment.NewLine +
                "          INTO :COMPUTER_NAME,  " + System.Environment.NewLine +
                "               :IP_ADDRESS  " + System.Environment.NewLine +
                "               DO  " + System.Environment.NewLine +
                "       BEGIN  " + System.Environment.NewLine +
                "            IF (COMPUTER_NAMES IS NULL) THEN  " + System.Environment.NewLine +
                "            COMPUTER_NAMES = COMPUTER_NAME;  " + System.Environment.NewLine +
                "            ELSE  " + System.Environment.NewLine +
                "            COMPUTER_NAMES = COMPUTER_NAMES || ', ' || COMPUTER_NAME;  " + System.Environment.NewLine +
                "   " + System.Environment.NewLine +
                "            IF (IPADDRESSES IS NULL) THEN  " + System.Environment.NewLine +
                "            IPADDRESSES = IP_ADDRESS;  " + System.Environment.NewLine +
                "            ELSE  " + System.Environment.NewLine +
                "            IPADDRESSES = IPADDRESSES || ', ' || IP_ADDRESS;  " + System.Environment.NewLine +
                "       END  " + System.Environment.NewLine +
                "       END  " + System.Environment.NewLine +
                "       ELSE  " + System.Environment.NewLine +
                "       BEGIN  " + System.Environment.NewLine +
                "              COMPUTER_NAMES = '';  " + System.Environment.NewLine +
                "              IPADDRESSES = '';  " + System.Environment.NewLine +
                "       END  " + System.Environment.NewLine +
                "  SUSPEND;  " + System.Environment.NewLine +
                "  END  " + System.Environment.NewLine +
                "   " + System.Environment.NewLine +
                "  END  " + System.Environment.NewLine +
                "  ELSE  " + System.Environment.NewLine +
                "  /*USER_COUNT=0*/  " + System.Environment.NewLine +
                "  BEGIN  " + System.Environment.NewLine +
                " /* STR='SELECT  DISTINCT  UT.USER_ID,UT.USER_NAME, UT.USER_KEY,  " + System.Environment.NewLine +
                "        (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID = '||:GROUP_ID || 'AND GROUP_TYPE=1) ,  " + System.Environment.NewLine +
                "         UT.LOGIN_COUNT,UT.LOGIN_DESCRIPTION  " + System.Environment.NewLine +
                "         FROM USER_TABLE UT,USER_FEATURES UF  " + System.Environment.NewLine +
                "         WHERE  " + System.Environment.NewLine +
                "         UT.GROUP_ID ='|| :GROUP_ID || '  " + System.Environment.NewLine +
                "         AND  " + System.Environment.NewLine +
                "         (UT.USER_ID=UF.USER_ID AND UF.EBC=1)  " + System.Environment.NewLine +
                "          AND  " + System.Environment.NewLine +
                "         UT.USER_ID NOT IN(SELECT USER_ID FROM COMPUTER_USER_TABLE)  " + System.Environment.NewLine +
                "         ORDER BY USER_ID';*/  " + System.Environment.NewLine +
                "  FOR  SELECT DISTINCT UT.USER_ID,USER_NAME,USER_KEY,  " + System.Environment.NewLine +
                "       GROUPNAME,  " + System.Environment.NewLine +
                "       LOGIN_COUNT,LOGIN_DESCRIPTION FROM USERS_GET_IMPORTED_BC (:GROUP_ID) UT,USER_FEATURES UF  " + System.Environment.NewLine +
                "       WHERE UT.USER_ID=UF.USER_ID AND UF.EBC=1 ORDER BY USER_ID INTO  " + System.Environment.NewLine +
                "          :USER_ID,  " + System.Environment.NewLine +
                "          :USER_NAME,  " + System.Environment.NewLine +
                "          :USER_KEY,  " + System.Environment.NewLine +
                "          :GROUPNAME,  " + System.Environment.NewLine +
                "          :LOGIN_COUNT,  " + System.Environment.NewLine +
                "          :LOGIN_DESCRIPTION  " + System.Environment.NewLine +
                "  /* FOR EXECUTE STATEMENT(STR) INTO  " + System.Environment.NewLine +
                "          :USER_ID,  " + System.Environment.NewLine +
                "          :USER_NAME,  " + System.Environment.NewLine +
                "          :USER_KEY,  " + System.Environment.NewLine +
                "          :GROUPNAME,  " + System.Environment.NewLine +
                "          :LOGIN_COUNT,  " + System.Environment.NewLine +
                "          :LOGIN_DESCRIPTION*/  " + System.Environment.NewLine +
                "  DO  " + System.Environment.NewLine +
                "  BEGIN  " + System.Environment.NewLine +
                "    COMPUTER_NAMES = NULL;  " + System.Environment.NewLine +
                "    IPADDRESSES = NULL;  " + System.Environment.NewLine +
                "   " + System.Environment.NewLine +
                "       IF (LOGIN_COUNT > 0) THEN  " + System.Environment.NewLine +
                "       BEGIN  " + System.Environment.NewLine +
                "       FOR  " + System.Environment.NewLine +
                "          SELECT FIRST 10 C.COMPUTER_NAME,  " + System.Environment.NewLine +
                "                 C.IP_ADDRESS  " + System.Environment.NewLine +
                "          FROM COMPUTER_TABLE C,  " + System.Environment.NewLine +
                "               COMPUTER_USER_TABLE CU,  " + System.Environment.NewLine +
                "               USER_TABLE U,COMPUTER_FEATURES CF  " + System.Environment.NewLine +
                "          WHERE C.COMPUTER_ID = CU.COMPUTER_ID AND  " + System.Environment.NewLine +
                "                CU.USER_ID = U.USER_ID AND  " + System.Environment.NewLine +
                "                U.USER_ID = :USER_ID AND  " + System.Environment.NewLine +
                "                CU.LOGIN_STATUS = 1  " + System.Environment.NewLine +
                "                AND  " + System.Environment.NewLine +
                "                CF.COMPUTER_ID=C.COMPUTER_ID  " + System.Environment.NewLine +
                "                AND  " + System.Environment.NewLine +
                "                CF.COMPUTER_ID=CU.COMPUTER_ID  " + System.Environment.NewLine +
                "                AND  " + System.Environment.NewLine +
                "                CF.EBC=1  " + System.Environment.NewLine +
                "          INTO :COMPUTER_NAME,  " + System.Environment.NewLine +
                "               :IP_ADDRESS  " + System.Environment.NewLine +
                "               DO  " + System.Environment.NewLine +
                "       BEGIN  " + System.Environment.NewLine +
                "            IF (COMPUTER_NAMES IS NULL) THEN  " + System.Environment.NewLine +
                "            COMPUTER_NAMES = COMPUTER_NAME;  " + System.Environment.NewLine +
                "            ELSE  " + System.Environment.NewLine +
                "            COMPUTER_NAMES = COMPUTER_NAMES || ', ' || COMPUTER_NAME;  " + System.Environment.NewLine +
                "   " + System.Environment.NewLine +
                "            IF (IPADDRESSES IS NULL) THEN  " + System.Environment.NewLine +
                "            IPADDRESSES = IP_ADDRESS;  " + System.Environment.NewLine +
                "            ELSE  " + System.Environment.NewLine +
                "            IPADDRESSES = IPADDRESSES || ', ' || IP_ADDRESS;  " + System.Environment.NewLine +
                "       END  " + System.Environment.NewLine +
                "       END  " + System.Environment.NewLine +
                "       ELSE  " + System.Environment.NewLine +
                "       BEGIN  " + System.Environment.NewLine +
                "              COMPUTER_NAMES = '';  " + System.Environment.NewLine +
                "              IPADDRESSES = '';  " + System.Environment.NewLine +
                "       END  " + System.Environment.NewLine +
                "  SUSPEND;  " + System.Environment.NewLine +
                "  END  " + System.Environment.NewLine +
                "  END  " + System.Environment.NewLine +
                "   " + System.Environment.NewLine +
                "  END  " + System.Environment.NewLine +
                "  ELSE  " + System.Environment.NewLine +
                "  BEGIN  " + System.Environment.NewLine +
                "  /*TERMINAL SERVER*/  " + System.Environment.NewLine +
                "  IF(USER_COUNT>0) THEN  " + System.Environment.NewLine +
                "  BEGIN  " + System.Environment.NewLine +
                "  FOR SELECT DISTINCT UT.USER_ID,UT.USER_NAME, UT.USER_KEY,  " + System.Environment.NewLine +
                "        (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID = :GROUP_ID AND GROUP_TYPE=1) ,  " + System.Environment.NewLine +
                "         UT.LOGIN_COUNT,UT.LOGIN_DESCRIPTION  " + System.Environment.NewLine +
                "         FROM USER_TABLE UT, COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF,USER_FEATURES UF  " + System.Environment.NewLine +
                "         WHERE  " + System.Environment.NewLine +
                "         UT.GROUP_ID = :GROUP_ID  " + System.Environment.NewLine +
                "         AND  " + System.Environment.NewLine +
                "          ((UT.USER_ID=CUT.USER_ID AND UT.USER_ID=UF.USER_ID AND UF.EBC=1)  " + System.Environment.NewLine +
                "          OR  " + System.Environment.NewLine +
                "         (UT.USER_ID=UF.USER_ID AND UF.EBC=1))  " + System.Environment.NewLine +
                "         AND  " + System.Environment.NewLine +
                "         CUT.COMPUTER_ID=CF.COMPUTER_ID  " + System.Environment.NewLine +
                "         AND  " + System.Environment.NewLine +
                "         CF.EBC=1  " + System.Environment.NewLine +
                "         AND  " + System.Environment.NewLine +
                "         UF.EBC=1  " + System.Environment.NewLine +
                "         ORDER BY UPPER(USER_NAME)  " + System.Environment.NewLine +
                "          INTO :USER_ID,  " + System.Environment.NewLine +
                "          :USER_NAME,  " + System.Environment.NewLine +
                "          :USER_KEY,  " + System.Environment.NewLine +
                "          :GROUPNAME,  " + System.Environment.NewLine +
                "          :LOGIN_COUNT,  " + System.Environment.NewLine +
                "          :LOGIN_DESCRIPTION  " + System.Environment.NewLine +
                "  DO  " + System.Environment.NewLine +
                "  BEGIN  " + System.Environment.NewLine +
                "    COMPUTER_NAMES = NULL;  " + System.Environment.NewLine +
                "    IPADDRESSES = NULL;  " + System.Environment.NewLine +
                "   " + System.Environment.NewLine +
                "       IF (LOGIN_COUNT > 0) THEN  " + System.Environment.NewLine +
                "       BEGIN  " + System.Environment.NewLine +
                "       FOR  " + System.Environment.NewLine +
                "          SELECT FIRST 10 C.COMPUTER_NAME,  " + System.Environment.NewLine +
                "                 C.IP_ADDRESS  " + System.Environment.NewLine +
                "          FROM COMPUTER_TABLE C,  " + System.Environment.NewLine +
                "               COMPUTER_USER_TABLE CU,  " + System.Environment.NewLine +
                "               USER_TABLE U,COMPUTER_FEATURES CF  " + System.Environment.NewLine +
                "          WHERE C.COMPUTER_ID = CU.COMPUTER_ID AND  " + System.Environment.NewLine +
                "                CU.USER_ID = U.USER_ID AND  " + System.Environment.NewLine +
                "                U.USER_ID = :USER_ID AND  " + System.Environment.NewLine +
                "                CU.LOGIN_STATUS = 1  " + System.Environment.NewLine +
                "                AND  " + System.Environment.NewLine +
                "                CF.COMPUTER_ID=C.COMPUTER_ID  " + System.Environment.NewLine +
                "                AND  " + System.Environment.NewLine +
                "                CF.COMPUTER_ID=CU.COMPUTER_ID  " + System.Environment.NewLine +
                "                AND  " + System.Environment.NewLine +
                "                CF.EBC=1  " + System.Environment.NewLine +
                "          INTO :COMPUTER_NAME,  " + System.Environment.NewLine +
                "               :IP_ADDRESS  " + System.Environment.NewLine +
                "               DO  " + System.Environment.NewLine +
                "       BEGIN  " + System.Environment.NewLine +
                "            IF (COMPUTER_NAMES IS NULL) THEN  " + System.Environment.NewLine +
                "            COMPUTER_NAMES = COMPUTER_NAME;  " + System.Environment.NewLine +
                "            ELSE  " + System.Environment.NewLine +
                "            COMPUTER_NAMES = COMPUTER_NAMES || ', ' || COMPUTER_NAME;  " + System.Environment.NewLine +
                "   " + System.Environment.NewLine +
                "            IF (IPADDRESSES IS NULL) THEN  " + System.Environment.NewLine +
                "            IPADDRESSES = IP_ADDRESS;  " + System.Environment.NewLine +
                "            ELSE  " + System.Environment.NewLine +
                "            IPADDRESSES = IPADDRESSES || ', ' || IP_ADDRESS;  " + System.Environment.NewLine +
                "       END  " + System.Environment.NewLine +
                "       END  " + System.Environment.NewLine +
                "       ELSE  " + System.Environment.NewLine +
                "       BEGIN  " + System.Environment.NewLine +
                "              COMPUTER_NAMES = '';  " + System.Environment.NewLine +
                "              IPADDRESSES = '';  " + System.Environment.NewLine +
                "       END  " + System.Environment.NewLine +
                "  SUSPEND;  " + System.Environment.NewLine +
                "  END  " + System.Environment.NewLine +
                "  END  " + System.Environment.NewLine +
                "  ELSE  " + System.Environment.NewLine +
                "  BEGIN  " + System.Environment.NewLine +
                "  /*USERCOUNT=0*/  " + System.Environment.NewLine +
                "  STR='SELECT DISTINCT  UT.USER_ID,UT.USER_NAME, UT.USER_KEY,  " + System.Environment.NewLine +
                "        (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID = '||:GROUP_ID || 'AND GROUP_TYPE=1) ,  " + System.Environment.NewLine +
                "         UT.LOGIN_COUNT,UT.LOGIN_DESCRIPTION  " + System.Environment.NewLine +
                "         FROM USER_TABLE UT,USER_FEATURES UF  " + System.Environment.NewLine +
                "         WHERE  " + System.Environment.NewLine +
                "         UT.GROUP_ID ='|| :GROUP_ID || '  " + System.Environment.NewLine +
                "         AND  " + System.Environment.NewLine +
                "         (UT.USER_ID=UF.USER_ID AND UF.EBC=1)  " + System.Environment.NewLine +
                "         AND  " + System.Environment.NewLine +
                "         UF.EBC=1  " + System.Environment.NewLine +
                "         ORDER BY UPPER(USER_NAME)';  " + System.Environment.NewLine +
                "    FOR EXECUTE STATEMENT(STR) INTO  " + System.Environment.NewLine +
                "          :USER_ID,  " + System.Environment.NewLine +
                "          :USER_NAME,  " + System.Environment.NewLine +
                "          :USER_KEY,  " + System.Environment.NewLine +
                "          :GROUPNAME,  " + System.Environment.NewLine +
                "          :LOGIN_COUNT,  " + System.Environment.NewLine +
                "          :LOGIN_DESCRIPTION  " + System.Environment.NewLine +
                "  DO  " + System.Environment.NewLine +
                "  BEGIN  " + System.Environment.NewLine +
                "    COMPUTER_NAMES = NULL;  " + System.Environment.NewLine +
                "    IPADDRESSES = NULL;  " + System.Environment.NewLine +
                "   " + System.Environment.NewLine +
                "       IF (LOGIN_COUNT > 0) THEN  " + System.Environment.NewLine +
                "       BEGIN  " + System.Environment.NewLine +
                "       FOR  " + System.Environment.NewLine +
                "          SELECT FIRST 10 C.COMPUTER_NAME,  " + System.Environment.NewLine +
                "                 C.IP_ADDRESS  " + System.Environment.NewLine +
                "          FROM COMPUTER_TABLE C,  " + System.Environment.NewLine +
                "               COMPUTER_USER_TABLE CU,  " + System.Environment.NewLine +
                "               USER_TABLE U,COMPUTER_FEATURES CF  " + System.Environment.NewLine +
                "          WHERE C.COMPUTER_ID = CU.COMPUTER_ID AND  " + System.Environment.NewLine +
                "                CU.USER_ID = U.USER_ID AND  " + System.Environment.NewLine +
                "                U.USER_ID = :USER_ID AND  " + System.Environment.NewLine +
                "                CU.LOGIN_STATUS = 1  " + System.Environment.NewLine +
                "                AND  " + System.Environment.NewLine +
                "                CF.COMPUTER_ID=C.COMPUTER_ID  " + System.Environment.NewLine +
                "                AND  " + System.Environment.NewLine +
                "                CF.COMPUTER_ID=CU.COMPUTER_ID  " + System.Environment.NewLine +
                "                AND  " + System.Environment.NewLine +
                "                CF.EBC=1  " + System.Environment.NewLine +
                "          INTO :COMPUTER_NAME,  " + System.Environment.NewLine +
                "               :IP_ADDRESS  " + System.Environment.NewLine +
                "               DO  " + System.Environment.NewLine +
                "       BEGIN  " + System.Environment.NewLine +
                "            IF (COMPUTER_NAMES IS NULL) THEN  " + System.Environment.NewLine +
                "            COMPUTER_NAMES = COMPUTER_NAME;  " + System.Environment.NewLine +
                "            ELSE  " + System.Environment.NewLine +
                "            COMPUTER_NAMES = COMPUTER_NAMES || ', ' || COMPUTER_NAME;  " + System.Environment.NewLine +
                "   " + System.Environment.NewLine +
                "            IF (IPADDRESSES IS NULL) THEN  " + System.Environment.NewLine +
                "            IPADDRESSES = IP_ADDRESS;  " + System.Environment.NewLine +
                "            ELSE  " + System.Environment.NewLine +
                "            IPADDRESSES = IPADDRESSES || ', ' || IP_ADDRESS;  " + System.Environment.NewLine +
                "       END  " + System.Environment.NewLine +
                "       END  " + System.Environment.NewLine +
                "       ELSE  " + System.Environment.NewLine +
                "       BEGIN  " + System.Environment.NewLine +
                "              COMPUTER_NAMES = '';  " + System.Environment.NewLine +
                "              IPADDRESSES = '';  " + System.Environment.NewLine +
                "       END  " + System.Environment.NewLine +
                "  SUSPEND;  " + System.Environment.NewLine +
                "  END  " + System.Environment.NewLine +
                "   " + System.Environment.NewLine +
                "  END  " + System.Environment.NewLine +
                "   " + System.Environment.NewLine +
                "  END  " + System.Environment.NewLine +
                "   " + System.Environment.NewLine +
                "  END  " + System.Environment.NewLine +
                "  IF(SOLUTION=2) THEN  " + System.Environment.NewLine +
                "  BEGIN  " + System.Environment.NewLine +
                "  /*BR*/  " + System.Environment.NewLine +
                "   " + System.Environment.NewLine +
                "  SELECT MODE_OF_LICENCE FROM REGISTRATION_TABLE WHERE SOLUTION =:SOLUTION INTO :LICENCE_MODE;  " + System.Environment.NewLine +
                "  IF (LICENCE_MODE=0) THEN  " + System.Environment.NewLine +
                "  BEGIN  " + System.Environment.NewLine +
                "  /*COMPUTER*/  " + System.Environment.NewLine +
                "  FOR SELECT DISTINCT UT.USER_ID,UT.USER_NAME, UT.USER_KEY,  " + System.Environment.NewLine +
                "        (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID = :GROUP_ID AND GROUP_TYPE=1) ,  " + System.Environment.NewLine +
                "         UT.LOGIN_COUNT,UT.LOGIN_DESCRIPTION  " + System.Environment.NewLine +
                "         FROM USER_TABLE UT, COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF  " + System.Environment.NewLine +
                "         WHERE  " + System.Environment.NewLine +
                "         UT.GROUP_ID = :GROUP_ID  " + System.Environment.NewLine +
                "         AND  " + System.Environment.NewLine +
                "         UT.USER_ID=CUT.USER_ID  " + System.Environment.NewLine +
                "         AND  " + System.Environment.NewLine +
                "         CUT.COMPUTER_ID=CF.COMPUTER_ID  " + System.Environment.NewLine +
                "         AND  " + System.Environment.NewLine +
                "         EBR=1  " + System.Environment.NewLine +
                "         ORDER BY UPPER(USER_NAME)  " + System.Environment.NewLine +
                "          INTO :USER_ID,  " + System.Environment.NewLine +
                "          :USER_NAME,  " + System.Environment.NewLine +
                "          :USER_KEY,  " + System.Environment.NewLine +
                "          :GROUPNAME,  " + System.Environment.NewLine +
                "          :LOGIN_COUNT,  " + System.Environment.NewLine +
                "          :LOGIN_DESCRIPTION  " + System.Environment.NewLine +
                "  DO  " + System.Environment.NewLine +
                "  BEGIN  " + System.Environment.NewLine +
                "    COMPUTER_NAMES = NULL;  " + System.Environment.NewLine +
                "    IPADDRESSES = NULL;  " + System.Environment.NewLine +
                "   " + System.Environment.NewLine +
                "       IF (LOGIN_COUNT > 0) THEN  " + System.Environment.NewLine +
                "       BEGIN  " + System.Environment.NewLine +
                "       FOR  " + System.Environment.NewLine +
                "          SELECT FIRST 10 C.COMPUTER_NAME,  " + System.Environment.NewLine +
                "                 C.IP_ADDRESS  " + System.Environment.NewLine +
                "          FROM COMPUTER_TABLE C,  " + System.Environment.NewLine +
                "               COMPUTER_USER_TABLE CU,  " + System.Environment.NewLine +
                "               USER_TABLE U,COMPUTER_FEATURES CF  " + System.Environment.NewLine +
                "          WHERE C.COMPUTER_ID = CU.COMPUTER_ID AND  " + System.Environment.NewLine +
                "                CU.USER_ID = U.USER_ID AND  " + System.Environment.NewLine +
                "                U.USER_ID = :USER_ID AND  " + System.Environment.NewLine +
                "                CU.LOGIN_STATUS = 1  " + System.Environment.NewLine +
                "                AND  " + System.Environment.NewLine +
                "                CF.COMPUTER_ID=C.COMPUTER_ID  " + System.Environment.NewLine +
                "                AND  " + System.Environment.NewLine +
                "                CF.COMPUTER_ID=CU.COMPUTER_ID  " + System.Environment.NewLine +
                "                AND  " + System.Environment.NewLine +
                "                CF.EBR=1  " + System.Environment.NewLine +
                "          INTO :COMPUTER_NAME,  " + System.Environment.NewLine +
                "               :IP_ADDRESS  " + System.Environment.NewLine +
                "               DO  " + System.Environment.NewLine +
                "       BEGIN  " + System.Environment.NewLine +
                "            IF (COMPUTER_NAMES IS NULL) THEN  " + System.Environment.NewLine +
                "            COMPUTER_NAMES = COMPUTER_NAME;  " + System.Environment.NewLine +
                "            ELSE  " + System.Environment.NewLine +
                "            COMPUTER_NAMES = COMPUTER_NAMES || ', ' || COMPUTER_NAME;  " + System.Environment.NewLine +
                "   " + System.Environment.NewLine +
                "            IF (IPADDRESSES IS NULL) THEN  " + System.Environment.NewLine +
                "            IPADDRESSES = IP_ADDRESS;  " + System.Environment.NewLine +
                "            ELSE  " + System.Environment.NewLine +
                "            IPADDRESSES = IPADDRESSES || ', ' || IP_ADDRESS;  " + System.Environment.NewLine +
                "       END  " + System.Environment.NewLine +
                "       END  " + System.Environment.NewLine +
                "       ELSE  " + System.Environment.NewLine +
                "       BEGIN  " + System.Environment.NewLine +
                "              COMPUTER_NAMES = '';  " + System.Environment.NewLine +
                "              IPADDRESSES = '';  " + System.Environment.NewLine +
                "       END  " + System.Environment.NewLine +
                "  SUSPEND;  " + System.Environment.NewLine +
                "  END  " + System.Environment.NewLine +
                "   " + System.Environment.NewLine +
                "  END  " + System.Environment.NewLine +
                "  ELSE  " + System.Environment.NewLine +
                "  BEGIN  " + System.Environment.NewLine +
                "  /*TERMINAL SERVER*/  " + System.Environment.NewLine +
                "  FOR SELECT DISTINCT UT.USER_ID,UT.USER_NAME, UT.USER_KEY,  " + System.Environment.NewLine +
                "        (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID = :GROUP_ID AND GROUP_TYPE=1) ,  " + System.Environment.NewLine +
                "         UT.LOGIN_COUNT,UT.LOGIN_DESCRIPTION  " + System.Environment.NewLine +
                "         FROM USER_TABLE UT, COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF,USER_FEATURES UF  " + System.Environment.NewLine +
                "         WHERE  " + System.Environment.NewLine +
                "         UT.GROUP_ID = :GROUP_ID  " + System.Environment.NewLine +
                "         AND  " + System.Environment.NewLine +
                "         UT.USER_ID=CUT.USER_ID  " + System.Environment.NewLine +
                "         AND  " + System.Environment.NewLine +
                "         CUT.COMPUTER_ID=CF.COMPUTER_ID  " + System.Environment.NewLine +
                "         AND  " + System.Environment.NewLine +
                "         CF.EBR=1  " + System.Environment.NewLine +
                "         AND  " + System.Environment.NewLine +
                "         UF.EBR=1  " + System.Environment.NewLine +
                "         AND  " + System.Environment.NewLine +
                "         UF.USER_ID=UT.USER_ID  " + System.Environment.NewLine +
                "         AND  " + System.Environment.NewLine +
                "         UF.USER_ID=CUT.USER_ID  " + System.Environment.NewLine +
                "   " + System.Environment.NewLine +
                "         ORDER BY UPPER(USER_NAME)  " + System.Environment.NewLine +
                "          INTO :USER_ID,  " + System.Environment.NewLine +
                "          :USER_NAME,  " + System.Environment.NewLine +
                "          :USER_KEY,  " + System.Environment.NewLine +
                "          :GROUPNAME,  " + System.Environment.NewLine +
                "          :LOGIN_COUNT,  " + System.Environment.NewLine +
                "          :LOGIN_DESCRIPTION  " + System.Environment.NewLine +
                "  DO  " + System.Environment.NewLine +
                "  BEGIN  " + System.Environment.NewLine +
                "    COMPUTER_NAMES = NULL;  " + System.Environment.NewLine +
                "    IPADDRESSES = NULL;  " + System.Environment.NewLine +
                "   " + System.Environment.NewLine +
                "       IF (LOGIN_COUNT > 0) THEN  " + System.Environment.NewLine +
                "       BEGIN  " + System.Environment.NewLine +
                "       FOR  " + System.Environment.NewLine +
                "          SELECT FIRST 10 C.COMPUTER_NAME,  " + System.Environment.NewLine +
                "                 C.IP_ADDRESS  " + System.Environment.NewLine +
                "          FROM COMPUTER_TABLE C,  " + System.Environment.NewLine +
                "               COMPUTER_USER_TABLE CU,  " + System.Environment.NewLine +
                "               USER_TABLE U,COMPUTER_FEATURES CF  " + System.Environment.NewLine +
                "          WHERE C.COMPUTER_ID = CU.COMPUTER_ID AND  " + System.Environment.NewLine +
                "                CU.USER_ID = U.USER_ID AND  " + System.Environment.NewLine +
                "                U.USER_ID = :USER_ID AND  " + System.Environment.NewLine +
                "                CU.LOGIN_STATUS = 1  " + System.Environment.NewLine +
                "                AND  " + System.Environment.NewLine +
                "                CF.COMPUTER_ID=C.COMPUTER_ID  " + System.Environment.NewLine +
                "                AND  " + System.Environment.NewLine +
                "                CF.COMPUTER_ID=CU.COMPUTER_ID  " + System.Environment.NewLine +
                "                AND  " + System.Environment.NewLine +
                "                CF.EBR=1  " + System.Environment.NewLine +
                "          INTO :COMPUTER_NAME,  " + System.Environment.NewLine +
                "               :IP_ADDRESS  " + System.Environment.NewLine +
                "               DO  " + System.Environment.NewLine +
                "       BEGIN  " + System.Environment.NewLine +
                "            IF (COMPUTER_NAMES IS NULL) THEN  " + System.Environment.NewLine +
                "            COMPUTER_NAMES = COMPUTER_NAME;  " + System.Environment.NewLine +
                "            ELSE  " + System.Environment.NewLine +
                "            COMPUTER_NAMES = COMPUTER_NAMES || ', ' || COMPUTER_NAME;  " + System.Environment.NewLine +
                "   " + System.Environment.NewLine +
                "            IF (IPADDRESSES IS NULL) THEN  " + System.Environment.NewLine +
                "            IPADDRESSES = IP_ADDRESS;  " + System.Environment.NewLine +
                "            ELSE  " + System.Environment.NewLine +
                "            IPADDRESSES = IPADDRESSES || ', ' || IP_ADDRESS;  " + System.Environment.NewLine +
                "       END  " + System.Environment.NewLine +
                "       END  " + System.Environment.NewLine +
                "       ELSE  " + System.Environment.NewLine +
                "       BEGIN  " + System.Environment.NewLine +
                "              COMPUTER_NAMES = '';  " + System.Environment.NewLine +
                "              IPADDRESSES = '';  " + System.Environment.NewLine +
                "       END  " + System.Environment.NewLine +
                "  SUSPEND;  " + System.Environment.NewLine +
                "  END  " + System.Environment.NewLine +
                "  END  " + System.Environment.NewLine +
                "   " + System.Environment.NewLine +
                "  END  " + System.Environment.NewLine +
                "   " + System.Environment.NewLine +
                "  IF(SOLUTION=3) THEN  " + System.Environment.NewLine +
                "  BEGIN  " + System.Environment.NewLine +
                "  /*PM*/  " + System.Environment.NewLine +
                "   " + System.Environment.NewLine +
                "  SELECT MODE_OF_LICENCE FROM REGISTRATION_TABLE WHERE SOLUTION =:SOLUTION INTO :LICENCE_MODE;  " + System.Environment.NewLine +
                "  IF (LICENCE_MODE=0) THEN  " + System.Environment.NewLine +
                "  BEGIN  " + System.Environment.NewLine +
                "  /*COMPUTER*/  " + System.Environment.NewLine +
                "  FOR SELECT DISTINCT UT.USER_ID,UT.USER_NAME, UT.USER_KEY,  " + System.Environment.NewLine +
                "        (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID = :GROUP_ID AND GROUP_TYPE=1) ,  " + System.Environment.NewLine +
                "         UT.LOGIN_COUNT,UT.LOGIN_DESCRIPTION  " + System.Environment.NewLine +
                "         FROM USER_TABLE UT, COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF  " + System.Environment.NewLine +
                "         WHERE  " + System.Environment.NewLine +
                "         UT.GROUP_ID = :GROUP_ID  " + System.Environment.NewLine +
                "         AND  " + System.Environment.NewLine +
                "         UT.USER_ID=CUT.USER_ID  " + System.Environment.NewLine +
                "         AND  " + System.Environment.NewLine +
                "         CUT.COMPUTER_ID=CF.COMPUTER_ID  " + System.Environment.NewLine +
                "         AND  " + System.Environment.NewLine +
                "         EPM=1  " + System.Environment.NewLine +
                "         ORDER BY UPPER(USER_NAME)  " + System.Environment.NewLine +
                "          INTO :USER_ID,  " + System.Environment.NewLine +
                "          :USER_NAME,  " + System.Environment.NewLine +
                "          :USER_KEY,  " + System.Environment.NewLine +
                "          :GROUPNAME,  " + System.Environment.NewLine +
                "          :LOGIN_COUNT,  " + System.Environment.NewLine +
                "          :LOGIN_DESCRIPTION  " + System.Environment.NewLine +
                "  DO  " + System.Environment.NewLine +
                "  BEGIN  " + System.Environment.NewLine +
                "    COMPUTER_NAMES = NULL;  " + System.Environment.NewLine +
                "    IPADDRESSES = NULL;  " + System.Environment.NewLine +
                "   " + System.Environment.NewLine +
                "       IF (LOGIN_COUNT > 0) THEN  " + System.Environment.NewLine +
                "       BEGIN  " + System.Environment.NewLine +
                "       FOR  " + System.Environment.NewLine +
                "          SELECT FIRST 10 C.COMPUTER_NAME,  " + System.Environment.NewLine +
                "                 C.IP_ADDRESS  " + System.Environment.NewLine +
                "          FROM COMPUTER_TABLE C,  " + System.Environment.NewLine +
                "               COMPUTER_USER_TABLE CU,  " + System.Environment.NewLine +
                "               USER_TABLE U,COMPUTER_FEATURES CF  " + System.Environment.NewLine +
                "          WHERE C.COMPUTER_ID = CU.COMPUTER_ID AND  " + System.Environment.NewLine +
                "                CU.USER_ID = U.USER_ID AND  " + System.Environment.NewLine +
                "                U.USER_ID = :USER_ID AND  " + System.Environment.NewLine +
                "                CU.LOGIN_STATUS = 1  " + System.Environment.NewLine +
                "                AND  " + System.Environment.NewLine +
                "                CF.COMPUTER_ID=C.COMPUTER_ID  " + System.Environment.NewLine +
                "                AND  " + System.Environment.NewLine +
                "                CF.COMPUTER_ID=CU.COMPUTER_ID  " + System.Environment.NewLine +
                "                AND  " + System.Environment.NewLine +
                "                CF.EPM=1  " + System.Environment.NewLine +
                "          INTO :COMPUTER_NAME,  " + System.Environment.NewLine +
                "               :IP_ADDRESS  " + System.Environment.NewLine +
                "               DO  " + System.Environment.NewLine +
                "       BEGIN  " + System.Environment.NewLine +
                "            IF (COMPUTER_NAMES IS NULL) THEN  " + System.Environment.NewLine +
                "            COMPUTER_NAMES = COMPUTER_NAME;  " + System.Environment.NewLine +
                "            ELSE  " + System.Environment.NewLine +
                "            COMPUTER_NAMES = COMPUTER_NAMES || ', ' || COMPUTER_NAME;  " + System.Environment.NewLine +
                "   " + System.Environment.NewLine +
                "            IF (IPADDRESSES IS NULL) THEN  " + System.Environment.NewLine +
                "            IPADDRESSES = IP_ADDRESS;  " + System.Environment.NewLine +
                "            ELSE  " + System.Environment.NewLine +
                "            IPADDRESSES = IPADDRESSES || ', ' || IP_ADDRESS;  " + System.Environment.NewLine +
                "       END  " + System.Environment.NewLine +
                "       END  " + System.Environment.NewLine +
                "       ELSE  " + System.Environment.NewLine +
                "       BEGIN  " + System.Environment.NewLine +
                "              COMPUTER_NAMES = '';  " + System.Environment.NewLine +
                "              IPADDRESSES = '';  " + System.Environment.NewLine +
                "       END  " + System.Environment.NewLine +
                "  SUSPEND;  " + System.Environment.NewLine +
                "  END  " + System.Environment.NewLine +
                "   " + System.Environment.NewLine +
                "  END  " + System.Environment.NewLine +
                "  ELSE  " + System.Environment.NewLine +
                "  BEGIN  " + System.Environment.NewLine +
                "  /*TERMINAL SERVER*/  " + System.Environment.NewLine +
                "  FOR SELECT DISTINCT UT.USER_ID,UT.USER_NAME, UT.USER_KEY,  " + System.Environment.NewLine +
                "        (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID = :GROUP_ID AND GROUP_TYPE=1) ,  " + System.Environment.NewLine +
                "         UT.LOGIN_COUNT,UT.LOGIN_DESCRIPTION  " + System.Environment.NewLine +
                "         FROM USER_TABLE UT, COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF,USER_FEATURES UF  " + System.Environment.NewLine +
                "         WHERE  " + System.Environment.NewLine +
                "         UT.GROUP_ID = :GROUP_ID  " + System.Environment.NewLine +
                "         AND  " + System.Environment.NewLine +
                "         UT.USER_ID=CUT.USER_ID  " + System.Environment.NewLine +
                "         AND  " + System.Environment.NewLine +
                "         CUT.COMPUTER_ID=CF.COMPUTER_ID  " + System.Environment.NewLine +
                "         AND  " + System.Environment.NewLine +
                "         CF.EPM=1  " + System.Environment.NewLine +
                "         AND  " + System.Environment.NewLine +
                "         UF.EPM=1  " + System.Environment.NewLine +
                "         AND  " + System.Environment.NewLine +
                "         UF.USER_ID=UT.USER_ID  " + System.Environment.NewLine +
                "         AND  " + System.Environment.NewLine +
                "         UF.USER_ID=CUT.USER_ID  " + System.Environment.NewLine +
                "   " + System.Environment.NewLine +
                "         ORDER BY UPPER(USER_NAME)  " + System.Environment.NewLine +
                "          INTO :USER_ID,  " + System.Environment.NewLine +
                "          :USER_NAME,  " + System.Environment.NewLine +
                "          :USER_KEY,  " + System.Environment.NewLine +
                "          :GROUPNAME,  " + System.Environment.NewLine +
                "          :LOGIN_COUNT,  " + System.Environment.NewLine +
                "          :LOGIN_DESCRIPTION  " + System.Environment.NewLine +
                "  DO  " + System.Environment.NewLine +
                "  BEGIN  " + System.Environment.NewLine +
                "    COMPUTER_NAMES = NULL;  " + System.Environment.NewLine +
                "    IPADDRESSES = NULL;  " + System.Environment.NewLine +
                "   " + System.Environment.NewLine +
                "       IF (LOGIN_COUNT > 0) THEN  " + System.Environment.NewLine +
                "       BEGIN  " + System.Environment.NewLine +
                "       FOR  " + System.Environment.NewLine +
                "          SELECT FIRST 10 C.COMPUTER_NAME,  " + System.Environment.NewLine +
                "                 C.IP_ADDRESS  " + System.Environment.NewLine +
                "          FROM COMPUTER_TABLE C,  " + System.Environment.NewLine +
                "               COMPUTER_USER_TABLE CU,  " + System.Environment.NewLine +
                "               USER_TABLE U,COMPUTER_FEATURES CF  " + System.Environment.NewLine +
                "          WHERE C.COMPUTER_ID = CU.COMPUTER_ID AND  " + System.Environment.NewLine +
                "                CU.USER_ID = U.USER_ID AND  " + System.Environment.NewLine +
                "                U.USER_ID = :USER_ID AND  " + System.Environment.NewLine +
                "                CU.LOGIN_STATUS = 1  " + System.Environment.NewLine +
                "                AND  " + System.Environment.NewLine +
                "                CF.COMPUTER_ID=C.COMPUTER_ID  " + System.Environment.NewLine +
                "                AND  " + System.Environment.NewLine +
                "                CF.COMPUTER_ID=CU.COMPUTER_ID  " + System.Environment.NewLine +
                "                AND  " + System.Environment.NewLine +
                "                CF.EPM=1  " + System.Environment.NewLine +
                "          INTO :COMPUTER_NAME,  " + System.Environment.NewLine +
                "               :IP_ADDRESS  " + System.Environment.NewLine +
                "               DO  " + System.Environment.NewLine +
                "       BEGIN  " + System.Environment.NewLine +
                "            IF (COMPUTER_NAMES IS NULL) THEN  " + System.Environment.NewLine +
                "            COMPUTER_NAMES = COMPUTER_NAME;  " + System.Environment.NewLine +
                "            ELSE  " + System.Environment.NewLine +
                "            COMPUTER_NAMES = COMPUTER_NAMES || ', ' || COMPUTER_NAME;  " + System.Environment.NewLine +
                "   " + System.Environment.NewLine +
                "            IF (IPADDRESSES IS NULL) THEN  " + System.Environment.NewLine +
                "            IPADDRESSES = IP_ADDRESS;  " + System.Environment.NewLine +
                "            ELSE  " + System.Environment.NewLine +
                "            IPADDRESSES = IPADDRESSES || ', ' || IP_ADDRESS;  " + System.Environment.NewLine +
                "       END  " + System.Environment.NewLine +
                "       END  " + System.Environment.NewLine +
                "       ELSE  " + System.Environment.NewLine +
                "       BEGIN  " + System.Environment.NewLine +
                "              COMPUTER_NAMES = '';  " + System.Environment.NewLine +
                "              IPADDRESSES = '';  " + System.Environment.NewLine +
                "       END  " + System.Environment.NewLine +
                "  SUSPEND;  " + System.Environment.NewLine +
                "  END  " + System.Environment.NewLine +
                "  END  " + System.Environment.NewLine +
                "   " + System.Environment.NewLine +
                "   " + System.Environment.NewLine +
                "  END  " + System.Environment.NewLine +
                "   " + System.Environment.NewLine +
                "  IF(SOLUTION=-1) THEN  " + System.Environment.NewLine +
                "  BEGIN  " + System.Environment.NewLine +
                "  /*CW*/  " + System.Environment.NewLine +
                "  FOR  " + System.Environment.NewLine +
                "     SELECT DISTINCT USER_ID,  " + System.Environment.NewLine +
                "            USER_NAME,  " + System.Environment.NewLine +
                "            USER_KEY,  " + System.Environment.NewLine +
                "            (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID = :GROUP_ID AND GROUP_TYPE=1) ,  " + System.Environment.NewLine +
                "            LOGIN_COUNT,  " + System.Environment.NewLine +
                "            LOGIN_DESCRIPTION  " + System.Environment.NewLine +
                "     FROM USER_TABLE  " + System.Environment.NewLine +
                "     WHERE GROUP_ID = :GROUP_ID  " + System.Environment.NewLine +
                "     ORDER BY UPPER(USER_NAME)  " + System.Environment.NewLine +
                "     INTO :USER_ID,  " + System.Environment.NewLine +
                "          :USER_NAME,  " + System.Environment.NewLine +
                "          :USER_KEY,  " + System.Environment.NewLine +
                "          :GROUPNAME,  " + System.Environment.NewLine +
                "          :LOGIN_COUNT,  " + System.Environment.NewLine +
                "          :LOGIN_DESCRIPTION  " + System.Environment.NewLine +
                "  DO  " + System.Environment.NewLine +
                "  BEGIN  " + System.Environment.NewLine +
                "    COMPUTER_NAMES = NULL;  " + System.Environment.NewLine +
                "    IPADDRESSES = NULL;  " + System.Environment.NewLine +
                "   " + System.Environment.NewLine +
                "       IF (LOGIN_COUNT > 0) THEN  " + System.Environment.NewLine +
                "       BEGIN  " + System.Environment.NewLine +
                "       FOR  " + System.Environment.NewLine +
                "          SELECT FIRST 10 C.COMPUTER_NAME,  " + System.Environment.NewLine +
                "                 C.IP_ADDRESS  " + System.Environment.NewLine +
                "          FROM COMPUTER_TABLE C,  " + System.Environment.NewLine +
                "               COMPUTER_USER_TABLE CU,  " + System.Environment.NewLine +
                "               USER_TABLE U  " + System.Environment.NewLine +
                "          WHERE C.COMPUTER_ID = CU.COMPUTER_ID AND  " + System.Environment.NewLine +
                "                CU.USER_ID = U.USER_ID AND  " + System.Environment.NewLine +
                "                U.USER_ID = :USER_ID AND  " + System.Environment.NewLine +
                "                CU.LOGIN_STATUS = 1  " + System.Environment.NewLine +
                "          INTO :COMPUTER_NAME,  " + System.Environment.NewLine +
                "               :IP_ADDRESS  " + System.Environment.NewLine +
                "               DO  " + System.Environment.NewLine +
                "       BEGIN  " + System.Environment.NewLine +
                "            IF (COMPUTER_NAMES IS NULL) THEN  " + System.Environment.NewLine +
                "            COMPUTER_NAMES = COMPUTER_NAME;  " + System.Environment.NewLine +
                "            ELSE  " + System.Environment.NewLine +
                "            COMPUTER_NAMES = COMPUTER_NAMES || ', ' || COMPUTER_NAME;  " + System.Environment.NewLine +
                "   " + System.Environment.NewLine +
                "            IF (IPADDRESSES IS NULL) THEN  " + System.Environment.NewLine +
                "            IPADDRESSES = IP_ADDRESS;  " + System.Environment.NewLine +
                "            ELSE  " + System.Environment.NewLine +
                "            IPADDRESSES = IPADDRESSES || ', ' || IP_ADDRESS;  " + System.Environment.NewLine +
                "       END  " + System.Environment.NewLine +
                "       END  " + System.Environment.NewLine +
                "       ELSE  " + System.Environment.NewLine +
                "       BEGIN  " + System.Environment.NewLine +
                "              COMPUTER_NAMES = '';  " + System.Environment.NewLine +
                "              IPADDRESSES = '';  " + System.Environment.NewLine +
                "   " + System.Environment.NewLine +
                "       END  " + System.Environment.NewLine +
                "  SUSPEND;  " + System.Environment.NewLine +
                "  END  " + System.Environment.NewLine +
                "  END  " + System.Environment.NewLine +
                "   " + System.Environment.NewLine +
                "  END  " + System.Environment.NewLine +
                "   " + System.Environment.NewLine +
                "  ELSE  " + System.Environment.NewLine +
                "   " + System.Environment.NewLine +
                "  /* NO SORTING */  " + System.Environment.NewLine +
                "  BEGIN  " + System.Environment.NewLine +
                "  IF(SOLUTION=0) THEN  " + System.Environment.NewLine +
                "  BEGIN  " + System.Environment.NewLine +
                "  /*AP*/  " + System.Environment.NewLine +
                "  SELECT MODE_OF_LICENCE FROM REGISTRATION_TABLE WHERE SOLUTION =:SOLUTION INTO :LICENCE_MODE;  " + System.Environment.NewLine +
                "   IF (LICENCE_MODE=0) THEN  " + System.Environment.NewLine +
                "   BEGIN  " + System.Environment.NewLine +
                "   /*COMPUTER*/  " + System.Environment.NewLine +
                "  FOR SELECT DISTINCT  UT.USER_ID,UT.USER_NAME, UT.USER_KEY,  " + System.Environment.NewLine +
                "        (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID = :GROUP_ID AND GROUP_TYPE=1) ,  " + System.Environment.NewLine +
                "         UT.LOGIN_COUNT,UT.LOGIN_DESCRIPTION  " + System.Environment.NewLine +
                "         FROM USER_TABLE UT, COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF  " + System.Environment.NewLine +
                "         WHERE  " + System.Environment.NewLine +
                "         UT.GROUP_ID = :GROUP_ID  " + System.Environment.NewLine +
                "         AND  " + System.Environment.NewLine +
                "         UT.USER_ID=CUT.USER_ID  " + System.Environment.NewLine +
                "         AND  " + System.Environment.NewLine +
                "         CUT.COMPUTER_ID=CF.COMPUTER_ID  " + System.Environment.NewLine +
                "         AND  " + System.Environment.NewLine +
                "          EAP=1  " + System.Environment.NewLine +
                "          ORDER BY USER_ID  " + System.Environment.NewLine +
                "         INTO :USER_ID,  " + System.Environment.NewLine +
                "          :USER_NAME,  " + System.Environment.NewLine +
                "          :USER_KEY,  " + System.Environment.NewLine +
                "          :GROUPNAME,  " + System.Environment.NewLine +
                "          :LOGIN_COUNT,  " + System.Environment.NewLine +
                "          :LOGIN_DESCRIPTION  " + System.Environment.NewLine +
                "  DO  " + System.Environment.NewLine +
                "  BEGIN  " + System.Environment.NewLine +
                "       COMPUTER_NAMES = NULL;  " + System.Environment.NewLine +
                "       IPADDRESSES = NULL;  " + System.Environment.NewLine +
                "       IF (LOGIN_COUNT > 0) THEN  " + System.Environment.NewLine +
                "       BEGIN  " + System.Environment.NewLine +
                "               FOR  " + System.Environment.NewLine +
                "               SELECT FIRST 10 C.COMPUTER_NAME, C.IP_ADDRESS  " + System.Environment.NewLine +
                "               FROM COMPUTER_TABLE C,  " + System.Environment.NewLine +
                "               COMPUTER_USER_TABLE CU,  " + System.Environment.NewLine +
                "               USER_TABLE U,COMPUTER_FEATURES CF  " + System.Environment.NewLine +
                "               WHERE C.COMPUTER_ID = CU.COMPUTER_ID AND  " + System.Environment.NewLine +
                "                CU.USER_ID = U.USER_ID AND  " + System.Environment.NewLine +
                "                U.USER_ID = :USER_ID AND  " + System.Environment.NewLine +
                "                CU.LOGIN_STATUS = 1  " + System.Environment.NewLine +
                "                AND  " + System.Environment.NewLine +
                "                CF.COMPUTER_ID=C.COMPUTER_ID  " + System.Environment.NewLine +
                "                AND  " + System.Environment.NewLine +
                "                CF.COMPUTER_ID=CU.COMPUTER_ID  " + System.Environment.NewLine +
                "                AND  " + System.Environment.NewLine +
                "                CF.EAP=1  " + System.Environment.NewLine +
                "                INTO :COMPUTER_NAME,  " + System.Environment.NewLine +
                "               :IP_ADDRESS  " + System.Environment.NewLine +
                "               DO  " + System.Environment.NewLine +
                "                BEGIN  " + System.Environment.NewLine +
                "                     IF (COMPUTER_NAMES IS NULL) THEN  " + System.Environment.NewLine +
                "                     COMPUTER_NAMES = COMPUTER_NAME;  " + System.Environment.NewLine +
                "                     ELSE  " + System.Environment.NewLine +
                "                     COMPUTER_NAMES = COMPUTER_NAMES || ', ' || COMPUTER_NAME;  " + System.Environment.NewLine +
                "   " + System.Environment.NewLine +
                "                     IF (IPADDRESSES IS NULL) THEN  " + System.Environment.NewLine +
                "                     IPADDRESSES = IP_ADDRESS;  " + System.Environment.NewLine +
                "                     ELSE  " + System.Environment.NewLine +
                "                     IPADDRESSES = IPADDRESSES || ', ' || IP_ADDRESS;  " + System.Environment.NewLine +
                "                END  " + System.Environment.NewLine +
                "       END  " + System.Environment.NewLine +
                "       ELSE  " + System.Environment.NewLine +
                "       BEGIN  " + System.Environment.NewLine +
                "              COMPUTER_NAMES = '';  " + System.Environment.NewLine +
                "              IPADDRESSES = '';  " + System.Environment.NewLine +
                "   " + System.Environment.NewLine +
                "       END  " + System.Environment.NewLine +
                "  SUSPEND;  " + System.Environment.NewLine +
                "  END  " + System.Environment.NewLine +
                "   END  " + System.Environment.NewLine +
                "   ELSE  " + System.Environment.NewLine +
                "   BEGIN  " + System.Environment.NewLine +
                "   /*TERMINAL SERVER*/  " + System.Environment.NewLine +
                "  FOR SELECT DISTINCT  UT.USER_ID,UT.USER_NAME, UT.USER_KEY,  " + System.Environment.NewLine +
                "        (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID = :GROUP_ID AND GROUP_TYPE=1) ,  " + System.Environment.NewLine +
                "         UT.LOGIN_COUNT,UT.LOGIN_DESCRIPTION  " + System.Environment.NewLine +
                "         FROM USER_TABLE UT, COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF,USER_FEATURES UF  " + System.Environment.NewLine +
                "         WHERE  " + System.Environment.NewLine +
                "         UT.GROUP_ID = :GROUP_ID  " + System.Environment.NewLine +
                "         AND  " + System.Environment.NewLine +
                "         UT.USER_ID=CUT.USER_ID  " + System.Environment.NewLine +
                "         AND  " + System.Environment.NewLine +
                "         CUT.COMPUTER_ID=CF.COMPUTER_ID  " + System.Environment.NewLine +
                "         AND  " + System.Environment.NewLine +
                "         CF.EAP=1  " + System.Environment.NewLine +
                "         AND  " + System.Environment.NewLine +
                "         UF.EAP=1  " + System.Environment.NewLine +
                "         AND  " + System.Environment.NewLine +
                "         UF.USER_ID=UT.USER_ID  " + System.Environment.NewLine +
                "         AND  " + System.Environment.NewLine +
                "         UF.USER_ID=CUT.USER_ID  " + System.Environment.NewLine +
                "         ORDER BY USER_ID  " + System.Environment.NewLine +
                "         INTO :USER_ID,  " + System.Environment.NewLine +
                "          :USER_NAME,  " + System.Environment.NewLine +
                "          :USER_KEY,  " + System.Environment.NewLine +
                "          :GROUPNAME,  " + System.Environment.NewLine +
                "          :LOGIN_COUNT,  " + System.Environment.NewLine +
                "          :LOGIN_DESCRIPTION  " + System.Environment.NewLine +
                "  DO  " + System.Environment.NewLine +
                "  BEGIN  " + System.Environment.NewLine +
                "       COMPUTER_NAMES = NULL;  " + System.Environment.NewLine +
                "       IPADDRESSES = NULL;  " + System.Environment.NewLine +
                "       IF (LOGIN_COUNT > 0) THEN  " + System.Environment.NewLine +
                "       BEGIN  " + System.Environment.NewLine +
                "               FOR  " + System.Environment.NewLine +
                "               SELECT FIRST 10 C.COMPUTER_NAME, C.IP_ADDRESS  " + System.Environment.NewLine +
                "               FROM COMPUTER_TABLE C,  " + System.Environment.NewLine +
                "               COMPUTER_USER_TABLE CU,  " + System.Environment.NewLine +
                "               USER_TABLE U,COMPUTER_FEATURES CF  " + System.Environment.NewLine +
                "               WHERE C.COMPUTER_ID = CU.COMPUTER_ID AND  " + System.Environment.NewLine +
                "                CU.USER_ID = U.USER_ID AND  " + System.Environment.NewLine +
                "                U.USER_ID = :USER_ID AND  " + System.Environment.NewLine +
                "                CU.LOGIN_STATUS = 1  " + System.Environment.NewLine +
                "                AND  " + System.Environment.NewLine +
                "                CF.COMPUTER_ID=C.COMPUTER_ID  " + System.Environment.NewLine +
                "                AND  " + System.Environment.NewLine +
                "                CF.COMPUTER_ID=CU.COMPUTER_ID  " + System.Environment.NewLine +
                "                AND  " + System.Environment.NewLine +
                "                CF.EAP=1  " + System.Environment.NewLine +
                "                INTO :COMPUTER_NAME,  " + System.Environment.NewLine +
                "               :IP_ADDRESS  " + System.Environment.NewLine +
                "               DO  " + System.Environment.NewLine +
                "                BEGIN  " + System.Environment.NewLine +
                "                     IF (COMPUTER_NAMES IS NULL) THEN  " + System.Environment.NewLine +
                "                     COMPUTER_NAMES = COMPUTER_NAME;  " + System.Environment.NewLine +
                "                     ELSE  " + System.Environment.NewLine +
                "                     COMPUTER_NAMES = COMPUTER_NAMES || ', ' || COMPUTER_NAME;  " + System.Environment.NewLine +
                "   " + System.Environment.NewLine +
                "                     IF (IPADDRESSES IS NULL) THEN  " + System.Environment.NewLine +
                "                     IPADDRESSES = IP_ADDRESS;  " + System.Environment.NewLine +
                "                     ELSE  " + System.Environment.NewLine +
                "                     IPADDRESSES = IPADDRESSES || ', ' || IP_ADDRESS;  " + System.Environment.NewLine +
                "                END  " + System.Environment.NewLine +
                "       END  " + System.Environment.NewLine +
                "       ELSE  " + System.Environment.NewLine +
                "       BEGIN  " + System.Environment.NewLine +
                "              COMPUTER_NAMES = '';  " + System.Environment.NewLine +
                "              IPADDRESSES = '';  " + System.Environment.NewLine +
                "   " + System.Environment.NewLine +
                "       END  " + System.Environment.NewLine +
                "  SUSPEND;  " + System.Environment.NewLine +
                "  END  " + System.Environment.NewLine +
                "   " + System.Environment.NewLine +
                "   END  " + System.Environment.NewLine +
                "  END  " + System.Environment.NewLine +
                "   " + System.Environment.NewLine +
                "  IF(SOLUTION=1) THEN  " + System.Environment.NewLine +
                "  BEGIN  " + System.Environment.NewLine +
                "  /*BC*/  " + System.Environment.NewLine +
                "  SELECT COUNT(UT.USER_ID) FROM USER_TABLE UT,VUSER_COUNT_BC  VC  " + System.Environment.NewLine +
                " WHERE  " + System.Environment.NewLine +
                " UT.USER_ID=VC.USER_ID INTO :USER_COUNT;  " + System.Environment.NewLine +
                "   " + System.Environment.NewLine +
                "  SELECT MODE_OF_LICENCE FROM REGISTRATION_TABLE WHERE SOLUTION =:SOLUTION INTO :LICENCE_MODE;  " + System.Environment.NewLine +
                "   IF (LICENCE_MODE=0) THEN  " + System.Environment.NewLine +
                "   BEGIN  " + System.Environment.NewLine +
                "   /*COMPUTER*/  " + System.Environment.NewLine +
                "   IF(USER_COUNT>0) THEN  " + System.Environment.NewLine +
                "   BEGIN  " + System.Environment.NewLine +
                "   FOR SELECT USER_ID,USER_NAME,  " + System.Environment.NewLine +
                "        USER_KEY,  " + System.Environment.NewLine +
                "        GROUP_NAME ,  " + System.Environment.NewLine +
                "        LOGIN_COUNT,LOGIN_DESCRIPTION FROM  " + System.Environment.NewLine +
                "        (  " + System.Environment.NewLine +
                "        SELECT  DISTINCT  UT.USER_ID, UT.USER_NAME,  " + System.Environment.NewLine +
                "        UT.USER_KEY,  " + System.Environment.NewLine +
                "        (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID = :GROUP_ID AND GROUP_TYPE=1),  " + System.Environment.NewLine +
                "         UT.LOGIN_COUNT,UT.LOGIN_DESCRIPTION  " + System.Environment.NewLine +
                "         FROM  " + System.Environment.NewLine +
                "         USER_TABLE UT,  " + System.Environment.NewLine +
                "         COMPUTER_USER_TABLE CUT,  " + System.Environment.NewLine +
                "         COMPUTER_FEATURES CF,  " + System.Environment.NewLine +
                "         USER_FEATURES UF  " + System.Environment.NewLine +
                "         WHERE  " + System.Environment.NewLine +
                "         UT.GROUP_ID = :GROUP_ID  " + System.Environment.NewLine +
                "          AND  " + System.Environment.NewLine +
                "         UT.USER_ID=CUT.USER_ID  " + System.Environment.NewLine +
                "         AND  " + System.Environment.NewLine +
                "         UT.USER_ID=UF.USER_ID  " + System.Environment.NewLine +
                "         AND  " + System.Environment.NewLine +
                "         CUT.COMPUTER_ID=CF.COMPUTER_ID  " + System.Environment.NewLine +
                "         AND  " + System.Environment.NewLine +
                "         CF.EBC=1 AND  " + System.Environment.NewLine +
                "         UF.EBC=1  " + System.Environment.NewLine +
                "   " + System.Environment.NewLine +
                "         UNION ALL  " + System.Environment.NewLine +
                "        SELECT DISTINCT UT.USER_ID,USER_NAME,USER_KEY,  " + System.Environment.NewLine +
                "         GROUPNAME,  " + System.Environment.NewLine +
                "         LOGIN_COUNT,LOGIN_DESCRIPTION FROM USERS_GET_IMPORTED_BC (:GROUP_ID) UT,USER_FEATURES UF  " + System.Environment.NewLine +
                "         WHERE UT.USER_ID=UF.USER_ID AND UF.EBC=1  " + System.Environment.NewLine +
                "         /*SELECT DISTINCT UT.USER_ID,USER_NAME,USER_KEY,  " + System.Environment.NewLine +
                "         (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID = :GROUP_ID AND GROUP_TYPE=1),  " + System.Environment.NewLine +
                "         LOGIN_COUNT,LOGIN_DESCRIPTION  " + System.Environment.NewLine +
                "         FROM USER_TABLE UT,USER_FEATURES UF WHERE  " + System.Environment.NewLine +
                "         UT.USER_ID NOT IN  " + System.Environment.NewLine +
                "         (SELECT USER_ID FROM COMPUTER_USER_TABLE)  " + System.Environment.NewLine +
                "         AND  " + System.Environment.NewLine +
                "         UT.GROUP_ID = :GROUP_ID  " + System.Environment.NewLine +
                "         AND UT.USER_ID=UF.USER_ID  " + System.Environment.NewLine +
                "         AND  " + System.Environment.NewLine +
                "         UF.EBC=1*/  " + System.Environment.NewLine +
                "         )  " + System.Environment.NewLine +
                "         ORDER BY USER_ID  " + System.Environment.NewLine +
                "         INTO :USER_ID,  " + System.Environment.NewLine +
                "          :USER_NAME,  " + System.Environment.NewLine +
                "          :USER_KEY,  " + System.Environment.NewLine +
                "          :GROUPNAME,  " + System.Environment.NewLine +
                "          :LOGIN_COUNT,  " + System.Environment.NewLine +
                "          :LOGIN_DESCRIPTION  " + System.Environment.NewLine +
                "  DO  " + System.Environment.NewLine +
                "  BEGIN  " + System.Environment.NewLine +
                "       COMPUTER_NAMES = NULL;  " + System.Environment.NewLine +
                "       IPADDRESSES = NULL;  " + System.Environment.NewLine +
                "       IF (LOGIN_COUNT > 0) THEN  " + System.Environment.NewLine +
                "       BEGIN  " + System.Environment.NewLine +
                "               FOR  " + System.Environment.NewLine +
                "               SELECT FIRST 10 C.COMPUTER_NAME, C.IP_ADDRESS  " + System.Environment.NewLine +
                "               FROM COMPUTER_TABLE C,  " + System.Environment.NewLine +
                "               COMPUTER_USER_TABLE CU,  " + System.Environment.NewLine +
                "               USER_TABLE U,COMPUTER_FEATURES CF  " + System.Environment.NewLine +
                "               WHERE C.COMPUTER_ID = CU.COMPUTER_ID AND  " + System.Environment.NewLine +
                "                CU.USER_ID = U.USER_ID AND  " + System.Environment.NewLine +
                "                U.USER_ID = :USER_ID AND  " + System.Environment.NewLine +
                "                CU.LOGIN_STATUS = 1  " + System.Environment.NewLine +
                "                AND  " + System.Environment.NewLine +
                "                CF.COMPUTER_ID=C.COMPUTER_ID  " + System.Environment.NewLine +
                "                AND  " + System.Environment.NewLine +
                "                CF.COMPUTER_ID=CU.COMPUTER_ID  " + System.Environment.NewLine +
                "                AND  " + System.Environment.NewLine +
                "                CF.EBC=1  " + System.Environment.NewLine +
                "                INTO :COMPUTER_NAME,  " + System.Environment.NewLine +
                "               :IP_ADDRESS  " + System.Environment.NewLine +
                "               DO  " + System.Environment.NewLine +
                "                BEGIN  " + System.Environment.NewLine +
                "                     IF (COMPUTER_NAMES IS NULL) THEN  " + System.Environment.NewLine +
                "                     COMPUTER_NAMES = COMPUTER_NAME;  " + System.Environment.NewLine +
                "                     ELSE  " + System.Environment.NewLine +
                "                     COMPUTER_NAMES = COMPUTER_NAMES || ', ' || COMPUTER_NAME;  " + System.Environment.NewLine +
                "   " + System.Environment.NewLine +
                "                     IF (IPADDRESSES IS NULL) THEN  " + System.Environment.NewLine +
                "                     IPADDRESSES = IP_ADDRESS;  " + System.Environment.NewLine +
                "                     ELSE  " + System.Environment.NewLine +
                "                     IPADDRESSES = IPADDRESSES || ', ' || IP_ADDRESS;  " + System.Environment.NewLine +
                "                END  " + System.Environment.NewLine +
                "       END  " + System.Environment.NewLine +
                "       ELSE  " + System.Environment.NewLine +
                "       BEGIN  " + System.Environment.NewLine +
                "              COMPUTER_NAMES = '';  " + System.Environment.NewLine +
                "              IPADDRESSES = '';  " + System.Environment.NewLine +
                "       END  " + System.Environment.NewLine +
                "  SUSPEND;  " + System.Environment.NewLine +
                "  END  " + System.Environment.NewLine +
                "   " + System.Environment.NewLine +
                "  END  " + System.Environment.NewLine +
                "  ELSE  " + System.Environment.NewLine +
                "  /*USER_COUNT=0*/  " + System.Environment.NewLine +
                "  BEGIN  " + System.Environment.NewLine +
                "  /*STR='SELECT  DISTINCT  UT.USER_ID,UT.USER_NAME, UT.USER_KEY,  " + System.Environment.NewLine +
                "        (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID = '||:GROUP_ID || 'AND GROUP_TYPE=1) ,  " + System.Environment.NewLine +
                "         UT.LOGIN_COUNT,UT.LOGIN_DESCRIPTION  " + System.Environment.NewLine +
                "         FROM USER_TABLE UT,USER_FEATURES UF  " + System.Environment.NewLine +
                "         WHERE  " + System.Environment.NewLine +
                "         UT.GROUP_ID ='|| :GROUP_ID || '  " + System.Environment.NewLine +
                "         AND  " + System.Environment.NewLine +
                "         (UT.USER_ID=UF.USER_ID AND UF.EBC=1)  " + System.Environment.NewLine +
                "           AND  " + System.Environment.NewLine +
                "         UT.USER_ID NOT IN(SELECT USER_ID FROM COMPUTER_USER_TABLE)  " + System.Environment.NewLine +
                "         ORDER BY USER_ID';  " + System.Environment.NewLine +
                "    FOR EXECUTE STATEMENT(STR) INTO  " + System.Environment.NewLine +
                "          :USER_ID,  " + System.Environment.NewLine +
                "          :USER_NAME,  " + System.Environment.NewLine +
                "          :USER_KEY,  " + System.Environment.NewLine +
                "          :GROUPNAME,  " + System.Environment.NewLine +
                "          :LOGIN_COUNT,  " + System.Environment.NewLine +
                "          :LOGIN_DESCRIPTION*/  " + System.Environment.NewLine +
                "       FOR  SELECT DISTINCT UT.USER_ID,USER_NAME,USER_KEY,  " + System.Environment.NewLine +
                "       GROUPNAME,  " + System.Environment.NewLine +
                "       LOGIN_COUNT,LOGIN_DESCRIPTION FROM USERS_GET_IMPORTED_BC (:GROUP_ID) UT,USER_FEATURES UF  " + System.Environment.NewLine +
                "       WHERE UT.USER_ID=UF.USER_ID AND UF.EBC=1 ORDER BY USER_ID INTO  " + System.Environment.NewLine +
                "          :USER_ID,  " + System.Environment.NewLine +
                "          :USER_NAME,  " + System.Environment.NewLine +
                "          :USER_KEY,  " + System.Environment.NewLine +
                "          :GROUPNAME,  " + System.Environment.NewLine +
                "          :LOGIN_COUNT,  " + System.Environment.NewLine +
                "          :LOGIN_DESCRIPTION  " + System.Environment.NewLine +
                "  DO  " + System.Environment.NewLine +
                "  BEGIN  " + System.Environment.NewLine +
                "       COMPUTER_NAMES = NULL;  " + System.Environment.NewLine +
                "       IPADDRESSES = NULL;  " + System.Environment.NewLine +
                "       IF (LOGIN_COUNT > 0) THEN  " + System.Environment.NewLine +
                "       BEGIN  " + System.Environment.NewLine +
                "               FOR  " + System.Environment.NewLine +
                "               SELECT FIRST 10 C.COMPUTER_NAME, C.IP_ADDRESS  " + System.Environment.NewLine +
                "               FROM COMPUTER_TABLE C,  " + System.Environment.NewLine +
                "               COMPUTER_USER_TABLE CU,  " + System.Environment.NewLine +
                "               USER_TABLE U,COMPUTER_FEATURES CF  " + System.Environment.NewLine +
                "               WHERE C.COMPUTER_ID = CU.COMPUTER_ID AND  " + System.Environment.NewLine +
                "                CU.USER_ID = U.USER_ID AND  " + System.Environment.NewLine +
                "                U.USER_ID = :USER_ID AND  " + System.Environment.NewLine +
                "                CU.LOGIN_STATUS = 1  " + System.Environment.NewLine +
                "                AND  " + System.Environment.NewLine +
                "                CF.COMPUTER_ID=C.COMPUTER_ID  " + System.Environment.NewLine +
                "                AND  " + System.Environment.NewLine +
                "                CF.COMPUTER_ID=CU.COMPUTER_ID  " + System.Environment.NewLine +
                "                AND  " + System.Environment.NewLine +
                "                CF.EBC=1  " + System.Environment.NewLine +
                "                INTO :COMPUTER_NAME,  " + System.Environment.NewLine +
                "               :IP_ADDRESS  " + System.Environment.NewLine +
                "               DO  " + System.Environment.NewLine +
                "                BEGIN  " + System.Environment.NewLine +
                "                     IF (COMPUTER_NAMES IS NULL) THEN  " + System.Environment.NewLine +
                "                     COMPUTER_NAMES = COMPUTER_NAME;  " + System.Environment.NewLine +
                "                     ELSE  " + System.Environment.NewLine +
                "                     COMPUTER_NAMES = COMPUTER_NAMES || ', ' || COMPUTER_NAME;  " + System.Environment.NewLine +
                "   " + System.Environment.NewLine +
                "                     IF (IPADDRESSES IS NULL) THEN  " + System.Environment.NewLine +
                "                     IPADDRESSES = IP_ADDRESS;  " + System.Environment.NewLine +
                "                     ELSE  " + System.Environment.NewLine +
                "                     IPADDRESSES = IPADDRESSES || ', ' || IP_ADDRESS;  " + System.Environment.NewLine +
                "                END  " + System.Environment.NewLine +
                "       END  " + System.Environment.NewLine +
                "       ELSE  " + System.Environment.NewLine +
                "       BEGIN  " + System.Environment.NewLine +
                "              COMPUTER_NAMES = '';  " + System.Environment.NewLine +
                "              IPADDRESSES = '';  " + System.Environment.NewLine +
                "   " + System.Environment.NewLine +
                "       END  " + System.Environment.NewLine +
                "  SUSPEND;  " + System.Environment.NewLine +
                "  END  " + System.Environment.NewLine +
                "  END  " + System.Environment.NewLine +
                "   " + System.Environment.NewLine +
                "   END  " + System.Environment.NewLine +
                "   ELSE  " + System.Environment.NewLine +
                "   BEGIN  " + System.Environment.NewLine +
                "   /*TERMINAL SERVER*/  " + System.Environment.NewLine +
                "    IF(USER_COUNT>0) THEN  " + System.Environment.NewLine +
                "     BEGIN  " + System.Environment.NewLine +
                "     FOR SELECT DISTINCT  UT.USER_ID,UT.USER_NAME, UT.USER_KEY,  " + System.Environment.NewLine +
                "        (SELECT GROUP_NAME FROM GROUP_TABLE  " + System.Environment.NewLine +
                "        WHERE GROUP_ID = :GROUP_ID AND GROUP_TYPE=1) ,  " + System.Environment.NewLine +
                "         UT.LOGIN_COUNT,UT.LOGIN_DESCRIPTION  " + System.Environment.NewLine +
                "         FROM USER_TABLE UT, COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF,USER_FEATURES UF  " + System.Environment.NewLine +
                "         WHERE  " + System.Environment.NewLine +
                "         UT.GROUP_ID = :GROUP_ID  " + System.Environment.NewLine +
                "         AND  " + System.Environment.NewLine +
                "           ((UT.USER_ID=CUT.USER_ID AND UT.USER_ID=UF.USER_ID AND UF.EBC=1)  " + System.Environment.NewLine +
                "          OR  " + System.Environment.NewLine +
                "         (UT.USER_ID=UF.USER_ID AND UF.EBC=1))  " + System.Environment.NewLine +
                "         AND  " + System.Environment.NewLine +
                "         CUT.COMPUTER_ID=CF.COMPUTER_ID  " + System.Environment.NewLine +
                "         AND  " + System.Environment.NewLine +
                "         CF.EBC=1  " + System.Environment.NewLine +
                "         AND  " + System.Environment.NewLine +
                "         UF.EBC=1  " + System.Environment.NewLine +
                "         ORDER BY USER_ID  " + System.Environment.NewLine +
                "         INTO :USER_ID,  " + System.Environment.NewLine +
                "          :USER_NAME,  " + System.Environment.NewLine +
                "          :USER_KEY,  " + System.Environment.NewLine +
                "          :GROUPNAME,  " + System.Environment.NewLine +
                "          :LOGIN_COUNT,  " + System.Environment.NewLine +
                "          :LOGIN_DESCRIPTION  " + System.Environment.NewLine +
                "  DO  " + System.Environment.NewLine +
                "  BEGIN  " + System.Environment.NewLine +
                "       COMPUTER_NAMES = NULL;  " + System.Environment.NewLine +
                "       IPADDRESSES = NULL;  " + System.Environment.NewLine +
                "       IF (LOGIN_COUNT > 0) THEN  " + System.Environment.NewLine +
                "       BEGIN  " + System.Environment.NewLine +
                "               FOR  " + System.Environment.NewLine +
                "               SELECT FIRST 10 C.COMPUTER_NAME, C.IP_ADDRESS  " + System.Environment.NewLine +
                "               FROM COMPUTER_TABLE C,  " + System.Environment.NewLine +
                "               COMPUTER_USER_TABLE CU,  " + System.Environment.NewLine +
                "               USER_TABLE U,COMPUTER_FEATURES CF  " + System.Environment.NewLine +
                "               WHERE C.COMPUTER_ID = CU.COMPUTER_ID AND  " + System.Environment.NewLine +
                "                CU.USER_ID = U.USER_ID AND  " + System.Environment.NewLine +
                "                U.USER_ID = :USER_ID AND  " + System.Environment.NewLine +
                "                CU.LOGIN_STATUS = 1  " + System.Environment.NewLine +
                "                AND  " + System.Environment.NewLine +
                "                CF.COMPUTER_ID=C.COMPUTER_ID  " + System.Environment.NewLine +
                "                AND  " + System.Environment.NewLine +
                "                CF.COMPUTER_ID=CU.COMPUTER_ID  " + System.Environment.NewLine +
                "                AND  " + System.Environment.NewLine +
                "                CF.EBC=1  " + System.Environment.NewLine +
                "                INTO :COMPUTER_NAME,  " + System.Environment.NewLine +
                "               :IP_ADDRESS  " + System.Environment.NewLine +
                "               DO  " + System.Environment.NewLine +
                "                BEGIN  " + System.Environment.NewLine +
                "                     IF (COMPUTER_NAMES IS NULL) THEN  " + System.Environment.NewLine +
                "                     COMPUTER_NAMES = COMPUTER_NAME;  " + System.Environment.NewLine +
                "                     ELSE  " + System.Environment.NewLine +
                "                     COMPUTER_NAMES = COMPUTER_NAMES || ', ' || COMPUTER_NAME;  " + System.Environment.NewLine +
                "   " + System.Environment.NewLine +
                "                     IF (IPADDRESSES IS NULL) THEN  " + System.Environment.NewLine +
                "                     IPADDRESSES = IP_ADDRESS;  " + System.Environment.NewLine +
                "                     ELSE  " + System.Environment.NewLine +
                "                     IPADDRESSES = IPADDRESSES || ', ' || IP_ADDRESS;  " + System.Environment.NewLine +
                "                END  " + System.Environment.NewLine +
                "       END  " + System.Environment.NewLine +
                "       ELSE  " + System.Environment.NewLine +
                "       BEGIN  " + System.Environment.NewLine +
                "              COMPUTER_NAMES = '';  " + System.Environment.NewLine +
                "              IPADDRESSES = '';  " + System.Environment.NewLine +
                "   " + System.Environment.NewLine +
                "       END  " + System.Environment.NewLine +
                "  SUSPEND;  " + System.Environment.NewLine +
                "  END  " + System.Environment.NewLine +
                "     END  " + System.Environment.NewLine +
                "     ELSE  " + System.Environment.NewLine +
                "     BEGIN  " + System.Environment.NewLine +
                "     /*USERCOUNT=0*/  " + System.Environment.NewLine +
                "     STR='SELECT DISTINCT  UT.USER_ID,UT.USER_NAME, UT.USER_KEY,  " + System.Environment.NewLine +
                "        (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID = '||:GROUP_ID || 'AND GROUP_TYPE=1) ,  " + System.Environment.NewLine +
                "         UT.LOGIN_COUNT,UT.LOGIN_DESCRIPTION  " + System.Environment.NewLine +
                "         FROM USER_TABLE UT,USER_FEATURES UF  " + System.Environment.NewLine +
                "         WHERE  " + System.Environment.NewLine +
                "         UT.GROUP_ID ='|| :GROUP_ID || '  " + System.Environment.NewLine +
                "         AND  " + System.Environment.NewLine +
                "         (UT.USER_ID=UF.USER_ID AND UF.EBC=1)  " + System.Environment.NewLine +
                "         AND  " + System.Environment.NewLine +
                "         UF.EBC=1  " + System.Environment.NewLine +
                "         ORDER BY USER_ID';  " + System.Environment.NewLine +
                "    FOR EXECUTE STATEMENT(STR) INTO  " + System.Environment.NewLine +
                "          :USER_ID,  " + System.Environment.NewLine +
                "          :USER_NAME,  " + System.Environment.NewLine +
                "          :USER_KEY,  " + System.Environment.NewLine +
                "          :GROUPNAME,  " + System.Environment.NewLine +
                "          :LOGIN_COUNT,  " + System.Environment.NewLine +
                "          :LOGIN_DESCRIPTION  " + System.Environment.NewLine +
                "   " + System.Environment.NewLine +
                "  DO  " + System.Environment.NewLine +
                "  BEGIN  " + System.Environment.NewLine +
                "       COMPUTER_NAMES = NULL;  " + System.Environment.NewLine +
                "       IPADDRESSES = NULL;  " + System.Environment.NewLine +
                "       IF (LOGIN_COUNT > 0) THEN  " + System.Environment.NewLine +
                "       BEGIN  " + System.Environment.NewLine +
                "               FOR  " + System.Environment.NewLine +
                "               SELECT FIRST 10 C.COMPUTER_NAME, C.IP_ADDRESS  " + System.Environment.NewLine +
                "               FROM COMPUTER_TABLE C,  " + System.Environment.NewLine +
                "               COMPUTER_USER_TABLE CU,  " + System.Environment.NewLine +
                "               USER_TABLE U,COMPUTER_FEATURES CF  " + System.Environment.NewLine +
                "               WHERE C.COMPUTER_ID = CU.COMPUTER_ID AND  " + System.Environment.NewLine +
                "                CU.USER_ID = U.USER_ID AND  " + System.Environment.NewLine +
                "                U.USER_ID = :USER_ID AND  " + System.Environment.NewLine +
                "                CU.LOGIN_STATUS = 1  " + System.Environment.NewLine +
                "                AND  " + System.Environment.NewLine +
                "                CF.COMPUTER_ID=C.COMPUTER_ID  " + System.Environment.NewLine +
                "                AND  " + System.Environment.NewLine +
                "                CF.COMPUTER_ID=CU.COMPUTER_ID  " + System.Environment.NewLine +
                "                AND  " + System.Environment.NewLine +
                "                CF.EBC=1  " + System.Environment.NewLine +
                "                INTO :COMPUTER_NAME,  " + System.Environment.NewLine +
                "               :IP_ADDRESS  " + System.Environment.NewLine +
                "               DO  " + System.Environment.NewLine +
                "                BEGIN  " + System.Environment.NewLine +
                "                     IF (COMPUTER_NAMES IS NULL) THEN  " + System.Environment.NewLine +
                "                     COMPUTER_NAMES = COMPUTER_NAME;  " + System.Environment.NewLine +
                "                     ELSE  " + System.Environment.NewLine +
                "                     COMPUTER_NAMES = COMPUTER_NAMES || ', ' || COMPUTER_NAME;  " + System.Environment.NewLine +
                "   " + System.Environment.NewLine +
                "                     IF (IPADDRESSES IS NULL) THEN  " + System.Environment.NewLine +
                "                     IPADDRESSES = IP_ADDRESS;  " + System.Environment.NewLine +
                "                     ELSE  " + System.Environment.NewLine +
                "                     IPADDRESSES = IPADDRESSES || ', ' || IP_ADDRESS;  " + System.Environment.NewLine +
                "                END  " + System.Environment.NewLine +
                "       END  " + System.Environment.NewLine +
                "       ELSE  " + System.Environment.NewLine +
                "       BEGIN  " + System.Environment.NewLine +
                "              COMPUTER_NAMES = '';  " + System.Environment.NewLine +
                "              IPADDRESSES = '';  " + System.Environment.NewLine +
                "       END  " + System.Environment.NewLine +
                "  SUSPEND;  " + System.Environment.NewLine +
                "  END  " + System.Environment.NewLine +
                "     END  " + System.Environment.NewLine +
                "   " + System.Environment.NewLine +
                "   END  " + System.Environment.NewLine +
                "   END  " + System.Environment.NewLine +
                "   " + System.Environment.NewLine +
                "  IF(SOLUTION=2) THEN  " + System.Environment.NewLine +
                "  BEGIN  " + System.Environment.NewLine +
                "  /*BR*/  " + System.Environment.NewLine +
                "   " + System.Environment.NewLine +
                "  SELECT MODE_OF_LICENCE FROM REGISTRATION_TABLE WHERE SOLUTION =:SOLUTION INTO :LICENCE_MODE;  " + System.Environment.NewLine +
                "  IF (LICENCE_MODE=0) THEN  " + System.Environment.NewLine +
                "  BEGIN  " + System.Environment.NewLine +
                "  /*COMPUTER*/  " + System.Environment.NewLine +
                "  FOR SELECT  DISTINCT  UT.USER_ID,UT.USER_NAME, UT.USER_KEY,  " + System.Environment.NewLine +
                "        (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID = :GROUP_ID AND GROUP_TYPE=1) ,  " + System.Environment.NewLine +
                "         UT.LOGIN_COUNT,UT.LOGIN_DESCRIPTION  " + System.Environment.NewLine +
                "         FROM USER_TABLE UT, COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF  " + System.Environment.NewLine +
                "         WHERE  " + System.Environment.NewLine +
                "         UT.GROUP_ID = :GROUP_ID  " + System.Environment.NewLine +
                "         AND  " + System.Environment.NewLine +
                "         UT.USER_ID=CUT.USER_ID  " + System.Environment.NewLine +
                "         AND  " + System.Environment.NewLine +
                "         CUT.COMPUTER_ID=CF.COMPUTER_ID  " + System.Environment.NewLine +
                "         AND  " + System.Environment.NewLine +
                "         EBR=1  " + System.Environment.NewLine +
                "         ORDER BY USER_ID  " + System.Environment.NewLine +
                "         INTO :USER_ID,  " + System.Environment.NewLine +
                "          :USER_NAME,  " + System.Environment.NewLine +
                "          :USER_KEY,  " + System.Environment.NewLine +
                "          :GROUPNAME,  " + System.Environment.NewLine +
                "          :LOGIN_COUNT,  " + System.Environment.NewLine +
                "          :LOGIN_DESCRIPTION  " + System.Environment.NewLine +
                "  DO  " + System.Environment.NewLine +
                "  BEGIN  " + System.Environment.NewLine +
                "       COMPUTER_NAMES = NULL;  " + System.Environment.NewLine +
                "       IPADDRESSES = NULL;  " + System.Environment.NewLine +
                "       IF (LOGIN_COUNT > 0) THEN  " + System.Environment.NewLine +
                "       BEGIN  " + System.Environment.NewLine +
                "               FOR  " + System.Environment.NewLine +
                "               SELECT FIRST 10 C.COMPUTER_NAME, C.IP_ADDRESS  " + System.Environment.NewLine +
                "               FROM COMPUTER_TABLE C,  " + System.Environment.NewLine +
                "               COMPUTER_USER_TABLE CU,  " + System.Environment.NewLine +
                "               USER_TABLE U,COMPUTER_FEATURES CF  " + System.Environment.NewLine +
                "               WHERE C.COMPUTER_ID = CU.COMPUTER_ID AND  " + System.Environment.NewLine +
                "                CU.USER_ID = U.USER_ID AND  " + System.Environment.NewLine +
                "                U.USER_ID = :USER_ID AND  " + System.Environment.NewLine +
                "                CU.LOGIN_STATUS = 1  " + System.Environment.NewLine +
                "                AND  " + System.Environment.NewLine +
                "                CF.COMPUTER_ID=C.COMPUTER_ID  " + System.Environment.NewLine +
                "                AND  " + System.Environment.NewLine +
                "                CF.COMPUTER_ID=CU.COMPUTER_ID  " + System.Environment.NewLine +
                "                AND  " + System.Environment.NewLine +
                "                CF.EBR=1  " + System.Environment.NewLine +
                "                INTO :COMPUTER_NAME,  " + System.Environment.NewLine +
                "               :IP_ADDRESS  " + System.Environment.NewLine +
                "               DO  " + System.Environment.NewLine +
                "                BEGIN  " + System.Environment.NewLine +
                "                     IF (COMPUTER_NAMES IS NULL) THEN  " + System.Environment.NewLine +
                "                     COMPUTER_NAMES = COMPUTER_NAME;  " + System.Environment.NewLine +
                "                     ELSE  " + System.Environment.NewLine +
                "                     COMPUTER_NAMES = COMPUTER_NAMES || ', ' || COMPUTER_NAME;  " + System.Environment.NewLine +
                "   " + System.Environment.NewLine +
                "                     IF (IPADDRESSES IS NULL) THEN  " + System.Environment.NewLine +
                "                     IPADDRESSES = IP_ADDRESS;  " + System.Environment.NewLine +
                "                     ELSE  " + System.Environment.NewLine +
                "                     IPADDRESSES = IPADDRESSES || ', ' || IP_ADDRESS;  " + System.Environment.NewLine +
                "                END  " + System.Environment.NewLine +
                "       END  " + System.Environment.NewLine +
                "       ELSE  " + System.Environment.NewLine +
                "       BEGIN  " + System.Environment.NewLine +
                "              COMPUTER_NAMES = '';  " + System.Environment.NewLine +
                "              IPADDRESSES = '';  " + System.Environment.NewLine +
                "       END  " + System.Environment.NewLine +
                "  SUSPEND;  " + System.Environment.NewLine +
                "  END  " + System.Environment.NewLine +
                "   " + System.Environment.NewLine +
                "  END  " + System.Environment.NewLine +
                "  ELSE  " + System.Environment.NewLine +
                "  BEGIN  " + System.Environment.NewLine +
                "  /*TERMINAL SERVER*/  " + System.Environment.NewLine +
                "  FOR SELECT DISTINCT  UT.USER_ID,UT.USER_NAME, UT.USER_KEY,  " + System.Environment.NewLine +
                "        (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID = :GROUP_ID AND GROUP_TYPE=1) ,  " + System.Environment.NewLine +
                "         UT.LOGIN_COUNT,UT.LOGIN_DESCRIPTION  " + System.Environment.NewLine +
                "         FROM USER_TABLE UT, COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF,USER_FEATURES UF  " + System.Environment.NewLine +
                "         WHERE  " + System.Environment.NewLine +
                "         UT.GROUP_ID = :GROUP_ID  " + System.Environment.NewLine +
                "         AND  " + System.Environment.NewLine +
                "         UT.USER_ID=CUT.USER_ID  " + System.Environment.NewLine +
                "         AND  " + System.Environment.NewLine +
                "         CUT.COMPUTER_ID=CF.COMPUTER_ID  " + System.Environment.NewLine +
                "         AND  " + System.Environment.NewLine +
                "         CF.EBR=1  " + System.Environment.NewLine +
                "         AND  " + System.Environment.NewLine +
                "         UF.EBR=1  " + System.Environment.NewLine +
                "         AND  " + System.Environment.NewLine +
                "         UF.USER_ID=UT.USER_ID  " + System.Environment.NewLine +
                "         AND  " + System.Environment.NewLine +
                "         UF.USER_ID=CUT.USER_ID  " + System.Environment.NewLine +
                "         ORDER BY USER_ID  " + System.Environment.NewLine +
                "         INTO :USER_ID,  " + System.Environment.NewLine +
                "          :USER_NAME,  " + System.Environment.NewLine +
                "          :USER_KEY,  " + System.Environment.NewLine +
                "          :GROUPNAME,  " + System.Environment.NewLine +
                "          :LOGIN_COUNT,  " + System.Environment.NewLine +
                "          :LOGIN_DESCRIPTION  " + System.Environment.NewLine +
                "  DO  " + System.Environment.NewLine +
                "  BEGIN  " + System.Environment.NewLine +
                "       COMPUTER_NAMES = NULL;  " + System.Environment.NewLine +
                "       IPADDRESSES = NULL;  " + System.Environment.NewLine +
                "       IF (LOGIN_COUNT > 0) THEN  " + System.Environment.NewLine +
                "       BEGIN  " + System.Environment.NewLine +
                "               FOR  " + System.Environment.NewLine +
                "               SELECT FIRST 10 C.COMPUTER_NAME, C.IP_ADDRESS  " + System.Environment.NewLine +
                "               FROM COMPUTER_TABLE C,  " + System.Environment.NewLine +
                "               COMPUTER_USER_TABLE CU,  " + System.Environment.NewLine +
                "               USER_TABLE U,COMPUTER_FEATURES CF  " + System.Environment.NewLine +
                "               WHERE C.COMPUTER_ID = CU.COMPUTER_ID AND  " + System.Environment.NewLine +
                "                CU.USER_ID = U.USER_ID AND  " + System.Environment.NewLine +
                "                U.USER_ID = :USER_ID AND  " + System.Environment.NewLine +
                "                CU.LOGIN_STATUS = 1  " + System.Environment.NewLine +
                "                AND  " + System.Environment.NewLine +
                "                CF.COMPUTER_ID=C.COMPUTER_ID  " + System.Environment.NewLine +
                "                AND  " + System.Environment.NewLine +
                "                CF.COMPUTER_ID=CU.COMPUTER_ID  " + System.Environment.NewLine +
                "                AND  " + System.Environment.NewLine +
                "                CF.EBR=1  " + System.Environment.NewLine +
                "                INTO :COMPUTER_NAME,  " + System.Environment.NewLine +
                "               :IP_ADDRESS  " + System.Environment.NewLine +
                "               DO  " + System.Environment.NewLine +
                "                BEGIN  " + System.Environment.NewLine +
                "                     IF (COMPUTER_NAMES IS NULL) THEN  " + System.Environment.NewLine +
                "                     COMPUTER_NAMES = COMPUTER_NAME;  " + System.Environment.NewLine +
                "                     ELSE  " + System.Environment.NewLine +
                "                     COMPUTER_NAMES = COMPUTER_NAMES || ', ' || COMPUTER_NAME;  " + System.Environment.NewLine +
                "   " + System.Environment.NewLine +
                "                     IF (IPADDRESSES IS NULL) THEN  " + System.Environment.NewLine +
                "                     IPADDRESSES = IP_ADDRESS;  " + System.Environment.NewLine +
                "                     ELSE  " + System.Environment.NewLine +
                "                     IPADDRESSES = IPADDRESSES || ', ' || IP_ADDRESS;  " + System.Environment.NewLine +
                "                END  " + System.Environment.NewLine +
                "       END  " + System.Environment.NewLine +
                "       ELSE  " + System.Environment.NewLine +
                "       BEGIN  " + System.Environment.NewLine +
                "              COMPUTER_NAMES = '';  " + System.Environment.NewLine +
                "              IPADDRESSES = '';  " + System.Environment.NewLine +
                "       END  " + System.Environment.NewLine +
                "  SUSPEND;  " + System.Environment.NewLine +
                "  END  " + System.Environment.NewLine +
                "  END  " + System.Environment.NewLine +
                "   " + System.Environment.NewLine +
                "   " + System.Environment.NewLine +
                "  END  " + System.Environment.NewLine +
                "   " + System.Environment.NewLine +
                "  IF(SOLUTION=3) THEN  " + System.Environment.NewLine +
                "  BEGIN  " + System.Environment.NewLine +
                "  /*PM*/  " + System.Environment.NewLine +
                "   " + System.Environment.NewLine +
                "  SELECT MODE_OF_LICENCE FROM REGISTRATION_TABLE WHERE SOLUTION =:SOLUTION INTO :LICENCE_MODE;  " + System.Environment.NewLine +
                "  IF (LICENCE_MODE=0) THEN  " + System.Environment.NewLine +
                "  BEGIN  " + System.Environment.NewLine +
                "  /*COMPUTER*/  " + System.Environment.NewLine +
                "  FOR SELECT  DISTINCT  UT.USER_ID,UT.USER_NAME, UT.USER_KEY,  " + System.Environment.NewLine +
                "        (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID = :GROUP_ID AND GROUP_TYPE=1) ,  " + System.Environment.NewLine +
                "         UT.LOGIN_COUNT,UT.LOGIN_DESCRIPTION  " + System.Environment.NewLine +
                "         FROM USER_TABLE UT, COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF  " + System.Environment.NewLine +
                "         WHERE  " + System.Environment.NewLine +
                "         UT.GROUP_ID = :GROUP_ID  " + System.Environment.NewLine +
                "         AND  " + System.Environment.NewLine +
                "         UT.USER_ID=CUT.USER_ID  " + System.Environment.NewLine +
                "         AND  " + System.Environment.NewLine +
                "         CUT.COMPUTER_ID=CF.COMPUTER_ID  " + System.Environment.NewLine +
                "         AND  " + System.Environment.NewLine +
                "         EPM=1  " + System.Environment.NewLine +
                "         ORDER BY USER_ID  " + System.Environment.NewLine +
                "         INTO :USER_ID,  " + System.Environment.NewLine +
                "          :USER_NAME,  " + System.Environment.NewLine +
                "          :USER_KEY,  " + System.Environment.NewLine +
                "          :GROUPNAME,  " + System.Environment.NewLine +
                "          :LOGIN_COUNT,  " + System.Environment.NewLine +
                "          :LOGIN_DESCRIPTION  " + System.Environment.NewLine +
                "  DO  " + System.Environment.NewLine +
                "  BEGIN  " + System.Environment.NewLine +
                "       COMPUTER_NAMES = NULL;  " + System.Environment.NewLine +
                "       IPADDRESSES = NULL;  " + System.Environment.NewLine +
                "       IF (LOGIN_COUNT > 0) THEN  " + System.Environment.NewLine +
                "       BEGIN  " + System.Environment.NewLine +
                "               FOR  " + System.Environment.NewLine +
                "               SELECT FIRST 10 C.COMPUTER_NAME, C.IP_ADDRESS  " + System.Environment.NewLine +
                "               FROM COMPUTER_TABLE C,  " + System.Environment.NewLine +
                "               COMPUTER_USER_TABLE CU,  " + System.Environment.NewLine +
                "               USER_TABLE U,COMPUTER_FEATURES CF  " + System.Environment.NewLine +
                "               WHERE C.COMPUTER_ID = CU.COMPUTER_ID AND  " + System.Environment.NewLine +
                "                CU.USER_ID = U.USER_ID AND  " + System.Environment.NewLine +
                "                U.USER_ID = :USER_ID AND  " + System.Environment.NewLine +
                "                CU.LOGIN_STATUS = 1  " + System.Environment.NewLine +
                "                AND  " + System.Environment.NewLine +
                "                CF.COMPUTER_ID=C.COMPUTER_ID  " + System.Environment.NewLine +
                "                AND  " + System.Environment.NewLine +
                "                CF.COMPUTER_ID=CU.COMPUTER_ID  " + System.Environment.NewLine +
                "                AND  " + System.Environment.NewLine +
                "                CF.EPM=1  " + System.Environment.NewLine +
                "                INTO :COMPUTER_NAME,  " + System.Environment.NewLine +
                "               :IP_ADDRESS  " + System.Environment.NewLine +
                "               DO  " + System.Environment.NewLine +
                "                BEGIN  " + System.Environment.NewLine +
                "                     IF (COMPUTER_NAMES IS NULL) THEN  " + System.Environment.NewLine +
                "                     COMPUTER_NAMES = COMPUTER_NAME;  " + System.Environment.NewLine +
                "                     ELSE  " + System.Environment.NewLine +
                "                     COMPUTER_NAMES = COMPUTER_NAMES || ', ' || COMPUTER_NAME;  " + System.Environment.NewLine +
                "   " + System.Environment.NewLine +
                "                     IF (IPADDRESSES IS NULL) THEN  " + System.Environment.NewLine +
                "                     IPADDRESSES = IP_ADDRESS;  " + System.Environment.NewLine +
                "                     ELSE  " + System.Environment.NewLine +
                "                     IPADDRESSES = IPADDRESSES || ', ' || IP_ADDRESS;  " + System.Environment.NewLine +
                "                END  " + System.Environment.NewLine +
                "       END  " + System.Environment.NewLine +
                "       ELSE  " + System.Environment.NewLine +
                "       BEGIN  " + System.Environment.NewLine +
                "              COMPUTER_NAMES = '';  " + System.Environment.NewLine +
                "              IPADDRESSES = '';  " + System.Environment.NewLine +
                "       END  " + System.Environment.NewLine +
                "  SUSPEND;  " + System.Environment.NewLine +
                "  END  " + System.Environment.NewLine +
                "   " + System.Environment.NewLine +
                "  END  " + System.Environment.NewLine +
                "  ELSE  " + System.Environment.NewLine +
                "  BEGIN  " + System.Environment.NewLine +
                "  /*TERMINAL SERVER*/  " + System.Environment.NewLine +
                "  FOR SELECT DISTINCT  UT.USER_ID,UT.USER_NAME, UT.USER_KEY,  " + System.Environment.NewLine +
                "        (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID = :GROUP_ID AND GROUP_TYPE=1) ,  " + System.Environment.NewLine +
                "         UT.LOGIN_COUNT,UT.LOGIN_DESCRIPTION  " + System.Environment.NewLine +
                "         FROM USER_TABLE UT, COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF,USER_FEATURES UF  " + System.Environment.NewLine +
                "         WHERE  " + System.Environment.NewLine +
                "         UT.GROUP_ID = :GROUP_ID  " + System.Environment.NewLine +
                "         AND  " + System.Environment.NewLine +
                "         UT.USER_ID=CUT.USER_ID  " + System.Environment.NewLine +
                "         AND  " + System.Environment.NewLine +
                "         CUT.COMPUTER_ID=CF.COMPUTER_ID  " + System.Environment.NewLine +
                "         AND  " + System.Environment.NewLine +
                "         CF.EPM=1  " + System.Environment.NewLine +
                "         AND  " + System.Environment.NewLine +
                "         UF.EPM=1  " + System.Environment.NewLine +
                "         AND  " + System.Environment.NewLine +
                "         UF.USER_ID=UT.USER_ID  " + System.Environment.NewLine +
                "         AND  " + System.Environment.NewLine +
                "         UF.USER_ID=CUT.USER_ID  " + System.Environment.NewLine +
                "         ORDER BY USER_ID  " + System.Environment.NewLine +
                "         INTO :USER_ID,  " + System.Environment.NewLine +
                "          :USER_NAME,  " + System.Environment.NewLine +
                "          :USER_KEY,  " + System.Environment.NewLine +
                "          :GROUPNAME,  " + System.Environment.NewLine +
                "          :LOGIN_COUNT,  " + System.Environment.NewLine +
                "          :LOGIN_DESCRIPTION  " + System.Environment.NewLine +
                "  DO  " + System.Environment.NewLine +
                "  BEGIN  " + System.Environment.NewLine +
                "       COMPUTER_NAMES = NULL;  " + System.Environment.NewLine +
                "       IPADDRESSES = NULL;  " + System.Environment.NewLine +
                "       IF (LOGIN_COUNT > 0) THEN  " + System.Environment.NewLine +
                "       BEGIN  " + System.Environment.NewLine +
                "               FOR  " + System.Environment.NewLine +
                "               SELECT FIRST 10 C.COMPUTER_NAME, C.IP_ADDRESS  " + System.Environment.NewLine +
                "               FROM COMPUTER_TABLE C,  " + System.Environment.NewLine +
                "               COMPUTER_USER_TABLE CU,  " + System.Environment.NewLine +
                "               USER_TABLE U,COMPUTER_FEATURES CF  " + System.Environment.NewLine +
                "               WHERE C.COMPUTER_ID = CU.COMPUTER_ID AND  " + System.Environment.NewLine +
                "                CU.USER_ID = U.USER_ID AND  " + System.Environment.NewLine +
                "                U.USER_ID = :USER_ID AND  " + System.Environment.NewLine +
                "                CU.LOGIN_STATUS = 1  " + System.Environment.NewLine +
                "                AND  " + System.Environment.NewLine +
                "                CF.COMPUTER_ID=C.COMPUTER_ID  " + System.Environment.NewLine +
                "                AND  " + System.Environment.NewLine +
                "                CF.COMPUTER_ID=CU.COMPUTER_ID  " + System.Environment.NewLine +
                "                AND  " + System.Environment.NewLine +
                "                CF.EPM=1  " + System.Environment.NewLine +
                "                INTO :COMPUTER_NAME,  " + System.Environment.NewLine +
                "               :IP_ADDRESS  " + System.Environment.NewLine +
                "               DO  " + System.Environment.NewLine +
                "                BEGIN  " + System.Environment.NewLine +
                "                     IF (COMPUTER_NAMES IS NULL) THEN  " + System.Environment.NewLine +
                "                     COMPUTER_NAMES = COMPUTER_NAME;  " + System.Environment.NewLine +
                "                     ELSE  " + System.Environment.NewLine +
                "                     COMPUTER_NAMES = COMPUTER_NAMES || ', ' || COMPUTER_NAME;  " + System.Environment.NewLine +
                "   " + System.Environment.NewLine +
                "                     IF (IPADDRESSES IS NULL) THEN  " + System.Environment.NewLine +
                "                     IPADDRESSES = IP_ADDRESS;  " + System.Environment.NewLine +
                "                     ELSE  " + System.Environment.NewLine +
                "                     IPADDRESSES = IPADDRESSES || ', ' || IP_ADDRESS;  " + System.Environment.NewLine +
                "                END  " + System.Environment.NewLine +
                "       END  " + System.Environment.NewLine +
                "       ELSE  " + System.Environment.NewLine +
                "       BEGIN  " + System.Environment.NewLine +
                "              COMPUTER_NAMES = '';  " + System.Environment.NewLine +
                "              IPADDRESSES = '';  " + System.Environment.NewLine +
                "       END  " + System.Environment.NewLine +
                "  SUSPEND;  " + System.Environment.NewLine +
                "  END  " + System.Environment.NewLine +
                "  END  " + System.Environment.NewLine +
                "   " + System.Environment.NewLine +
                "  END  " + System.Environment.NewLine +
                "   " + System.Environment.NewLine +
                "  IF(SOLUTION=-1) THEN  " + System.Environment.NewLine +
                "  BEGIN  " + System.Environment.NewLine +
                "  /*CW*/  " + System.Environment.NewLine +
                "  FOR  " + System.Environment.NewLine +
                "     SELECT  DISTINCT  USER_ID,  " + System.Environment.NewLine +
                "            USER_NAME,  " + System.Environment.NewLine +
                "            USER_KEY,  " + System.Environment.NewLine +
                "            (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID = :GROUP_ID AND GROUP_TYPE=1),  " + System.Environment.NewLine +
                "            LOGIN_COUNT,  " + System.Environment.NewLine +
                "            LOGIN_DESCRIPTION  " + System.Environment.NewLine +
                "     FROM USER_TABLE  " + System.Environment.NewLine +
                "     WHERE GROUP_ID = :GROUP_ID  " + System.Environment.NewLine +
                "     ORDER BY USER_ID  " + System.Environment.NewLine +
                "     INTO :USER_ID,  " + System.Environment.NewLine +
                "          :USER_NAME,  " + System.Environment.NewLine +
                "          :USER_KEY,  " + System.Environment.NewLine +
                "          :GROUPNAME,  " + System.Environment.NewLine +
                "          :LOGIN_COUNT,  " + System.Environment.NewLine +
                "          :LOGIN_DESCRIPTION  " + System.Environment.NewLine +
                "  DO  " + System.Environment.NewLine +
                "  BEGIN  " + System.Environment.NewLine +
                "       COMPUTER_NAMES = NULL;  " + System.Environment.NewLine +
                "       IPADDRESSES = NULL;  " + System.Environment.NewLine +
                "       IF (LOGIN_COUNT > 0) THEN  " + System.Environment.NewLine +
                "       BEGIN  " + System.Environment.NewLine +
                "               FOR  " + System.Environment.NewLine +
                "               SELECT FIRST 10 C.COMPUTER_NAME, C.IP_ADDRESS  " + System.Environment.NewLine +
                "               FROM COMPUTER_TABLE C,  " + System.Environment.NewLine +
                "               COMPUTER_USER_TABLE CU,  " + System.Environment.NewLine +
                "               USER_TABLE U  " + System.Environment.NewLine +
                "               WHERE C.COMPUTER_ID = CU.COMPUTER_ID AND  " + System.Environment.NewLine +
                "                CU.USER_ID = U.USER_ID AND  " + System.Environment.NewLine +
                "                U.USER_ID = :USER_ID AND  " + System.Environment.NewLine +
                "                CU.LOGIN_STATUS = 1  " + System.Environment.NewLine +
                "                INTO :COMPUTER_NAME,  " + System.Environment.NewLine +
                "               :IP_ADDRESS  " + System.Environment.NewLine +
                "               DO  " + System.Environment.NewLine +
                "                BEGIN  " + System.Environment.NewLine +
                "                     IF (COMPUTER_NAMES IS NULL) THEN  " + System.Environment.NewLine +
                "                     COMPUTER_NAMES = COMPUTER_NAME;  " + System.Environment.NewLine +
                "                     ELSE  " + System.Environment.NewLine +
                "                     COMPUTER_NAMES = COMPUTER_NAMES || ', ' || COMPUTER_NAME;  " + System.Environment.NewLine +
                "   " + System.Environment.NewLine +
                "                     IF (IPADDRESSES IS NULL) THEN  " + System.Environment.NewLine +
                "                     IPADDRESSES = IP_ADDRESS;  " + System.Environment.NewLine +
                "                     ELSE  " + System.Environment.NewLine +
                "                     IPADDRESSES = IPADDRESSES || ', ' || IP_ADDRESS;  " + System.Environment.NewLine +
                "                END  " + System.Environment.NewLine +
                "       END  " + System.Environment.NewLine +
                "       ELSE  " + System.Environment.NewLine +
                "       BEGIN  " + System.Environment.NewLine +
                "              COMPUTER_NAMES = '';  " + System.Environment.NewLine +
                "              IPADDRESSES = '';  " + System.Environment.NewLine +
                "       END  " + System.Environment.NewLine +
                "  SUSPEND;  " + System.Environment.NewLine +
                "  END  " + System.Environment.NewLine +
                "  END  " + System.Environment.NewLine +
                "   " + System.Environment.NewLine +
                "  END  " + System.Environment.NewLine +
                " END;";
        }
    }

}
