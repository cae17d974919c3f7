/*
 * Builds, as plain strings, the T-SQL run by a database upgrade step; every method only returns
 * text and executes nothing. Two methods return procedure bodies that choose one cursor over a
 * group's users by solution, licence mode and a user count. They then walk each user's logged-in
 * computers and store one row per user, with joined names and addresses, in @TTL. The rest return
 * short statements: a flag update on every USER_FEATURES row, a new ENABLE_WS_UPLOAD column on
 * SETTINGS_TABLE, and new bodies for the two port-settings procedures that read and write it,
 * which must run after the column exists.
 */
using System;

namespace CalnoRa.UpgradeSQL
{
    internal partial class clsUpgradeSql_5_4_200_0
    {
        /// <summary>
        /// Alter stored procedure - SP_USERS_GET_ALL_BR
        /// </summary>
        /// <returns></returns>
        public string SP_USERS_GET_ALL_BR()
        {
            // The text declares none of the variables it uses (@SOLUTION, @GROUP_ID,
            // @LICENCE_MODE, @TEMP_USER_COUNT, the fetch targets, the @TTL table variable), so it
            // runs only where they already exist. @TEMP_USER_COUNT is the number of group users
            // with no COMPUTER_USER_TABLE row. At 0, users are listed through their computers and
            // need a GROUP_TYPE 1 group and EBR=1 on the computer or the user; above 0, every
            // group user with USER_FEATURES.EBR=1 is listed, with GROUP_TYPE 1 required only on
            // the terminal-server side. No matching REGISTRATION_TABLE row leaves @LICENCE_MODE as
            // it was, so a NULL fails =0 and the terminal-server side runs.
            string strQuery = " IF @SOLUTION=2 " + Environment.NewLine +
                              " BEGIN " + Environment.NewLine +
                              " SELECT @LICENCE_MODE = MODE_OF_LICENCE  FROM REGISTRATION_TABLE WHERE SOLUTION =@SOLUTION ; " + Environment.NewLine +
                              "  " + Environment.NewLine +
                              " --Check if there is imported Users without computers assigned " + Environment.NewLine +
                              " SET @TEMP_USER_COUNT= (SELECT COUNT(UT.USER_ID) FROM USER_TABLE UT " + Environment.NewLine +
                              " LEFT OUTER JOIN COMPUTER_USER_TABLE CUT ON (UT.USER_ID = CUT.USER_ID) " + Environment.NewLine +
                              " WHERE CUT.USER_ID IS NULL AND UT.GROUP_ID=@GROUP_ID); " + Environment.NewLine +
                              "  " + Environment.NewLine +
                              " IF @LICENCE_MODE=0 " + Environment.NewLine +
                              " BEGIN " + Environment.NewLine +
                              " IF @TEMP_USER_COUNT = 0  /*Users without computers assigned not found*/ " + Environment.NewLine +
                              " BEGIN " + Environment.NewLine +
                              " DECLARE curUserDescription CURSOR " + Environment.NewLine +
                              " FOR SELECT DISTINCT UT.USER_ID AS USER_ID,UT.USER_NAME AS [USER_NAME], UT.USER_KEY AS USER_KEY, GT.GROUP_NAME  AS GROUPNAME, UT.LOGIN_COUNT AS LOGIN_COUNT,UT.LOGIN_DESCRIPTION  AS LOGIN_DESCRIPTION " + Environment.NewLine +
                              " FROM  USER_TABLE UT " + Environment.NewLine +
                              " INNER JOIN USER_FEATURES UF ON UF.USER_ID = UT.USER_ID " + Environment.NewLine +
                              " INNER JOIN GROUP_TABLE GT ON GT.GROUP_ID = UT.GROUP_ID " + Environment.NewLine +
                              " INNER JOIN COMPUTER_USER_TABLE CUT ON CUT.USER_ID  = UT.USER_ID " + Environment.NewLine +
                              " INNER JOIN COMPUTER_FEATURES CF ON CF.COMPUTER_ID = CUT.COMPUTER_ID " + Environment.NewLine +
                              " WHERE UT.GROUP_ID = @GROUP_ID AND GT.GROUP_TYPE=1 AND (CF.EBR= 1 OR UF.EBR = 1) " + Environment.NewLine +
                              " ORDER BY 2; --UPPER(UT.USER_NAME),UT.USER_ID;AND CUT.USER_ID IS NOT NULL " + Environment.NewLine +
                              " END " + Environment.NewLine +
                              " ELSE /*if User count > 0, found users without computers assigned. (Import users scenario)*/ " + Environment.NewLine +
                              " BEGIN " + Environment.NewLine +
                              " DECLARE curUserDescription CURSOR " + Environment.NewLine +
                              " FOR SELECT DISTINCT UT.USER_ID AS USER_ID ,UT.USER_NAME AS [USER_NAME],UT.USER_KEY AS USER_KEY , GT.GROUP_NAME AS GROUPNAME ,UT.LOGIN_COUNT AS LOGIN_COUNT ,UT.LOGIN_DESCRIPTION AS LOGIN_DESRIPTION " + Environment.NewLine +
                              " FROM USER_TABLE UT " + Environment.NewLine +
                              " INNER JOIN GROUP_TABLE GT ON GT.GROUP_ID = UT.GROUP_ID " + Environment.NewLine +
                              " INNER JOIN USER_FEATURES UF ON UT.USER_ID=UF.USER_ID " + Environment.NewLine +
                              " WHERE UT.GROUP_ID = @GROUP_ID AND UF.EBR=1 " + Environment.NewLine +
                              " ORDER BY 2; --UPPER(UT.USER_NAME),UT.USER_ID; " + Environment.NewLine +
                              " END " + Environment.NewLine +
                              " END/*EOF LICENCE MODE =0 */ " + Environment.NewLine +
                              "  " + Environment.NewLine +
                              " /*********************************************************TERMINAL SERVER*****************************************************************************************************/ " + Environment.NewLine +
                              " ELSE " + Environment.NewLine +
                              " BEGIN " + Environment.NewLine +
                              " IF @TEMP_USER_COUNT = 0 /*Users without computers assigned not found*/ " + Environment.NewLine +
                              " BEGIN " + Environment.NewLine +
                              " DECLARE curUserDescription CURSOR " + Environment.NewLine +
                              " FOR SELECT DISTINCT UT.USER_ID AS USER_ID ,UT.USER_NAME AS [USER_NAME], UT.USER_KEY AS USER_KEY , GT.GROUP_NAME AS GROUPNAME ,UT.LOGIN_COUNT AS LOGIN_COUNT,UT.LOGIN_DESCRIPTION AS LOGIN_DESCRIPTION " + Environment.NewLine +
                              " FROM  USER_TABLE UT " + Environment.NewLine +
                              " INNER JOIN COMPUTER_USER_TABLE CUT ON CUT.USER_ID  = UT.USER_ID " + Environment.NewLine +
                              " INNER JOIN GROUP_TABLE GT ON GT.GROUP_ID = UT.GROUP_ID " + Environment.NewLine +
                              " INNER JOIN COMPUTER_FEATURES CF ON CF.COMPUTER_ID = CUT.COMPUTER_ID " + Environment.NewLine +
                              " INNER JOIN USER_FEATURES UF ON UF.USER_ID = UT.USER_ID " + Environment.NewLine +
                              " WHERE UT.GROUP_ID = @GROUP_ID AND GT.GROUP_TYPE=1 AND (CF.EBR= 1 OR UF.EBR = 1) " + Environment.NewLine +
                              " ORDER BY 2; --UPPER([USER_NAME]); " + Environment.NewLine +
                              " END " + Environment.NewLine +
                              " ELSE /*if User count > 0, found users without computers assigned. (Import users scenario)*/ " + Environment.NewLine +
                              " BEGIN " + Environment.NewLine +
                              " DECLARE curUserDescription CURSOR " + Environment.NewLine +
                              " FOR SELECT DISTINCT  UT.USER_ID AS USER_ID ,UT.USER_NAME AS [USER_NAME], UT.USER_KEY AS USER_KEY, GT.GROUP_NAME AS GROUPNAME,UT.LOGIN_COUNT AS LOGIN_COUNT,UT.LOGIN_DESCRIPTION  AS LOGIN_DESCRIPTION " + Environment.NewLine +
                              " FROM USER_TABLE UT " + Environment.NewLine +
                              " INNER JOIN USER_FEATURES UF ON UF.USER_ID = UT.USER_ID " + Environment.NewLine +
                              " INNER JOIN GROUP_TABLE GT ON GT.GROUP_ID = UT.GROUP_ID " + Environment.NewLine +
                              " WHERE UT.GROUP_ID =@GROUP_ID AND GROUP_TYPE=1  AND UF.EBR=1 " + Environment.NewLine +
                              " ORDER BY 2; --UPPER([USER_NAME]); " + Environment.NewLine +
                              " END " + Environment.NewLine +
                              " END /*EOF LICENSE MODE !=0 (TERMINAL SERVER)*/ " + Environment.NewLine +
                              "  " + Environment.NewLine +
                              " /*********\tLOOP THROUGH USERS AND RETURN THERE COMPUTER NAME AND IP ADDRESS. ***************/ " + Environment.NewLine +
                              " OPEN curUserDescription; " + Environment.NewLine +
                              " FETCH NEXT FROM curUserDescription INTO  @USER_ID, @USER_NAME, @USER_KEY, @GROUPNAME, @LOGIN_COUNT, @LOGIN_DESCRIPTION " + Environment.NewLine +
                              " WHILE @@FETCH_STATUS = 0 " + Environment.NewLine +
                              " BEGIN " + Environment.NewLine +
                              " SET @COMPUTER_NAMES = ''; " + Environment.NewLine +
                              " SET @IPADDRESSES = ''; " + Environment.NewLine +
                              "  " + Environment.NewLine +
                              " IF @LOGIN_COUNT > 0 " + Environment.NewLine +
                              " BEGIN " + Environment.NewLine +
                              " DECLARE curGetComputerInfo CURSOR " + Environment.NewLine +
                              " FOR SELECT TOP 10 C.COMPUTER_NAME, C.IP_ADDRESS " + Environment.NewLine +
                              " FROM COMPUTER_TABLE C " + Environment.NewLine +
                              " INNER JOIN COMPUTER_USER_TABLE CU ON C.COMPUTER_ID = CU.COMPUTER_ID " + Environment.NewLine +
                              " INNER JOIN COMPUTER_FEATURES CF ON CF.COMPUTER_ID=C.COMPUTER_ID " + Environment.NewLine +
                              " INNER JOIN USER_TABLE U ON CU.USER_ID = U.USER_ID  AND CF.COMPUTER_ID=CU.COMPUTER_ID " + Environment.NewLine +
                              " WHERE CU.LOGIN_STATUS = 1 AND U.USER_ID = @USER_ID AND CF.EBR=1 " + Environment.NewLine +
                              "  " + Environment.NewLine +
                              " OPEN curGetComputerInfo; " + Environment.NewLine +
                              " FETCH NEXT FROM curGetComputerInfo INTO @COMPUTER_NAME,@IPADDRESS; " + Environment.NewLine +
                              " WHILE @@FETCH_STATUS = 0 " + Environment.NewLine +
                              " BEGIN " + Environment.NewLine +
                              " IF @COMPUTER_NAMES = '' OR @COMPUTER_NAMES  IS NULL " + Environment.NewLine +
                              " SET @COMPUTER_NAMES = @COMPUTER_NAME; " + Environment.NewLine +
                              " ELSE " + Environment.NewLine +
                              " SET @COMPUTER_NAMES = @COMPUTER_NAMES + ', ' + @COMPUTER_NAME; " + Environment.NewLine +
                              "  " + Environment.NewLine +
                              " IF @IPADDRESSES = '' OR @IPADDRESSES IS NULL " + Environment.NewLine +
                              " SET @IPADDRESSES = @IPADDRESS; " + Environment.NewLine +
                              " ELSE " + Environment.NewLine +
                              " SET @IPADDRESSES = @IPADDRESSES + ', ' + @IPADDRESS; " + Environment.NewLine +
                              "  " + Environment.NewLine +
                              " FETCH NEXT FROM curGetComputerInfo INTO @COMPUTER_NAME,@IPADDRESS; " + Environment.NewLine +
                              " END /*End of While loop*/ " + Environment.NewLine +
                              " CLOSE curGetComputerInfo; " + Environment.NewLine +
                              " DEALLOCATE curGetComputerInfo; " + Environment.NewLine +
                              " END /*EOFLOGIN_COUNT > 0*/ " + Environment.NewLine +
                              " INSERT INTO @TTL VALUES( @USER_ID ,  @USER_NAME , @USER_KEY , @GROUPNAME , @LOGIN_COUNT ,  @LOGIN_DESCRIPTION , @COMPUTER_NAMES, @IPADDRESSES ); " + Environment.NewLine +
                              "  " + Environment.NewLine +
                              " FETCH NEXT FROM curUserDescription INTO  @USER_ID, @USER_NAME, @USER_KEY, @GROUPNAME, @LOGIN_COUNT, @LOGIN_DESCRIPTION " + Environment.NewLine +
                              " END /*EOF while loop of curUserDescription*/ " + Environment.NewLine +
                              " CLOSE curUserDescription; " + Environment.NewLine +
                              " DEALLOCATE curUserDescription; " + Environment.NewLine +
                              " END /*EOF SOLUTION = 2 CHECK*/ ";
            // For each user the two lists restart empty and fill only when LOGIN_COUNT is above 0,
            // so a count of 0 or NULL stores empty strings. The inner cursor takes at most ten
            // computers where the user's LOGIN_STATUS is 1 and the computer has EBR=1; computers
            // PC1 then PC2 give 'PC1' then 'PC1, PC2'. It is deallocated each time because the
            // next user declares it again under the same name. The outer FETCH comes last, so at
            // the WHILE test @@FETCH_STATUS reflects the outer cursor and not the inner loop.
            // Every fetched user gets one @TTL row; this text selects nothing.
            return strQuery;
        } // End of SP_USERS_GET_ALL_BR

