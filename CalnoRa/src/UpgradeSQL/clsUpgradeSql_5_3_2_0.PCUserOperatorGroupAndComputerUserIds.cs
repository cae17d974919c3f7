/*
 * Builds the text of three T-SQL ALTER PROCEDURE scripts and returns each one as a string. None of
 * the methods opens a connection or runs anything, and they share no state, so they can be called
 * in any order. Each script replaces the body of a stored procedure that must already exist. ALTER
 * PROCEDURE has to be the first statement of its batch, so the caller has to send each returned
 * string as a batch of its own. Two of the procedures list users of computers or computers of
 * users, filtered by feature flags and licence mode, under the shared column names PCUSER_ID,
 * PCUSER_NAME and LOGIN_STATUS. The third resolves a COMPUTER_USER_ID for one id pair.
 */
using System;
using System.Windows.Forms;

namespace CalnoRa.UpgradeSQL
{
    partial class clsUpgradeSql_5_3_2_0
    {
        public string ALTER_PCUSER_GET_OPERATOR_GROUP_ID()
        {
            // Licence mode is read from the REGISTRATION_TABLE row with SOLUTION=2. If no row
            // matches, @MODE_OF_LICENCE stays NULL; NULL=0 is not true, so the terminal server
            // branch runs, and that branch also requires USER_FEATURES.EBR=1. Group 1 in PC mode
            // and group 2 in user mode take one flat query over every group linked to the
            // operator, and DISTINCT collapses the repeats from the joins. Any other group is
            // expanded by INSERT ... EXECUTE GET_CHILDREN into @ttl, whose result set must fit the
            // two integer columns. The cursor then runs one SELECT per row, matching the child
            // group against the computer's group in PC mode and against the user's group in user
            // mode.
            string sQuery = " ALTER PROCEDURE [dbo].[PCUSER_GET_OPERATOR_GROUP_ID] " + Environment.NewLine +
                 " @GROUP_ID SMALLINT, " + Environment.NewLine +
                 " @OPERATOR_ID INTEGER, " + Environment.NewLine +
                 " @MODE SMALLINT " + Environment.NewLine +
                 " AS " + Environment.NewLine +
                 " DECLARE  @MODE_OF_LICENCE SMALLINT; " + Environment.NewLine +
                 " DECLARE  @GROUP_COUNT INTEGER; " + Environment.NewLine +
                 " DECLARE  @GROUP_ID_IP INTEGER; " + Environment.NewLine +
                 " DECLARE  @GROUP_COUNT_IP INTEGER; " + Environment.NewLine +
                 " declare @ttl table (GROUP_ID_IP INTEGER, GROUP_COUNT_IP INTEGER); " + Environment.NewLine +
                 " BEGIN " + Environment.NewLine +
                 " SELECT @GROUP_COUNT=COUNT(GROUP_ID) FROM OPERATOR_GROUP_TABLE WHERE OPERATOR_ID=@OPERATOR_ID AND GROUP_ID=@GROUP_ID; " + Environment.NewLine +
                 " IF(@GROUP_COUNT>0) " + Environment.NewLine +
                 " \tBEGIN " + Environment.NewLine +
                 " \t\tIF(@MODE=0) " + Environment.NewLine +
                 " \t\t\t/*PC MODE*/ " + Environment.NewLine +
                 " \t\t\tBEGIN " + Environment.NewLine +
                 " \t\t\t\tSELECT @MODE_OF_LICENCE=MODE_OF_LICENCE FROM REGISTRATION_TABLE WHERE SOLUTION=2; " + Environment.NewLine +
                 " \t\t\t\t\tIF(@MODE_OF_LICENCE=0) " + Environment.NewLine +
                 " \t\t\t\t\t\tBEGIN " + Environment.NewLine +
                 " \t\t\t\t\t\t/*COMPUTER*/ " + Environment.NewLine +
                 " \t\t\t\t\t\tIF(@GROUP_ID=1) " + Environment.NewLine +
                 " \t\t\t\t\t\t\tBEGIN " + Environment.NewLine +
                 " \t\t\t\t\t\t\t\tSELECT DISTINCT UT.USER_ID AS PCUSER_ID,UT.USER_NAME AS PCUSER_NAME, UT.LOGIN_COUNT AS [LOGIN_STATUS]   " + Environment.NewLine +
                 " \t\t\t\t\t\t\t\tFROM USER_TABLE UT,COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF,COMPUTER_TABLE CT,OPERATOR_GROUP_TABLE OT " + Environment.NewLine +
                 " \t\t\t\t\t\t\t\tWHERE CUT.USER_ID=UT.USER_ID AND CUT.COMPUTER_ID=CF.COMPUTER_ID AND CF.EBR=1 AND CT.COMPUTER_ID=CUT.COMPUTER_ID  " + Environment.NewLine +
                 " \t\t\t\t\t\t\t\t\tAND (CT.GROUP_ID= OT.GROUP_ID AND OT.OPERATOR_ID=@OPERATOR_ID) " + Environment.NewLine +
                 " \t\t\t\t\t\t\t\t/*AND UT.GROUP_ID IN(SELECT GROUP_ID FROM OPERATOR_GROUP_TABLE WHERE OPERATOR_ID=:OPERATOR_ID)*/\t\t\t\t\t\t\t " + Environment.NewLine +
                 " \t\t\t\t\t\t\tEND " + Environment.NewLine +
                 " \t\t\t\t\t\tELSE " + Environment.NewLine +
                 " \t\t\t\t\t\t\tBEGIN " + Environment.NewLine +
                 " \t\t\t\t\t\t\t\tINSERT INTO @TTL EXECUTE GET_CHILDREN @GROUP_ID; " + Environment.NewLine +
                 " \t\t\t\t\t\t\t\tDECLARE CURSOR1 CURSOR FOR SELECT GROUP_ID_IP FROM @TTL " + Environment.NewLine +
                 " \t\t\t\t\t\t\t\tOPEN CURSOR1 " + Environment.NewLine +
                 " \t\t\t\t\t\t\t\tFETCH NEXT FROM CURSOR1 INTO @GROUP_ID_IP " + Environment.NewLine +
                 " \t\t\t\t\t\t\t\tWHILE(@@FETCH_STATUS<>-1) " + Environment.NewLine +
                 " \t\t\t\t\t\t\t\tBEGIN " + Environment.NewLine +
                 " \t\t\t\t\t\t\t\t\tSELECT DISTINCT UT.USER_ID AS PCUSER_ID,UT.USER_NAME AS PCUSER_NAME, UT.LOGIN_COUNT AS [LOGIN_STATUS]  " + Environment.NewLine +
                 " \t\t\t\t\t\t\t\t\tFROM COMPUTER_TABLE CT, COMPUTER_USER_TABLE CUT, USER_TABLE UT, COMPUTER_FEATURES CF,OPERATOR_GROUP_TABLE OT " + Environment.NewLine +
                 " \t\t\t\t\t\t\t\t\tWHERE CT.GROUP_ID IN (@GROUP_ID_IP) AND (OT.GROUP_ID= CT.GROUP_ID OR OT.GROUP_ID= UT.GROUP_ID)  " + Environment.NewLine +
                 " \t\t\t\t\t\t\t\t\t\tAND OT.GROUP_ID=@GROUP_ID_IP AND CT.COMPUTER_ID = CUT.COMPUTER_ID AND CUT.USER_ID=UT.USER_ID  " + Environment.NewLine +
                 " \t\t\t\t\t\t\t\t\t\tAND CUT.COMPUTER_ID=CF.COMPUTER_ID AND CF.EBR=1\tAND (CT.GROUP_ID= OT.GROUP_ID  AND OT.OPERATOR_ID=@OPERATOR_ID) " + Environment.NewLine +
                 " \t\t\t\t\t\t\t\t\t\t/*AND UT.GROUP_ID IN(SELECT GROUP_ID FROM OPERATOR_GROUP_TABLE WHERE OPERATOR_ID=:OPERATOR_ID)*/\t\t\t\t\t\t " + Environment.NewLine +
                 " \t\t\t\t\t\t\t\tFETCH NEXT FROM CURSOR1 INTO @GROUP_ID_IP " + Environment.NewLine +
                 " \t\t\t\t\t\t\t\tEND " + Environment.NewLine +
                 " \t\t\t\t\t\t\t\tCLOSE CURSOR1 " + Environment.NewLine +
                 " \t\t\t\t\t\t\t\tDEALLOCATE CURSOR1 " + Environment.NewLine +
                 " \t\t\t\t\t\t\tEND " + Environment.NewLine +
                 " \t\t\t\t\t\tEND " + Environment.NewLine +
                 " \t\t\t\t\tELSE " + Environment.NewLine +
                 " \t\t\t\t\t\tBEGIN " + Environment.NewLine +
                 " \t\t\t\t\t\t\t/*TERMINAL SERVER*/ " + Environment.NewLine +
                 " \t\t\t\t\t\t\tIF(@GROUP_ID=1) " + Environment.NewLine +
                 " \t\t\t\t\t\t\t\tBEGIN " + Environment.NewLine +
                 " \t\t\t\t\t\t\t\t\tSELECT DISTINCT UT.USER_ID AS PCUSER_ID,UT.USER_NAME AS PCUSER_NAME , UT.LOGIN_COUNT AS [LOGIN_STATUS]  " + Environment.NewLine +
                 " \t\t\t\t\t\t\t\t\tFROM USER_TABLE UT,COMPUTER_USER_TABLE CUT, COMPUTER_FEATURES CF,USER_FEATURES UF,COMPUTER_TABLE CT,OPERATOR_GROUP_TABLE OT " + Environment.NewLine +
                 " \t\t\t\t\t\t\t\t\tWHERE CUT.USER_ID=UT.USER_ID AND CUT.COMPUTER_ID=CF.COMPUTER_ID AND CF.EBR=1 AND UF.USER_ID=CUT.USER_ID  " + Environment.NewLine +
                 " \t\t\t\t\t\t\t\t\t\tAND UT.USER_ID= UF.USER_ID AND UF.EBR=1 AND CT.COMPUTER_ID=CUT.COMPUTER_ID AND (CT.GROUP_ID= OT.GROUP_ID " + Environment.NewLine +
                 " \t\t\t\t\t\t\t\t\t\tAND OT.OPERATOR_ID=@OPERATOR_ID) " + Environment.NewLine +
                 " \t\t\t\t\t\t\t\tEND " + Environment.NewLine +
                 " \t\t\t\t\t\t\tELSE " + Environment.NewLine +
                 " \t\t\t\t\t\t\t\tBEGIN " + Environment.NewLine +
                 " \t\t\t\t\t\t\t\t\tINSERT INTO @TTL EXECUTE GET_CHILDREN @GROUP_ID; " + Environment.NewLine +
                 " \t\t\t\t\t\t\t\t\tDECLARE CURSOR1 CURSOR FOR SELECT GROUP_ID_IP FROM @TTL " + Environment.NewLine +
                 " \t\t\t\t\t\t\t\t\tOPEN CURSOR1 " + Environment.NewLine +
                 " \t\t\t\t\t\t\t\t\tFETCH NEXT FROM CURSOR1 INTO @GROUP_ID_IP " + Environment.NewLine +
                 " \t\t\t\t\t\t\t\t\tWHILE(@@FETCH_STATUS<>-1) " + Environment.NewLine +
                 " \t\t\t\t\t\t\t\t\tBEGIN " + Environment.NewLine +
                 " \t\t\t\t\t\t\t\t\t\tSELECT DISTINCT UT.USER_ID AS PCUSER_ID,UT.USER_NAME AS PCUSER_NAME , UT.LOGIN_COUNT AS [LOGIN_STATUS]   " + Environment.NewLine +
                 " \t\t\t\t\t\t\t\t\t\tFROM COMPUTER_TABLE CT, COMPUTER_USER_TABLE CUT, USER_TABLE UT,COMPUTER_FEATURES CF,  " + Environment.NewLine +
                 " \t\t\t\t\t\t\t\t\t\t\t\tUSER_FEATURES UF,OPERATOR_GROUP_TABLE OT " + Environment.NewLine +
                 " \t\t\t\t\t\t\t\t\t\tWHERE CT.GROUP_ID IN (@GROUP_ID_IP) AND (OT.GROUP_ID= CT.GROUP_ID OR OT.GROUP_ID= UT.GROUP_ID)  " + Environment.NewLine +
                 " \t\t\t\t\t\t\t\t\t\t\tAND OT.GROUP_ID=@GROUP_ID_IP AND CT.COMPUTER_ID = CUT.COMPUTER_ID AND CUT.USER_ID=UT.USER_ID  " + Environment.NewLine +
                 " \t\t\t\t\t\t\t\t\t\t\tAND CUT.COMPUTER_ID=CF.COMPUTER_ID AND CF.EBR=1 AND UF.USER_ID=CUT.USER_ID  " + Environment.NewLine +
                 " \t\t\t\t\t\t\t\t\t\t\tAND UT.USER_ID= UF.USER_ID AND UF.EBR=1 AND (CT.GROUP_ID= OT.GROUP_ID AND OT.OPERATOR_ID=@OPERATOR_ID) " + Environment.NewLine +
                 " \t\t\t\t\t\t\t\t\t\tFETCH NEXT FROM CURSOR1 INTO @GROUP_ID_IP " + Environment.NewLine +
                 " \t\t\t\t\t\t\t\t\tEND " + Environment.NewLine +
                 " \t\t\t\t\t\t\t\t\tCLOSE CURSOR1 " + Environment.NewLine +
                 " \t\t\t\t\t\t\t\t\tDEALLOCATE CURSOR1 " + Environment.NewLine +
                 " \t\t\t\t\t\t\t\tEND " + Environment.NewLine +
                 " \t\t\t\t\t\tEND " + Environment.NewLine +
                 " \t\t\tEND " + Environment.NewLine +
                 " \t\tELSE " + Environment.NewLine +
                 " \t\t\t/*USER MODE*/ " + Environment.NewLine +
                 " \t\t\tBEGIN " + Environment.NewLine +
                 " \t\t\t\tSELECT @MODE_OF_LICENCE=MODE_OF_LICENCE FROM REGISTRATION_TABLE WHERE SOLUTION=2 ; " + Environment.NewLine +
                 " \t\t\t\tIF(@MODE_OF_LICENCE=0) " + Environment.NewLine +
                 " \t\t\t\t\tBEGIN " + Environment.NewLine +
                 " \t\t\t\t\t/*COMPUTER*/ " + Environment.NewLine +
                 " \t\t\t\t\tIF(@GROUP_ID=2) " + Environment.NewLine +
                 " \t\t\t\t\t\tBEGIN " + Environment.NewLine +
                 " \t\t\t\t\t\t\tSELECT DISTINCT CT.COMPUTER_ID AS PCUSER_ID, CT.COMPUTER_NAME AS PCUSER_NAME, CT.CONNECTION_STATUS  AS [LOGIN_STATUS]  " + Environment.NewLine +
                 " \t\t\t\t\t\t\tFROM COMPUTER_TABLE CT,COMPUTER_FEATURES CF,COMPUTER_USER_TABLE CUT, USER_TABLE UT,OPERATOR_GROUP_TABLE OT " + Environment.NewLine +
                 " \t\t\t\t\t\t\tWHERE CT.COMPUTER_ID=CF.COMPUTER_ID AND CF.EBR=1 AND CUT.COMPUTER_ID= CT.COMPUTER_ID AND CUT.USER_ID=UT.USER_ID " + Environment.NewLine +
                 " \t\t\t\t\t\t\t\tAND (UT.GROUP_ID= OT.GROUP_ID AND OT.OPERATOR_ID=@OPERATOR_ID)  " + Environment.NewLine +
                 " \t\t\t\t\t\t\t/*  AND CT.GROUP_ID IN(SELECT GROUP_ID FROM OPERATOR_GROUP_TABLE WHERE OPERATOR_ID=:OPERATOR_ID)*/ " + Environment.NewLine +
                 " \t\t\t\t\t\tEND " + Environment.NewLine +
                 " \t\t\t\t\tELSE " + Environment.NewLine +
                 " \t\t\t\t\t\tBEGIN " + Environment.NewLine +
                 " \t\t\t\t\t\t\tINSERT INTO @TTL EXECUTE GET_CHILDREN @GROUP_ID; " + Environment.NewLine +
                 " \t\t\t\t\t\t\tDECLARE CURSOR1 CURSOR FOR SELECT GROUP_ID_IP FROM @TTL " + Environment.NewLine +
                 " \t\t\t\t\t\t\tOPEN CURSOR1 " + Environment.NewLine +
                 " \t\t\t\t\t\t\tFETCH NEXT FROM CURSOR1 INTO @GROUP_ID_IP " + Environment.NewLine +
                 " \t\t\t\t\t\t\tWHILE(@@FETCH_STATUS<>-1) " + Environment.NewLine +
                 " \t\t\t\t\t\t\t\tBEGIN " + Environment.NewLine +
                 " \t\t\t\t\t\t\t\t\tSELECT DISTINCT CT.COMPUTER_ID AS PCUSER_ID,CT.COMPUTER_NAME AS PCUSER_NAME, CT.CONNECTION_STATUS  AS [LOGIN_STATUS]  " + Environment.NewLine +
                 " \t\t\t\t\t\t\t\t\tFROM COMPUTER_TABLE CT, COMPUTER_USER_TABLE CUT, USER_TABLE UT,COMPUTER_FEATURES CF,OPERATOR_GROUP_TABLE OT " + Environment.NewLine +
                 " \t\t\t\t\t\t\t\t\tWHERE UT.GROUP_ID IN (@GROUP_ID_IP) AND (OT.GROUP_ID= CT.GROUP_ID OR OT.GROUP_ID= UT.GROUP_ID) " + Environment.NewLine +
                 " \t\t\t\t\t\t\t\t\tAND OT.GROUP_ID=@GROUP_ID_IP AND UT.USER_ID = CUT.USER_ID AND CUT.COMPUTER_ID=CT.COMPUTER_ID  " + Environment.NewLine +
                 " \t\t\t\t\t\t\t\t\tAND CT.COMPUTER_ID=CF.COMPUTER_ID AND CF.COMPUTER_ID= CUT.COMPUTER_ID AND CF.EBR=1  " + Environment.NewLine +
                 " \t\t\t\t\t\t\t\t\tAND (UT.GROUP_ID= OT.GROUP_ID AND OT.OPERATOR_ID=@OPERATOR_ID) " + Environment.NewLine +
                 " \t\t\t\t\t\t\t\t\t/*AND CT.GROUP_ID IN(SELECT GROUP_ID FROM OPERATOR_GROUP_TABLE WHERE OPERATOR_ID=:OPERATOR_ID)*/\t\t\t\t\t\t\t\t\t " + Environment.NewLine +
                 " \t\t\t\t\t\t\t\tFETCH NEXT FROM CURSOR1 INTO @GROUP_ID_IP " + Environment.NewLine +
                 " \t\t\t\t\t\t\t\tEND " + Environment.NewLine +
                 " \t\t\t\t\t\t\tCLOSE CURSOR1 " + Environment.NewLine +
                 " \t\t\t\t\t\t\tDEALLOCATE CURSOR1 " + Environment.NewLine +
                 " \t\t\t\t\t\tEND " + Environment.NewLine +
                 " \t\t\t\t\tEND " + Environment.NewLine +
                 " \t\t\t\tELSE " + Environment.NewLine +
                 " \t\t\t\t\tBEGIN " + Environment.NewLine +
                 " \t\t\t\t\t/*TERMINAL SERVER*/ " + Environment.NewLine +
                 " \t\t\t\t\tIF(@GROUP_ID=2) " + Environment.NewLine +
                 " \t\t\t\t\t\tBEGIN " + Environment.NewLine +
                 " \t\t\t\t\t\t\tSELECT DISTINCT CT.COMPUTER_ID AS PCUSER_ID, CT.COMPUTER_NAME AS PCUSER_NAME, CT.CONNECTION_STATUS  AS [LOGIN_STATUS]  " + Environment.NewLine +
                 " \t\t\t\t\t\t\tFROM COMPUTER_TABLE CT,COMPUTER_FEATURES CF,USER_FEATURES UF, COMPUTER_USER_TABLE CUT,USER_TABLE UT,OPERATOR_GROUP_TABLE OT  " + Environment.NewLine +
                 " \t\t\t\t\t\t\tWHERE CT.COMPUTER_ID=CF.COMPUTER_ID AND CUT.USER_ID=UT.USER_ID AND CUT.COMPUTER_ID=CT.COMPUTER_ID  " + Environment.NewLine +
                 " \t\t\t\t\t\t\t\t AND CUT.USER_ID= UF.USER_ID AND CUT.COMPUTER_ID=CF.COMPUTER_ID AND UF.EBR=1 AND CF.EBR=1  " + Environment.NewLine +
                 " \t\t\t\t\t\t\t\t AND (UT.GROUP_ID= OT.GROUP_ID AND OT.OPERATOR_ID=@OPERATOR_ID) " + Environment.NewLine +
                 " \t\t\t\t\t\t\t\t/*AND CT.GROUP_ID IN(SELECT GROUP_ID FROM OPERATOR_GROUP_TABLE WHERE OPERATOR_ID=:OPERATOR_ID)*/ " + Environment.NewLine +
                 " \t\t\t\t\t\tEND " + Environment.NewLine +
                 " \t\t\t\t\tELSE " + Environment.NewLine +
                 " \t\t\t\t\t\tBEGIN " + Environment.NewLine +
                 "  " + Environment.NewLine +
                 " \t\t\t\t\t\t\tINSERT INTO @TTL EXECUTE GET_CHILDREN @GROUP_ID; " + Environment.NewLine +
                 " \t\t\t\t\t\t\tDECLARE CURSOR1 CURSOR FOR SELECT GROUP_ID_IP FROM @TTL " + Environment.NewLine +
                 " \t\t\t\t\t\t\tOPEN CURSOR1 " + Environment.NewLine +
                 " \t\t\t\t\t\t\tFETCH NEXT FROM CURSOR1 INTO @GROUP_ID_IP " + Environment.NewLine +
                 " \t\t\t\t\t\t\tWHILE(@@FETCH_STATUS<>-1) " + Environment.NewLine +
                 " \t\t\t\t\t\t\t\tBEGIN " + Environment.NewLine +
                 " \t\t\t\t\t\t\t\t\tSELECT DISTINCT CT.COMPUTER_ID AS PCUSER_ID,CT.COMPUTER_NAME AS PCUSER_NAME, CT.CONNECTION_STATUS  AS [LOGIN_STATUS]  " + Environment.NewLine +
                 " \t\t\t\t\t\t\t\t\tFROM COMPUTER_TABLE CT, COMPUTER_USER_TABLE CUT, USER_TABLE UT,COMPUTER_FEATURES CF,USER_FEATURES UF,OPERATOR_GROUP_TABLE OT  " + Environment.NewLine +
                 " \t\t\t\t\t\t\t\t\tWHERE UT.GROUP_ID IN (@GROUP_ID_IP) AND (OT.GROUP_ID= CT.GROUP_ID OR OT.GROUP_ID= UT.GROUP_ID)  " + Environment.NewLine +
                 " \t\t\t\t\t\t\t\t\t\tAND OT.GROUP_ID=@GROUP_ID_IP AND UT.USER_ID = CUT.USER_ID AND CUT.COMPUTER_ID=CT.COMPUTER_ID  " + Environment.NewLine +
                 " \t\t\t\t\t\t\t\t\t\tAND CT.COMPUTER_ID=CF.COMPUTER_ID AND CF.COMPUTER_ID= CUT.COMPUTER_ID AND CF.EBR=1 AND UF.USER_ID=CUT.USER_ID AND UF.EBR=1  " + Environment.NewLine +
                 " \t\t\t\t\t\t\t\t\t\tAND (UT.GROUP_ID= OT.GROUP_ID AND OT.OPERATOR_ID=@OPERATOR_ID) " + Environment.NewLine +
                 "  " + Environment.NewLine +
                 " \t\t\t\t\t\t\t\tFETCH NEXT FROM CURSOR1 INTO @GROUP_ID_IP " + Environment.NewLine +
                 " \t\t\t\t\t\t\t\tEND " + Environment.NewLine +
                 " \t\t\t\t\t\t\tCLOSE CURSOR1 " + Environment.NewLine +
                 " \t\t\t\t\t\t\tDEALLOCATE CURSOR1 " + Environment.NewLine +
                 "  " + Environment.NewLine +
                 " \t\t\t\t\t\tEND " + Environment.NewLine +
                 " \t\t\t\t\tEND " + Environment.NewLine +
                 " \t\t\tEND " + Environment.NewLine +
                 " \tEND " + Environment.NewLine +
                 " END; ";
            // Example of the cursor path: @GROUP_ID 5, @OPERATOR_ID 7, @MODE 0 and licence mode 0,
            // with a row (7,5) present so the count check passes. If GET_CHILDREN 5 yields groups
            // 8 and 9, two result sets come back. The first holds users on EBR-enabled computers
            // in group 8, kept only if operator 7 is linked to group 8; the second does the same
            // for group 9. An empty @ttl yields no result set. The loop stops once a fetch runs
            // past the last row. CLOSE and DEALLOCATE then free the name CURSOR1, so the next call
            // can declare it again.
            return sQuery;

        }

