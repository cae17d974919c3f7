/*
 * Builds, as plain strings, the Firebird statements for one schema upgrade step: a procedure that
 * serves device-list queries and deletes chosen by a selector number, a new ENABLE_DUP_CHECKING
 * settings column with its starting value, and procedures that read and set the duplicate-computer
 * and MAC verification flags, match a connecting computer by name or MAC, and list repeated MAC
 * addresses. No method opens a connection; each only returns text. Order matters when that text
 * runs: the column must exist before the procedures that name it are compiled, ALTER statements
 * need their procedures to exist, and CREATE statements can succeed only once.
 */
using System;
using FirebirdSql.Data.FirebirdClient;

namespace CalnoRa.Upgrade
{
    internal partial class clsUpgrade_5_3_2_0
    {
        #region Generate Space Management Functions & Stored Procedures

        /// <summary>
        /// Created SP_RETRIVE_DEVICE_INFO for space management.It gets device data.
        /// </summary>
        /// <returns></returns>
        public string SP_RETRIEVE_DEVICE_INFO()
        {
            // Separate IF blocks test SELTYPE, so only the block equal to it runs; values outside
            // 2 to 9 return no rows, and output columns a block leaves unset come back null.
            // Matching uses DEVICE_TYPE 1 or 5 and a key made of the upper-cased PRODUCT_ID up to
            // its first '(': for 'Usb(AB12)' POSITION gives 4, so 3 characters give 'USB'. Mode 2
            // lists each key once; mode 3 returns devices whose key equals STRDEVICE, with quotes
            // doubled before it enters the dynamic SQL, minus those in the group's allowed list,
            // shortest PRODUCT_ID first.
            string sql = @" CREATE OR ALTER PROCEDURE RETRIEVE_DEVICE_INFO( " + Environment.NewLine +
                         @"   SELTYPE INTEGER, " + Environment.NewLine +
                         @"   GROUPID INTEGER, " + Environment.NewLine +
                         @"   STRDEVICE VARCHAR(100), " + Environment.NewLine +
                         @"   OBJID INTEGER) " + Environment.NewLine +
                         @" RETURNS( " + Environment.NewLine +
                         @"   DEVICETYPE VARCHAR(100), " + Environment.NewLine +
                         @"   DEVICENAME VARCHAR(100), " + Environment.NewLine +
                         @"   DEVICELISTID INTEGER, " + Environment.NewLine +
                         @"   PRODUCTID VARCHAR(100), " + Environment.NewLine +
                         @"   PRODUCTDESC VARCHAR(500), " + Environment.NewLine +
                         @"   COMPUTERNAME VARCHAR(100), " + Environment.NewLine +
                         @"   LASTCONNECTED TIMESTAMP, " + Environment.NewLine +
                         @"   RETCOUNT INTEGER) " + Environment.NewLine +
                         @" AS " + Environment.NewLine +
                         @" DECLARE VARIABLE STRDEVNAME VARCHAR(10000); " + Environment.NewLine +
                         @" DECLARE VARIABLE GROUPDETAILS VARCHAR(100); " + Environment.NewLine +
                         @" DECLARE VARIABLE STRDEVNAME1 VARCHAR(1000); " + Environment.NewLine +
                         @" DECLARE VARIABLE CNTR INTEGER DEFAULT 0; " + Environment.NewLine +
                         @" DECLARE VARIABLE STRGROUP VARCHAR(100); " + Environment.NewLine +
                         @" DECLARE VARIABLE STRCOUNT VARCHAR(1000); " + Environment.NewLine +
                         @" DECLARE VARIABLE STRCOUNT1 VARCHAR(1000); " + Environment.NewLine +
                         @" DECLARE VARIABLE GROUPIDA INTEGER; " + Environment.NewLine +
                         @" BEGIN               " + Environment.NewLine +
                         @"              STRGROUP= 'GV.GROUP_ID=' || :GROUPID ;       " + Environment.NewLine +
                         @"              IF(:GROUPID<3) THEN       " + Environment.NewLine +
                         @"              BEGIN       " + Environment.NewLine +
                         @"              GROUPIDA= (SELECT FIRST 1 GROUP_ID FROM GROUP_PC_VIEW GV ORDER BY GROUP_ID ASC);      " + Environment.NewLine +
                         @"              IF (GROUPIDA>1) THEN      " + Environment.NewLine +
                         @"              BEGIN      " + Environment.NewLine +
                         @"              STRGROUP= 'GV.PARENT_ID=' ||:GROUPID ;       " + Environment.NewLine +
                         @"              END              " + Environment.NewLine +
                         @"              ELSE      " + Environment.NewLine +
                         @"              BEGIN      " + Environment.NewLine +
                         @"               STRGROUP= 'GV.PARENT_ID=0';       " + Environment.NewLine +
                         @"              END      " + Environment.NewLine +
                         @"              END        " + Environment.NewLine +
                         @"                  IF(SELTYPE=2) THEN /* RETRIEVES DEVICENAME FROM THE TABLE*/           " + Environment.NewLine +
                         @"               BEGIN           " + Environment.NewLine +
                         @"                 STRDEVNAME= 'SELECT DISTINCT SUBSTRING(UPPER(DT.PRODUCT_ID) FROM 1 FOR CASE WHEN POSITION(''('' IN DT.PRODUCT_ID)>0 THEN POSITION(''('' IN DT.PRODUCT_ID)-1 '          " + Environment.NewLine +
                         @"                 || 'ELSE CHARACTER_LENGTH(DT.PRODUCT_ID) END) AS PRODUCT_ID FROM DEVICELIST_TABLE DT '   " + Environment.NewLine +
                         @"                 || 'WHERE DT.DEVICE_TYPE IN (1,5) ORDER BY UPPER(DT.PRODUCT_ID) ASC ';        " + Environment.NewLine +
                         @"                 FOR EXECUTE STATEMENT(STRDEVNAME) INTO :PRODUCTID         " + Environment.NewLine +
                         @"               DO          " + Environment.NewLine +
                         @"               BEGIN          " + Environment.NewLine +
                         @"               SUSPEND;          " + Environment.NewLine +
                         @"               END           " + Environment.NewLine +
                         @"               END           " + Environment.NewLine +
                         @"              IF(SELTYPE=3) THEN  /* RETRIEVES DEVICE DETAILS FROM THE TABLE*/              " + Environment.NewLine +
                         @"              BEGIN              " + Environment.NewLine +
                         @"              STRDEVNAME=' SELECT DISTINCT(DT.DEVICELIST_ID),UPPER(DT.PRODUCT_ID),UPPER(DT.PRODUCT_DESC),(SELECT FIRST 1 GPV.COMPUTER_NAME FROM GROUP_PC_VIEW GPV WHERE GPV.COMPUTER_ID=DT.COMPUTER_ID),DT.LAST_CONNECTED FROM DEVICELIST_TABLE DT '              " + Environment.NewLine +
                         @"              || ' WHERE DT.DEVICE_TYPE IN (1,5) AND DT.DEVICELIST_ID NOT IN (SELECT DEVICELIST_ID FROM DEVICE_ALLOWEDLIST_TABLE WHERE GROUP_ID= '||:GROUPID|| ') '              " + Environment.NewLine +
                         @"              || ' AND UPPER(LEFT(DT.PRODUCT_ID, CASE WHEN POSITION(''('' IN DT.PRODUCT_ID )>0 THEN POSITION(''('' IN DT.PRODUCT_ID )-1 ELSE CHARACTER_LENGTH(DT.PRODUCT_ID) END ))=('''||REPLACE(UPPER(:STRDEVICE),'''','''''')||''')'     " + Environment.NewLine +
                         @"              || ' ORDER BY CHARACTER_LENGTH(DT.PRODUCT_ID) ASC ';    " + Environment.NewLine +
                         @"              FOR EXECUTE STATEMENT(STRDEVNAME) INTO :DEVICELISTID, :PRODUCTID,:PRODUCTDESC,:COMPUTERNAME,:LASTCONNECTED              " + Environment.NewLine +
                         @"              DO              " + Environment.NewLine +
                         @"              BEGIN  " + Environment.NewLine +
                         @"              SUSPEND;       " + Environment.NewLine +
                         @"              END              " + Environment.NewLine +
                         @"              END                " + Environment.NewLine +
                         @"                IF(SELTYPE=4) THEN  /* CHECKS IF PRODUCTID IN ALLOWEDLIST*/              " + Environment.NewLine +
                         @"                BEGIN                    " + Environment.NewLine +
                         @"                   SELECT COUNT(DT.PRODUCT_ID) FROM DEVICELIST_TABLE DT JOIN DEVICE_ALLOWEDLIST_TABLE DAT ON              " + Environment.NewLine +
                         @"                   DT.DEVICELIST_ID=DAT.DEVICELIST_ID AND DAT.GROUP_ID=:GROUPID AND DT.DEVICE_TYPE IN (1,5) WHERE UPPER(DT.PRODUCT_ID) LIKE '' ||UPPER(:STRDEVICE) ||'%' AND DAT.FILTER_STATUS=:OBJID INTO :RETCOUNT;             " + Environment.NewLine +
                         @"                   SUSPEND;             " + Environment.NewLine +
                         @"                END              " + Environment.NewLine +
                         @"                   IF(SELTYPE=5) THEN  /* CHECKS TO DISPLAY PRODUCT ID WITHOUT SERIAL NUMBER*/              " + Environment.NewLine +
                         @"                BEGIN               " + Environment.NewLine +
                         @"                 FOR SELECT DT.PRODUCT_ID FROM DEVICE_ALLOWEDLIST_TABLE DLT INNER JOIN DEVICELIST_TABLE DT              " + Environment.NewLine +
                         @"                 ON DLT.DEVICELIST_ID = DT.DEVICELIST_ID WHERE GROUP_ID = :GROUPID AND DT.DEVICE_TYPE IN (1,5) INTO  :PRODUCTID             " + Environment.NewLine +
                         @"                 DO              " + Environment.NewLine +
                         @"                BEGIN              " + Environment.NewLine +
                         @"                    SUSPEND;              " + Environment.NewLine +
                         @"                END              " + Environment.NewLine +
                         @"                END             " + Environment.NewLine +
                         @"                 IF(SELTYPE=6) THEN  /* CHECKS IF PRODUCTID SHOULD BE DISPLAYED WITHOUT SERIAL NUMBER*/              " + Environment.NewLine +
                         @"                BEGIN                       " + Environment.NewLine +
                         @"                  SELECT COUNT(DT.PRODUCT_ID) FROM DEVICELIST_TABLE DT JOIN DEVICE_ALLOWEDLIST_TABLE DAT ON              " + Environment.NewLine +
                         @"                   DT.DEVICELIST_ID=DAT.DEVICELIST_ID AND DAT.GROUP_ID=:GROUPID AND DT.DEVICE_TYPE IN (1,5) WHERE UPPER(DT.PRODUCT_ID) LIKE '' ||UPPER(:STRDEVICE) ||'%' INTO :RETCOUNT;             " + Environment.NewLine +
                         @"                   SUSPEND;             " + Environment.NewLine +
                         @"                END        " + Environment.NewLine +
                         @"                  IF(SELTYPE=7) THEN  /* CHECKS WHETHER TO DISPLAY THE PRODUCTID IN COMBOBOX*/              " + Environment.NewLine +
                         @"                BEGIN             " + Environment.NewLine +
                         @"                  STRDEVNAME1=REPLACE(:STRDEVICE,'''','''''')||'(';     " + Environment.NewLine +
                         @"                  STRCOUNT1= (SELECT COUNT(DISTINCT DT.PRODUCT_ID) FROM DEVICELIST_TABLE DT JOIN GROUP_PC_VIEW GV ON GV.COMPUTER_ID=DT.COMPUTER_ID AND GV.GROUP_ID=:GROUPID);    " + Environment.NewLine +
                         @"                  IF(STRCOUNT1>0) THEN    " + Environment.NewLine +
                         @"                  BEGIN                      " + Environment.NewLine +
                         @"                  STRCOUNT= 'SELECT COUNT(DISTINCT DEVICELIST_ID) FROM DEVICELIST_TABLE DT JOIN GROUP_PC_VIEW GV ON GV.COMPUTER_ID=DT.COMPUTER_ID AND '       " + Environment.NewLine +
                         @"                  ||:STRGROUP            " + Environment.NewLine +
                         @"                  || ' AND DT.DEVICE_TYPE IN (1,5) WHERE UPPER(PRODUCT_ID) LIKE ''' ||UPPER(:STRDEVNAME1) || '%''';       " + Environment.NewLine +
                         @"                   FOR EXECUTE STATEMENT (STRCOUNT) INTO :CNTR         " + Environment.NewLine +
                         @"                   DO       " + Environment.NewLine +
                         @"                   BEGIN       " + Environment.NewLine +
                         @"                  STRDEVNAME= 'SELECT DISTINCT ((SELECT COUNT(DAT.DEVICELIST_ID) FROM DEVICE_ALLOWEDLIST_TABLE DAT WHERE DAT.GROUP_ID= '||:GROUPID           " + Environment.NewLine +
                         @"                   || 'AND DAT.DEVICELIST_ID IN( SELECT DISTINCT DEVICELIST_ID FROM DEVICELIST_TABLE DT JOIN GROUP_PC_VIEW GV ON GV.COMPUTER_ID=DT.COMPUTER_ID AND '||:STRGROUP            " + Environment.NewLine +
                         @"                   || ' AND DT.DEVICE_TYPE IN (1,5) WHERE UPPER(PRODUCT_ID) LIKE ''' ||UPPER(:STRDEVNAME1) || '%'')) '         " + Environment.NewLine +
                         @"                   || ' -( CASE WHEN ' || :CNTR ||'  >0 THEN ' || :CNTR ||' ELSE 1 END )) FROM RDB$DATABASE ';       " + Environment.NewLine +
                         @"                     FOR EXECUTE STATEMENT (STRDEVNAME) INTO :RETCOUNT       " + Environment.NewLine +
                         @"                  DO                   " + Environment.NewLine +
                         @"                  SUSPEND;         " + Environment.NewLine +
                         @"                  END    " + Environment.NewLine +
                         @"                  END      " + Environment.NewLine +
                         @"                  ELSE    " + Environment.NewLine +
                         @"                  BEGIN    " + Environment.NewLine +
                         @"                     STRCOUNT= 'SELECT COUNT(DISTINCT DEVICELIST_ID) FROM DEVICELIST_TABLE DT '     " + Environment.NewLine +
                         @"                  || ' WHERE DT.DEVICE_TYPE IN (1,5) AND UPPER(PRODUCT_ID) LIKE ''' ||UPPER(:STRDEVNAME1) || '%''';       " + Environment.NewLine +
                         @"                   FOR EXECUTE STATEMENT (STRCOUNT) INTO :CNTR         " + Environment.NewLine +
                         @"                   DO       " + Environment.NewLine +
                         @"                   BEGIN       " + Environment.NewLine +
                         @"                  STRDEVNAME= 'SELECT DISTINCT ((SELECT COUNT(DAT.DEVICELIST_ID) FROM DEVICE_ALLOWEDLIST_TABLE DAT WHERE DAT.GROUP_ID= '||:GROUPID           " + Environment.NewLine +
                         @"                   || 'AND DAT.DEVICELIST_ID IN( SELECT DISTINCT DEVICELIST_ID FROM DEVICELIST_TABLE DT '            " + Environment.NewLine +
                         @"                   || ' WHERE DT.DEVICE_TYPE IN (1,5) AND UPPER(PRODUCT_ID) LIKE ''' ||UPPER(:STRDEVNAME1) || '%'')) '         " + Environment.NewLine +
                         @"                   || ' -( CASE WHEN ' || :CNTR ||'  >0 THEN ' || :CNTR ||' ELSE 1 END )) FROM RDB$DATABASE ';       " + Environment.NewLine +
                         @"                     FOR EXECUTE STATEMENT (STRDEVNAME) INTO :RETCOUNT       " + Environment.NewLine +
                         @"                  DO                   " + Environment.NewLine +
                         @"                  SUSPEND;         " + Environment.NewLine +
                         @"                  END    " + Environment.NewLine +
                         @"                  END                  " + Environment.NewLine +
                         @"                 END       " + Environment.NewLine +
                         @"                 IF(SELTYPE=8) THEN           " + Environment.NewLine +
                         @"                 BEGIN      " + Environment.NewLine +
                         @"                  DELETE FROM DEVICELIST_TABLE DT WHERE DT.COMPUTER_ID IN ( SELECT  COMPUTER_ID  FROM GROUP_PC_VIEW WHERE GROUP_ID=:GROUPID)           " + Environment.NewLine +
                         @"                 AND (UPPER(DT.PRODUCT_ID) = UPPER(:STRDEVICE) OR UPPER(DT.PRODUCT_ID) LIKE UPPER(:STRDEVICE) || '(%') AND DT.DEVICE_TYPE IN (1,5) ;      " + Environment.NewLine +
                         "                 END  \t\t\t     " + Environment.NewLine +
                         @"                 IF(SELTYPE=9) THEN           " + Environment.NewLine +
                         @"                 BEGIN     " + Environment.NewLine +
                         @"                 DELETE FROM DEVICE_ALLOWEDLIST_TABLE DAT WHERE DAT.DEVICELIST_ID IN (SELECT DT.DEVICELIST_ID FROM DEVICELIST_TABLE DT        " + Environment.NewLine +
                         @"                 WHERE UPPER(DT.PRODUCT_ID) LIKE '' ||UPPER(:STRDEVICE) ||'%'          " + Environment.NewLine +
                         @"                 AND DT.DEVICE_TYPE IN (1,5)) AND DAT.FILTER_STATUS=:OBJID AND DAT.GROUP_ID=:GROUPID;      " + Environment.NewLine +
                         @"                 END        " + Environment.NewLine +
                         @"              END; ";

            // Modes 4 and 6 return one row counting the group's allowed devices whose PRODUCT_ID
            // starts with STRDEVICE, mode 4 also requiring FILTER_STATUS to equal OBJID; mode 5
            // lists each allowed PRODUCT_ID in full. Mode 7 counts device ids matching
            // 'STRDEVICE(%' into CNTR, limited by STRGROUP when the group's computers have any
            // devices, else over all computers, then returns the allowed ones among them minus
            // CNTR, or minus 1 when CNTR is 0: 3 variants with 3 allowed give 0, with 2 allowed
            // give -1. Modes 8 and 9 delete matching rows and return nothing.
            return sql;
        }
        #endregion //Functions for Space Management(upgrade 5.3.2 to 5.4)

