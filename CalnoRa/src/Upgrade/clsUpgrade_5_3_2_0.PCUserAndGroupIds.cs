/*
 * Builds the Firebird DDL text that redefines two selectable stored procedures, PCUSER_GET_ID and
 * PCUSER_GROUP_GET_ID, which list the users linked to a computer or group, or the computers linked
 * to a user or group. Both methods only concatenate and return SQL. Executing that text is what
 * changes the database, and ALTER PROCEDURE needs each procedure to exist already. Neither method
 * reads or writes any field, so they can be called in any order and as often as needed. Each
 * procedure branches first on MODE, then on MODE_OF_LICENCE read from REGISTRATION_TABLE, and in
 * the terminal-server branch also requires a USER_FEATURES row with EBR=1.
 */
using System;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using System.Security.Cryptography;

namespace CalnoRa.Upgrade
{
    partial class clsUpgrade_5_3_2_0
    {
        #region ALTER_PCUSER_GET_ID
        /// <summary>
        /// ALTER_PCUSER_GET_ID
        /// </summary>
        public string ALTER_PCUSER_GET_ID()
        {
            // The procedure returns rows through SUSPEND inside FOR SELECT loops, so callers
            // select from it like a table. MODE=0 takes OBJECT_ID as a computer id and yields
            // users, with LOGIN_COUNT in LOGIN_STATUS. Any other MODE value takes it as a user id
            // and yields computers, with COMPUTER_ID, COMPUTER_NAME and CONNECTION_STATUS written
            // into the PCUSER_* columns. Example: MODE=0, OBJECT_ID=5, MODE_OF_LICENCE=0 returns
            // each user linked to computer 5 in COMPUTER_USER_TABLE, but only when computer 5 has
            // a COMPUTER_FEATURES row with EBR=1. Otherwise the result set is empty. DISTINCT
            // collapses duplicate rows that the joins can produce.
            string stSql = "  ALTER PROCEDURE PCUSER_GET_ID( " + Environment.NewLine +
            "   OBJECT_ID SMALLINT, " + Environment.NewLine +
            "   MODE SMALLINT) " + Environment.NewLine +
            " RETURNS( " + Environment.NewLine +
            "   PCUSER_ID INTEGER, " + Environment.NewLine +
            "   PCUSER_NAME VARCHAR(63), " + Environment.NewLine +
            "   LOGIN_STATUS INTEGER) " + Environment.NewLine +
            " AS " + Environment.NewLine +
            " DECLARE VARIABLE MODE_OF_LICENCE SMALLINT; " + Environment.NewLine +
            " BEGIN " + Environment.NewLine +
            " 	IF(MODE=0) THEN " + Environment.NewLine +
            " 		/*PC MODE*/ " + Environment.NewLine +
            " 	 	 BEGIN " + Environment.NewLine +
            "  " + Environment.NewLine +
            " 		  SELECT MODE_OF_LICENCE FROM REGISTRATION_TABLE WHERE SOLUTION=2 INTO :MODE_OF_LICENCE; " + Environment.NewLine +
            "   		 " + Environment.NewLine +
            " 		  IF(MODE_OF_LICENCE=0) THEN " + Environment.NewLine +
            " 			BEGIN " + Environment.NewLine +
            " 			/*COMPUTER*/ " + Environment.NewLine +
            " 			 FOR SELECT DISTINCT CUT.USER_ID,UT.USER_NAME, UT.LOGIN_COUNT  " + Environment.NewLine +
            " 			 FROM COMPUTER_USER_TABLE CUT, USER_TABLE UT,COMPUTER_FEATURES CF " + Environment.NewLine +
            " 			 WHERE CUT.COMPUTER_ID = :OBJECT_ID AND CF.COMPUTER_ID=CUT.COMPUTER_ID AND CF.EBR=1 AND CUT.USER_ID=UT.USER_ID " + Environment.NewLine +
            " 			  INTO :PCUSER_ID,:PCUSER_NAME, :LOGIN_STATUS " + Environment.NewLine +
            " 			   DO " + Environment.NewLine +
            " 				 BEGIN " + Environment.NewLine +
            " 					 SUSPEND; " + Environment.NewLine +
            " 				 END " + Environment.NewLine +
            " 		   END " + Environment.NewLine +
            " 		 ELSE " + Environment.NewLine +
            " 		   BEGIN " + Environment.NewLine +
            " 		   /*TERMIANL SERVER*/ " + Environment.NewLine +
            " 			  FOR SELECT DISTINCT CUT.USER_ID,UT.USER_NAME, UT.LOGIN_COUNT " + Environment.NewLine +
            " 			   FROM  COMPUTER_USER_TABLE CUT, USER_TABLE UT,COMPUTER_FEATURES CF,USER_FEATURES UF  " + Environment.NewLine +
            " 			   WHERE CUT.COMPUTER_ID = :OBJECT_ID AND CF.COMPUTER_ID=CUT.COMPUTER_ID  " + Environment.NewLine +
            " 				   AND CF.EBR=1 AND UF.USER_ID=CUT.USER_ID AND UF.EBR=1 AND CUT.USER_ID=UT.USER_ID " + Environment.NewLine +
            " 			   INTO :PCUSER_ID,:PCUSER_NAME, :LOGIN_STATUS " + Environment.NewLine +
            " 				DO " + Environment.NewLine +
            " 				 BEGIN " + Environment.NewLine +
            " 					  SUSPEND; " + Environment.NewLine +
            " 				 END " + Environment.NewLine +
            " 		   END " + Environment.NewLine +
            "  " + Environment.NewLine +
            " 		END " + Environment.NewLine +
            "   ELSE " + Environment.NewLine +
            " 	BEGIN " + Environment.NewLine +
            " 	  /*USER MODE*/ " + Environment.NewLine +
            " 	   SELECT MODE_OF_LICENCE FROM REGISTRATION_TABLE WHERE SOLUTION=2 INTO :MODE_OF_LICENCE; " + Environment.NewLine +
            "   	  " + Environment.NewLine +
            " 	   IF(MODE_OF_LICENCE=0) THEN " + Environment.NewLine +
            " 		 BEGIN " + Environment.NewLine +
            " 		   /*COMPUTER*/ " + Environment.NewLine +
            " 		   FOR SELECT DISTINCT CUT.COMPUTER_ID,CT.COMPUTER_NAME, CT.CONNECTION_STATUS  " + Environment.NewLine +
            " 			  FROM COMPUTER_USER_TABLE CUT, COMPUTER_TABLE CT,COMPUTER_FEATURES CF " + Environment.NewLine +
            " 			  WHERE CUT.USER_ID = :OBJECT_ID AND CF.COMPUTER_ID=CUT.COMPUTER_ID  " + Environment.NewLine +
            " 				  AND CF.EBR=1 AND CUT.COMPUTER_ID=CT.COMPUTER_ID  " + Environment.NewLine +
            " 		   INTO :PCUSER_ID,:PCUSER_NAME, :LOGIN_STATUS " + Environment.NewLine +
            " 			DO " + Environment.NewLine +
            " 			 BEGIN " + Environment.NewLine +
            " 				  SUSPEND; " + Environment.NewLine +
            " 			 END " + Environment.NewLine +
            " 		 END " + Environment.NewLine +
            " 	   ELSE " + Environment.NewLine +
            " 	   BEGIN " + Environment.NewLine +
            " 		 /*TERMINAL SERVER*/ " + Environment.NewLine +
            " 			FOR SELECT DISTINCT CUT.COMPUTER_ID,CT.COMPUTER_NAME, CT.CONNECTION_STATUS  " + Environment.NewLine +
            " 			  FROM COMPUTER_USER_TABLE CUT, COMPUTER_TABLE CT,COMPUTER_FEATURES CF,USER_FEATURES UF " + Environment.NewLine +
            " 		   WHERE CUT.USER_ID = :OBJECT_ID AND CF.COMPUTER_ID=CUT.COMPUTER_ID AND CF.EBR=1  " + Environment.NewLine +
            " 			  AND UF.USER_ID=CUT.USER_ID AND UF.EBR=1 AND CUT.COMPUTER_ID=CT.COMPUTER_ID " + Environment.NewLine +
            " 		  INTO :PCUSER_ID,:PCUSER_NAME, :LOGIN_STATUS " + Environment.NewLine +
            " 		  DO " + Environment.NewLine +
            " 		   BEGIN " + Environment.NewLine +
            " 				SUSPEND; " + Environment.NewLine +
            " 		   END " + Environment.NewLine +
            " 	   END " + Environment.NewLine +
            " 	END " + Environment.NewLine +
            " END; ";

            // Each call builds a new string with Environment.NewLine separators. These only lay
            // out the procedure text and do not change its behaviour. MODE_OF_LICENCE starts as
            // NULL. If no REGISTRATION_TABLE row has SOLUTION=2, the singleton SELECT leaves it
            // NULL, IF(NULL=0) is not true, and the terminal-server branch runs. More than one
            // such row makes the singleton SELECT raise an error.
            return stSql;
        }
        #endregion


