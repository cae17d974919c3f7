/*
 * Builds the T-SQL text that redefines the stored procedure BLOCK_SET_STATUS_AP, which writes
 * device block flags into BLOCK_TABLE for a group, computer or user row. The procedure first
 * creates the row if it is missing. It then updates a named set of device columns, or a single
 * column built into dynamic SQL. For groups, it copies the group's resulting flags to the member
 * computers or the member users, depending on ENABLE_USERMODE_AP in SETTINGS_TABLE. The text is
 * only returned, never executed here, and it uses ALTER, so the procedure must already exist when
 * it runs.
 */
#region Imported namespaces
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
#endregion

namespace CalnoRa.UpgradeSQL
{
    public partial class clsUpgradeSql_5_3_3_0
    {
        #region Public Methods
        public string ALTER_SP_BLOCK_SET_STATUS_AP()
        {
            // Inside the procedure, the existence check counts rows and inserts one when the count
            // is 0, so the later UPDATEs always have a row to hit. Names are matched
            // case-insensitively through UPPER. 'ALL DEVICES' sets 19 columns, but not FIXEDDISK
            // or ALL_USB. 'STORAGE DEVICES' sets 8 columns, and 'WIRELESS DEVICES' and 'PORTS' set
            // 3 each. Any other name becomes dynamic SQL, for example 'UPDATE BLOCK_TABLE SET
            // [USB] = 1 WHERE  OBJECT_ID = 5 AND OBJECT_TYPE = 2'. Any OBJECT_TYPE other than 0 or
            // 1 takes the final user branch. If SETTINGS_TABLE has no row, @AP_MODE is NULL and
            // the group branch goes to ELSE, which updates users.
            string Result = " ALTER PROCEDURE [dbo].[BLOCK_SET_STATUS_AP]   " + Environment.NewLine + //declare parameters.       
            " @OBJECT_ID INTEGER,   " + Environment.NewLine +  //obj_id is groupid, computerid or userid   
            " @OBJECT_TYPE INTEGER,   " + Environment.NewLine + //group, computer or user   
            " @COLUMN_NAME NVARCHAR(20),   " + Environment.NewLine + // column name   
            " @BLOCK_STATUS SMALLINT   " + Environment.NewLine +     
            "   AS   " + Environment.NewLine + 
            "   DECLARE @AP_SERVERMODE SMALLINT;   " + Environment.NewLine +   
            "   DECLARE @STRQRY VARCHAR(4000);   " + Environment.NewLine +   
            "   DECLARE @GP_ID INTEGER;   " + Environment.NewLine +   
            "   DECLARE @USB SMALLINT;   " + Environment.NewLine +   
            "   DECLARE @CD SMALLINT;   " + Environment.NewLine +   
            "   DECLARE @FLOPPY SMALLINT;   " + Environment.NewLine +   
            "   DECLARE @TAPE SMALLINT;   " + Environment.NewLine +   
            "   DECLARE @EXT_HARD_DRIVES SMALLINT;   " + Environment.NewLine +   
            "   DECLARE @FIXEDDISK SMALLINT;   " + Environment.NewLine +   
            "   DECLARE @FIREWIRE SMALLINT;   " + Environment.NewLine +   
            "   DECLARE @SD SMALLINT;   " + Environment.NewLine +   
            "   DECLARE @MMC SMALLINT;   " + Environment.NewLine +   
            "   DECLARE @BLUETOOTH SMALLINT;   " + Environment.NewLine +   
            "   DECLARE @INFRARED SMALLINT;   " + Environment.NewLine +   
            "   DECLARE @WIFI SMALLINT;   " + Environment.NewLine +   
            "   DECLARE @SERIAL SMALLINT;   " + Environment.NewLine +   
            "   DECLARE @PARALLEL SMALLINT;   " + Environment.NewLine +   
            "   DECLARE @IMAGING SMALLINT;   " + Environment.NewLine +   
            "   DECLARE @PORTABLE SMALLINT;   " + Environment.NewLine +   
            "   DECLARE @PRINTER SMALLINT;   " + Environment.NewLine +   
            "   DECLARE @COM_PORT SMALLINT;   " + Environment.NewLine +   
            "   DECLARE @SOUND SMALLINT;   " + Environment.NewLine +   
            "   DECLARE @ETHERNET SMALLINT;   " + Environment.NewLine +   
            "   DECLARE @ALL_USB SMALLINT;   " + Environment.NewLine +   
            "   DECLARE @OBJECT_EXIST SMALLINT;   " + Environment.NewLine +   
            "   DECLARE @AP_MODE SMALLINT; " + Environment.NewLine +
            "   BEGIN   " + Environment.NewLine +   
            "        BEGIN   " + Environment.NewLine +
            "         SELECT @OBJECT_EXIST=COUNT(OBJECT_ID) FROM BLOCK_TABLE WHERE OBJECT_ID=CAST(@OBJECT_ID AS NVARCHAR(20)) AND OBJECT_TYPE=CAST(@OBJECT_TYPE AS NVARCHAR(20));   " + Environment.NewLine +
            "         IF(@OBJECT_EXIST =0)    " + Environment.NewLine + 
            " \t\t  BEGIN   " + Environment.NewLine +
            " \t\t\t INSERT INTO BLOCK_TABLE (OBJECT_ID,OBJECT_TYPE) VALUES (@OBJECT_ID,@OBJECT_TYPE);   " + Environment.NewLine +
            " \t\t  END   " + Environment.NewLine +
            "            " + Environment.NewLine +
            "            IF (@OBJECT_TYPE = 0)    " + Environment.NewLine +
            //block devices of group
            " \t\t\t BEGIN   " + Environment.NewLine +
            "                          " + Environment.NewLine +
            " \t\t\t\t  IF (UPPER(@COLUMN_NAME) = 'ALL DEVICES')    " + Environment.NewLine +            
            " \t\t\t\t  BEGIN   " + Environment.NewLine +
            " \t\t\t\t\t   UPDATE BLOCK_TABLE SET USB = @BLOCK_STATUS, CD = @BLOCK_STATUS,   " + Environment.NewLine +
            " \t\t\t\t\t   FLOPPY = @BLOCK_STATUS, TAPE = @BLOCK_STATUS, EXT_HARD_DRIVES = @BLOCK_STATUS, FIREWIRE = @BLOCK_STATUS,   " + Environment.NewLine +
            " \t\t\t\t\t   SD = @BLOCK_STATUS, MMC = @BLOCK_STATUS, BLUETOOTH = @BLOCK_STATUS, INFRARED = @BLOCK_STATUS,   " + Environment.NewLine +
            " \t\t\t\t\t   WIFI = @BLOCK_STATUS, SERIAL = @BLOCK_STATUS, PARALLEL = @BLOCK_STATUS, COM_PORT = @BLOCK_STATUS, IMAGING = @BLOCK_STATUS,   " + Environment.NewLine +
            " \t\t\t\t\t   PORTABLE = @BLOCK_STATUS, PRINTER = @BLOCK_STATUS, SOUND = @BLOCK_STATUS, ETHERNET=@BLOCK_STATUS   " + Environment.NewLine +
            " \t\t\t\t\t   WHERE   " + Environment.NewLine +
            " \t\t\t\t\t   OBJECT_ID = @OBJECT_ID   " + Environment.NewLine +
            " \t\t\t\t\t   AND   " + Environment.NewLine +
            " \t\t\t\t\t   OBJECT_TYPE=@OBJECT_TYPE;   " + Environment.NewLine +
            " \t\t\t\t  END   " + Environment.NewLine +
            " \t\t\t\t  IF (UPPER(@COLUMN_NAME) = 'STORAGE DEVICES')    " + Environment.NewLine +
            " \t\t\t\t  BEGIN   " + Environment.NewLine +
            " \t\t\t\t\t   UPDATE BLOCK_TABLE SET USB = @BLOCK_STATUS, CD = @BLOCK_STATUS,   " + Environment.NewLine +
            " \t\t\t\t\t   FLOPPY = @BLOCK_STATUS, TAPE = @BLOCK_STATUS, EXT_HARD_DRIVES = @BLOCK_STATUS, FIREWIRE = @BLOCK_STATUS,   " + Environment.NewLine +
            " \t\t\t\t\t   SD = @BLOCK_STATUS, MMC = @BLOCK_STATUS WHERE  OBJECT_ID = @OBJECT_ID   " + Environment.NewLine +
            " \t\t\t\t\t   AND   " + Environment.NewLine +
            " \t\t\t\t\t   OBJECT_TYPE=@OBJECT_TYPE;   " + Environment.NewLine +
            " \t\t\t\t  END   " + Environment.NewLine +
            " \t\t\t\t  IF (UPPER(@COLUMN_NAME) = 'WIRELESS DEVICES')    " + Environment.NewLine +
            " \t\t\t\t  BEGIN   " + Environment.NewLine +
            " \t\t\t\t\t   UPDATE BLOCK_TABLE SET BLUETOOTH = @BLOCK_STATUS, INFRARED =   " + Environment.NewLine +
            " \t\t\t\t\t   @BLOCK_STATUS, WIFI = @BLOCK_STATUS WHERE  OBJECT_ID = @OBJECT_ID   " + Environment.NewLine +
            " \t\t\t\t\t   AND   " + Environment.NewLine +
            " \t\t\t\t\t   OBJECT_TYPE=@OBJECT_TYPE;   " + Environment.NewLine +
            " \t\t\t\t  END   " + Environment.NewLine +
            " \t\t\t\t  IF (UPPER(@COLUMN_NAME) = 'PORTS')    " + Environment.NewLine +
            " \t\t\t\t  BEGIN   " + Environment.NewLine +
            " \t\t\t\t\t   UPDATE BLOCK_TABLE SET SERIAL = @BLOCK_STATUS, PARALLEL =   " + Environment.NewLine +
            " \t\t\t\t\t   @BLOCK_STATUS, COM_PORT = @BLOCK_STATUS WHERE  OBJECT_ID = @OBJECT_ID   " + Environment.NewLine +
            " \t\t\t\t\t   AND   " + Environment.NewLine +
            " \t\t\t\t\t   OBJECT_TYPE=@OBJECT_TYPE;   " + Environment.NewLine +
            " \t\t\t\t  END   " + Environment.NewLine +
            " \t\t\t\t  IF (UPPER(@COLUMN_NAME) <> 'ALL DEVICES' AND UPPER(@COLUMN_NAME) <> 'STORAGE DEVICES' AND UPPER(@COLUMN_NAME) <> 'WIRELESS DEVICES' AND UPPER(@COLUMN_NAME) <> 'PORTS')    " + Environment.NewLine +
            " \t\t\t\t  BEGIN   " + Environment.NewLine +
            " \t\t\t\t\t   SET @STRQRY = 'UPDATE BLOCK_TABLE SET ' + QUOTENAME(@COLUMN_NAME) + ' = ' +   " + Environment.NewLine +
            " \t\t\t\t\t   CAST(@BLOCK_STATUS AS NVARCHAR(10)) + ' WHERE OBJECT_ID = ' + CAST(@OBJECT_ID AS NVARCHAR(10)) + ' AND OBJECT_TYPE = '+ CAST(@OBJECT_TYPE AS NVARCHAR(10));   " + Environment.NewLine +
            " \t\t\t\t\t   EXECUTE (@STRQRY);   " + Environment.NewLine +
            " \t\t\t\t  END   " + Environment.NewLine +
            "                      " + Environment.NewLine +
            " \t\t\t\t   SELECT @USB=USB, @CD=CD, @FLOPPY=FLOPPY, @TAPE=TAPE,  @EXT_HARD_DRIVES=EXT_HARD_DRIVES, @FIXEDDISK=FIXEDDISK, @FIREWIRE=FIREWIRE, @SD=SD, @MMC=MMC, @BLUETOOTH=BLUETOOTH,   " + Environment.NewLine +
            " \t\t\t\t\t\t@INFRARED=INFRARED, @WIFI=WIFI, @SERIAL=SERIAL, @PARALLEL=PARALLEL, @IMAGING=IMAGING, @PORTABLE=PORTABLE, @PRINTER=PRINTER, @COM_PORT=COM_PORT, @SOUND=SOUND, @ETHERNET=ETHERNET, @ALL_USB=ALL_USB   " + Environment.NewLine +
            " \t\t\t\t   FROM BLOCK_TABLE WHERE OBJECT_ID = @OBJECT_ID AND OBJECT_TYPE=@OBJECT_TYPE ;  " + Environment.NewLine +
            " \t\t\t  " + Environment.NewLine +
            " \t\t\t\t\tUPDATE GROUP_TABLE  SET  ENABLE_GROUP_SETTINGS = 1  WHERE  GROUP_ID = @OBJECT_ID;  " + Environment.NewLine +
            " \t\t\t\t\t\t\t " + Environment.NewLine +
            " \t\t\t\t\t SET @AP_MODE= (SELECT ST.ENABLE_USERMODE_AP FROM SETTINGS_TABLE ST); " + Environment.NewLine +
            " \t\t\t\t\t  " + Environment.NewLine +
            " \t\t\t\t\t IF(@AP_MODE = 0) " + Environment.NewLine +
            " \t\t\t\t\t\tBEGIN " + Environment.NewLine +
            " \t\t\t\t\t\t\tUPDATE BLOCK_TABLE SET USB = @USB, CD = @CD, FLOPPY = @FLOPPY, TAPE = @TAPE, EXT_HARD_DRIVES = @EXT_HARD_DRIVES,  " + Environment.NewLine +
            " \t\t\t\t\t\t\t\t\tFIREWIRE = @FIREWIRE, BLUETOOTH = @BLUETOOTH, SD = @SD, MMC = @MMC,   " + Environment.NewLine +
            " \t\t\t\t\t\t\t\t\tINFRARED = @INFRARED, WIFI = @WIFI, SERIAL = @SERIAL,   " + Environment.NewLine +
            " \t\t\t\t\t\t\t\t\tPARALLEL = @PARALLEL, COM_PORT = @COM_PORT, IMAGING = @IMAGING,   " + Environment.NewLine +
            " \t\t\t\t\t\t\t\t\tPORTABLE = @PORTABLE, PRINTER = @PRINTER, SOUND = @SOUND,ETHERNET=@ETHERNET   " + Environment.NewLine +
            " \t\t\t\t\t\t\tWHERE OBJECT_TYPE=1 AND  OBJECT_ID IN (SELECT COMPUTER_ID FROM COMPUTER_TABLE WHERE GROUP_ID = @OBJECT_ID);                    " + Environment.NewLine +
            " \t\t\t\t\t\t\tUPDATE COMPUTER_TABLE SET ENABLE_COMPUTER_SETTINGS = 0  WHERE  GROUP_ID = @OBJECT_ID;   " + Environment.NewLine +
            " \t\t\t\t\t\tEND " + Environment.NewLine +
            " \t\t\t\t\tELSE\t " + Environment.NewLine +
            " \t\t\t\t\t\tBEGIN " + Environment.NewLine +
            " \t\t\t\t\t\t\tUPDATE BLOCK_TABLE SET USB = @USB, CD = @CD, FLOPPY = @FLOPPY, TAPE = @TAPE, EXT_HARD_DRIVES = @EXT_HARD_DRIVES,  " + Environment.NewLine +
            " \t\t\t\t\t\t\t\t\tFIREWIRE = @FIREWIRE, BLUETOOTH = @BLUETOOTH, SD = @SD, MMC = @MMC,   " + Environment.NewLine +
            " \t\t\t\t\t\t\t\t\tINFRARED = @INFRARED, WIFI = @WIFI, SERIAL = @SERIAL,   " + Environment.NewLine +
            " \t\t\t\t\t\t\t\t\tPARALLEL = @PARALLEL, COM_PORT = @COM_PORT, IMAGING = @IMAGING,   " + Environment.NewLine +
            " \t\t\t\t\t\t\t\t\tPORTABLE = @PORTABLE, PRINTER = @PRINTER, SOUND = @SOUND,ETHERNET=@ETHERNET   " + Environment.NewLine +
            " \t\t\t\t\t\t\tWHERE OBJECT_TYPE=2 AND  OBJECT_ID IN (SELECT USER_ID FROM USER_TABLE WHERE GROUP_ID = @OBJECT_ID);  \t                                            \t                                            " + Environment.NewLine +
            " \t\t\t\t\t\t\tUPDATE USER_TABLE SET ENABLE_USER_SETTINGS = 0 WHERE GROUP_ID= @OBJECT_ID;  \t\t\t\t\t\t\t\t\t\t\t\t " + Environment.NewLine +
            " \t\t\t\t\t\tEND                                         " + Environment.NewLine +
            " \t\t\t END   " + Environment.NewLine +
            "            ELSE  IF (@OBJECT_TYPE = 1)    " + Environment.NewLine +
            //block objecttype=1 ..All objecttype means of type computer only
            " \t\t\t   BEGIN   " + Environment.NewLine +
            " \t\t\t\t\tIF (UPPER(@COLUMN_NAME) = 'ALL DEVICES')    " + Environment.NewLine +
            " \t\t\t\t\t\tBEGIN   " + Environment.NewLine +
            " \t\t\t\t\t\t\t UPDATE BLOCK_TABLE SET USB = @BLOCK_STATUS, CD = @BLOCK_STATUS,   " + Environment.NewLine +
            " \t\t\t\t\t\t\t FLOPPY = @BLOCK_STATUS, TAPE = @BLOCK_STATUS, EXT_HARD_DRIVES = @BLOCK_STATUS, FIREWIRE = @BLOCK_STATUS,   " + Environment.NewLine +
            " \t\t\t\t\t\t\t SD = @BLOCK_STATUS, MMC = @BLOCK_STATUS, BLUETOOTH = @BLOCK_STATUS, INFRARED = @BLOCK_STATUS,   " + Environment.NewLine +
            " \t\t\t\t\t\t\t WIFI = @BLOCK_STATUS, SERIAL = @BLOCK_STATUS, PARALLEL = @BLOCK_STATUS, COM_PORT = @BLOCK_STATUS, IMAGING = @BLOCK_STATUS,   " + Environment.NewLine +
            " \t\t\t\t\t\t\t PORTABLE = @BLOCK_STATUS, PRINTER = @BLOCK_STATUS, SOUND = @BLOCK_STATUS,ETHERNET=@BLOCK_STATUS WHERE   " + Environment.NewLine +
            " \t\t\t\t\t\t\t OBJECT_ID = @OBJECT_ID   " + Environment.NewLine +
            " \t\t\t\t\t\t\t AND   " + Environment.NewLine +
            " \t\t\t\t\t\t\t OBJECT_TYPE=@OBJECT_TYPE;   " + Environment.NewLine +
            " \t\t\t\t\t\tEND   " + Environment.NewLine +
            " \t\t\t\t\tIF (UPPER(@COLUMN_NAME) = 'STORAGE DEVICES')    " + Environment.NewLine +
            " \t\t\t\t\t\tBEGIN   " + Environment.NewLine +
            " \t\t\t\t\t\t\t UPDATE BLOCK_TABLE SET USB = @BLOCK_STATUS, CD = @BLOCK_STATUS,   " + Environment.NewLine +
            " \t\t\t\t\t\t\t FLOPPY = @BLOCK_STATUS, TAPE = @BLOCK_STATUS, EXT_HARD_DRIVES = @BLOCK_STATUS, FIREWIRE = @BLOCK_STATUS, SD = @BLOCK_STATUS, MMC = @BLOCK_STATUS WHERE OBJECT_ID = @OBJECT_ID   " + Environment.NewLine +
            " \t\t\t\t\t\t\t AND   " + Environment.NewLine +
            " \t\t\t\t\t\t\t OBJECT_TYPE=@OBJECT_TYPE;   " + Environment.NewLine +
            " \t\t\t\t\t\tEND   " + Environment.NewLine +
            " \t\t\t\t\tIF (UPPER(@COLUMN_NAME) = 'WIRELESS DEVICES')    " + Environment.NewLine +
            " \t\t\t\t\t\tBEGIN   " + Environment.NewLine +
            " \t\t\t\t\t\t\t UPDATE BLOCK_TABLE SET BLUETOOTH = @BLOCK_STATUS, INFRARED =   " + Environment.NewLine +
            " \t\t\t\t\t\t\t @BLOCK_STATUS, WIFI = @BLOCK_STATUS WHERE OBJECT_ID = @OBJECT_ID   " + Environment.NewLine +
            " \t\t\t\t\t\t\t AND   " + Environment.NewLine +
            " \t\t\t\t\t\t\t OBJECT_TYPE=@OBJECT_TYPE;   " + Environment.NewLine +
            " \t\t\t\t\t\tEND   " + Environment.NewLine +
            " \t\t\t\t\tIF (UPPER(@COLUMN_NAME) = 'PORTS')    " + Environment.NewLine +
            " \t\t\t\t\t\tBEGIN   " + Environment.NewLine +
            " \t\t\t\t\t\t\t  UPDATE BLOCK_TABLE SET SERIAL = @BLOCK_STATUS, PARALLEL =   " + Environment.NewLine +
            " \t\t\t\t\t\t\t @BLOCK_STATUS, COM_PORT = @BLOCK_STATUS WHERE OBJECT_ID = @OBJECT_ID   " + Environment.NewLine +
            " \t\t\t\t\t\t\t AND   " + Environment.NewLine +
            " \t\t\t\t\t\t\t OBJECT_TYPE=@OBJECT_TYPE;   " + Environment.NewLine +
            " \t\t\t\t\t\tEND   " + Environment.NewLine +
            " \t\t\t\t\tIF (UPPER(@COLUMN_NAME) <> 'ALL DEVICES' AND UPPER(@COLUMN_NAME) <> 'STORAGE DEVICES' AND UPPER(@COLUMN_NAME) <> 'WIRELESS DEVICES' AND UPPER(@COLUMN_NAME) <> 'PORTS')    " + Environment.NewLine +
            " \t\t\t\t\t\tBEGIN   " + Environment.NewLine +
            " \t\t\t\t\t\t\t SET @STRQRY = 'UPDATE BLOCK_TABLE SET ' + QUOTENAME(@COLUMN_NAME) + ' = ' +   " + Environment.NewLine +
            " \t\t\t\t\t\t\t CAST(@BLOCK_STATUS AS NVARCHAR(10)) + ' WHERE  OBJECT_ID = ' + CAST(@OBJECT_ID AS NVARCHAR(10)) + ' AND OBJECT_TYPE = '+ CAST(@OBJECT_TYPE AS NVARCHAR(10));   " + Environment.NewLine +
            " \t\t\t\t\t\t\t EXECUTE  (@STRQRY);   " + Environment.NewLine +
            " \t\t\t\t\t\tEND   " + Environment.NewLine +
            " \t\t\t\t\t " + Environment.NewLine +
            " \t\t\t\t\tUPDATE COMPUTER_TABLE SET ENABLE_COMPUTER_SETTINGS = 1  WHERE COMPUTER_ID = @OBJECT_ID;  \t                " + Environment.NewLine +
            " \t\t\t   END   " + Environment.NewLine +
            "            ELSE  " + Environment.NewLine +
            //block objecttype=2 ..All objecttype means of type user only
            " \t\t\t   BEGIN   " + Environment.NewLine +
            " \t\t\t\t\tIF (UPPER(@COLUMN_NAME) = 'ALL DEVICES')    " + Environment.NewLine +	
            " \t\t\t\t\t\tBEGIN   " + Environment.NewLine +
            " \t\t\t\t\t\t\t UPDATE BLOCK_TABLE SET USB = @BLOCK_STATUS, CD = @BLOCK_STATUS,   " + Environment.NewLine +
            " \t\t\t\t\t\t\t\t FLOPPY = @BLOCK_STATUS, TAPE = @BLOCK_STATUS, EXT_HARD_DRIVES = @BLOCK_STATUS, FIREWIRE = @BLOCK_STATUS,   " + Environment.NewLine +
            " \t\t\t\t\t\t\t\t SD = @BLOCK_STATUS, MMC = @BLOCK_STATUS, BLUETOOTH = @BLOCK_STATUS, INFRARED = @BLOCK_STATUS,   " + Environment.NewLine +
            " \t\t\t\t\t\t\t\t WIFI = @BLOCK_STATUS, SERIAL = @BLOCK_STATUS, PARALLEL = @BLOCK_STATUS, COM_PORT = @BLOCK_STATUS, IMAGING = @BLOCK_STATUS,   " + Environment.NewLine +
            " \t\t\t\t\t\t\t\t PORTABLE = @BLOCK_STATUS, PRINTER = @BLOCK_STATUS, SOUND = @BLOCK_STATUS,ETHERNET=@BLOCK_STATUS  " + Environment.NewLine +
            " \t\t\t\t\t\t\t WHERE  OBJECT_ID = @OBJECT_ID  AND  OBJECT_TYPE=@OBJECT_TYPE;   " + Environment.NewLine +
            " \t\t\t\t\t\tEND   " + Environment.NewLine +
            " \t\t\t\t\tIF (UPPER(@COLUMN_NAME) = 'STORAGE DEVICES')    " + Environment.NewLine +
            " \t\t\t\t\t\tBEGIN   " + Environment.NewLine +
            " \t\t\t\t\t\t\t UPDATE BLOCK_TABLE SET USB = @BLOCK_STATUS, CD = @BLOCK_STATUS,   " + Environment.NewLine +
            " \t\t\t\t\t\t\t\tFLOPPY = @BLOCK_STATUS, TAPE = @BLOCK_STATUS, EXT_HARD_DRIVES = @BLOCK_STATUS, FIREWIRE = @BLOCK_STATUS, SD = @BLOCK_STATUS, MMC = @BLOCK_STATUS  " + Environment.NewLine +
            " \t\t\t\t\t\t\t WHERE OBJECT_ID = @OBJECT_ID  AND  OBJECT_TYPE=@OBJECT_TYPE;   " + Environment.NewLine +
            " \t\t\t\t\t\tEND   " + Environment.NewLine +
            " \t\t\t\t\tIF (UPPER(@COLUMN_NAME) = 'WIRELESS DEVICES')    " + Environment.NewLine +
            " \t\t\t\t\t\tBEGIN   " + Environment.NewLine +
            " \t\t\t\t\t\t\t UPDATE BLOCK_TABLE SET BLUETOOTH = @BLOCK_STATUS, INFRARED =   " + Environment.NewLine +
            " \t\t\t\t\t\t\t @BLOCK_STATUS, WIFI = @BLOCK_STATUS  " + Environment.NewLine +
            " \t\t\t\t\t\t\t WHERE OBJECT_ID = @OBJECT_ID  AND  OBJECT_TYPE=@OBJECT_TYPE;   " + Environment.NewLine +
            " \t\t\t\t\t\tEND   " + Environment.NewLine +
            " \t\t\t\t\tIF (UPPER(@COLUMN_NAME) = 'PORTS')    " + Environment.NewLine +
            " \t\t\t\t\t\tBEGIN   " + Environment.NewLine +
            " \t\t\t\t\t\t\t  UPDATE BLOCK_TABLE SET SERIAL = @BLOCK_STATUS, PARALLEL =   " + Environment.NewLine +
            " \t\t\t\t\t\t\t @BLOCK_STATUS, COM_PORT = @BLOCK_STATUS  " + Environment.NewLine +
            " \t\t\t\t\t\t\t WHERE OBJECT_ID = @OBJECT_ID  AND  OBJECT_TYPE=@OBJECT_TYPE;   " + Environment.NewLine +
            " \t\t\t\t\t\tEND   " + Environment.NewLine +
            " \t\t\t\t\tIF (UPPER(@COLUMN_NAME) <> 'ALL DEVICES' AND UPPER(@COLUMN_NAME) <> 'STORAGE DEVICES' AND UPPER(@COLUMN_NAME) <> 'WIRELESS DEVICES' AND UPPER(@COLUMN_NAME) <> 'PORTS')    " + Environment.NewLine +
            " \t\t\t\t\t\tBEGIN   " + Environment.NewLine +
            " \t\t\t\t\t\t\t SET @STRQRY = 'UPDATE BLOCK_TABLE SET ' + QUOTENAME(@COLUMN_NAME) + ' = ' +   " + Environment.NewLine +
            " \t\t\t\t\t\t\t CAST(@BLOCK_STATUS AS NVARCHAR(10)) + ' WHERE  OBJECT_ID = ' + CAST(@OBJECT_ID AS NVARCHAR(10)) + ' AND OBJECT_TYPE = '+ CAST(@OBJECT_TYPE AS NVARCHAR(10));   " + Environment.NewLine +
            " \t\t\t\t\t\t\t EXECUTE  (@STRQRY);   " + Environment.NewLine +
            " \t\t\t\t\t\tEND   " + Environment.NewLine +
            " \t\t\t\t\t\t " + Environment.NewLine +
            " \t\t\t\t\tUPDATE USER_TABLE SET ENABLE_USER_SETTINGS = 1  WHERE USER_ID = @OBJECT_ID;  \t                " + Environment.NewLine +
            " \t\t\t   END   " + Environment.NewLine +
            "       END   " + Environment.NewLine +
            "   END;  ";
            // Returns the script unexecuted, so the caller must run it against the database for
            // the procedure to change. Group propagation only updates BLOCK_TABLE rows that
            // already exist for member computers or users. It never inserts rows for them.
            return Result;
        }
        #endregion

    }
}
