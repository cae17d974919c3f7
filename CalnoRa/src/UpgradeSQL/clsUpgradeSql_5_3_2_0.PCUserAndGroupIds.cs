/*
 * Builds two T-SQL ALTER PROCEDURE scripts as strings and hands them back without running them, so
 * the caller decides when and against which connection they execute. Both redefined procedures
 * return rows shaped as PCUSER_ID, PCUSER_NAME and LOGIN_STATUS, and choose their query from @MODE
 * and from MODE_OF_LICENCE read out of REGISTRATION_TABLE where SOLUTION=2. The two methods share
 * no state and can be called in any order. Because the scripts use ALTER rather than CREATE, SQL
 * Server rejects them unless PCUSER_GET_ID and PCUSER_GROUP_GET_ID already exist, and the group
 * script also expects a GET_CHILDREN procedure whose result fits a two-integer table.
 */
using System;

namespace CalnoRa.UpgradeSQL
{
    partial class clsUpgradeSql_5_3_2_0
    {
        public string ALTER_PC_USER_ID()
        {
            // Each fragment begins with a space and ends with Environment.NewLine, so keywords
            // from neighbouring fragments never run together. The tabs inside the literals are
            // plain whitespace to SQL Server. @OBJECT_ID and @MODE are SMALLINT, so ids outside
            // -32768..32767 cannot be passed. If REGISTRATION_TABLE has no SOLUTION=2 row,
            // @MODE_OF_LICENCE stays NULL, IF(@MODE_OF_LICENCE=0) is false, and the stricter
            // USER_FEATURES branch runs. Worked example for @MODE 2: user 5 is linked to computers
            // 3 and 7, both with EBR=1. Calling with @OBJECT_ID=3 finds user 5 through the
            // subquery and returns computers 3 and 7, with DISTINCT collapsing repeats.
            string LineOut = " ALTER PROCEDURE [dbo].[PCUSER_GET_ID] " + Environment.NewLine +
                " @OBJECT_ID SMALLINT, " + Environment.NewLine +
                " @MODE SMALLINT " + Environment.NewLine +
                " AS " + Environment.NewLine +
                " DECLARE  @MODE_OF_LICENCE SMALLINT; " + Environment.NewLine +
                " BEGIN " + Environment.NewLine +
                " 	IF(@MODE=0) " + Environment.NewLine +
                " 		/*PC MODE*/ " + Environment.NewLine +
                " 		BEGIN " + Environment.NewLine +
                " 			SELECT @MODE_OF_LICENCE=MODE_OF_LICENCE FROM REGISTRATION_TABLE WHERE SOLUTION=2; " + Environment.NewLine +
                " 			IF(@MODE_OF_LICENCE=0) " + Environment.NewLine +
                " 				BEGIN " + Environment.NewLine +
                " 				/*COMPUTER*/ " + Environment.NewLine +
                " 					SELECT DISTINCT CUT.USER_ID as [PCUSER_ID],UT.USER_NAME as [PCUSER_NAME], UT.LOGIN_COUNT AS [LOGIN_STATUS]   " + Environment.NewLine +
                " 					FROM COMPUTER_USER_TABLE CUT, USER_TABLE UT,COMPUTER_FEATURES CF " + Environment.NewLine +
                " 					WHERE CUT.COMPUTER_ID = @OBJECT_ID AND CF.COMPUTER_ID=CUT.COMPUTER_ID  " + Environment.NewLine +
                " 					AND CF.EBR=1  AND CUT.USER_ID=UT.USER_ID " + Environment.NewLine +
                " 				END " + Environment.NewLine +
                " 			ELSE " + Environment.NewLine +
                " 				BEGIN " + Environment.NewLine +
                " 					/*TERMIANL SERVER*/ " + Environment.NewLine +
                " 					SELECT DISTINCT CUT.USER_ID as [PCUSER_ID],UT.USER_NAME as [PCUSER_NAME], UT.LOGIN_COUNT AS [LOGIN_STATUS]  " + Environment.NewLine +
                " 					FROM COMPUTER_USER_TABLE CUT, USER_TABLE UT,COMPUTER_FEATURES CF,USER_FEATURES UF  " + Environment.NewLine +
                " 					WHERE CUT.COMPUTER_ID = @OBJECT_ID AND CF.COMPUTER_ID=CUT.COMPUTER_ID  " + Environment.NewLine +
                " 					AND CF.EBR=1 AND UF.USER_ID=CUT.USER_ID AND UF.EBR=1 AND CUT.USER_ID=UT.USER_ID " + Environment.NewLine +
                " 				END " + Environment.NewLine +
                " 		END " + Environment.NewLine +
                " 	ELSE IF(@MODE=1) " + Environment.NewLine +
                " 		BEGIN " + Environment.NewLine +
                " 			/*USER MODE*/ " + Environment.NewLine +
                " 			SELECT @MODE_OF_LICENCE=MODE_OF_LICENCE FROM REGISTRATION_TABLE WHERE SOLUTION=2; " + Environment.NewLine +
                " 			IF(@MODE_OF_LICENCE=0) " + Environment.NewLine +
                " 				BEGIN " + Environment.NewLine +
                " 					/*COMPUTER*/ " + Environment.NewLine +
                " 					SELECT DISTINCT CUT.COMPUTER_ID as [PCUSER_ID],CT.COMPUTER_NAME as [PCUSER_NAME], CT.CONNECTION_STATUS AS [LOGIN_STATUS]   " + Environment.NewLine +
                " 					FROM COMPUTER_USER_TABLE CUT, COMPUTER_TABLE CT,COMPUTER_FEATURES CF " + Environment.NewLine +
                " 					WHERE CUT.USER_ID IN (SELECT  USER_ID FROM COMPUTER_USER_TABLE WHERE USER_ID=@OBJECT_ID) " + Environment.NewLine +
                " 						AND CF.COMPUTER_ID=CUT.COMPUTER_ID AND CF.EBR=1 AND CUT.COMPUTER_ID=CT.COMPUTER_ID " + Environment.NewLine +
                " 				END " + Environment.NewLine +
                " 			ELSE " + Environment.NewLine +
                " 				BEGIN " + Environment.NewLine +
                " 					/*TERMINAL SERVER*/ " + Environment.NewLine +
                " 					SELECT DISTINCT CUT.COMPUTER_ID as [PCUSER_ID],CT.COMPUTER_NAME as [PCUSER_NAME], CT.CONNECTION_STATUS AS [LOGIN_STATUS]   " + Environment.NewLine +
                " 					FROM COMPUTER_USER_TABLE CUT, COMPUTER_TABLE CT,COMPUTER_FEATURES CF,USER_FEATURES UF " + Environment.NewLine +
                " 					WHERE CUT.USER_ID IN (SELECT  USER_ID FROM COMPUTER_USER_TABLE WHERE USER_ID=@OBJECT_ID) " + Environment.NewLine +
                " 					AND CF.COMPUTER_ID=CUT.COMPUTER_ID AND CF.EBR=1 AND UF.USER_ID=CUT.USER_ID  " + Environment.NewLine +
                " 					AND UF.EBR=1 AND CUT.COMPUTER_ID=CT.COMPUTER_ID " + Environment.NewLine +
                " 				END " + Environment.NewLine +
                " 		END " + Environment.NewLine +
                " 	ELSE IF(@MODE=2) " + Environment.NewLine +
                " 		BEGIN " + Environment.NewLine +
                " 			/*USER MODE*/ " + Environment.NewLine +
                " 			SELECT @MODE_OF_LICENCE=MODE_OF_LICENCE FROM REGISTRATION_TABLE WHERE SOLUTION=2; " + Environment.NewLine +
                " 			IF(@MODE_OF_LICENCE=0) " + Environment.NewLine +
                " 				BEGIN " + Environment.NewLine +
                " 					/*COMPUTER*/ " + Environment.NewLine +
                " 					SELECT DISTINCT CUT.COMPUTER_ID as [PCUSER_ID],CT.COMPUTER_NAME as [PCUSER_NAME], CT.CONNECTION_STATUS AS [LOGIN_STATUS]   " + Environment.NewLine +
                " 					FROM COMPUTER_USER_TABLE CUT, COMPUTER_TABLE CT,COMPUTER_FEATURES CF " + Environment.NewLine +
                " 					WHERE CUT.USER_ID IN (SELECT  USER_ID FROM COMPUTER_USER_TABLE WHERE COMPUTER_ID=@OBJECT_ID) " + Environment.NewLine +
                " 					AND CF.COMPUTER_ID=CUT.COMPUTER_ID AND CF.EBR=1 AND CUT.COMPUTER_ID=CT.COMPUTER_ID " + Environment.NewLine +
                " 				END " + Environment.NewLine +
                " 			ELSE " + Environment.NewLine +
                " 				BEGIN " + Environment.NewLine +
                " 					/*TERMINAL SERVER*/ " + Environment.NewLine +
                " 					SELECT DISTINCT CUT.COMPUTER_ID as [PCUSER_ID],CT.COMPUTER_NAME as [PCUSER_NAME], CT.CONNECTION_STATUS AS [LOGIN_STATUS]   " + Environment.NewLine +
                " 					FROM COMPUTER_USER_TABLE CUT, COMPUTER_TABLE CT,COMPUTER_FEATURES CF,USER_FEATURES UF " + Environment.NewLine +
                " 					WHERE CUT.USER_ID IN (SELECT  USER_ID FROM COMPUTER_USER_TABLE WHERE COMPUTER_ID=@OBJECT_ID) " + Environment.NewLine +
                " 						AND CF.COMPUTER_ID=CUT.COMPUTER_ID AND CF.EBR=1 AND UF.USER_ID=CUT.USER_ID AND UF.EBR=1 " + Environment.NewLine +
                " 						AND CUT.COMPUTER_ID=CT.COMPUTER_ID " + Environment.NewLine +
                " 				END " + Environment.NewLine +
                " 		END " + Environment.NewLine +
                " END; ";
            // The text is rebuilt identically on every call; nothing is cached or sent to the
            // database here.
            return LineOut;
        }

