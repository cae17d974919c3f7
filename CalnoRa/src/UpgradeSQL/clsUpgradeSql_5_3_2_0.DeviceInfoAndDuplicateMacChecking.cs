/*
 * Builds T-SQL text for a database upgrade step. Each public method returns one statement string
 * (ALTER or CREATE PROCEDURE, ALTER TABLE or UPDATE) and runs nothing itself, so a caller must
 * execute the strings against SQL Server. The statements share two SETTINGS_TABLE flags,
 * ENABLE_DUP_CHECKING and ENABLE_MACID_VERIFICATION. One method adds the duplicate-check column
 * and another fills it; a new procedure lets clients change it, and the name-count, connect and
 * status procedures read the flags to decide how an incoming computer is matched. The column must
 * exist before any procedure that reads it is created or altered, or SQL Server rejects the
 * procedure text.
 */
using System;
namespace CalnoRa.UpgradeSQL
{
    partial class clsUpgradeSql_5_3_2_0
    {

        public string SP_RETRIEVE_DEVICE_INFO()
        {
            string STR = " ALTER PROCEDURE [dbo].[RETRIEVE_DEVICE_INFO] " + Environment.NewLine +
            "   @SELTYPE INTEGER, " + Environment.NewLine +
            "   @GROUPID INTEGER, " + Environment.NewLine +
            "   @STRDEVICE VARCHAR(100), " + Environment.NewLine +
            "   @OBJID INTEGER " + Environment.NewLine +
            "  " + Environment.NewLine +
            " AS " + Environment.NewLine +
            " DECLARE @STRDEVNAME NVARCHAR(MAX); " + Environment.NewLine +
            " DECLARE @GROUPDETAILS NVARCHAR(100); " + Environment.NewLine +
            " DECLARE @STRDEVNAME1 NVARCHAR(1000); " + Environment.NewLine +
            " DECLARE @CNTR INTEGER =0; " + Environment.NewLine +
            " DECLARE @STRGROUP NVARCHAR(100); " + Environment.NewLine +
            " DECLARE @STRCOUNT NVARCHAR(1000); " + Environment.NewLine +
            " DECLARE @STRCOUNT1 NVARCHAR(1000); " + Environment.NewLine +
            " DECLARE @GROUPIDA INTEGER; " + Environment.NewLine +
            " DECLARE @DEVICETYPE NVARCHAR(100); " + Environment.NewLine +
            " DECLARE @DEVICENAME NVARCHAR(100); " + Environment.NewLine +
            " DECLARE @DEVICELISTID INTEGER; " + Environment.NewLine +
            " DECLARE @PRODUCTID NVARCHAR(100); " + Environment.NewLine +
            " DECLARE @PRODUCTDESC NVARCHAR(500); " + Environment.NewLine +
            " DECLARE @COMPUTERNAME NVARCHAR(100); " + Environment.NewLine +
            " DECLARE @LASTCONNECTED TIMESTAMP; " + Environment.NewLine +
            " DECLARE @RETCOUNT INTEGER; " + Environment.NewLine +
            " BEGIN            " + Environment.NewLine +
            "           SET @STRGROUP= 'GV.GROUP_ID=' + CAST(@GROUPID AS NVARCHAR(10)) ;    " + Environment.NewLine +
            "           IF(@GROUPID<3)    " + Environment.NewLine +
            "           BEGIN    " + Environment.NewLine +
            "           SET @GROUPIDA= (SELECT TOP 1 GROUP_ID FROM GROUP_PC_VIEW GV ORDER BY GROUP_ID ASC);   " + Environment.NewLine +
            "           IF (@GROUPIDA>1)    " + Environment.NewLine +
            "           BEGIN   " + Environment.NewLine +
            "           SET @STRGROUP= 'GV.PARENT_ID=' + CAST(@GROUPID AS NVARCHAR(10)) ;    " + Environment.NewLine +
            "           END           " + Environment.NewLine +
            "           ELSE   " + Environment.NewLine +
            "           BEGIN   " + Environment.NewLine +
            "           SET @STRGROUP= 'GV.PARENT_ID=0';    " + Environment.NewLine +
            "           END   " + Environment.NewLine +
            "           END     " + Environment.NewLine +
            "             IF(@SELTYPE=2)  /* RETRIEVES DEVICENAME FROM THE TABLE*/        " + Environment.NewLine +
            "            BEGIN\t\t    " + Environment.NewLine +
            "              SET @STRDEVNAME= 'SELECT PRODUCTID FROM (SELECT DISTINCT SUBSTRING(UPPER(DT.PRODUCT_ID), 1 ,CASE WHEN CHARINDEX(''('' , DT.PRODUCT_ID)>0 THEN CHARINDEX(''('' ,DT.PRODUCT_ID)-1 '       " + Environment.NewLine +
            "              + 'ELSE LEN(DT.PRODUCT_ID) END) AS [PRODUCTID] FROM DEVICELIST_TABLE DT '  " + Environment.NewLine +
            "              + 'WHERE DT.DEVICE_TYPE IN (1,5)) G ORDER BY UPPER(PRODUCTID) ASC ';     " + Environment.NewLine +
            "               EXECUTE (@STRDEVNAME);            " + Environment.NewLine +
            "            END   " + Environment.NewLine +
            "  " + Environment.NewLine +
            "  " + Environment.NewLine +
            " \t\t    " + Environment.NewLine +
            "           IF(@SELTYPE=3)   /* RETRIEVES DEVICE DETAILS FROM THE TABLE*/           " + Environment.NewLine +
            "           BEGIN           " + Environment.NewLine +
            "           SET @STRDEVNAME=' SELECT DEVICELISTID, PRODUCTID, PRODUCTDESC, COMPUTERNAME , LASTCONNECTED FROM ' " + Environment.NewLine +
            " \t\t  + ' (SELECT DISTINCT(DT.DEVICELIST_ID) AS [DEVICELISTID] ,UPPER(DT.PRODUCT_ID) AS [PRODUCTID],UPPER(DT.PRODUCT_DESC) AS [PRODUCTDESC],(SELECT TOP 1 COMPUTER_NAME FROM GROUP_PC_VIEW GPV WHERE GPV.COMPUTER_ID=DT.COMPUTER_ID) AS [COMPUTERNAME],DT.LAST_CONNECTED AS [LASTCONNECTED] FROM DEVICELIST_TABLE DT '           " + Environment.NewLine +
            "                  " + Environment.NewLine +
            "           + ' WHERE DT.DEVICE_TYPE IN (1,5) AND DT.DEVICELIST_ID NOT IN (SELECT DEVICELIST_ID FROM DEVICE_ALLOWEDLIST_TABLE WHERE GROUP_ID= '+ CAST(@GROUPID AS NVARCHAR(10)) + ') '           " + Environment.NewLine +
            "           + ' AND SUBSTRING(UPPER(DT.PRODUCT_ID), 1, CASE WHEN CHARINDEX(''('' , DT.PRODUCT_ID )>0 THEN CHARINDEX(''('' , DT.PRODUCT_ID )-1 ELSE LEN(DT.PRODUCT_ID) END )=('''+ REPLACE(UPPER(@STRDEVICE), '''', '''''') +''')) G'      " + Environment.NewLine +
            "           + ' ORDER BY 2 ASC '; " + Environment.NewLine +
            "           EXECUTE(@STRDEVNAME);      " + Environment.NewLine +
            "           END  " + Environment.NewLine +
            "  " + Environment.NewLine +
            " \t\t   " + Environment.NewLine +
            "             IF(@SELTYPE=4)   /* CHECKS IF PRODUCTID IN ALLOWEDLIST*/           " + Environment.NewLine +
            "             BEGIN                 " + Environment.NewLine +
            "                SELECT COUNT(DT.PRODUCT_ID) AS [RETCOUNT] FROM DEVICELIST_TABLE DT JOIN DEVICE_ALLOWEDLIST_TABLE DAT ON           " + Environment.NewLine +
            "                DT.DEVICELIST_ID=DAT.DEVICELIST_ID AND DAT.GROUP_ID=@GROUPID AND DT.DEVICE_TYPE IN (1,5) WHERE UPPER(DT.PRODUCT_ID) LIKE '' + UPPER(@STRDEVICE) + '%' AND DAT.FILTER_STATUS=@OBJID;                         " + Environment.NewLine +
            "             END    " + Environment.NewLine +
            " \t\t\t " + Environment.NewLine +
            "             IF(@SELTYPE=5)   /* CHECKS TO DISPLAY PRODUCT ID WITHOUT SERIAL NUMBER*/           " + Environment.NewLine +
            "             BEGIN            " + Environment.NewLine +
            "               SELECT DT.PRODUCT_ID AS [PRODUCTID] FROM DEVICE_ALLOWEDLIST_TABLE DLT INNER JOIN DEVICELIST_TABLE DT           " + Environment.NewLine +
            "              ON DLT.DEVICELIST_ID = DT.DEVICELIST_ID WHERE GROUP_ID = @GROUPID AND DT.DEVICE_TYPE IN (1,5);  " + Environment.NewLine +
            "             END     " + Environment.NewLine +
            " \t\t\t " + Environment.NewLine +
            "             IF(@SELTYPE=6)   /* CHECKS IF PRODUCTID SHOULD BE DISPLAYED WITHOUT SERIAL NUMBER*/           " + Environment.NewLine +
            "             BEGIN                    " + Environment.NewLine +
            "               SELECT COUNT(DT.PRODUCT_ID) AS [RETCOUNT] FROM DEVICELIST_TABLE DT JOIN DEVICE_ALLOWEDLIST_TABLE DAT ON           " + Environment.NewLine +
            "                DT.DEVICELIST_ID=DAT.DEVICELIST_ID AND DAT.GROUP_ID=@GROUPID AND DT.DEVICE_TYPE IN (1,5) WHERE UPPER(DT.PRODUCT_ID) LIKE '' + UPPER(@STRDEVICE) + '%'; " + Environment.NewLine +
            "             END    " + Environment.NewLine +
            "  " + Environment.NewLine +
            " \t\t\t " + Environment.NewLine +
            "             IF(@SELTYPE=7)   /* CHECKS WHETHER TO DISPLAY THE PRODUCTID IN COMBOBOX*/           " + Environment.NewLine +
            "             BEGIN          " + Environment.NewLine +
            "               SET @STRDEVNAME1=@STRDEVICE + '(';  " + Environment.NewLine +
            "               SELECT @STRCOUNT1=COUNT(DISTINCT DT.PRODUCT_ID) FROM DEVICELIST_TABLE DT JOIN GROUP_PC_VIEW GV ON GV.COMPUTER_ID=DT.COMPUTER_ID AND GV.GROUP_ID=@GROUPID; " + Environment.NewLine +
            "                " + Environment.NewLine +
            "               IF(@STRCOUNT1>0) " + Environment.NewLine +
            "               BEGIN     " + Environment.NewLine +
            "               SET @STRCOUNT= ' DECLARE CURTRANS CURSOR FOR SELECT COUNT(DISTINCT DEVICELIST_ID) FROM DEVICELIST_TABLE DT JOIN GROUP_PC_VIEW GV ON '    " + Environment.NewLine +
            "               + @STRGROUP         " + Environment.NewLine +
            "               + ' AND DT.DEVICE_TYPE IN (1,5) WHERE UPPER(PRODUCT_ID) LIKE ''' + REPLACE(UPPER(@STRDEVNAME1), '''', '''''') + '%''';    " + Environment.NewLine +
            "                 EXECUTE (@STRCOUNT); " + Environment.NewLine +
            " \t\t\t\tOPEN CURTRANS " + Environment.NewLine +
            " \t\t\t\tFETCH NEXT FROM CURTRANS INTO @CNTR " + Environment.NewLine +
            " \t\t\t\tWHILE(@@FETCH_STATUS<>-1) " + Environment.NewLine +
            " \t\t\t\tBEGIN " + Environment.NewLine +
            "                  " + Environment.NewLine +
            "               SET @STRDEVNAME= 'SELECT DISTINCT ((SELECT COUNT(DAT.DEVICELIST_ID) FROM DEVICE_ALLOWEDLIST_TABLE DAT WHERE DAT.GROUP_ID= ' + CAST(@GROUPID AS NVARCHAR(10))        " + Environment.NewLine +
            "                + ' AND DAT.DEVICELIST_ID IN( SELECT DISTINCT DEVICELIST_ID FROM DEVICELIST_TABLE DT JOIN GROUP_PC_VIEW GV ON  '+@STRGROUP         " + Environment.NewLine +
            "                + ' AND DT.DEVICE_TYPE IN (1,5) WHERE UPPER(PRODUCT_ID) LIKE ''' + REPLACE(UPPER(@STRDEVNAME1), '''', '''''') + '%'')) '      " + Environment.NewLine +
            "                + ' -( CASE WHEN ' +CAST(@CNTR AS NVARCHAR(10)) +'  >0 THEN ' + CAST(@CNTR AS NVARCHAR(10)) +' ELSE 1 END )) AS [RETCOUNT] ';    " + Environment.NewLine +
            "                 EXECUTE (@STRDEVNAME);  " + Environment.NewLine +
            " \t\t\t\tFETCH NEXT FROM CURTRANS INTO @CNTR " + Environment.NewLine +
            " \t\t\t\tEND " + Environment.NewLine +
            " \t\t\t\tCLOSE CURTRANS " + Environment.NewLine +
            " \t\t\t\tDEALLOCATE CURTRANS   " + Environment.NewLine +
            " \t\t\t\tEND " + Environment.NewLine +
            " \t\t\t\tELSE " + Environment.NewLine +
            " \t\t\t\tBEGIN " + Environment.NewLine +
            " \t\t\t\t " + Environment.NewLine +
            " \t\t\t\tSET @STRCOUNT= ' DECLARE CURTRANS CURSOR FOR SELECT COUNT(DISTINCT(DEVICELIST_ID)) FROM DEVICELIST_TABLE DT '  " + Environment.NewLine +
            "               + ' WHERE DT.DEVICE_TYPE IN (1,5) AND UPPER(PRODUCT_ID) LIKE ''' + REPLACE(UPPER(@STRDEVNAME1), '''', '''''') + '%''';    " + Environment.NewLine +
            "                 EXECUTE (@STRCOUNT); " + Environment.NewLine +
            " \t\t\t\tOPEN CURTRANS " + Environment.NewLine +
            " \t\t\t\tFETCH NEXT FROM CURTRANS INTO @CNTR " + Environment.NewLine +
            " \t\t\t\tWHILE(@@FETCH_STATUS<>-1) " + Environment.NewLine +
            " \t\t\t\tBEGIN " + Environment.NewLine +
            "                  " + Environment.NewLine +
            "               SET @STRDEVNAME= 'SELECT DISTINCT ((SELECT COUNT(DAT.DEVICELIST_ID) FROM DEVICE_ALLOWEDLIST_TABLE DAT WHERE DAT.GROUP_ID= ' + CAST(@GROUPID AS NVARCHAR(10))        " + Environment.NewLine +
            "                + ' AND DAT.DEVICELIST_ID IN( SELECT DISTINCT DEVICELIST_ID FROM DEVICELIST_TABLE DT '         " + Environment.NewLine +
            "                + ' WHERE DT.DEVICE_TYPE IN (1,5) AND UPPER(PRODUCT_ID) LIKE ''' + REPLACE(UPPER(@STRDEVNAME1), '''', '''''') + '%'')) '      " + Environment.NewLine +
            "                + ' -( CASE WHEN ' +CAST(@CNTR AS NVARCHAR(10)) +'  >0 THEN ' + CAST(@CNTR AS NVARCHAR(10)) +' ELSE 1 END )) AS [RETCOUNT] ';    " + Environment.NewLine +
            "                 EXECUTE (@STRDEVNAME);  " + Environment.NewLine +
            " \t\t\t\tFETCH NEXT FROM CURTRANS INTO @CNTR " + Environment.NewLine +
            " \t\t\t\tEND " + Environment.NewLine +
            " \t\t\t\tCLOSE CURTRANS " + Environment.NewLine +
            " \t\t\t\tDEALLOCATE CURTRANS  " + Environment.NewLine +
            " \t\t\t\tEND  " + Environment.NewLine +
            " \t\t\t\t            \t\t " + Environment.NewLine +
            "               END    " + Environment.NewLine +
            "                " + Environment.NewLine +
            " \t\t\t  " + Environment.NewLine +
            "             IF(@SELTYPE=8)         " + Environment.NewLine +
            "              BEGIN   " + Environment.NewLine +
            "               DELETE FROM DEVICELIST_TABLE  WHERE COMPUTER_ID IN ( SELECT  COMPUTER_ID  FROM GROUP_PC_VIEW WHERE GROUP_ID=@GROUPID)        " + Environment.NewLine +
            "              AND UPPER(PRODUCT_ID) LIKE '' + UPPER(@STRDEVICE) + '%' AND DEVICE_TYPE IN (1,5) ;   " + Environment.NewLine +
            "              END  \t " + Environment.NewLine +
            " \t\t\t  " + Environment.NewLine +
            "             IF(@SELTYPE=9)         " + Environment.NewLine +
            "              BEGIN  " + Environment.NewLine +
            "              DELETE FROM DEVICE_ALLOWEDLIST_TABLE WHERE DEVICELIST_ID IN (SELECT DT.DEVICELIST_ID FROM DEVICELIST_TABLE DT     " + Environment.NewLine +
            "              WHERE UPPER(DT.PRODUCT_ID) LIKE '' + UPPER(@STRDEVICE) + '%'       " + Environment.NewLine +
            "              AND DT.DEVICE_TYPE IN (1,5)) AND FILTER_STATUS=@OBJID AND GROUP_ID=@GROUPID;   " + Environment.NewLine +
            "              END  " + Environment.NewLine +
            " \t\t\t     " + Environment.NewLine +
            "           END; ";

            // The procedure text is only returned here, and the caller is responsible for
            // executing it.
            return STR;
        }

