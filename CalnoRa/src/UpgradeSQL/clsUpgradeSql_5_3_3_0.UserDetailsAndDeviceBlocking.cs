/*
 * Builds the T-SQL text of six ALTER PROCEDURE statements and returns each one as a string; none
 * of these methods opens a connection or runs SQL, so the caller must send the text to the
 * database. Each statement is a string joined with Environment.NewLine, so the procedure body
 * keeps its line breaks, and the T-SQL "--" comment in one body ends where it should. The methods
 * share no state and can be called in any order. Because ALTER PROCEDURE must start its own batch
 * and changes only a procedure that already exists, each string has to run as a separate batch
 * against a schema that has these procedures, and the USER_SET_DETAILS body also calls
 * USER_PUT_DETAILS.
 */
using System;

namespace CalnoRa.UpgradeSQL
{
    public partial class clsUpgradeSql_5_3_3_0
    {
        /// <summary>
        /// Returns the body for USER_SET_DETAILS, which records a login or a logoff for a user on a
        /// named computer and returns one row with one column, USER_ID. The computer and user are
        /// found by name with both sides put through UPPER, so the match ignores case. Because the
        /// lookups use scalar subqueries, a name with no match gives NULL, while two rows that
        /// match the same name make the procedure fail. An unknown computer skips all writes and
        /// returns 0.
        /// </summary>
        public string ALTER_SP_USER_SET_DETAILS()
        {
            // Example traces. Suppose the computer and user are known but have no
            // COMPUTER_USER_TABLE row. A call with @LOGIN_STATUS 1 inserts the row and stamps
            // LOGIN_TIME. A call with @LOGIN_STATUS 0 writes nothing to that table and sets
            // @USER_ID to 0, so the result is 0. Every status other than 1 takes the logoff
            // branch. After either path, LOGIN_COUNT is read and ENABLE_USER_SETTINGS is cleared
            // when that count is 0 or 1. For an unknown user, a login calls USER_PUT_DETAILS and
            // then takes the highest USER_ID as the new id. A non-NULL @LOGIN_DESCRIPTION is
            // written only when the final id is non-zero.
            string DataQuery = " ALTER PROCEDURE [dbo].[USER_SET_DETAILS] " + Environment.NewLine +
                                "   @USER_NAME VARCHAR(63) , " + Environment.NewLine +
                                "   @COMPUTER_NAME VARCHAR(63) , " + Environment.NewLine +
                                "   @LOGIN_STATUS SMALLINT = 0, " + Environment.NewLine +
                                "   @LOGIN_DESCRIPTION VARCHAR(100) =NULL " + Environment.NewLine +
                                " AS " + Environment.NewLine +
                                "  " + Environment.NewLine +
                                " DECLARE @USERCOUNT INTEGER=0; " + Environment.NewLine +
                                " DECLARE @NOL INTEGER=0;  " + Environment.NewLine +
                                " DECLARE @COMPUTER_ID INTEGER=0; " + Environment.NewLine +
                                " DECLARE @COMPUTER_USER_ID INTEGER =0; " + Environment.NewLine +
                                " DECLARE @USER_ID INTEGER =0;  " + Environment.NewLine +
                                " DECLARE @USER_ID_ INTEGER =0; " + Environment.NewLine +
                                " DECLARE @STR_QUERY VARCHAR(MAX); " + Environment.NewLine +
                                " DECLARE @USER_LOGIN_COUNT INTEGER =0; " + Environment.NewLine +
                                " BEGIN " + Environment.NewLine +
                                "  " + Environment.NewLine +
                                " /* UPDATES THE USER */ " + Environment.NewLine +
                                " \t " + Environment.NewLine +
                                " \tSET @COMPUTER_ID =(SELECT  COMPUTER_ID FROM COMPUTER_TABLE WHERE UPPER(COMPUTER_NAME) = UPPER(@COMPUTER_NAME));  " + Environment.NewLine +
                                " \tSET @USER_ID= (SELECT USER_ID FROM USER_TABLE WHERE UPPER(USER_NAME) = UPPER(@USER_NAME));  " + Environment.NewLine +
                                " \tSET @COMPUTER_USER_ID = (SELECT COMPUTER_USER_ID FROM COMPUTER_USER_TABLE WHERE COMPUTER_ID = @COMPUTER_ID  AND USER_ID = @USER_ID ); " + Environment.NewLine +
                                "  " + Environment.NewLine +
                                "   IF (@COMPUTER_ID IS NOT NULL)  " + Environment.NewLine +
                                " \t  BEGIN " + Environment.NewLine +
                                " \t\tIF (@USER_ID IS NOT NULL)  " + Environment.NewLine +
                                " \t\t\tBEGIN\t\t\t " + Environment.NewLine +
                                " \t\t\t\t/* CHECK THE USER AND COMPUTER EXIST IN THE COMPUTERUSER TABLE */ " + Environment.NewLine +
                                " \t\t\t\tIF (@COMPUTER_USER_ID IS NOT NULL)  " + Environment.NewLine +
                                " \t\t\t\t\t BEGIN " + Environment.NewLine +
                                " \t\t\t\t\t\t IF(@LOGIN_STATUS=1)  /* LOGIN */ " + Environment.NewLine +
                                " \t\t\t\t\t\t\t BEGIN " + Environment.NewLine +
                                " \t\t\t\t\t\t\t\t UPDATE COMPUTER_USER_TABLE SET LOGIN_STATUS = @LOGIN_STATUS , LOGIN_TIME = GETDATE()  " + Environment.NewLine +
                                " \t\t\t\t\t\t\t\t\t\t\tWHERE COMPUTER_USER_ID = @COMPUTER_USER_ID  " + Environment.NewLine +
                                " \t\t\t\t\t\t\t END " + Environment.NewLine +
                                " \t\t\t\t\t\t ELSE /* LOGOFF */ " + Environment.NewLine +
                                " \t\t\t\t\t\t\t BEGIN\t\t\t\t\t\t   " + Environment.NewLine +
                                " \t\t\t\t\t\t\t\tUPDATE COMPUTER_USER_TABLE SET LOGIN_STATUS = @LOGIN_STATUS , LOGOFF_TIME = GETDATE() " + Environment.NewLine +
                                " \t\t\t\t\t\t\t\t\t\t\tWHERE COMPUTER_USER_ID = @COMPUTER_USER_ID " + Environment.NewLine +
                                " \t\t\t\t\t\t\tEND " + Environment.NewLine +
                                " \t\t\t\t\tEND " + Environment.NewLine +
                                " \t\t\t\t  ELSE " + Environment.NewLine +
                                " \t\t\t\t\tBEGIN " + Environment.NewLine +
                                " \t\t\t\t\t\t /* INSERT INTO THE COMPUTER USER TABLE */ " + Environment.NewLine +
                                " \t\t\t\t\t\t IF (@LOGIN_STATUS=1)  /* LOGIN */ " + Environment.NewLine +
                                " \t\t\t\t\t\t\t BEGIN " + Environment.NewLine +
                                " \t\t\t\t\t\t\t\tINSERT INTO COMPUTER_USER_TABLE(COMPUTER_ID, USER_ID, LOGIN_STATUS, LOGIN_TIME)  " + Environment.NewLine +
                                " \t\t\t\t\t\t\t\t\tVALUES (@COMPUTER_ID, @USER_ID, @LOGIN_STATUS, GETDATE()); " + Environment.NewLine +
                                " \t\t\t\t\t\t\tEND " + Environment.NewLine +
                                " \t\t\t\t\t\t ELSE /* LOGOFF */ " + Environment.NewLine +
                                " \t\t\t\t\t\t\tBEGIN " + Environment.NewLine +
                                " \t\t\t\t\t\t\t\tSET @USER_ID=0; " + Environment.NewLine +
                                " \t\t\t\t\t\t\tEND " + Environment.NewLine +
                                " \t\t\t\t\tEND " + Environment.NewLine +
                                " \t\t\t\t/********************************************************************************\t\t\t\t " + Environment.NewLine +
                                " \t\t\t\t\t\tCHECK WHETHER THE USER IS LOGGED IN ANY ANOTHER COMPUTER,  " + Environment.NewLine +
                                " \t\t\t\t\t\t\tIF LOGGED IN MORE THAN 1 COMPUTER THEN  " + Environment.NewLine +
                                " \t\t\t\t\t\t\t\tDONT CHANGE THE USER SETTING STATUS " + Environment.NewLine +
                                " \t\t\t\t\t\t\tIF LOGGED IN ONE COMPUTER OR LESS THEN  " + Environment.NewLine +
                                " \t\t\t\t\t\t\t\tSET THE USER SETTINGS TO 0 " + Environment.NewLine +
                                " \t\t\t\t********************************************************************************/ " + Environment.NewLine +
                                " \t\t\t\tSET @USER_LOGIN_COUNT = (SELECT LOGIN_COUNT FROM USER_TABLE WHERE USER_ID = @USER_ID); " + Environment.NewLine +
                                " \t\t\t\tIF(@USER_LOGIN_COUNT = 1) " + Environment.NewLine +
                                " \t\t\t\t\tBEGIN " + Environment.NewLine +
                                " \t\t\t\t\t\tUPDATE USER_TABLE SET ENABLE_USER_SETTINGS = 0 WHERE USER_ID = @USER_ID; " + Environment.NewLine +
                                " \t\t\t\t\tEND " + Environment.NewLine +
                                " \t\t\t\tELSE IF(@USER_LOGIN_COUNT =0) " + Environment.NewLine +
                                " \t\t\t\t\tBEGIN  " + Environment.NewLine +
                                " \t\t\t\t\t\tUPDATE USER_TABLE SET ENABLE_USER_SETTINGS = 0 WHERE USER_ID = @USER_ID; " + Environment.NewLine +
                                " \t\t\t\t\tEND\t\t\t\t\t " + Environment.NewLine +
                                " \t\t   END " + Environment.NewLine +
                                " \t\tELSE /*If UserID is NULL*/ " + Environment.NewLine +
                                " \t\t BEGIN " + Environment.NewLine +
                                " \t\t\t/* INSERT THE USER */ " + Environment.NewLine +
                                " \t\t\tIF (@LOGIN_STATUS=1)  " + Environment.NewLine +
                                " \t\t\t\tBEGIN " + Environment.NewLine +
                                " \t\t\t\t\tEXEC [dbo].[USER_PUT_DETAILS]  " + Environment.NewLine +
                                " \t\t\t\t\t\t@USER_NAME = @USER_NAME,\t@LOGIN_STATUS = @LOGIN_STATUS, " + Environment.NewLine +
                                " \t\t\t\t\t\t@COMPUTER_ID = @COMPUTER_ID,@LOGIN_DESCRIPTION = @LOGIN_DESCRIPTION; " + Environment.NewLine +
                                " \t\t\t\t\t " + Environment.NewLine +
                                " \t\t\t\t\tSET @USER_ID=(SELECT MAX(USER_ID) FROM USER_TABLE); " + Environment.NewLine +
                                " \t\t\t\tEND " + Environment.NewLine +
                                " \t\t\tELSE " + Environment.NewLine +
                                " \t\t\t\tBEGIN " + Environment.NewLine +
                                " \t\t\t\t\tSET @USER_ID=0; " + Environment.NewLine +
                                " \t\t\t\tEND " + Environment.NewLine +
                                " \t\t    END " + Environment.NewLine +
                                "  " + Environment.NewLine +
                                " \tIF((@USER_ID <> 0) AND (@USER_ID IS NOT NULL)) " + Environment.NewLine +
                                " \tBEGIN " + Environment.NewLine +
                                " \t  /* UPDATE THE LOGIN DESCRIPTION */ " + Environment.NewLine +
                                " \t  IF (@LOGIN_DESCRIPTION IS NOT NULL)  " + Environment.NewLine +
                                " \t\tBEGIN " + Environment.NewLine +
                                " \t\t\tUPDATE USER_TABLE SET LOGIN_DESCRIPTION = @LOGIN_DESCRIPTION WHERE USER_ID = @USER_ID; " + Environment.NewLine +
                                " \t\tEND " + Environment.NewLine +
                                " \tEND " + Environment.NewLine +
                                "  END " + Environment.NewLine +
                                " ELSE " + Environment.NewLine +
                                "   BEGIN " + Environment.NewLine +
                                " \tSET @USER_ID=0; " + Environment.NewLine +
                                "   END " + Environment.NewLine +
                                "  " + Environment.NewLine +
                                "   SELECT @USER_ID AS [USER_ID]; " + Environment.NewLine +
                                "  " + Environment.NewLine +
                                " END ";

            // The text is returned unchanged. Running it, and handling any SQL error, is up to the
            // caller.
            return DataQuery;
        }