        public string ALTER_PCUSER_GET_COMPUTERUSERID_BR()
        {
            // The two id parameters are INTEGER (MODE stays SMALLINT), so ids above 32767 can be
            // passed in. A pair with no row in COMPUTER_USER_TABLE gives an empty result set rather
            // than an error.
            // If the table holds the same pair more than once, every matching COMPUTER_USER_ID is
            // returned, because there is no DISTINCT or TOP.
            string sQuery = " ALTER PROCEDURE [dbo].[PCUSER_GET_COMPUTERUSERID_BR] " + Environment.NewLine +
                            " @OBJECT_ID INTEGER, " + Environment.NewLine +
                            " @COMPUSERID INTEGER, " + Environment.NewLine +
                            " @MODE SMALLINT " + Environment.NewLine +
                            "  " + Environment.NewLine +
                            " AS " + Environment.NewLine +
                            " BEGIN " + Environment.NewLine +
                            " IF(@MODE=0) " + Environment.NewLine +
                            " /*PC MODE*/ " + Environment.NewLine +
                            " BEGIN " + Environment.NewLine +
                            "   SELECT COMPUTER_USER_ID FROM COMPUTER_USER_TABLE WHERE COMPUTER_ID=@OBJECT_ID  AND USER_ID= @COMPUSERID " + Environment.NewLine +
                            " END " + Environment.NewLine +
                            " ELSE IF(@MODE=1) " + Environment.NewLine +
                            " /*USER MODE*/ " + Environment.NewLine +
                            " BEGIN " + Environment.NewLine +
                            "   SELECT COMPUTER_USER_ID FROM COMPUTER_USER_TABLE WHERE USER_ID=@OBJECT_ID AND COMPUTER_ID= @COMPUSERID " + Environment.NewLine +
                            "  " + Environment.NewLine +
                            " END " + Environment.NewLine +
                            " END; ";

            // Unlike the other two scripts, this procedure reads no licence mode or feature flags,
            // so its result depends only on COMPUTER_USER_TABLE. Example: @MODE 0, @OBJECT_ID 12
            // and @COMPUSERID 40 select rows with COMPUTER_ID 12 and USER_ID 40. @MODE 1 with the
            // same arguments selects USER_ID 12 and COMPUTER_ID 40. A @MODE of 2 or any other
            // value matches neither IF, so the procedure returns no result set at all.
            return sQuery;
        }

