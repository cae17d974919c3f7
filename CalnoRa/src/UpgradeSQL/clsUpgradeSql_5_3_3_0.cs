/*
 * Builds the SQL text for one database upgrade step. Each public method returns a single T-SQL
 * statement or procedure definition as a string and runs nothing itself. The statements add
 * columns to SETTINGS_TABLE and DEVICELIST_TABLE, then create or alter stored procedures that read
 * or write those columns. The procedures select or update the new columns, so they depend on the
 * matching ALTER TABLE having run first. Procedure lines are joined with Environment.NewLine so
 * the stored text keeps its line breaks.
 */
using System;

namespace CalnoRa.UpgradeSQL
{
    public partial class clsUpgradeSql_5_3_3_0
    {
        /// <summary>
        /// The column is nullable with a default. In SQL Server, existing rows then receive NULL
        /// rather than 0 (there is no WITH VALUES), which is why a separate UPDATE follows.
        /// </summary>
        public string CREATE_ENABLE_SCHEDULE_RESTART()
        {
            string Sql = "ALTER TABLE SETTINGS_TABLE ADD ENABLE_SCHEDULE_RESTART SMALLINT DEFAULT 0; ";
            return Sql;
        }

        /// <summary>
        /// Sets every existing settings row to 0, since the preceding ADD left them NULL. Only rows
        /// inserted after the ALTER pick up the default. The new column is referenced in its own
        /// statement, separate from the ALTER.
        /// </summary>
        public string UPDATE_ENABLE_SCHEDULE_RESTART_COLUMN()
        {
            string Sql = "UPDATE SETTINGS_TABLE SET ENABLE_SCHEDULE_RESTART =0;";
            return Sql;
        }

        /// <summary>
        /// Same nullable-with-default pattern as the enable flag: existing rows get NULL here and
        /// are filled by the next UPDATE.
        /// </summary>
        public string CREATE_PERIODIC_SCHEDULE_RESTART()
        {
            string Sql = "ALTER TABLE SETTINGS_TABLE ADD PERIODIC_SCHEDULE_RESTART BIGINT DEFAULT 0;";
            return Sql;
        }

        /// <summary>
        /// Existing rows get 8, while rows inserted later get the column default of 0. The two
        /// values differ, so an upgraded database and a freshly inserted row start with different
        /// periods.
        /// </summary>
        public string UPDATE_PERIODIC_SCHEDULE_RESTART_COLUMN()
        {
            string Sql = "UPDATE SETTINGS_TABLE SET PERIODIC_SCHEDULE_RESTART =8;";
            return Sql;
        }

        /// <summary>
        /// Returns one row with the columns ENABLE_SCH_RESTART and RETVALUE. Each SET uses a scalar
        /// subquery. With no settings row, both variables become NULL, overriding their declared 0.
        /// With more than one row, the subquery raises an error.
        /// </summary>
        public string CREATE_SP_SCHEDULE_SERVER_RESTART_STATUS()
        {
            string Sql = " CREATE PROCEDURE SCHEDULE_SERVER_RESTART_STATUS   " + Environment.NewLine +
                        "  AS " + Environment.NewLine +
                        "  DECLARE @ENABLE_SCH_RESTART SMALLINT = 0; " + Environment.NewLine +
                        "  DECLARE @RETVALUE BIGINT = 0 " + Environment.NewLine +
                        "  BEGIN\t " + Environment.NewLine +
                        "      SET @ENABLE_SCH_RESTART = (SELECT ENABLE_SCHEDULE_RESTART FROM SETTINGS_TABLE); " + Environment.NewLine +
                        "      SET @RETVALUE = (SELECT PERIODIC_SCHEDULE_RESTART FROM SETTINGS_TABLE); " + Environment.NewLine +
                        "          " + Environment.NewLine +
                        "      SELECT @ENABLE_SCH_RESTART AS [ENABLE_SCH_RESTART], @RETVALUE AS [RETVALUE] ; " + Environment.NewLine +
                        "  END ";
            return Sql;
        }

