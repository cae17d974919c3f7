/*
 * Builds the body of a Firebird PSQL selectable procedure as one C# string. The procedure lists
 * the users of a group, each with the computers they are logged in on. The single method joins
 * literal fragments with Environment.NewLine and returns the text without touching a database.
 * Inside the text, SOLUTION decides whether anything runs at all. LICENCE_MODE and two user counts
 * then pick one of several dynamic listing queries. Every branch feeds its rows through the same
 * per-user loop, which gathers computer names and IP addresses before SUSPEND emits the row.
 */
using System;
using System.Windows.Forms;

namespace CalnoRa.Upgrade
{
	partial class clsUpgrade_5_4_200_0
    {
		#region[SP_USERS_GET_ALL_BR]


		/// <summary>
		/// Returns identical text on every call, since nothing here reads instance state. Only
		/// SOLUTION=2 produces rows, because the outer IF has no ELSE. When LICENCE_MODE is 0
		/// (marked COMPUTER), the text splits on USER_COUNT and TEMP_USER_COUNT. If both are above
		/// zero, it runs a UNION ALL of computer-linked users and rows from USERS_GET_IMPORTED_BR.
		/// If only USER_COUNT is above zero, it runs the computer-linked part alone. If USER_COUNT
		/// is zero, it runs only the imported part. Any other LICENCE_MODE (marked TERMINAL SERVER)
		/// splits on USER_COUNT alone. Every listing requires EBR=1 and sorts by UPPER(USER_NAME).
		/// </summary>
		public string SP_USERS_GET_ALL_BR()
		{
			// The text uses names it never declares, such as GROUP_ID, SOLUTION, USER_COUNT,
			// TEMP_USER_COUNT, LICENCE_MODE, STR, COMPUTER_NAMES and IPADDRESSES, so it only
			// compiles under a procedure header that declares them. Three values are read before
			// any branching happens. USER_COUNT counts users matched in VUSER_COUNT_BR.
			// TEMP_USER_COUNT counts users of GROUP_ID that have no COMPUTER_USER_TABLE row, found
			// through the LEFT OUTER JOIN with CUT.USER_ID IS NULL. LICENCE_MODE comes from
			// REGISTRATION_TABLE for the given SOLUTION.
			string strProcBody;
			// GROUP_ID is pasted into STR as text with ||, so each listing runs through FOR
			// EXECUTE STATEMENT rather than a static FOR SELECT. For each row, COMPUTER_NAMES and
			// IPADDRESSES are reset to NULL so that one user's list never carries into the next
			// row. The IS NULL test before appending avoids a leading separator, and it is
			// required because NULL || text yields NULL. For example, computers PC1 and PC2 build
			// 'PC1' and then 'PC1, PC2'. FIRST 10 caps a list at ten entries. A LOGIN_COUNT of
			// zero or below gives empty strings. A positive LOGIN_COUNT with no computer matching
			// LOGIN_STATUS=1 and EBR=1 leaves both values NULL.
			strProcBody = " IF(SOLUTION=2) THEN " + Environment.NewLine +
			" BEGIN " + Environment.NewLine +
			"  /*BR*/ " + Environment.NewLine +
			" SELECT COUNT(UT.USER_ID) FROM USER_TABLE UT,VUSER_COUNT_BR  VC " + Environment.NewLine +
			" WHERE " + Environment.NewLine +
			" UT.USER_ID=VC.USER_ID INTO :USER_COUNT; " + Environment.NewLine +
			" TEMP_USER_COUNT=0; " + Environment.NewLine +
			" SELECT COUNT(UT.USER_ID) FROM USER_TABLE UT " + Environment.NewLine +
			" LEFT OUTER JOIN " + Environment.NewLine +
			" COMPUTER_USER_TABLE CUT " + Environment.NewLine +
			" ON (UT.USER_ID = CUT.USER_ID) " + Environment.NewLine +
			" WHERE CUT.USER_ID IS NULL AND UT.GROUP_ID=:GROUP_ID INTO :TEMP_USER_COUNT; " + Environment.NewLine +
			"  SELECT MODE_OF_LICENCE FROM REGISTRATION_TABLE WHERE SOLUTION =:SOLUTION INTO :LICENCE_MODE; " + Environment.NewLine +
			"  IF (LICENCE_MODE=0) THEN " + Environment.NewLine +
			"  BEGIN " + Environment.NewLine +
			"  /*COMPUTER*/ " + Environment.NewLine +
			"     IF(USER_COUNT>0) THEN " + Environment.NewLine +
			"     BEGIN " + Environment.NewLine +
			"       IF (TEMP_USER_COUNT>0) THEN " + Environment.NewLine +
			"       BEGIN " + Environment.NewLine +
			"       STR=' SELECT USER_ID,USER_NAME,  USER_KEY,  GROUP_NAME , LOGIN_COUNT,LOGIN_DESCRIPTION FROM " + Environment.NewLine +
			"         ( " + Environment.NewLine +
			"         SELECT  DISTINCT  UT.USER_ID, UT.USER_NAME, " + Environment.NewLine +
			"         UT.USER_KEY, " + Environment.NewLine +
			"         (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID = '|| :GROUP_ID || ' AND GROUP_TYPE=1), " + Environment.NewLine +
			"         UT.LOGIN_COUNT,UT.LOGIN_DESCRIPTION " + Environment.NewLine +
			"         FROM " + Environment.NewLine +
			"         USER_TABLE UT,  COMPUTER_USER_TABLE CUT,  COMPUTER_FEATURES CF,  USER_FEATURES UF " + Environment.NewLine +
			"         WHERE " + Environment.NewLine +
			"         UT.GROUP_ID = '|| :GROUP_ID || ' " + Environment.NewLine +
			"          AND   UT.USER_ID=CUT.USER_ID   AND  UT.USER_ID=UF.USER_ID   AND " + Environment.NewLine +
			"         CUT.COMPUTER_ID=CF.COMPUTER_ID " + Environment.NewLine +
			"         AND   CF.EBR=1 AND  UF.EBR=1  UNION ALL " + Environment.NewLine +
			"         SELECT DISTINCT UT.USER_ID,USER_NAME,USER_KEY, " + Environment.NewLine +
			"         GROUPNAME,   LOGIN_COUNT,LOGIN_DESCRIPTION FROM USERS_GET_IMPORTED_BR ('|| :GROUP_ID || ') UT,USER_FEATURES UF " + Environment.NewLine +
			"         WHERE UT.USER_ID=UF.USER_ID AND UF.EBR=1 " + Environment.NewLine +
			"         ) " + Environment.NewLine +
			"         ORDER BY UPPER(USER_NAME)'; " + Environment.NewLine +
			"          FOR EXECUTE STATEMENT(STR) INTO " + Environment.NewLine +
			"          :USER_ID, :USER_NAME,  :USER_KEY,  :GROUPNAME, :LOGIN_COUNT, :LOGIN_DESCRIPTION " + Environment.NewLine +
			"          DO " + Environment.NewLine +
			"             BEGIN " + Environment.NewLine +
			"               COMPUTER_NAMES = NULL; " + Environment.NewLine +
			"               IPADDRESSES = NULL; " + Environment.NewLine +
			"               IF (LOGIN_COUNT > 0) THEN " + Environment.NewLine +
			"               BEGIN " + Environment.NewLine +
			"                 FOR " + Environment.NewLine +
			"                 SELECT FIRST 10 C.COMPUTER_NAME, " + Environment.NewLine +
			"                 C.IP_ADDRESS " + Environment.NewLine +
			"                 FROM COMPUTER_TABLE C,  COMPUTER_USER_TABLE CU,  USER_TABLE U,COMPUTER_FEATURES CF " + Environment.NewLine +
			"                 WHERE C.COMPUTER_ID = CU.COMPUTER_ID AND " + Environment.NewLine +
			"                 CU.USER_ID = U.USER_ID AND  U.USER_ID = :USER_ID AND   CU.LOGIN_STATUS = 1   AND   CF.COMPUTER_ID=C.COMPUTER_ID   AND  CF.COMPUTER_ID=CU.COMPUTER_ID " + Environment.NewLine +
			"                 AND   CF.EBR=1 " + Environment.NewLine +
			"               INTO :COMPUTER_NAME,   :IP_ADDRESS " + Environment.NewLine +
			"               DO " + Environment.NewLine +
			"                 BEGIN " + Environment.NewLine +
			"                  IF (COMPUTER_NAMES IS NULL) THEN " + Environment.NewLine +
			"                  BEGIN " + Environment.NewLine +
			"                   COMPUTER_NAMES = COMPUTER_NAME; " + Environment.NewLine +
			"                  END " + Environment.NewLine +
			"                  ELSE " + Environment.NewLine +
			"                  BEGIN " + Environment.NewLine +
			"                   COMPUTER_NAMES = COMPUTER_NAMES || ', ' || COMPUTER_NAME; " + Environment.NewLine +
			"                   END " + Environment.NewLine +
			"                  IF (IPADDRESSES IS NULL) THEN " + Environment.NewLine +
			"                  BEGIN " + Environment.NewLine +
			"                    IPADDRESSES = IP_ADDRESS; " + Environment.NewLine +
			"                    END " + Environment.NewLine +
			"                  ELSE " + Environment.NewLine +
			"                  BEGIN " + Environment.NewLine +
			"                    IPADDRESSES = IPADDRESSES || ', ' || IP_ADDRESS; " + Environment.NewLine +
			"                  END " + Environment.NewLine +
			"                 END " + Environment.NewLine +
			"              END " + Environment.NewLine +
			"         ELSE " + Environment.NewLine +
			"         BEGIN " + Environment.NewLine +
			"              COMPUTER_NAMES = ''; " + Environment.NewLine +
			"              IPADDRESSES = ''; " + Environment.NewLine +
			"         END " + Environment.NewLine +
			"           SUSPEND; " + Environment.NewLine +
			"         END " + Environment.NewLine +
			"       END " + Environment.NewLine +
			"       ELSE " + Environment.NewLine +
			"       BEGIN " + Environment.NewLine +
			"         STR='SELECT  DISTINCT  UT.USER_ID, UT.USER_NAME, " + Environment.NewLine +
			"         UT.USER_KEY, " + Environment.NewLine +
			"        (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID ='||:GROUP_ID || ' AND GROUP_TYPE=1), " + Environment.NewLine +
			"         UT.LOGIN_COUNT,UT.LOGIN_DESCRIPTION " + Environment.NewLine +
			"         FROM " + Environment.NewLine +
			"         USER_TABLE UT, COMPUTER_USER_TABLE CUT, COMPUTER_FEATURES CF,  USER_FEATURES UF " + Environment.NewLine +
			"         WHERE " + Environment.NewLine +
			"         UT.GROUP_ID = '|| :GROUP_ID || ' " + Environment.NewLine +
			"          AND UT.USER_ID=CUT.USER_ID AND  UT.USER_ID=UF.USER_ID  AND CUT.COMPUTER_ID=CF.COMPUTER_ID " + Environment.NewLine +
			"         AND  CF.EBR=1 AND  UF.EBR=1  ORDER BY UPPER(USER_NAME)'; " + Environment.NewLine +
			"          FOR EXECUTE STATEMENT(STR) INTO " + Environment.NewLine +
			"          :USER_ID, :USER_NAME, :USER_KEY, :GROUPNAME, :LOGIN_COUNT, :LOGIN_DESCRIPTION " + Environment.NewLine +
			"     DO " + Environment.NewLine +
			"       BEGIN " + Environment.NewLine +
			"          COMPUTER_NAMES = NULL; " + Environment.NewLine +
			"          IPADDRESSES = NULL; " + Environment.NewLine +
			"       IF (LOGIN_COUNT > 0) THEN " + Environment.NewLine +
			"       BEGIN " + Environment.NewLine +
			"       FOR " + Environment.NewLine +
			"          SELECT FIRST 10 C.COMPUTER_NAME, C.IP_ADDRESS " + Environment.NewLine +
			"          FROM COMPUTER_TABLE C,  COMPUTER_USER_TABLE CU,  USER_TABLE U,COMPUTER_FEATURES CF " + Environment.NewLine +
			"          WHERE C.COMPUTER_ID = CU.COMPUTER_ID AND " + Environment.NewLine +
			"                CU.USER_ID = U.USER_ID AND  U.USER_ID = :USER_ID AND  CU.LOGIN_STATUS = 1 " + Environment.NewLine +
			"                AND  CF.COMPUTER_ID=C.COMPUTER_ID  AND  CF.COMPUTER_ID=CU.COMPUTER_ID  AND CF.EBR=1 " + Environment.NewLine +
			"          INTO :COMPUTER_NAME, :IP_ADDRESS " + Environment.NewLine +
			"               DO " + Environment.NewLine +
			"       BEGIN " + Environment.NewLine +
			"            IF (COMPUTER_NAMES IS NULL) THEN " + Environment.NewLine +
			"            BEGIN " + Environment.NewLine +
			"            COMPUTER_NAMES = COMPUTER_NAME; " + Environment.NewLine +
			"            END " + Environment.NewLine +
			"            ELSE " + Environment.NewLine +
			"            BEGIN " + Environment.NewLine +
			"            COMPUTER_NAMES = COMPUTER_NAMES || ', ' || COMPUTER_NAME; " + Environment.NewLine +
			"            END " + Environment.NewLine +
			"            IF (IPADDRESSES IS NULL) THEN " + Environment.NewLine +
			"            BEGIN " + Environment.NewLine +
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
			"         END " + Environment.NewLine +
			"           SUSPEND; " + Environment.NewLine +
			"         END " + Environment.NewLine +
			"       END " + Environment.NewLine +
			"     END " + Environment.NewLine +
			"     ELSE " + Environment.NewLine +
			"      /*USER_COUNT=0*/ " + Environment.NewLine +
			"     BEGIN " + Environment.NewLine +
			"         STR='SELECT DISTINCT UT.USER_ID,USER_NAME,USER_KEY, " + Environment.NewLine +
			"         GROUPNAME, " + Environment.NewLine +
			"         LOGIN_COUNT,LOGIN_DESCRIPTION FROM USERS_GET_IMPORTED_BR ('||:GROUP_ID ||') UT,USER_FEATURES UF " + Environment.NewLine +
			"         WHERE UT.USER_ID=UF.USER_ID AND UF.EBR=1 ORDER BY UPPER(USER_NAME)'; " + Environment.NewLine +
			"          FOR EXECUTE STATEMENT(STR) INTO " + Environment.NewLine +
			"          :USER_ID, :USER_NAME, :USER_KEY, :GROUPNAME,:LOGIN_COUNT, :LOGIN_DESCRIPTION " + Environment.NewLine +
			"        DO " + Environment.NewLine +
			"          BEGIN " + Environment.NewLine +
			"            COMPUTER_NAMES = NULL; " + Environment.NewLine +
			"          IPADDRESSES = NULL; " + Environment.NewLine +
			"       IF (LOGIN_COUNT > 0) THEN " + Environment.NewLine +
			"       BEGIN " + Environment.NewLine +
			"       FOR " + Environment.NewLine +
			"          SELECT FIRST 10 C.COMPUTER_NAME, C.IP_ADDRESS " + Environment.NewLine +
			"          FROM COMPUTER_TABLE C,   COMPUTER_USER_TABLE CU, USER_TABLE U,COMPUTER_FEATURES CF " + Environment.NewLine +
			"          WHERE C.COMPUTER_ID = CU.COMPUTER_ID AND " + Environment.NewLine +
			"                CU.USER_ID = U.USER_ID AND   U.USER_ID = :USER_ID AND   CU.LOGIN_STATUS = 1 " + Environment.NewLine +
			"                AND CF.COMPUTER_ID=C.COMPUTER_ID AND  CF.COMPUTER_ID=CU.COMPUTER_ID  AND  CF.EBR=1 " + Environment.NewLine +
			"          INTO :COMPUTER_NAME, :IP_ADDRESS " + Environment.NewLine +
			"               DO " + Environment.NewLine +
			"         BEGIN " + Environment.NewLine +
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
			"         END " + Environment.NewLine +
			"         END " + Environment.NewLine +
			"         ELSE " + Environment.NewLine +
			"         BEGIN " + Environment.NewLine +
			"              COMPUTER_NAMES = ''; " + Environment.NewLine +
			"              IPADDRESSES = ''; " + Environment.NewLine +
			"         END " + Environment.NewLine +
			"           SUSPEND; " + Environment.NewLine +
			"         END " + Environment.NewLine +
			"     END " + Environment.NewLine +
			"  END " + Environment.NewLine +
			"  ELSE " + Environment.NewLine +
			"    BEGIN " + Environment.NewLine +
			"    /*TERMINAL SERVER*/ " + Environment.NewLine +
			"    IF(USER_COUNT>0) THEN " + Environment.NewLine +
			" \t   BEGIN " + Environment.NewLine +
			" \t\t /*USERCOUNT>0*/ " + Environment.NewLine +
			" \t\t STR='SELECT DISTINCT UT.USER_ID,UT.USER_NAME, UT.USER_KEY, " + Environment.NewLine +
			" \t\t\t   (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID = '|| :GROUP_ID || ' AND GROUP_TYPE=1) , " + Environment.NewLine +
			" \t\t\t  UT.LOGIN_COUNT,UT.LOGIN_DESCRIPTION " + Environment.NewLine +
			" \t\t\t  FROM USER_TABLE UT, COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF,USER_FEATURES UF " + Environment.NewLine +
			" \t\t\t  WHERE " + Environment.NewLine +
			" \t\t\t  UT.GROUP_ID = '|| :GROUP_ID || ' " + Environment.NewLine +
			" \t\t\t  AND " + Environment.NewLine +
			" \t\t\t  ((UT.USER_ID=CUT.USER_ID AND UT.USER_ID=UF.USER_ID AND UF.EBR=1) " + Environment.NewLine +
			" \t\t\t  OR " + Environment.NewLine +
			" \t\t\t  (UT.USER_ID=UF.USER_ID AND UF.EBR=1)) " + Environment.NewLine +
			" \t\t\t  AND " + Environment.NewLine +
			" \t\t\t  CUT.COMPUTER_ID=CF.COMPUTER_ID " + Environment.NewLine +
			" \t\t\t  AND  CF.EBR=1 AND UF.EBR=1 ORDER BY UPPER(USER_NAME)'; " + Environment.NewLine +
			" \t\t  FOR EXECUTE STATEMENT(STR) INTO " + Environment.NewLine +
			" \t\t\t   :USER_ID,:USER_NAME, :USER_KEY, :GROUPNAME, :LOGIN_COUNT, :LOGIN_DESCRIPTION " + Environment.NewLine +
			" \t\t  DO " + Environment.NewLine +
			" \t\t BEGIN " + Environment.NewLine +
			" \t\t   COMPUTER_NAMES = NULL; " + Environment.NewLine +
			" \t\t   IPADDRESSES = NULL; " + Environment.NewLine +
			" \t\t\t  IF (LOGIN_COUNT > 0) THEN " + Environment.NewLine +
			" \t\t\t\tBEGIN " + Environment.NewLine +
			" \t\t\t\tSTR='SELECT FIRST 10 C.COMPUTER_NAME, C.IP_ADDRESS FROM COMPUTER_TABLE C,  COMPUTER_USER_TABLE CU, USER_TABLE U,COMPUTER_FEATURES CF " + Environment.NewLine +
			" \t\t\t\t   WHERE C.COMPUTER_ID = CU.COMPUTER_ID AND CU.USER_ID = U.USER_ID AND U.USER_ID = '|| :USER_ID || ' AND " + Environment.NewLine +
			" \t\t\t\t\t\t CU.LOGIN_STATUS = 1  AND CF.COMPUTER_ID=C.COMPUTER_ID  AND CF.COMPUTER_ID=CU.COMPUTER_ID  AND CF.EBR=1'; " + Environment.NewLine +
			" \t\t\t\t\tFOR EXECUTE STATEMENT(STR) INTO " + Environment.NewLine +
			" \t\t\t\t\t\t :COMPUTER_NAME, :IP_ADDRESS " + Environment.NewLine +
			" \t\t\t\t\t\tDO " + Environment.NewLine +
			" \t\t\t\t\tBEGIN " + Environment.NewLine +
			" \t\t\t\t\t\t IF (COMPUTER_NAMES IS NULL) THEN " + Environment.NewLine +
			" \t\t\t\t\t\t  BEGIN " + Environment.NewLine +
			" \t\t\t\t\t\t COMPUTER_NAMES = COMPUTER_NAME; " + Environment.NewLine +
			" \t\t\t\t\t\t END " + Environment.NewLine +
			" \t\t\t\t\t\t ELSE " + Environment.NewLine +
			" \t\t\t\t\t\t  BEGIN " + Environment.NewLine +
			" \t\t\t\t\t\t COMPUTER_NAMES = COMPUTER_NAMES || ', ' || COMPUTER_NAME; " + Environment.NewLine +
			" \t\t\t\t\t\t END " + Environment.NewLine +
			" \t\t\t\t\t\t IF (IPADDRESSES IS NULL) THEN " + Environment.NewLine +
			" \t\t\t\t\t\t BEGIN " + Environment.NewLine +
			" \t\t\t\t\t\t IPADDRESSES = IP_ADDRESS; " + Environment.NewLine +
			" \t\t\t\t\t\t END " + Environment.NewLine +
			" \t\t\t\t\t\t ELSE " + Environment.NewLine +
			" \t\t\t\t\t\t BEGIN " + Environment.NewLine +
			" \t\t\t\t\t\t IPADDRESSES = IPADDRESSES || ', ' || IP_ADDRESS; " + Environment.NewLine +
			" \t\t\t\t\t\t END " + Environment.NewLine +
			" \t\t\t\t\tEND " + Environment.NewLine +
			" \t\t\t\tEND " + Environment.NewLine +
			" \t\t\t  ELSE " + Environment.NewLine +
			" \t\t\t\tBEGIN " + Environment.NewLine +
			" \t\t\t\t\t   COMPUTER_NAMES = ''; " + Environment.NewLine +
			" \t\t\t\t\t   IPADDRESSES = ''; " + Environment.NewLine +
			" \t\t\t\tEND " + Environment.NewLine +
			" \t\t  SUSPEND; " + Environment.NewLine +
			" \t\t END " + Environment.NewLine +
			" \t   END " + Environment.NewLine +
			"    ELSE " + Environment.NewLine +
			"    BEGIN " + Environment.NewLine +
			"    /*USERCOUNT=0*/ " + Environment.NewLine +
			" \tSTR='SELECT DISTINCT  UT.USER_ID,UT.USER_NAME, UT.USER_KEY, " + Environment.NewLine +
			" \t\t (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID = '||:GROUP_ID || 'AND GROUP_TYPE=1) , " + Environment.NewLine +
			" \t\t  UT.LOGIN_COUNT,UT.LOGIN_DESCRIPTION  FROM USER_TABLE UT,USER_FEATURES UF " + Environment.NewLine +
			" \t\t  WHERE " + Environment.NewLine +
			" \t\t  UT.GROUP_ID ='|| :GROUP_ID || ' " + Environment.NewLine +
			" \t\t  AND (UT.USER_ID=UF.USER_ID AND UF.EBR=1) AND UF.EBR=1  ORDER BY UPPER(USER_NAME)'; " + Environment.NewLine +
			" \t FOR EXECUTE STATEMENT(STR) INTO " + Environment.NewLine +
			" \t\t   :USER_ID,:USER_NAME, :USER_KEY, :GROUPNAME, :LOGIN_COUNT, :LOGIN_DESCRIPTION " + Environment.NewLine +
			" \t DO " + Environment.NewLine +
			" \t BEGIN " + Environment.NewLine +
			" \t   COMPUTER_NAMES = NULL; " + Environment.NewLine +
			" \t   IPADDRESSES = NULL; " + Environment.NewLine +
			" \t\t  IF (LOGIN_COUNT > 0) THEN " + Environment.NewLine +
			" \t\t  BEGIN " + Environment.NewLine +
			" \t\t  FOR " + Environment.NewLine +
			" \t\t\t SELECT FIRST 10 C.COMPUTER_NAME,  C.IP_ADDRESS " + Environment.NewLine +
			" \t\t\t FROM COMPUTER_TABLE C,  COMPUTER_USER_TABLE CU,  USER_TABLE U,COMPUTER_FEATURES CF " + Environment.NewLine +
			" \t\t\t WHERE C.COMPUTER_ID = CU.COMPUTER_ID AND " + Environment.NewLine +
			" \t\t\t\t   CU.USER_ID = U.USER_ID AND " + Environment.NewLine +
			" \t\t\t\t   U.USER_ID = :USER_ID AND " + Environment.NewLine +
			" \t\t\t\t   CU.LOGIN_STATUS = 1   AND  CF.COMPUTER_ID=C.COMPUTER_ID  AND CF.COMPUTER_ID=CU.COMPUTER_ID  AND  CF.EBR=1 " + Environment.NewLine +
			" \t\t\t INTO :COMPUTER_NAME, :IP_ADDRESS " + Environment.NewLine +
			" \t\t\t\t  DO " + Environment.NewLine +
			" \t\t  BEGIN " + Environment.NewLine +
			" \t\t\t   IF (COMPUTER_NAMES IS NULL) THEN " + Environment.NewLine +
			" \t\t\t\tBEGIN " + Environment.NewLine +
			" \t\t\t   COMPUTER_NAMES = COMPUTER_NAME; " + Environment.NewLine +
			" \t\t\t   END " + Environment.NewLine +
			" \t\t\t   ELSE " + Environment.NewLine +
			" \t\t\t\tBEGIN " + Environment.NewLine +
			" \t\t\t   COMPUTER_NAMES = COMPUTER_NAMES || ', ' || COMPUTER_NAME; " + Environment.NewLine +
			" \t\t\t   END " + Environment.NewLine +
			" \t\t\t   IF (IPADDRESSES IS NULL) THEN " + Environment.NewLine +
			" \t\t\t\tBEGIN " + Environment.NewLine +
			" \t\t\t   IPADDRESSES = IP_ADDRESS; " + Environment.NewLine +
			" \t\t\t   END " + Environment.NewLine +
			" \t\t\t   ELSE " + Environment.NewLine +
			" \t\t\t   BEGIN " + Environment.NewLine +
			" \t\t\t   IPADDRESSES = IPADDRESSES || ', ' || IP_ADDRESS; " + Environment.NewLine +
			" \t\t\t   END " + Environment.NewLine +
			" \t\t  END " + Environment.NewLine +
			" \t\t  END " + Environment.NewLine +
			" \t\t  ELSE " + Environment.NewLine +
			" \t\t  BEGIN " + Environment.NewLine +
			" \t\t\t\t COMPUTER_NAMES = ''; " + Environment.NewLine +
			" \t\t\t\t IPADDRESSES = ''; " + Environment.NewLine +
			" \t\t  END " + Environment.NewLine +
			" \t SUSPEND; " + Environment.NewLine +
			" \t END " + Environment.NewLine +
			"   END " + Environment.NewLine +
			" END " + Environment.NewLine +
			" END "; 

			return strProcBody;
		}

		#endregion[SP_USERS_GET_ALL_BR]

	}
}
