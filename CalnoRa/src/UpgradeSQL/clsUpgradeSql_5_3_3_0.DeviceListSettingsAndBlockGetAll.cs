/*
 * Produces SQL Server upgrade statements as text, one T-SQL batch per public method, without
 * opening a connection or running anything. The methods share no state. Each stored-procedure
 * CREATE or ALTER is returned on its own because T-SQL requires it to be the only statement in its
 * batch. Order matters when these run: ENABLE_USERMODE_AP has to exist before
 * UPDATE_COLUMN_ENABLE_USERMODE_AP and the two mode procedures use it, and GROUP_FILTER_SETTING
 * has to exist before SETTINGS_SET_ENABLE_LSP writes to it.
 */
using System;
using System.Linq;
using System.Transactions;
using FirebirdSql.Data.FirebirdClient;
using System.Windows.Forms;
using System.Net.Mail;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Data.SqlClient;
using System.Data.Common;
using DirectoryServices = System.DirectoryServices.AccountManagement;
using System.ServiceProcess;
using Microsoft.Win32;


namespace CalnoRa.UpgradeSQL
{
    public partial class clsUpgradeSql_5_3_3_0
    {
       /// <summary>
       /// Returns the new body of DEVICE_IMPORT_LIST_AP. The procedure adds a device only when no
       /// existing row has the same PRODUCT_ID, compared case-insensitively, and it reports the
       /// outcome as a one-row result set holding RET_VAL.
       /// </summary>
       public string ALTER_DEVICE_IMPORT_LIST_AP()
       {
            // Style 101 makes CONVERT read @LAST_CONNECTED as month/day/year text. If a product
            // already exists, or no computer can be found, RET_VAL stays 0. Otherwise it holds the
            // new row's identity from SCOPE_IDENTITY. The owning computer is the first one in the
            // group's GROUP_PC_VIEW rows, or any COMPUTER_TABLE row when the group has none.
            string query = " ALTER PROCEDURE [dbo].[DEVICE_IMPORT_LIST_AP] " + Environment.NewLine +
 "   @GROUP_ID INTEGER, " + Environment.NewLine +
 "   @PRODUCT_ID VARCHAR(300), " + Environment.NewLine +
 "   @PRODUCT_DESC VARCHAR(300), " + Environment.NewLine +
 "   @DEVICE_TYPE SMALLINT, " + Environment.NewLine +
 "   @LAST_CONNECTED VARCHAR(40) " + Environment.NewLine +
 " AS " + Environment.NewLine +
 " DECLARE @DEVICE_COUNT INTEGER; " + Environment.NewLine +
 " DECLARE @COMPUTERID INTEGER; " + Environment.NewLine +
 " DECLARE @RET_VAL INTEGER; " + Environment.NewLine +
 " DECLARE @_LAST_CONNECTED DATETIME; " + Environment.NewLine +
 " BEGIN " + Environment.NewLine +
 "   SET @DEVICE_COUNT = 0; " + Environment.NewLine +
 "   SET @RET_VAL = 0; " + Environment.NewLine +
 "   SET @_LAST_CONNECTED=CONVERT(DATETIME,@LAST_CONNECTED,101); " + Environment.NewLine +
 "   SELECT @DEVICE_COUNT=COUNT(*) FROM DEVICELIST_TABLE WHERE UPPER(PRODUCT_ID) = UPPER(@PRODUCT_ID); " + Environment.NewLine +
 "   IF (@DEVICE_COUNT = 0)  " + Environment.NewLine +
 "   BEGIN " + Environment.NewLine +
 "    SELECT TOP 1 @COMPUTERID=COMPUTER_ID FROM GROUP_PC_VIEW WHERE GROUP_ID=@GROUP_ID; " + Environment.NewLine +
 "         IF(@COMPUTERID IS NULL)   " + Environment.NewLine +
 "          BEGIN  " + Environment.NewLine +
 "          SET @COMPUTERID= (SELECT TOP 1 COMPUTER_ID FROM COMPUTER_TABLE);  " + Environment.NewLine +
 "          END  " + Environment.NewLine +
 "        IF(@COMPUTERID IS NOT NULL) " + Environment.NewLine +
 "        BEGIN " + Environment.NewLine +
 "    \t\tINSERT INTO DEVICELIST_TABLE(COMPUTER_ID,PRODUCT_ID, PRODUCT_DESC, DEVICE_TYPE,LAST_CONNECTED) " + Environment.NewLine +
 "    \t\tVALUES(@COMPUTERID,@PRODUCT_ID,@PRODUCT_DESC, @DEVICE_TYPE,@_LAST_CONNECTED); " + Environment.NewLine +
 "        SET @RET_VAL=SCOPE_IDENTITY(); " + Environment.NewLine +
 "         END " + Environment.NewLine +
 "        END " + Environment.NewLine +
 "        SELECT @RET_VAL AS [RET_VAL]; " + Environment.NewLine +
 "       END; ";
            return query;
        }