        #region Generate Disable Duplicate via MAC checking Functions

        /// <summary>
        /// Adds the flag that COMPUTER_GET_NAMECOUNT and SHOW_MAC_STATUS read and
        /// ENABLE_MACVERIFY_DUP writes. This statement has to run before the ones that create or
        /// alter those procedures, because their bodies name the column and Firebird checks column
        /// references when it compiles a procedure. Running it a second time fails, since ADD
        /// rejects a column that is already present.
        /// </summary>
        public string CREATE_COLUMN_ENABLE_DUP_CHECKING()
        {
            // SMALLINT matches the parameter type of ENABLE_MACVERIFY_DUP;
            // UPDATE_COLUMN_ENABLE_MAC_CHECKING writes 1 into every existing settings row
            // explicitly, so the stored value does not depend on how the default is applied to
            // rows already in the table.
            string query = "ALTER TABLE SETTINGS_TABLE ADD ENABLE_DUP_CHECKING SMALLINT DEFAULT 1; ";

            // Only the statement text is returned; nothing is executed here.
            return query;
        }

        /// <summary>
        /// Sp for COMPUTER_GET_NAMECOUNT because of addition of ENABLE_DUP_CHECKING new field in settings table
        /// our query SELECT ST.ENABLE_DUP_CHECKING INTO :ENABLE_DUP_CHECKING wont work and hence we are executing
        /// this query directly from c# code.
        /// </summary>
        /// <returns></returns>
        public string ALTER_SP_COMPUTER_GET_NAMECOUNT()
        {
            // The procedure returns one row whose INTCONTINUE starts at 1 and drops to 0 only when
            // ENABLE_DUP_CHECKING is 1, no row has both the name (compared case-insensitively) and
            // the exact MAC, and at least one row has the name. With a stored 'PC1' on MAC 'AA':
            // calling with 'pc1','AA' gives 1; 'pc1','BB' gives 0; 'PC2','BB' gives 1. When the
            // flag is 0 or null both counts are skipped and 1 is returned. The SELECT INTO of the
            // setting expects a single settings row.
            string sql = " ALTER PROCEDURE COMPUTER_GET_NAMECOUNT(   " + Environment.NewLine +
                         "    COMPUTER_NAME VARCHAR(63),   " + Environment.NewLine +
                         "    MAC_ADDRESS VARCHAR(30))   " + Environment.NewLine +
                         "    RETURNS(   " + Environment.NewLine +
                         "    INTCONTINUE INTEGER)   " + Environment.NewLine +
                         "    AS   " + Environment.NewLine +
                         "    DECLARE VARIABLE MACID_COUNT INTEGER;   " + Environment.NewLine +
                         "    DECLARE VARIABLE COMPUTER_COUNT INTEGER;   " + Environment.NewLine +
                         "    DECLARE VARIABLE ENABLE_DUP_CHECKING INTEGER;   " + Environment.NewLine +
                         "    BEGIN   " + Environment.NewLine +
                         "    INTCONTINUE=1;   " + Environment.NewLine +
                         "       " + Environment.NewLine +
                         "    /****************************************************************************************************************************   " + Environment.NewLine +
                         "    - This query will first check if computer with same exists or not. If it exists then it will return '1'   " + Environment.NewLine +
                         "      On getting '1' it will check whether mac based checking is enabled or not. If it is not enabled then   " + Environment.NewLine +
                         "      it will return '1' (to avoid duplicate computer).    " + Environment.NewLine +
                         "      If MAC checking is enabled then it will check based upon MAC address if MAC exists then it will return '1'   " + Environment.NewLine +
                         "      If MAC does not exists then it will send 'DUP' message to client means client is will next time will append computer name    " + Environment.NewLine +
                         "        with mac address (COMPUTER_NAME + MAC ADDRESS)   " + Environment.NewLine +
                         "    *****************************************************************************************************************************/   " + Environment.NewLine +
                         "       " + Environment.NewLine +
                         "    SELECT ST.ENABLE_DUP_CHECKING FROM SETTINGS_TABLE ST INTO :ENABLE_DUP_CHECKING;   " + Environment.NewLine +
                         "       " + Environment.NewLine +
                         "    IF(ENABLE_DUP_CHECKING = 1) THEN    " + Environment.NewLine +
                         "    \t  BEGIN   " + Environment.NewLine +
                         " \t " + Environment.NewLine +
                         " \t   SELECT COUNT(COMPUTER_ID) FROM COMPUTER_TABLE WHERE UPPER(COMPUTER_NAME)=UPPER(:COMPUTER_NAME) AND MAC_ADDRESS=:MAC_ADDRESS INTO :MACID_COUNT; " + Environment.NewLine +
                         "    \t                                     " + Environment.NewLine +
                         " \t\tIF (MACID_COUNT = 0) THEN   " + Environment.NewLine +
                         " \t\t\tBEGIN   " + Environment.NewLine +
                         " \t\t\t\tSELECT COUNT(COMPUTER_ID) FROM COMPUTER_TABLE WHERE UPPER(COMPUTER_NAME)=UPPER(:COMPUTER_NAME) INTO :COMPUTER_COUNT;   " + Environment.NewLine +
                         "    \t  " + Environment.NewLine +
                         " \t\t\t\t IF (COMPUTER_COUNT >=1) THEN   " + Environment.NewLine +
                         " \t\t\t\t BEGIN " + Environment.NewLine +
                         " \t\t\t\t\tINTCONTINUE=0; " + Environment.NewLine +
                         " \t\t\t\t END " + Environment.NewLine +
                         " \t\t\tEND   " + Environment.NewLine +
                         " \t  END " + Environment.NewLine +
                         "     SUSPEND;   " + Environment.NewLine +
                         "    END; ";

            // The ALTER keeps the procedure name, both inputs and the single INTCONTINUE output,
            // so code selecting from COMPUTER_GET_NAMECOUNT sees the same row shape as before; it
            // also requires the procedure to exist when the text runs.
            return sql;
        }