        /// <summary>
        /// Alter stored procedure - SP_USERS_GET_ALL_PM
        /// </summary>
        /// <returns></returns>
        public string SP_USERS_GET_ALL_PM()
        {
            // @USER_COUNT here counts user-computer rows in the group where both the user and the
            // computer have EPM=1, unlike the SOLUTION=2 count of unlinked users. Above 0, users
            // are listed through their computers with GROUP_TYPE 1 and EPM=1 on either side; the
            // IS NOT NULL test and the inner join to COMPUTER_FEATURES drop users without a
            // computer. At 0, licence mode 0 lists only group users with no computer row and
            // USER_FEATURES.EPM=1, while the terminal-server side lists every GROUP_TYPE 1 group
            // user with that flag. DISTINCT leaves one row per user, as all six columns come from
            // USER_TABLE and GROUP_TABLE, and ORDER BY 2 sorts by USER_NAME.
            string strQuery = " IF @SOLUTION=3 " + Environment.NewLine +
                              " BEGIN " + Environment.NewLine +
                              " SELECT @LICENCE_MODE = MODE_OF_LICENCE  FROM REGISTRATION_TABLE WHERE SOLUTION =@SOLUTION ; " + Environment.NewLine +
                              "  " + Environment.NewLine +
                              " SELECT @USER_COUNT = COUNT(UT.USER_ID) " + Environment.NewLine +
                              " FROM USER_TABLE UT " + Environment.NewLine +
                              " INNER JOIN COMPUTER_USER_TABLE CUT ON CUT.USER_ID = UT.USER_ID " + Environment.NewLine +
                              " INNER JOIN  USER_FEATURES UF  ON UF.USER_ID = CUT.USER_ID " + Environment.NewLine +
                              " INNER JOIN COMPUTER_FEATURES CF ON CF.COMPUTER_ID=CUT.COMPUTER_ID " + Environment.NewLine +
                              " WHERE (UF.EPM=1  AND CF.EPM=1 ) AND UT.GROUP_ID=@GROUP_ID " + Environment.NewLine +
                              "  " + Environment.NewLine +
                              " IF @LICENCE_MODE=0 " + Environment.NewLine +
                              " BEGIN " + Environment.NewLine +
                              "  " + Environment.NewLine +
                              " IF @USER_COUNT >0 " + Environment.NewLine +
                              " BEGIN " + Environment.NewLine +
                              " DECLARE curUserDescription CURSOR " + Environment.NewLine +
                              " FOR SELECT DISTINCT UT.USER_ID AS USER_ID,UT.USER_NAME AS [USER_NAME], UT.USER_KEY AS USER_KEY, GT.GROUP_NAME AS GROUPNAME ,UT.LOGIN_COUNT AS LOGIN_COUNT ,UT.LOGIN_DESCRIPTION AS LOGIN_DESCRIPTION " + Environment.NewLine +
                              " FROM  USER_TABLE UT " + Environment.NewLine +
                              " LEFT OUTER JOIN COMPUTER_USER_TABLE CUT ON CUT.USER_ID  = UT.USER_ID " + Environment.NewLine +
                              " INNER JOIN GROUP_TABLE GT ON GT.GROUP_ID = UT.GROUP_ID " + Environment.NewLine +
                              " INNER JOIN COMPUTER_FEATURES CF ON CF.COMPUTER_ID = CUT.COMPUTER_ID " + Environment.NewLine +
                              " INNER JOIN USER_FEATURES UF ON UF.USER_ID = UT.USER_ID " + Environment.NewLine +
                              " WHERE UT.GROUP_ID = @GROUP_ID AND GT.GROUP_TYPE=1 AND (CF.EPM=1 OR UF.EPM=1 ) AND CUT.USER_ID IS NOT NULL " + Environment.NewLine +
                              " ORDER BY 2; --UPPER([USER_NAME]); " + Environment.NewLine +
                              " END " + Environment.NewLine +
                              " ELSE /*if User count = 0*/ " + Environment.NewLine +
                              " BEGIN " + Environment.NewLine +
                              " DECLARE curUserDescription CURSOR " + Environment.NewLine +
                              " FOR SELECT DISTINCT UT.USER_ID AS USER_ID ,UT.USER_NAME AS [USER_NAME],UT.USER_KEY AS USER_KEY, GT.GROUP_NAME AS GROUPNAME ,UT.LOGIN_COUNT AS LOGIN_COUNT ,UT.LOGIN_DESCRIPTION  AS LOGIN_DESCRIPTION " + Environment.NewLine +
                              " FROM USER_TABLE UT " + Environment.NewLine +
                              " INNER JOIN GROUP_TABLE GT ON GT.GROUP_ID = UT.GROUP_ID " + Environment.NewLine +
                              " LEFT OUTER JOIN COMPUTER_USER_TABLE CUT ON CUT.USER_ID = UT.USER_ID " + Environment.NewLine +
                              " INNER JOIN USER_FEATURES UF ON UT.USER_ID=UF.USER_ID " + Environment.NewLine +
                              " WHERE CUT.USER_ID IS NULL AND UT.GROUP_ID = @GROUP_ID AND UF.EPM=1 " + Environment.NewLine +
                              " ORDER BY 2; --UPPER([USER_NAME]); " + Environment.NewLine +
                              " END " + Environment.NewLine +
                              " END/*EOF LICENCE MODE =0 */ " + Environment.NewLine +
                              "  " + Environment.NewLine +
                              " /*********************************************************TERMINAL SERVER*****************************************************************************************************/ " + Environment.NewLine +
                              " ELSE " + Environment.NewLine +
                              " BEGIN " + Environment.NewLine +
                              " IF @USER_COUNT > 0 " + Environment.NewLine +
                              " BEGIN " + Environment.NewLine +
                              " DECLARE curUserDescription CURSOR " + Environment.NewLine +
                              " FOR SELECT DISTINCT UT.USER_ID AS USER_ID ,UT.USER_NAME AS [USER_NAME], UT.USER_KEY AS USER_KEY, GT.GROUP_NAME AS GROUPNAME ,UT.LOGIN_COUNT AS LOGIN_COUNT ,UT.LOGIN_DESCRIPTION AS LOGIN_DESCRIPTION " + Environment.NewLine +
                              " FROM  USER_TABLE UT " + Environment.NewLine +
                              " INNER JOIN COMPUTER_USER_TABLE CUT ON CUT.USER_ID  = UT.USER_ID " + Environment.NewLine +
                              " INNER JOIN GROUP_TABLE GT ON GT.GROUP_ID = UT.GROUP_ID " + Environment.NewLine +
                              " INNER JOIN COMPUTER_FEATURES CF ON CF.COMPUTER_ID = CUT.COMPUTER_ID " + Environment.NewLine +
                              " INNER JOIN USER_FEATURES UF ON UF.USER_ID = UT.USER_ID " + Environment.NewLine +
                              " WHERE UT.GROUP_ID = @GROUP_ID AND GT.GROUP_TYPE=1 AND (CF.EPM=1 OR UF.EPM=1 ) " + Environment.NewLine +
                              " ORDER BY 2; --UPPER([USER_NAME]); " + Environment.NewLine +
                              " END " + Environment.NewLine +
                              " ELSE " + Environment.NewLine +
                              " BEGIN " + Environment.NewLine +
                              " DECLARE curUserDescription CURSOR " + Environment.NewLine +
                              " FOR SELECT DISTINCT  UT.USER_ID AS USER_ID ,UT.USER_NAME AS [USER_NAME], UT.USER_KEY AS USER_KEY, GT.GROUP_NAME AS GROUPNAME,UT.LOGIN_COUNT AS LOGIN_COUNT ,UT.LOGIN_DESCRIPTION AS LOGIN_DESCRIPTION " + Environment.NewLine +
                              " FROM USER_TABLE UT " + Environment.NewLine +
                              " INNER JOIN USER_FEATURES UF ON UF.USER_ID = UT.USER_ID " + Environment.NewLine +
                              " INNER JOIN GROUP_TABLE GT ON GT.GROUP_ID = UT.GROUP_ID " + Environment.NewLine +
                              " WHERE UT.GROUP_ID =@GROUP_ID AND GROUP_TYPE=1  AND UF.EPM=1 " + Environment.NewLine +
                              " ORDER BY 2; --UPPER([USER_NAME]); " + Environment.NewLine +
                              " END " + Environment.NewLine +
                              " END /*EOF LICENSE MODE !=0 (TERMINAL SERVER)*/ " + Environment.NewLine +
                              "  " + Environment.NewLine +
                              " /*********\tLOOP THROUGH USERS AND RETURN THERE COMPUTER NAME AND IP ADDRESS. ***************/ " + Environment.NewLine +
                              " OPEN curUserDescription; " + Environment.NewLine +
                              " FETCH NEXT FROM curUserDescription INTO  @USER_ID, @USER_NAME, @USER_KEY, @GROUPNAME, @LOGIN_COUNT, @LOGIN_DESCRIPTION " + Environment.NewLine +
                              " WHILE @@FETCH_STATUS = 0 " + Environment.NewLine +
                              " BEGIN " + Environment.NewLine +
                              " SET @COMPUTER_NAMES = ''; " + Environment.NewLine +
                              " SET @IPADDRESSES = ''; " + Environment.NewLine +
                              "  " + Environment.NewLine +
                              " IF @LOGIN_COUNT > 0 " + Environment.NewLine +
                              " BEGIN " + Environment.NewLine +
                              " DECLARE curGetComputerInfo CURSOR " + Environment.NewLine +
                              "  " + Environment.NewLine +
                              " FOR SELECT TOP 10  C.COMPUTER_NAME, C.IP_ADDRESS FROM COMPUTER_TABLE C " + Environment.NewLine +
                              " INNER JOIN COMPUTER_USER_TABLE CU ON C.COMPUTER_ID = CU.COMPUTER_ID " + Environment.NewLine +
                              " INNER JOIN COMPUTER_FEATURES CF ON CF.COMPUTER_ID=C.COMPUTER_ID " + Environment.NewLine +
                              " INNER JOIN USER_TABLE U ON CU.USER_ID = U.USER_ID  AND CF.COMPUTER_ID=CU.COMPUTER_ID " + Environment.NewLine +
                              " WHERE CU.LOGIN_STATUS = 1 AND U.USER_ID = @USER_ID AND CF.EPM=1 " + Environment.NewLine +
                              "  " + Environment.NewLine +
                              " OPEN curGetComputerInfo; " + Environment.NewLine +
                              " FETCH NEXT FROM curGetComputerInfo INTO @COMPUTER_NAME,@IPADDRESS; " + Environment.NewLine +
                              " WHILE @@FETCH_STATUS = 0 " + Environment.NewLine +
                              " BEGIN " + Environment.NewLine +
                              " IF @COMPUTER_NAMES = '' OR @COMPUTER_NAMES  IS NULL " + Environment.NewLine +
                              " SET @COMPUTER_NAMES = @COMPUTER_NAME; " + Environment.NewLine +
                              " ELSE " + Environment.NewLine +
                              " SET @COMPUTER_NAMES = @COMPUTER_NAMES + ', ' + @COMPUTER_NAME; " + Environment.NewLine +
                              "  " + Environment.NewLine +
                              " IF @IPADDRESSES = '' OR @IPADDRESSES IS NULL " + Environment.NewLine +
                              " SET @IPADDRESSES = @IPADDRESS; " + Environment.NewLine +
                              " ELSE " + Environment.NewLine +
                              " SET @IPADDRESSES = @IPADDRESSES + ', ' + @IPADDRESS; " + Environment.NewLine +
                              "  " + Environment.NewLine +
                              " FETCH NEXT FROM curGetComputerInfo INTO @COMPUTER_NAME,@IPADDRESS; " + Environment.NewLine +
                              " END /*End of While loop*/ " + Environment.NewLine +
                              " CLOSE curGetComputerInfo; " + Environment.NewLine +
                              " DEALLOCATE curGetComputerInfo; " + Environment.NewLine +
                              " END /*EOFLOGIN_COUNT > 0*/ " + Environment.NewLine +
                              "  " + Environment.NewLine +
                              " INSERT INTO @TTL VALUES( @USER_ID ,  @USER_NAME , @USER_KEY , @GROUPNAME , @LOGIN_COUNT ,  @LOGIN_DESCRIPTION , @COMPUTER_NAMES, @IPADDRESSES ); " + Environment.NewLine +
                              "  " + Environment.NewLine +
                              " FETCH NEXT FROM curUserDescription INTO  @USER_ID, @USER_NAME, @USER_KEY, @GROUPNAME, @LOGIN_COUNT, @LOGIN_DESCRIPTION " + Environment.NewLine +
                              " END /*EOF while loop of curUserDescription*/ " + Environment.NewLine +
                              " CLOSE curUserDescription; " + Environment.NewLine +
                              " DEALLOCATE curUserDescription; " + Environment.NewLine +
                              " END /*EOF SOLUTION = 3 CHECK*/ " + Environment.NewLine +
                              "  " + Environment.NewLine +
                              " /************************************************************* BELRERIX *******************************************************************************************************************/ " + Environment.NewLine +
                              "  " + Environment.NewLine +
                              " IF @SOLUTION=-1 " + Environment.NewLine +
                              " BEGIN TRY " + Environment.NewLine +
                              " DECLARE curUserDescription CURSOR " + Environment.NewLine +
                              "  " + Environment.NewLine +
                              " FOR SELECT DISTINCT UT.USER_ID AS USER_ID,  UT.USER_NAME [USER_NAME],  USER_KEY AS USER_KEY, GT.GROUP_NAME AS GROUPNAME ,LOGIN_COUNT AS LOGIN_COUNT,  LOGIN_DESCRIPTION AS LOGIN_DESCRIPTION " + Environment.NewLine +
                              " FROM USER_TABLE UT INNER JOIN GROUP_TABLE GT ON GT.GROUP_ID = UT.GROUP_ID " + Environment.NewLine +
                              " WHERE UT.GROUP_ID = @GROUP_ID " + Environment.NewLine +
                              " ORDER BY 2; --UPPER([USER_NAME]); " + Environment.NewLine +
                              "  " + Environment.NewLine +
                              " OPEN curUserDescription; " + Environment.NewLine +
                              " FETCH NEXT FROM curUserDescription INTO  @USER_ID, @USER_NAME, @USER_KEY, @GROUPNAME, @LOGIN_COUNT, @LOGIN_DESCRIPTION " + Environment.NewLine +
                              " WHILE @@FETCH_STATUS = 0 " + Environment.NewLine +
                              " BEGIN " + Environment.NewLine +
                              " SET @COMPUTER_NAMES = ''; " + Environment.NewLine +
                              " SET @IPADDRESSES = ''; " + Environment.NewLine +
                              "  " + Environment.NewLine +
                              " IF @LOGIN_COUNT > 0 " + Environment.NewLine +
                              " BEGIN " + Environment.NewLine +
                              " DECLARE curGetComputerInfo CURSOR " + Environment.NewLine +
                              "  " + Environment.NewLine +
                              " FOR SELECT TOP 10 C.COMPUTER_NAME, C.IP_ADDRESS FROM COMPUTER_TABLE C " + Environment.NewLine +
                              " INNER JOIN COMPUTER_USER_TABLE CU ON C.COMPUTER_ID = CU.COMPUTER_ID " + Environment.NewLine +
                              " INNER JOIN USER_TABLE U ON CU.USER_ID = U.USER_ID AND U.USER_ID=@USER_ID WHERE CU.LOGIN_STATUS = 1 " + Environment.NewLine +
                              "  " + Environment.NewLine +
                              " OPEN curGetComputerInfo; " + Environment.NewLine +
                              " FETCH NEXT FROM curGetComputerInfo INTO @COMPUTER_NAME,@IPADDRESS; " + Environment.NewLine +
                              " WHILE @@FETCH_STATUS = 0 " + Environment.NewLine +
                              " BEGIN " + Environment.NewLine +
                              " IF @COMPUTER_NAMES = '' OR @COMPUTER_NAMES  IS NULL " + Environment.NewLine +
                              " SET @COMPUTER_NAMES = @COMPUTER_NAME; " + Environment.NewLine +
                              " ELSE " + Environment.NewLine +
                              " SET @COMPUTER_NAMES = @COMPUTER_NAMES + ', ' + @COMPUTER_NAME; " + Environment.NewLine +
                              "  " + Environment.NewLine +
                              " IF @IPADDRESSES = '' OR @IPADDRESSES IS NULL " + Environment.NewLine +
                              " SET @IPADDRESSES = @IPADDRESS; " + Environment.NewLine +
                              " ELSE " + Environment.NewLine +
                              " SET @IPADDRESSES = @IPADDRESSES + ', ' + @IPADDRESS; " + Environment.NewLine +
                              "  " + Environment.NewLine +
                              " FETCH NEXT FROM curGetComputerInfo INTO @COMPUTER_NAME,@IPADDRESS; " + Environment.NewLine +
                              " END /*End of While loop*/ " + Environment.NewLine +
                              "  " + Environment.NewLine +
                              " CLOSE curGetComputerInfo; " + Environment.NewLine +
                              " DEALLOCATE curGetComputerInfo; " + Environment.NewLine +
                              " END /*EOFLOGIN_COUNT > 0*/ " + Environment.NewLine +
                              "  " + Environment.NewLine +
                              " INSERT INTO @TTL VALUES( @USER_ID ,  @USER_NAME , @USER_KEY , @GROUPNAME , @LOGIN_COUNT ,  @LOGIN_DESCRIPTION , @COMPUTER_NAMES, @IPADDRESSES ); " + Environment.NewLine +
                              "  " + Environment.NewLine +
                              " FETCH NEXT FROM curUserDescription INTO  @USER_ID, @USER_NAME, @USER_KEY, @GROUPNAME, @LOGIN_COUNT, @LOGIN_DESCRIPTION " + Environment.NewLine +
                              " END /*EOF WHILE LOOP*/ " + Environment.NewLine +
                              " CLOSE curUserDescription; " + Environment.NewLine +
                              " DEALLOCATE curUserDescription; " + Environment.NewLine +
                              " END TRY/*EOF OF SOLUTION = -1 CHECK*/ " + Environment.NewLine +
                              " BEGIN CATCH " + Environment.NewLine +
                              " SELECT ERROR_NUMBER() AS ErrorNumber,ERROR_SEVERITY() AS ErrorSeverity,ERROR_STATE() AS ErrorState,ERROR_PROCEDURE() AS ErrorProcedure " + Environment.NewLine +
                              " ,ERROR_LINE() AS ErrorLine,ERROR_MESSAGE() AS ErrorMessage; " + Environment.NewLine +
                              " END CATCH " + Environment.NewLine +
                              "  " + Environment.NewLine +
                              "  " + Environment.NewLine +
                              " /*SELECT @USER_ID AS [USER_ID] ,@USER_NAME AS [USER_NAME],@USER_KEY AS [USER_KEY],@COMPUTER_NAMES AS [COMPUTER_NAMES],@GROUPNAME AS [GROUPNAME], " + Environment.NewLine +
                              " @IPADDRESSES AS [IPADDRESSES],@LOGIN_COUNT AS [LOGIN_COUNT],@LOGIN_DESCRIPTION AS [LOGIN_DESCRIPTION];*/ " + Environment.NewLine +
                              "  " + Environment.NewLine +
                              " SELECT * FROM @TTL; " + Environment.NewLine +
                              "  " + Environment.NewLine +
                              " END/*EOF MAIN BEGIN*/ ";
            // The SOLUTION=3 loop repeats the SOLUTION=2 one, with CF.EPM=1 required on the
            // computers. The SOLUTION=-1 block lists every user of the group with no feature,
            // group-type or count test, and its computer cursor keeps only LOGIN_STATUS=1, again
            // at most ten. Only this block is inside TRY; an error there returns one extra result
            // set of error number, severity, state, procedure, line and message, and SELECT * FROM
            // @TTL then still returns whatever rows were collected. The last END closes a BEGIN
            // this text does not open, so it parses only after one.
            return strQuery;
        }   //EOF SP_USERS_GET_ALL_PM