       /// <summary>
       /// Returns the new body of DEVICE_LIST_REMOVE_AP. With SELMODE 0 it deletes one device by
       /// id. With SELMODE 1 it deletes every type 1 or 5 device whose upper-cased PRODUCT_ID
       /// matches the vendor-name patterns. Any other SELMODE value deletes nothing.
       /// </summary>
       public string ALTER_DEVICE_LIST_REMOVE_AP()
       {
            // In SELMODE 1, the DEVICE_ALLOWEDLIST_TABLE rows are deleted before their
            // DEVICELIST_TABLE rows. If the order were reversed, the inner SELECT would no longer
            // find those ids, and the allowed-list rows would remain. The second LIKE pattern
            // appends an opening parenthesis and a % wildcard, so it also catches product ids that
            // carry a parenthesised suffix after the vendor name.
            string query = " ALTER PROCEDURE [dbo].[DEVICE_LIST_REMOVE_AP]  " + Environment.NewLine +
 "    @VENDOR_NAME NVARCHAR(1000),  " + Environment.NewLine +
 "    @DEVICE_LIST_ID INTEGER,  " + Environment.NewLine +
 "    @SELMODE SMALLINT,  " + Environment.NewLine +
 "    @GROUPID INTEGER  " + Environment.NewLine +
 "  AS  " + Environment.NewLine +
 "  BEGIN  " + Environment.NewLine +
 "  /* DELETE FROM DEVICELIST_TABLE */  " + Environment.NewLine +
 "  IF(@SELMODE=0)  " + Environment.NewLine +
 "  BEGIN   " + Environment.NewLine +
 "    DELETE FROM DEVICELIST_TABLE  " + Environment.NewLine +
 "    WHERE (DEVICELIST_ID = @DEVICE_LIST_ID);  " + Environment.NewLine +
 "    END  " + Environment.NewLine +
 "    ELSE IF(@SELMODE=1)  " + Environment.NewLine +
 "    BEGIN  " + Environment.NewLine +
 "     DELETE FROM DEVICE_ALLOWEDLIST_TABLE WHERE DEVICELIST_ID IN  " + Environment.NewLine +
 "    (SELECT DEVICELIST_ID FROM DEVICELIST_TABLE WHERE DEVICE_TYPE IN (1,5)" + " AND (UPPER(PRODUCT_ID) LIKE ''"  + "  + UPPER(@VENDOR_NAME) + '" + "'" +"  OR " + " UPPER(PRODUCT_ID) LIKE ''" + "  + UPPER(@VENDOR_NAME) + '" + "(%')" + " ); " + Environment.NewLine +
 "     DELETE FROM DEVICELIST_TABLE WHERE DEVICE_TYPE IN (1,5) AND (UPPER(PRODUCT_ID) LIKE ''"  + "  + UPPER(@VENDOR_NAME) + '" + "'  OR "+" UPPER(PRODUCT_ID) LIKE ''" + "  + UPPER(@VENDOR_NAME) + '" +"(%')" + " ;  " + Environment.NewLine +
 "    END  " + Environment.NewLine +
 "   END "; 
            return query;
       }
       /// <summary>
       /// Returns a one-off data batch that fills DEVICELIST_TABLE.USER_ID for every computer that
       /// owns devices.
       /// </summary>
       public string UPDATE_DEVICELIST_TABLE()
        {
            // The cursor visits each distinct COMPUTER_ID once. All device rows of that computer
            // get one user from COMPUTER_USER_TABLE. TOP 1 has no ORDER BY, so when a computer has
            // several users the server picks which one. A computer with no user row gets NULL.
            string query = " BEGIN " + Environment.NewLine +
 " DECLARE @COMP_ID BIGINT; " + Environment.NewLine +
 " DECLARE CURSOR1 CURSOR FOR  SELECT DISTINCT COMPUTER_ID FROM DEVICELIST_TABLE " + Environment.NewLine +
 " OPEN CURSOR1 " + Environment.NewLine +
 " FETCH NEXT FROM CURSOR1 INTO @COMP_ID " + Environment.NewLine +
 " WHILE @@FETCH_STATUS = 0 " + Environment.NewLine +
 " BEGIN " + Environment.NewLine +
 " UPDATE DEVICELIST_TABLE SET USER_ID=(SELECT TOP 1 USER_ID FROM COMPUTER_USER_TABLE CUT " + Environment.NewLine +
 " JOIN COMPUTER_TABLE CT ON CUT.COMPUTER_ID=CT.COMPUTER_ID" +
 " AND CT.COMPUTER_ID=@COMP_ID) WHERE COMPUTER_ID=@COMP_ID; " + Environment.NewLine +
 " FETCH NEXT FROM CURSOR1 INTO @COMP_ID " + Environment.NewLine +
 " END " + Environment.NewLine +
 " CLOSE CURSOR1 " + Environment.NewLine +
 " DEALLOCATE CURSOR1 " + Environment.NewLine +
 " END ;";
            return query;
        }