        /// <summary>
        /// Creates a Sp to UPDATE SETTINGS_TABLE SET ENABLE_DUP_CHECKING = :ENABLE_DUP_CHECKING;
        /// </summary>
        /// <returns></returns>
        public string CREATE_SP_ENABLE_MAC_VERFIY()
        {
            // The UPDATE has no WHERE clause, so every SETTINGS_TABLE row takes the given value;
            // storing 0 makes COMPUTER_GET_NAMECOUNT return 1 for any name and SHOW_MAC_STATUS
            // return 3. The statement uses CREATE rather than CREATE OR ALTER, so it fails when
            // the procedure already exists and the upgrade step can apply it once.
            string sql = " CREATE PROCEDURE ENABLE_MACVERIFY_DUP( " + Environment.NewLine +
            "   ENABLE_DUP_CHECKING SMALLINT) " + Environment.NewLine +
            " AS " + Environment.NewLine +
            " BEGIN " + Environment.NewLine +
            "  \t UPDATE SETTINGS_TABLE SET ENABLE_DUP_CHECKING = :ENABLE_DUP_CHECKING;  " + Environment.NewLine +
            "   SUSPEND; " + Environment.NewLine +
            " END; ";

            // Returned as text; the ENABLE_DUP_CHECKING column must already be present when it
            // runs, since the UPDATE names it.
            return sql;
        }