        /// <summary>
        /// Returns DDL that adds the duplicate-check flag column to SETTINGS_TABLE. Running this a
        /// second time fails because the column already exists.
        /// </summary>
        public string CREATE_COLUMN_ENABLE_MAC_CHECKING()
        {
            // A DEFAULT on a newly added nullable column applies only to rows inserted later; rows
            // already in the table get NULL. That is why UPDATE_COLUMN_ENABLE_MAC_CHECKING has to
            // follow this statement.
            string STR = " ALTER TABLE SETTINGS_TABLE ADD ENABLE_DUP_CHECKING SMALLINT DEFAULT 1; ";
            return STR;
        }
        /// <summary>
        /// Returns the statement that turns duplicate checking on for existing settings rows. It
        /// must run after CREATE_COLUMN_ENABLE_MAC_CHECKING, because it names the new column.
        /// </summary>
        public string UPDATE_COLUMN_ENABLE_MAC_CHECKING()
        {
            // With no WHERE clause, every SETTINGS_TABLE row is set to 1, which replaces the NULLs
            // left when the column was added.
            string STR = " UPDATE SETTINGS_TABLE SET ENABLE_DUP_CHECKING =1;";
            return STR;
        }
        /// <summary>
        /// Returns a CREATE for ENABLE_MACVERIFY_DUP, which writes its argument into
        /// ENABLE_DUP_CHECKING on every settings row. The procedure does not check the value, so
        /// any SMALLINT is stored. The readers in this class test only for 1, so for them every
        /// other value, and NULL, means off. The CREATE fails if a procedure with that name already
        /// exists.
        /// </summary>
        public string CREATE_SP_ENABLE_MACVERIFY_DUP()
        {
            // Environment.NewLine between fragments keeps the stored procedure text on separate
            // lines.
            string STR = " CREATE PROCEDURE ENABLE_MACVERIFY_DUP \t " +
                        Environment.NewLine + " \t@ENABLE_DUP_CHECKING SMALLINT\t " +
                        Environment.NewLine + " AS " +
                        Environment.NewLine + " BEGIN " +
                        Environment.NewLine + " \tUPDATE SETTINGS_TABLE SET ENABLE_DUP_CHECKING = @ENABLE_DUP_CHECKING; " +
                        Environment.NewLine + " END ";

            // The caller must execute this CREATE after the column exists, since the UPDATE inside
            // the procedure names ENABLE_DUP_CHECKING.
            return STR;
        }