        /// <summary>
        /// Returns the body for COMPUTER_GET_CONNECTED_USERS, which lists where one user is
        /// currently logged in. It returns one row per distinct computer name and user name pair
        /// for that user.
        /// </summary>
        public string ALTER_SP_COMPUTER_GET_CONNECTED_USERS()
        {
            // A pair appears only when three conditions hold together: the link row has
            // LOGIN_STATUS 1, the computer has CONNECTION_STATUS 1, and the ids join across all
            // three tables. For example, a user logged in on two computers, one of them
            // disconnected, gets one row back. DISTINCT applies to the whole select list, not only
            // to the bracketed CASE. The CASE turns a NULL computer name into an empty string.
            string DataQuery = "ALTER PROCEDURE COMPUTER_GET_CONNECTED_USERS   " + Environment.NewLine +
                                " @USER_ID INTEGER  " + Environment.NewLine +
                                " AS  " + Environment.NewLine +
                                " BEGIN  " + Environment.NewLine +
                                " \tSELECT DISTINCT(case when C.COMPUTER_NAME IS NULL THEN '' ELSE C.COMPUTER_NAME END) AS COMPUTER_NAME,U.USER_NAME   " + Environment.NewLine +
                                " \t\tFROM \tCOMPUTER_TABLE C, USER_TABLE U, COMPUTER_USER_TABLE CU   " + Environment.NewLine +
                                " \t\tWHERE   C.COMPUTER_ID = CU.COMPUTER_ID AND CU.USER_ID = U.USER_ID  AND CU.LOGIN_STATUS = 1 AND CU.USER_ID = @USER_ID AND C.CONNECTION_STATUS=1  " + Environment.NewLine +
                                " END; ";

            // The caller runs the returned text as its own batch, since it starts with ALTER
            // PROCEDURE.
            return DataQuery;
        }

