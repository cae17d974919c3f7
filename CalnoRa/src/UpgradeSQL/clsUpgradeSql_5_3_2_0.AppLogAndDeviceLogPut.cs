/*
 * Builds the T-SQL text of four ALTER PROCEDURE statements, one public method per stored
 * procedure, each returning a single string whose lines are joined with Environment.NewLine and
 * executing nothing itself. APP_LOG_PUT accumulates application active time per hour,
 * DEVICE_LOG_PUT_AP inserts or updates a device row and reports which it did, GET_DEVICELOG_COUNT
 * counts device rows for an identifier, and USB_FILE_PUT_AP records a file operation against a
 * device. The procedures share tables rather than state. DEVICE_LOG_TABLE rows keyed by
 * DEVICE_APR_ID and COMPUTER_USER_ID are written by DEVICE_LOG_PUT_AP and read by the other two
 * device procedures. Because every string uses ALTER, each procedure must already exist in the
 * target database.
 */
using System;

namespace CalnoRa.UpgradeSQL
{
    partial class clsUpgradeSql_5_3_2_0
    {
        public string ALTER_SP_APP_LOG_PUT()
        {
            // The exclude lookup runs only when SETTINGS_TABLE.ENABLE_UPLOAD_APPLICATIONS is 0. It
            // matches when the incoming name contains any EX_APP_NAME as a substring, ignoring
            // case, so an excluded name CHAT also hides a name such as GroupChat Client. A SELECT
            // assignment that finds no row leaves the variable as it was, so @APP_EXCLUDED stays 0
            // and the entry is logged. With several matches it takes the value from one of them.
            // Any nonzero id skips the whole insert or update block and produces no result.
            string strUpgrade_ = " ALTER PROCEDURE [dbo].[APP_LOG_PUT] " + Environment.NewLine +
                                " @APP_NAME VARCHAR(3000), " + Environment.NewLine +
                                " @APP_DESC VARCHAR(3000), " + Environment.NewLine +
                                " @APP_DATE DATE, " + Environment.NewLine +
                                " @APP_HOUR TIME, " + Environment.NewLine +
                                " @ACTIVE_PERIOD INTEGER, " + Environment.NewLine +
                                " @COMP_USER_ID INTEGER, " + Environment.NewLine +
                                " @BLOCKED_STATUS SMALLINT, " + Environment.NewLine +
                                " @ISALIVE SMALLINT " + Environment.NewLine +
                                " AS " + Environment.NewLine +
                                " DECLARE  @APP_COUNT BIGINT; " + Environment.NewLine +
                                " DECLARE  @SUM_ACTIVETIME BIGINT; " + Environment.NewLine +
                                " DECLARE  @ACTIVETIME BIGINT; " + Environment.NewLine +
                                " DECLARE  @APP_ID BIGINT; " + Environment.NewLine +
                                " DECLARE  @APP_ENABLE_EXCLUDE SMALLINT; " + Environment.NewLine +
                                " DECLARE  @APP_EXCLUDED BIGINT; " + Environment.NewLine +
                                " DECLARE  @APP_MASTER_ID BIGINT; " + Environment.NewLine +
                                " DECLARE  @_APP_MASTER_ID BIGINT; " + Environment.NewLine +
                                " BEGIN " + Environment.NewLine +
                                "  " + Environment.NewLine +
                                " /*------------Adding of active time is done as client will send the active time of that time and server will have to calculate the " + Environment.NewLine +
                                " active time of that hour, for that application and for that CUID------------------------------------*/ " + Environment.NewLine +
                                "  " + Environment.NewLine +
                                " SET @APP_ENABLE_EXCLUDE = 0; " + Environment.NewLine +
                                " SET @APP_EXCLUDED = 0; " + Environment.NewLine +
                                "  " + Environment.NewLine +
                                " SELECT @APP_ENABLE_EXCLUDE=SETTINGS_TABLE.ENABLE_UPLOAD_APPLICATIONS FROM SETTINGS_TABLE ; " + Environment.NewLine +
                                " SELECT @APP_MASTER_ID= APP_ID FROM APP_MASTER_TABLE AMT WHERE UPPER(AMT.APP_NAME)=UPPER(@APP_NAME) AND UPPER(AMT.APP_DESC)= UPPER(@APP_DESC); " + Environment.NewLine +
                                "  " + Environment.NewLine +
                                " IF(@APP_ENABLE_EXCLUDE = 0) " + Environment.NewLine +
                                " BEGIN " + Environment.NewLine +
                                " /**CHECK FROM EXCLUDE TABLE IF APPLICATION EXISTS THEN RETURN APP_ID*/ " + Environment.NewLine +
                                " SELECT @APP_EXCLUDED=EX_APP_TABLE.EX_APP_ID FROM EX_APP_TABLE " + Environment.NewLine +
                                " WHERE UPPER(@APP_NAME) LIKE '%'+ UPPER(EX_APP_TABLE.EX_APP_NAME) +'%' ; " + Environment.NewLine +
                                " END " + Environment.NewLine +
                                "  " + Environment.NewLine +
                                " IF(@APP_EXCLUDED = 0)  /*APPLICATION DOES NOT EXISTS IN EXCLUDE TABLE. INSERT/UPDATE IN APP_LOG_TABLE*/ " + Environment.NewLine +
                                " BEGIN " + Environment.NewLine +
                                "  " + Environment.NewLine +
                                " \t        SELECT @APP_COUNT=COUNT(*) FROM APP_LOG_TABLE ALT JOIN APP_MASTER_TABLE AMT ON AMT.APP_ID=ALT.APP_MASTER_ID AND " + Environment.NewLine +
                                " \t\t\t\tUPPER(AMT.APP_NAME)=UPPER(@APP_NAME) AND UPPER(AMT.APP_DESC)= UPPER(@APP_DESC) AND  " + Environment.NewLine +
                                " \t\t\t\tALT.APP_DATE = @APP_DATE AND ALT.APP_HOUR = @APP_HOUR AND ALT.COMP_USER_ID = @COMP_USER_ID " + Environment.NewLine +
                                "  " + Environment.NewLine +
                                " \tEXEC @APP_MASTER_ID=PUT_DATA_APPL_MASTER_TABLE @APP_NAME, @APP_DESC ; " + Environment.NewLine +
                                "  " + Environment.NewLine +
                                " \tIF(@APP_COUNT= 0) " + Environment.NewLine +
                                " \t\tBEGIN " + Environment.NewLine +
                                " \t\t\tINSERT INTO APP_LOG_TABLE (APP_MASTER_ID ,APP_DATE, APP_HOUR, ACTIVE_PERIOD,COMP_USER_ID,BLOCKED_STATUS,ISALIVE) " + Environment.NewLine +
                                " \t\t\t    VALUES(@APP_MASTER_ID, @APP_DATE, @APP_HOUR,@ACTIVE_PERIOD,@COMP_USER_ID,@BLOCKED_STATUS, @ISALIVE); " + Environment.NewLine +
                                " \t\tEND " + Environment.NewLine +
                                " \tELSE " + Environment.NewLine +
                                " \t\tBEGIN " + Environment.NewLine +
                                " \t\t\t/*-------------GET THE ACTIVE TIME FROM TABLE AND SUM WITH CURRENT ACTIVE TIME-----------------*/ " + Environment.NewLine +
                                " \t\t\tSELECT @ACTIVETIME=ALT.ACTIVE_PERIOD, @APP_ID=ALT.APP_ID FROM APP_LOG_TABLE ALT JOIN APP_MASTER_TABLE AMT ON AMT.APP_ID=ALT.APP_MASTER_ID " + Environment.NewLine +
                                " \t\t\t\tWHERE UPPER(AMT.APP_NAME)=UPPER(@APP_NAME) AND UPPER(AMT.APP_DESC)= UPPER(@APP_DESC) AND   " + Environment.NewLine +
                                " \t\t\t\t\tALT.APP_DATE = @APP_DATE AND ALT.APP_HOUR = @APP_HOUR AND ALT.COMP_USER_ID = @COMP_USER_ID; " + Environment.NewLine +
                                "  " + Environment.NewLine +
                                " \t\t\tSET @SUM_ACTIVETIME = @ACTIVETIME + @ACTIVE_PERIOD; " + Environment.NewLine +
                                "  " + Environment.NewLine +
                                " \t\t\tUPDATE APP_LOG_TABLE SET APP_MASTER_ID = @APP_MASTER_ID, " + Environment.NewLine +
                                " \t\t\t\t\tAPP_DATE = @APP_DATE, ACTIVE_PERIOD = @SUM_ACTIVETIME, COMP_USER_ID = @COMP_USER_ID, " + Environment.NewLine +
                                " \t\t\t\t\tBLOCKED_STATUS = @BLOCKED_STATUS, ISALIVE= @ISALIVE  WHERE APP_ID = @APP_ID; " + Environment.NewLine +
                                " \t\tEND " + Environment.NewLine +
                                " END " + Environment.NewLine +
                                "  " + Environment.NewLine +
                                " END ";

            // Nothing runs here. The string holds a single ALTER PROCEDURE with no GO separator,
            // and SQL Server requires that statement to begin its own batch, so it has to be
            // executed as a batch by itself.
            return strUpgrade_;
        }