        /// <summary>
        /// Both parameters default to 0, so a call with no arguments turns scheduling off and sets
        /// the period to 0. The UPDATE has no WHERE clause, so it writes every row in
        /// SETTINGS_TABLE. This differs from SETTINGS_SET_BW_TRIM_VALUE, which targets only
        /// SETTINGS_ID 1.
        /// </summary>
        public string CREATE_SP_SET_SCH_SERVER_RESTART()
        {
            string Sql = "CREATE PROCEDURE  SET_SCH_SERVER_RESTART " + Environment.NewLine +
                        "   @HOURS_ BIGINT = 0, @ENABLE_SCHEDULE SMALLINT = 0 " + Environment.NewLine +
                        "  AS " + Environment.NewLine +
                        "  BEGIN " + Environment.NewLine +
                        "      SET NOCOUNT ON;\t     " + Environment.NewLine +
                        "      UPDATE SETTINGS_TABLE SET ENABLE_SCHEDULE_RESTART = @ENABLE_SCHEDULE,PERIODIC_SCHEDULE_RESTART = @HOURS_;  " + Environment.NewLine +
                        "  END ";
            return Sql;
        }

        /// <summary>
        /// Because the column is NOT NULL with a default, SQL Server fills existing rows with 1
        /// while adding it. That is why no follow-up UPDATE is needed here, unlike the restart
        /// columns.
        /// </summary>
        public string ALTER_TABLE_SETTINGS_TABLE_BWTRIMBYVALUE()
        {
            string Query = " ALTER TABLE SETTINGS_TABLE ADD BWTRIMBYVALUE INT DEFAULT 1 NOT NULL;";
            return Query;
        }

        public string ALTER_SP_PROCEDURE_BW_LOG_TABLE_PUT_DETAILS_BR()
        {
            string Query = " ALTER PROCEDURE [dbo].[BW_LOG_TABLE_PUT_DETAILS_BR] " + Environment.NewLine +
                            " @URL VARCHAR(255), " + Environment.NewLine +
                            " @SENT_BYTES BIGINT, " + Environment.NewLine +
                            " @RECEIVE_BYTES BIGINT, " + Environment.NewLine +
                            " @START_TIME DATETIME, " + Environment.NewLine +
                            " @LAST_UPDATED DATETIME, " + Environment.NewLine +
                            " @CURRENTDATE DATETIME, " + Environment.NewLine +
                            " @CUID INTEGER, " + Environment.NewLine +
                            " @CATEGORY_IDS VARCHAR(1000) " + Environment.NewLine +
                            " AS " + Environment.NewLine +
                            " DECLARE @URL_COUNT BIGINT =0; " + Environment.NewLine +
                            " DECLARE @BW_URL_ID BIGINT =0; " + Environment.NewLine +
                            " DECLARE @HAS_URL BIGINT=0; " + Environment.NewLine +
                            " BEGIN " + Environment.NewLine +
                            " SET @URL_COUNT=0; " + Environment.NewLine +
                            " IF ((@CUID IS NOT NULL) AND (@CUID !=0)) " + Environment.NewLine +
                            " BEGIN " + Environment.NewLine +
                            " SELECT @URL_COUNT=COUNT(*) FROM EXCLUDE_TABLE WHERE (SELECT ENABLE_UPLOAD_URLS FROM SETTINGS_TABLE) = 0 AND UPPER(@URL) LIKE '%' + UPPER(EXCLUDE_URL) + '%' ; " + Environment.NewLine +
                            " IF (@URL_COUNT = 0) " + Environment.NewLine +
                            " BEGIN " + Environment.NewLine +
                            " SET @BW_URL_ID = (SELECT BW_ID FROM BW_URL_MAST_TABLE WHERE BW_URL=@URL COLLATE SQL_LATIN1_GENERAL_CP1_CS_AS); " + Environment.NewLine +
                            " --Check BW_URL exists in master table if not then insert into master table " + Environment.NewLine +
                            " IF(@BW_URL_ID IS NULL) " + Environment.NewLine +
                            " BEGIN " + Environment.NewLine +
                            " INSERT INTO BW_URL_MAST_TABLE (BW_URL) VAlUES (@URL); " + Environment.NewLine +
                            " SELECT @BW_URL_ID = SCOPE_IDENTITY(); " + Environment.NewLine +
                            " INSERT INTO BW_LOG_TABLE(COMPUTER_USER_ID, BW_MAST_ID, SENT_BYTES, RECEIVED_BYTES, VISITED_TIME, LAST_UPDATED,CATEGORY_IDS) " + Environment.NewLine +
                            " VALUES(@CUID, @BW_URL_ID, @SENT_BYTES, @RECEIVE_BYTES, @START_TIME, @LAST_UPDATED,@CATEGORY_IDS); " + Environment.NewLine +
                            " END " + Environment.NewLine +
                            " ELSE " + Environment.NewLine +
                            " BEGIN " + Environment.NewLine +
                            " SET @HAS_URL=(SELECT COUNT(BW_LOG_ID) FROM BW_LOG_TABLE WHERE BW_MAST_ID=  @BW_URL_ID AND CAST(LAST_UPDATED AS DATE)= CAST(@LAST_UPDATED AS DATE) AND COMPUTER_USER_ID=@CUID);    " + Environment.NewLine +
                            " IF(@HAS_URL>0) " + Environment.NewLine +
                            " BEGIN " + Environment.NewLine +
                            " UPDATE BW_LOG_TABLE SET SENT_BYTES=SENT_BYTES+ @SENT_BYTES, RECEIVED_BYTES=RECEIVED_BYTES+ @RECEIVE_BYTES, LAST_UPDATED=@LAST_UPDATED " + Environment.NewLine +
                            "  WHERE BW_LOG_ID=(SELECT TOP 1 BW_LOG_ID FROM  BW_LOG_TABLE WHERE BW_MAST_ID=@BW_URL_ID AND CAST(LAST_UPDATED AS DATE)= CAST(@LAST_UPDATED AS DATE) AND COMPUTER_USER_ID=@CUID ORDER BY BW_LOG_ID DESC); " + Environment.NewLine +
                            " END " + Environment.NewLine +
                            " ELSE " + Environment.NewLine +
                            " BEGIN " + Environment.NewLine +
                            " INSERT INTO BW_LOG_TABLE(COMPUTER_USER_ID, BW_MAST_ID, SENT_BYTES, RECEIVED_BYTES, VISITED_TIME, LAST_UPDATED,CATEGORY_IDS) " + Environment.NewLine +
                            " VALUES(@CUID, @BW_URL_ID, @SENT_BYTES, @RECEIVE_BYTES, @START_TIME, @LAST_UPDATED,@CATEGORY_IDS); " + Environment.NewLine +
                            " END " + Environment.NewLine +
                            " END " + Environment.NewLine +
                            " END " + Environment.NewLine +
                            " END " + Environment.NewLine +
                            " END ";
            return Query;
        }

