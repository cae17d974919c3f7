/*
 * Builds the T-SQL text for one upgrade step that redefines three SQL Server stored procedures and
 * removes a fourth. Each method joins string literals with Environment.NewLine, so the stored
 * procedure body keeps its line layout, and returns the result without touching a database. The
 * class holds no fields here, so the methods share no state and the code sets no call order
 * between them. Whoever runs the text must send each string as its own batch, because SQL Server
 * accepts ALTER PROCEDURE only as the sole statement of a batch. ALTER also fails unless the
 * procedure already exists.
 */
using System;

namespace CalnoRa.UpgradeSQL
{
    partial class clsUpgradeSql_5_3_2_0
    {
        public String ALTER_PCUSER_GET_OPERATOR_GROUP_ID_AP()
        {
            // The count acts as a guard. When the operator has no OPERATOR_GROUP_TABLE row for
            // @GROUP_ID, the count is 0 and the procedure ends without returning any result set,
            // which is not the same as returning an empty one. Next, the licence mode is read from
            // the REGISTRATION_TABLE row with SOLUTION=0. If no such row exists, the variable
            // stays NULL, IF(NULL=0) is false under default ANSI_NULLS, and the terminal-server
            // branches run. Those branches add a USER_FEATURES join, so a row needs UF.EAP=1 for
            // the user as well as CF.EAP=1 for the computer.
            String strQry = " ALTER PROCEDURE [dbo].[PCUSER_GET_OPERATOR_GROUP_ID_AP]( " + System.Environment.NewLine +
                                " @GROUP_ID SMALLINT, @OPERATOR_ID INTEGER, @MODE SMALLINT) " + System.Environment.NewLine +
                                "  " + System.Environment.NewLine +
                                " AS " + System.Environment.NewLine +
                                " DECLARE  @MODE_OF_LICENCE SMALLINT; " + System.Environment.NewLine +
                                " DECLARE  @GROUP_COUNT INTEGER; " + System.Environment.NewLine +
                                "  " + System.Environment.NewLine +
                                " DECLARE  @GROUP_COUNT_IP INTEGER; " + System.Environment.NewLine +
                                "  " + System.Environment.NewLine +
                                " DECLARE @TTL TABLE (GROUP_ID INTEGER, GROUP_COUNT INTEGER); " + System.Environment.NewLine +
                                "  " + System.Environment.NewLine +
                                " BEGIN " + System.Environment.NewLine +
                                " \tSELECT @GROUP_COUNT=COUNT(GROUP_ID) FROM OPERATOR_GROUP_TABLE WHERE OPERATOR_ID=@OPERATOR_ID AND GROUP_ID=@GROUP_ID; " + System.Environment.NewLine +
                                " \tIF(@GROUP_COUNT>0) " + System.Environment.NewLine +
                                " \t\tBEGIN " + System.Environment.NewLine +
                                " \t\tIF(@MODE=0) " + System.Environment.NewLine +
                                " \t\t\t/*PC MODE*/ " + System.Environment.NewLine +
                                " \t\t\tBEGIN " + System.Environment.NewLine +
                                " \t\t\t\tSELECT @MODE_OF_LICENCE=MODE_OF_LICENCE FROM REGISTRATION_TABLE WHERE SOLUTION=0 ; " + System.Environment.NewLine +
                                " \t\t\t\tIF(@MODE_OF_LICENCE=0) " + System.Environment.NewLine +
                                " \t\t\t\t\tBEGIN " + System.Environment.NewLine +
                                " \t\t\t\t\t/*COMPUTER*/ " + System.Environment.NewLine +
                                " \t\t\t\t\t\tIF(@GROUP_ID=1) " + System.Environment.NewLine +
                                " \t\t\t\t\t\t\tBEGIN " + System.Environment.NewLine +
                                " \t\t\t\t\t\t\t\tSELECT DISTINCT UT.USER_ID AS PCUSER_ID,UT.USER_NAME AS PCUSER_NAME , UT.LOGIN_COUNT AS [LOGIN_STATUS]    " + System.Environment.NewLine +
                                " \t\t\t\t\t\t\t\tFROM USER_TABLE UT,COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF,COMPUTER_TABLE CT,OPERATOR_GROUP_TABLE OT " + System.Environment.NewLine +
                                " \t\t\t\t\t\t\t\tWHERE CUT.USER_ID=UT.USER_ID AND CUT.COMPUTER_ID=CF.COMPUTER_ID AND CF.EAP=1 AND CT.COMPUTER_ID=CUT.COMPUTER_ID AND  " + System.Environment.NewLine +
                                " \t\t\t\t\t\t\t\t( CT.GROUP_ID= OT.GROUP_ID AND OT.OPERATOR_ID=@OPERATOR_ID) " + System.Environment.NewLine +
                                " \t\t\t\t\t\t\tEND " + System.Environment.NewLine +
                                " \t\t\t\t\t\tELSE " + System.Environment.NewLine +
                                " \t\t\t\t\t\t\tBEGIN " + System.Environment.NewLine +
                                " \t\t\t\t\t\t\t\tINSERT INTO @TTL EXECUTE GET_CHILDREN @GROUP_ID ; " + System.Environment.NewLine +
                                "  " + System.Environment.NewLine +
                                " \t\t\t\t\t\t\t\tSELECT DISTINCT UT.USER_ID as PCUSER_ID,UT.USER_NAME AS PCUSER_NAME, UT.LOGIN_COUNT AS [LOGIN_STATUS]  " + System.Environment.NewLine +
                                " \t\t\t\t\t\t\t\tFROM COMPUTER_TABLE CT, COMPUTER_USER_TABLE CUT, USER_TABLE UT, COMPUTER_FEATURES CF,OPERATOR_GROUP_TABLE OT " + System.Environment.NewLine +
                                " \t\t\t\t\t\t\t\tWHERE CT.GROUP_ID IN (SELECT GROUP_ID FROM @TTL) AND (OT.GROUP_ID= CT.GROUP_ID OR OT.GROUP_ID= UT.GROUP_ID)  " + System.Environment.NewLine +
                                " \t\t\t\t\t\t\t\t\tAND CT.COMPUTER_ID = CUT.COMPUTER_ID  " + System.Environment.NewLine +
                                " \t\t\t\t\t\t\t\t\tAND CUT.USER_ID=UT.USER_ID AND CUT.COMPUTER_ID=CF.COMPUTER_ID  AND CF.EAP=1 \t\t " + System.Environment.NewLine +
                                " \t\t\t\t\t\t\t\t\tAND  ( CT.GROUP_ID= OT.GROUP_ID AND OT.OPERATOR_ID=@OPERATOR_ID) " + System.Environment.NewLine +
                                " \t\t\t\t\t\t\tEND " + System.Environment.NewLine +
                                " \t\t\t\t\tEND " + System.Environment.NewLine +
                                " \t\t\t\tELSE " + System.Environment.NewLine +
                                " \t\t\t\t\tBEGIN " + System.Environment.NewLine +
                                " \t\t\t\t\t\t/*TERMINAL SERVER*/ " + System.Environment.NewLine +
                                " \t\t\t\t\t\tIF(@GROUP_ID=1) " + System.Environment.NewLine +
                                " \t\t\t\t\t\t\tBEGIN " + System.Environment.NewLine +
                                " \t\t\t\t\t\t\t\tSELECT DISTINCT UT.USER_ID AS PCUSER_ID,UT.USER_NAME AS PCUSER_NAME, UT.LOGIN_COUNT AS [LOGIN_STATUS]  " + System.Environment.NewLine +
                                " \t\t\t\t\t\t\t\tFROM USER_TABLE UT,COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF ,USER_FEATURES UF ,COMPUTER_TABLE CT,OPERATOR_GROUP_TABLE OT " + System.Environment.NewLine +
                                " \t\t\t\t\t\t\t\tWHERE CUT.USER_ID=UT.USER_ID  AND CUT.COMPUTER_ID=CF.COMPUTER_ID AND CF.EAP=1 AND UF.USER_ID=CUT.USER_ID  " + System.Environment.NewLine +
                                " \t\t\t\t\t\t\t\tAND UT.USER_ID= UF.USER_ID AND UF.EAP=1 AND CT.COMPUTER_ID=CUT.COMPUTER_ID  " + System.Environment.NewLine +
                                " \t\t\t\t\t\t\t\tAND ( CT.GROUP_ID= OT.GROUP_ID AND OT.OPERATOR_ID=@OPERATOR_ID) " + System.Environment.NewLine +
                                "  " + System.Environment.NewLine +
                                " \t\t\t\t\t\t\tEND " + System.Environment.NewLine +
                                " \t\t\t\t\t\tELSE " + System.Environment.NewLine +
                                " \t\t\t\t\t\t\tBEGIN " + System.Environment.NewLine +
                                " \t\t\t\t\t\t\t\tINSERT INTO @TTL EXECUTE GET_CHILDREN @GROUP_ID ; " + System.Environment.NewLine +
                                "  " + System.Environment.NewLine +
                                " \t\t\t\t\t\t\t\tSELECT DISTINCT UT.USER_ID AS PCUSER_ID,UT.USER_NAME AS PCUSER_NAME, UT.LOGIN_COUNT AS [LOGIN_STATUS]  " + System.Environment.NewLine +
                                " \t\t\t\t\t\t\t\tFROM COMPUTER_TABLE CT, COMPUTER_USER_TABLE CUT, USER_TABLE UT,COMPUTER_FEATURES CF, USER_FEATURES UF,OPERATOR_GROUP_TABLE OT " + System.Environment.NewLine +
                                " \t\t\t\t\t\t\t\tWHERE CT.GROUP_ID IN (SELECT GROUP_ID FROM @TTL) AND (OT.GROUP_ID= CT.GROUP_ID OR OT.GROUP_ID= UT.GROUP_ID) " + System.Environment.NewLine +
                                " \t\t\t\t\t\t\t\t\tAND CT.COMPUTER_ID = CUT.COMPUTER_ID AND CUT.USER_ID=UT.USER_ID " + System.Environment.NewLine +
                                " \t\t\t\t\t\t\t\t\tAND CUT.COMPUTER_ID=CF.COMPUTER_ID AND CF.EAP=1 AND UF.USER_ID=CUT.USER_ID AND UT.USER_ID= UF.USER_ID AND UF.EAP=1 " + System.Environment.NewLine +
                                " \t\t\t\t\t\t\t\t\tAND ( CT.GROUP_ID= OT.GROUP_ID AND OT.OPERATOR_ID=@OPERATOR_ID) " + System.Environment.NewLine +
                                " \t\t\t\t\t\t\tEND " + System.Environment.NewLine +
                                " \t\t\t\tEND " + System.Environment.NewLine +
                                " \t\t\tEND " + System.Environment.NewLine +
                                " \t\tELSE " + System.Environment.NewLine +
                                " \t\t/*USER MODE*/ " + System.Environment.NewLine +
                                " \t\t\tBEGIN " + System.Environment.NewLine +
                                " \t\t\t\tSELECT @MODE_OF_LICENCE=MODE_OF_LICENCE FROM REGISTRATION_TABLE WHERE SOLUTION=0 ; " + System.Environment.NewLine +
                                " \t\t\t\tIF(@MODE_OF_LICENCE=0) " + System.Environment.NewLine +
                                " \t\t\t\t\tBEGIN " + System.Environment.NewLine +
                                " \t\t\t\t\t\t/*COMPUTER*/ " + System.Environment.NewLine +
                                " \t\t\t\t\t\tIF(@GROUP_ID=2) " + System.Environment.NewLine +
                                " \t\t\t\t\t\t\tBEGIN " + System.Environment.NewLine +
                                " \t\t\t\t\t\t\t\tSELECT DISTINCT CT.COMPUTER_ID AS PCUSER_ID, CT.COMPUTER_NAME AS PCUSER_NAME, CT.CONNECTION_STATUS  AS [LOGIN_STATUS]  " + System.Environment.NewLine +
                                " \t\t\t\t\t\t\t\tFROM COMPUTER_TABLE CT,COMPUTER_FEATURES CF,COMPUTER_USER_TABLE CUT, USER_TABLE UT,OPERATOR_GROUP_TABLE OT " + System.Environment.NewLine +
                                " \t\t\t\t\t\t\t\tWHERE CT.COMPUTER_ID=CF.COMPUTER_ID AND CF.EAP=1 AND CUT.COMPUTER_ID= CT.COMPUTER_ID AND CUT.USER_ID=UT.USER_ID " + System.Environment.NewLine +
                                " \t\t\t\t\t\t\t\t\tAND (UT.GROUP_ID= OT.GROUP_ID AND OT.OPERATOR_ID=@OPERATOR_ID) " + System.Environment.NewLine +
                                " \t\t\t\t\t\t\tEND " + System.Environment.NewLine +
                                " \t\t\t\t\t\tELSE " + System.Environment.NewLine +
                                " \t\t\t\t\t\t\tBEGIN " + System.Environment.NewLine +
                                " \t\t\t\t\t\t\t\tINSERT INTO @TTL EXECUTE GET_CHILDREN @GROUP_ID ; " + System.Environment.NewLine +
                                "  " + System.Environment.NewLine +
                                " \t\t\t\t\t\t\t\tSELECT DISTINCT CT.COMPUTER_ID AS PCUSER_ID,CT.COMPUTER_NAME AS PCUSER_NAME, CT.CONNECTION_STATUS  AS [LOGIN_STATUS]  " + System.Environment.NewLine +
                                " \t\t\t\t\t\t\t\tFROM COMPUTER_TABLE CT, COMPUTER_USER_TABLE CUT, USER_TABLE UT,COMPUTER_FEATURES CF,OPERATOR_GROUP_TABLE OT " + System.Environment.NewLine +
                                " \t\t\t\t\t\t\t\tWHERE UT.GROUP_ID IN (SELECT GROUP_ID FROM @TTL) AND (OT.GROUP_ID= CT.GROUP_ID OR OT.GROUP_ID= UT.GROUP_ID)  " + System.Environment.NewLine +
                                " \t\t\t\t\t\t\t\t\tAND UT.USER_ID = CUT.USER_ID AND CUT.COMPUTER_ID=CT.COMPUTER_ID  " + System.Environment.NewLine +
                                " \t\t\t\t\t\t\t\t\tAND CT.COMPUTER_ID=CF.COMPUTER_ID AND CF.COMPUTER_ID= CUT.COMPUTER_ID AND CF.EAP=1 " + System.Environment.NewLine +
                                " \t\t\t\t\t\t\t\t\tAND (UT.GROUP_ID= OT.GROUP_ID AND OT.OPERATOR_ID=@OPERATOR_ID) " + System.Environment.NewLine +
                                " \t\t\t\t\t\t\tEND " + System.Environment.NewLine +
                                " \t\t\t\t\tEND " + System.Environment.NewLine +
                                " \t\t\t\tELSE " + System.Environment.NewLine +
                                " \t\t\t\t\tBEGIN " + System.Environment.NewLine +
                                " \t\t\t\t\t\t/*TERMINAL SERVER*/ " + System.Environment.NewLine +
                                " \t\t\t\t\t\tIF(@GROUP_ID=2) " + System.Environment.NewLine +
                                " \t\t\t\t\t\t\tBEGIN " + System.Environment.NewLine +
                                " \t\t\t\t\t\t\t\tSELECT DISTINCT CT.COMPUTER_ID AS PCUSER_ID, CT.COMPUTER_NAME AS PCUSER_NAME, CT.CONNECTION_STATUS  AS [LOGIN_STATUS]  " + System.Environment.NewLine +
                                " \t\t\t\t\t\t\t\tFROM COMPUTER_TABLE CT,COMPUTER_FEATURES CF,USER_FEATURES UF, COMPUTER_USER_TABLE CUT,USER_TABLE UT,OPERATOR_GROUP_TABLE OT " + System.Environment.NewLine +
                                " \t\t\t\t\t\t\t\tWHERE CT.COMPUTER_ID=CF.COMPUTER_ID AND CUT.USER_ID=UT.USER_ID AND CUT.COMPUTER_ID=CT.COMPUTER_ID AND CUT.USER_ID= UF.USER_ID " + System.Environment.NewLine +
                                " \t\t\t\t\t\t\t\tAND CUT.COMPUTER_ID=CF.COMPUTER_ID AND UF.EAP=1 AND CF.EAP=1 AND (UT.GROUP_ID= OT.GROUP_ID AND OT.OPERATOR_ID=@OPERATOR_ID) " + System.Environment.NewLine +
                                " \t\t\t\t\t\t\tEND " + System.Environment.NewLine +
                                " \t\t\t\t\t\tELSE " + System.Environment.NewLine +
                                " \t\t\t\t\t\t\tBEGIN " + System.Environment.NewLine +
                                " \t\t\t\t\t " + System.Environment.NewLine +
                                " \t\t\t\t\t\t\t\tINSERT INTO @TTL EXECUTE GET_CHILDREN @GROUP_ID ; " + System.Environment.NewLine +
                                "  " + System.Environment.NewLine +
                                " \t\t\t\t\t\t\t\tSELECT DISTINCT CT.COMPUTER_ID AS PCUSER_ID,CT.COMPUTER_NAME AS PCUSER_NAME, CT.CONNECTION_STATUS  AS [LOGIN_STATUS]  " + System.Environment.NewLine +
                                " \t\t\t\t\t\t\t\tFROM COMPUTER_TABLE CT, COMPUTER_USER_TABLE CUT, USER_TABLE UT,COMPUTER_FEATURES CF,USER_FEATURES UF,OPERATOR_GROUP_TABLE OT " + System.Environment.NewLine +
                                " \t\t\t\t\t\t\t\tWHERE UT.GROUP_ID IN (SELECT GROUP_ID FROM @TTL) AND (OT.GROUP_ID= CT.GROUP_ID OR OT.GROUP_ID= UT.GROUP_ID)  " + System.Environment.NewLine +
                                " \t\t\t\t\t\t\t\t\tAND UT.USER_ID = CUT.USER_ID AND CUT.COMPUTER_ID=CT.COMPUTER_ID " + System.Environment.NewLine +
                                " \t\t\t\t\t\t\t\t\tAND CT.COMPUTER_ID=CF.COMPUTER_ID AND CF.COMPUTER_ID= CUT.COMPUTER_ID AND CF.EAP=1 AND UF.USER_ID=CUT.USER_ID AND UF.EAP=1 " + System.Environment.NewLine +
                                " \t\t\t\t\t\t\t\t\tAND (UT.GROUP_ID= OT.GROUP_ID AND OT.OPERATOR_ID=@OPERATOR_ID) " + System.Environment.NewLine +
                                " \t\t\t\t\t\t\tEND " + System.Environment.NewLine +
                                " \t\tEND " + System.Environment.NewLine +
                                " \tEND " + System.Environment.NewLine +
                                " END " + System.Environment.NewLine +
                                " END ";

            // In the GET_CHILDREN branches, INSERT ... EXECUTE works only while that procedure's
            // result set has two columns that convert to GROUP_ID and GROUP_COUNT. The trailing
            // AND then requires the computer's group (user listing) or the user's group (computer
            // listing) to be one the operator holds, so a row passes only if its group is in both
            // @TTL and the operator's groups. Example: operator 7, group 5, mode 0, licence 0,
            // GET_CHILDREN yields 5 and 6, and the operator holds 5 and 9. Only users on EAP
            // computers in group 5 come back, each once because of DISTINCT.
            return strQry;
        }