        /// <summary>
        /// Updates user table set EAP=1 for existing user
        /// </summary>
        /// <returns></returns>
        public string QUERY_UPDATE_SET_LIC_TO_USERS_AP()
        {
            // With no WHERE clause the update sets EAP to 1 on every row in USER_FEATURES,
            // whatever the user's other flags, and only on rows present when it runs; because it
            // writes a constant, a second run leaves the table as the first did.
            string strQuery = "UPDATE USER_FEATURES SET EAP = 1";
            // Calling this method changes nothing in the database; USER_FEATURES is updated only
            // when a caller executes the returned text.
            return strQuery;
        }

        /// <summary>
        /// Query adds ENABLE_WS_UPLOAD smallint column to settings_table table.
        /// </summary>
        /// <returns></returns>
        public string ADD_ENABLE_WS_UPLOAD()
        {
            // DEFAULT 0 with NOT NULL lets SQL Server add the column to a table that already has
            // rows, filling each existing row with 0; without the default, NOT NULL would make the
            // ALTER fail on a non-empty SETTINGS_TABLE.
            string strQuery = " ALTER TABLE SETTINGS_TABLE ADD ENABLE_WS_UPLOAD SMALLINT DEFAULT 0 NOT NULL; ";
            // The text can succeed only once per database, as a second run fails on the existing
            // column. It has to run before the two port-settings ALTER PROCEDURE texts below,
            // since SQL Server rejects a procedure body that names a column missing from an
            // existing table.
            return strQuery;
        }