        /// <summary>
        /// Writes only the row with SETTINGS_ID 1. If that row does not exist, the call changes
        /// nothing and raises no error.
        /// </summary>
        public string CREATE_SP_SETTINGS_SET_BW_TRIM_VALUE()
        {
            string Query = "CREATE PROCEDURE [dbo].[SETTINGS_SET_BW_TRIM_VALUE] " + Environment.NewLine +
                            " @BW_VALUE INT" + Environment.NewLine +
                            " AS " + Environment.NewLine +
                            " BEGIN " + Environment.NewLine +
                            " UPDATE SETTINGS_TABLE SET BWTRIMBYVALUE=@BW_VALUE WHERE SETTINGS_ID=1;" + Environment.NewLine +
                            " END;";
            return Query;
        }

        /// <summary>
        /// ALTER PROCEDURE replaces the whole body, so every listed column must exist in
        /// SETTINGS_TABLE. BW_TRIM_VAL reads the BWTRIMBYVALUE column added above. The result has
        /// one row per settings row.
        /// </summary>
        public string ALTER_SP_SETTINGS_GET_REPORT_OPTIONS()
        {
            string Query = " ALTER PROCEDURE [dbo].[SETTINGS_GET_REPORT_OPTIONS] " + Environment.NewLine +
                    " AS " + Environment.NewLine +
                    " BEGIN  " + Environment.NewLine +
                    "  SELECT ENABLE_URL_TRACKING AS [URL_TRACKING],ENABLE_BW_TRACKING AS [BW_TRACKING], BWTRIMBYVALUE AS [BW_TRIM_VAL], UPLOAD_FREQUENCY AS [UPLOAD_FREQUENCY], ENABLE_CATEGORY_FILTERING AS [CATEGORY_FILTERING], UPLOAD_MODE AS [UPLOAD_MODE], ENABLE_APP_TRACKING  AS [APP_TRACKING] " + Environment.NewLine +
                    "  FROM SETTINGS_TABLE    " + Environment.NewLine +
                    "  END; ";
            return Query;
        }

        /// <summary>
        /// Being NOT NULL with a default, the column gets 1 on every existing device row.
        /// DEVICE_PUT_LIST_AP does not list USER_ID in its inserts, so new devices also get 1.
        /// </summary>
        public string ALTER_TABLE_DEVICELIST_TABLE()
        {
            string Query = " ALTER TABLE DEVICELIST_TABLE ADD USER_ID INTEGER DEFAULT 1 NOT NULL; ";
            return Query;
        }