        /// <summary>
        /// Returns a CREATE for CHECK_DUPLICATE_MAC, which lists every MAC address held by more
        /// than one COMPUTER_TABLE row, together with that count. Example: three rows with the same
        /// MAC produce one row with a count of 3. COUNT(CT.MAC_ADDRESS) skips NULLs, so the NULL
        /// group counts 0 and never appears. The count column has no alias, so a reader has to take
        /// it by position.
        /// </summary>
        public string CREATE_SP_CHECK_DUPLICATE_MAC()
        {
            // The newline after the '--' line is required: that line comment ends only at a line
            // break. Without the break, SET NOCOUNT ON and the SELECT that follows would become
            // part of the comment.
            string STR = " CREATE PROCEDURE CHECK_DUPLICATE_MAC  " +
                       Environment.NewLine + " AS " +
                       Environment.NewLine + " BEGIN " +
                       Environment.NewLine + " \t-- SET NOCOUNT ON added to prevent extra result sets from  interfering with SELECT statements. " +
                       Environment.NewLine + " \tSET NOCOUNT ON; " +
                       Environment.NewLine + "  " +
                       Environment.NewLine + " \tSELECT CT.MAC_ADDRESS, COUNT(CT.MAC_ADDRESS)  " +
                       Environment.NewLine + "   \t\tFROM COMPUTER_TABLE CT  " +
                       Environment.NewLine + " \t\tGROUP BY CT.MAC_ADDRESS  " +
                       Environment.NewLine + "   \t\tHAVING COUNT(CT.MAC_ADDRESS) > 1  " +
                       Environment.NewLine + "      " +
                       Environment.NewLine + " END ";
            // The caller runs this CREATE once; a second run fails because the procedure already
            // exists.
            return STR;
        }