        /// <summary>
        /// Returns the body for DEVICE_SCH_GET_ENABLE_AP, which reads a group's ENABLE_DEVICE_SCH
        /// flag and returns it as a single unnamed column. A stored NULL is read as 0 and also
        /// written back as 0.
        /// </summary>
        public string ALTER_SP_DEVICE_SCH_GET_ENABLE_AP()
        {
            // When @COMPUTER_ID is 0, @GROUP_ID is used directly. Otherwise the group is looked up
            // through @COMPUTER_ID: in COMPUTER_TABLE when @OBJECT_TYPE is 1, and for any other
            // type in USER_TABLE, where @COMPUTER_ID is matched against USER_ID. An assignment
            // SELECT that finds no row leaves the variable at its initial 0. So a missing group
            // returns 0 and updates nothing. Only a row whose flag is actually NULL reaches the
            // UPDATE. Example: computer 7 in group 2 with a NULL flag returns 0, and group 2 is
            // then stored as 0.
            string DataQuery = " ALTER PROCEDURE [dbo].[DEVICE_SCH_GET_ENABLE_AP] " + Environment.NewLine +
                                " @GROUP_ID INTEGER, " + Environment.NewLine +
                                " @COMPUTER_ID INTEGER, " + Environment.NewLine +
                                " @OBJECT_TYPE INTEGER " + Environment.NewLine +
                                " AS " + Environment.NewLine +
                                " BEGIN " + Environment.NewLine +
                                " DECLARE @ENABLE_DEVICE_SCH SMALLINT =0; " + Environment.NewLine +
                                " DECLARE @GP_ID INTEGER =0; " + Environment.NewLine +
                                "  " + Environment.NewLine +
                                " IF(@COMPUTER_ID=0) " + Environment.NewLine +
                                " \tBEGIN " + Environment.NewLine +
                                " \t\tSELECT @ENABLE_DEVICE_SCH=ENABLE_DEVICE_SCH FROM  GROUP_SETTINGS_TABLE WHERE GROUP_ID = @GROUP_ID " + Environment.NewLine +
                                "  " + Environment.NewLine +
                                " \t\tIF(@ENABLE_DEVICE_SCH IS NULL) " + Environment.NewLine +
                                " \t\t\tBEGIN " + Environment.NewLine +
                                " \t\t\t\tSET @ENABLE_DEVICE_SCH=0; " + Environment.NewLine +
                                " \t\t\t\tUPDATE GROUP_SETTINGS_TABLE SET ENABLE_DEVICE_SCH=0 WHERE GROUP_ID = @GROUP_ID; " + Environment.NewLine +
                                " \t\t\tEND " + Environment.NewLine +
                                " \tEND " + Environment.NewLine +
                                " ELSE " + Environment.NewLine +
                                " \tBEGIN " + Environment.NewLine +
                                " \t\tIF(@OBJECT_TYPE = 1)  " + Environment.NewLine +
                                " \t\t\tBEGIN " + Environment.NewLine +
                                " \t\t \t\tSET @GP_ID = (SELECT CT.GROUP_ID FROM COMPUTER_TABLE CT WHERE CT.COMPUTER_ID=@COMPUTER_ID); " + Environment.NewLine +
                                " \t\t\tEND " + Environment.NewLine +
                                " \t\tELSE " + Environment.NewLine +
                                " \t\t\tBEGIN " + Environment.NewLine +
                                " \t\t\t\tSET @GP_ID = (SELECT CT.GROUP_ID FROM USER_TABLE CT  WHERE CT.USER_ID=@COMPUTER_ID); " + Environment.NewLine +
                                " \t\t\tEND " + Environment.NewLine +
                                "  " + Environment.NewLine +
                                " \t\tSELECT @ENABLE_DEVICE_SCH=ENABLE_DEVICE_SCH FROM  GROUP_SETTINGS_TABLE WHERE GROUP_ID = @GP_ID; " + Environment.NewLine +
                                "  " + Environment.NewLine +
                                " \t\tIF(@ENABLE_DEVICE_SCH IS NULL) " + Environment.NewLine +
                                " \t\t\tBEGIN " + Environment.NewLine +
                                " \t\t\t\tSET @ENABLE_DEVICE_SCH=0; " + Environment.NewLine +
                                " \t\t\t\tUPDATE GROUP_SETTINGS_TABLE SET ENABLE_DEVICE_SCH=0 WHERE GROUP_ID = @GP_ID; " + Environment.NewLine +
                                " \t\t\tEND " + Environment.NewLine +
                                " \tEND " + Environment.NewLine +
                                " SELECT @ENABLE_DEVICE_SCH; " + Environment.NewLine +
                                " END ";
            // The procedure text is handed back without being checked or run.
            return DataQuery;
        }