        /// <summary>
        /// Sp for ENABLE_MACVERIFY
        /// This Sp ENABLE_MACVERIFY is used to update the ENABLE_MACID_VERIFICATION currently it was used in two places
        /// 1. When disable MAC based verification check box is clicked. - updates the UI
        /// 2. Save button is clicked.- Saves the setting in database.
        /// ENABLE_MACID_VERIFICATION = 0
        /// 	Enable verification of unique computers using computer name alone. This is the default behavior in BelreRix.
        /// 	However, if no records returned based on computer name in verification checking routine, MAC ID will also be checked.
        /// ENABLE_MACID_VERIFICATION = 1
        /// 	Enable verification of unique computers using computer name + MAC ID. 
        /// 	BelreRix Client establish connection using computer name + MAC ID.
        /// ENABLE_DUP_CHECKING = 0
        /// 	Duplicate verification is disabled; it is set through the ENABLE_MACVERIFY_DUP SP.
        /// ENABLE_DUP_CHECKING = 1
        /// 	Default value of ENABLE_DUP_CHECKING column in settings table.
        /// </summary>
        /// <returns></returns>
        public string ALTER_SP_ENABLE_MAC_VERFIY()
        {
            // Writes ENABLEMAC into ENABLE_MACID_VERIFICATION on every settings row, as there is
            // no WHERE clause. COMPUTER_SET_CONNECT falls back to a MAC lookup only when it reads
            // 1, and SHOW_MAC_STATUS turns 0 into code 1 and any other value into code 2 while
            // duplicate checking is on. Being an ALTER, it expects ENABLE_MACVERIFY to exist and
            // keeps its single SMALLINT parameter.
            string sql = @" ALTER PROCEDURE ENABLE_MACVERIFY( " + Environment.NewLine +
            @"   ENABLEMAC SMALLINT) " + Environment.NewLine +
            @" AS " + Environment.NewLine +
            @" BEGIN  " + Environment.NewLine +
            @"    UPDATE SETTINGS_TABLE dt SET ENABLE_MACID_VERIFICATION = :ENABLEMAC;   " + Environment.NewLine +
            @"  END; ";

            // Nothing runs here; the text is returned to whoever applies the upgrade statements,
            // in the order the column and procedure dependencies need.
            return sql;
        }