        /// <summary>
        /// Returns an ALTER for COMPUTER_GET_NAMECOUNT, which returns INTCONTINUE as either 1 or 0.
        /// The result is 0 only when all three of these hold: duplicate checking is 1, no row
        /// matches both the name (compared case-insensitively) and the given MAC, and at least one
        /// row matches the name. Example: 'PC1' is stored with MAC X, and a client sends 'pc1' with
        /// MAC Y. MACID_COUNT is then 0 and COMPUTER_COUNT is 1, so the result is 0.
        /// </summary>
        public string ALTER_SP_COMPUTER_GET_NAMECOUNT()
        {
            // Each SET that reads from SETTINGS_TABLE is a scalar subquery. It needs the table to
            // hold at most one row, because several rows raise an error and an empty table yields
            // NULL. A NULL flag fails the =1 test, so the procedure returns 1.
            string STR = " ALTER PROCEDURE [dbo].[COMPUTER_GET_NAMECOUNT] " +
                        Environment.NewLine + " @COMPUTER_NAME VARCHAR(63),@MAC_ADDRESS VARCHAR(30) " +
                        Environment.NewLine + " AS " +
                        Environment.NewLine + " DECLARE  @MACID_COUNT INTEGER = 0; " +
                        Environment.NewLine + " DECLARE  @COMPUTER_COUNT INTEGER =0; " +
                        Environment.NewLine + " DECLARE  @INTCONTINUE INTEGER =0 ; " +
                        Environment.NewLine + " DECLARE @ENABLE_DUP_CHECKING SMALLINT =0; " +
                        Environment.NewLine + " DECLARE @ENABLE_MAC_VERIFICATION SMALLINT = 0; " +
                        Environment.NewLine + " BEGIN " +
                        Environment.NewLine + " SET @INTCONTINUE =1; " +
                        Environment.NewLine + " SET @ENABLE_DUP_CHECKING = (SELECT ENABLE_DUP_CHECKING FROM SETTINGS_TABLE); " +
                        Environment.NewLine + " SET @ENABLE_MAC_VERIFICATION = (SELECT ENABLE_MACID_VERIFICATION FROM SETTINGS_TABLE); " +
                        Environment.NewLine + "  " +
                        Environment.NewLine + " /************************************************************************************************************************ " +
                        Environment.NewLine + " -- Check if duplicate computer check is enabled or not. " +
                        Environment.NewLine + " -- IF Duplicate checking is enabled then check computer & mac address already exists  " +
                        Environment.NewLine + "   - If not exists then check if computer with same name already exists  " +
                        Environment.NewLine + "     - If computer with same name already exists then send 'DUP' as incomming client has renamed computer. " +
                        Environment.NewLine + " ************************************************************************************************************************/ " +
                        Environment.NewLine + " \tIF(@ENABLE_DUP_CHECKING =1)  " +
                        Environment.NewLine + " \t\tBEGIN\t " +
                        Environment.NewLine + " \t\t\tSET  @MACID_COUNT=(SELECT COUNT(COMPUTER_ID) FROM COMPUTER_TABLE WHERE UPPER(COMPUTER_NAME)=UPPER(@COMPUTER_NAME) AND MAC_ADDRESS=@MAC_ADDRESS); " +
                        Environment.NewLine + " \t " +
                        Environment.NewLine + " \t\t\t IF (@MACID_COUNT = 0)  " +
                        Environment.NewLine + " \t\t\t\tBEGIN " +
                        Environment.NewLine + " \t\t\t\t\tSET @COMPUTER_COUNT=(SELECT COUNT(COMPUTER_ID) FROM COMPUTER_TABLE WHERE UPPER(COMPUTER_NAME)=UPPER(@COMPUTER_NAME)); " +
                        Environment.NewLine + " \t\t\t\t\t IF (@COMPUTER_COUNT >0)  " + Environment.NewLine +
                        " \t\t\t\t\t\tBEGIN " +
                        Environment.NewLine + " \t\t\t\t\t\t\t SET @INTCONTINUE=0; " +
                        Environment.NewLine + " \t\t\t\t\t\tEND " +
                        Environment.NewLine + " \t\t\t\tEND " +
                        Environment.NewLine + " \t\tEND " +
                        Environment.NewLine + " \tSELECT @INTCONTINUE AS [INTCONTINUE]; " +
                        Environment.NewLine + " END ";

            // This text reads ENABLE_DUP_CHECKING, so it must be executed after the column has
            // been added.
            return STR;
        }

