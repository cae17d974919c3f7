/*
 * Builds the T-SQL text that redefines the stored procedure PCUSER_GROUP_GET_ID_AP and hands it
 * back as a string. Nothing here runs the statement, so the caller must send it to SQL Server
 * itself. Once applied, the procedure looks at @MODE and the licence mode read from
 * REGISTRATION_TABLE and answers in one of two ways. With @MODE 0 it returns users found through
 * computer groups. With any other @MODE it returns computers found through user groups. Every
 * answer uses the columns PCUSER_ID, PCUSER_NAME and LOGIN_STATUS.
 */
using System;

namespace CalnoRa.UpgradeSQL
{
    partial class clsUpgradeSql_5_3_2_0
    {

        /// <summary>
        /// Returns the script without touching the database. Each call builds the same text again
        /// from literals, so repeated calls give equal strings. The script starts with ALTER
        /// PROCEDURE, so it only succeeds where PCUSER_GROUP_GET_ID_AP already exists. Running it
        /// again simply redefines the procedure once more.
        /// </summary>
        public string ALTER_PCUSER_GROUP_GET_ID_AP()
        {
            // Each SQL line is joined with Environment.NewLine, so the stored body keeps its
            // layout. If @MODE is 0, only rows with CF.EAP=1 are returned, as users aliased to the
            // PCUSER_* columns. Group 1 returns all such users, and other groups are filtered on
            // COMPUTER_TABLE.GROUP_ID. If @MODE is anything else, including NULL, the procedure
            // returns computers instead: COMPUTER_ID, COMPUTER_NAME and CONNECTION_STATUS under
            // the same aliases. Group 2 returns all such computers, and other groups are filtered
            // on USER_TABLE.GROUP_ID. When MODE_OF_LICENCE is not 0, the branch also requires
            // UF.EAP=1. If no licence row exists, NULL=0 is not true, so the ELSE branch runs.
            String query_text = " ALTER PROCEDURE [dbo].[PCUSER_GROUP_GET_ID_AP] " + Environment.NewLine +
                                " @GROUP_ID SMALLINT, @MODE SMALLINT " + Environment.NewLine +
                                "  " + Environment.NewLine +
                                " AS " + Environment.NewLine +
                                " DECLARE  @MODE_OF_LICENCE SMALLINT; " + Environment.NewLine +
                                " DECLARE  @GROUP_ID_IP INTEGER; " + Environment.NewLine +
                                " DECLARE @GROUP_COUNT_IP INTEGER; " + Environment.NewLine +
                                " DECLARE  @GROUP_COUNT INTEGER; " + Environment.NewLine +
                                " DECLARE @TTL TABLE (GROUP_ID INTEGER, GROUP_COUNT INTEGER); " + Environment.NewLine +
                                " BEGIN " + Environment.NewLine +
                                " 	IF(@MODE=0) " + Environment.NewLine +
                                " 		/*PC MODE*/ " + Environment.NewLine +
                                " 		BEGIN " + Environment.NewLine +
                                " 		SELECT @MODE_OF_LICENCE=MODE_OF_LICENCE FROM REGISTRATION_TABLE WHERE SOLUTION=0; " + Environment.NewLine +
                                " 		IF(@MODE_OF_LICENCE=0) " + Environment.NewLine +
                                " 		BEGIN " + Environment.NewLine +
                                " 			/*COMPUTER*/ " + Environment.NewLine +
                                " 			IF(@GROUP_ID=1) " + Environment.NewLine +
                                " 				BEGIN " + Environment.NewLine +
                                " 					SELECT DISTINCT UT.USER_ID AS PCUSER_ID,UT.USER_NAME AS PCUSER_NAME, UT.LOGIN_COUNT AS [LOGIN_STATUS]   " + Environment.NewLine +
                                " 					 FROM USER_TABLE UT,COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF " + Environment.NewLine +
                                " 					WHERE CUT.USER_ID=UT.USER_ID AND CUT.COMPUTER_ID=CF.COMPUTER_ID AND CF.EAP=1 " + Environment.NewLine +
                                " 				END " + Environment.NewLine +
                                " 			ELSE " + Environment.NewLine +
                                " 				BEGIN " + Environment.NewLine +
                                " 				/* EXECUTE GET_CHILDREN @GROUP_ID ,@GROUP_ID_IP OUTPUT,@GROUP_COUNT OUTPUT;*/ " + Environment.NewLine +
                                " 				INSERT INTO @TTL EXECUTE GET_CHILDREN @GROUP_ID ; " + Environment.NewLine +
                                " 				DECLARE CURSOR1 CURSOR FOR SELECT GROUP_ID , GROUP_COUNT FROM @TTL; " + Environment.NewLine +
                                " 				OPEN CURSOR1 " + Environment.NewLine +
                                " 				FETCH NEXT FROM CURSOR1 INTO @GROUP_ID_IP , @GROUP_COUNT_IP " + Environment.NewLine +
                                " 				WHILE(@@FETCH_STATUS<>-1) " + Environment.NewLine +
                                " 					BEGIN " + Environment.NewLine +
                                " 						SELECT DISTINCT UT.USER_ID AS PCUSER_ID,UT.USER_NAME AS PCUSER_NAME, UT.LOGIN_COUNT AS [LOGIN_STATUS]   " + Environment.NewLine +
                                " 						FROM  COMPUTER_TABLE CT, COMPUTER_USER_TABLE CUT, USER_TABLE UT, COMPUTER_FEATURES CF " + Environment.NewLine +
                                " 						WHERE  CT.GROUP_ID IN (@GROUP_ID_IP) AND CT.COMPUTER_ID = CUT.COMPUTER_ID AND CUT.USER_ID=UT.USER_ID " + Environment.NewLine +
                                " 							AND CUT.COMPUTER_ID=CF.COMPUTER_ID AND CF.EAP=1 " + Environment.NewLine +
                                " 						FETCH NEXT FROM CURSOR1 INTO @GROUP_ID_IP , @GROUP_COUNT_IP " + Environment.NewLine +
                                " 					END " + Environment.NewLine +
                                " 				CLOSE CURSOR1; " + Environment.NewLine +
                                " 				DEALLOCATE CURSOR1; " + Environment.NewLine +
                                "  " + Environment.NewLine +
                                " 				END " + Environment.NewLine +
                                " 			END " + Environment.NewLine +
                                " 		ELSE " + Environment.NewLine +
                                " 				BEGIN " + Environment.NewLine +
                                " 					/*TERMINAL SERVER*/ " + Environment.NewLine +
                                " 					IF(@GROUP_ID=1) " + Environment.NewLine +
                                " 						BEGIN " + Environment.NewLine +
                                " 							INSERT INTO @TTL EXECUTE GET_CHILDREN @GROUP_ID ; " + Environment.NewLine +
                                " 							DECLARE CURSOR1 CURSOR FOR SELECT GROUP_ID , GROUP_COUNT FROM @TTL; " + Environment.NewLine +
                                " 							OPEN CURSOR1 " + Environment.NewLine +
                                " 							FETCH NEXT FROM CURSOR1 INTO @GROUP_ID_IP , @GROUP_COUNT_IP " + Environment.NewLine +
                                " 							WHILE(@@FETCH_STATUS<>-1) " + Environment.NewLine +
                                " 							BEGIN " + Environment.NewLine +
                                " 								SELECT DISTINCT UT.USER_ID AS PCUSER_ID,UT.USER_NAME AS PCUSER_NAME, UT.LOGIN_COUNT AS [LOGIN_STATUS]   " + Environment.NewLine +
                                " 								FROM USER_TABLE UT,COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF ,USER_FEATURES UF " + Environment.NewLine +
                                " 								WHERE CUT.USER_ID=UT.USER_ID AND CUT.COMPUTER_ID=CF.COMPUTER_ID AND CF.EAP=1 AND UF.USER_ID=CUT.USER_ID AND UT.USER_ID= UF.USER_ID AND UF.EAP=1 " + Environment.NewLine +
                                " 							FETCH NEXT FROM CURSOR1 INTO @GROUP_ID_IP , @GROUP_COUNT_IP " + Environment.NewLine +
                                " 							END " + Environment.NewLine +
                                " 							CLOSE CURSOR1; " + Environment.NewLine +
                                " 							DEALLOCATE CURSOR1; " + Environment.NewLine +
                                " 						END " + Environment.NewLine +
                                " 					ELSE " + Environment.NewLine +
                                " 						BEGIN " + Environment.NewLine +
                                " 						/* EXECUTE GET_CHILDREN @GROUP_ID ,@GROUP_ID_IP OUTPUT,@GROUP_COUNT OUTPUT;*/ " + Environment.NewLine +
                                "  " + Environment.NewLine +
                                " 							INSERT INTO @TTL EXECUTE GET_CHILDREN @GROUP_ID ; " + Environment.NewLine +
                                " 							DECLARE CURSOR1 CURSOR FOR SELECT GROUP_ID , GROUP_COUNT FROM @TTL; " + Environment.NewLine +
                                " 							OPEN CURSOR1 " + Environment.NewLine +
                                " 							FETCH NEXT FROM CURSOR1 INTO @GROUP_ID_IP , @GROUP_COUNT_IP " + Environment.NewLine +
                                " 							WHILE(@@FETCH_STATUS<>-1) " + Environment.NewLine +
                                " 								BEGIN " + Environment.NewLine +
                                " 									SELECT DISTINCT UT.USER_ID AS PCUSER_ID,UT.USER_NAME AS PCUSER_NAME, UT.LOGIN_COUNT AS [LOGIN_STATUS]   " + Environment.NewLine +
                                " 									FROM COMPUTER_TABLE CT, COMPUTER_USER_TABLE CUT, USER_TABLE UT,COMPUTER_FEATURES CF, USER_FEATURES UF " + Environment.NewLine +
                                " 									WHERE CT.GROUP_ID IN (@GROUP_ID_IP) AND CT.COMPUTER_ID = CUT.COMPUTER_ID AND CUT.USER_ID=UT.USER_ID " + Environment.NewLine +
                                " 									AND CUT.COMPUTER_ID=CF.COMPUTER_ID AND CF.EAP=1 AND UF.USER_ID=CUT.USER_ID AND UT.USER_ID= UF.USER_ID AND UF.EAP=1 " + Environment.NewLine +
                                " 									FETCH NEXT FROM CURSOR1 INTO @GROUP_ID_IP , @GROUP_COUNT_IP " + Environment.NewLine +
                                " 								END " + Environment.NewLine +
                                " 							CLOSE CURSOR1; " + Environment.NewLine +
                                " 							DEALLOCATE CURSOR1; " + Environment.NewLine +
                                " 						END " + Environment.NewLine +
                                " 				END " + Environment.NewLine +
                                " 		END " + Environment.NewLine +
                                " 	ELSE " + Environment.NewLine +
                                " 	/*USER MODE*/ " + Environment.NewLine +
                                " 		BEGIN " + Environment.NewLine +
                                " 		SELECT @MODE_OF_LICENCE=MODE_OF_LICENCE FROM REGISTRATION_TABLE WHERE SOLUTION=0 ; " + Environment.NewLine +
                                " 		IF(@MODE_OF_LICENCE=0) " + Environment.NewLine +
                                " 		BEGIN " + Environment.NewLine +
                                " 		/*COMPUTER*/ " + Environment.NewLine +
                                " 		IF(@GROUP_ID=2) " + Environment.NewLine +
                                " 			BEGIN " + Environment.NewLine +
                                " 			SELECT DISTINCT CT.COMPUTER_ID AS PCUSER_ID, CT.COMPUTER_NAME AS PCUSER_NAME, CT.CONNECTION_STATUS AS [LOGIN_STATUS]   " + Environment.NewLine +
                                " 			FROM " + Environment.NewLine +
                                " 			COMPUTER_TABLE CT,COMPUTER_FEATURES CF " + Environment.NewLine +
                                " 			WHERE " + Environment.NewLine +
                                " 			CT.COMPUTER_ID=CF.COMPUTER_ID " + Environment.NewLine +
                                " 			AND " + Environment.NewLine +
                                " 			CF.EAP=1 " + Environment.NewLine +
                                "  " + Environment.NewLine +
                                " 			END " + Environment.NewLine +
                                " 		ELSE " + Environment.NewLine +
                                " 			BEGIN " + Environment.NewLine +
                                " 				/* EXECUTE GET_CHILDREN @GROUP_ID ,@GROUP_ID_IP OUTPUT,@GROUP_COUNT OUTPUT;*/ " + Environment.NewLine +
                                " 				INSERT INTO @TTL EXECUTE GET_CHILDREN @GROUP_ID ; " + Environment.NewLine +
                                " 				DECLARE CURSOR1 CURSOR FOR SELECT GROUP_ID , GROUP_COUNT FROM @TTL; " + Environment.NewLine +
                                " 				OPEN CURSOR1 " + Environment.NewLine +
                                " 				FETCH NEXT FROM CURSOR1 INTO @GROUP_ID_IP , @GROUP_COUNT_IP " + Environment.NewLine +
                                " 				WHILE(@@FETCH_STATUS<>-1) " + Environment.NewLine +
                                " 					BEGIN " + Environment.NewLine +
                                " 						SELECT DISTINCT CT.COMPUTER_ID AS PCUSER_ID,CT.COMPUTER_NAME AS PCUSER_NAME, CT.CONNECTION_STATUS AS [LOGIN_STATUS]   " + Environment.NewLine +
                                " 						FROM " + Environment.NewLine +
                                " 						COMPUTER_TABLE CT, COMPUTER_USER_TABLE CUT, USER_TABLE UT,COMPUTER_FEATURES CF " + Environment.NewLine +
                                " 						WHERE UT.GROUP_ID IN (@GROUP_ID_IP) AND UT.USER_ID = CUT.USER_ID AND CUT.COMPUTER_ID=CT.COMPUTER_ID " + Environment.NewLine +
                                " 						AND CT.COMPUTER_ID=CF.COMPUTER_ID AND CF.COMPUTER_ID= CUT.COMPUTER_ID AND CF.EAP=1 " + Environment.NewLine +
                                " 						FETCH NEXT FROM CURSOR1 INTO @GROUP_ID_IP , @GROUP_COUNT_IP " + Environment.NewLine +
                                " 					END " + Environment.NewLine +
                                " 				CLOSE CURSOR1; " + Environment.NewLine +
                                " 				DEALLOCATE CURSOR1; " + Environment.NewLine +
                                " 			END " + Environment.NewLine +
                                " 		END " + Environment.NewLine +
                                " 	ELSE " + Environment.NewLine +
                                " 		BEGIN " + Environment.NewLine +
                                " 			/*TERMINAL SERVER*/ " + Environment.NewLine +
                                " 			IF(@GROUP_ID=2) " + Environment.NewLine +
                                " 				BEGIN " + Environment.NewLine +
                                " 					SELECT DISTINCT CT.COMPUTER_ID AS PCUSER_ID, CT.COMPUTER_NAME AS PCUSER_NAME, CT.CONNECTION_STATUS AS [LOGIN_STATUS]  " + Environment.NewLine +
                                " 					FROM COMPUTER_TABLE CT,COMPUTER_FEATURES CF,USER_FEATURES UF, COMPUTER_USER_TABLE CUT " + Environment.NewLine +
                                " 					WHERE CT.COMPUTER_ID=CF.COMPUTER_ID AND CUT.COMPUTER_ID=CT.COMPUTER_ID AND CUT.USER_ID= UF.USER_ID AND " + Environment.NewLine +
                                " 						CUT.COMPUTER_ID=CF.COMPUTER_ID AND UF.EAP=1 AND CF.EAP=1 " + Environment.NewLine +
                                " 				END " + Environment.NewLine +
                                " 			ELSE " + Environment.NewLine +
                                " 				BEGIN " + Environment.NewLine +
                                " 					/*  EXECUTE GET_CHILDREN @GROUP_ID ,@GROUP_ID_IP OUTPUT,@GROUP_COUNT OUTPUT;*/ " + Environment.NewLine +
                                " 					INSERT INTO @TTL EXECUTE GET_CHILDREN @GROUP_ID ; " + Environment.NewLine +
                                " 					DECLARE CURSOR1 CURSOR FOR SELECT GROUP_ID , GROUP_COUNT FROM @TTL; " + Environment.NewLine +
                                " 					OPEN CURSOR1 " + Environment.NewLine +
                                " 					FETCH NEXT FROM CURSOR1 INTO @GROUP_ID_IP , @GROUP_COUNT_IP " + Environment.NewLine +
                                " 					WHILE(@@FETCH_STATUS<>-1) " + Environment.NewLine +
                                " 						BEGIN " + Environment.NewLine +
                                " 							SELECT DISTINCT CT.COMPUTER_ID AS PCUSER_ID,CT.COMPUTER_NAME AS PCUSER_NAME, CT.CONNECTION_STATUS AS [LOGIN_STATUS]  " + Environment.NewLine +
                                " 							FROM COMPUTER_TABLE CT, COMPUTER_USER_TABLE CUT, USER_TABLE UT,COMPUTER_FEATURES CF " + Environment.NewLine +
                                " 							WHERE UT.GROUP_ID IN (@GROUP_ID_IP) AND UT.USER_ID = CUT.USER_ID AND CUT.COMPUTER_ID=CT.COMPUTER_ID " + Environment.NewLine +
                                " 							AND CT.COMPUTER_ID=CF.COMPUTER_ID AND CF.COMPUTER_ID= CUT.COMPUTER_ID AND CF.EAP=1 " + Environment.NewLine +
                                " 							FETCH NEXT FROM CURSOR1 INTO @GROUP_ID_IP , @GROUP_COUNT_IP " + Environment.NewLine +
                                " 						END " + Environment.NewLine +
                                " 					CLOSE CURSOR1; " + Environment.NewLine +
                                " 					DEALLOCATE CURSOR1; " + Environment.NewLine +
                                " 				END " + Environment.NewLine +
                                " 		END " + Environment.NewLine +
                                " 	END " + Environment.NewLine +
                                " END ";
            // For a group other than 1 or 2, the script runs GET_CHILDREN and stores its rows in
            // @TTL. A cursor then issues one SELECT per row, so the caller gets one result set per
            // child group rather than a single list. For example, @MODE=0, licence 0 and
            // @GROUP_ID=5 with three rows in @TTL yields three result sets. If GET_CHILDREN
            // returns no rows, that branch returns none. The loop ends only when @@FETCH_STATUS is
            // -1. CLOSE and DEALLOCATE release CURSOR1 before the procedure returns.
            return query_text;
        }
        }
}