        /// <summary>
        /// Altered the COMPUTER_SET_CONNECT SP - bug fixes for MAC based checking.
        /// </summary>
        /// <returns></returns>
        public string ALTER_SP_COMPUTER_SET_CONNECT()
        {
            // Lookup goes by name first, case-insensitively, then by MAC only if the name found
            // nothing and ENABLE_MACID_VERIFICATION is 1. A found row is rewritten with the
            // incoming name, MAC, IP, client version and status, ENABLE_COMPUTER_SETTINGS reset to
            // 0, and LAST_CONNECTED stamped when CONNECTION_STATUS is 1 or LAST_DISCONNECTED
            // otherwise. Example: a row 'OLD' with MAC 'AA' connecting as 'NEW','AA' is found by
            // MAC and renamed when the flag is 1, but yields 0 when it is 0. Each SELECT INTO
            // expects at most one matching row.
            string query = " ALTER PROCEDURE COMPUTER_SET_CONNECT( " + Environment.NewLine +
            "   COMPUTER_NAME VARCHAR(63), " + Environment.NewLine +
            "   MAC_ADDRESS VARCHAR(20), " + Environment.NewLine +
            "   IP_ADDRESS VARCHAR(15), " + Environment.NewLine +
            "   CLIENT_VERSION VARCHAR(15), " + Environment.NewLine +
            "   CONNECTION_STATUS SMALLINT) " + Environment.NewLine +
            " RETURNS( " + Environment.NewLine +
            "   COMPUTER_ID INTEGER) " + Environment.NewLine +
            " AS " + Environment.NewLine +
            " DECLARE VARIABLE VERIFYMACID SMALLINT;   " + Environment.NewLine +
            "  DECLARE VARIABLE COMPCOUNT INTEGER;  " + Environment.NewLine +
            "  DECLARE VARIABLE NOL INTEGER; " + Environment.NewLine +
            " BEGIN  " + Environment.NewLine +
            "    " + Environment.NewLine +
            "  /************************************************************************************************************************************************************************  " + Environment.NewLine +
            "  Changed Computer set connect stored procedure to handle scenario where user changes computer name and belrerix considers it as a new computer   " + Environment.NewLine +
            "    and does not track causing potential bug in application.  " + Environment.NewLine +
            "  \t(Tweak #981 - Renaming of client computer will cause additional license usage) AND  " + Environment.NewLine +
            "  \t(Tweak #982\t- Automatically assign license when a new computer connects\t)  " + Environment.NewLine +
            " \t(Feature #1722 - Enable strict Handshake - Modifications.  " + Environment.NewLine +
            " \t\t\t\t\t  - Added a check condition, if computer name does not exists then check if MAC address exists or not. " + Environment.NewLine +
            " \t\t\t\t\t  - If MAC address does not exists then its a new computer as computer name and MAC address does not exists. " + Environment.NewLine +
            " \t\t\t\t\t  - If MAC address does exists then its an existing computer so update computer name. " + Environment.NewLine +
            " \t) " + Environment.NewLine +
            " \t Return value   " + Environment.NewLine +
            " \t\tCOMPUTER_ID =0 (New computer as it does not exists in DB Computername and MAC address " + Environment.NewLine +
            " \t\tCOMPUTER_ID NOT EQUAL TO 0 (Either computer name or MAC address exists so its an existing computer) " + Environment.NewLine +
            "  ************************************************************************************************************************************************************************/  " + Environment.NewLine +
            "    " + Environment.NewLine +
            "    " + Environment.NewLine +
            "    SELECT COMPUTER_ID FROM COMPUTER_TABLE WHERE UPPER(COMPUTER_NAME)=UPPER(:COMPUTER_NAME)  INTO :COMPUTER_ID;  " + Environment.NewLine +
            "   " + Environment.NewLine +
            "  \tSELECT ST.ENABLE_MACID_VERIFICATION FROM SETTINGS_TABLE ST INTO :VERIFYMACID;  " + Environment.NewLine +
            "    IF(VERIFYMACID = 1) THEN    " + Environment.NewLine +
            "      BEGIN  " + Environment.NewLine +
            "        /*If computer name is not present then check with MAC ID */  " + Environment.NewLine +
            "          IF (COMPUTER_ID IS NULL) THEN  " + Environment.NewLine +
            "            BEGIN  " + Environment.NewLine +
            "            \tSELECT COMPUTER_ID FROM COMPUTER_TABLE WHERE UPPER(MAC_ADDRESS )=UPPER(:MAC_ADDRESS) INTO :COMPUTER_ID;  " + Environment.NewLine +
            "            END  " + Environment.NewLine +
            "      END  " + Environment.NewLine +
            "     " + Environment.NewLine +
            "     IF (COMPUTER_ID IS NOT NULL) THEN  " + Environment.NewLine +
            "    \tBEGIN  " + Environment.NewLine +
            "         IF (CONNECTION_STATUS=1) THEN  " + Environment.NewLine +
            "           BEGIN   " + Environment.NewLine +
            "            /*************Update Last_Connected time*******************/  " + Environment.NewLine +
            "             UPDATE COMPUTER_TABLE    " + Environment.NewLine +
            "             \tSET COMPUTER_NAME = :COMPUTER_NAME,MAC_ADDRESS = :MAC_ADDRESS, IP_ADDRESS = :IP_ADDRESS,LAST_CONNECTED = current_timestamp,  " + Environment.NewLine +
            "                CLIENT_VERSION = :CLIENT_VERSION,CONNECTION_STATUS = :CONNECTION_STATUS,ENABLE_COMPUTER_SETTINGS=0  " + Environment.NewLine +
            "             WHERE  COMPUTER_ID = :COMPUTER_ID;  " + Environment.NewLine +
            "           END  " + Environment.NewLine +
            "         ELSE  " + Environment.NewLine +
            "           BEGIN  " + Environment.NewLine +
            "            /************Update Last_Disconnected time**********************/  " + Environment.NewLine +
            "  \t\t    UPDATE COMPUTER_TABLE    " + Environment.NewLine +
            "              SET COMPUTER_NAME = :COMPUTER_NAME,MAC_ADDRESS = :MAC_ADDRESS,IP_ADDRESS = :IP_ADDRESS,LAST_DISCONNECTED = current_timestamp,  " + Environment.NewLine +
            "                CLIENT_VERSION = :CLIENT_VERSION,CONNECTION_STATUS = :CONNECTION_STATUS,ENABLE_COMPUTER_SETTINGS=0  " + Environment.NewLine +
            "             WHERE  COMPUTER_ID = :COMPUTER_ID;  " + Environment.NewLine +
            "           END  " + Environment.NewLine +
            "    \tEND  " + Environment.NewLine +
            "    ELSE  " + Environment.NewLine +
            "    \tBEGIN  " + Environment.NewLine +
            "  \t /********Computer_ID is null then it is a new comptuer**********************/  " + Environment.NewLine +
            "     \t\tCOMPUTER_ID=0;  " + Environment.NewLine +
            "     \tEND  " + Environment.NewLine +
            "    SUSPEND;  " + Environment.NewLine +
            "  END; ";
            // The returned procedure never yields null for COMPUTER_ID: an unmatched lookup is
            // turned into 0 before SUSPEND, so 0 is the value that marks a computer not yet in
            // COMPUTER_TABLE.
            return query;
        }