        /// <summary>
        /// Returns an ALTER for ENABLE_MACVERIFY, which stores its argument as
        /// ENABLE_MACID_VERIFICATION on every settings row without checking the value.
        /// </summary>
        public string ALTER_SP_ENABLE_MACVERIFY()
        {
            // The procedure contains only the single UPDATE, and it returns no result set.
            string STR = "ALTER PROCEDURE [dbo].[ENABLE_MACVERIFY] " +
                        Environment.NewLine + " @ENABLEMAC SMALLINT " +
                        Environment.NewLine + " AS " +
                        Environment.NewLine + " BEGIN  " +
                        Environment.NewLine + "   UPDATE SETTINGS_TABLE SET ENABLE_MACID_VERIFICATION = @ENABLEMAC;  " +
                        Environment.NewLine + " END; ";

            // The ALTER needs ENABLE_MACVERIFY to exist already in the target database.
            return STR;
        }

        /// <summary>
        /// Returns an ALTER for COMPUTER_SET_CONNECT. The procedure finds a computer by name,
        /// compared case-insensitively. When MAC verification is 1 and the name matches nothing, it
        /// tries the MAC address instead, also case-insensitively. A found row is updated, and the
        /// procedure returns its COMPUTER_ID; when nothing is found it returns 0. Example with
        /// verification on: 'OLDPC' with MAC M reconnects as 'NEWPC'. The name lookup fails, the
        /// MAC lookup finds the row, and the UPDATE renames it, so no second row is created. With
        /// verification off, the same case returns 0.
        /// </summary>
        public string ALTER_SP_COMPUTER_SET_CONNECT()
        {
            // SELECT @var = column with several matching rows leaves one of those rows' ids in the
            // variable. With no match the variable stays NULL, and that NULL is what drives the
            // MAC fallback and the new-computer branch. CONNECTION_STATUS=1 stamps LAST_CONNECTED,
            // while any other value stamps LAST_DISCONNECTED. Both paths overwrite the name, MAC,
            // IP, version and status, and both reset ENABLE_COMPUTER_SETTINGS to 0.
            string STR = " ALTER PROCEDURE [dbo].[COMPUTER_SET_CONNECT] " +
                        Environment.NewLine + " @COMPUTER_NAME VARCHAR(63), " +
                        Environment.NewLine + " @MAC_ADDRESS VARCHAR(20), " +
                        Environment.NewLine + " @IP_ADDRESS VARCHAR(15), " +
                        Environment.NewLine + " @CLIENT_VERSION VARCHAR(15), " +
                        Environment.NewLine + " @CONNECTION_STATUS SMALLINT " +
                        Environment.NewLine + "  " +
                        Environment.NewLine + " AS " +
                        Environment.NewLine + " DECLARE @VERIFYMACID SMALLINT; " +
                        Environment.NewLine + " DECLARE @COMPUTER_ID INTEGER; " +
                        Environment.NewLine + " DECLARE @COMPCOUNT INTEGER; " +
                        Environment.NewLine + " DECLARE @NOL INTEGER; " +
                        Environment.NewLine + "  " +
                        Environment.NewLine + " BEGIN " +
                        Environment.NewLine + " /************************************************************************************************************************************************************************  " +
                        Environment.NewLine + "  Changed Computer set connect stored procedure to handle scenario where user changes computer name and belrerix considers it as a new computer   " +
                        Environment.NewLine + "    and does not track causing potential bug in application.  " +
                        Environment.NewLine + "  \t(Tweak #981 - Renaming of client computer will cause additional license usage) AND  " +
                        Environment.NewLine + "  \t(Tweak #982\t- Automatically assign license when a new computer connects\t)  " +
                        Environment.NewLine + " \t(Feature #1722 - Enable strict Handshake - Modifications.  " +
                        Environment.NewLine + " \t\t\t\t\t  - Added a check condition, if computer name does not exists then check if MAC address exists or not. " +
                        Environment.NewLine + " \t\t\t\t\t  - If MAC address does not exists then its a new computer as computer name and MAC address does not exists. " +
                        Environment.NewLine + " \t\t\t\t\t  - If MAC address does exists then its an existing computer so update computer name. " +
                        Environment.NewLine + " \t) " +
                        Environment.NewLine + " \t Return value   " +
                        Environment.NewLine + " \t\tCOMPUTER_ID =0 (New computer as it does not exists in DB Computername and MAC address " +
                        Environment.NewLine + " \t\tCOMPUTER_ID NOT EQUAL TO 0 (Either computer name or MAC address exists so its an existing computer) " +
                        Environment.NewLine + "  ************************************************************************************************************************************************************************/  " +
                        Environment.NewLine + "  " +
                        Environment.NewLine + " \tSELECT @COMPUTER_ID=COMPUTER_ID FROM COMPUTER_TABLE WHERE UPPER(COMPUTER_NAME)=UPPER(@COMPUTER_NAME); " +
                        Environment.NewLine + "  " +
                        Environment.NewLine + " \tSELECT @VERIFYMACID=ST.ENABLE_MACID_VERIFICATION FROM SETTINGS_TABLE ST; " +
                        Environment.NewLine + "  " +
                        Environment.NewLine + " \tIF(@VERIFYMACID = 1) " +
                        Environment.NewLine + " \t\tBEGIN " +
                        Environment.NewLine + " \t\t\t/*If computer name is not present then check with MAC ID */ " +
                        Environment.NewLine + " \t\t\tIF (@COMPUTER_ID IS NULL) " +
                        Environment.NewLine + " \t\t\t\tBEGIN " +
                        Environment.NewLine + " \t\t\t\t\tSELECT @COMPUTER_ID=COMPUTER_ID FROM COMPUTER_TABLE WHERE UPPER(MAC_ADDRESS)=UPPER(@MAC_ADDRESS); " +
                        Environment.NewLine + " \t\t\t\tEND " +
                        Environment.NewLine + " \t\tEND " +
                        Environment.NewLine + "  " +
                        Environment.NewLine + " \tIF (@COMPUTER_ID IS NOT NULL) " +
                        Environment.NewLine + " \t\tBEGIN " +
                        Environment.NewLine + " \t\t\tIF (@CONNECTION_STATUS=1) " +
                        Environment.NewLine + " \t\t\t\tBEGIN " +
                        Environment.NewLine + " \t\t\t\t/*************Update Last_Connected time*******************/ " +
                        Environment.NewLine + " \t\t\t\tUPDATE COMPUTER_TABLE " +
                        Environment.NewLine + " \t\t\t\tSET COMPUTER_NAME = @COMPUTER_NAME,MAC_ADDRESS = @MAC_ADDRESS, IP_ADDRESS = @IP_ADDRESS,LAST_CONNECTED = GETDATE(), " +
                        Environment.NewLine + " \t\t\t\tCLIENT_VERSION = @CLIENT_VERSION,CONNECTION_STATUS = @CONNECTION_STATUS,ENABLE_COMPUTER_SETTINGS=0 " +
                        Environment.NewLine + " \t\t\t\tWHERE  COMPUTER_ID = @COMPUTER_ID; " +
                        Environment.NewLine + " \t\t\t\tEND " +
                        Environment.NewLine + " \t\t\tELSE " +
                        Environment.NewLine + " \t\t\t\tBEGIN " +
                        Environment.NewLine + " \t\t\t\t/************Update Last_Disconnected time**********************/ " +
                        Environment.NewLine + " \t\t\t\tUPDATE COMPUTER_TABLE " +
                        Environment.NewLine + " \t\t\t\tSET COMPUTER_NAME = @COMPUTER_NAME,MAC_ADDRESS = @MAC_ADDRESS,IP_ADDRESS = @IP_ADDRESS,LAST_DISCONNECTED = GETDATE(), " +
                        Environment.NewLine + " \t\t\t\tCLIENT_VERSION = @CLIENT_VERSION,CONNECTION_STATUS = @CONNECTION_STATUS,ENABLE_COMPUTER_SETTINGS=0 " +
                        Environment.NewLine + " \t\t\t\tWHERE  COMPUTER_ID = @COMPUTER_ID; " +
                        Environment.NewLine + " \t\t\t\tEND " +
                        Environment.NewLine + " \t\tEND " +
                        Environment.NewLine + " \tELSE " +
                        Environment.NewLine + " \t\tBEGIN " +
                        Environment.NewLine + " \t\t\t/********Computer_ID is null then it is a new comptuer**********************/ " +
                        Environment.NewLine + " \t\t\tSET @COMPUTER_ID=0; " +
                        Environment.NewLine + " \t\tEND " +
                        Environment.NewLine + " \t " +
                        Environment.NewLine + " \tSELECT @COMPUTER_ID AS [COMPUTER_ID]; " +
                        Environment.NewLine + " END ";

            // The caller treats this as one statement, so the whole procedure body has to stay in
            // the single string.
            return STR;
        }