        public string ALTER_PCUSER_GROUP_GET_ID()
        {
            string LineOut = @" ALTER PROCEDURE [dbo].[PCUSER_GROUP_GET_ID] " + Environment.NewLine +
                    " @GROUP_ID SMALLINT, " + Environment.NewLine +
                    " @MODE SMALLINT " + Environment.NewLine +
                    "  " + Environment.NewLine +
                    " AS " + Environment.NewLine +
                    " DECLARE  @MODE_OF_LICENCE SMALLINT; " + Environment.NewLine +
                    " DECLARE  @GROUPID_OP INTEGER; " + Environment.NewLine +
                    " DECLARE  @GROUPID_COUNT INTEGER " + Environment.NewLine +
                    " DECLARE @TTL TABLE ( GROUPID_OP INTEGER,GROUPID_COUNT INTEGER); " + Environment.NewLine +
                    " BEGIN " + Environment.NewLine +
                    " 	IF(@MODE=0) " + Environment.NewLine +
                    " 		/*PC MODE*/ " + Environment.NewLine +
                    " 		BEGIN " + Environment.NewLine +
                    " 			SELECT @MODE_OF_LICENCE=MODE_OF_LICENCE FROM REGISTRATION_TABLE WHERE SOLUTION=2; " + Environment.NewLine +
                    "  " + Environment.NewLine +
                    " 			IF(@MODE_OF_LICENCE=0) " + Environment.NewLine +
                    " 				BEGIN " + Environment.NewLine +
                    " 					/*COMPUTER*/ " + Environment.NewLine +
                    " 					IF(@GROUP_ID=1) " + Environment.NewLine +
                    " 						BEGIN " + Environment.NewLine +
                    " 							SELECT DISTINCT UT.USER_ID as PCUSER_ID,UT.USER_NAME AS PCUSER_NAME , UT.LOGIN_COUNT AS [LOGIN_STATUS]  " + Environment.NewLine +
                    " 							FROM USER_TABLE UT,COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF  " + Environment.NewLine +
                    " 							WHERE CUT.USER_ID=UT.USER_ID AND CUT.COMPUTER_ID=CF.COMPUTER_ID  " + Environment.NewLine +
                    " 							AND CF.EBR=1 " + Environment.NewLine +
                    " 						END " + Environment.NewLine +
                    " 					ELSE " + Environment.NewLine +
                    " 						BEGIN " + Environment.NewLine +
                    " 							/* EXECUTE GET_CHILDREN @GROUP_ID,@GROUPID_OP OUTPUT,@GROUPID_COUNT OUTPUT*/ " + Environment.NewLine +
                    " 							INSERT INTO @TTL EXECUTE GET_CHILDREN @GROUP_ID; " + Environment.NewLine +
                    " 							DECLARE CURTRANS1 CURSOR FOR SELECT GROUPID_OP, GROUPID_COUNT FROM @TTL; " + Environment.NewLine +
                    " 							OPEN CURTRANS1 " + Environment.NewLine +
                    " 							FETCH NEXT FROM CURTRANS1 INTO @GROUPID_OP, @GROUPID_COUNT " + Environment.NewLine +
                    " 							WHILE(@@FETCH_STATUS<>-1) " + Environment.NewLine +
                    " 							BEGIN " + Environment.NewLine +
                    " 								SELECT DISTINCT UT.USER_ID AS PCUSER_ID,UT.USER_NAME AS PCUSER_NAME, UT.LOGIN_COUNT AS [LOGIN_STATUS]     " + Environment.NewLine +
                    " 								FROM COMPUTER_TABLE CT, COMPUTER_USER_TABLE CUT, USER_TABLE UT, COMPUTER_FEATURES CF " + Environment.NewLine +
                    " 								WHERE CT.GROUP_ID IN (@GROUPID_OP) AND CT.COMPUTER_ID = CUT.COMPUTER_ID AND CUT.USER_ID=UT.USER_ID " + Environment.NewLine +
                    " 								AND CUT.COMPUTER_ID=CF.COMPUTER_ID AND CF.EBR=1 " + Environment.NewLine +
                    " 							FETCH NEXT FROM CURTRANS1 INTO @GROUPID_OP, @GROUPID_COUNT " + Environment.NewLine +
                    " 							END " + Environment.NewLine +
                    " 							CLOSE CURTRANS1; " + Environment.NewLine +
                    " 							DEALLOCATE CURTRANS1; " + Environment.NewLine +
                    "  " + Environment.NewLine +
                    " 						END " + Environment.NewLine +
                    " 				END " + Environment.NewLine +
                    " 			ELSE " + Environment.NewLine +
                    " 				BEGIN " + Environment.NewLine +
                    " 				/*TERMINAL SERVER*/ " + Environment.NewLine +
                    " 					IF(@GROUP_ID=1) " + Environment.NewLine +
                    " 						BEGIN " + Environment.NewLine +
                    " 							SELECT DISTINCT UT.USER_ID AS PCUSER_ID,UT.USER_NAME AS PCUSER_NAME, UT.LOGIN_COUNT AS [LOGIN_STATUS]      " + Environment.NewLine +
                    " 							FROM USER_TABLE UT,COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF,USER_FEATURES UF " + Environment.NewLine +
                    " 							WHERE CUT.USER_ID=UT.USER_ID AND CUT.COMPUTER_ID=CF.COMPUTER_ID AND CF.EBR=1  " + Environment.NewLine +
                    " 							AND UF.USER_ID=CUT.USER_ID AND UT.USER_ID= UF.USER_ID AND UF.EBR=1 " + Environment.NewLine +
                    " 						END " + Environment.NewLine +
                    " 					ELSE " + Environment.NewLine +
                    " 						BEGIN " + Environment.NewLine +
                    " 							/*EXECUTE GET_CHILDREN @GROUP_ID,@GROUPID_OP OUTPUT,@GROUPID_COUNT OUTPUT*/ " + Environment.NewLine +
                    " 							INSERT INTO @TTL EXECUTE GET_CHILDREN @GROUP_ID; " + Environment.NewLine +
                    " 							DECLARE CURTRANS1 CURSOR FOR SELECT GROUPID_OP, GROUPID_COUNT FROM @TTL; " + Environment.NewLine +
                    " 							OPEN CURTRANS1 " + Environment.NewLine +
                    " 							FETCH NEXT FROM CURTRANS1 INTO @GROUPID_OP, @GROUPID_COUNT " + Environment.NewLine +
                    " 							WHILE(@@FETCH_STATUS<>-1) " + Environment.NewLine +
                    " 							BEGIN " + Environment.NewLine +
                    " 								SELECT DISTINCT UT.USER_ID as PCUSER_ID,UT.USER_NAME as PCUSER_NAME, UT.LOGIN_COUNT AS [LOGIN_STATUS]      " + Environment.NewLine +
                    " 								FROM COMPUTER_TABLE CT, COMPUTER_USER_TABLE CUT, USER_TABLE UT,COMPUTER_FEATURES CF, USER_FEATURES UF " + Environment.NewLine +
                    " 								WHERE CT.GROUP_ID IN (@GROUPID_OP) AND CT.COMPUTER_ID = CUT.COMPUTER_ID AND CUT.USER_ID=UT.USER_ID " + Environment.NewLine +
                    " 								AND CUT.COMPUTER_ID=CF.COMPUTER_ID AND CF.EBR=1 AND UF.USER_ID=CUT.USER_ID AND UT.USER_ID= UF.USER_ID  " + Environment.NewLine +
                    " 								AND UF.EBR=1 " + Environment.NewLine +
                    " 							FETCH NEXT FROM CURTRANS1 INTO @GROUPID_OP, @GROUPID_COUNT " + Environment.NewLine +
                    " 							END " + Environment.NewLine +
                    " 							CLOSE CURTRANS1; " + Environment.NewLine +
                    " 							DEALLOCATE CURTRANS1; " + Environment.NewLine +
                    " 							END " + Environment.NewLine +
                    " 				END " + Environment.NewLine +
                    " 		END " + Environment.NewLine +
                    " 	ELSE " + Environment.NewLine +
                    " 		/*USER MODE*/ " + Environment.NewLine +
                    " 		BEGIN " + Environment.NewLine +
                    " 			SELECT @MODE_OF_LICENCE=MODE_OF_LICENCE FROM REGISTRATION_TABLE WHERE SOLUTION=2 ; " + Environment.NewLine +
                    " 			IF(@MODE_OF_LICENCE=0) " + Environment.NewLine +
                    " 				BEGIN " + Environment.NewLine +
                    " 					/*COMPUTER*/ " + Environment.NewLine +
                    " 					IF(@GROUP_ID=2) " + Environment.NewLine +
                    " 						BEGIN " + Environment.NewLine +
                    " 							SELECT DISTINCT CT.COMPUTER_ID as PCUSER_ID, CT.COMPUTER_NAME AS PCUSER_NAME, CT.CONNECTION_STATUS AS [LOGIN_STATUS]  " + Environment.NewLine +
                    " 							FROM COMPUTER_TABLE CT,COMPUTER_FEATURES CF  " + Environment.NewLine +
                    " 							WHERE CT.COMPUTER_ID=CF.COMPUTER_ID AND CF.EBR=1  " + Environment.NewLine +
                    " 						END " + Environment.NewLine +
                    " 					ELSE " + Environment.NewLine +
                    " 						BEGIN " + Environment.NewLine +
                    " 							/*EXECUTE GET_CHILDREN @GROUP_ID,@GROUPID_OP OUTPUT,@GROUPID_COUNT OUTPUT*/ " + Environment.NewLine +
                    " 							INSERT INTO @TTL EXECUTE GET_CHILDREN @GROUP_ID; " + Environment.NewLine +
                    " 							DECLARE CURTRANS1 CURSOR FOR SELECT GROUPID_OP, GROUPID_COUNT FROM @TTL; " + Environment.NewLine +
                    " 							OPEN CURTRANS1 " + Environment.NewLine +
                    " 							FETCH NEXT FROM CURTRANS1 INTO @GROUPID_OP, @GROUPID_COUNT " + Environment.NewLine +
                    " 							WHILE(@@FETCH_STATUS<>-1) " + Environment.NewLine +
                    " 							BEGIN " + Environment.NewLine +
                    " 								SELECT DISTINCT CT.COMPUTER_ID AS PCUSER_ID,CT.COMPUTER_NAME AS PCUSER_NAME, CT.CONNECTION_STATUS AS [LOGIN_STATUS]  " + Environment.NewLine +
                    " 								FROM COMPUTER_TABLE CT, COMPUTER_USER_TABLE CUT, USER_TABLE UT,COMPUTER_FEATURES CF " + Environment.NewLine +
                    " 								WHERE UT.GROUP_ID IN (@GROUPID_OP) AND UT.USER_ID = CUT.USER_ID  " + Environment.NewLine +
                    " 									AND CUT.COMPUTER_ID=CT.COMPUTER_ID AND CT.COMPUTER_ID=CF.COMPUTER_ID " + Environment.NewLine +
                    " 									AND CF.COMPUTER_ID= CUT.COMPUTER_ID AND CF.EBR=1 " + Environment.NewLine +
                    " 							FETCH NEXT FROM CURTRANS1 INTO @GROUPID_OP, @GROUPID_COUNT " + Environment.NewLine +
                    " 							END " + Environment.NewLine +
                    " 							CLOSE CURTRANS1; " + Environment.NewLine +
                    " 							DEALLOCATE CURTRANS1; " + Environment.NewLine +
                    " 						END " + Environment.NewLine +
                    " 				END " + Environment.NewLine +
                    " 			ELSE " + Environment.NewLine +
                    " 				BEGIN " + Environment.NewLine +
                    " 					/*TERMINAL SERVER*/ " + Environment.NewLine +
                    " 					IF(@GROUP_ID=2) " + Environment.NewLine +
                    " 						BEGIN " + Environment.NewLine +
                    " 							SELECT DISTINCT CT.COMPUTER_ID AS PCUSER_ID, CT.COMPUTER_NAME AS PCUSER_NAME, CT.CONNECTION_STATUS AS [LOGIN_STATUS]  " + Environment.NewLine +
                    " 							FROM COMPUTER_TABLE CT,COMPUTER_FEATURES CF,USER_FEATURES UF, COMPUTER_USER_TABLE CUT " + Environment.NewLine +
                    " 							WHERE CT.COMPUTER_ID=CF.COMPUTER_ID AND CUT.COMPUTER_ID=CT.COMPUTER_ID AND CUT.USER_ID= UF.USER_ID " + Environment.NewLine +
                    " 							AND CUT.COMPUTER_ID=CF.COMPUTER_ID AND UF.EBR=1 AND CF.EBR=1 " + Environment.NewLine +
                    " 						END " + Environment.NewLine +
                    " 					ELSE " + Environment.NewLine +
                    " 						BEGIN " + Environment.NewLine +
                    "  " + Environment.NewLine +
                    " 							/* EXECUTE GET_CHILDREN @GROUP_ID,@GROUPID_OP OUTPUT,@GROUPID_COUNT OUTPUT */ " + Environment.NewLine +
                    " 							INSERT INTO @TTL EXECUTE GET_CHILDREN @GROUP_ID; " + Environment.NewLine +
                    " 							DECLARE CURTRANS1 CURSOR FOR SELECT GROUPID_OP, GROUPID_COUNT FROM @TTL; " + Environment.NewLine +
                    " 							OPEN CURTRANS1 " + Environment.NewLine +
                    " 							FETCH NEXT FROM CURTRANS1 INTO @GROUPID_OP, @GROUPID_COUNT " + Environment.NewLine +
                    " 							WHILE(@@FETCH_STATUS<>-1) " + Environment.NewLine +
                    " 								BEGIN " + Environment.NewLine +
                    "  " + Environment.NewLine +
                    " 									SELECT DISTINCT CT.COMPUTER_ID AS PCUSER_ID,CT.COMPUTER_NAME AS PCUSER_NAME, CT.CONNECTION_STATUS AS [LOGIN_STATUS]  " + Environment.NewLine +
                    " 									FROM COMPUTER_TABLE CT, COMPUTER_USER_TABLE CUT, USER_TABLE UT,COMPUTER_FEATURES CF " + Environment.NewLine +
                    " 									WHERE UT.GROUP_ID IN (@GROUPID_OP) AND 	UT.USER_ID = CUT.USER_ID   " + Environment.NewLine +
                    " 										AND CUT.COMPUTER_ID=CT.COMPUTER_ID AND CT.COMPUTER_ID=CF.COMPUTER_ID AND  " + Environment.NewLine +
                    " 										CF.COMPUTER_ID= CUT.COMPUTER_ID AND CF.EBR=1 " + Environment.NewLine +
                    "  " + Environment.NewLine +
                    " 								FETCH NEXT FROM CURTRANS1 INTO @GROUPID_OP, @GROUPID_COUNT " + Environment.NewLine +
                    " 								END " + Environment.NewLine +
                    " 							CLOSE CURTRANS1; " + Environment.NewLine +
                    " 							DEALLOCATE CURTRANS1; " + Environment.NewLine +
                    "  " + Environment.NewLine +
                    " 							END " + Environment.NewLine +
                    " 				END " + Environment.NewLine +
                    "  " + Environment.NewLine +
                    " 		END " + Environment.NewLine +
                    " END; ";
            // The caller receives the finished script unexecuted; running it only redefines the
            // procedure and returns no rows.
            return LineOut;
        }
    }
}