        /// <summary>
        /// Returns the ALTER text for a procedure that writes the backup schedule: the enable flag,
        /// the daily, weekly or monthly choice, the weekday or month selection, the start time and
        /// the path. The UPDATE has no WHERE clause, so every row of SETTINGS_TABLE receives the
        /// same values.
        /// </summary>
        public String ALTER_SETTINGS_SET_BACKUP_SCH()
        {
            // @START_TIME is first cast to DATETIME and then converted to TIME with style 108, so
            // a string SQL Server cannot read as a date or time raises a conversion error.
            // BACKUP_START_TIME is assigned the @START_TIME string itself, so the stored value is
            // the text exactly as the caller sent it, for example '23:30:00'.
            String strQry = " ALTER PROCEDURE [dbo].[SETTINGS_SET_BACKUP_SCH] " + System.Environment.NewLine +
                                " \t@ENABLE_SCH SMALLINT,@DAILY_WEEKLY_MONTHLY INTEGER,@WEEKDAYS_MONTHS INTEGER, " + System.Environment.NewLine +
                                " \t@START_TIME NVARCHAR(30),@BACKUP_PATH VARCHAR(500) " + System.Environment.NewLine +
                                " AS " + System.Environment.NewLine +
                                " BEGIN    " + System.Environment.NewLine +
                                "      DECLARE @_START_TIME AS TIME;  " + System.Environment.NewLine +
                                " \t SET @_START_TIME=CONVERT(TIME,CAST(@START_TIME AS DATETIME),108); " + System.Environment.NewLine +
                                " \t UPDATE SETTINGS_TABLE  " + System.Environment.NewLine +
                                " \t SET\tENABLE_BACKUP_SCH=@ENABLE_SCH,\tBACKUP_DAILY_WEEKLY_MONTHLY=@DAILY_WEEKLY_MONTHLY, " + System.Environment.NewLine +
                                " \t\t\tBACKUP_WEEKDAYS_MONTHS=@WEEKDAYS_MONTHS,BACKUP_START_TIME=@START_TIME, BACKUP_PATH=@BACKUP_PATH;   " + System.Environment.NewLine +
                                " END ;";
            // The text is only returned; executing it against the database is left to the code
            // that calls this method.
            return strQry;
        }

