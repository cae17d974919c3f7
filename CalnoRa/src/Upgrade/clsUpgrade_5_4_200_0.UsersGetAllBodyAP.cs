/*
 * Builds the body text of a Firebird stored procedure and hands it back as one string. The text
 * lists users of one group for solution 0, with each user's logged-in computer names and IP
 * addresses attached. It picks one of several user queries, runs it as dynamic SQL, and emits one
 * row per user with SUSPEND. The text holds no declarations, so it only compiles inside a
 * procedure header that declares SOLUTION, GROUP_ID, STR_SORTED and every variable it assigns.
 */
using System;
using FirebirdSql.Data.FirebirdClient;

namespace CalnoRa.Upgrade
{
    partial class clsUpgrade_5_4_200_0
    {
        /// <summary>
        /// Returns the procedure body without touching any database. When SOLUTION is not 0, the
        /// outer IF skips everything and the procedure yields no rows. The branch is picked from
        /// two counts and the licence mode. USER_COUNT counts USER_TABLE rows matched in
        /// VUSER_COUNT_AP. TEMP_USER_COUNT counts group users that have no COMPUTER_USER_TABLE row.
        /// LICENCE_MODE 0 takes the COMPUTER branch. Any other value goes to the TERMINAL SERVER
        /// branch, and so does a missing REGISTRATION_TABLE row, because IF on NULL=0 is not true.
        /// </summary>
        public string SP_USER_GET_ALL_AP()
        {
            // Every fragment ends with Environment.NewLine, so words on adjacent lines never fuse;
            // multi-line quoted literals inside STR also keep those newlines. GROUP_ID is
            // concatenated into each dynamic query as text, and STR_SORTED is appended verbatim
            // after it. Example for mode 0, USER_COUNT 3, TEMP_USER_COUNT 2: the query is a UNION
            // ALL of computer-linked users with CF.EAP=1 and UF.EAP=1, plus users from
            // USERS_GET_IMPORTED_AP(GROUP_ID) with UF.EAP=1. With TEMP_USER_COUNT 0, only the
            // first half runs. With USER_COUNT 0, only the imported half runs.
            string SP_USER_GET_ALL_AP = "" +
              " IF(SOLUTION = 0) THEN        /*AP*/ " + Environment.NewLine +
              "  \tBEGIN  " + Environment.NewLine +
              "  \t   SELECT COUNT(UT.USER_ID) FROM USER_TABLE UT,VUSER_COUNT_AP  VC  " + Environment.NewLine +
              " \t \t  WHERE  UT.USER_ID=VC.USER_ID INTO :USER_COUNT;  " + Environment.NewLine +
              "  \t  TEMP_USER_COUNT=0;  " + Environment.NewLine +
              "  \t   " + Environment.NewLine +
              " \t  SELECT COUNT(UT.USER_ID) FROM USER_TABLE UT  " + Environment.NewLine +
              "  \t  \tLEFT OUTER JOIN COMPUTER_USER_TABLE CUT ON (UT.USER_ID = CUT.USER_ID)  " + Environment.NewLine +
              "  \t  \tWHERE CUT.USER_ID IS NULL AND UT.GROUP_ID=:GROUP_ID INTO :TEMP_USER_COUNT;  " + Environment.NewLine +
              " \t   " + Environment.NewLine +
              "  \t   SELECT MODE_OF_LICENCE FROM REGISTRATION_TABLE WHERE SOLUTION =:SOLUTION INTO :LICENCE_MODE;  " + Environment.NewLine +
              "  \t\tIF (LICENCE_MODE=0) THEN  " + Environment.NewLine +
              " \t\t  BEGIN  " + Environment.NewLine +
              " \t\t\t  /*COMPUTER*/  " + Environment.NewLine +
              " \t\t\t  IF(USER_COUNT>0) THEN  " + Environment.NewLine +
              " \t\t\t\tBEGIN  " + Environment.NewLine +
              " \t\t\t\tIF(TEMP_USER_COUNT>0) THEN  " + Environment.NewLine +
              " \t\t\t\t\tBEGIN  " + Environment.NewLine +
              " \t\t\t\t\t  STR =  ' SELECT USER_ID,USER_NAME, USER_KEY, GROUP_NAME , LOGIN_COUNT,LOGIN_DESCRIPTION FROM  " + Environment.NewLine +
              " \t\t\t\t\t\t (  " + Environment.NewLine +
              " \t\t\t\t\t\t SELECT  DISTINCT  UT.USER_ID, UT.USER_NAME,  " + Environment.NewLine +
              " \t\t\t\t\t\t UT.USER_KEY,  " + Environment.NewLine +
              " \t\t\t\t\t\t (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID = '||:GROUP_ID||' AND GROUP_TYPE=1),  " + Environment.NewLine +
              " \t\t\t\t\t\t  UT.LOGIN_COUNT,UT.LOGIN_DESCRIPTION  " + Environment.NewLine +
              " \t\t\t\t\t\t  FROM  USER_TABLE UT,  COMPUTER_USER_TABLE CUT,  COMPUTER_FEATURES CF,  " + Environment.NewLine +
              " \t\t\t\t\t\t  USER_FEATURES UF  WHERE  UT.GROUP_ID = '||:GROUP_ID||' AND  UT.USER_ID=CUT.USER_ID  " + Environment.NewLine +
              " \t\t\t\t\t\t  AND  UT.USER_ID=UF.USER_ID  AND  CUT.COMPUTER_ID=CF.COMPUTER_ID  AND  CF.EAP=1 AND  UF.EAP=1  " + Environment.NewLine +
              " \t\t\t\t\t\t  UNION ALL  " + Environment.NewLine +
              " \t\t\t\t\t\t SELECT DISTINCT UT.USER_ID,USER_NAME,USER_KEY, GROUPNAME,  " + Environment.NewLine +
              " \t\t\t\t\t\t  LOGIN_COUNT,LOGIN_DESCRIPTION FROM USERS_GET_IMPORTED_AP ('||:GROUP_ID||') UT,USER_FEATURES UF  " + Environment.NewLine +
              " \t\t\t\t\t\t  WHERE UT.USER_ID=UF.USER_ID AND UF.EAP=1 ) '||:STR_SORTED ;  " + Environment.NewLine +
              "              \t\t\t   " + Environment.NewLine +
              " \t\t\t\t\t\t FOR EXECUTE STATEMENT(STR)    " + Environment.NewLine +
              " \t\t\t\t\t\t  INTO :USER_ID, :USER_NAME, :USER_KEY, :GROUPNAME, :LOGIN_COUNT, :LOGIN_DESCRIPTION  " + Environment.NewLine +
              " \t\t\t\t\t\tDO  " + Environment.NewLine +
              " \t\t\t\t\t\t BEGIN  " + Environment.NewLine +
              " \t\t\t\t\t\t\t  COMPUTER_NAMES = NULL;  " + Environment.NewLine +
              " \t\t\t\t\t\t\t  IPADDRESSES = NULL;  " + Environment.NewLine +
              " \t\t\t\t\t\t\t  IF (LOGIN_COUNT > 0) THEN  " + Environment.NewLine +
              " \t\t\t\t\t\t\t\tBEGIN  " + Environment.NewLine +
              " \t\t\t\t\t\t\t\t   FOR SELECT FIRST 10 C.COMPUTER_NAME, C.IP_ADDRESS  " + Environment.NewLine +
              " \t\t\t\t\t\t\t\t\t  FROM COMPUTER_TABLE C " + Environment.NewLine +
              " \t\t\t\t\t\t\t\t\t  INNER JOIN COMPUTER_USER_TABLE CU ON C.COMPUTER_ID = CU.COMPUTER_ID  " + Environment.NewLine +
              " \t\t\t\t\t\t\t\t\t  INNER JOIN USER_TABLE U ON CU.USER_ID = U.USER_ID  " + Environment.NewLine +
              " \t\t\t\t\t\t\t\t\t  INNER JOIN COMPUTER_FEATURES CF ON CF.COMPUTER_ID=C.COMPUTER_ID  AND  CF.COMPUTER_ID=CU.COMPUTER_ID    " + Environment.NewLine +
              " \t\t\t\t\t\t\t\t\t  WHERE U.USER_ID = :USER_ID AND CU.LOGIN_STATUS = 1 AND CF.EAP=1  " + Environment.NewLine +
              " \t\t\t\t\t\t\t\t\t  INTO :COMPUTER_NAME,   :IP_ADDRESS  " + Environment.NewLine +
              " \t\t\t\t\t\t\t\t\t\tDO  " + Environment.NewLine +
              " \t\t\t\t\t\t\t\t\t\t BEGIN  " + Environment.NewLine +
              " \t\t\t\t\t\t\t\t\t\t\t  IF (COMPUTER_NAMES IS NULL) THEN  " + Environment.NewLine +
              " \t\t\t\t\t\t\t\t\t\t\t\t  COMPUTER_NAMES = COMPUTER_NAME;  " + Environment.NewLine +
              " \t\t\t\t\t\t\t\t\t\t\t  ELSE  " + Environment.NewLine +
              " \t\t\t\t\t\t\t\t\t\t\t\t  COMPUTER_NAMES = COMPUTER_NAMES || ', ' || COMPUTER_NAME;  " + Environment.NewLine +
              "           \t\t\t\t\t\t\t\t\t " + Environment.NewLine +
              " \t\t\t\t\t\t\t\t\t\t\t  IF (IPADDRESSES IS NULL) THEN  " + Environment.NewLine +
              " \t\t\t\t\t\t\t\t\t\t\t\t  IPADDRESSES = IP_ADDRESS;  " + Environment.NewLine +
              " \t\t\t\t\t\t\t\t\t\t\t  ELSE  " + Environment.NewLine +
              " \t\t\t\t\t\t\t\t\t\t\t\t  IPADDRESSES = IPADDRESSES || ', ' || IP_ADDRESS;  " + Environment.NewLine +
              " \t\t\t\t\t\t\t\t\t\t END  " + Environment.NewLine +
              " \t\t\t\t\t\t\t\tEND  " + Environment.NewLine +
              " \t\t\t\t\t\t\t  ELSE  " + Environment.NewLine +
              " \t\t\t\t\t\t\t\tBEGIN  " + Environment.NewLine +
              " \t\t\t\t\t\t\t\t\t   COMPUTER_NAMES = '';  " + Environment.NewLine +
              " \t\t\t\t\t\t\t\t\t   IPADDRESSES = '';  " + Environment.NewLine +
              " \t\t\t\t\t\t\t\tEND  " + Environment.NewLine +
              " \t\t\t\t\t\t SUSPEND;  " + Environment.NewLine +
              " \t\t\t\t\t\t END  " + Environment.NewLine +
              " \t\t\t\t\tEND  " + Environment.NewLine +
              " \t\t\t\tELSE  " + Environment.NewLine +
              " \t\t\t\t\tBEGIN  " + Environment.NewLine +
              " \t\t\t\t\t  STR = 'SELECT  DISTINCT  UT.USER_ID, UT.USER_NAME,  UT.USER_KEY,  " + Environment.NewLine +
              " \t\t\t\t\t\t (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID = '||:GROUP_ID ||' AND GROUP_TYPE=1),  " + Environment.NewLine +
              " \t\t\t\t\t\t  UT.LOGIN_COUNT,UT.LOGIN_DESCRIPTION  " + Environment.NewLine +
              " \t\t\t\t\t\t  FROM  " + Environment.NewLine +
              " \t\t\t\t\t\t  USER_TABLE UT,  COMPUTER_USER_TABLE CUT, COMPUTER_FEATURES CF, USER_FEATURES UF  " + Environment.NewLine +
              " \t\t\t\t\t\t  WHERE  " + Environment.NewLine +
              " \t\t\t\t\t\t  UT.GROUP_ID = '||:GROUP_ID||'  AND UT.USER_ID=CUT.USER_ID  AND UT.USER_ID=UF.USER_ID  AND  CUT.COMPUTER_ID=CF.COMPUTER_ID  " + Environment.NewLine +
              " \t\t\t\t\t\t  AND  CF.EAP=1 AND   UF.EAP=1  '|| STR_SORTED;   " + Environment.NewLine +
              " \t\t\t\t\t\t  FOR EXECUTE STATEMENT(STR)   " + Environment.NewLine +
              " \t\t\t\t\t\t  INTO :USER_ID, :USER_NAME, :USER_KEY,  :GROUPNAME,  :LOGIN_COUNT, :LOGIN_DESCRIPTION  " + Environment.NewLine +
              " \t\t\t\t\tDO  " + Environment.NewLine +
              " \t\t\t\t\t BEGIN  " + Environment.NewLine +
              " \t\t\t\t\t\t  COMPUTER_NAMES = NULL;  " + Environment.NewLine +
              " \t\t\t\t\t\t  IPADDRESSES = NULL;  " + Environment.NewLine +
              " \t\t\t\t\t\t  IF (LOGIN_COUNT > 0) THEN  " + Environment.NewLine +
              " \t\t\t\t\t\t\tBEGIN  " + Environment.NewLine +
              " \t\t\t\t\t\t\t\tFOR SELECT FIRST 10 C.COMPUTER_NAME, C.IP_ADDRESS  " + Environment.NewLine +
              " \t\t\t\t\t\t\t\t\tFROM COMPUTER_TABLE C " + Environment.NewLine +
              " \t\t\t\t\t\t\t\t\t  INNER JOIN  COMPUTER_USER_TABLE CU ON C.COMPUTER_ID = CU.COMPUTER_ID   " + Environment.NewLine +
              " \t\t\t\t\t\t\t\t\t  INNER JOIN  USER_TABLE U ON CU.USER_ID = U.USER_ID  " + Environment.NewLine +
              " \t\t\t\t\t\t\t\t\t  INNER JOIN  COMPUTER_FEATURES CF ON CF.COMPUTER_ID=C.COMPUTER_ID AND  CF.COMPUTER_ID=CU.COMPUTER_ID   " + Environment.NewLine +
              " \t\t\t\t\t\t\t\t\tWHERE U.USER_ID = :USER_ID AND CU.LOGIN_STATUS = 1 AND  CF.EAP=1  " + Environment.NewLine +
              " \t\t\t\t\t\t\t\t\t INTO :COMPUTER_NAME, :IP_ADDRESS  " + Environment.NewLine +
              " \t\t\t\t\t\t\t\t\tDO  " + Environment.NewLine +
              " \t\t\t\t\t\t\t\t\t BEGIN  " + Environment.NewLine +
              " \t\t\t\t\t\t\t\t\t\t  IF (COMPUTER_NAMES IS NULL) THEN  " + Environment.NewLine +
              " \t\t\t\t\t\t\t\t\t\t\tCOMPUTER_NAMES = COMPUTER_NAME;  " + Environment.NewLine +
              " \t\t\t\t\t\t\t\t\t\t  ELSE  " + Environment.NewLine +
              " \t\t\t\t\t\t\t\t\t\t\tCOMPUTER_NAMES = COMPUTER_NAMES || ', ' || COMPUTER_NAME;  " + Environment.NewLine +
              "             \t\t\t\t\t\t\t   " + Environment.NewLine +
              " \t\t\t\t\t\t\t\t\t\t  IF (IPADDRESSES IS NULL) THEN  " + Environment.NewLine +
              " \t\t\t\t\t\t\t\t\t\t\t IPADDRESSES = IP_ADDRESS;  " + Environment.NewLine +
              " \t\t\t\t\t\t\t\t\t\t  ELSE  " + Environment.NewLine +
              " \t\t\t\t\t\t\t\t\t\t\tIPADDRESSES = IPADDRESSES || ', ' || IP_ADDRESS;  " + Environment.NewLine +
              " \t\t\t\t\t\t\t\t\t END  " + Environment.NewLine +
              " \t\t\t\t\t\t\tEND  " + Environment.NewLine +
              " \t\t\t\t\t\t  ELSE  " + Environment.NewLine +
              " \t\t\t\t\t\t\t  BEGIN  " + Environment.NewLine +
              " \t\t\t\t\t\t\t\t\t COMPUTER_NAMES = '';  " + Environment.NewLine +
              " \t\t\t\t\t\t\t\t\t IPADDRESSES = '';  " + Environment.NewLine +
              " \t\t\t\t\t\t\t  END  " + Environment.NewLine +
              " \t\t\t\t\t\tSUSPEND;  " + Environment.NewLine +
              " \t\t\t\t\t END  " + Environment.NewLine +
              " \t\t\t\t   END  " + Environment.NewLine +
              " \t\t\t   END  " + Environment.NewLine +
              " \t\t  ELSE  " + Environment.NewLine +
              " \t\t\t  /*USER_COUNT=0*/  " + Environment.NewLine +
              " \t\t\t  BEGIN  " + Environment.NewLine +
              " \t\t\t\t STR = ' SELECT DISTINCT UT.USER_ID,USER_NAME,USER_KEY,  " + Environment.NewLine +
              " \t\t\t\t  GROUPNAME, LOGIN_COUNT,LOGIN_DESCRIPTION FROM USERS_GET_IMPORTED_AP ('||:GROUP_ID||' ) UT,USER_FEATURES UF  " + Environment.NewLine +
              " \t\t\t\t  WHERE UT.USER_ID=UF.USER_ID AND UF.EAP=1 '||STR_SORTED ;  " + Environment.NewLine +
              " \t\t\t\t  FOR EXECUTE STATEMENT(STR)   " + Environment.NewLine +
              " \t\t\t\t  INTO :USER_ID,:USER_NAME, :USER_KEY, :GROUPNAME, :LOGIN_COUNT, :LOGIN_DESCRIPTION  " + Environment.NewLine +
              " \t\t\t\t  DO  " + Environment.NewLine +
              " \t\t\t\t   BEGIN  " + Environment.NewLine +
              " \t\t\t\t\t\tCOMPUTER_NAMES = NULL;  " + Environment.NewLine +
              " \t\t\t\t\t\tIPADDRESSES = NULL;  " + Environment.NewLine +
              " \t\t\t\t\t\tIF (LOGIN_COUNT > 0) THEN  " + Environment.NewLine +
              " \t\t\t\t\t\tBEGIN  " + Environment.NewLine +
              " \t\t\t\t\t\t\t\tFOR  " + Environment.NewLine +
              " \t\t\t\t\t\t\t\tSELECT FIRST 10 C.COMPUTER_NAME, C.IP_ADDRESS  FROM COMPUTER_TABLE C, COMPUTER_USER_TABLE CU,  USER_TABLE U,COMPUTER_FEATURES CF  " + Environment.NewLine +
              " \t\t\t\t\t\t\t\tWHERE C.COMPUTER_ID = CU.COMPUTER_ID AND  CU.USER_ID = U.USER_ID AND  U.USER_ID = :USER_ID AND  " + Environment.NewLine +
              " \t\t\t\t\t\t\t\t CU.LOGIN_STATUS = 1  AND CF.COMPUTER_ID=C.COMPUTER_ID  " + Environment.NewLine +
              " \t\t\t\t\t\t\t\t AND CF.COMPUTER_ID=CU.COMPUTER_ID  AND  CF.EAP=1  " + Environment.NewLine +
              " \t\t\t\t\t\t\t\t INTO :COMPUTER_NAME, :IP_ADDRESS  " + Environment.NewLine +
              " \t\t\t\t\t\t\t\tDO  " + Environment.NewLine +
              " \t\t\t\t\t\t\t\t BEGIN  " + Environment.NewLine +
              " \t\t\t\t\t\t\t\t\t  IF (COMPUTER_NAMES IS NULL) THEN  " + Environment.NewLine +
              " \t\t\t\t\t\t\t\t\t  COMPUTER_NAMES = COMPUTER_NAME;  " + Environment.NewLine +
              " \t\t\t\t\t\t\t\t\t  ELSE  " + Environment.NewLine +
              " \t\t\t\t\t\t\t\t\t  COMPUTER_NAMES = COMPUTER_NAMES || ', ' || COMPUTER_NAME;  " + Environment.NewLine +
              " \t\t\t\t\t\t\t\t\t  IF (IPADDRESSES IS NULL) THEN  " + Environment.NewLine +
              " \t\t\t\t\t\t\t\t\t  IPADDRESSES = IP_ADDRESS;  " + Environment.NewLine +
              " \t\t\t\t\t\t\t\t\t  ELSE  " + Environment.NewLine +
              " \t\t\t\t\t\t\t\t\t  IPADDRESSES = IPADDRESSES || ', ' || IP_ADDRESS;  " + Environment.NewLine +
              " \t\t\t\t\t\t\t\t END  " + Environment.NewLine +
              " \t\t\t\t\t\tEND  " + Environment.NewLine +
              " \t\t\t\t\t\tELSE  " + Environment.NewLine +
              " \t\t\t\t\t\tBEGIN  " + Environment.NewLine +
              " \t\t\t\t\t\t\t   COMPUTER_NAMES = '';  " + Environment.NewLine +
              " \t\t\t\t\t\t\t   IPADDRESSES = '';  " + Environment.NewLine +
              " \t\t\t\t\t\tEND  " + Environment.NewLine +
              " \t\t\t\t\t   SUSPEND;  " + Environment.NewLine +
              " \t\t\t\t   END  " + Environment.NewLine +
              " \t\t\t   END  " + Environment.NewLine +
              " \t\t  END  " + Environment.NewLine +
              "  \tELSE  " + Environment.NewLine +
              "  \t\tBEGIN  " + Environment.NewLine +
              "  \t\t/*TERMINAL SERVER*/  " + Environment.NewLine +
              "  \t\t IF(USER_COUNT>0) THEN  " + Environment.NewLine +
              " \t\t\tBEGIN  " + Environment.NewLine +
              " \t\t\t\tSTR = ' SELECT DISTINCT  UT.USER_ID,UT.USER_NAME, UT.USER_KEY,  " + Environment.NewLine +
              " \t\t\t\t   (SELECT GROUP_NAME FROM GROUP_TABLE  " + Environment.NewLine +
              " \t\t\t\t   WHERE GROUP_ID = '||:GROUP_ID||' AND GROUP_TYPE=1) ,  UT.LOGIN_COUNT,UT.LOGIN_DESCRIPTION  " + Environment.NewLine +
              " \t\t\t\t\tFROM USER_TABLE UT, COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF,USER_FEATURES UF  " + Environment.NewLine +
              " \t\t\t\t\tWHERE   UT.GROUP_ID = '||:GROUP_ID ||  " + Environment.NewLine +
              " \t\t\t\t\t' AND ((UT.USER_ID=CUT.USER_ID AND UT.USER_ID=UF.USER_ID AND UF.EAP=1)  " + Environment.NewLine +
              " \t\t\t\t\t OR   (UT.USER_ID=UF.USER_ID AND UF.EAP=1))   AND CUT.COMPUTER_ID=CF.COMPUTER_ID  AND CF.EAP=1  AND  UF.EAP=1 '||STR_SORTED ;  " + Environment.NewLine +
              " \t\t\t\t  FOR EXECUTE STATEMENT (STR)  " + Environment.NewLine +
              " \t\t\t\t  INTO :USER_ID, :USER_NAME,:USER_KEY, :GROUPNAME,:LOGIN_COUNT, :LOGIN_DESCRIPTION  " + Environment.NewLine +
              " \t\t\t DO  " + Environment.NewLine +
              " \t\t\t   BEGIN  " + Environment.NewLine +
              " \t\t\t\t\tCOMPUTER_NAMES = NULL;  " + Environment.NewLine +
              " \t\t\t\t\tIPADDRESSES = NULL;  " + Environment.NewLine +
              " \t\t\t\t\tIF (LOGIN_COUNT > 0) THEN  " + Environment.NewLine +
              " \t\t\t\t\tBEGIN  " + Environment.NewLine +
              " \t\t\t\t\t\t\tFOR  " + Environment.NewLine +
              " \t\t\t\t\t\t\tSELECT FIRST 10 C.COMPUTER_NAME, C.IP_ADDRESS  " + Environment.NewLine +
              " \t\t\t\t\t\t\tFROM COMPUTER_TABLE C,  COMPUTER_USER_TABLE CU,USER_TABLE U,COMPUTER_FEATURES CF  " + Environment.NewLine +
              " \t\t\t\t\t\t\tWHERE C.COMPUTER_ID = CU.COMPUTER_ID AND  " + Environment.NewLine +
              " \t\t\t\t\t\t\t CU.USER_ID = U.USER_ID AND  U.USER_ID = :USER_ID AND  " + Environment.NewLine +
              " \t\t\t\t\t\t\t CU.LOGIN_STATUS = 1   AND CF.COMPUTER_ID=C.COMPUTER_ID  " + Environment.NewLine +
              " \t\t\t\t\t\t\t AND CF.COMPUTER_ID=CU.COMPUTER_ID  AND CF.EAP=1  " + Environment.NewLine +
              " \t\t\t\t\t\t\t INTO :COMPUTER_NAME, :IP_ADDRESS  " + Environment.NewLine +
              " \t\t\t\t\t\t\tDO  " + Environment.NewLine +
              " \t\t\t\t\t\t\t BEGIN  " + Environment.NewLine +
              " \t\t\t\t\t\t\t\t  IF (COMPUTER_NAMES IS NULL) THEN  " + Environment.NewLine +
              " \t\t\t\t\t\t\t\t  COMPUTER_NAMES = COMPUTER_NAME;  " + Environment.NewLine +
              " \t\t\t\t\t\t\t\t  ELSE  " + Environment.NewLine +
              " \t\t\t\t\t\t\t\t  COMPUTER_NAMES = COMPUTER_NAMES || ', ' || COMPUTER_NAME;  " + Environment.NewLine +
              " \t\t\t\t\t\t\t\t  IF (IPADDRESSES IS NULL) THEN  " + Environment.NewLine +
              " \t\t\t\t\t\t\t\t  IPADDRESSES = IP_ADDRESS;  " + Environment.NewLine +
              " \t\t\t\t\t\t\t\t  ELSE  " + Environment.NewLine +
              " \t\t\t\t\t\t\t\t  IPADDRESSES = IPADDRESSES || ', ' || IP_ADDRESS;  " + Environment.NewLine +
              " \t\t\t\t\t\t\t END  " + Environment.NewLine +
              " \t\t\t\t\tEND  " + Environment.NewLine +
              " \t\t\t\t\tELSE  " + Environment.NewLine +
              " \t\t\t\t\tBEGIN  " + Environment.NewLine +
              " \t\t\t\t\t\t   COMPUTER_NAMES = '';  " + Environment.NewLine +
              " \t\t\t\t\t\t   IPADDRESSES = '';  " + Environment.NewLine +
              " \t\t\t\t\tEND  " + Environment.NewLine +
              " \t\t\t   \tSUSPEND;  " + Environment.NewLine +
              " \t\t\t   END  " + Environment.NewLine +
              " \t\t\tEND  " + Environment.NewLine +
              "  \t\t  ELSE  " + Environment.NewLine +
              " \t\t\t\tBEGIN  " + Environment.NewLine +
              " \t\t\t\t/*USERCOUNT=0*/  " + Environment.NewLine +
              " \t\t\t\t\t  STR='SELECT DISTINCT  UT.USER_ID,UT.USER_NAME, UT.USER_KEY,  " + Environment.NewLine +
              " \t\t\t\t\t\t (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID = '||:GROUP_ID || 'AND GROUP_TYPE=1) ,  " + Environment.NewLine +
              " \t\t\t\t\t\t  UT.LOGIN_COUNT,UT.LOGIN_DESCRIPTION FROM USER_TABLE UT,USER_FEATURES UF  " + Environment.NewLine +
              " \t\t\t\t\t\t  WHERE UT.GROUP_ID ='|| :GROUP_ID || '  " + Environment.NewLine +
              " \t\t\t\t\t\t  AND (UT.USER_ID=UF.USER_ID AND UF.EAP=1) AND UF.EAP=1 '||STR_SORTED;  " + Environment.NewLine +
              " \t\t\t\t\t FOR EXECUTE STATEMENT(STR) INTO  " + Environment.NewLine +
              " \t\t\t\t\t\t   :USER_ID, :USER_NAME, :USER_KEY, :GROUPNAME, :LOGIN_COUNT, :LOGIN_DESCRIPTION  " + Environment.NewLine +
              " \t\t\t\t   DO  " + Environment.NewLine +
              " \t\t\t\t\tBEGIN  " + Environment.NewLine +
              " \t\t\t\t\t\tCOMPUTER_NAMES = NULL;  " + Environment.NewLine +
              " \t\t\t\t\t\tIPADDRESSES = NULL;  " + Environment.NewLine +
              " \t\t\t\t\t\tIF (LOGIN_COUNT > 0) THEN  " + Environment.NewLine +
              " \t\t\t\t\t\t  BEGIN  " + Environment.NewLine +
              " \t\t\t\t\t\t\t\t  FOR  " + Environment.NewLine +
              " \t\t\t\t\t\t\t\t  SELECT FIRST 10 C.COMPUTER_NAME, C.IP_ADDRESS  " + Environment.NewLine +
              " \t\t\t\t\t\t\t\t  FROM COMPUTER_TABLE C,  COMPUTER_USER_TABLE CU,  " + Environment.NewLine +
              " \t\t\t\t\t\t\t\t  USER_TABLE U,COMPUTER_FEATURES CF  " + Environment.NewLine +
              " \t\t\t\t\t\t\t\t  WHERE C.COMPUTER_ID = CU.COMPUTER_ID AND  CU.USER_ID = U.USER_ID AND U.USER_ID = :USER_ID AND CU.LOGIN_STATUS = 1  " + Environment.NewLine +
              " \t\t\t\t\t\t\t\t   AND  CF.COMPUTER_ID=C.COMPUTER_ID  AND  CF.COMPUTER_ID=CU.COMPUTER_ID  AND  CF.EAP=1  " + Environment.NewLine +
              " \t\t\t\t\t\t\t\t   INTO :COMPUTER_NAME,  " + Environment.NewLine +
              " \t\t\t\t\t\t\t\t  :IP_ADDRESS  " + Environment.NewLine +
              " \t\t\t\t\t\t\t\t  DO  " + Environment.NewLine +
              " \t\t\t\t\t\t\t\t   BEGIN  " + Environment.NewLine +
              " \t\t\t\t\t\t\t\t\t\tIF (COMPUTER_NAMES IS NULL) THEN  " + Environment.NewLine +
              " \t\t\t\t\t\t\t\t\t\tCOMPUTER_NAMES = COMPUTER_NAME;  " + Environment.NewLine +
              " \t\t\t\t\t\t\t\t\t\tELSE  " + Environment.NewLine +
              " \t\t\t\t\t\t\t\t\t\tCOMPUTER_NAMES = COMPUTER_NAMES || ', ' || COMPUTER_NAME;  " + Environment.NewLine +
              " \t\t\t\t\t\t\t\t\t\tIF (IPADDRESSES IS NULL) THEN  " + Environment.NewLine +
              " \t\t\t\t\t\t\t\t\t\tIPADDRESSES = IP_ADDRESS;  " + Environment.NewLine +
              " \t\t\t\t\t\t\t\t\t\tELSE  " + Environment.NewLine +
              " \t\t\t\t\t\t\t\t\t\tIPADDRESSES = IPADDRESSES || ', ' || IP_ADDRESS;  " + Environment.NewLine +
              " \t\t\t\t\t\t\t\t   END  " + Environment.NewLine +
              " \t\t\t\t\t\t  END  " + Environment.NewLine +
              " \t\t\t\t\t\tELSE  " + Environment.NewLine +
              " \t\t\t\t\t\t  BEGIN  " + Environment.NewLine +
              " \t\t\t\t\t\t\t\t COMPUTER_NAMES = '';  " + Environment.NewLine +
              " \t\t\t\t\t\t\t\t IPADDRESSES = '';  " + Environment.NewLine +
              " \t\t\t\t\t\t  END  " + Environment.NewLine +
              " \t\t\t\t\t\tSUSPEND;  " + Environment.NewLine +
              " \t\t\t\t\tEND  " + Environment.NewLine +
              "  \t\t\t \t END  " + Environment.NewLine +
              "  \t\t  END  " + Environment.NewLine +
              " \tEND ";
            
            return SP_USER_GET_ALL_AP;
        }
    }
}