        /// <summary>
        /// Alter procedure SETTINGS_PORTS_GET added new column name ENABLE_WS_UPLOAD
        /// </summary>
        /// <returns></returns>
        public string ALTER_PROCEDURE_SETTINGS_PORTS_GET()
        {
            // The SELECT has no WHERE or TOP, so it returns one row per SETTINGS_TABLE row, each
            // with the five port columns and ENABLE_WS_UPLOAD under aliases equal to their column
            // names. The fourth and fifth pieces join with no NewLine; the space and comma between
            // them keep the statement valid. ALTER PROCEDURE needs SETTINGS_PORTS_GET to exist
            // already and replaces its whole body.
            string strQuery = " ALTER PROCEDURE [dbo].[SETTINGS_PORTS_GET] " + Environment.NewLine +
                              " AS " + Environment.NewLine +
                              " BEGIN   " + Environment.NewLine +
                              " SELECT CLIENT_PORT AS [CLIENT_PORT],CONSOLE_PORT AS [CONSOLE_PORT], UPLOAD_PORT AS [UPLOAD_PORT], HTTPS_PORT AS [HTTPS_PORT], WEBSERVICE_PORT AS [WEBSERVICE_PORT], " +
                              "ENABLE_WS_UPLOAD as [ENABLE_WS_UPLOAD] FROM SETTINGS_TABLE    " + Environment.NewLine +
                              " END; ";
                              // SQL Server requires ALTER PROCEDURE to be the first statement in
                              // its batch, so the returned text has to be executed as a batch of
                              // its own rather than joined to other statements.
                              return strQuery;
        }