        /// <summary>
        /// Returns a statement that removes START_DEL_URL rather than altering it. SQL Server
        /// raises an error when no procedure of that name exists, so running this step a second
        /// time against the same database fails.
        /// </summary>
        public String ALTER_START_DEL_URL()
        {
            // The procedure name has no schema prefix, so SQL Server resolves it through the
            // default schema of the user who runs the statement, unlike the [dbo]-qualified ALTER
            // statements in this class.
            String strQry = " DROP PROCEDURE START_DEL_URL ;";
            return strQry;
        }

        public String ALTER_AUTO_DEL_SCH()
        {
            // When no schedule row matches, the SELECT leaves the variables at their declared
            // defaults. @DELFROMDAY therefore stays 0 (the literal '0' converts to the integer 0)
            // and the result is -2. When several rows match, the values come from one of them. The
            // three IF tests are separate rather than chained with ELSE, but @SCHTYPE holds a
            // single value, so at most one block runs. 'BOTH' clears URL_LOG_TABLE, BW_LOG_TABLE
            // and APP_LOG_TABLE, 'DEL_URL' clears the first two, and 'DEL_APPLICATION' clears only
            // the third.
            String strQry = " ALTER PROCEDURE [dbo].[AUTO_DEL_SCH] " + System.Environment.NewLine +
                            "   @SCH_TIME VARCHAR(20) = '' " + System.Environment.NewLine +
                            " AS " + System.Environment.NewLine +
                            " DECLARE  @DELFROMDAY INTEGER = '0'; " + System.Environment.NewLine +
                            " DECLARE  @SCHTYPE VARCHAR(200) = 'BOTH'; " + System.Environment.NewLine +
                            " DECLARE @RETVAL INTEGER =0; " + System.Environment.NewLine +
                            " BEGIN     " + System.Environment.NewLine +
                            "   \t SELECT @DELFROMDAY=DB_SCH.DB_SCH_DAYS,@SCHTYPE= DB_SCH.DB_SCH_TYPE FROM DB_SCHEDULE DB_SCH    " + System.Environment.NewLine +
                            "  \t WHERE DB_SCH.DB_SCH_STATUS = 1 AND DB_SCH.DB_SCH_ONTIME = @SCH_TIME ;   " + System.Environment.NewLine +
                            "   IF(@DELFROMDAY <> 0)     " + System.Environment.NewLine +
                            "      BEGIN    " + System.Environment.NewLine +
                            "   \t\tIF(@SCHTYPE = 'BOTH')  " + System.Environment.NewLine +
                            "   \t\t\tBEGIN  " + System.Environment.NewLine +
                            "  \t\t\t\t DELETE FROM URL_LOG_TABLE   WHERE CAST(VISITED_TIME AS DATE)<= DATEADD(DAY,-@DELFROMDAY,GETDATE());   " + System.Environment.NewLine +
                            "  \t        \t DELETE FROM BW_LOG_TABLE    WHERE  CAST(VISITED_TIME AS DATE) <= DATEADD(DAY,-@DELFROMDAY,GETDATE());    " + System.Environment.NewLine +
                            "  \t    \t\t DELETE FROM APP_LOG_TABLE   WHERE CAST(START_TIME AS DATE)<= DATEADD(DAY,-@DELFROMDAY,GETDATE());    " + System.Environment.NewLine +
                            "                  SET @RETVAL =1 ;  " + System.Environment.NewLine +
                            "      \t\tEND  " + System.Environment.NewLine +
                            "          IF(@SCHTYPE = 'DEL_URL')   " + System.Environment.NewLine +
                            "  \t\t\tBEGIN  " + System.Environment.NewLine +
                            "  \t\t\t\t DELETE FROM URL_LOG_TABLE   WHERE CAST(VISITED_TIME  AS DATE) <= DATEADD(DAY,-@DELFROMDAY , GETDATE());   " + System.Environment.NewLine +
                            "  \t        \t DELETE FROM BW_LOG_TABLE    WHERE  CAST(VISITED_TIME AS DATE) <= DATEADD(DAY,-@DELFROMDAY ,  GETDATE());   " + System.Environment.NewLine +
                            "                  SET @RETVAL =1 ;  " + System.Environment.NewLine +
                            "      \t\tEND  " + System.Environment.NewLine +
                            "          IF(@SCHTYPE = 'DEL_APPLICATION')   " + System.Environment.NewLine +
                            "  \t\t\tBEGIN  " + System.Environment.NewLine +
                            "  \t    \t\t DELETE FROM APP_LOG_TABLE   WHERE CAST(START_TIME AS DATE)<= DATEADD(DAY,-@DELFROMDAY , GETDATE());   " + System.Environment.NewLine +
                            "                  SET @RETVAL =1 ;  " + System.Environment.NewLine +
                            "      \t\tEND  " + System.Environment.NewLine +
                            "      END     " + System.Environment.NewLine +
                            "   ELSE    " + System.Environment.NewLine +
                            "     BEGIN   " + System.Environment.NewLine +
                            "  \t  SET @RETVAL = -2;   " + System.Environment.NewLine +
                            "     END    " + System.Environment.NewLine +
                            "     SELECT @RETVAL AS [RETVAL]; " + System.Environment.NewLine +
                            "   END; "
                            ;
            // Each cutoff compares a DATE with a DATETIME, so the DATE is widened to midnight
            // while GETDATE keeps the current time of day. Example: with 30 days at 14:00 on day
            // D, the cutoff is D-30 at 14:00. A row visited at 23:00 on D-30 casts to D-30 00:00,
            // which is not later than the cutoff, so it is deleted, while rows from D-29 are kept.
            // A negative day count moves the cutoff into the future, so every past row and rows
            // dated up to that many days ahead are deleted.
            return strQry;
        }

    }
}