        /// <summary>
        /// Returns the body for ALLOWED_GET_ENABLE_AP, which returns a group's ENABLE_ALLOWED_LIST
        /// flag in a column of that name. Every parameter defaults to 0. SET NOCOUNT ON stops
        /// row-count messages, so the final SELECT is the only result the caller reads.
        /// </summary>
        public string ALTER_SP_ALLOWED_GET_ENABLE_AP()
        {
            // With @OBJECT_TYPE 0, the group flag is read only when @COMPUTER_ID is also 0. Any
            // other @COMPUTER_ID skips the read and returns 0. For other types, the group comes
            // from COMPUTER_TABLE (type 1) or USER_TABLE (other types). If no row is found, @GP_ID
            // stays 0 and the flag lookup uses group 0. In both branches a result of 0, including
            // a NULL read as 0, is written back to the group row. So an enabled flag is never
            // changed, and a missing flag becomes 0. Example: user 9 in group 4 with a NULL flag
            // returns 0 and sets group 4 to 0.
            string DataQuery = " ALTER PROCEDURE [dbo].[ALLOWED_GET_ENABLE_AP] " + Environment.NewLine +
                                " @GROUP_ID int= 0, " + Environment.NewLine +
                                " @COMPUTER_ID int =  0, " + Environment.NewLine +
                                " @OBJECT_TYPE INTEGER =0 " + Environment.NewLine +
                                " AS " + Environment.NewLine +
                                " BEGIN " + Environment.NewLine +
                                " -- SET NOCOUNT ON added to prevent extra result sets from interfering with SELECT statements. " + Environment.NewLine +
                                " SET NOCOUNT ON; " + Environment.NewLine +
                                "  " + Environment.NewLine +
                                " DECLARE @ENABLE_ALLOWED_LIST INT = 0; " + Environment.NewLine +
                                " DECLARE @GP_ID INTEGER = 0; " + Environment.NewLine +
                                " IF(@OBJECT_TYPE = 0)  " + Environment.NewLine +
                                " \tBEGIN " + Environment.NewLine +
                                " \t\t-- Insert statements for procedure here " + Environment.NewLine +
                                " \t\tIF(@COMPUTER_ID = 0) " + Environment.NewLine +
                                " \t\t\tBEGIN " + Environment.NewLine +
                                " \t\t\t\tSELECT @ENABLE_ALLOWED_LIST = ISNULL(GST.ENABLE_ALLOWED_LIST, 0) FROM GROUP_SETTINGS_TABLE GST WHERE GST.GROUP_ID = @GROUP_ID " + Environment.NewLine +
                                " \t\t\tEND " + Environment.NewLine +
                                "  " + Environment.NewLine +
                                " \t\tIF(@COMPUTER_ID = 0 AND @ENABLE_ALLOWED_LIST = 0) " + Environment.NewLine +
                                " \t\t\tBEGIN " + Environment.NewLine +
                                " \t\t\t\tUPDATE GROUP_SETTINGS_TABLE SET ENABLE_ALLOWED_LIST =0 WHERE GROUP_ID = @GROUP_ID " + Environment.NewLine +
                                " \t\t\tEND " + Environment.NewLine +
                                " \tEND " + Environment.NewLine +
                                " ELSE " + Environment.NewLine +
                                " \tBEGIN " + Environment.NewLine +
                                " \t\tIF(@OBJECT_TYPE = 1) " + Environment.NewLine +
                                " \t\t\tBEGIN " + Environment.NewLine +
                                " \t\t\t\tSELECT @GP_ID = GROUP_ID FROM COMPUTER_TABLE WHERE COMPUTER_ID = @COMPUTER_ID; " + Environment.NewLine +
                                " \t\t\tEND " + Environment.NewLine +
                                " \t\tELSE " + Environment.NewLine +
                                " \t\t\tBEGIN " + Environment.NewLine +
                                " \t\t\t\tSELECT @GP_ID = GROUP_ID FROM USER_TABLE WHERE USER_ID = @COMPUTER_ID; " + Environment.NewLine +
                                " \t\t\tEND " + Environment.NewLine +
                                " \t\t " + Environment.NewLine +
                                " \t\tSELECT @ENABLE_ALLOWED_LIST = GST.ENABLE_ALLOWED_LIST FROM GROUP_SETTINGS_TABLE GST WHERE GST.GROUP_ID = @GP_ID; " + Environment.NewLine +
                                "  " + Environment.NewLine +
                                " \t\tIF(@ENABLE_ALLOWED_LIST IS NULL) " + Environment.NewLine +
                                " \t\t\tBEGIN  " + Environment.NewLine +
                                " \t\t\t\tSET @ENABLE_ALLOWED_LIST = 0; " + Environment.NewLine +
                                " \t\t\tEND  " + Environment.NewLine +
                                "  " + Environment.NewLine +
                                " \t\tIF(@ENABLE_ALLOWED_LIST = 0) " + Environment.NewLine +
                                " \t\t\tBEGIN " + Environment.NewLine +
                                " \t\t\t\tUPDATE GROUP_SETTINGS_TABLE SET ENABLE_ALLOWED_LIST =0 WHERE GROUP_ID = @GP_ID " + Environment.NewLine +
                                " \t\t\tEND\t\t " + Environment.NewLine +
                                " \tEND " + Environment.NewLine +
                                "  " + Environment.NewLine +
                                " \tSELECT @ENABLE_ALLOWED_LIST AS [ENABLE_ALLOWED_LIST]; " + Environment.NewLine +
                                " END ";
            // The caller gets the full ALTER text and is responsible for executing it.
            return DataQuery;
        }