        public string ALTER_PCUSER_GET_ID_AP()
        {
            // @OBJECT_ID is SMALLINT here, so only ids from -32768 to 32767 can be passed, unlike
            // the INTEGER ids of PCUSER_GET_COMPUTERUSERID_BR. In the computer licence branch only
            // COMPUTER_FEATURES.EAP=1 is needed. Any other licence value takes the terminal server
            // branch, as does a missing registration row, which leaves the variable NULL. That
            // branch also joins USER_FEATURES and keeps only users with EAP=1. DISTINCT collapses
            // repeated COMPUTER_USER_TABLE pairs into one row each.
            string sQuery = " ALTER PROCEDURE [dbo].[PCUSER_GET_ID_AP] " + Environment.NewLine +
                           " \t@OBJECT_ID SMALLINT,@MODE SMALLINT " + Environment.NewLine +
                           " AS " + Environment.NewLine +
                           " DECLARE  @MODE_OF_LICENCE SMALLINT; " + Environment.NewLine +
                           " BEGIN " + Environment.NewLine +
                           " \tIF(@MODE=0) " + Environment.NewLine +
                           " \t/*PC MODE*/ " + Environment.NewLine +
                           " \t\tBEGIN " + Environment.NewLine +
                           " \t\t\tSELECT @MODE_OF_LICENCE=MODE_OF_LICENCE FROM REGISTRATION_TABLE WHERE SOLUTION=0; " + Environment.NewLine +
                           " \t\t\tIF(@MODE_OF_LICENCE=0) " + Environment.NewLine +
                           " \t\t\t\tBEGIN " + Environment.NewLine +
                           " \t\t\t\t/*COMPUTER*/ " + Environment.NewLine +
                           " \t\t\t\t\tSELECT DISTINCT CUT.USER_ID as [PCUSER_ID],UT.USER_NAME as [PCUSER_NAME], UT.LOGIN_COUNT AS [LOGIN_STATUS]   " + Environment.NewLine +
                           " \t\t\t\t\tFROM COMPUTER_USER_TABLE CUT, USER_TABLE UT,COMPUTER_FEATURES CF " + Environment.NewLine +
                           " \t\t\t\t\tWHERE CUT.COMPUTER_ID = @OBJECT_ID AND CF.COMPUTER_ID=CUT.COMPUTER_ID AND CF.EAP=1 AND CUT.USER_ID=UT.USER_ID " + Environment.NewLine +
                           " \t\t\t\tEND " + Environment.NewLine +
                           " \t\t\tELSE " + Environment.NewLine +
                           " \t\t\t\tBEGIN " + Environment.NewLine +
                           " \t\t\t\t\t/*TERMIANL SERVER*/ " + Environment.NewLine +
                           " \t\t\t\t\tSELECT DISTINCT CUT.USER_ID as [PCUSER_ID],UT.USER_NAME as [PCUSER_NAME], UT.LOGIN_COUNT AS [LOGIN_STATUS]   " + Environment.NewLine +
                           " \t\t\t\t\tFROM COMPUTER_USER_TABLE CUT, USER_TABLE UT,COMPUTER_FEATURES CF,USER_FEATURES UF " + Environment.NewLine +
                           " \t\t\t\t\tWHERE  CUT.COMPUTER_ID = @OBJECT_ID AND CF.COMPUTER_ID=CUT.COMPUTER_ID AND CF.EAP=1 AND UF.USER_ID=CUT.USER_ID  " + Environment.NewLine +
                           " \t\t\t\t\tAND UF.EAP=1 AND CUT.USER_ID=UT.USER_ID " + Environment.NewLine +
                           " \t\t\t\tEND " + Environment.NewLine +
                           " \t\tEND " + Environment.NewLine +
                           " \tELSE " + Environment.NewLine +
                           " \t\tBEGIN " + Environment.NewLine +
                           " \t\t\t/*USER MODE*/ " + Environment.NewLine +
                           " \t\t\tSELECT @MODE_OF_LICENCE=MODE_OF_LICENCE FROM REGISTRATION_TABLE WHERE SOLUTION=0; " + Environment.NewLine +
                           " \t\t\tIF(@MODE_OF_LICENCE=0) " + Environment.NewLine +
                           " \t\t\t\tBEGIN " + Environment.NewLine +
                           " \t\t\t\t\t/*COMPUTER*/ " + Environment.NewLine +
                           " \t\t\t\t\tSELECT DISTINCT CUT.COMPUTER_ID as [PCUSER_ID],CT.COMPUTER_NAME as [PCUSER_NAME], CT.CONNECTION_STATUS AS [LOGIN_STATUS]   " + Environment.NewLine +
                           " \t\t\t\t\tFROM COMPUTER_USER_TABLE CUT, COMPUTER_TABLE CT,COMPUTER_FEATURES CF " + Environment.NewLine +
                           " \t\t\t\t\tWHERE CUT.USER_ID = @OBJECT_ID AND CF.COMPUTER_ID=CUT.COMPUTER_ID AND CF.EAP=1  " + Environment.NewLine +
                           " \t\t\t\t\t\tAND CUT.COMPUTER_ID=CT.COMPUTER_ID " + Environment.NewLine +
                           " \t\t\t\tEND " + Environment.NewLine +
                           " \t\t\tELSE " + Environment.NewLine +
                           " \t\t\t\tBEGIN " + Environment.NewLine +
                           " \t\t\t\t\t/*TERMINAL SERVER*/ " + Environment.NewLine +
                           " \t\t\t\t\tSELECT DISTINCT CUT.COMPUTER_ID as [PCUSER_ID],CT.COMPUTER_NAME as [PCUSER_NAME], CT.CONNECTION_STATUS AS [LOGIN_STATUS]   " + Environment.NewLine +
                           " \t\t\t\t\tFROM COMPUTER_USER_TABLE CUT, COMPUTER_TABLE CT,COMPUTER_FEATURES CF,USER_FEATURES UF " + Environment.NewLine +
                           " \t\t\t\t\tWHERE CUT.USER_ID = @OBJECT_ID AND CF.COMPUTER_ID=CUT.COMPUTER_ID AND CF.EAP=1 AND UF.USER_ID=CUT.USER_ID  " + Environment.NewLine +
                           " \t\t\t\t\t\tAND UF.EAP=1 AND CUT.COMPUTER_ID=CT.COMPUTER_ID  " + Environment.NewLine +
                           " \t\t\t\tEND " + Environment.NewLine +
                           " \t\tEND " + Environment.NewLine +
                           "   END; ";
            // Example: @OBJECT_ID 12, @MODE 1 and licence mode 0. Each computer linked to user 12
            // in COMPUTER_USER_TABLE whose COMPUTER_FEATURES row has EAP=1 yields one row with its
            // id, COMPUTER_NAME and CONNECTION_STATUS. A computer with EAP=0, or with no features
            // row, is dropped by the inner join. Every branch ends in a single SELECT, so each
            // call produces exactly one result set, which may be empty.
            return sQuery;
        }
    }
}