       /// <summary>
       /// Returns a one-off batch that sets ENABLE_LSP to 2 where HTTPS filtering mode 1 is active.
       /// The APP_MOD value of settings row 1 decides how widely this applies.
       /// </summary>
       public string UPDATE_GROUP_SETTINGS_TABLE_UIA()
        { 
            // With APP_MOD 0, only groups whose own HTTPS_FILTER_MODE is 1 change. In every other
            // case, including a NULL APP_MOD (NULL=0 is not true), the global HTTPS_FILTER_MODE
            // decides. When it is 1, every group gets ENABLE_LSP 2 and HTTPS_FILTER_MODE 1. When
            // it is anything else, no group changes.
            string query = " BEGIN " + Environment.NewLine +
 " DECLARE @APPMODE INTEGER; " + Environment.NewLine +
 " SET @APPMODE=(SELECT APP_MOD FROM SETTINGS_TABLE WHERE SETTINGS_ID=1); " + Environment.NewLine +
 " IF(@APPMODE=0)  " + Environment.NewLine +
 " BEGIN " + Environment.NewLine +
 " UPDATE GROUP_SETTINGS_TABLE SET ENABLE_LSP=2 WHERE HTTPS_FILTER_MODE=1; " + Environment.NewLine +
 " UPDATE SETTINGS_TABLE SET ENABLE_LSP=2 WHERE HTTPS_FILTER_MODE=1 AND SETTINGS_ID=1; " + Environment.NewLine +
 " END " + Environment.NewLine +
 " ELSE " + Environment.NewLine +
 " BEGIN " + Environment.NewLine +
 " UPDATE GROUP_SETTINGS_TABLE SET ENABLE_LSP=2 ,HTTPS_FILTER_MODE=1 " + Environment.NewLine +
 " WHERE (SELECT HTTPS_FILTER_MODE FROM SETTINGS_TABLE WHERE SETTINGS_ID=1)=1; " + Environment.NewLine +
 " UPDATE SETTINGS_TABLE SET ENABLE_LSP=2 WHERE HTTPS_FILTER_MODE=1 AND SETTINGS_ID=1; " + Environment.NewLine +
 " END " + Environment.NewLine +
 " END ";
            return query;
        }

       public string ALTER_SETTINGS_TABLE_WEBSERVICE_PORT()
       {
           // The column is added as NOT NULL with a default, so SQL Server stores 443 in every
           // existing settings row.
           string query = " ALTER TABLE SETTINGS_TABLE ADD WEBSERVICE_PORT INTEGER DEFAULT '443' NOT NULL;";
            return query;
       }

       /// <summary>
       /// Returns the statement adding GROUP_FILTER_SETTING. Because the column is NOT NULL,
       /// existing rows receive 0.
       /// </summary>
       public string CREATE_COLUMN_GROUP_FILTER_SETTING()
       {
            string query = "ALTER TABLE SETTINGS_TABLE "+
 " ADD GROUP_FILTER_SETTING SMALLINT DEFAULT '0' " + 
 " NOT NULL ;";
            return query;
       }