        /// <summary>
        /// SP_CHECK_DUPLICATE_MAC
        /// calls in AddDeviceInDB, UpdateDeviceInDB and AddMultipleDevices
        /// </summary>
        /// <returns></returns>
        public string CREATE_SP_CHECK_DUPLICATE_MAC()
        {
            // Groups COMPUTER_TABLE by MAC_ADDRESS and emits one row per MAC held by more than one
            // computer, with its count: 'AA' on three rows gives ('AA', 3), while a MAC on one row
            // gives nothing. COUNT skips nulls, so computers with no MAC never appear. The
            // procedure takes no input and scans the whole table on each call; CREATE fails if it
            // already exists.
            string query = "  CREATE PROCEDURE CHECK_DUPLICATE_MAC " + Environment.NewLine +
            " RETURNS( " + Environment.NewLine +
            "   MAC_ADDRESS VARCHAR(100), " + Environment.NewLine +
            "   MAC_COUNT INTEGER) " + Environment.NewLine +
            " AS " + Environment.NewLine +
            " BEGIN " + Environment.NewLine +
            "   FOR SELECT CT.MAC_ADDRESS, COUNT(CT.MAC_ADDRESS)  " + Environment.NewLine +
            "   \tFROM COMPUTER_TABLE CT  " + Environment.NewLine +
            " \tGROUP BY CT.MAC_ADDRESS  " + Environment.NewLine +
            "   \tHAVING COUNT(CT.MAC_ADDRESS) > 1  " + Environment.NewLine +
            "   \tINTO  :MAC_ADDRESS, :MAC_COUNT  " + Environment.NewLine +
            "   DO  " + Environment.NewLine +
            "    BEGIN " + Environment.NewLine +
            " \t  SUSPEND; " + Environment.NewLine +
            "    END " + Environment.NewLine +
            " END; ";

            // Only the text is built; applying it twice would fail, so it belongs to a step that
            // runs once per database.
            return query;
        }
        /// <summary>
        /// Default value of ENABLE_DUP_CHECKING in settings table, In order to show status as enable 
        /// duplicate verification, We set default as 1.
        /// </summary>
        /// <returns></returns>
        public string UPDATE_COLUMN_ENABLE_MAC_CHECKING()
        {
            // No WHERE clause, so every settings row gets 1, matching the column default; this
            // must run after CREATE_COLUMN_ENABLE_DUP_CHECKING, since the column has to exist.
            // With 1 stored, SHOW_MAC_STATUS reports 1 or 2 rather than 3, and
            // COMPUTER_GET_NAMECOUNT performs its name and MAC counts.
            string query = " UPDATE SETTINGS_TABLE SET ENABLE_DUP_CHECKING =1;";
            // Returned as text for the upgrade sequence; it changes data, not schema, and can be
            // repeated without changing the result.
            return query;
        }