        /// <summary>
        /// Returns the ALTER text for DEVICE_LOG_PUT_AP, an upsert of DEVICE_LOG_TABLE keyed on
        /// DEVICE_APR_ID together with the COMPUTER_USER_ID resolved from the computer and user
        /// ids.
        /// </summary>
        public string ALTER_SP_DEVICELOG_PUT_AP()
        {
            // The procedure answers with a one-row result set named RET_VAL, 1 after an insert or
            // 2 after an update, rather than a return status, so callers read it as a query
            // result. ACCESS_TIME arrives as NVARCHAR and is cast to DATETIME in both branches, so
            // text the server cannot convert raises a conversion error and the row is not written.
            // The update leaves DEVICE_APR_ID and COMPUTER_USER_ID untouched, since they form the
            // match key, and replaces every other column with the incoming values.
            string strUpgrade_ = " ALTER PROCEDURE [dbo].[DEVICE_LOG_PUT_AP] " + Environment.NewLine +
                                " @USER_ID INTEGER, " + Environment.NewLine +
                                " @COMPUTER_ID INTEGER, " + Environment.NewLine +
                                " @DEVICE_TYPE VARCHAR(100), " + Environment.NewLine +
                                " @DEVICE_CATEGORY VARCHAR(100), " + Environment.NewLine +
                                " @DEVICE_NAME VARCHAR(250), " + Environment.NewLine +
                                " @ACCESS_TIME NVARCHAR(200), " + Environment.NewLine +
                                " @ACCESS_DURATION INTEGER, " + Environment.NewLine +
                                " @DEVICE_PERMISSION SMALLINT, " + Environment.NewLine +
                                " @DEVICE_CONNECTED SMALLINT, " + Environment.NewLine +
                                " @DEVICE_APR_ID NVARCHAR(830) " + Environment.NewLine +
                                " AS " + Environment.NewLine +
                                " DECLARE  @DEVICE_COUNT INTEGER; " + Environment.NewLine +
                                " DECLARE  @COMPUTER_USER_ID INTEGER; " + Environment.NewLine +
                                " BEGIN " + Environment.NewLine +
                                "  " + Environment.NewLine +
                                " SET @DEVICE_COUNT = 0; " + Environment.NewLine +
                                " DECLARE @RET_VAL INTEGER= 0; " + Environment.NewLine +
                                "  " + Environment.NewLine +
                                "  " + Environment.NewLine +
                                " SELECT @COMPUTER_USER_ID=COMPUTER_USER_ID FROM COMPUTER_USER_TABLE WHERE COMPUTER_ID=@COMPUTER_ID AND USER_ID= @USER_ID ; " + Environment.NewLine +
                                "  " + Environment.NewLine +
                                " SELECT @DEVICE_COUNT=COUNT(*) FROM DEVICE_LOG_TABLE WHERE DEVICE_APR_ID = @DEVICE_APR_ID AND COMPUTER_USER_ID=@COMPUTER_USER_ID; " + Environment.NewLine +
                                "  " + Environment.NewLine +
                                " IF (@DEVICE_COUNT = 0) " + Environment.NewLine +
                                " \tBEGIN " + Environment.NewLine +
                                " \t\t\tINSERT INTO DEVICE_LOG_TABLE (DEVICE_TYPE,DEVICE_CATEGORY,DEVICE_NAME,ACCESS_TIME,ACCESS_DURATION,DEVICE_PERMISSION, " + Environment.NewLine +
                                " \t\t\t\t\tDEVICE_CONNECTED,COMPUTER_USER_ID,DEVICE_APR_ID) " + Environment.NewLine +
                                " \t\t\tVALUES\t(@DEVICE_TYPE,@DEVICE_CATEGORY,@DEVICE_NAME,CAST(@ACCESS_TIME AS DATETIME),@ACCESS_DURATION,@DEVICE_PERMISSION,@DEVICE_CONNECTED, " + Environment.NewLine +
                                " \t\t\t\t\t@COMPUTER_USER_ID,@DEVICE_APR_ID); " + Environment.NewLine +
                                " \t\t\tSET @RET_VAL =1; " + Environment.NewLine +
                                " \tEND " + Environment.NewLine +
                                " ELSE " + Environment.NewLine +
                                " \tBEGIN " + Environment.NewLine +
                                " \t\tUPDATE DEVICE_LOG_TABLE " + Environment.NewLine +
                                " \t\tSET\tDEVICE_TYPE=@DEVICE_TYPE,DEVICE_CATEGORY=@DEVICE_CATEGORY,DEVICE_NAME=@DEVICE_NAME,ACCESS_TIME=CAST(@ACCESS_TIME AS DATETIME), " + Environment.NewLine +
                                " \t\t\tACCESS_DURATION=@ACCESS_DURATION,DEVICE_PERMISSION=@DEVICE_PERMISSION,DEVICE_CONNECTED=@DEVICE_CONNECTED  " + Environment.NewLine +
                                " \t\tWHERE DEVICE_APR_ID=@DEVICE_APR_ID AND COMPUTER_USER_ID=@COMPUTER_USER_ID; " + Environment.NewLine +
                                "  " + Environment.NewLine +
                                " \t\tSET @RET_VAL =2; " + Environment.NewLine +
                                " \tEND " + Environment.NewLine +
                                "  " + Environment.NewLine +
                                " SELECT @RET_VAL AS [RET_VAL]; " + Environment.NewLine +
                                "  " + Environment.NewLine +
                                " END; ";

            return strUpgrade_;
        }

