/*
 * Builds two T-SQL fragments as C# strings. Each fragment fills the table variable @TTL with one
 * row per qualifying user of a group: one fragment is keyed to @SOLUTION=0 and the EAP feature
 * flags, the other to @SOLUTION=1 and the EBC flags. Each reads the licence mode from
 * REGISTRATION_TABLE and counts group users with no COMPUTER_USER_TABLE link, and these two values
 * pick the user query behind the cursor curUserDescription. For each fetched user it then collects
 * logged-in computer names and IP addresses as comma-separated text and inserts the row. The
 * fragments declare none of the variables or @TTL, so they only run inside SQL that declares them.
 */
using System;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.Smo;
namespace CalnoRa.UpgradeSQL
{
    /// <summary>
    /// Upgrade Sql to 5.4.200
    /// </summary>
    partial class clsUpgradeSql_5_4_200_0
    {
        public string SP_USERS_GET_ALL_AP()
        {
            // Branch choice, traced: with @LICENCE_MODE=0 and @TEMP_USER_COUNT=0, users are
            // inner-joined to their computers, need GROUP_TYPE=1 and need an EAP flag on the
            // computer or the user. With, say, 3 unlinked users, the query drops the computer
            // joins and the group-type check and keeps users whose USER_FEATURES.EAP is 1, so
            // users without computers still appear. Any other licence mode uses the
            // computer-joined query inside TRY/CATCH, which on error returns one result set of
            // error number, line, message and procedure. Only one DECLARE runs, so
            // curUserDescription exists once before OPEN.
            string SpUsersGetAll = @" IF @SOLUTION=0 " + System.Environment.NewLine +
            " BEGIN " + System.Environment.NewLine +
            @" /*AP*/ " + System.Environment.NewLine +
            @" SELECT @LICENCE_MODE= MODE_OF_LICENCE FROM REGISTRATION_TABLE WHERE SOLUTION =@SOLUTION; " + System.Environment.NewLine +
            @"  " + System.Environment.NewLine +
            @" IF @LICENCE_MODE=0/*----------------------AP-------------------------------------------------------*/ " + System.Environment.NewLine +
            @" 	 " + System.Environment.NewLine +
            @" 	SELECT @LICENCE_MODE= MODE_OF_LICENCE FROM REGISTRATION_TABLE WHERE SOLUTION =@SOLUTION; " + System.Environment.NewLine +
            @"  " + System.Environment.NewLine +
            @" 	/*Check count of users having user features but computers not assigned (imported users)*/ " + System.Environment.NewLine +
            @" 	SET @TEMP_USER_COUNT= (SELECT COUNT(UT.USER_ID) FROM USER_TABLE UT " + System.Environment.NewLine +
            @" 							LEFT OUTER JOIN COMPUTER_USER_TABLE CUT ON (UT.USER_ID = CUT.USER_ID) " + System.Environment.NewLine +
            @" 							WHERE CUT.USER_ID IS NULL AND UT.GROUP_ID=@GROUP_ID); " + System.Environment.NewLine +
            @"  " + System.Environment.NewLine +
            @" 	IF @LICENCE_MODE=0 " + System.Environment.NewLine +
            @" 		BEGIN " + System.Environment.NewLine +
            @" 			IF @TEMP_USER_COUNT = 0 " + System.Environment.NewLine +
            @" 				BEGIN " + System.Environment.NewLine +
            @" 						DECLARE curUserDescription CURSOR " + System.Environment.NewLine +
            @" 						FOR SELECT DISTINCT UT.USER_ID AS USER_ID,UT.USER_NAME AS [USER_NAME], UT.USER_KEY AS USER_KEY, GT.GROUP_NAME AS GROUPNAME ,UT.LOGIN_COUNT AS LOGIN_COUNT, " + System.Environment.NewLine +
            @" 						UT.LOGIN_DESCRIPTION  AS LOGIN_DESCRIPTION " + System.Environment.NewLine +
            @" 						FROM  USER_TABLE UT " + System.Environment.NewLine +
            @" 							INNER JOIN COMPUTER_USER_TABLE CUT ON CUT.USER_ID  = UT.USER_ID " + System.Environment.NewLine +
            @" 							INNER JOIN GROUP_TABLE GT ON GT.GROUP_ID = UT.GROUP_ID " + System.Environment.NewLine +
            @" 							INNER JOIN COMPUTER_FEATURES CF ON CF.COMPUTER_ID = CUT.COMPUTER_ID " + System.Environment.NewLine +
            @" 							INNER JOIN USER_FEATURES UF ON UF.USER_ID = UT.USER_ID " + System.Environment.NewLine +
            @" 						WHERE UT.GROUP_ID = CAST(@GROUP_ID AS NVARCHAR(10)) AND GT.GROUP_TYPE=1 AND (CF.EAP= 1 OR UF.EAP = 1) AND CUT.USER_ID IS NOT NULL " + System.Environment.NewLine +
            @" 						ORDER BY 2; --UPPER([USER_NAME]); " + System.Environment.NewLine +
            @" 				END " + System.Environment.NewLine +
            @" 			ELSE /*if User count = 0*/ " + System.Environment.NewLine +
            @" 				BEGIN " + System.Environment.NewLine +
            @" 						DECLARE curUserDescription CURSOR " + System.Environment.NewLine +
            @" 						FOR SELECT DISTINCT UT.USER_ID AS [USER_ID],UT.USER_NAME AS [USER_NAME],UT.USER_KEY AS USER_KEY, GT.GROUP_NAME AS GROUPNAME, UT.LOGIN_COUNT AS LOGIN_COUNT, " + System.Environment.NewLine +
            @" 							UT.LOGIN_DESCRIPTION  AS LOGIN_DESCRIPTION " + System.Environment.NewLine +
            @" 						FROM USER_TABLE UT " + System.Environment.NewLine +
            @" 							INNER JOIN USER_FEATURES UF ON UT.USER_ID=UF.USER_ID " + System.Environment.NewLine +
            @" 							INNER JOIN GROUP_TABLE GT ON GT.GROUP_ID = UT.GROUP_ID " + System.Environment.NewLine +
            @" 						WHERE UT.GROUP_ID = @GROUP_ID AND UF.EAP=1 " + System.Environment.NewLine +
            @" 						ORDER BY 2;--ORDER BY UPPER(UT.USER_NAME),UT.USER_ID; " + System.Environment.NewLine +
            @" 				END " + System.Environment.NewLine +
            @" 		END/*End of License mode is computer check*/ " + System.Environment.NewLine +
            @" 	ELSE /*-----------------------------------------------------TERMINAL SERVER--------------------------------------------------------------------------------*/ " + System.Environment.NewLine +
            @" 		BEGIN " + System.Environment.NewLine +
            @" 			BEGIN TRY " + System.Environment.NewLine +
            @" 			 " + System.Environment.NewLine +
            @" 				DECLARE curUserDescription CURSOR " + System.Environment.NewLine +
            @" 				FOR SELECT DISTINCT  UT.USER_ID AS USER_ID ,UT.USER_NAME AS [USER_NAME], UT.USER_KEY AS USER_KEY, GT.GROUP_NAME AS GROUPNAME ,UT.LOGIN_COUNT AS LOGIN_COUNT, " + System.Environment.NewLine +
            @" 					UT.LOGIN_DESCRIPTION AS LOGIN_DESCRIPTION " + System.Environment.NewLine +
            @" 				FROM  USER_TABLE UT " + System.Environment.NewLine +
            @" 						INNER JOIN COMPUTER_USER_TABLE CUT ON CUT.USER_ID  = UT.USER_ID " + System.Environment.NewLine +
            @" 						INNER JOIN GROUP_TABLE GT ON GT.GROUP_ID = UT.GROUP_ID " + System.Environment.NewLine +
            @" 						INNER JOIN COMPUTER_FEATURES CF ON CF.COMPUTER_ID = CUT.COMPUTER_ID " + System.Environment.NewLine +
            @" 						INNER JOIN USER_FEATURES UF ON UF.USER_ID = UT.USER_ID " + System.Environment.NewLine +
            @" 				WHERE UT.GROUP_ID = CAST(@GROUP_ID AS NVARCHAR(10)) AND GT.GROUP_TYPE=1 AND (CF.EAP= 1 OR UF.EAP = 1) " + System.Environment.NewLine +
            @" 				ORDER BY 2; --UPPER([USER_NAME]); " + System.Environment.NewLine +
            @" 			END TRY " + System.Environment.NewLine +
            @" 			BEGIN CATCH " + System.Environment.NewLine +
            @" 				SELECT ERROR_NUMBER() AS ErrorNUmber,ERROR_LINE() AS ErrorLine,ERROR_MESSAGE() AS ErrorMessage,ERROR_PROCEDURE() AS ErrorProcedure; " + System.Environment.NewLine +
            @" 			END CATCH " + System.Environment.NewLine +
            @" 		END " + System.Environment.NewLine +
            @"  " + System.Environment.NewLine +
            @" 		OPEN curUserDescription; " + System.Environment.NewLine +
            @" 		FETCH NEXT FROM curUserDescription INTO  @USER_ID,@USER_NAME, @USER_KEY, @GROUPNAME, @LOGIN_COUNT,@LOGIN_DESCRIPTION; " + System.Environment.NewLine +
            @" 		WHILE @@FETCH_STATUS = 0 " + System.Environment.NewLine +
            @" 			BEGIN " + System.Environment.NewLine +
            @" 			SET @COMPUTER_NAMES = ''; " + System.Environment.NewLine +
            @" 			SET @IPADDRESSES = ''; " + System.Environment.NewLine +
            @"  " + System.Environment.NewLine +
            @" 			IF @LOGIN_COUNT > 0 " + System.Environment.NewLine +
            @" 				BEGIN " + System.Environment.NewLine +
            @" 					DECLARE curGetComputerInfo CURSOR " + System.Environment.NewLine +
            @" 					FOR SELECT TOP 10 C.COMPUTER_NAME, C.IP_ADDRESS " + System.Environment.NewLine +
            @" 					FROM COMPUTER_TABLE C, COMPUTER_USER_TABLE CU, USER_TABLE U,COMPUTER_FEATURES CF " + System.Environment.NewLine +
            @" 					WHERE C.COMPUTER_ID = CU.COMPUTER_ID AND CU.USER_ID = U.USER_ID AND CF.COMPUTER_ID=C.COMPUTER_ID AND CF.COMPUTER_ID=CU.COMPUTER_ID " + System.Environment.NewLine +
            @" 					AND CU.LOGIN_STATUS = 1 AND U.USER_ID = @USER_ID AND CF.EAP=1 " + System.Environment.NewLine +
            @"  " + System.Environment.NewLine +
            @" 					OPEN curGetComputerInfo; " + System.Environment.NewLine +
            @" 					FETCH NEXT FROM curGetComputerInfo INTO @COMPUTER_NAME,@IPADDRESS; " + System.Environment.NewLine +
            @" 					WHILE @@FETCH_STATUS = 0 " + System.Environment.NewLine +
            @" 						BEGIN " + System.Environment.NewLine +
            @" 							IF @COMPUTER_NAMES = '' OR @COMPUTER_NAMES  IS NULL " + System.Environment.NewLine +
            @" 								SET @COMPUTER_NAMES = @COMPUTER_NAME; " + System.Environment.NewLine +
            @" 							ELSE " + System.Environment.NewLine +
            @" 								SET @COMPUTER_NAMES = @COMPUTER_NAMES + ', ' + @COMPUTER_NAME; " + System.Environment.NewLine +
            @"  " + System.Environment.NewLine +
            @" 							IF @IPADDRESSES = '' OR @IPADDRESSES IS NULL " + System.Environment.NewLine +
            @" 								SET @IPADDRESSES = @IPADDRESS; " + System.Environment.NewLine +
            @" 							ELSE " + System.Environment.NewLine +
            @" 								SET @IPADDRESSES = @IPADDRESSES + ', ' + @IPADDRESS; " + System.Environment.NewLine +
            @"  " + System.Environment.NewLine +
            @" 							FETCH NEXT FROM curGetComputerInfo INTO @COMPUTER_NAME,@IPADDRESS; " + System.Environment.NewLine +
            @" 						END /*End of While loop*/ " + System.Environment.NewLine +
            @" 					CLOSE curGetComputerInfo; " + System.Environment.NewLine +
            @" 					DEALLOCATE curGetComputerInfo; " + System.Environment.NewLine +
            @" 				END /*End of Login count */ " + System.Environment.NewLine +
            @"  " + System.Environment.NewLine +
            @" 			INSERT INTO @TTL VALUES( @USER_ID ,  @USER_NAME , @USER_KEY , @GROUPNAME , @LOGIN_COUNT ,  @LOGIN_DESCRIPTION, @COMPUTER_NAMES, @IPADDRESSES ); " + System.Environment.NewLine +
            @"  " + System.Environment.NewLine +
            @" 			FETCH NEXT FROM curUserDescription INTO  @USER_ID,@USER_NAME, @USER_KEY, @GROUPNAME, @LOGIN_COUNT,@LOGIN_DESCRIPTION; " + System.Environment.NewLine +
            @" 			END	/*EOF While*/ " + System.Environment.NewLine +
            @" 		CLOSE curUserDescription; " + System.Environment.NewLine +
            @" 		DEALLOCATE curUserDescription; " + System.Environment.NewLine +
            @" END	/*END OF SOLUTION = 0 CHECK*/ " + System.Environment.NewLine +
            @"  "; /*END OR SOLUTION = 0*/


            // For each user, both lists start as '' and are filled only when LOGIN_COUNT > 0, from
            // at most ten computers with LOGIN_STATUS=1 and EAP=1. For example, rows PC-A then
            // PC-B give 'PC-A, PC-B': the first value goes in alone because the list is still ''
            // or NULL. curGetComputerInfo is declared inside the loop and deallocated at the end
            // of each pass, because declaring a still-allocated cursor name again would fail for
            // the next user. The @TTL insert is positional: the six fetched values in order, then
            // the two lists.
            return SpUsersGetAll;
        }

public string SP_USERS_GET_ALL_BC()
        {
            // Query choice, traced: licence mode 0 with a count of 0 joins users to their
            // computers and also requires CUT.USER_ID IS NOT NULL. Any other mode with a count of
            // 0 uses the same join without that test. With a nonzero count, both modes read users
            // through USER_FEATURES with EBC=1, and the non-0 mode also requires GROUP_TYPE=1. The
            // last query has no column aliases, which does not matter because FETCH INTO binds by
            // position, so an edit must keep the six columns in the variable-list order. Each
            // piece ends with Environment.NewLine so that every -- comment stops at its own line
            // instead of hiding the rest of the batch.
            string SpUsersGetAll = " IF @SOLUTION=1 " + System.Environment.NewLine +
              " BEGIN " + System.Environment.NewLine +
              " SELECT @LICENCE_MODE= MODE_OF_LICENCE FROM REGISTRATION_TABLE WHERE SOLUTION =@SOLUTION; " + System.Environment.NewLine +
              "  " + System.Environment.NewLine +
              " /*Check count of users having user features but computers not assigned (imported users)*/ " + System.Environment.NewLine +
              " SET @TEMP_USER_COUNT= (SELECT COUNT(UT.USER_ID) FROM USER_TABLE UT " + System.Environment.NewLine +
              " LEFT OUTER JOIN COMPUTER_USER_TABLE CUT ON (UT.USER_ID = CUT.USER_ID) " + System.Environment.NewLine +
              " WHERE CUT.USER_ID IS NULL AND UT.GROUP_ID=@GROUP_ID); " + System.Environment.NewLine +
              "  " + System.Environment.NewLine +
              " /*********************************************************COMPUTER (Non-Terminal user)*****************************************************************************************************/ " + System.Environment.NewLine +
              " IF @LICENCE_MODE=0 " + System.Environment.NewLine +
              " 	BEGIN " + System.Environment.NewLine +
              " 		IF @TEMP_USER_COUNT = 0 " + System.Environment.NewLine +
              " 				BEGIN " + System.Environment.NewLine +
              " 					DECLARE curUserDescription CURSOR " + System.Environment.NewLine +
              " 					FOR SELECT DISTINCT UT.USER_ID AS USER_ID,UT.USER_NAME AS [USER_NAME], UT.USER_KEY AS USER_KEY, GT.GROUP_NAME AS GROUPNAME ,UT.LOGIN_COUNT AS LOGIN_COUNT,UT.LOGIN_DESCRIPTION  AS LOGIN_DESCRIPTION " + System.Environment.NewLine +
              " 					FROM  USER_TABLE UT " + System.Environment.NewLine +
              " 					INNER JOIN COMPUTER_USER_TABLE CUT ON CUT.USER_ID  = UT.USER_ID " + System.Environment.NewLine +
              " 					INNER JOIN GROUP_TABLE GT ON GT.GROUP_ID = UT.GROUP_ID " + System.Environment.NewLine +
              " 					INNER JOIN COMPUTER_FEATURES CF ON CF.COMPUTER_ID = CUT.COMPUTER_ID " + System.Environment.NewLine +
              " 					INNER JOIN USER_FEATURES UF ON UF.USER_ID = UT.USER_ID " + System.Environment.NewLine +
              " 					WHERE UT.GROUP_ID = CAST(@GROUP_ID AS NVARCHAR(10)) AND GT.GROUP_TYPE=1 AND (CF.EBC= 1 OR UF.EBC = 1) AND CUT.USER_ID IS NOT NULL " + System.Environment.NewLine +
              " 					ORDER BY 2; --UPPER([USER_NAME]); " + System.Environment.NewLine +
              " 				END " + System.Environment.NewLine +
              " 		ELSE /*if User count = 0*/ " + System.Environment.NewLine +
              " 				BEGIN " + System.Environment.NewLine +
              " 					DECLARE curUserDescription CURSOR " + System.Environment.NewLine +
              " 					FOR SELECT DISTINCT UT.USER_ID AS [USER_ID],UT.USER_NAME AS [USER_NAME],UT.USER_KEY AS USER_KEY, GT.GROUP_NAME AS GROUPNAME, UT.LOGIN_COUNT AS LOGIN_COUNT,UT.LOGIN_DESCRIPTION  AS LOGIN_DESCRIPTION " + System.Environment.NewLine +
              " 					FROM USER_TABLE UT " + System.Environment.NewLine +
              " 					INNER JOIN USER_FEATURES UF ON UT.USER_ID=UF.USER_ID " + System.Environment.NewLine +
              " 					INNER JOIN GROUP_TABLE GT ON GT.GROUP_ID = UT.GROUP_ID " + System.Environment.NewLine +
              " 					WHERE UT.GROUP_ID = @GROUP_ID AND UF.EBC=1 " + System.Environment.NewLine +
              " 					ORDER BY 2;--ORDER BY UPPER(UT.USER_NAME),UT.USER_ID; " + System.Environment.NewLine +
              " 				END " + System.Environment.NewLine +
              " 	END /*End of License mode is computer check*/ " + System.Environment.NewLine +
              "  " + System.Environment.NewLine +
              " /*********************************************************TERMINAL SERVER*****************************************************************************************************/ " + System.Environment.NewLine +
              " ELSE " + System.Environment.NewLine +
              " 	BEGIN " + System.Environment.NewLine +
              " 		IF @TEMP_USER_COUNT = 0 " + System.Environment.NewLine +
              " 				BEGIN " + System.Environment.NewLine +
              " 							DECLARE curUserDescription CURSOR " + System.Environment.NewLine +
              " 							FOR SELECT DISTINCT UT.USER_ID AS USER_ID ,UT.USER_NAME AS [USER_NAME], UT.USER_KEY AS USER_KEY , GT.GROUP_NAME AS GROUPNAME ,UT.LOGIN_COUNT AS LOGIN_COUNT,UT.LOGIN_DESCRIPTION  AS LOGIN_DESCRIPTION " + System.Environment.NewLine +
              " 							FROM  USER_TABLE UT " + System.Environment.NewLine +
              " 							INNER JOIN COMPUTER_USER_TABLE CUT ON CUT.USER_ID  = UT.USER_ID " + System.Environment.NewLine +
              " 							INNER JOIN GROUP_TABLE GT ON GT.GROUP_ID = UT.GROUP_ID " + System.Environment.NewLine +
              " 							INNER JOIN COMPUTER_FEATURES CF ON CF.COMPUTER_ID = CUT.COMPUTER_ID " + System.Environment.NewLine +
              " 							INNER JOIN USER_FEATURES UF ON UF.USER_ID = UT.USER_ID " + System.Environment.NewLine +
              " 							WHERE UT.GROUP_ID = CAST(@GROUP_ID AS NVARCHAR(10)) AND GT.GROUP_TYPE=1 AND (CF.EBC= 1 OR UF.EBC = 1) " + System.Environment.NewLine +
              " 							ORDER BY 2 ;--UPPER(UT.USER_NAME); " + System.Environment.NewLine +
              " 				END " + System.Environment.NewLine +
              " 		ELSE /*USERCOUNT=0*/ " + System.Environment.NewLine +
              " 					BEGIN " + System.Environment.NewLine +
              " 								DECLARE curUserDescription CURSOR " + System.Environment.NewLine +
              " 								FOR SELECT DISTINCT  UT.USER_ID,UT.USER_NAME AS [USER_NAME], UT.USER_KEY, GT.GROUP_NAME,UT.LOGIN_COUNT,UT.LOGIN_DESCRIPTION " + System.Environment.NewLine +
              " 								FROM USER_TABLE UT " + System.Environment.NewLine +
              " 								INNER JOIN USER_FEATURES UF ON UF.USER_ID = UT.USER_ID " + System.Environment.NewLine +
              " 								INNER JOIN GROUP_TABLE GT ON GT.GROUP_ID = UT.GROUP_ID " + System.Environment.NewLine +
              " 								WHERE UT.GROUP_ID =@GROUP_ID AND GROUP_TYPE=1  AND (UF.EBC=1) " + System.Environment.NewLine +
              " 								ORDER BY 2;--UPPER(UT.USER_NAME); " + System.Environment.NewLine +
              " 					END " + System.Environment.NewLine +
              " 	END	/*End of License mode is Terminal Server*/ " + System.Environment.NewLine +
              "  " + System.Environment.NewLine +
              " /**	LOOP THROUGH USERS AND RETURN THERE COMPUTER NAME AND IP ADDRESS. */ " + System.Environment.NewLine +
              " OPEN curUserDescription; " + System.Environment.NewLine +
              " FETCH NEXT FROM curUserDescription INTO  @USER_ID, @USER_NAME, @USER_KEY, @GROUPNAME, @LOGIN_COUNT, @LOGIN_DESCRIPTION " + System.Environment.NewLine +
              " WHILE @@FETCH_STATUS = 0 " + System.Environment.NewLine +
              " BEGIN " + System.Environment.NewLine +
              " SET @COMPUTER_NAMES = ''; " + System.Environment.NewLine +
              " SET @IPADDRESSES = ''; " + System.Environment.NewLine +
              "  " + System.Environment.NewLine +
              " IF @LOGIN_COUNT > 0 " + System.Environment.NewLine +
              " BEGIN " + System.Environment.NewLine +
              " DECLARE curGetComputerInfo CURSOR " + System.Environment.NewLine +
              "  " + System.Environment.NewLine +
              " FOR SELECT  TOP 10  C.COMPUTER_NAME, C.IP_ADDRESS FROM COMPUTER_TABLE C " + System.Environment.NewLine +
              " 	INNER JOIN COMPUTER_USER_TABLE CU ON C.COMPUTER_ID = CU.COMPUTER_ID " + System.Environment.NewLine +
              " 	INNER JOIN COMPUTER_FEATURES CF ON CF.COMPUTER_ID=C.COMPUTER_ID " + System.Environment.NewLine +
              " 	INNER JOIN USER_TABLE U ON CU.USER_ID = U.USER_ID  AND CF.COMPUTER_ID=CU.COMPUTER_ID " + System.Environment.NewLine +
              " WHERE CU.LOGIN_STATUS = 1 AND U.USER_ID = @USER_ID AND CF.EBC=1 " + System.Environment.NewLine +
              "  " + System.Environment.NewLine +
              " OPEN curGetComputerInfo; " + System.Environment.NewLine +
              " FETCH NEXT FROM curGetComputerInfo INTO @COMPUTER_NAME,@IPADDRESS; " + System.Environment.NewLine +
              " WHILE @@FETCH_STATUS = 0 " + System.Environment.NewLine +
              " BEGIN " + System.Environment.NewLine +
              " IF @COMPUTER_NAMES = '' OR @COMPUTER_NAMES  IS NULL " + System.Environment.NewLine +
              " SET @COMPUTER_NAMES = @COMPUTER_NAME; " + System.Environment.NewLine +
              " ELSE " + System.Environment.NewLine +
              " SET @COMPUTER_NAMES = @COMPUTER_NAMES + ', ' + @COMPUTER_NAME; " + System.Environment.NewLine +
              "  " + System.Environment.NewLine +
              " IF @IPADDRESSES = '' OR @IPADDRESSES IS NULL " + System.Environment.NewLine +
              " SET @IPADDRESSES = @IPADDRESS; " + System.Environment.NewLine +
              " ELSE " + System.Environment.NewLine +
              " SET @IPADDRESSES = @IPADDRESSES + ', ' + @IPADDRESS; " + System.Environment.NewLine +
              "  " + System.Environment.NewLine +
              " FETCH NEXT FROM curGetComputerInfo INTO @COMPUTER_NAME,@IPADDRESS; " + System.Environment.NewLine +
              " END /*End of While loop*/ " + System.Environment.NewLine +
              "  " + System.Environment.NewLine +
              " CLOSE curGetComputerInfo; " + System.Environment.NewLine +
              " DEALLOCATE curGetComputerInfo; " + System.Environment.NewLine +
              " END /*EOFLOGIN_COUNT > 0*/ " + System.Environment.NewLine +
              "  " + System.Environment.NewLine +
              " INSERT INTO @TTL VALUES( @USER_ID ,  @USER_NAME , @USER_KEY , @GROUPNAME , @LOGIN_COUNT ,  @LOGIN_DESCRIPTION , @COMPUTER_NAMES, @IPADDRESSES); " + System.Environment.NewLine +
              "  " + System.Environment.NewLine +
              " /*FETCH NEXT ROW*/ " + System.Environment.NewLine +
              " FETCH NEXT FROM curUserDescription INTO  @USER_ID, @USER_NAME, @USER_KEY, @GROUPNAME, @LOGIN_COUNT, @LOGIN_DESCRIPTION " + System.Environment.NewLine +
              " END /*EOF while loop of curUserDescription*/ " + System.Environment.NewLine +
              " CLOSE curUserDescription; " + System.Environment.NewLine +
              " DEALLOCATE curUserDescription; " + System.Environment.NewLine +
              "  " + System.Environment.NewLine +
              " END /*END OF SOLUTION = 1 CHECK*/ ";
            // This computer lookup uses ANSI joins where the AP text uses comma joins with WHERE
            // conditions. Both select the user's computers with LOGIN_STATUS=1 and the feature
            // flag set, limited by TOP 10. @@FETCH_STATUS is 0 only after a successful fetch, so
            // each WHILE ends once its cursor runs out of rows. An empty user query therefore ends
            // the outer loop at once and inserts nothing into @TTL. The FETCH lines here have no
            // trailing semicolon, which T-SQL accepts because WHILE and END begin new statements.
            return SpUsersGetAll;

        }
    }
}