        /// <summary>
        /// Folds the two settings flags into one code in ENABLE_MAC: duplicate checking 1 with MAC
        /// verification 0 gives 1, duplicate checking 1 with any other MAC value, null included,
        /// gives 2, and duplicate checking other than 1, null included, gives 3. Example: flags 1
        /// and 1 give 2; flags 0 and 1 give 3. Each call returns exactly one row.
        /// </summary>
        public string ALTER_SP_SHOW_MAC_STATUS()
        {
            // The first SELECT loads the raw MAC flag into ENABLE_MAC, and every branch of the IF
            // blocks then overwrites it, so the raw value is never returned. Each '--' comment is
            // closed by the Environment.NewLine after it; without that break the comment would run
            // on and swallow the SQL that follows on the same line.
            string query = " ALTER PROCEDURE SHOW_MAC_STATUS " + Environment.NewLine +
            " RETURNS( " + Environment.NewLine +
            "   ENABLE_MAC SMALLINT) " + Environment.NewLine +
            " AS " + Environment.NewLine +
            " DECLARE VARIABLE ENABLE_DUP_CHECK SMALLINT; " + Environment.NewLine +
            " BEGIN  " + Environment.NewLine +
            "       SELECT ENABLE_MACID_VERIFICATION FROM SETTINGS_TABLE INTO :ENABLE_MAC;  " + Environment.NewLine +
            " \t  SELECT ENABLE_DUP_CHECKING FROM SETTINGS_TABLE INTO :ENABLE_DUP_CHECK; " + Environment.NewLine +
            " \t   " + Environment.NewLine +
            " \t  --Check if DUPLICATE checking is enabled or not. " + Environment.NewLine +
            " \t  IF(ENABLE_DUP_CHECK = 1) THEN " + Environment.NewLine +
            " \t   BEGIN " + Environment.NewLine +
            " \t   \tIF(ENABLE_MAC = 0) THEN  " + Environment.NewLine +
            " \t\t\tBEGIN " + Environment.NewLine +
            " \t\t\t\tENABLE_MAC = 1; --COMPUTER NAME  " + Environment.NewLine +
            " \t\t\tEND  " + Environment.NewLine +
            " \t\tELSE " + Environment.NewLine +
            " \t\t\tBEGIN " + Environment.NewLine +
            " \t\t\t\tENABLE_MAC = 2; --COMPUTER NAME & MAC ADDRESS CHECKING " + Environment.NewLine +
            " \t\t\tEND\t\t " + Environment.NewLine +
            " \t   END " + Environment.NewLine +
            " \t  ELSE " + Environment.NewLine +
            " \t   BEGIN " + Environment.NewLine +
            " \t   \tENABLE_MAC = 3; --ONLY COMPUTER NAME CHECK ENABLED. " + Environment.NewLine +
            " \t   END " + Environment.NewLine +
            " \t   " + Environment.NewLine +
            "   SUSPEND;  " + Environment.NewLine +
            " END ";

            // The ALTER requires SHOW_MAC_STATUS to exist and the ENABLE_DUP_CHECKING column to be
            // present before it compiles, as both SELECTs read SETTINGS_TABLE.
            return query;
        }
        #endregion // Generate Disable Duplicate via MAC checking Functions
    }
}