        /// <summary>
        /// Returns an ALTER for SHOW_MAC_STATUS, which combines the two settings flags into one
        /// ENABLE_MAC code. With duplicate checking at 1, the code is 1 when MAC verification is 0
        /// and 2 otherwise, which includes a NULL verification flag. When duplicate checking is
        /// anything but 1, including NULL, the code is 3 whatever the verification flag holds.
        /// </summary>
        public string ALTER_SP_SHOW_MAC_STATUS()
        {
            // Both flags are read through scalar subqueries, so SETTINGS_TABLE is expected to hold
            // a single row here as well. The alias inside the first subquery has no effect on the
            // variable.
            string STR = " ALTER PROCEDURE [dbo].[SHOW_MAC_STATUS]                        " +
                        Environment.NewLine + "  AS  " +
                        Environment.NewLine + " DECLARE @ENABLE_MAC SMALLINT; " +
                        Environment.NewLine + " DECLARE @ENABLE_DUP_CHECK SMALLINT; " +
                        Environment.NewLine + "  BEGIN  " +
                        Environment.NewLine + "    SET @ENABLE_MAC = (SELECT ENABLE_MACID_VERIFICATION AS [ENABLE_MAC] FROM SETTINGS_TABLE); " +
                        Environment.NewLine + "  " +
                        Environment.NewLine + "    SET @ENABLE_DUP_CHECK = (SELECT ENABLE_DUP_CHECKING FROM SETTINGS_TABLE); " +
                        Environment.NewLine + "  " +
                        Environment.NewLine + "    IF(@ENABLE_DUP_CHECK = 1)  " +
                        Environment.NewLine + " \t   BEGIN " +
                        Environment.NewLine + " \t\t\tIF(@ENABLE_MAC =0) " +
                        Environment.NewLine + " \t\t\t BEGIN " +
                        Environment.NewLine + " \t\t\t\tSET @ENABLE_MAC = 1; " +
                        Environment.NewLine + " \t\t\t END " +
                        Environment.NewLine + " \t\t   ELSE  " +
                        Environment.NewLine + " \t\t\tBEGIN " +
                        Environment.NewLine + " \t\t\t\tSET @ENABLE_MAC = 2; " +
                        Environment.NewLine + " \t\t\tEND " +
                        Environment.NewLine + " \t   END " +
                        Environment.NewLine + " \tELSE  " +
                        Environment.NewLine + " \t\tBEGIN " +
                        Environment.NewLine + " \t\t\tSET @ENABLE_MAC = 3; " +
                        Environment.NewLine + " \t\tEND  " +
                        Environment.NewLine + "   SELECT @ENABLE_MAC AS [ENABLE_MAC]; " +
                        Environment.NewLine + "  END; ";

            // The status code comes back as the only result column, ENABLE_MAC, which a reader of
            // this procedure has to map back to the flag combinations.
            return STR;
        }
    }
}