        /// <summary>
        /// Returns the body for DEVICE_BLOCK_GET_BLOCK_MSG_AP, which returns the block message for
        /// one object as RET_BLOCK_MSG. When the object has no DEVICE_BLOCK_TABLE row, the
        /// procedure creates one.
        /// </summary>
        public string ALTER_DEVICE_BLOCK_GET_BLOCK_MSG_AP()
        {
            // With @OBJECT_TYPE 1, INC_AP from COMPUTER_FEATURES is checked first. A value of 1
            // returns the fixed incompatible-license text, and the block table is not touched. A
            // value of 0, which is also forced for every other object type, makes sure a row
            // exists by inserting one with the message 'None', and then returns the stored
            // message. @INC_VALUE has no initial value, so a computer with no COMPUTER_FEATURES
            // row leaves it NULL. The same happens for any INC_AP other than 0 or 1. In those
            // cases neither branch runs, and the default single space is returned.
            string DataQuery = " ALTER PROCEDURE [dbo].[DEVICE_BLOCK_GET_BLOCK_MSG_AP] " + Environment.NewLine +
                                " @OBJECT_ID INTEGER, " + Environment.NewLine +
                                " @OBJECT_TYPE SMALLINT " + Environment.NewLine +
                                " AS " + Environment.NewLine +
                                " DECLARE  @INC_VALUE INTEGER; " + Environment.NewLine +
                                " DECLARE  @INTCOUNT INTEGER; " + Environment.NewLine +
                                " DECLARE  @RET_BLOCK_MSG VARCHAR(400) =' ' ;/* If @INC_VALUE = 2 THEN RET_BLOCK_MSG='Win 2003 Server is not supported for AccessPatrol!';*/ " + Environment.NewLine +
                                " BEGIN " + Environment.NewLine +
                                "  IF(@OBJECT_TYPE = 1)/*Check for license in user mode.*/ " + Environment.NewLine +
                                " \tBEGIN " + Environment.NewLine +
                                " \t\tSELECT @INC_VALUE=INC_AP FROM COMPUTER_FEATURES WHERE COMPUTER_ID=@OBJECT_ID ; " + Environment.NewLine +
                                " \tEND " + Environment.NewLine +
                                " ELSE  " + Environment.NewLine +
                                " \tBEGIN " + Environment.NewLine +
                                " \t\tSET @INC_VALUE = 0; /*Dont check for license in user mode.*/ " + Environment.NewLine +
                                " \tEND " + Environment.NewLine +
                                " \tIF(@INC_VALUE=1) " + Environment.NewLine +
                                " \t\tBEGIN " + Environment.NewLine +
                                " \t\t\tSET @RET_BLOCK_MSG='License is incompatible'; " + Environment.NewLine +
                                " \t\tEND " + Environment.NewLine +
                                " \tELSE IF(@INC_VALUE=0) " + Environment.NewLine +
                                " \t\tBEGIN " + Environment.NewLine +
                                " \t\t\tSELECT @INTCOUNT=COUNT(OBJECT_ID) FROM DEVICE_BLOCK_TABLE WHERE OBJECT_ID = @OBJECT_ID AND OBJECT_TYPE=@OBJECT_TYPE ; " + Environment.NewLine +
                                " \t\t\tIF (@INTCOUNT = 0) " + Environment.NewLine +
                                " \t\t\t\tBEGIN " + Environment.NewLine +
                                " \t\t\t\t\tINSERT INTO DEVICE_BLOCK_TABLE(OBJECT_ID,OBJECT_TYPE,BLOCK_MESSAGE) VALUES (@OBJECT_ID,@OBJECT_TYPE,'None'); " + Environment.NewLine +
                                " \t\t\t\tEND " + Environment.NewLine +
                                " \t\t\tSELECT  @RET_BLOCK_MSG=BLOCK_MESSAGE FROM DEVICE_BLOCK_TABLE WHERE OBJECT_ID = @OBJECT_ID AND OBJECT_TYPE=@OBJECT_TYPE " + Environment.NewLine +
                                " \t\tEND " + Environment.NewLine +
                                "  " + Environment.NewLine +
                                " SELECT @RET_BLOCK_MSG AS [RET_BLOCK_MSG]; " + Environment.NewLine +
                                " END ";
            // The text holds the whole procedure, and the caller runs it as a separate batch.
            return DataQuery;
        }