        public string ALTER_SETTINGS_SET_ENABLE_LSP()
        {
            // SETTINGS_TABLE is updated without a WHERE, so every settings row changes in all four
            // branches. Group rows change only when SEL_MODE is 0: just @GROUP_ID when
            // SET_ALL_GROUP is 0, otherwise all groups. For example, SET_ALL_GROUP 1, SEL_MODE 0
            // and ENABLE_LSP 2 write 2 into every group row.
            string query = " ALTER PROCEDURE dbo.[SETTINGS_SET_ENABLE_LSP] " + Environment.NewLine +
 "   @SEL_MODE SMALLINT, " + Environment.NewLine +
 "   @GROUP_ID INTEGER, " + Environment.NewLine +
 "   @ENABLE_LSP SMALLINT, " + Environment.NewLine +
 "   @SET_ALL_GROUP SMALLINT " + Environment.NewLine +
 " AS " + Environment.NewLine +
 " BEGIN   " + Environment.NewLine +
 "     /* Procedure body */   " + Environment.NewLine +
 "     UPDATE SETTINGS_TABLE SET GROUP_FILTER_SETTING= @SET_ALL_GROUP WHERE SETTINGS_ID=1; " + Environment.NewLine +
 "     IF(@SET_ALL_GROUP=0)  " + Environment.NewLine +
 "     BEGIN " + Environment.NewLine +
 "     IF(@SEL_MODE=0)   " + Environment.NewLine +
 "     BEGIN  " + Environment.NewLine +
 "     UPDATE SETTINGS_TABLE SET ENABLE_LSP=@ENABLE_LSP;   " + Environment.NewLine +
 "     UPDATE GROUP_SETTINGS_TABLE SET ENABLE_LSP=@ENABLE_LSP WHERE GROUP_ID=@GROUP_ID;   " + Environment.NewLine +
 "     END  " + Environment.NewLine +
 "     ELSE  " + Environment.NewLine +
 "     BEGIN  " + Environment.NewLine +
 "      UPDATE SETTINGS_TABLE SET ENABLE_LSP=@ENABLE_LSP;   " + Environment.NewLine +
 "     END  " + Environment.NewLine +
 "  END " + Environment.NewLine +
 "     ELSE " + Environment.NewLine +
 "     BEGIN " + Environment.NewLine +
 "     IF(@SEL_MODE=0)   " + Environment.NewLine +
 "     BEGIN  " + Environment.NewLine +
 "     UPDATE SETTINGS_TABLE SET ENABLE_LSP=@ENABLE_LSP;   " + Environment.NewLine +
 "     UPDATE GROUP_SETTINGS_TABLE SET ENABLE_LSP=@ENABLE_LSP;   " + Environment.NewLine +
 "     END  " + Environment.NewLine +
 "     ELSE  " + Environment.NewLine +
 "     BEGIN  " + Environment.NewLine +
 "      UPDATE SETTINGS_TABLE SET ENABLE_LSP=@ENABLE_LSP;   " + Environment.NewLine +
 "     END  " + Environment.NewLine +
 "  END  " + Environment.NewLine +
 "     END; " ;

            return query;
        }

        /// <summary>
        /// Returns a new procedure that lists each computer's name and group id together with its
        /// group's CLIENT_PWD. Computers whose group has no GROUP_SETTINGS_TABLE row are dropped by
        /// the inner join.
        /// </summary>
        public string CREATE_PROCEDURE_GET_GROUP_DETAILS_UIA()
        {
            string query = " CREATE PROCEDURE [dbo].[GET_GROUP_DETAILS_UIA] " + Environment.NewLine +
 " AS " + Environment.NewLine +
 " BEGIN " + Environment.NewLine +
 " SELECT DISTINCT CT.COMPUTER_NAME AS [COMPUTERNAME], CT.GROUP_ID AS [GROUP_ID],"+
 " GST.CLIENT_PWD AS [CLIENTPWD] FROM GROUP_SETTINGS_TABLE GST INNER JOIN COMPUTER_TABLE CT " + Environment.NewLine +
 " ON GST.GROUP_ID=CT.GROUP_ID ; " + Environment.NewLine +
 " END ";
            return query;
        }

        /// <summary>
        /// The column is nullable, so adding it leaves existing rows NULL rather than 0.
        /// UPDATE_COLUMN_ENABLE_USERMODE_AP sets them afterwards.
        /// </summary>
        public string CREATE_COLUMN_ENABLE_USERMODE_AP()
        {
            string query = "ALTER TABLE SETTINGS_TABLE" +
 " ADD ENABLE_USERMODE_AP SMALLINT DEFAULT 0;" ;
            return query;
        }

