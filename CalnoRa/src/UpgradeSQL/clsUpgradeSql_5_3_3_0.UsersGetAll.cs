/*
 * Builds the full T-SQL text of an ALTER PROCEDURE script for USERS_GET_ALL and hands it back
 * without running it. The procedure lists one group's users with the computers they are logged in
 * on. @SOLUTION picks one of five sections (0, 1, 2, 3 or -1). Sections 0 to 3 first read
 * MODE_OF_LICENCE from REGISTRATION_TABLE and, from it and a user count, choose which cursor query
 * to declare. Every section then walks its cursor, joins up to ten logged-in computer names and IP
 * addresses into comma-separated strings, and adds one row per user to @TTL. The script ends with
 * SELECT * FROM @TTL.
 */
using System;
using System.Linq;

namespace CalnoRa.UpgradeSQL
{
  public  partial class clsUpgradeSql_5_3_3_0
    {
        public string ALTER_SP_USERS_GET_ALL()
        {
            //this method altering the USERS_GET_ALL  Store Procedure 


            string QUERY = " -- ========================================================================================== " + Environment.NewLine +
                                    " -- Author:		Alex R. Morgan (Modified)  " + Environment.NewLine +
                                    " -- Create date: 29/12/2018  " + Environment.NewLine +
                                    " -- Description:	Get details of a user based upon groupID and solution passed. " + Environment.NewLine +
                                    " -- Modified: 1.) Updated the character length for each parameter(29/11/2018) [Sam Porter user not displaying issue] " + Environment.NewLine +
                                    " -- ========================================================================================== " + Environment.NewLine +
                            " ALTER PROCEDURE [dbo].[USERS_GET_ALL]  " + Environment.NewLine +
                            " 	-- Add the parameters for the stored procedure here " + Environment.NewLine +
                            " 	@GROUP_ID INTEGER =0, " + Environment.NewLine +
                            " 	@SORTED SMALLINT =0, " + Environment.NewLine +
                            " 	@SOLUTION SMALLINT = 0 " + Environment.NewLine +
                            " AS " + Environment.NewLine +
                            " BEGIN " + Environment.NewLine +
                            " 	-- SET NOCOUNT ON added to prevent extra result sets from " + Environment.NewLine +
                            " 	-- interfering with SELECT statements. " + Environment.NewLine +
                            " 	SET NOCOUNT ON; " + Environment.NewLine +

                            " " + Environment.NewLine +
                            " 	DECLARE @COMPUTER_NAMES NVARCHAR(MAX); " + Environment.NewLine +
                            " 	DECLARE @IPADDRESSES NVARCHAR(MAX); " + Environment.NewLine +
                            " 	DECLARE @LICENCE_MODE INTEGER; " + Environment.NewLine +
                            " 	DECLARE @USER_COUNT INTEGER; " + Environment.NewLine +
                            " 	DECLARE @STR NVARCHAR(MAX); " + Environment.NewLine +
                            " 	DECLARE @TEMP_USER_COUNT INTEGER; " + Environment.NewLine +
                            " 	DECLARE @STRGETNAMEIP NVARCHAR(MAX); " + Environment.NewLine +
                            " 	DECLARE @LOGIN_COUNT INTEGER= 0; " + Environment.NewLine +
                            " 	DECLARE @COMPUTER_NAME NVARCHAR(MAX); " + Environment.NewLine +
                            " 	DECLARE @IPADDRESS NVARCHAR(MAX); " + Environment.NewLine +
                            " 	DECLARE	@USER_ID INTEGER; " + Environment.NewLine +
                            " 	DECLARE @USER_NAME NVARCHAR(MAX); " + Environment.NewLine +
                            " 	DECLARE @USER_KEY NVARCHAR(MAX); " + Environment.NewLine +
                            " 	DECLARE @GROUPNAME NVARCHAR(MAX); " + Environment.NewLine +
                            " 	DECLARE @LOGIN_DESCRIPTION NVARCHAR(MAX); " + Environment.NewLine +
                            " 	DECLARE @TTL TABLE( USER_ID INTEGER,  USER_NAME NVARCHAR(MAX), USER_KEY NVARCHAR(MAX), GROUPNAME NVARCHAR(MAX), LOGIN_COUNT INTEGER,  LOGIN_DESCRIPTION VARCHAR(MAX), COMPUTER_NAMES NVARCHAR(MAX), IPADDRESS NVARCHAR(MAX)); " + Environment.NewLine +

                            "  " + Environment.NewLine +
                            "  " + Environment.NewLine +
                            "  /* SORTED ALPHABETICALLY */ " + Environment.NewLine +
                            " 	IF @SOLUTION=0  " + Environment.NewLine +
                            " 		BEGIN " + Environment.NewLine +
                            "     	/*AP*/ " + Environment.NewLine +
                            " 		  SELECT @LICENCE_MODE= MODE_OF_LICENCE FROM REGISTRATION_TABLE WHERE SOLUTION =@SOLUTION; " + Environment.NewLine +
                            " 		  " + Environment.NewLine +
                            " 			 IF @LICENCE_MODE=0  " + Environment.NewLine +
                            " 			   BEGIN		  " + Environment.NewLine +
                            " 				 BEGIN TRY " + Environment.NewLine +
                            " 					 /*COMPUTER*/ " + Environment.NewLine +
                            " 			 				  DECLARE curSTR CURSOR  " + Environment.NewLine +
                            " 								FOR SELECT DISTINCT UT.USER_ID AS USER_ID , UT.USER_NAME AS [USER_NAME], UT.USER_KEY AS USER_KEY  , GT.GROUP_NAME AS GROUPNAME ,UT.LOGIN_COUNT AS LOGIN_COUNT ,UT.LOGIN_DESCRIPTION  AS LOGIN_DESCRIPTION  " + Environment.NewLine +
                            " 										FROM  USER_TABLE UT  " + Environment.NewLine +
                            " 										LEFT OUTER JOIN COMPUTER_USER_TABLE CUT ON CUT.USER_ID  = UT.USER_ID   " + Environment.NewLine +
                            " 										INNER JOIN GROUP_TABLE GT ON GT.GROUP_ID = UT.GROUP_ID  " + Environment.NewLine +
                            " 										INNER JOIN COMPUTER_FEATURES CF ON CF.COMPUTER_ID = CUT.COMPUTER_ID  " + Environment.NewLine +
                            " 										INNER JOIN USER_FEATURES UF ON UF.USER_ID = UT.USER_ID  " + Environment.NewLine +
                            " 										WHERE UT.GROUP_ID = CAST(@GROUP_ID AS NVARCHAR(10)) AND GT.GROUP_TYPE=1 AND (CF.EAP= 1 OR UF.EAP = 1) AND CUT.USER_ID IS NOT NULL " + Environment.NewLine +
                            " 										ORDER BY 2; --UPPER([USER_NAME]); " + Environment.NewLine +
                            " 						END TRY " + Environment.NewLine +
                            " 					BEGIN CATCH " + Environment.NewLine +
                            " 						SELECT ERROR_NUMBER() AS ErrorNUmber,ERROR_LINE() AS ErrorLine,ERROR_MESSAGE() AS ErrorMessage,ERROR_PROCEDURE() AS ErrorProcedure; " + Environment.NewLine +
                            " 					END CATCH  " + Environment.NewLine +
                            " 				  END " + Environment.NewLine +
                            " 			   ELSE /*Licence Mode != 0 */ " + Environment.NewLine +
                            " 						BEGIN TRY " + Environment.NewLine +
                            " 								/*TERMINAL SERVER*/		    " + Environment.NewLine +
                            " 		  						DECLARE curSTR CURSOR  " + Environment.NewLine +
                            " 								FOR SELECT DISTINCT  UT.USER_ID AS USER_ID ,UT.USER_NAME AS [USER_NAME], UT.USER_KEY AS USER_KEY, GT.GROUP_NAME AS GROUPNAME ,UT.LOGIN_COUNT AS LOGIN_COUNT ,UT.LOGIN_DESCRIPTION AS LOGIN_DESCRIPTION    " + Environment.NewLine +
                            " 										FROM  USER_TABLE UT   " + Environment.NewLine +
                            " 											INNER JOIN COMPUTER_USER_TABLE CUT ON CUT.USER_ID  = UT.USER_ID   " + Environment.NewLine +
                            " 											INNER JOIN GROUP_TABLE GT ON GT.GROUP_ID = UT.GROUP_ID   " + Environment.NewLine +
                            " 											INNER JOIN COMPUTER_FEATURES CF ON CF.COMPUTER_ID = CUT.COMPUTER_ID  " + Environment.NewLine +
                            " 											INNER JOIN USER_FEATURES UF ON UF.USER_ID = UT.USER_ID  " + Environment.NewLine +
                            " 									WHERE UT.GROUP_ID = CAST(@GROUP_ID AS NVARCHAR(10)) AND GT.GROUP_TYPE=1 AND (CF.EAP= 1 OR UF.EAP = 1)   " + Environment.NewLine +
                            " 									ORDER BY 2; --UPPER([USER_NAME]); " + Environment.NewLine +
                            " 						END TRY " + Environment.NewLine +
                            " 						BEGIN CATCH " + Environment.NewLine +
                            " 							SELECT ERROR_NUMBER() AS ErrorNUmber,ERROR_LINE() AS ErrorLine,ERROR_MESSAGE() AS ErrorMessage,ERROR_PROCEDURE() AS ErrorProcedure; " + Environment.NewLine +
                            " 						END CATCH  " + Environment.NewLine +
                            "  " + Environment.NewLine +
                            " 				 OPEN curSTR; " + Environment.NewLine +
                            " 						FETCH NEXT FROM curSTR INTO  @USER_ID,@USER_NAME, @USER_KEY, @GROUPNAME, @LOGIN_COUNT,@LOGIN_DESCRIPTION; " + Environment.NewLine +
                            " 							 WHILE @@FETCH_STATUS = 0 " + Environment.NewLine +
                            " 									BEGIN " + Environment.NewLine +
                            " 										  SET @COMPUTER_NAMES = ''; " + Environment.NewLine +
                            " 										  SET @IPADDRESSES = ''; " + Environment.NewLine +
                            "  " + Environment.NewLine +
                            " 										  IF @LOGIN_COUNT > 0  " + Environment.NewLine +
                            " 												  BEGIN " + Environment.NewLine +
                            " 													DECLARE curGetComputerInfo CURSOR  " + Environment.NewLine +
                            " 													FOR SELECT TOP 10 C.COMPUTER_NAME, C.IP_ADDRESS  " + Environment.NewLine +
                            " 													FROM COMPUTER_TABLE C, COMPUTER_USER_TABLE CU, USER_TABLE U,COMPUTER_FEATURES CF " + Environment.NewLine +
                            " 													WHERE C.COMPUTER_ID = CU.COMPUTER_ID AND CU.USER_ID = U.USER_ID AND CF.COMPUTER_ID=C.COMPUTER_ID AND CF.COMPUTER_ID=CU.COMPUTER_ID   " + Environment.NewLine +
                            " 													AND CU.LOGIN_STATUS = 1 AND U.USER_ID = @USER_ID AND CF.EAP=1 		   " + Environment.NewLine +
                            " 												 " + Environment.NewLine +
                            " 													OPEN curGetComputerInfo;					 " + Environment.NewLine +
                            " 													FETCH NEXT FROM curGetComputerInfo INTO @COMPUTER_NAME,@IPADDRESS; " + Environment.NewLine +
                            " 													 WHILE @@FETCH_STATUS = 0  " + Environment.NewLine +
                            " 													 BEGIN " + Environment.NewLine +
                            " 														IF @COMPUTER_NAMES = '' OR @COMPUTER_NAMES  IS NULL  " + Environment.NewLine +
                            " 															SET @COMPUTER_NAMES = @COMPUTER_NAME; " + Environment.NewLine +
                            " 														ELSE " + Environment.NewLine +
                            " 															SET @COMPUTER_NAMES = @COMPUTER_NAMES + ', ' + @COMPUTER_NAME; " + Environment.NewLine +
                            " 										 " + Environment.NewLine +
                            " 														IF @IPADDRESSES = '' OR @IPADDRESSES IS NULL  " + Environment.NewLine +
                            " 															SET @IPADDRESSES = @IPADDRESS; " + Environment.NewLine +
                            " 														ELSE " + Environment.NewLine +
                            " 															SET @IPADDRESSES = @IPADDRESSES + ', ' + @IPADDRESS; " + Environment.NewLine +
                            "  " + Environment.NewLine +
                            " 													FETCH NEXT FROM curGetComputerInfo INTO @COMPUTER_NAME,@IPADDRESS; " + Environment.NewLine +
                            " 												END /*End of While loop*/ " + Environment.NewLine +
                            " 											  CLOSE curGetComputerInfo; " + Environment.NewLine +
                            " 											  DEALLOCATE curGetComputerInfo; " + Environment.NewLine +
                            " 											END /*End of Login count */	 " + Environment.NewLine +
                            "  " + Environment.NewLine +
                            " 											INSERT INTO @TTL VALUES( @USER_ID ,  @USER_NAME , @USER_KEY , @GROUPNAME , @LOGIN_COUNT ,  @LOGIN_DESCRIPTION, @COMPUTER_NAMES, @IPADDRESSES ); " + Environment.NewLine +
                            "  " + Environment.NewLine +
                            " 										  FETCH NEXT FROM curSTR INTO  @USER_ID,@USER_NAME, @USER_KEY, @GROUPNAME, @LOGIN_COUNT,@LOGIN_DESCRIPTION; " + Environment.NewLine +
                            " 							        END	/*EOF While*/ " + Environment.NewLine +
                            " 		  					CLOSE curSTR; " + Environment.NewLine +
                            " 							DEALLOCATE curSTR; " + Environment.NewLine +
                            " 		END	/*END OF SOLUTION = 0 CHECK*/ " + Environment.NewLine +
                            "  " + Environment.NewLine +

                            " /************************************************************************************************************************************************************************************************************ " + Environment.NewLine +
                            " 		*					GET LIST OF USERS HAVING BROWSE CONTROL ENABLED IN COMPUTER " + Environment.NewLine +
                            " ************************************************************************************************************************************************************************************************************/ " + Environment.NewLine +
                            " 	IF @SOLUTION=1 " + Environment.NewLine +
                            " 			BEGIN " + Environment.NewLine +
                            " 				  SELECT @LICENCE_MODE= MODE_OF_LICENCE FROM REGISTRATION_TABLE WHERE SOLUTION =@SOLUTION; " + Environment.NewLine +
                            "  " + Environment.NewLine +
                            " 				  /*Check count of users having user features but computers not assigned (imported users)*/ " + Environment.NewLine +
                            " 					SET @TEMP_USER_COUNT= (SELECT COUNT(UT.USER_ID) FROM USER_TABLE UT  " + Environment.NewLine +
                            " 								 LEFT OUTER JOIN COMPUTER_USER_TABLE CUT ON (UT.USER_ID = CUT.USER_ID) " + Environment.NewLine +
                            " 								WHERE CUT.USER_ID IS NULL AND UT.GROUP_ID=@GROUP_ID); " + Environment.NewLine +
                            "  " + Environment.NewLine +
                            " 					/*********************************************************COMPUTER (Non-Terminal user)*****************************************************************************************************/ " + Environment.NewLine +
                            " 					IF @LICENCE_MODE=0  " + Environment.NewLine +
                            " 						BEGIN			 " + Environment.NewLine +
                            " 								IF @TEMP_USER_COUNT = 0  " + Environment.NewLine +
                            " 									BEGIN								 " + Environment.NewLine +
                            " 										DECLARE curUserDescription CURSOR  " + Environment.NewLine +
                            " 										FOR SELECT DISTINCT UT.USER_ID AS USER_ID,UT.USER_NAME AS [USER_NAME], UT.USER_KEY AS USER_KEY, GT.GROUP_NAME AS GROUPNAME ,UT.LOGIN_COUNT AS LOGIN_COUNT,UT.LOGIN_DESCRIPTION  AS LOGIN_DESCRIPTION   " + Environment.NewLine +
                            " 											FROM  USER_TABLE UT   " + Environment.NewLine +
                            " 												INNER JOIN COMPUTER_USER_TABLE CUT ON CUT.USER_ID  = UT.USER_ID   " + Environment.NewLine +
                            " 												INNER JOIN GROUP_TABLE GT ON GT.GROUP_ID = UT.GROUP_ID  " + Environment.NewLine +
                            " 												INNER JOIN COMPUTER_FEATURES CF ON CF.COMPUTER_ID = CUT.COMPUTER_ID  " + Environment.NewLine +
                            " 												INNER JOIN USER_FEATURES UF ON UF.USER_ID = UT.USER_ID  " + Environment.NewLine +
                            " 										WHERE UT.GROUP_ID = CAST(@GROUP_ID AS NVARCHAR(10)) AND GT.GROUP_TYPE=1 AND (CF.EBC= 1 OR UF.EBC = 1) AND CUT.USER_ID IS NOT NULL " + Environment.NewLine +
                            " 										ORDER BY 2; --UPPER([USER_NAME]); " + Environment.NewLine +
                            " 									END " + Environment.NewLine +
                            " 								ELSE /*if User count = 0*/ " + Environment.NewLine +
                            " 									BEGIN " + Environment.NewLine +
                            " 										DECLARE curUserDescription CURSOR  " + Environment.NewLine +
                            " 										FOR SELECT DISTINCT UT.USER_ID AS [USER_ID],UT.USER_NAME AS [USER_NAME],UT.USER_KEY AS USER_KEY, GT.GROUP_NAME AS GROUPNAME, UT.LOGIN_COUNT AS LOGIN_COUNT,UT.LOGIN_DESCRIPTION  AS LOGIN_DESCRIPTION  " + Environment.NewLine +
                            " 											FROM USER_TABLE UT  " + Environment.NewLine +
                            " 												INNER JOIN USER_FEATURES UF ON UT.USER_ID=UF.USER_ID  " + Environment.NewLine +
                            " 												INNER JOIN GROUP_TABLE GT ON GT.GROUP_ID = UT.GROUP_ID " + Environment.NewLine +
                            " 											WHERE UT.GROUP_ID = @GROUP_ID AND UF.EBC=1  " + Environment.NewLine +
                            " 											ORDER BY 2;--ORDER BY UPPER(UT.USER_NAME),UT.USER_ID; " + Environment.NewLine +
                            " 									END " + Environment.NewLine +
                            " 						END /*End of License mode is computer check*/ " + Environment.NewLine +
                            " 		 " + Environment.NewLine +
                            " 					/*********************************************************TERMINAL SERVER*****************************************************************************************************/ " + Environment.NewLine +
                            " 					ELSE " + Environment.NewLine +
                            " 						BEGIN " + Environment.NewLine +
                            " 								IF @TEMP_USER_COUNT = 0  " + Environment.NewLine +
                            " 									BEGIN " + Environment.NewLine +
                            " 										DECLARE curUserDescription CURSOR  " + Environment.NewLine +
                            " 										FOR SELECT DISTINCT UT.USER_ID AS USER_ID ,UT.USER_NAME AS [USER_NAME], UT.USER_KEY AS USER_KEY , GT.GROUP_NAME AS GROUPNAME ,UT.LOGIN_COUNT AS LOGIN_COUNT,UT.LOGIN_DESCRIPTION  AS LOGIN_DESCRIPTION   " + Environment.NewLine +
                            " 												FROM  USER_TABLE UT   " + Environment.NewLine +
                            " 													INNER JOIN COMPUTER_USER_TABLE CUT ON CUT.USER_ID  = UT.USER_ID   " + Environment.NewLine +
                            " 													INNER JOIN GROUP_TABLE GT ON GT.GROUP_ID = UT.GROUP_ID    " + Environment.NewLine +
                            " 													INNER JOIN COMPUTER_FEATURES CF ON CF.COMPUTER_ID = CUT.COMPUTER_ID  " + Environment.NewLine +
                            " 													INNER JOIN USER_FEATURES UF ON UF.USER_ID = UT.USER_ID  " + Environment.NewLine +
                            " 											WHERE UT.GROUP_ID = CAST(@GROUP_ID AS NVARCHAR(10)) AND GT.GROUP_TYPE=1 AND (CF.EBC= 1 OR UF.EBC = 1)   " + Environment.NewLine +
                            " 											ORDER BY 2 ;--UPPER(UT.USER_NAME); " + Environment.NewLine +
                            " 									END " + Environment.NewLine +
                            " 								ELSE /*TEMP_USER_COUNT>0*/ " + Environment.NewLine +
                            " 									BEGIN " + Environment.NewLine +
                            " 										DECLARE curUserDescription CURSOR  " + Environment.NewLine +
                            " 										FOR SELECT DISTINCT  UT.USER_ID,UT.USER_NAME AS [USER_NAME], UT.USER_KEY, GT.GROUP_NAME,UT.LOGIN_COUNT,UT.LOGIN_DESCRIPTION  " + Environment.NewLine +
                            " 											FROM USER_TABLE UT   " + Environment.NewLine +
                            " 												INNER JOIN USER_FEATURES UF ON UF.USER_ID = UT.USER_ID  " + Environment.NewLine +
                            " 												INNER JOIN GROUP_TABLE GT ON GT.GROUP_ID = UT.GROUP_ID  " + Environment.NewLine +
                            " 											WHERE UT.GROUP_ID =@GROUP_ID AND GROUP_TYPE=1  AND (UF.EBC=1) " + Environment.NewLine +
                            " 											ORDER BY 2;--UPPER(UT.USER_NAME); " + Environment.NewLine +
                            " 									END " + Environment.NewLine +
                            " 						END	/*End of License mode is Terminal Server*/ " + Environment.NewLine +
                            " 					 " + Environment.NewLine +
                            " 					/**	LOOP THROUGH USERS AND RETURN THERE COMPUTER NAME AND IP ADDRESS. */ " + Environment.NewLine +
                            " 						OPEN curUserDescription; " + Environment.NewLine +
                            " 							FETCH NEXT FROM curUserDescription INTO  @USER_ID, @USER_NAME, @USER_KEY, @GROUPNAME, @LOGIN_COUNT, @LOGIN_DESCRIPTION " + Environment.NewLine +
                            " 								WHILE @@FETCH_STATUS = 0 " + Environment.NewLine +
                            " 									BEGIN " + Environment.NewLine +
                            " 										SET @COMPUTER_NAMES = ''; " + Environment.NewLine +
                            " 										SET @IPADDRESSES = ''; " + Environment.NewLine +
                            " 										 " + Environment.NewLine +
                            " 										IF @LOGIN_COUNT > 0  " + Environment.NewLine +
                            " 											BEGIN " + Environment.NewLine +
                            " 												DECLARE curGetComputerInfo CURSOR  " + Environment.NewLine +
                            " 												 " + Environment.NewLine +
                            " 													FOR SELECT  TOP 10  C.COMPUTER_NAME, C.IP_ADDRESS FROM COMPUTER_TABLE C  " + Environment.NewLine +
                            " 														INNER JOIN COMPUTER_USER_TABLE CU ON C.COMPUTER_ID = CU.COMPUTER_ID  " + Environment.NewLine +
                            " 														INNER JOIN COMPUTER_FEATURES CF ON CF.COMPUTER_ID=C.COMPUTER_ID  " + Environment.NewLine +
                            " 														INNER JOIN USER_TABLE U ON CU.USER_ID = U.USER_ID  AND CF.COMPUTER_ID=CU.COMPUTER_ID  " + Environment.NewLine +
                            " 												WHERE CU.LOGIN_STATUS = 1 AND U.USER_ID = @USER_ID AND CF.EBC=1 		   " + Environment.NewLine +
                            " 												 " + Environment.NewLine +
                            " 													OPEN curGetComputerInfo;					 " + Environment.NewLine +
                            " 													FETCH NEXT FROM curGetComputerInfo INTO @COMPUTER_NAME,@IPADDRESS; " + Environment.NewLine +
                            " 													WHILE @@FETCH_STATUS = 0  " + Environment.NewLine +
                            " 													  BEGIN " + Environment.NewLine +
                            " 													   IF @COMPUTER_NAMES = '' OR @COMPUTER_NAMES  IS NULL  " + Environment.NewLine +
                            " 															SET @COMPUTER_NAMES = @COMPUTER_NAME; " + Environment.NewLine +
                            " 													    ELSE " + Environment.NewLine +
                            " 															SET @COMPUTER_NAMES = @COMPUTER_NAMES + ', ' + @COMPUTER_NAME; " + Environment.NewLine +
                            " 										 " + Environment.NewLine +
                            " 														IF @IPADDRESSES = '' OR @IPADDRESSES IS NULL  " + Environment.NewLine +
                            " 															SET @IPADDRESSES = @IPADDRESS; " + Environment.NewLine +
                            " 														ELSE " + Environment.NewLine +
                            " 															SET @IPADDRESSES = @IPADDRESSES + ', ' + @IPADDRESS; " + Environment.NewLine +
                            "  " + Environment.NewLine +
                            " 													  FETCH NEXT FROM curGetComputerInfo INTO @COMPUTER_NAME,@IPADDRESS; " + Environment.NewLine +
                            " 													    END /*End of While loop*/ " + Environment.NewLine +
                            "  " + Environment.NewLine +
                            " 													CLOSE curGetComputerInfo; " + Environment.NewLine +
                            " 												DEALLOCATE curGetComputerInfo; " + Environment.NewLine +
                            " 											END /*EOFLOGIN_COUNT > 0*/ " + Environment.NewLine +
                            "  " + Environment.NewLine +
                            " 											INSERT INTO @TTL VALUES( @USER_ID ,  @USER_NAME , @USER_KEY , @GROUPNAME , @LOGIN_COUNT ,  @LOGIN_DESCRIPTION , @COMPUTER_NAMES, @IPADDRESSES); " + Environment.NewLine +
                            " 										 " + Environment.NewLine +
                            " 										/*FETCH NEXT ROW*/ " + Environment.NewLine +
                            " 										FETCH NEXT FROM curUserDescription INTO  @USER_ID, @USER_NAME, @USER_KEY, @GROUPNAME, @LOGIN_COUNT, @LOGIN_DESCRIPTION " + Environment.NewLine +
                            " 									END /*EOF while loop of curUserDescription*/				 " + Environment.NewLine +
                            " 								CLOSE curUserDescription; " + Environment.NewLine +
                            " 						DEALLOCATE curUserDescription; " + Environment.NewLine +
                            "  " + Environment.NewLine +
                            " 			END /*END OF SOLUTION = 1 CHECK*/ " + Environment.NewLine +
                            "  " + Environment.NewLine +
                            " /*******************************************BROWSE REPORTER SECTION*******************************************************************************************/ " + Environment.NewLine +
                            " 	IF @SOLUTION=2  " + Environment.NewLine +
                            " 		BEGIN " + Environment.NewLine +
                            " 			SELECT @LICENCE_MODE = MODE_OF_LICENCE  FROM REGISTRATION_TABLE WHERE SOLUTION =@SOLUTION ; " + Environment.NewLine +
                            "  " + Environment.NewLine +
                            " 			--Check if there is imported Users without computers assigned " + Environment.NewLine +
                            " 				SET @TEMP_USER_COUNT= (SELECT COUNT(UT.USER_ID) FROM USER_TABLE UT  " + Environment.NewLine +
                            " 								 LEFT OUTER JOIN COMPUTER_USER_TABLE CUT ON (UT.USER_ID = CUT.USER_ID) " + Environment.NewLine +
                            " 									WHERE CUT.USER_ID IS NULL AND UT.GROUP_ID=@GROUP_ID); " + Environment.NewLine +
                            " 						 " + Environment.NewLine +
                            " 			IF @LICENCE_MODE=0  " + Environment.NewLine +
                            " 				BEGIN " + Environment.NewLine +
                            " 					 --SELECT @USER_COUNT = COUNT(UT.USER_ID)   " + Environment.NewLine +
                            " 						--FROM USER_TABLE UT  " + Environment.NewLine +
                            " 						--	INNER JOIN  USER_FEATURES UF  ON UF.USER_ID = UT.USER_ID   " + Environment.NewLine +
                            " 						--	LEFT OUTER JOIN COMPUTER_USER_TABLE CUT ON CUT.USER_ID = UT.USER_ID " + Environment.NewLine +
                            " 						--	LEFT OUTER JOIN COMPUTER_FEATURES CF ON CF.COMPUTER_ID=CUT.COMPUTER_ID  " + Environment.NewLine +
                            " 						--WHERE (UF.EBR=1 AND CF.EBR=1)  " + Environment.NewLine +
                            "  " + Environment.NewLine +
                            " 					IF @TEMP_USER_COUNT = 0  /*Users without computers assigned not found*/ " + Environment.NewLine +
                            " 						BEGIN " + Environment.NewLine +
                            " 							DECLARE curUserDescription CURSOR  " + Environment.NewLine +
                            " 							FOR SELECT DISTINCT UT.USER_ID AS USER_ID,UT.USER_NAME AS [USER_NAME], UT.USER_KEY AS USER_KEY, GT.GROUP_NAME  AS GROUPNAME, UT.LOGIN_COUNT AS LOGIN_COUNT,UT.LOGIN_DESCRIPTION  AS LOGIN_DESCRIPTION   " + Environment.NewLine +
                            " 									FROM  USER_TABLE UT   " + Environment.NewLine +
                            " 										INNER JOIN USER_FEATURES UF ON UF.USER_ID = UT.USER_ID  " + Environment.NewLine +
                            " 										INNER JOIN GROUP_TABLE GT ON GT.GROUP_ID = UT.GROUP_ID  " + Environment.NewLine +
                            " 										INNER JOIN COMPUTER_USER_TABLE CUT ON CUT.USER_ID  = UT.USER_ID   " + Environment.NewLine +
                            " 										INNER JOIN COMPUTER_FEATURES CF ON CF.COMPUTER_ID = CUT.COMPUTER_ID  " + Environment.NewLine +
                            " 								WHERE UT.GROUP_ID = @GROUP_ID AND GT.GROUP_TYPE=1 AND (CF.EBR= 1 OR UF.EBR = 1)  " + Environment.NewLine +
                            " 								ORDER BY 2; --UPPER(UT.USER_NAME),UT.USER_ID;AND CUT.USER_ID IS NOT NULL " + Environment.NewLine +
                            " 						END " + Environment.NewLine +
                            " 					ELSE /*if User count > 0, found users without computers assigned. (Import users scenario)*/ " + Environment.NewLine +
                            " 						BEGIN " + Environment.NewLine +
                            " 							DECLARE curUserDescription CURSOR  " + Environment.NewLine +
                            " 							FOR SELECT DISTINCT UT.USER_ID AS USER_ID ,UT.USER_NAME AS [USER_NAME],UT.USER_KEY AS USER_KEY , GT.GROUP_NAME AS GROUPNAME ,UT.LOGIN_COUNT AS LOGIN_COUNT ,UT.LOGIN_DESCRIPTION AS LOGIN_DESRIPTION  " + Environment.NewLine +
                            " 									FROM USER_TABLE UT    " + Environment.NewLine +
                            " 										INNER JOIN GROUP_TABLE GT ON GT.GROUP_ID = UT.GROUP_ID  " + Environment.NewLine +
                            " 										INNER JOIN USER_FEATURES UF ON UT.USER_ID=UF.USER_ID  " + Environment.NewLine +
                            " 								WHERE UT.GROUP_ID = @GROUP_ID AND UF.EBR=1  " + Environment.NewLine +
                            " 								ORDER BY 2; --UPPER(UT.USER_NAME),UT.USER_ID; " + Environment.NewLine +
                            " 						END " + Environment.NewLine +
                            " 				END/*EOF LICENCE MODE =0 */ " + Environment.NewLine +
                            "  " + Environment.NewLine +
                            " 	/*********************************************************TERMINAL SERVER*****************************************************************************************************/ " + Environment.NewLine +
                            " 		    ELSE  " + Environment.NewLine +
                            " 				BEGIN  " + Environment.NewLine +
                            " 					IF @TEMP_USER_COUNT = 0 /*Users without computers assigned not found*/ " + Environment.NewLine +
                            " 						BEGIN " + Environment.NewLine +
                            " 							DECLARE curUserDescription CURSOR  " + Environment.NewLine +
                            " 							FOR SELECT DISTINCT UT.USER_ID AS USER_ID ,UT.USER_NAME AS [USER_NAME], UT.USER_KEY AS USER_KEY , GT.GROUP_NAME AS GROUPNAME ,UT.LOGIN_COUNT AS LOGIN_COUNT,UT.LOGIN_DESCRIPTION AS LOGIN_DESCRIPTION   " + Environment.NewLine +
                            " 								FROM  USER_TABLE UT   " + Environment.NewLine +
                            " 								INNER JOIN COMPUTER_USER_TABLE CUT ON CUT.USER_ID  = UT.USER_ID   " + Environment.NewLine +
                            " 								INNER JOIN GROUP_TABLE GT ON GT.GROUP_ID = UT.GROUP_ID    " + Environment.NewLine +
                            " 								INNER JOIN COMPUTER_FEATURES CF ON CF.COMPUTER_ID = CUT.COMPUTER_ID  " + Environment.NewLine +
                            " 								INNER JOIN USER_FEATURES UF ON UF.USER_ID = UT.USER_ID  " + Environment.NewLine +
                            " 							WHERE UT.GROUP_ID = @GROUP_ID AND GT.GROUP_TYPE=1 AND (CF.EBR= 1 OR UF.EBR = 1)   " + Environment.NewLine +
                            " 							ORDER BY 2; --UPPER([USER_NAME]); " + Environment.NewLine +
                            " 						END " + Environment.NewLine +
                            " 					ELSE /*if User count > 0, found users without computers assigned. (Import users scenario)*/ " + Environment.NewLine +
                            " 						BEGIN " + Environment.NewLine +
                            " 							DECLARE curUserDescription CURSOR  " + Environment.NewLine +
                            " 							FOR SELECT DISTINCT  UT.USER_ID AS USER_ID ,UT.USER_NAME AS [USER_NAME], UT.USER_KEY AS USER_KEY, GT.GROUP_NAME AS GROUPNAME,UT.LOGIN_COUNT AS LOGIN_COUNT,UT.LOGIN_DESCRIPTION  AS LOGIN_DESCRIPTION  " + Environment.NewLine +
                            " 								FROM USER_TABLE UT   " + Environment.NewLine +
                            " 									INNER JOIN USER_FEATURES UF ON UF.USER_ID = UT.USER_ID  " + Environment.NewLine +
                            " 									INNER JOIN GROUP_TABLE GT ON GT.GROUP_ID = UT.GROUP_ID  " + Environment.NewLine +
                            " 							WHERE UT.GROUP_ID =@GROUP_ID AND GROUP_TYPE=1  AND UF.EBR=1  " + Environment.NewLine +
                            " 							ORDER BY 2; --UPPER([USER_NAME]); " + Environment.NewLine +
                            " 						END " + Environment.NewLine +
                            " 				END /*EOF LICENSE MODE !=0 (TERMINAL SERVER)*/ " + Environment.NewLine +
                            "  " + Environment.NewLine +
                            " 		 	/*********	LOOP THROUGH USERS AND RETURN THERE COMPUTER NAME AND IP ADDRESS. ***************/ " + Environment.NewLine +
                            " 						OPEN curUserDescription; " + Environment.NewLine +
                            " 							FETCH NEXT FROM curUserDescription INTO  @USER_ID, @USER_NAME, @USER_KEY, @GROUPNAME, @LOGIN_COUNT, @LOGIN_DESCRIPTION " + Environment.NewLine +
                            " 								WHILE @@FETCH_STATUS = 0 " + Environment.NewLine +
                            " 									BEGIN " + Environment.NewLine +
                            " 										SET @COMPUTER_NAMES = ''; " + Environment.NewLine +
                            " 										SET @IPADDRESSES = ''; " + Environment.NewLine +
                            " 										 " + Environment.NewLine +
                            " 										IF @LOGIN_COUNT > 0  " + Environment.NewLine +
                            " 											BEGIN " + Environment.NewLine +
                            " 												DECLARE curGetComputerInfo CURSOR  " + Environment.NewLine +
                            " 													FOR SELECT TOP 10 C.COMPUTER_NAME, C.IP_ADDRESS  " + Environment.NewLine +
                            " 														FROM COMPUTER_TABLE C  " + Environment.NewLine +
                            " 															INNER JOIN COMPUTER_USER_TABLE CU ON C.COMPUTER_ID = CU.COMPUTER_ID  " + Environment.NewLine +
                            " 															INNER JOIN COMPUTER_FEATURES CF ON CF.COMPUTER_ID=C.COMPUTER_ID  " + Environment.NewLine +
                            " 															INNER JOIN USER_TABLE U ON CU.USER_ID = U.USER_ID  AND CF.COMPUTER_ID=CU.COMPUTER_ID  " + Environment.NewLine +
                            " 														WHERE CU.LOGIN_STATUS = 1 AND U.USER_ID = @USER_ID AND CF.EBR=1 		   " + Environment.NewLine +
                            " 												 " + Environment.NewLine +
                            " 													OPEN curGetComputerInfo;					 " + Environment.NewLine +
                            " 													FETCH NEXT FROM curGetComputerInfo INTO @COMPUTER_NAME,@IPADDRESS; " + Environment.NewLine +
                            " 													WHILE @@FETCH_STATUS = 0  " + Environment.NewLine +
                            " 													  BEGIN " + Environment.NewLine +
                            " 														   IF @COMPUTER_NAMES = '' OR @COMPUTER_NAMES  IS NULL  " + Environment.NewLine +
                            " 															SET @COMPUTER_NAMES = @COMPUTER_NAME; " + Environment.NewLine +
                            " 													    ELSE " + Environment.NewLine +
                            " 															SET @COMPUTER_NAMES = @COMPUTER_NAMES + ', ' + @COMPUTER_NAME; " + Environment.NewLine +
                            " 										 " + Environment.NewLine +
                            " 														IF @IPADDRESSES = '' OR @IPADDRESSES IS NULL  " + Environment.NewLine +
                            " 															SET @IPADDRESSES = @IPADDRESS; " + Environment.NewLine +
                            " 														ELSE " + Environment.NewLine +
                            " 															SET @IPADDRESSES = @IPADDRESSES + ', ' + @IPADDRESS; " + Environment.NewLine +
                            " 										 " + Environment.NewLine +
                            " 														   FETCH NEXT FROM curGetComputerInfo INTO @COMPUTER_NAME,@IPADDRESS; " + Environment.NewLine +
                            " 													    END /*End of While loop*/ " + Environment.NewLine +
                            " 													CLOSE curGetComputerInfo; " + Environment.NewLine +
                            " 												DEALLOCATE curGetComputerInfo; " + Environment.NewLine +
                            " 											END /*EOFLOGIN_COUNT > 0*/ " + Environment.NewLine +
                            " 											INSERT INTO @TTL VALUES( @USER_ID ,  @USER_NAME , @USER_KEY , @GROUPNAME , @LOGIN_COUNT ,  @LOGIN_DESCRIPTION , @COMPUTER_NAMES, @IPADDRESSES ); " + Environment.NewLine +
                            " 										 " + Environment.NewLine +
                            " 										FETCH NEXT FROM curUserDescription INTO  @USER_ID, @USER_NAME, @USER_KEY, @GROUPNAME, @LOGIN_COUNT, @LOGIN_DESCRIPTION " + Environment.NewLine +
                            " 									END /*EOF while loop of curUserDescription*/				 " + Environment.NewLine +
                            " 						CLOSE curUserDescription; " + Environment.NewLine +
                            " 						DEALLOCATE curUserDescription; " + Environment.NewLine +
                            " 		END /*EOF SOLUTION = 2 CHECK*/ " + Environment.NewLine +
                            "  " + Environment.NewLine +
                            " /*******************************************************EMPOWER MANAGER SECTION********************************************************************************/			 " + Environment.NewLine +
                            "  " + Environment.NewLine +
                            " 	IF @SOLUTION=3 " + Environment.NewLine +
                            " 		BEGIN " + Environment.NewLine +
                            " 			SELECT @LICENCE_MODE = MODE_OF_LICENCE  FROM REGISTRATION_TABLE WHERE SOLUTION =@SOLUTION ; " + Environment.NewLine +
                            " 			 " + Environment.NewLine +
                            " 			SELECT @USER_COUNT = COUNT(UT.USER_ID)		 " + Environment.NewLine +
                            " 				FROM USER_TABLE UT  " + Environment.NewLine +
                            " 				INNER JOIN COMPUTER_USER_TABLE CUT ON CUT.USER_ID = UT.USER_ID " + Environment.NewLine +
                            " 				INNER JOIN  USER_FEATURES UF  ON UF.USER_ID = CUT.USER_ID   " + Environment.NewLine +
                            " 				INNER JOIN COMPUTER_FEATURES CF ON CF.COMPUTER_ID=CUT.COMPUTER_ID  " + Environment.NewLine +
                            " 				WHERE (UF.EPM=1  AND CF.EPM=1 ) AND UT.GROUP_ID=@GROUP_ID  " + Environment.NewLine +
                            " 						 " + Environment.NewLine +
                            " 			IF @LICENCE_MODE=0  " + Environment.NewLine +
                            " 				BEGIN " + Environment.NewLine +
                            "  " + Environment.NewLine +
                            " 					IF @USER_COUNT >0  " + Environment.NewLine +
                            " 						BEGIN " + Environment.NewLine +
                            " 							DECLARE curUserDescription CURSOR  " + Environment.NewLine +
                            " 							FOR SELECT DISTINCT UT.USER_ID AS USER_ID,UT.USER_NAME AS [USER_NAME], UT.USER_KEY AS USER_KEY, GT.GROUP_NAME AS GROUPNAME ,UT.LOGIN_COUNT AS LOGIN_COUNT ,UT.LOGIN_DESCRIPTION AS LOGIN_DESCRIPTION    " + Environment.NewLine +
                            " 								FROM  USER_TABLE UT   " + Environment.NewLine +
                            " 									LEFT OUTER JOIN COMPUTER_USER_TABLE CUT ON CUT.USER_ID  = UT.USER_ID   " + Environment.NewLine +
                            " 									INNER JOIN GROUP_TABLE GT ON GT.GROUP_ID = UT.GROUP_ID  " + Environment.NewLine +
                            " 									INNER JOIN COMPUTER_FEATURES CF ON CF.COMPUTER_ID = CUT.COMPUTER_ID  " + Environment.NewLine +
                            " 									INNER JOIN USER_FEATURES UF ON UF.USER_ID = UT.USER_ID  " + Environment.NewLine +
                            " 								WHERE UT.GROUP_ID = @GROUP_ID AND GT.GROUP_TYPE=1 AND (CF.EPM=1 OR UF.EPM=1 ) AND CUT.USER_ID IS NOT NULL " + Environment.NewLine +
                            " 								ORDER BY 2; --UPPER([USER_NAME]); " + Environment.NewLine +
                            " 						END " + Environment.NewLine +
                            " 					ELSE /*if User count = 0*/ " + Environment.NewLine +
                            " 						BEGIN " + Environment.NewLine +
                            " 							DECLARE curUserDescription CURSOR  " + Environment.NewLine +
                            " 							FOR SELECT DISTINCT UT.USER_ID AS USER_ID ,UT.USER_NAME AS [USER_NAME],UT.USER_KEY AS USER_KEY, GT.GROUP_NAME AS GROUPNAME ,UT.LOGIN_COUNT AS LOGIN_COUNT ,UT.LOGIN_DESCRIPTION  AS LOGIN_DESCRIPTION  " + Environment.NewLine +
                            " 								FROM USER_TABLE UT    " + Environment.NewLine +
                            " 									INNER JOIN GROUP_TABLE GT ON GT.GROUP_ID = UT.GROUP_ID  " + Environment.NewLine +
                            " 									LEFT OUTER JOIN COMPUTER_USER_TABLE CUT ON CUT.USER_ID = UT.USER_ID  " + Environment.NewLine +
                            " 									INNER JOIN USER_FEATURES UF ON UT.USER_ID=UF.USER_ID  " + Environment.NewLine +
                            " 								WHERE CUT.USER_ID IS NULL AND UT.GROUP_ID = @GROUP_ID AND UF.EPM=1  " + Environment.NewLine +
                            " 								ORDER BY 2; --UPPER([USER_NAME]); " + Environment.NewLine +
                            " 						END " + Environment.NewLine +
                            " 				END/*EOF LICENCE MODE =0 */ " + Environment.NewLine +
                            "  " + Environment.NewLine +
                            " 	/*********************************************************TERMINAL SERVER*****************************************************************************************************/ " + Environment.NewLine +
                            " 		    ELSE  " + Environment.NewLine +
                            " 				BEGIN  " + Environment.NewLine +
                            " 					IF @USER_COUNT > 0  " + Environment.NewLine +
                            " 						BEGIN " + Environment.NewLine +
                            " 							DECLARE curUserDescription CURSOR  " + Environment.NewLine +
                            " 							FOR SELECT DISTINCT UT.USER_ID AS USER_ID ,UT.USER_NAME AS [USER_NAME], UT.USER_KEY AS USER_KEY, GT.GROUP_NAME AS GROUPNAME ,UT.LOGIN_COUNT AS LOGIN_COUNT ,UT.LOGIN_DESCRIPTION AS LOGIN_DESCRIPTION    " + Environment.NewLine +
                            " 								FROM  USER_TABLE UT   " + Environment.NewLine +
                            " 									INNER JOIN COMPUTER_USER_TABLE CUT ON CUT.USER_ID  = UT.USER_ID   " + Environment.NewLine +
                            " 									INNER JOIN GROUP_TABLE GT ON GT.GROUP_ID = UT.GROUP_ID    " + Environment.NewLine +
                            " 									INNER JOIN COMPUTER_FEATURES CF ON CF.COMPUTER_ID = CUT.COMPUTER_ID  " + Environment.NewLine +
                            " 									INNER JOIN USER_FEATURES UF ON UF.USER_ID = UT.USER_ID  " + Environment.NewLine +
                            " 							WHERE UT.GROUP_ID = @GROUP_ID AND GT.GROUP_TYPE=1 AND (CF.EPM=1 OR UF.EPM=1 )   " + Environment.NewLine +
                            " 							ORDER BY 2; --UPPER([USER_NAME]); " + Environment.NewLine +
                            " 						END " + Environment.NewLine +
                            " 					ELSE  " + Environment.NewLine +
                            " 						BEGIN " + Environment.NewLine +
                            " 							DECLARE curUserDescription CURSOR  " + Environment.NewLine +
                            " 							FOR SELECT DISTINCT  UT.USER_ID AS USER_ID ,UT.USER_NAME AS [USER_NAME], UT.USER_KEY AS USER_KEY, GT.GROUP_NAME AS GROUPNAME,UT.LOGIN_COUNT AS LOGIN_COUNT ,UT.LOGIN_DESCRIPTION AS LOGIN_DESCRIPTION   " + Environment.NewLine +
                            " 								FROM USER_TABLE UT   " + Environment.NewLine +
                            " 								INNER JOIN USER_FEATURES UF ON UF.USER_ID = UT.USER_ID  " + Environment.NewLine +
                            " 								INNER JOIN GROUP_TABLE GT ON GT.GROUP_ID = UT.GROUP_ID  " + Environment.NewLine +
                            " 							WHERE UT.GROUP_ID =@GROUP_ID AND GROUP_TYPE=1  AND UF.EPM=1   " + Environment.NewLine +
                            " 							ORDER BY 2; --UPPER([USER_NAME]); " + Environment.NewLine +
                            " 						END " + Environment.NewLine +
                            " 				END /*EOF LICENSE MODE !=0 (TERMINAL SERVER)*/ " + Environment.NewLine +
                            "  " + Environment.NewLine +
                            " 		 	/*********	LOOP THROUGH USERS AND RETURN THERE COMPUTER NAME AND IP ADDRESS. ***************/ " + Environment.NewLine +
                            " 						OPEN curUserDescription; " + Environment.NewLine +
                            " 							FETCH NEXT FROM curUserDescription INTO  @USER_ID, @USER_NAME, @USER_KEY, @GROUPNAME, @LOGIN_COUNT, @LOGIN_DESCRIPTION " + Environment.NewLine +
                            " 								WHILE @@FETCH_STATUS = 0 " + Environment.NewLine +
                            " 									BEGIN " + Environment.NewLine +
                            " 										SET @COMPUTER_NAMES = ''; " + Environment.NewLine +
                            " 										SET @IPADDRESSES = ''; " + Environment.NewLine +
                            " 										 " + Environment.NewLine +
                            " 										IF @LOGIN_COUNT > 0  " + Environment.NewLine +
                            " 											BEGIN " + Environment.NewLine +
                            " 												DECLARE curGetComputerInfo CURSOR  " + Environment.NewLine +
                            " 												 " + Environment.NewLine +
                            " 													FOR SELECT TOP 10  C.COMPUTER_NAME, C.IP_ADDRESS  " + Environment.NewLine +
                            " 														FROM COMPUTER_TABLE C  " + Environment.NewLine +
                            " 															INNER JOIN COMPUTER_USER_TABLE CU ON C.COMPUTER_ID = CU.COMPUTER_ID  " + Environment.NewLine +
                            " 															INNER JOIN COMPUTER_FEATURES CF ON CF.COMPUTER_ID=C.COMPUTER_ID  " + Environment.NewLine +
                            " 															INNER JOIN USER_TABLE U ON CU.USER_ID = U.USER_ID  AND CF.COMPUTER_ID=CU.COMPUTER_ID  " + Environment.NewLine +
                            " 														WHERE CU.LOGIN_STATUS = 1 AND U.USER_ID = @USER_ID AND CF.EPM=1 		   " + Environment.NewLine +
                            " 												 " + Environment.NewLine +
                            " 													OPEN curGetComputerInfo;					 " + Environment.NewLine +
                            " 													FETCH NEXT FROM curGetComputerInfo INTO @COMPUTER_NAME,@IPADDRESS; " + Environment.NewLine +
                            " 													WHILE @@FETCH_STATUS = 0  " + Environment.NewLine +
                            " 													  BEGIN " + Environment.NewLine +
                            " 														   IF @COMPUTER_NAMES = '' OR @COMPUTER_NAMES  IS NULL  " + Environment.NewLine +
                            " 															SET @COMPUTER_NAMES = @COMPUTER_NAME; " + Environment.NewLine +
                            " 													    ELSE " + Environment.NewLine +
                            " 															SET @COMPUTER_NAMES = @COMPUTER_NAMES + ', ' + @COMPUTER_NAME; " + Environment.NewLine +
                            " 										 " + Environment.NewLine +
                            " 														IF @IPADDRESSES = '' OR @IPADDRESSES IS NULL  " + Environment.NewLine +
                            " 															SET @IPADDRESSES = @IPADDRESS; " + Environment.NewLine +
                            " 														ELSE " + Environment.NewLine +
                            " 															SET @IPADDRESSES = @IPADDRESSES + ', ' + @IPADDRESS; " + Environment.NewLine +
                            " 										 " + Environment.NewLine +
                            " 														FETCH NEXT FROM curGetComputerInfo INTO @COMPUTER_NAME,@IPADDRESS;		 " + Environment.NewLine +
                            " 													    END /*End of While loop*/ " + Environment.NewLine +
                            " 													CLOSE curGetComputerInfo; " + Environment.NewLine +
                            " 												DEALLOCATE curGetComputerInfo; " + Environment.NewLine +
                            " 											END /*EOFLOGIN_COUNT > 0*/ " + Environment.NewLine +
                            "  " + Environment.NewLine +
                            " 											INSERT INTO @TTL VALUES( @USER_ID ,  @USER_NAME , @USER_KEY , @GROUPNAME , @LOGIN_COUNT ,  @LOGIN_DESCRIPTION , @COMPUTER_NAMES, @IPADDRESSES ); " + Environment.NewLine +
                            " 										 " + Environment.NewLine +
                            " 										FETCH NEXT FROM curUserDescription INTO  @USER_ID, @USER_NAME, @USER_KEY, @GROUPNAME, @LOGIN_COUNT, @LOGIN_DESCRIPTION " + Environment.NewLine +
                            " 									END /*EOF while loop of curUserDescription*/				 " + Environment.NewLine +
                            " 						CLOSE curUserDescription; " + Environment.NewLine +
                            " 						DEALLOCATE curUserDescription; " + Environment.NewLine +
                            " 		END /*EOF SOLUTION = 3 CHECK*/ " + Environment.NewLine +
                            "  " + Environment.NewLine +
                            " /************************************************************* BELRERIX *******************************************************************************************************************/ " + Environment.NewLine +
                            "  " + Environment.NewLine +
                            " 	IF @SOLUTION=-1  " + Environment.NewLine +
                            " 	BEGIN TRY " + Environment.NewLine +
                            " 		DECLARE curUserDescription CURSOR  " + Environment.NewLine +
                            "  " + Environment.NewLine +
                            " 				FOR SELECT DISTINCT UT.USER_ID AS USER_ID,  UT.USER_NAME [USER_NAME],  USER_KEY AS USER_KEY, GT.GROUP_NAME AS GROUPNAME ,LOGIN_COUNT AS LOGIN_COUNT,  LOGIN_DESCRIPTION AS LOGIN_DESCRIPTION  " + Environment.NewLine +
                            " 					FROM USER_TABLE UT INNER JOIN GROUP_TABLE GT ON GT.GROUP_ID = UT.GROUP_ID  " + Environment.NewLine +
                            " 					WHERE UT.GROUP_ID = @GROUP_ID  " + Environment.NewLine +
                            " 					ORDER BY 2; --UPPER([USER_NAME]); " + Environment.NewLine +
                            " 	 " + Environment.NewLine +
                            " 					OPEN curUserDescription; " + Environment.NewLine +
                            " 						FETCH NEXT FROM curUserDescription INTO  @USER_ID, @USER_NAME, @USER_KEY, @GROUPNAME, @LOGIN_COUNT, @LOGIN_DESCRIPTION " + Environment.NewLine +
                            " 								WHILE @@FETCH_STATUS = 0 " + Environment.NewLine +
                            " 									BEGIN " + Environment.NewLine +
                            " 										SET @COMPUTER_NAMES = ''; " + Environment.NewLine +
                            " 										SET @IPADDRESSES = ''; " + Environment.NewLine +
                            " 										 " + Environment.NewLine +
                            " 										IF @LOGIN_COUNT > 0  " + Environment.NewLine +
                            " 											BEGIN " + Environment.NewLine +
                            " 												DECLARE curGetComputerInfo CURSOR  " + Environment.NewLine +
                            " 												 " + Environment.NewLine +
                            " 													FOR SELECT TOP 10 C.COMPUTER_NAME, C.IP_ADDRESS FROM COMPUTER_TABLE C  " + Environment.NewLine +
                            " 															INNER JOIN COMPUTER_USER_TABLE CU ON C.COMPUTER_ID = CU.COMPUTER_ID  " + Environment.NewLine +
                            " 															INNER JOIN USER_TABLE U ON CU.USER_ID = U.USER_ID AND U.USER_ID=@USER_ID WHERE CU.LOGIN_STATUS = 1  " + Environment.NewLine +
                            " 												 " + Environment.NewLine +
                            " 													OPEN curGetComputerInfo;					 " + Environment.NewLine +
                            " 													FETCH NEXT FROM curGetComputerInfo INTO @COMPUTER_NAME,@IPADDRESS; " + Environment.NewLine +
                            " 													WHILE @@FETCH_STATUS = 0  " + Environment.NewLine +
                            " 													  BEGIN " + Environment.NewLine +
                            " 														   IF @COMPUTER_NAMES = '' OR @COMPUTER_NAMES  IS NULL  " + Environment.NewLine +
                            " 															SET @COMPUTER_NAMES = @COMPUTER_NAME; " + Environment.NewLine +
                            " 													    ELSE " + Environment.NewLine +
                            " 															SET @COMPUTER_NAMES = @COMPUTER_NAMES + ', ' + @COMPUTER_NAME; " + Environment.NewLine +
                            " 										 " + Environment.NewLine +
                            " 														IF @IPADDRESSES = '' OR @IPADDRESSES IS NULL  " + Environment.NewLine +
                            " 															SET @IPADDRESSES = @IPADDRESS; " + Environment.NewLine +
                            " 														ELSE " + Environment.NewLine +
                            " 															SET @IPADDRESSES = @IPADDRESSES + ', ' + @IPADDRESS; " + Environment.NewLine +
                            " 										 " + Environment.NewLine +
                            " 														FETCH NEXT FROM curGetComputerInfo INTO @COMPUTER_NAME,@IPADDRESS; " + Environment.NewLine +
                            " 													    END /*End of While loop*/ " + Environment.NewLine +
                            " 												 " + Environment.NewLine +
                            " 													CLOSE curGetComputerInfo; " + Environment.NewLine +
                            " 													DEALLOCATE curGetComputerInfo; " + Environment.NewLine +
                            " 											END /*EOFLOGIN_COUNT > 0*/ " + Environment.NewLine +
                            "  " + Environment.NewLine +
                            " 											INSERT INTO @TTL VALUES( @USER_ID ,  @USER_NAME , @USER_KEY , @GROUPNAME , @LOGIN_COUNT ,  @LOGIN_DESCRIPTION , @COMPUTER_NAMES, @IPADDRESSES ); " + Environment.NewLine +
                            " 	 " + Environment.NewLine +
                            " 										FETCH NEXT FROM curUserDescription INTO  @USER_ID, @USER_NAME, @USER_KEY, @GROUPNAME, @LOGIN_COUNT, @LOGIN_DESCRIPTION " + Environment.NewLine +
                            " 									END /*EOF WHILE LOOP*/ " + Environment.NewLine +
                            " 						CLOSE curUserDescription; " + Environment.NewLine +
                            " 						DEALLOCATE curUserDescription; " + Environment.NewLine +
                            " 		END TRY/*EOF OF SOLUTION = -1 CHECK*/ " + Environment.NewLine +
                            " 		BEGIN CATCH " + Environment.NewLine +
                            " 			SELECT ERROR_NUMBER() AS ErrorNumber,ERROR_SEVERITY() AS ErrorSeverity,ERROR_STATE() AS ErrorState,ERROR_PROCEDURE() AS ErrorProcedure   " + Environment.NewLine +
                            " 			,ERROR_LINE() AS ErrorLine,ERROR_MESSAGE() AS ErrorMessage; " + Environment.NewLine +
                            " 		END CATCH " + Environment.NewLine +
                            "  " + Environment.NewLine +
                            "  " + Environment.NewLine +
                            " 	/*SELECT @USER_ID AS [USER_ID] ,@USER_NAME AS [USER_NAME],@USER_KEY AS [USER_KEY],@COMPUTER_NAMES AS [COMPUTER_NAMES],@GROUPNAME AS [GROUPNAME], " + Environment.NewLine +
                            " 			@IPADDRESSES AS [IPADDRESSES],@LOGIN_COUNT AS [LOGIN_COUNT],@LOGIN_DESCRIPTION AS [LOGIN_DESCRIPTION];*/ " + Environment.NewLine +
                            "  " + Environment.NewLine +
                            " 			SELECT * FROM @TTL; " + Environment.NewLine +
                            "  " + Environment.NewLine +
                            " END/*EOF MAIN BEGIN*/ ";

            // The string is built again on every call and only returned, so the caller must send
            // it to SQL Server as a batch of its own. In the script, a user with LOGIN_COUNT 0
            // gets empty COMPUTER_NAMES and IPADDRESS. Take a user with two logged-in computers,
            // PC1 then PC2: the loop gives "PC1, PC2", with the addresses joined the same way. A
            // @SOLUTION value outside 0, 1, 2, 3 and -1 matches no section, so the final SELECT
            // returns an empty @TTL. ORDER BY 2 sorts each cursor by its second column, USER_NAME.
            return QUERY;
        }
    }
}