        /// <summary>
        /// Returns the ALTER text for GET_DEVICELOG_COUNT, which reports how many DEVICE_LOG_TABLE
        /// rows a device identifier has for one computer user, as a one-row result named
        /// COUNT_APRID.
        /// </summary>
        public string ALTER_SP_GET_DEVICE_NAMECOUNT()
        {
            // Here the identifier is compared with UPPER on both sides, while DEVICE_LOG_PUT_AP
            // and USB_FILE_PUT_AP compare it without UPPER, so their matches line up with this
            // count only where the collation already ignores case. COUNT over the column skips
            // NULL DEVICE_APR_ID values, and a NULL @COMPUTER_USER_ID matches no row and yields 0.
            string strUpgrade_ = " ALTER PROCEDURE [dbo].[GET_DEVICELOG_COUNT] " + Environment.NewLine +
                                " @APR_ID VARCHAR(500), " + Environment.NewLine +
                                " @COMPUTER_USER_ID INTEGER " + Environment.NewLine +
                                " AS " + Environment.NewLine +
                                " BEGIN " + Environment.NewLine +
                                " DECLARE @COUNT_APRID BIGINT =0; " + Environment.NewLine +
                                " SET @COUNT_APRID= (SELECT COUNT(DLT1.DEVICE_APR_ID) FROM DEVICE_LOG_TABLE DLT1 WHERE UPPER(DLT1.DEVICE_APR_ID) = UPPER(@APR_ID) AND DLT1.COMPUTER_USER_ID = @COMPUTER_USER_ID) " + Environment.NewLine +
                                "  " + Environment.NewLine +
                                " SELECT @COUNT_APRID AS [COUNT_APRID]; " + Environment.NewLine +
                                " END; ";

            return strUpgrade_;
        }

