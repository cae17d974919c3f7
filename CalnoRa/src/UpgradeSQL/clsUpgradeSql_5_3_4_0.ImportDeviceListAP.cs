/*
 * Builds the T-SQL text that redefines the IMPORT_DEVICE_LIST_AP stored procedure on SQL Server.
 * The procedure upserts a row in DEVICELIST_TABLE keyed on PRODUCT_ID and returns that row's id as
 * RET_VAL. The method only returns the script and does not run it.
 */
using System;
using Microsoft.SqlServer.Management.Smo;
using FirebirdSql.Data.FirebirdClient;

namespace CalnoRa.UpgradeSQL
{
    partial class clsUpgradeSql_5_3_4_0
    {
        /// <summary>
        /// Each call builds and returns a fresh string. The script uses ALTER, so the procedure
        /// must already exist when the script is run.
        /// </summary>
        public string ALTER_STORED_PROCEDURE_IMPORT_DEVICE_LIST_AP()
        {
            // The product match ignores case through UPPER on both sides. LAST_CONNECTED is parsed
            // with style 101, so "03/15/2024" reads as month/day/year. A match updates only
            // COMPUTER_ID and LAST_CONNECTED, and keeps the stored description and type. No match
            // (NULL) inserts a new row and returns SCOPE_IDENTITY().
            string str = ""
            + "  ALTER PROCEDURE [dbo].[IMPORT_DEVICE_LIST_AP]  " + Environment.NewLine
            + "    @COMPUTER_ID INTEGER,  " + Environment.NewLine
            + "    @PRODUCT_ID VARCHAR(300),  " + Environment.NewLine
            + "    @PRODUCT_DESC VARCHAR(500),  " + Environment.NewLine
            + "    @DEVICE_TYPE SMALLINT,  " + Environment.NewLine
            + "    @LAST_CONNECTED VARCHAR(40)  " + Environment.NewLine
            + "  AS  " + Environment.NewLine
            + "  DECLARE @COMPUTERID INTEGER;   " + Environment.NewLine
            + "   DECLARE @RET_VAL INTEGER;   " + Environment.NewLine
            + "   DECLARE @_LAST_CONNECTED DATETIME;   " + Environment.NewLine
            + "   DECLARE @DEVICELISTID INTEGER=0; " + Environment.NewLine
            + "   BEGIN   " + Environment.NewLine
            + "    " + Environment.NewLine
            + "     SET @RET_VAL = 0;   " + Environment.NewLine
            + "     SET @_LAST_CONNECTED=CONVERT(DATETIME,@LAST_CONNECTED,101);   " + Environment.NewLine
            + "     SET @DEVICELISTID= (SELECT DEVICELIST_ID FROM DEVICELIST_TABLE WHERE UPPER(PRODUCT_ID) = UPPER(@PRODUCT_ID));   " + Environment.NewLine
            + "     IF (@DEVICELISTID > 0)    " + Environment.NewLine
            + " \t\tBEGIN  " + Environment.NewLine
            + " \t\t\tUPDATE DEVICELIST_TABLE SET COMPUTER_ID= @COMPUTER_ID , LAST_CONNECTED=@_LAST_CONNECTED WHERE DEVICELIST_ID=@DEVICELISTID;   " + Environment.NewLine
            + " \t\t\tSET @RET_VAL=@DEVICELISTID; " + Environment.NewLine
            + " \t\tEND  " + Environment.NewLine
            + "     ELSE IF (@DEVICELISTID = 0 OR @DEVICELISTID IS NULL)    " + Environment.NewLine
            + " \t\tBEGIN   " + Environment.NewLine
            + "      \t\tINSERT INTO DEVICELIST_TABLE(COMPUTER_ID,PRODUCT_ID, PRODUCT_DESC, DEVICE_TYPE,LAST_CONNECTED)   " + Environment.NewLine
            + "      \t\tVALUES(@COMPUTER_ID,@PRODUCT_ID,@PRODUCT_DESC, @DEVICE_TYPE,@_LAST_CONNECTED);   " + Environment.NewLine
            + " \t\t\tSET @RET_VAL=SCOPE_IDENTITY();   " + Environment.NewLine
            + " \t\tEND  " + Environment.NewLine
            + "   SELECT @RET_VAL AS [RET_VAL];   " + Environment.NewLine
            + " END; ";

            // Callers get the script with Environment.NewLine line breaks between its lines.
            return str;
        }
    }
}
