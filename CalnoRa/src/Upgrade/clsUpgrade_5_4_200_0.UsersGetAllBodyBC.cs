/*
 * Builds, as one C# string, a Firebird PSQL block that lists the users of a group when SOLUTION is
 * 1, and emits one row per user with SUSPEND. It first takes two user counts and reads the licence
 * mode from REGISTRATION_TABLE, then uses those three values to choose one of five row sources.
 * Every branch fills the same output variables. For users whose LOGIN_COUNT is above zero, it also
 * gathers up to ten logged-in computer names and IP addresses. The text declares none of the
 * variables it reads or sets, so it only runs inside a procedure body that declares SOLUTION,
 * GROUP_ID, the counters, STR and the output columns.
 */
using System;
using FirebirdSql.Data.FirebirdClient;

namespace CalnoRa.Upgrade
{
    partial class clsUpgrade_5_4_200_0
    {


        /// <summary>
        /// Stored Procedure For Upgrading Database
        /// </summary>
        public string SP_USER_GET_ALL_BC()
        {
            // USER_COUNT counts USER_TABLE rows matched in VUSER_COUNT_BC, with no group filter,
            // while TEMP_USER_COUNT counts users of GROUP_ID that have no COMPUTER_USER_TABLE row.
            // Traced with LICENCE_MODE 0 and USER_COUNT 3: with TEMP_USER_COUNT 2, the query
            // unions computer-linked users with rows from USERS_GET_IMPORTED_BC, and with
            // TEMP_USER_COUNT 0 only the computer-linked half runs. USER_COUNT 0 reads only
            // USERS_GET_IMPORTED_BC. Any other licence mode joins the computer tables when
            // USER_COUNT is above zero, and otherwise uses USER_TABLE with USER_FEATURES alone.
            // Every source keeps only users whose USER_FEATURES row has EBC=1.
            string strQuery = "";
            strQuery = "  IF(SOLUTION=1) THEN "+Environment.NewLine+"  BEGIN " + Environment.NewLine +
                       "  /*BC*/ " + Environment.NewLine +
                       " SELECT COUNT(UT.USER_ID) FROM USER_TABLE UT,VUSER_COUNT_BC  VC WHERE UT.USER_ID=VC.USER_ID INTO :USER_COUNT; " + Environment.NewLine +
                       " TEMP_USER_COUNT=0; " + Environment.NewLine +
                       " 	SELECT COUNT(UT.USER_ID) FROM USER_TABLE UT  " + Environment.NewLine +
                       " 	LEFT OUTER JOIN COMPUTER_USER_TABLE CUT ON (UT.USER_ID = CUT.USER_ID) " + Environment.NewLine +
                       " 	WHERE CUT.USER_ID IS NULL AND UT.GROUP_ID=:GROUP_ID INTO :TEMP_USER_COUNT; " + Environment.NewLine +
                       "  " + Environment.NewLine +
                       "  SELECT MODE_OF_LICENCE FROM REGISTRATION_TABLE WHERE SOLUTION =:SOLUTION INTO :LICENCE_MODE; " + Environment.NewLine +
                       "  IF (LICENCE_MODE=0) THEN " + Environment.NewLine +
                       "  BEGIN " + Environment.NewLine +
                       "  /*COMPUTER*/ " + Environment.NewLine +
                       "  IF(USER_COUNT>0) THEN " + Environment.NewLine +
                       "  BEGIN " + Environment.NewLine +
                       " 	IF (TEMP_USER_COUNT>0) THEN " + Environment.NewLine +
                       " 			  BEGIN " + Environment.NewLine +
                       " 				  STR='SELECT USER_ID,USER_NAME, USER_KEY, GROUP_NAME ,LOGIN_COUNT,LOGIN_DESCRIPTION FROM (SELECT  DISTINCT  UT.USER_ID, UT.USER_NAME, " + Environment.NewLine +
                       " 					   UT.USER_KEY,(SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID = '|| :GROUP_ID || ' AND GROUP_TYPE=1), " + Environment.NewLine +
                       " 					   UT.LOGIN_COUNT,UT.LOGIN_DESCRIPTION FROM USER_TABLE UT,COMPUTER_USER_TABLE CUT, COMPUTER_FEATURES CF, " + Environment.NewLine +
                       " 					   USER_FEATURES UF WHERE UT.GROUP_ID = '|| :GROUP_ID || ' " + Environment.NewLine +
                       " 					   AND UT.USER_ID=CUT.USER_ID AND UT.USER_ID=UF.USER_ID AND CUT.COMPUTER_ID=CF.COMPUTER_ID " + Environment.NewLine +
                       " 					   AND CF.EBC=1 AND UF.EBC=1 UNION ALL SELECT DISTINCT UT.USER_ID,USER_NAME,USER_KEY, " + Environment.NewLine +
                       " 						GROUPNAME, LOGIN_COUNT,LOGIN_DESCRIPTION FROM USERS_GET_IMPORTED_BC ('|| :GROUP_ID || ') UT,USER_FEATURES UF " + Environment.NewLine +
                       " 						WHERE UT.USER_ID=UF.USER_ID AND UF.EBC=1 ) ORDER BY UPPER(USER_NAME)'; " + Environment.NewLine +
                       " 						 FOR EXECUTE STATEMENT(STR) INTO " + Environment.NewLine +
                       " 						 :USER_ID, :USER_NAME, :USER_KEY, :GROUPNAME, :LOGIN_COUNT, :LOGIN_DESCRIPTION " + Environment.NewLine +
                       " 				 DO " + Environment.NewLine +
                       " \t\t\t\t\t\t\t BEGIN " + Environment.NewLine +
                       " \t\t\t\t\t\t\t   COMPUTER_NAMES = NULL; " + Environment.NewLine +
                       " \t\t\t\t\t\t\t   IPADDRESSES = NULL; " + Environment.NewLine +
                       " \t\t\t\t\t\t\t\t\t\t  IF (LOGIN_COUNT > 0) THEN " + Environment.NewLine +
                       " \t\t\t\t\t\t\t\t\t\t\t  BEGIN " + Environment.NewLine +
                       " \t\t\t\t\t\t\t\t\t\t\t\t  FOR " + Environment.NewLine +
                       " \t\t\t\t\t\t\t\t\t\t\t\t\t SELECT FIRST 10 C.COMPUTER_NAME, C.IP_ADDRESS FROM COMPUTER_TABLE C, COMPUTER_USER_TABLE CU, USER_TABLE U,COMPUTER_FEATURES CF " + Environment.NewLine +
                       " \t\t\t\t\t\t\t\t\t\t\t\t\t WHERE C.COMPUTER_ID = CU.COMPUTER_ID AND CU.USER_ID = U.USER_ID AND  U.USER_ID = :USER_ID AND CU.LOGIN_STATUS = 1  AND CF.COMPUTER_ID=C.COMPUTER_ID AND CF.COMPUTER_ID=CU.COMPUTER_ID AND CF.EBC=1 " + Environment.NewLine +
                       " \t\t\t\t\t\t\t\t\t\t\t\t\t INTO :COMPUTER_NAME,  :IP_ADDRESS " + Environment.NewLine +
                       " \t\t\t\t\t\t\t\t\t\t\t\t\t\t  DO " + Environment.NewLine +
                       " \t\t\t\t\t\t\t\t\t\t\t\t\t\t\t  BEGIN " + Environment.NewLine +
                       " \t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t   IF (COMPUTER_NAMES IS NULL) THEN " + Environment.NewLine +
                       " \t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t   BEGIN " + Environment.NewLine +
                       " \t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t   COMPUTER_NAMES = COMPUTER_NAME; " + Environment.NewLine +
                       " \t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t   END " + Environment.NewLine +
                       " \t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t   ELSE " + Environment.NewLine +
                       " \t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\tBEGIN " + Environment.NewLine +
                       " \t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\tCOMPUTER_NAMES = COMPUTER_NAMES || ', ' || COMPUTER_NAME; " + Environment.NewLine +
                       " \t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\tEND " + Environment.NewLine +
                       " \t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t   IF (IPADDRESSES IS NULL) THEN " + Environment.NewLine +
                       " \t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t   BEGIN " + Environment.NewLine +
                       " \t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\tIPADDRESSES = IP_ADDRESS; " + Environment.NewLine +
                       " \t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t   END " + Environment.NewLine +
                       " \t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t   ELSE " + Environment.NewLine +
                       " \t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\tBEGIN " + Environment.NewLine +
                       " \t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\tIPADDRESSES = IPADDRESSES || ', ' || IP_ADDRESS; " + Environment.NewLine +
                       " \t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t   END " + Environment.NewLine +
                       " \t\t\t\t\t\t\t\t\t\t\t\t\t\t\t  END " + Environment.NewLine +
                       " \t\t\t\t\t\t\t\t\t\t\t  END " + Environment.NewLine +
                       " \t\t\t\t\t\t\t\t\t  ELSE " + Environment.NewLine +
                       " \t\t\t\t\t\t\t\t\t\t\t  BEGIN " + Environment.NewLine +
                       " \t\t\t\t\t\t\t\t\t\t\t\t\t COMPUTER_NAMES = ''; " + Environment.NewLine +
                       " \t\t\t\t\t\t\t\t\t\t\t\t\t IPADDRESSES = ''; " + Environment.NewLine +
                       " \t\t\t\t\t\t\t\t\t\t\t  END " + Environment.NewLine +
                       " \t\t\t\t\t\t\tSUSPEND; " + Environment.NewLine +
                       " \t\t\t\t\t\t END " + Environment.NewLine +
                       " 			  END " + Environment.NewLine +
                       " 		  ELSE " + Environment.NewLine +
                       " 		  BEGIN " + Environment.NewLine +
                       " 		  STR='SELECT  DISTINCT  UT.USER_ID, UT.USER_NAME, UT.USER_KEY, (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID = '|| :GROUP_ID || ' AND GROUP_TYPE=1), " + Environment.NewLine +
                       " 				UT.LOGIN_COUNT,UT.LOGIN_DESCRIPTION   FROM  USER_TABLE UT, COMPUTER_USER_TABLE CUT, " + Environment.NewLine +
                       " 				COMPUTER_FEATURES CF,USER_FEATURES UF  WHERE  UT.GROUP_ID = '|| :GROUP_ID || ' " + Environment.NewLine +
                       " 				 AND UT.USER_ID=CUT.USER_ID  AND UT.USER_ID=UF.USER_ID  AND CUT.COMPUTER_ID=CF.COMPUTER_ID " + Environment.NewLine +
                       " 				AND CF.EBC=1 AND  UF.EBC=1  ORDER BY UPPER(USER_NAME)'; " + Environment.NewLine +
                       " 				 FOR EXECUTE STATEMENT(STR) INTO " + Environment.NewLine +
                       " 				 :USER_ID, :USER_NAME, :USER_KEY, :GROUPNAME,:LOGIN_COUNT, :LOGIN_DESCRIPTION " + Environment.NewLine +
                       " 		 DO " + Environment.NewLine +
                       " 		 BEGIN " + Environment.NewLine +
                       " 		   COMPUTER_NAMES = NULL; " + Environment.NewLine +
                       " 		   IPADDRESSES = NULL; " + Environment.NewLine +
                       " 			  IF (LOGIN_COUNT > 0) THEN " + Environment.NewLine +
                       " 			  BEGIN " + Environment.NewLine +
                       " 			  FOR " + Environment.NewLine +
                       " 				 SELECT FIRST 10 C.COMPUTER_NAME, C.IP_ADDRESS " + Environment.NewLine +
                       " 				 FROM COMPUTER_TABLE C, COMPUTER_USER_TABLE CU, USER_TABLE U,COMPUTER_FEATURES CF " + Environment.NewLine +
                       " 				 WHERE C.COMPUTER_ID = CU.COMPUTER_ID AND   CU.USER_ID = U.USER_ID AND " + Environment.NewLine +
                       " 					   U.USER_ID = :USER_ID AND CU.LOGIN_STATUS = 1 " + Environment.NewLine +
                       " 					   AND  CF.COMPUTER_ID=C.COMPUTER_ID  AND  CF.COMPUTER_ID=CU.COMPUTER_ID  AND  CF.EBC=1 " + Environment.NewLine +
                       " 				 INTO :COMPUTER_NAME, :IP_ADDRESS " + Environment.NewLine +
                       " 					  DO " + Environment.NewLine +
                       " 			  BEGIN " + Environment.NewLine +
                       " 				   IF (COMPUTER_NAMES IS NULL) THEN " + Environment.NewLine +
                       " 				   BEGIN " + Environment.NewLine +
                       " 				   COMPUTER_NAMES = COMPUTER_NAME; " + Environment.NewLine +
                       " 				   END " + Environment.NewLine +
                       " 				   ELSE " + Environment.NewLine +
                       " 				   BEGIN " + Environment.NewLine +
                       " 				   COMPUTER_NAMES = COMPUTER_NAMES || ', ' || COMPUTER_NAME; " + Environment.NewLine +
                       " 				   END " + Environment.NewLine +
                       " 				   IF (IPADDRESSES IS NULL) THEN " + Environment.NewLine +
                       " 				   BEGIN " + Environment.NewLine +
                       " 				   IPADDRESSES = IP_ADDRESS; " + Environment.NewLine +
                       " 				   END " + Environment.NewLine +
                       " 				   ELSE " + Environment.NewLine +
                       " 				   BEGIN " + Environment.NewLine +
                       " 				   IPADDRESSES = IPADDRESSES || ', ' || IP_ADDRESS; " + Environment.NewLine +
                       " 				   END " + Environment.NewLine +
                       " 			  END " + Environment.NewLine +
                       " 			  END " + Environment.NewLine +
                       " 			  ELSE " + Environment.NewLine +
                       " 			  BEGIN " + Environment.NewLine +
                       " 					 COMPUTER_NAMES = ''; " + Environment.NewLine +
                       " 					 IPADDRESSES = ''; " + Environment.NewLine +
                       " 			  END " + Environment.NewLine +
                       " 		 SUSPEND; " + Environment.NewLine +
                       " 		 END " + Environment.NewLine +
                       " 		  END " + Environment.NewLine +
                       " 		END " + Environment.NewLine +
                       "  ELSE " + Environment.NewLine +
                       "  /*USER_COUNT=0*/ " + Environment.NewLine +
                       "  BEGIN " + Environment.NewLine +
                       "  FOR  SELECT DISTINCT UT.USER_ID,USER_NAME,USER_KEY, " + Environment.NewLine +
                       "       GROUPNAME,LOGIN_COUNT,LOGIN_DESCRIPTION FROM USERS_GET_IMPORTED_BC (:GROUP_ID) UT,USER_FEATURES UF " + Environment.NewLine +
                       "       WHERE UT.USER_ID=UF.USER_ID AND UF.EBC=1 ORDER BY UPPER(USER_NAME) INTO " + Environment.NewLine +
                       "          :USER_ID,:USER_NAME, :USER_KEY, :GROUPNAME, :LOGIN_COUNT, :LOGIN_DESCRIPTION " + Environment.NewLine +
                       "  DO " + Environment.NewLine +
                       "  BEGIN " + Environment.NewLine +
                       "    COMPUTER_NAMES = NULL; " + Environment.NewLine +
                       "    IPADDRESSES = NULL; " + Environment.NewLine +
                       "       IF (LOGIN_COUNT > 0) THEN " + Environment.NewLine +
                       "       BEGIN " + Environment.NewLine +
                       "       FOR " + Environment.NewLine +
                       "          SELECT FIRST 10 C.COMPUTER_NAME, C.IP_ADDRESS FROM COMPUTER_TABLE C, COMPUTER_USER_TABLE CU, USER_TABLE U,COMPUTER_FEATURES CF " + Environment.NewLine +
                       "          WHERE C.COMPUTER_ID = CU.COMPUTER_ID AND  CU.USER_ID = U.USER_ID AND  U.USER_ID = :USER_ID AND  CU.LOGIN_STATUS = 1  AND  CF.COMPUTER_ID=C.COMPUTER_ID   AND " + Environment.NewLine +
                       "                CF.COMPUTER_ID=CU.COMPUTER_ID AND CF.EBC=1 " + Environment.NewLine +
                       "          INTO :COMPUTER_NAME,:IP_ADDRESS " + Environment.NewLine +
                       "               DO " + Environment.NewLine +
                       "       BEGIN " + Environment.NewLine +
                       "            IF (COMPUTER_NAMES IS NULL) THEN " + Environment.NewLine +
                       "             BEGIN " + Environment.NewLine +
                       "            COMPUTER_NAMES = COMPUTER_NAME; " + Environment.NewLine +
                       "            END " + Environment.NewLine +
                       "            ELSE " + Environment.NewLine +
                       "             BEGIN " + Environment.NewLine +
                       "            COMPUTER_NAMES = COMPUTER_NAMES || ', ' || COMPUTER_NAME; " + Environment.NewLine +
                       "            END " + Environment.NewLine +
                       "            IF (IPADDRESSES IS NULL) THEN " + Environment.NewLine +
                       "             BEGIN " + Environment.NewLine +
                       "            IPADDRESSES = IP_ADDRESS; " + Environment.NewLine +
                       "            END " + Environment.NewLine +
                       "            ELSE " + Environment.NewLine +
                       "             BEGIN " + Environment.NewLine +
                       "            IPADDRESSES = IPADDRESSES || ', ' || IP_ADDRESS; " + Environment.NewLine +
                       "            END " + Environment.NewLine +
                       "       END " + Environment.NewLine +
                       "       END " + Environment.NewLine +
                       "       ELSE " + Environment.NewLine +
                       "       BEGIN " + Environment.NewLine +
                       "              COMPUTER_NAMES = ''; " + Environment.NewLine +
                       "              IPADDRESSES = ''; " + Environment.NewLine +
                       "       END " + Environment.NewLine +
                       "  SUSPEND; " + Environment.NewLine +
                       "  END " + Environment.NewLine +
                       "  END " + Environment.NewLine +
                       "  END " + Environment.NewLine +
                       "  ELSE " + Environment.NewLine +
                       "  BEGIN " + Environment.NewLine +
                       "  /*TERMINAL SERVER*/ " + Environment.NewLine +
                       "  IF(USER_COUNT>0) THEN " + Environment.NewLine +
                       "  BEGIN " + Environment.NewLine +
                       "  STR='SELECT DISTINCT UT.USER_ID,UT.USER_NAME, UT.USER_KEY, " + Environment.NewLine +
                       "        (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID = '|| :GROUP_ID || ' AND GROUP_TYPE=1) , " + Environment.NewLine +
                       "         UT.LOGIN_COUNT,UT.LOGIN_DESCRIPTION " + Environment.NewLine +
                       "         FROM USER_TABLE UT, COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF,USER_FEATURES UF " + Environment.NewLine +
                       "         WHERE " + Environment.NewLine +
                       "         UT.GROUP_ID = '|| :GROUP_ID || ' " + Environment.NewLine +
                       "         AND " + Environment.NewLine +
                       "          ((UT.USER_ID=CUT.USER_ID AND UT.USER_ID=UF.USER_ID AND UF.EBC=1) " + Environment.NewLine +
                       "          OR " + Environment.NewLine +
                       "         (UT.USER_ID=UF.USER_ID AND UF.EBC=1)) " + Environment.NewLine +
                       "         AND CUT.COMPUTER_ID=CF.COMPUTER_ID " + Environment.NewLine +
                       "         AND CF.EBC=1 AND UF.EBC=1 " + Environment.NewLine +
                       "         ORDER BY UPPER(USER_NAME)'; " + Environment.NewLine +
                       "         FOR EXECUTE STATEMENT(STR) INTO " + Environment.NewLine +
                       "          :USER_ID, :USER_NAME,:USER_KEY, :GROUPNAME, :LOGIN_COUNT, :LOGIN_DESCRIPTION " + Environment.NewLine +
                       "  DO " + Environment.NewLine +
                       "  BEGIN " + Environment.NewLine +
                       "    COMPUTER_NAMES = NULL; " + Environment.NewLine +
                       "    IPADDRESSES = NULL; " + Environment.NewLine +
                       "       IF (LOGIN_COUNT > 0) THEN " + Environment.NewLine +
                       "       BEGIN " + Environment.NewLine +
                       "       FOR " + Environment.NewLine +
                       "          SELECT FIRST 10 C.COMPUTER_NAME,   C.IP_ADDRESS " + Environment.NewLine +
                       "          FROM COMPUTER_TABLE C, COMPUTER_USER_TABLE CU, USER_TABLE U,COMPUTER_FEATURES CF " + Environment.NewLine +
                       "          WHERE C.COMPUTER_ID = CU.COMPUTER_ID AND " + Environment.NewLine +
                       "                CU.USER_ID = U.USER_ID AND " + Environment.NewLine +
                       "                U.USER_ID = :USER_ID AND  CU.LOGIN_STATUS = 1   AND  CF.COMPUTER_ID=C.COMPUTER_ID " + Environment.NewLine +
                       "                AND  CF.COMPUTER_ID=CU.COMPUTER_ID  AND   CF.EBC=1 " + Environment.NewLine +
                       "          INTO :COMPUTER_NAME, :IP_ADDRESS " + Environment.NewLine +
                       "               DO " + Environment.NewLine +
                       "       BEGIN " + Environment.NewLine +
                       "            IF (COMPUTER_NAMES IS NULL) THEN " + Environment.NewLine +
                       "             BEGIN " + Environment.NewLine +
                       "            COMPUTER_NAMES = COMPUTER_NAME; " + Environment.NewLine +
                       "            END " + Environment.NewLine +
                       "            ELSE " + Environment.NewLine +
                       "            BEGIN " + Environment.NewLine +
                       "             COMPUTER_NAMES = COMPUTER_NAMES || ', ' || COMPUTER_NAME; " + Environment.NewLine +
                       "             END " + Environment.NewLine +
                       "            IF (IPADDRESSES IS NULL) THEN " + Environment.NewLine +
                       "             BEGIN " + Environment.NewLine +
                       "            IPADDRESSES = IP_ADDRESS; " + Environment.NewLine +
                       "            END " + Environment.NewLine +
                       "            ELSE " + Environment.NewLine +
                       "             BEGIN " + Environment.NewLine +
                       "            IPADDRESSES = IPADDRESSES || ', ' || IP_ADDRESS; " + Environment.NewLine +
                       "            END " + Environment.NewLine +
                       "       END " + Environment.NewLine +
                       "       END " + Environment.NewLine +
                       "       ELSE " + Environment.NewLine +
                       "       BEGIN " + Environment.NewLine +
                       "              COMPUTER_NAMES = ''; " + Environment.NewLine +
                       "              IPADDRESSES = ''; " + Environment.NewLine +
                       "       END " + Environment.NewLine +
                       "  SUSPEND; " + Environment.NewLine +
                       "  END " + Environment.NewLine +
                       "  END " + Environment.NewLine +
                       "  ELSE " + Environment.NewLine +
                       "  BEGIN " + Environment.NewLine +
                       "  /*USERCOUNT=0*/ " + Environment.NewLine +
                       "  STR='SELECT DISTINCT  UT.USER_ID,UT.USER_NAME, UT.USER_KEY, " + Environment.NewLine +
                       "        (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID = '||:GROUP_ID || 'AND GROUP_TYPE=1) , " + Environment.NewLine +
                       "         UT.LOGIN_COUNT,UT.LOGIN_DESCRIPTION " + Environment.NewLine +
                       "         FROM USER_TABLE UT,USER_FEATURES UF " + Environment.NewLine +
                       "         WHERE UT.GROUP_ID ='|| :GROUP_ID || ' " + Environment.NewLine +
                       "         AND (UT.USER_ID=UF.USER_ID AND UF.EBC=1) " + Environment.NewLine +
                       "         AND UF.EBC=1 ORDER BY UPPER(USER_NAME)'; " + Environment.NewLine +
                       "    FOR EXECUTE STATEMENT(STR) INTO " + Environment.NewLine +
                       "          :USER_ID, :USER_NAME, :USER_KEY, :GROUPNAME, :LOGIN_COUNT, :LOGIN_DESCRIPTION " + Environment.NewLine +
                       "  DO " + Environment.NewLine +
                       "  BEGIN " + Environment.NewLine +
                       "    COMPUTER_NAMES = NULL; " + Environment.NewLine +
                       "    IPADDRESSES = NULL; " + Environment.NewLine +
                       "  " + Environment.NewLine +
                       "       IF (LOGIN_COUNT > 0) THEN " + Environment.NewLine +
                       "       BEGIN " + Environment.NewLine +
                       "       FOR " + Environment.NewLine +
                       "          SELECT FIRST 10 C.COMPUTER_NAME, C.IP_ADDRESS " + Environment.NewLine +
                       "          FROM COMPUTER_TABLE C, COMPUTER_USER_TABLE CU, " + Environment.NewLine +
                       "               USER_TABLE U,COMPUTER_FEATURES CF " + Environment.NewLine +
                       "          WHERE C.COMPUTER_ID = CU.COMPUTER_ID AND " + Environment.NewLine +
                       "                CU.USER_ID = U.USER_ID AND " + Environment.NewLine +
                       "                U.USER_ID = :USER_ID AND " + Environment.NewLine +
                       "                CU.LOGIN_STATUS = 1 " + Environment.NewLine +
                       "                AND " + Environment.NewLine +
                       "                CF.COMPUTER_ID=C.COMPUTER_ID " + Environment.NewLine +
                       "                AND " + Environment.NewLine +
                       "                CF.COMPUTER_ID=CU.COMPUTER_ID " + Environment.NewLine +
                       "                AND " + Environment.NewLine +
                       "                CF.EBC=1 " + Environment.NewLine +
                       "          INTO :COMPUTER_NAME, :IP_ADDRESS " + Environment.NewLine +
                       "               DO " + Environment.NewLine +
                       "       BEGIN " + Environment.NewLine +
                       "            IF (COMPUTER_NAMES IS NULL) THEN " + Environment.NewLine +
                       "             BEGIN " + Environment.NewLine +
                       "            COMPUTER_NAMES = COMPUTER_NAME; " + Environment.NewLine +
                       "            END " + Environment.NewLine +
                       "            ELSE " + Environment.NewLine +
                       "             BEGIN " + Environment.NewLine +
                       "            COMPUTER_NAMES = COMPUTER_NAMES || ', ' || COMPUTER_NAME; " + Environment.NewLine +
                       "            END " + Environment.NewLine +
                       "            IF (IPADDRESSES IS NULL) THEN " + Environment.NewLine +
                       "             BEGIN " + Environment.NewLine +
                       "            IPADDRESSES = IP_ADDRESS; " + Environment.NewLine +
                       "            END " + Environment.NewLine +
                       "            ELSE " + Environment.NewLine +
                       "             BEGIN " + Environment.NewLine +
                       "            IPADDRESSES = IPADDRESSES || ', ' || IP_ADDRESS; " + Environment.NewLine +
                       "            END " + Environment.NewLine +
                       "       END " + Environment.NewLine +
                       "       END " + Environment.NewLine +
                       "       ELSE " + Environment.NewLine +
                       "       BEGIN " + Environment.NewLine +
                       "              COMPUTER_NAMES = ''; " + Environment.NewLine +
                       "              IPADDRESSES = ''; " + Environment.NewLine +
                       "       END " + Environment.NewLine +
                       "  SUSPEND; " + Environment.NewLine +
                       "  END " + Environment.NewLine +
                       "  END " + Environment.NewLine +
                       "  END " + Environment.NewLine +
                       "  END ";
            // Only the PSQL text is returned; nothing is executed against a database here. The
            // dynamic branches build STR by closing the quoted literal, joining GROUP_ID with ||,
            // and reopening the literal. The group id therefore becomes literal statement text:
            // GROUP_ID 7 yields GROUP_ID = 7 AND GROUP_TYPE=1, and the statement runs through FOR
            // EXECUTE STATEMENT. The static branch for USER_COUNT 0 in licence mode 0 passes
            // :GROUP_ID as a variable instead. When editing, keep the single quotes inside the C#
            // string paired and every BEGIN matched by an END. The Environment.NewLine breaks are
            // only whitespace to the PSQL parser.
            return strQuery;
        }
    }
}