        /// <summary>
        /// Alter procedure SETTINGS_PORTS_SET added new parameter(@ENABLE_WS_UPLOAD)
        /// </summary>
        /// <returns></returns>
        public string ALTER_SETTINGS_PORTS_SET()
        {
            // None of the six parameters has a default, so once this runs every call of
            // SETTINGS_PORTS_SET must pass @ENABLE_WS_UPLOAD, and a call passing only the five
            // ports fails. The UPDATE has no WHERE clause, so it writes the same values into every
            // SETTINGS_TABLE row; with no rows it changes nothing and raises no error. Any
            // SMALLINT value for the flag is stored as given.
            string strQuery = " ALTER PROCEDURE [dbo].[SETTINGS_PORTS_SET] " + Environment.NewLine +
                              "   @CLIENT_PORT INTEGER, " + Environment.NewLine +
                              "   @CONSOLE_PORT INTEGER, " + Environment.NewLine +
                              "   @UPLOAD_PORT INTEGER, " + Environment.NewLine +
                              "   @HTTPS_PORT INTEGER, " + Environment.NewLine +
                              "   @WEBSERVICE_PORT INTEGER, " + Environment.NewLine +
                              "   @ENABLE_WS_UPLOAD SMALLINT " + Environment.NewLine +
                              " AS " + Environment.NewLine +
                              " BEGIN   " + Environment.NewLine +
                              " UPDATE SETTINGS_TABLE  SET CLIENT_PORT=@CLIENT_PORT,CONSOLE_PORT=@CONSOLE_PORT,UPLOAD_PORT= @UPLOAD_PORT, HTTPS_PORT=@HTTPS_PORT , WEBSERVICE_PORT=@WEBSERVICE_PORT, ENABLE_WS_UPLOAD=@ENABLE_WS_UPLOAD;   " + Environment.NewLine +
                              " END; " ;
            // Like the SETTINGS_PORTS_GET text, this must run as its own batch and after the
            // column exists; neither altered procedure calls the other, so these two can run in
            // either order.
            return strQuery;
        }
    }
}