        /// <summary>
        /// Returns exactly the same statement as CREATE_COLUMN_GROUP_FILTER_SETTING. ALTER TABLE
        /// ADD fails on a column that already exists, so a given database accepts only one of the
        /// two.
        /// </summary>
        public string CREATE_COLUMN_ROUP_FILTER_SETTING()
        {
            string query = "ALTER TABLE SETTINGS_TABLE " +
 " ADD GROUP_FILTER_SETTING SMALLINT DEFAULT '0' " +
 " NOT NULL ;";
            return query;
        }

        public string UPDATE_COLUMN_ENABLE_USERMODE_AP()
        { 
            // Runs after CREATE_COLUMN_ENABLE_USERMODE_AP and turns the NULLs that adding the
            // column left into 0 on every row.
            string query = "UPDATE SETTINGS_TABLE SET ENABLE_USERMODE_AP = 0;";
            return query;
        }

        /// <summary>
        /// Returns a new procedure that reads ENABLE_USERMODE_AP. It returns one row per settings
        /// row, and SET NOCOUNT ON suppresses the row-count message.
        /// </summary>
        public string CREATE_SP_SETTINGS_GET_MODE_AP()
        {
            string query = " CREATE PROCEDURE  SETTINGS_GET_MODE_AP\t " + Environment.NewLine +
 " AS " + Environment.NewLine +
 " BEGIN " + Environment.NewLine +
 "\tSET NOCOUNT ON; " + Environment.NewLine +
 "\t\tSELECT ST.ENABLE_USERMODE_AP FROM SETTINGS_TABLE ST; " + Environment.NewLine +
 " END ";
            return query;
        }

        /// <summary>
        /// Returns a new procedure that writes ENABLE_USERMODE_AP to every settings row. A call
        /// that omits the parameter stores 0.
        /// </summary>
        public string CREATE_SP_SETTINGS_SET_MODE_AP()
        {
            string query ="CREATE PROCEDURE  SETTINGS_SET_MODE_AP  " + Environment.NewLine +
 " @ENABLE_USERMODE_AP SMALLINT =0 " + Environment.NewLine +
 " AS " + Environment.NewLine +
 " BEGIN " + Environment.NewLine +
 " \t\tSET NOCOUNT ON; " + Environment.NewLine +
 " \t\t\tUPDATE SETTINGS_TABLE SET ENABLE_USERMODE_AP = @ENABLE_USERMODE_AP; " + Environment.NewLine +
 " END ";
            return query;
        }