        /// <summary>
        /// Inserts a device or updates an existing one, keyed on PRODUCT_ID. The existence check
        /// compares UPPER on both sides, so "usb\abc" and "USB\ABC" count as the same device.
        /// </summary>
        public string ALTER_PROCEDURE_DEVICE_PUT_LIST_AP()
        {
            string Query = " ALTER PROCEDURE [dbo].[DEVICE_PUT_LIST_AP] " + Environment.NewLine +
                            "                                @COMPUTER_ID INTEGER,   " + Environment.NewLine +
                            "                                @PRODUCT_ID VARCHAR(256),   " + Environment.NewLine +
                            "                                @PRODUCT_DESC VARCHAR(150),   " + Environment.NewLine +
                            "                                @DEVICE_TYPE SMALLINT,   " + Environment.NewLine +
                            "                                @IS_RECEIVED SMALLINT,   " + Environment.NewLine +
                            "                                @LAST_CONNECTED VARCHAR(30)  " + Environment.NewLine +
                            "                              AS   " + Environment.NewLine +
                            "                              DECLARE @DEVICE_COUNT INTEGER;   " + Environment.NewLine +
                            " \t\t\t\t\t\t\t DECLARE @RET_VAL INTEGER; " + Environment.NewLine +
                            " \t\t\t\t\t\t\t DECLARE @LAST_CONNECTED_DT DATETIME; " + Environment.NewLine +
                            "                              BEGIN    " + Environment.NewLine +
                            "                                 SET @DEVICE_COUNT = 0;    " + Environment.NewLine +
                            "                                 SET @RET_VAL = 0;    " + Environment.NewLine +
                            "                                 SET @LAST_CONNECTED_DT = CONVERT(VARCHAR(30),@LAST_CONNECTED, 108) ;    " + Environment.NewLine +
                            "                                 SET @DEVICE_COUNT=(SELECT COUNT(*) FROM DEVICELIST_TABLE WHERE UPPER(PRODUCT_ID) = UPPER(@PRODUCT_ID));   " + Environment.NewLine +
                            "                                 IF (@DEVICE_COUNT = 0)     " + Environment.NewLine +
                            "                                 BEGIN    " + Environment.NewLine +
                            "                                      IF (@IS_RECEIVED = 0)     " + Environment.NewLine +
                            "                                      BEGIN    " + Environment.NewLine +
                            "                                           INSERT INTO DEVICELIST_TABLE(PRODUCT_ID, PRODUCT_DESC, DEVICE_TYPE)    " + Environment.NewLine +
                            "                                           VALUES(@PRODUCT_ID, @PRODUCT_DESC, @DEVICE_TYPE);    " + Environment.NewLine +
                            "                                      END    " + Environment.NewLine +
                            "                                      ELSE    " + Environment.NewLine +
                            "                                      BEGIN    " + Environment.NewLine +
                            "                                           INSERT INTO DEVICELIST_TABLE(PRODUCT_ID, PRODUCT_DESC, DEVICE_TYPE, COMPUTER_ID, LAST_CONNECTED)    " + Environment.NewLine +
                            "                                           VALUES(@PRODUCT_ID, @PRODUCT_DESC, @DEVICE_TYPE, @COMPUTER_ID, @LAST_CONNECTED_DT );    " + Environment.NewLine +
                            "                                      END    " + Environment.NewLine +
                            "                                      SELECT DEVICELIST_ID AS [RET_VAL] FROM DEVICELIST_TABLE WHERE PRODUCT_ID = @PRODUCT_ID ;    " + Environment.NewLine +
                            "                                 END    " + Environment.NewLine +
                            "                                 ELSE    " + Environment.NewLine +
                            "                                 BEGIN    " + Environment.NewLine +
                            "                                      UPDATE DEVICELIST_TABLE SET COMPUTER_ID = @COMPUTER_ID, DEVICE_TYPE = @DEVICE_TYPE, LAST_CONNECTED =    " + Environment.NewLine +
                            "                                      @LAST_CONNECTED_DT  WHERE PRODUCT_ID = @PRODUCT_ID;    " + Environment.NewLine +
                            "                                 END    " + Environment.NewLine +
                            "                               END; ";
            return Query;
        }
        
    }
}