        /// <summary>
        /// Returns the ALTER text for USB_FILE_PUT_AP, which appends one USB_FILE_TABLE row on
        /// every call with no duplicate check. It ties the file operation to the device row already
        /// logged for the same DEVICE_APR_ID and computer user.
        /// </summary>
        public string ALTER_SP_USB_FILE_PUT_AP()
        {
            // DEVICE_SNO is read from DEVICE_LOG_TABLE, so DEVICE_LOG_PUT_AP must have stored the
            // device first. If no row matches, the variable keeps its initial NULL and the file
            // row is saved with a NULL DEVICE_SNO. FILE_TIME is converted with CAST before the
            // insert, so a string that cannot be converted fails the call, while FILE_SIZE and the
            // other text fields are stored as passed. The incoming DEVICE_APR_ID is stored too,
            // next to the DEVICE_SNO found for it.
            string strUpgrade_ = " ALTER PROCEDURE [dbo].[USB_FILE_PUT_AP] " + Environment.NewLine +
                                " @USB_DRIVE VARCHAR(500), " + Environment.NewLine +
                                " @USER_ID INTEGER, " + Environment.NewLine +
                                " @COMPUTER_ID INTEGER, " + Environment.NewLine +
                                " @FILE_NAME VARCHAR(2000), " + Environment.NewLine +
                                " @FILE_OPERATION VARCHAR(25), " + Environment.NewLine +
                                " @FILE_TIME VARCHAR(50), " + Environment.NewLine +
                                " @FILE_SIZE VARCHAR(20), " + Environment.NewLine +
                                " @FILE_OLD VARCHAR(100), " + Environment.NewLine +
                                " @FILE_TYPE SMALLINT, " + Environment.NewLine +
                                " @FILE_PATH VARCHAR(2500), " + Environment.NewLine +
                                " @FILE_EXT VARCHAR(100), " + Environment.NewLine +
                                " @DEVICE_APR_ID VARCHAR(830), " + Environment.NewLine +
                                " @DESTINATION_PATH VARCHAR(2000) " + Environment.NewLine +
                                " AS " + Environment.NewLine +
                                " DECLARE @COMPUTER_USER_ID INTEGER; " + Environment.NewLine +
                                " DECLARE @DEVICE_SNO INTEGER; " + Environment.NewLine +
                                " DECLARE @FILETIME DATETIME; " + Environment.NewLine +
                                "  " + Environment.NewLine +
                                " BEGIN " + Environment.NewLine +
                                " \tSELECT  @COMPUTER_USER_ID=COMPUTER_USER_ID FROM COMPUTER_USER_TABLE WHERE COMPUTER_ID =@COMPUTER_ID AND USER_ID = @USER_ID ; " + Environment.NewLine +
                                " \tSET @FILETIME = CAST(@FILE_TIME as DATETIME); " + Environment.NewLine +
                                "  " + Environment.NewLine +
                                " \tSELECT @DEVICE_SNO=DLT.DEVICE_SNO FROM DEVICE_LOG_TABLE DLT WHERE DLT.DEVICE_APR_ID = @DEVICE_APR_ID AND DLT.COMPUTER_USER_ID = @COMPUTER_USER_ID; " + Environment.NewLine +
                                "  " + Environment.NewLine +
                                " \tINSERT INTO USB_FILE_TABLE(USB_DRIVE, COMPUTER_USER_ID, FILE_NAME, FILE_OPERATION,FILE_TIME, FILE_SIZE, FILE_OLD, FILE_TYPE, FILE_PATH, FILE_EXT, DEVICE_APR_ID,DEVICE_SNO,DESTINATION_PATH) " + Environment.NewLine +
                                " \tVALUES (@USB_DRIVE, @COMPUTER_USER_ID, @FILE_NAME, @FILE_OPERATION, @FILETIME,@FILE_SIZE,@FILE_OLD, @FILE_TYPE,@FILE_PATH,@FILE_EXT,@DEVICE_APR_ID, @DEVICE_SNO,@DESTINATION_PATH); " + Environment.NewLine +
                                "  " + Environment.NewLine +
                                " END; ";

            return strUpgrade_;
        }
    }
}