        #region ALTER_PCUSER_GROUP_GET_ID
        /// <summary>
        /// ALTER_PCUSER_GROUP_GET_ID
        /// </summary>
        public string ALTER_PCUSER_GROUP_GET_ID()
        {

            // Same output shape and MODE split as PCUSER_GET_ID, but the input is a group. In PC
            // mode with GROUP_ID=1, users are listed from every computer with CF.EBR=1 and no
            // group filter. Any other GROUP_ID keeps only computers whose CT.GROUP_ID is among the
            // GROUP_ID values returned by GET_CHILDREN(:GROUP_ID), which must exist as a
            // selectable procedure. In user mode the unfiltered value is GROUP_ID=2 instead, and
            // the filter moves to UT.GROUP_ID, so computers are chosen through their users'
            // groups. Example: MODE=1, GROUP_ID=2, licence mode 0 returns every computer with
            // CF.EBR=1, even one with no linked users.
            string stSql = "  ALTER PROCEDURE PCUSER_GROUP_GET_ID( " + Environment.NewLine +
            "   GROUP_ID SMALLINT, " + Environment.NewLine +
            "   MODE SMALLINT) " + Environment.NewLine +
            " RETURNS( " + Environment.NewLine +
            "   PCUSER_ID INTEGER, " + Environment.NewLine +
            "   PCUSER_NAME VARCHAR(63), " + Environment.NewLine +
            "   LOGIN_STATUS INTEGER ) " + Environment.NewLine +
            " AS " + Environment.NewLine +
            " DECLARE VARIABLE MODE_OF_LICENCE SMALLINT; " + Environment.NewLine +
            " BEGIN " + Environment.NewLine +
            "     IF(MODE=0) THEN " + Environment.NewLine +
            "      /*PC MODE*/ " + Environment.NewLine +
            " 	BEGIN " + Environment.NewLine +
            " 		SELECT MODE_OF_LICENCE FROM REGISTRATION_TABLE WHERE SOLUTION=2 INTO :MODE_OF_LICENCE; " + Environment.NewLine +
            " 		IF(MODE_OF_LICENCE=0) THEN " + Environment.NewLine +
            " 		  BEGIN " + Environment.NewLine +
            " 		  /*COMPUTER*/ " + Environment.NewLine +
            " 		   IF(GROUP_ID=1) THEN " + Environment.NewLine +
            " 			 BEGIN " + Environment.NewLine +
            " 			 FOR SELECT DISTINCT UT.USER_ID,UT.USER_NAME, UT.LOGIN_COUNT    " + Environment.NewLine +
            " 				 FROM USER_TABLE UT,COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF " + Environment.NewLine +
            " 				 WHERE CUT.USER_ID=UT.USER_ID AND CUT.COMPUTER_ID=CF.COMPUTER_ID AND CF.EBR=1 " + Environment.NewLine +
            " 			 INTO :PCUSER_ID,:PCUSER_NAME, :LOGIN_STATUS " + Environment.NewLine +
            " 			   DO " + Environment.NewLine +
            " 				 BEGIN " + Environment.NewLine +
            " 				  SUSPEND; " + Environment.NewLine +
            " 				 END " + Environment.NewLine +
            " 			 END " + Environment.NewLine +
            " 		   ELSE " + Environment.NewLine +
            " 			 BEGIN " + Environment.NewLine +
            " 			 FOR SELECT DISTINCT UT.USER_ID,UT.USER_NAME, UT.LOGIN_COUNT " + Environment.NewLine +
            " 				FROM " + Environment.NewLine +
            " 				 COMPUTER_TABLE CT, COMPUTER_USER_TABLE CUT, USER_TABLE UT, COMPUTER_FEATURES CF " + Environment.NewLine +
            " 				 WHERE CT.GROUP_ID IN (SELECT GROUP_ID FROM GET_CHILDREN(:GROUP_ID))  " + Environment.NewLine +
            " 				   AND CT.COMPUTER_ID = CUT.COMPUTER_ID AND  CUT.USER_ID=UT.USER_ID " + Environment.NewLine +
            " 				   AND CUT.COMPUTER_ID=CF.COMPUTER_ID AND CF.EBR=1  " + Environment.NewLine +
            " 				 INTO :PCUSER_ID,:PCUSER_NAME, :LOGIN_STATUS " + Environment.NewLine +
            " 				 DO " + Environment.NewLine +
            " 				   BEGIN " + Environment.NewLine +
            " 				   	SUSPEND; " + Environment.NewLine +
            " 				   END " + Environment.NewLine +
            " 			  END " + Environment.NewLine +
            " 		  END " + Environment.NewLine +
            " 		ELSE " + Environment.NewLine +
            " 			BEGIN " + Environment.NewLine +
            " 			/*TERMINAL SERVER*/ " + Environment.NewLine +
            " 			 IF(GROUP_ID=1) THEN " + Environment.NewLine +
            " 			   BEGIN " + Environment.NewLine +
            " 				 FOR SELECT DISTINCT UT.USER_ID,UT.USER_NAME, UT.LOGIN_COUNT  " + Environment.NewLine +
            " 				 FROM USER_TABLE UT,COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF ,USER_FEATURES UF " + Environment.NewLine +
            " 				 WHERE CUT.USER_ID=UT.USER_ID AND CUT.COMPUTER_ID=CF.COMPUTER_ID AND CF.EBR=1 AND UF.USER_ID=CUT.USER_ID  " + Environment.NewLine +
            " 					 AND UT.USER_ID= UF.USER_ID AND UF.EBR=1  " + Environment.NewLine +
            " 				 INTO :PCUSER_ID,:PCUSER_NAME, :LOGIN_STATUS " + Environment.NewLine +
            " 				   DO " + Environment.NewLine +
            " 					BEGIN " + Environment.NewLine +
            " 					   SUSPEND; " + Environment.NewLine +
            " 					END " + Environment.NewLine +
            " 			   END " + Environment.NewLine +
            " 			 ELSE " + Environment.NewLine +
            " 			   BEGIN " + Environment.NewLine +
            " 				   FOR SELECT DISTINCT UT.USER_ID,UT.USER_NAME, UT.LOGIN_COUNT " + Environment.NewLine +
            " 				   FROM COMPUTER_TABLE CT, COMPUTER_USER_TABLE CUT, USER_TABLE UT,COMPUTER_FEATURES CF, USER_FEATURES UF  " + Environment.NewLine +
            " 				   WHERE CT.GROUP_ID IN (SELECT GROUP_ID FROM GET_CHILDREN(:GROUP_ID))  " + Environment.NewLine +
            " 					 AND CT.COMPUTER_ID = CUT.COMPUTER_ID AND CUT.USER_ID=UT.USER_ID  " + Environment.NewLine +
            " 					 AND CUT.COMPUTER_ID=CF.COMPUTER_ID AND CF.EBR=1 " + Environment.NewLine +
            " 					 AND UF.USER_ID=CUT.USER_ID AND UT.USER_ID= UF.USER_ID " + Environment.NewLine +
            " 					 AND UF.EBR=1  " + Environment.NewLine +
            " 				   INTO :PCUSER_ID,:PCUSER_NAME, :LOGIN_STATUS " + Environment.NewLine +
            " 				   DO " + Environment.NewLine +
            " 					 BEGIN " + Environment.NewLine +
            " 						 SUSPEND; " + Environment.NewLine +
            " 					 END " + Environment.NewLine +
            " 				END " + Environment.NewLine +
            " 		  END " + Environment.NewLine +
            " 	END " + Environment.NewLine +
            " ELSE " + Environment.NewLine +
            "      /*USER MODE*/ " + Environment.NewLine +
            "   BEGIN " + Environment.NewLine +
            " 	  SELECT MODE_OF_LICENCE FROM REGISTRATION_TABLE WHERE SOLUTION=2 INTO :MODE_OF_LICENCE; " + Environment.NewLine +
            " 	  IF(MODE_OF_LICENCE=0) THEN " + Environment.NewLine +
            " 		BEGIN " + Environment.NewLine +
            " 		/*COMPUTER*/ " + Environment.NewLine +
            " 		  IF(GROUP_ID=2) THEN " + Environment.NewLine +
            " 		   BEGIN " + Environment.NewLine +
            " 			FOR SELECT DISTINCT CT.COMPUTER_ID, CT.COMPUTER_NAME, CT.CONNECTION_STATUS  " + Environment.NewLine +
            " 				FROM COMPUTER_TABLE CT,COMPUTER_FEATURES CF " + Environment.NewLine +
            " 				WHERE CT.COMPUTER_ID=CF.COMPUTER_ID AND CF.EBR=1 " + Environment.NewLine +
            " 				INTO :PCUSER_ID,:PCUSER_NAME, :LOGIN_STATUS " + Environment.NewLine +
            " 			DO " + Environment.NewLine +
            " 			 BEGIN " + Environment.NewLine +
            " 				 SUSPEND; " + Environment.NewLine +
            " 			 END " + Environment.NewLine +
            " 		   END " + Environment.NewLine +
            " 		 ELSE " + Environment.NewLine +
            " 		   BEGIN " + Environment.NewLine +
            " 			   FOR SELECT DISTINCT CT.COMPUTER_ID,CT.COMPUTER_NAME, CT.CONNECTION_STATUS  " + Environment.NewLine +
            " 				   FROM COMPUTER_TABLE CT, COMPUTER_USER_TABLE CUT, USER_TABLE UT,COMPUTER_FEATURES CF  " + Environment.NewLine +
            " 				   WHERE UT.GROUP_ID IN (SELECT GROUP_ID FROM GET_CHILDREN(:GROUP_ID))  " + Environment.NewLine +
            " 				   AND UT.USER_ID = CUT.USER_ID  AND CUT.COMPUTER_ID=CT.COMPUTER_ID " + Environment.NewLine +
            " 				   AND CT.COMPUTER_ID=CF.COMPUTER_ID AND CF.COMPUTER_ID= CUT.COMPUTER_ID AND CF.EBR=1  " + Environment.NewLine +
            " 			   INTO :PCUSER_ID,:PCUSER_NAME, :LOGIN_STATUS " + Environment.NewLine +
            " 			   DO " + Environment.NewLine +
            " 				 BEGIN " + Environment.NewLine +
            " 				 	SUSPEND; " + Environment.NewLine +
            " 				 END " + Environment.NewLine +
            " 			 END " + Environment.NewLine +
            " 		END " + Environment.NewLine +
            " 	  ELSE " + Environment.NewLine +
            " 	  BEGIN " + Environment.NewLine +
            " 	  /*TERMINAL SERVER*/ " + Environment.NewLine +
            " 		 IF(GROUP_ID=2) THEN " + Environment.NewLine +
            " 		   BEGIN " + Environment.NewLine +
            " 			FOR SELECT DISTINCT CT.COMPUTER_ID, CT.COMPUTER_NAME, CT.CONNECTION_STATUS  " + Environment.NewLine +
            " 			FROM COMPUTER_TABLE CT,COMPUTER_FEATURES CF,USER_FEATURES UF, COMPUTER_USER_TABLE CUT " + Environment.NewLine +
            " 			WHERE CT.COMPUTER_ID=CF.COMPUTER_ID AND CUT.COMPUTER_ID=CT.COMPUTER_ID  " + Environment.NewLine +
            " 			   AND CUT.USER_ID= UF.USER_ID AND CUT.COMPUTER_ID=CF.COMPUTER_ID  " + Environment.NewLine +
            " 			   AND UF.EBR=1 AND CF.EBR=1 " + Environment.NewLine +
            " 			   INTO :PCUSER_ID,:PCUSER_NAME, :LOGIN_STATUS " + Environment.NewLine +
            " 			 DO " + Environment.NewLine +
            " 			 BEGIN " + Environment.NewLine +
            " 				 SUSPEND; " + Environment.NewLine +
            " 			 END " + Environment.NewLine +
            " 		   END " + Environment.NewLine +
            " 	   ELSE " + Environment.NewLine +
            " 		 BEGIN " + Environment.NewLine +
            " 			 FOR SELECT DISTINCT CT.COMPUTER_ID,CT.COMPUTER_NAME, CT.CONNECTION_STATUS  " + Environment.NewLine +
            " 			 FROM COMPUTER_TABLE CT, COMPUTER_USER_TABLE CUT, USER_TABLE UT,COMPUTER_FEATURES CF,USER_FEATURES UF " + Environment.NewLine +
            " 			 WHERE UT.GROUP_ID IN (SELECT GROUP_ID FROM GET_CHILDREN(:GROUP_ID))  " + Environment.NewLine +
            " 			   AND UT.USER_ID = CUT.USER_ID AND CUT.COMPUTER_ID=CT.COMPUTER_ID  " + Environment.NewLine +
            " 			   AND CT.COMPUTER_ID=CF.COMPUTER_ID AND CF.COMPUTER_ID= CUT.COMPUTER_ID " + Environment.NewLine +
            " 			   AND CF.EBR=1 AND UF.USER_ID=CUT.USER_ID AND UF.EBR=1  " + Environment.NewLine +
            " 			 INTO :PCUSER_ID,:PCUSER_NAME, :LOGIN_STATUS " + Environment.NewLine +
            " 			 DO " + Environment.NewLine +
            " 			   BEGIN " + Environment.NewLine +
            " 				   SUSPEND; " + Environment.NewLine +
            " 			   END " + Environment.NewLine +
            " 		   END " + Environment.NewLine +
            " 		END " + Environment.NewLine +
            "   END " + Environment.NewLine +
            " END; ";

            // The terminal-server variants add USER_FEATURES with UF.EBR=1, so a computer or user
            // appears only through a linked user whose feature row has EBR=1. In the user-mode
            // GROUP_ID=2 terminal-server query, CT, CF, CUT and UF are joined but USER_TABLE is
            // not, and DISTINCT keeps each computer once however many qualifying users it has.
            // GROUP_ID and MODE are SMALLINT, so callers can pass only values from -32768 to
            // 32767.
            return stSql;
        }
        #endregion
    }
}