        public string CREATE_SP_BLOCK_GET_ALL_AP_USER()
        {
            // SET with a subquery yields NULL when the user is missing or has user settings
            // enabled. NULL<>0 is not true, so that case falls through to the user's own row. For
            // example, user 7 with ENABLE_USER_SETTINGS 0 in group 3 gets the BLOCK_TABLE row
            // OBJECT_ID 3, OBJECT_TYPE 0.
            string query = " CREATE PROCEDURE BLOCK_GET_ALL_AP_USER " + Environment.NewLine +
 " \t-- Add the parameters for the stored procedure here " + Environment.NewLine +
 " \t@GROUP_ID int = 0, " + Environment.NewLine +
 " \t@USER_ID int  = 0 " + Environment.NewLine +
 " AS " + Environment.NewLine +
 " DECLARE @GRP_ID INTEGER = 0; " + Environment.NewLine +
 " BEGIN " + Environment.NewLine +
 " \t-- SET NOCOUNT ON added to prevent extra result sets from interfering with SELECT statements. " + Environment.NewLine +
 " \tSET NOCOUNT ON; " + Environment.NewLine +
 "  " + Environment.NewLine +
 " \tIF(@USER_ID <> 0) " + Environment.NewLine +
 " \t\tBEGIN " + Environment.NewLine +
 "   SET @GRP_ID = (SELECT GROUP_ID FROM USER_TABLE UT WHERE UT.ENABLE_USER_SETTINGS = 0 AND UT.USER_ID = @USER_ID); " + Environment.NewLine +
 "  " + Environment.NewLine +
 " \t\t\tIF(@GRP_ID <> 0) " + Environment.NewLine +
 " \t\t\t\t BEGIN " + Environment.NewLine +
 " \t\t\t\t\t SELECT UNKNOWNDEVICE,USB,CD,FLOPPY,TAPE,EXT_HARD_DRIVES,FIREWIRE,SD,MMC,BLUETOOTH,INFRARED, " + Environment.NewLine +
 " \t\t\t\t\t\t\tWIFI,SERIAL,PARALLEL,FIXEDDISK,IMAGING,PORTABLE,PRINTER,COM_PORT,SOUND,ETHERNET  " + Environment.NewLine +
 " \t\t\t\t\t\tFROM BLOCK_TABLE  " + Environment.NewLine +
 " \t\t\t\t\t\tWHERE OBJECT_ID = @GRP_ID AND OBJECT_TYPE=0  " + Environment.NewLine +
 " \t\t\t\t END " + Environment.NewLine +
 " \t\t\tELSE  " + Environment.NewLine +
 " \t\t\t\tBEGIN " + Environment.NewLine +
 " \t\t\t\t\tSELECT UNKNOWNDEVICE,USB,CD,FLOPPY,TAPE,EXT_HARD_DRIVES,FIREWIRE, " + Environment.NewLine +
 " \t\t\t\t\t\t\tSD,MMC,BLUETOOTH,INFRARED,WIFI,SERIAL,PARALLEL,FIXEDDISK,IMAGING,PORTABLE, " + Environment.NewLine +
 " \t\t\t\t\t\t\tPRINTER,COM_PORT,SOUND,ETHERNET " + Environment.NewLine +
 " \t\t\t\t\t FROM BLOCK_TABLE  " + Environment.NewLine +
 " \t\t\t\t\t WHERE OBJECT_ID = @USER_ID AND OBJECT_TYPE=2  " + Environment.NewLine +
 " \t\t\t\tEND " + Environment.NewLine +
 " \t\tEND " + Environment.NewLine +
 " \tELSE  " + Environment.NewLine +
 " \t\tBEGIN " + Environment.NewLine +
 " \t\t\tSELECT UNKNOWNDEVICE,USB,CD,FLOPPY,TAPE,EXT_HARD_DRIVES,FIREWIRE, " + Environment.NewLine +
 " \t\t\t\t SD,MMC,BLUETOOTH,INFRARED,WIFI,SERIAL,PARALLEL,FIXEDDISK, " + Environment.NewLine +
 " \t\t\t\t IMAGING,PORTABLE,PRINTER,COM_PORT,SOUND,ETHERNET " + Environment.NewLine +
 " \t\t\tFROM BLOCK_TABLE  " + Environment.NewLine +
 " \t\t\tWHERE OBJECT_ID = @GROUP_ID AND OBJECT_TYPE=0  " + Environment.NewLine +
 " \t\tEND " + Environment.NewLine +
 " END ";
            return query;
        }