        /// <summary>
        /// Returns the body for DEVICE_BLOCK_SET_STATUS_AP, which stores a block message for an
        /// object, keyed by the pair of OBJECT_ID and OBJECT_TYPE. It returns no result set.
        /// </summary>
        public string ALTER_DEVICE_BLOCK_SET_STATUS_AP()
        {
            // The procedure first counts rows with the same pair. If any exist, every matching row
            // gets the new message. If none exist, one row is inserted. Example: calling it twice
            // for object 3, type 1, with different messages leaves one row holding the second
            // message. The message parameter is limited to 350 characters, which fits the
            // 400-character variable that DEVICE_BLOCK_GET_BLOCK_MSG_AP reads it into.
            string DataQuery = " ALTER PROCEDURE [dbo].[DEVICE_BLOCK_SET_STATUS_AP] " + Environment.NewLine +
                                " @OBJECT_ID INTEGER,@OBJECT_TYPE SMALLINT,@BLOCK_MESSAGE VARCHAR(350) " + Environment.NewLine +
                                " AS " + Environment.NewLine +
                                " DECLARE @COUNT INTEGER =0; " + Environment.NewLine +
                                " BEGIN " + Environment.NewLine +
                                " /* Procedure body */ " + Environment.NewLine +
                                " SET @COUNT = (SELECT COUNT(*) FROM DEVICE_BLOCK_TABLE WHERE OBJECT_ID = @OBJECT_ID AND OBJECT_TYPE = @OBJECT_TYPE); " + Environment.NewLine +
                                " IF(@COUNT > 0)  " + Environment.NewLine +
                                " \tBEGIN " + Environment.NewLine +
                                " \t\tUPDATE DEVICE_BLOCK_TABLE SET BLOCK_MESSAGE = @BLOCK_MESSAGE WHERE " + Environment.NewLine +
                                " \t\t\tOBJECT_ID = @OBJECT_ID AND OBJECT_TYPE=@OBJECT_TYPE; " + Environment.NewLine +
                                " \tEND " + Environment.NewLine +
                                " ELSE  " + Environment.NewLine +
                                " \tBEGIN " + Environment.NewLine +
                                " \t\tINSERT INTO DEVICE_BLOCK_TABLE (OBJECT_ID,OBJECT_TYPE, BLOCK_MESSAGE)  " + Environment.NewLine +
                                " \t\t\tVALUES (@OBJECT_ID, @OBJECT_TYPE, @BLOCK_MESSAGE)  " + Environment.NewLine +
                                " \tEND  " + Environment.NewLine +
                                " END ";
            // Like the other methods, this only returns SQL text and never runs it.
            return DataQuery;
        }
    }
}
