/*
 * Builds, as plain strings, the SQL text of two database objects for an upgrade step: a selectable
 * stored procedure in Firebird PSQL syntax that lists the users of one group holding the EAP
 * feature, and the VUSER_COUNT_AP view that the procedure counts against. Neither method touches a
 * database; each joins a fixed script with Environment.NewLine between lines and returns it for a
 * caller to execute. The procedure's body names VUSER_COUNT_AP in a static SELECT, so the view's
 * script has to be run before the procedure's, or creating the procedure fails on the unknown
 * object.
 */
using System;

namespace CalnoRa.Upgrade
{
    partial class clsUpgrade_5_4_200_0
    {
        /// <summary>
        /// Returns a CREATE OR ALTER PROCEDURE script, so running it again replaces the existing
        /// body rather than failing. The procedure takes GROUP_ID, SORTED and SOLUTION and emits
        /// one row per fetched user through SUSPEND, with COMPUTER_NAMES and IPADDRESSES added to
        /// the user columns. SORTED 1 sets STR_SORTED to ORDER BY UPPER(USER_NAME); any other
        /// value, NULL included, leaves it empty and the row order unspecified. Because that clause
        /// and the group id are pasted into the query text, user rows are read with FOR EXECUTE
        /// STATEMENT; GROUP_ID 7, for example, becomes UT.GROUP_ID = 7 inside STR.
        /// </summary>
        public string USERS_GET_ALL_AP()
        {
            // Inside the procedure three lookups run before any branching. USER_COUNT counts
            // USER_TABLE rows that also appear in VUSER_COUNT_AP across all groups, not only
            // GROUP_ID; COUNT always yields one row, so it is 0 rather than NULL when nothing
            // matches. TEMP_USER_COUNT counts users of GROUP_ID with no COMPUTER_USER_TABLE row,
            // found by the LEFT OUTER JOIN plus the CUT.USER_ID IS NULL test. LICENCE_MODE comes
            // from REGISTRATION_TABLE for SOLUTION; if no row matches, the variable keeps its
            // initial NULL, the test LICENCE_MODE=0 is not true, and control takes the ELSE branch
            // marked TERMINAL SERVER.
            string sSQL = "";
            // Five query shapes are chosen from those values. LICENCE_MODE 0 with USER_COUNT above
            // 0: if TEMP_USER_COUNT is above 0, group users linked to a computer with
            // COMPUTER_FEATURES.EAP=1 are combined by UNION ALL with
            // USERS_GET_IMPORTED_AP(GROUP_ID) rows, wrapped in an outer SELECT so STR_SORTED
            // orders the whole union; otherwise only the linked users are read. LICENCE_MODE 0
            // with USER_COUNT 0 reads only imported rows. In the ELSE branch, USER_COUNT above 0
            // reads group users through the computer and feature tables, and USER_COUNT 0 reads
            // USER_TABLE and USER_FEATURES alone. Every shape requires UF.EAP=1.
            sSQL = " CREATE OR ALTER PROCEDURE USERS_GET_ALL_AP( " + Environment.NewLine +
            "   GROUP_ID INTEGER, " + Environment.NewLine +
            "   SORTED SMALLINT, " + Environment.NewLine +
            "   SOLUTION SMALLINT) " + Environment.NewLine +
            " RETURNS( " + Environment.NewLine +
            "   USER_ID INTEGER, " + Environment.NewLine +
            "   USER_NAME VARCHAR(63), " + Environment.NewLine +
            "   USER_KEY VARCHAR(50), " + Environment.NewLine +
            "   COMPUTER_NAMES VARCHAR(20000), " + Environment.NewLine +
            "   GROUPNAME VARCHAR(100), " + Environment.NewLine +
            "   IPADDRESSES VARCHAR(20000), " + Environment.NewLine +
            "   LOGIN_COUNT INTEGER, " + Environment.NewLine +
            "   LOGIN_DESCRIPTION VARCHAR(100)) " + Environment.NewLine +
            " AS " + Environment.NewLine +
            " DECLARE VARIABLE COMPUTER_NAME VARCHAR(63); " + Environment.NewLine +
            " DECLARE VARIABLE IP_ADDRESS VARCHAR(20); " + Environment.NewLine +
            " DECLARE VARIABLE LICENCE_MODE INTEGER; " + Environment.NewLine +
            " DECLARE VARIABLE USER_COUNT INTEGER; " + Environment.NewLine +
            " DECLARE VARIABLE STR VARCHAR(32000); " + Environment.NewLine +
            " DECLARE VARIABLE TEMP_USER_COUNT INTEGER; " + Environment.NewLine +
            " DECLARE VARIABLE STR_SORTED VARCHAR(2000); " + Environment.NewLine +
            " BEGIN " + Environment.NewLine +
            "  " + Environment.NewLine +
            "     IF(SORTED = 1) THEN " + Environment.NewLine +
            " 	BEGIN " + Environment.NewLine +
            " 	  STR_SORTED = 'ORDER BY UPPER(USER_NAME)'; " + Environment.NewLine +
            " 	END " + Environment.NewLine +
            "     ELSE  " + Environment.NewLine +
            " 	BEGIN " + Environment.NewLine +
            " 		STR_SORTED = ''; " + Environment.NewLine +
            " 	END " + Environment.NewLine +
            " 	 " + Environment.NewLine +
            " 	  /*AP*/ " + Environment.NewLine +
            " 	   SELECT COUNT(UT.USER_ID) FROM USER_TABLE UT,VUSER_COUNT_AP  VC " + Environment.NewLine +
            " 	  WHERE " + Environment.NewLine +
            " 	  UT.USER_ID=VC.USER_ID INTO :USER_COUNT; " + Environment.NewLine +
            " 	  TEMP_USER_COUNT=0; " + Environment.NewLine +
            " 	  SELECT COUNT(UT.USER_ID) FROM USER_TABLE UT " + Environment.NewLine +
            " 	  LEFT OUTER JOIN " + Environment.NewLine +
            " 	  COMPUTER_USER_TABLE CUT " + Environment.NewLine +
            " 	  ON (UT.USER_ID = CUT.USER_ID) " + Environment.NewLine +
            " 	  WHERE CUT.USER_ID IS NULL AND UT.GROUP_ID=:GROUP_ID INTO :TEMP_USER_COUNT; " + Environment.NewLine +
            " 	   SELECT MODE_OF_LICENCE FROM REGISTRATION_TABLE WHERE SOLUTION =:SOLUTION INTO :LICENCE_MODE; " + Environment.NewLine +
            " 		IF (LICENCE_MODE=0) THEN " + Environment.NewLine +
            " 		BEGIN " + Environment.NewLine +
            " 		/*COMPUTER*/ " + Environment.NewLine +
            " 		IF(USER_COUNT>0) THEN " + Environment.NewLine +
            " 		BEGIN " + Environment.NewLine +
            " 		IF(TEMP_USER_COUNT>0) THEN " + Environment.NewLine +
            " 		BEGIN " + Environment.NewLine +
            " 		  STR =  ' SELECT USER_ID,USER_NAME, USER_KEY, GROUP_NAME , LOGIN_COUNT,LOGIN_DESCRIPTION FROM " + Environment.NewLine +
            " 			 ( " + Environment.NewLine +
            " 			 SELECT  DISTINCT  UT.USER_ID, UT.USER_NAME, " + Environment.NewLine +
            " 			 UT.USER_KEY, " + Environment.NewLine +
            " 			 (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID = '||:GROUP_ID||' AND GROUP_TYPE=1), " + Environment.NewLine +
            " 			  UT.LOGIN_COUNT,UT.LOGIN_DESCRIPTION " + Environment.NewLine +
            " 			  FROM  USER_TABLE UT,  COMPUTER_USER_TABLE CUT,  COMPUTER_FEATURES CF, " + Environment.NewLine +
            " 			  USER_FEATURES UF  WHERE  UT.GROUP_ID = '||:GROUP_ID||' AND  UT.USER_ID=CUT.USER_ID " + Environment.NewLine +
            " 			  AND  UT.USER_ID=UF.USER_ID  AND  CUT.COMPUTER_ID=CF.COMPUTER_ID  AND  CF.EAP=1 AND  UF.EAP=1 " + Environment.NewLine +
            " 			  UNION ALL " + Environment.NewLine +
            " 			 SELECT DISTINCT UT.USER_ID,USER_NAME,USER_KEY, GROUPNAME, " + Environment.NewLine +
            " 			  LOGIN_COUNT,LOGIN_DESCRIPTION FROM USERS_GET_IMPORTED_AP ('||:GROUP_ID||') UT,USER_FEATURES UF " + Environment.NewLine +
            " 			  WHERE UT.USER_ID=UF.USER_ID AND UF.EAP=1 ) '||:STR_SORTED ; " + Environment.NewLine +
            " 			  " + Environment.NewLine +
            " 			 FOR EXECUTE STATEMENT(STR)   " + Environment.NewLine +
            " 			  INTO :USER_ID, :USER_NAME, :USER_KEY, :GROUPNAME, :LOGIN_COUNT, :LOGIN_DESCRIPTION " + Environment.NewLine +
            " 	   DO " + Environment.NewLine +
            " 	   BEGIN " + Environment.NewLine +
            " 			COMPUTER_NAMES = NULL; " + Environment.NewLine +
            " 			IPADDRESSES = NULL; " + Environment.NewLine +
            " 			IF (LOGIN_COUNT > 0) THEN " + Environment.NewLine +
            " 			BEGIN " + Environment.NewLine +
            " 					FOR " + Environment.NewLine +
            " 					SELECT FIRST 10 C.COMPUTER_NAME, C.IP_ADDRESS " + Environment.NewLine +
            " 					FROM COMPUTER_TABLE C, " + Environment.NewLine +
            " 					COMPUTER_USER_TABLE CU, " + Environment.NewLine +
            " 					USER_TABLE U,COMPUTER_FEATURES CF " + Environment.NewLine +
            " 					WHERE C.COMPUTER_ID = CU.COMPUTER_ID AND " + Environment.NewLine +
            " 					 CU.USER_ID = U.USER_ID AND   U.USER_ID = :USER_ID AND   CU.LOGIN_STATUS = 1   AND CF.COMPUTER_ID=C.COMPUTER_ID  AND  CF.COMPUTER_ID=CU.COMPUTER_ID " + Environment.NewLine +
            " 					 AND  CF.EAP=1 " + Environment.NewLine +
            " 					 INTO :COMPUTER_NAME,   :IP_ADDRESS " + Environment.NewLine +
            " 					DO " + Environment.NewLine +
            " 					 BEGIN " + Environment.NewLine +
            " 						  IF (COMPUTER_NAMES IS NULL) THEN " + Environment.NewLine +
            " 						  COMPUTER_NAMES = COMPUTER_NAME; " + Environment.NewLine +
            " 						  ELSE " + Environment.NewLine +
            " 						  COMPUTER_NAMES = COMPUTER_NAMES || ', ' || COMPUTER_NAME; " + Environment.NewLine +
            " 						  IF (IPADDRESSES IS NULL) THEN " + Environment.NewLine +
            " 						  IPADDRESSES = IP_ADDRESS; " + Environment.NewLine +
            " 						  ELSE " + Environment.NewLine +
            " 						  IPADDRESSES = IPADDRESSES || ', ' || IP_ADDRESS; " + Environment.NewLine +
            " 					 END " + Environment.NewLine +
            " 			END " + Environment.NewLine +
            " 			ELSE " + Environment.NewLine +
            " 			BEGIN " + Environment.NewLine +
            " 				   COMPUTER_NAMES = ''; " + Environment.NewLine +
            " 				   IPADDRESSES = ''; " + Environment.NewLine +
            " 			END " + Environment.NewLine +
            " 	   SUSPEND; " + Environment.NewLine +
            " 	   END " + Environment.NewLine +
            " 		END " + Environment.NewLine +
            " 		ELSE " + Environment.NewLine +
            " 		BEGIN " + Environment.NewLine +
            " 		  STR = 'SELECT  DISTINCT  UT.USER_ID, UT.USER_NAME,  UT.USER_KEY, " + Environment.NewLine +
            " 			 (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID = '||:GROUP_ID ||' AND GROUP_TYPE=1), " + Environment.NewLine +
            " 			  UT.LOGIN_COUNT,UT.LOGIN_DESCRIPTION " + Environment.NewLine +
            " 			  FROM " + Environment.NewLine +
            " 			  USER_TABLE UT,  COMPUTER_USER_TABLE CUT, COMPUTER_FEATURES CF, USER_FEATURES UF " + Environment.NewLine +
            " 			  WHERE " + Environment.NewLine +
            " 			  UT.GROUP_ID = '||:GROUP_ID||'  AND UT.USER_ID=CUT.USER_ID  AND UT.USER_ID=UF.USER_ID  AND  CUT.COMPUTER_ID=CF.COMPUTER_ID " + Environment.NewLine +
            " 			  AND  CF.EAP=1 AND   UF.EAP=1  '|| STR_SORTED;  " + Environment.NewLine +
            " 			  FOR EXECUTE STATEMENT(STR)  " + Environment.NewLine +
            " 			  INTO :USER_ID, :USER_NAME, :USER_KEY,  :GROUPNAME,  :LOGIN_COUNT, :LOGIN_DESCRIPTION " + Environment.NewLine +
            " 	   DO " + Environment.NewLine +
            " 	   BEGIN " + Environment.NewLine +
            " 			COMPUTER_NAMES = NULL; " + Environment.NewLine +
            " 			IPADDRESSES = NULL; " + Environment.NewLine +
            " 			IF (LOGIN_COUNT > 0) THEN " + Environment.NewLine +
            " 			BEGIN " + Environment.NewLine +
            " 					FOR " + Environment.NewLine +
            " 					SELECT FIRST 10 C.COMPUTER_NAME, C.IP_ADDRESS " + Environment.NewLine +
            " 					FROM COMPUTER_TABLE C,  COMPUTER_USER_TABLE CU,  USER_TABLE U,COMPUTER_FEATURES CF " + Environment.NewLine +
            " 					WHERE C.COMPUTER_ID = CU.COMPUTER_ID AND " + Environment.NewLine +
            " 					 CU.USER_ID = U.USER_ID AND U.USER_ID = :USER_ID AND " + Environment.NewLine +
            " 					 CU.LOGIN_STATUS = 1    AND  CF.COMPUTER_ID=C.COMPUTER_ID " + Environment.NewLine +
            " 					 AND  CF.COMPUTER_ID=CU.COMPUTER_ID  AND  CF.EAP=1 " + Environment.NewLine +
            " 					 INTO :COMPUTER_NAME, :IP_ADDRESS " + Environment.NewLine +
            " 					DO " + Environment.NewLine +
            " 					 BEGIN " + Environment.NewLine +
            " 						  IF (COMPUTER_NAMES IS NULL) THEN " + Environment.NewLine +
            " 						  COMPUTER_NAMES = COMPUTER_NAME; " + Environment.NewLine +
            " 						  ELSE " + Environment.NewLine +
            " 						  COMPUTER_NAMES = COMPUTER_NAMES || ', ' || COMPUTER_NAME; " + Environment.NewLine +
            " 						  IF (IPADDRESSES IS NULL) THEN " + Environment.NewLine +
            " 						  IPADDRESSES = IP_ADDRESS; " + Environment.NewLine +
            " 						  ELSE " + Environment.NewLine +
            " 						  IPADDRESSES = IPADDRESSES || ', ' || IP_ADDRESS; " + Environment.NewLine +
            " 					 END " + Environment.NewLine +
            " 			END " + Environment.NewLine +
            " 			ELSE " + Environment.NewLine +
            " 			BEGIN " + Environment.NewLine +
            " 				   COMPUTER_NAMES = ''; " + Environment.NewLine +
            " 				   IPADDRESSES = ''; " + Environment.NewLine +
            " 			END " + Environment.NewLine +
            " 	   SUSPEND; " + Environment.NewLine +
            " 	   END " + Environment.NewLine +
            " 	   END " + Environment.NewLine +
            " 	   END " + Environment.NewLine +
            " 	   	ELSE " + Environment.NewLine +
            " 	   		/*USER_COUNT=0*/ " + Environment.NewLine +
            " 	   		BEGIN " + Environment.NewLine +
            " 			   STR = ' SELECT DISTINCT UT.USER_ID,USER_NAME,USER_KEY, " + Environment.NewLine +
            " 				GROUPNAME, LOGIN_COUNT,LOGIN_DESCRIPTION FROM USERS_GET_IMPORTED_AP ('||:GROUP_ID||' ) UT,USER_FEATURES UF " + Environment.NewLine +
            " 				WHERE UT.USER_ID=UF.USER_ID AND UF.EAP=1 '||STR_SORTED ; " + Environment.NewLine +
            " 				FOR EXECUTE STATEMENT(STR)  " + Environment.NewLine +
            " 				INTO :USER_ID,:USER_NAME, :USER_KEY, :GROUPNAME, :LOGIN_COUNT, :LOGIN_DESCRIPTION " + Environment.NewLine +
            " 	   			DO " + Environment.NewLine +
            " 				 BEGIN " + Environment.NewLine +
            " 					  COMPUTER_NAMES = NULL; " + Environment.NewLine +
            " 					  IPADDRESSES = NULL; " + Environment.NewLine +
            " 					  IF (LOGIN_COUNT > 0) THEN " + Environment.NewLine +
            " 					  BEGIN " + Environment.NewLine +
            " 							  FOR " + Environment.NewLine +
            " 							  SELECT FIRST 10 C.COMPUTER_NAME, C.IP_ADDRESS  FROM COMPUTER_TABLE C, COMPUTER_USER_TABLE CU,  USER_TABLE U,COMPUTER_FEATURES CF " + Environment.NewLine +
            " 							  WHERE C.COMPUTER_ID = CU.COMPUTER_ID AND  CU.USER_ID = U.USER_ID AND  U.USER_ID = :USER_ID AND " + Environment.NewLine +
            " 							   CU.LOGIN_STATUS = 1  AND CF.COMPUTER_ID=C.COMPUTER_ID " + Environment.NewLine +
            " 							   AND CF.COMPUTER_ID=CU.COMPUTER_ID  AND  CF.EAP=1 " + Environment.NewLine +
            " 							   INTO :COMPUTER_NAME, :IP_ADDRESS " + Environment.NewLine +
            " 							  DO " + Environment.NewLine +
            " 							   BEGIN " + Environment.NewLine +
            " 								IF (COMPUTER_NAMES IS NULL) THEN " + Environment.NewLine +
            " 								COMPUTER_NAMES = COMPUTER_NAME; " + Environment.NewLine +
            " 								ELSE " + Environment.NewLine +
            " 								COMPUTER_NAMES = COMPUTER_NAMES || ', ' || COMPUTER_NAME; " + Environment.NewLine +
            " 								IF (IPADDRESSES IS NULL) THEN " + Environment.NewLine +
            " 								IPADDRESSES = IP_ADDRESS; " + Environment.NewLine +
            " 								ELSE " + Environment.NewLine +
            " 								IPADDRESSES = IPADDRESSES || ', ' || IP_ADDRESS; " + Environment.NewLine +
            " 							   END " + Environment.NewLine +
            " 					  END " + Environment.NewLine +
            " 					  ELSE " + Environment.NewLine +
            " 					  BEGIN " + Environment.NewLine +
            " 							 COMPUTER_NAMES = ''; " + Environment.NewLine +
            " 							 IPADDRESSES = ''; " + Environment.NewLine +
            " 					  END " + Environment.NewLine +
            " 					 SUSPEND; " + Environment.NewLine +
            " 				 END " + Environment.NewLine +
            " 			 END " + Environment.NewLine +
            " 		END " + Environment.NewLine +
            " 	ELSE " + Environment.NewLine +
            " 		BEGIN " + Environment.NewLine +
            " 		/*TERMINAL SERVER*/ " + Environment.NewLine +
            " 		 IF(USER_COUNT>0) THEN " + Environment.NewLine +
            " 		  BEGIN " + Environment.NewLine +
            " 			  STR = ' SELECT DISTINCT  UT.USER_ID,UT.USER_NAME, UT.USER_KEY, " + Environment.NewLine +
            " 				 (SELECT GROUP_NAME FROM GROUP_TABLE " + Environment.NewLine +
            " 				 WHERE GROUP_ID = '||:GROUP_ID||' AND GROUP_TYPE=1) ,  UT.LOGIN_COUNT,UT.LOGIN_DESCRIPTION " + Environment.NewLine +
            " 				  FROM USER_TABLE UT, COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF,USER_FEATURES UF " + Environment.NewLine +
            " 				  WHERE   UT.GROUP_ID = '||:GROUP_ID || " + Environment.NewLine +
            " 				  ' AND ((UT.USER_ID=CUT.USER_ID AND UT.USER_ID=UF.USER_ID AND UF.EAP=1) " + Environment.NewLine +
            " 				   OR   (UT.USER_ID=UF.USER_ID AND UF.EAP=1))   AND CUT.COMPUTER_ID=CF.COMPUTER_ID  AND CF.EAP=1  AND  UF.EAP=1 '||STR_SORTED ; " + Environment.NewLine +
            " 				FOR EXECUTE STATEMENT (STR) " + Environment.NewLine +
            " 				INTO :USER_ID, :USER_NAME,:USER_KEY, :GROUPNAME,:LOGIN_COUNT, :LOGIN_DESCRIPTION " + Environment.NewLine +
            " 		   DO " + Environment.NewLine +
            " 			 BEGIN " + Environment.NewLine +
            " 				  COMPUTER_NAMES = NULL; " + Environment.NewLine +
            " 				  IPADDRESSES = NULL; " + Environment.NewLine +
            " 				  IF (LOGIN_COUNT > 0) THEN " + Environment.NewLine +
            " 				  BEGIN " + Environment.NewLine +
            " 						  FOR " + Environment.NewLine +
            " 						  SELECT FIRST 10 C.COMPUTER_NAME, C.IP_ADDRESS " + Environment.NewLine +
            " 						  FROM COMPUTER_TABLE C,  COMPUTER_USER_TABLE CU,USER_TABLE U,COMPUTER_FEATURES CF " + Environment.NewLine +
            " 						  WHERE C.COMPUTER_ID = CU.COMPUTER_ID AND " + Environment.NewLine +
            " 						   CU.USER_ID = U.USER_ID AND  U.USER_ID = :USER_ID AND " + Environment.NewLine +
            " 						   CU.LOGIN_STATUS = 1   AND CF.COMPUTER_ID=C.COMPUTER_ID " + Environment.NewLine +
            " 						   AND CF.COMPUTER_ID=CU.COMPUTER_ID  AND CF.EAP=1 " + Environment.NewLine +
            " 						   INTO :COMPUTER_NAME, :IP_ADDRESS " + Environment.NewLine +
            " 						  DO " + Environment.NewLine +
            " 						   BEGIN " + Environment.NewLine +
            " 								IF (COMPUTER_NAMES IS NULL) THEN " + Environment.NewLine +
            " 								COMPUTER_NAMES = COMPUTER_NAME; " + Environment.NewLine +
            " 								ELSE " + Environment.NewLine +
            " 								COMPUTER_NAMES = COMPUTER_NAMES || ', ' || COMPUTER_NAME; " + Environment.NewLine +
            " 								IF (IPADDRESSES IS NULL) THEN " + Environment.NewLine +
            " 								IPADDRESSES = IP_ADDRESS; " + Environment.NewLine +
            " 								ELSE " + Environment.NewLine +
            " 								IPADDRESSES = IPADDRESSES || ', ' || IP_ADDRESS; " + Environment.NewLine +
            " 						   END " + Environment.NewLine +
            " 				  END " + Environment.NewLine +
            " 				  ELSE " + Environment.NewLine +
            " 				  BEGIN " + Environment.NewLine +
            " 						 COMPUTER_NAMES = ''; " + Environment.NewLine +
            " 						 IPADDRESSES = ''; " + Environment.NewLine +
            " 				  END " + Environment.NewLine +
            " 			 SUSPEND; " + Environment.NewLine +
            " 			 END " + Environment.NewLine +
            " 		  END " + Environment.NewLine +
            " 		  ELSE " + Environment.NewLine +
            " 			  BEGIN " + Environment.NewLine +
            " 			  /*USERCOUNT=0*/ " + Environment.NewLine +
            " 					STR='SELECT DISTINCT  UT.USER_ID,UT.USER_NAME, UT.USER_KEY, " + Environment.NewLine +
            " 					   (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID = '||:GROUP_ID || 'AND GROUP_TYPE=1) , " + Environment.NewLine +
            " 						UT.LOGIN_COUNT,UT.LOGIN_DESCRIPTION FROM USER_TABLE UT,USER_FEATURES UF " + Environment.NewLine +
            " 						WHERE UT.GROUP_ID ='|| :GROUP_ID || ' " + Environment.NewLine +
            " 						AND (UT.USER_ID=UF.USER_ID AND UF.EAP=1) AND UF.EAP=1 '||STR_SORTED; " + Environment.NewLine +
            " 				   FOR EXECUTE STATEMENT(STR) INTO " + Environment.NewLine +
            " 						 :USER_ID, :USER_NAME, :USER_KEY, :GROUPNAME, :LOGIN_COUNT, :LOGIN_DESCRIPTION " + Environment.NewLine +
            " 				 DO " + Environment.NewLine +
            " 				  BEGIN " + Environment.NewLine +
            " 					  COMPUTER_NAMES = NULL; " + Environment.NewLine +
            " 					  IPADDRESSES = NULL; " + Environment.NewLine +
            " 					  IF (LOGIN_COUNT > 0) THEN " + Environment.NewLine +
            " 					  BEGIN " + Environment.NewLine +
            " 							  FOR " + Environment.NewLine +
            " 							  SELECT FIRST 10 C.COMPUTER_NAME, C.IP_ADDRESS " + Environment.NewLine +
            " 							  FROM COMPUTER_TABLE C,  COMPUTER_USER_TABLE CU, " + Environment.NewLine +
            " 							  USER_TABLE U,COMPUTER_FEATURES CF " + Environment.NewLine +
            " 							  WHERE C.COMPUTER_ID = CU.COMPUTER_ID AND  CU.USER_ID = U.USER_ID AND U.USER_ID = :USER_ID AND CU.LOGIN_STATUS = 1 " + Environment.NewLine +
            " 							   AND  CF.COMPUTER_ID=C.COMPUTER_ID  AND  CF.COMPUTER_ID=CU.COMPUTER_ID  AND  CF.EAP=1 " + Environment.NewLine +
            " 							   INTO :COMPUTER_NAME, " + Environment.NewLine +
            " 							  :IP_ADDRESS " + Environment.NewLine +
            " 							  DO " + Environment.NewLine +
            " 							   BEGIN " + Environment.NewLine +
            " 									IF (COMPUTER_NAMES IS NULL) THEN " + Environment.NewLine +
            " 									COMPUTER_NAMES = COMPUTER_NAME; " + Environment.NewLine +
            " 									ELSE " + Environment.NewLine +
            " 									COMPUTER_NAMES = COMPUTER_NAMES || ', ' || COMPUTER_NAME; " + Environment.NewLine +
            " 									IF (IPADDRESSES IS NULL) THEN " + Environment.NewLine +
            " 									IPADDRESSES = IP_ADDRESS; " + Environment.NewLine +
            " 									ELSE " + Environment.NewLine +
            " 									IPADDRESSES = IPADDRESSES || ', ' || IP_ADDRESS; " + Environment.NewLine +
            " 							   END " + Environment.NewLine +
            " 					  END " + Environment.NewLine +
            " 					  ELSE " + Environment.NewLine +
            " 					  BEGIN " + Environment.NewLine +
            " 							 COMPUTER_NAMES = ''; " + Environment.NewLine +
            " 							 IPADDRESSES = ''; " + Environment.NewLine +
            " 					  END " + Environment.NewLine +
            " 					  SUSPEND; " + Environment.NewLine +
            " 				  END " + Environment.NewLine +
            " 			  END " + Environment.NewLine +
            " 		  END " + Environment.NewLine +
            " END ";
            // After each user row is fetched, every branch fills the two list columns the same
            // way. Both start as NULL; if LOGIN_COUNT is above 0, up to ten computers where the
            // user has LOGIN_STATUS 1 and the computer's EAP feature is 1 are appended in fetch
            // order, joined by ', ', so computers A and B give COMPUTER_NAMES 'A, B'. If no
            // computer qualifies, both stay NULL; if LOGIN_COUNT is 0, negative or NULL, both
            // become empty strings. Ten names of at most 63 characters plus nine separators need
            // 648 characters, well inside VARCHAR(20000).
            return sSQL;
        }
        /// <summary>
        /// Returns a plain CREATE VIEW script for VUSER_COUNT_AP, which exposes a single USER_ID
        /// column. Unlike the procedure script it is not CREATE OR ALTER, so executing it where the
        /// view already exists raises an error instead of replacing the view. USERS_GET_ALL_AP
        /// reads the view only inside COUNT, so the order of its rows has no effect there.
        /// </summary>
        public string View_USERS_IMPORT_APVUSER_COUNT_AP()
        {
            string sSQL = "";
            // The view keeps a user id when a USER_FEATURES row with EAP=1 exists for the user and
            // COMPUTER_USER_TABLE links that user to a computer whose COMPUTER_FEATURES row has
            // EAP=1. DISTINCT collapses the join: a user linked to three such computers yields
            // three joined rows but one USER_ID, so counting the view counts users, not links. A
            // user with the feature but no qualifying computer, or on a qualifying computer
            // without the feature, is absent.
            sSQL = " CREATE VIEW VUSER_COUNT_AP( " + Environment.NewLine +
            "   USER_ID) " + Environment.NewLine +
            " AS " + Environment.NewLine +
            " SELECT DISTINCT UF.USER_ID FROM USER_FEATURES UF, " + Environment.NewLine +
            "     COMPUTER_USER_TABLE CUT , " + Environment.NewLine +
            "   COMPUTER_FEATURES CF " + Environment.NewLine +
            "   WHERE " + Environment.NewLine +
            "   UF.EAP=1 " + Environment.NewLine +
            "   AND " + Environment.NewLine +
            "   CF.EAP=1 " + Environment.NewLine +
            "   AND " + Environment.NewLine +
            "   UF.USER_ID =CUT.USER_ID " + Environment.NewLine +
            "   AND " + Environment.NewLine +
            "   CF.COMPUTER_ID= CUT.COMPUTER_ID; ";
            // Only the text is returned; nothing here validates or runs it, so a mistake in the
            // SQL shows up only when the caller executes the script.
            return sSQL;
        }
    }
}