        /// <summary>
        /// Returns the new body of BLOCK_GET_ALL_AP. It mirrors the user procedure, but for
        /// computers: OBJECT_TYPE 1 holds a computer's own row, and ENABLE_COMPUTER_SETTINGS
        /// decides whether the group row applies instead.
        /// </summary>
        public string ALTER_SP_BLOCK_GET_ALL_AP()
        {

            // SELECT @GRP_ID=... leaves the variable at its preset 0 when no computer row matches.
            // An unknown computer, or one with computer settings enabled, therefore falls to its
            // own OBJECT_TYPE 1 row. A @COMPUTER_ID of 0 skips the lookup and returns the row for
            // @GROUP_ID.
            string query = " ALTER PROCEDURE [dbo].[BLOCK_GET_ALL_AP] " + Environment.NewLine +
 " @GROUP_ID INTEGER, " + Environment.NewLine +
 " @COMPUTER_ID INTEGER " + Environment.NewLine +
 " AS " + Environment.NewLine +
 " DECLARE @UNKNOWNDEVICE SMALLINT; " + Environment.NewLine +
 " DECLARE @USB SMALLINT; " + Environment.NewLine +
 " DECLARE @CD SMALLINT; " + Environment.NewLine +
 " DECLARE @FLOPPY SMALLINT; " + Environment.NewLine +
 " DECLARE @TAPE SMALLINT; " + Environment.NewLine +
 " DECLARE @FIREWIRE SMALLINT; " + Environment.NewLine +
 " DECLARE @EXT_HARD_DRIVES SMALLINT; " + Environment.NewLine +
 " DECLARE @SD SMALLINT; " + Environment.NewLine +
 " DECLARE @MMC SMALLINT; " + Environment.NewLine +
 " DECLARE @BLUETOOTH SMALLINT; " + Environment.NewLine +
 " DECLARE @INFRARED SMALLINT; " + Environment.NewLine +
 " DECLARE @WIFI SMALLINT; " + Environment.NewLine +
 " DECLARE @SERIAL SMALLINT; " + Environment.NewLine +
 " DECLARE @PARALLEL SMALLINT; " + Environment.NewLine +
 " DECLARE @FIXEDDISK SMALLINT; " + Environment.NewLine +
 " DECLARE @IMAGING SMALLINT; " + Environment.NewLine +
 " DECLARE @PORTABLE SMALLINT; " + Environment.NewLine +
 " DECLARE @PRINTER SMALLINT; " + Environment.NewLine +
 " DECLARE @COM_PORT SMALLINT; " + Environment.NewLine +
 " DECLARE @SOUND SMALLINT; " + Environment.NewLine +
 " DECLARE @ETHERNET SMALLINT; " + Environment.NewLine +
 " DECLARE @GRP_ID INTEGER; " + Environment.NewLine +
 " BEGIN " + Environment.NewLine +
 " SET @GRP_ID = 0; " + Environment.NewLine +
 " \tIF (@COMPUTER_ID <> 0) " + Environment.NewLine +
 " \t\tBEGIN " + Environment.NewLine +
 " \t\t\tSELECT @GRP_ID=GROUP_ID FROM COMPUTER_TABLE WHERE ENABLE_COMPUTER_SETTINGS = 0 AND COMPUTER_ID = @COMPUTER_ID; " + Environment.NewLine +
 " \t\t\tIF (@GRP_ID <> 0) " + Environment.NewLine +
 " \t\t\t\tBEGIN " + Environment.NewLine +
 " \t\t\t\t\tSELECT UNKNOWNDEVICE, USB, CD, FLOPPY, TAPE, EXT_HARD_DRIVES, FIREWIRE, SD, MMC, BLUETOOTH, INFRARED, " + Environment.NewLine +
 " \t\t\t\t\tWIFI, SERIAL, PARALLEL, FIXEDDISK, IMAGING, PORTABLE, PRINTER, COM_PORT, SOUND,ETHERNET " + Environment.NewLine +
 " \t\t\t\t\tFROM  BLOCK_TABLE WHERE OBJECT_ID = @GRP_ID AND OBJECT_TYPE=0; " + Environment.NewLine +
 " \t\t\t\tEND " + Environment.NewLine +
 " \t\t\tELSE " + Environment.NewLine +
 " \t\t\t\tBEGIN " + Environment.NewLine +
 " \t\t\t\t\tSELECT UNKNOWNDEVICE, USB, CD, FLOPPY, TAPE, EXT_HARD_DRIVES, FIREWIRE, SD, MMC, BLUETOOTH, INFRARED, " + Environment.NewLine +
 " \t\t\t\t\tWIFI, SERIAL, PARALLEL, FIXEDDISK, IMAGING, PORTABLE, PRINTER, COM_PORT, SOUND,ETHERNET " + Environment.NewLine +
 " \t\t\t\t\tFROM BLOCK_TABLE WHERE OBJECT_ID = @COMPUTER_ID AND OBJECT_TYPE=1; " + Environment.NewLine +
 " \t\t\t\tEND " + Environment.NewLine +
 " \t\tEND " + Environment.NewLine +
 " \tELSE " + Environment.NewLine +
 " \t\tBEGIN " + Environment.NewLine +
 " \t\t\tSELECT UNKNOWNDEVICE, USB, CD, FLOPPY, TAPE, EXT_HARD_DRIVES, FIREWIRE, SD, MMC, BLUETOOTH, INFRARED, " + Environment.NewLine +
 " \t\t\tWIFI, SERIAL, PARALLEL, FIXEDDISK, IMAGING, PORTABLE, PRINTER, COM_PORT, SOUND,ETHERNET " + Environment.NewLine +
 " \t\t\tFROM BLOCK_TABLE WHERE OBJECT_ID = @GROUP_ID AND OBJECT_TYPE=0 ; " + Environment.NewLine +
 " \t\tEND " + Environment.NewLine +
 " END; ";

            return query;
        }    
    }
}
