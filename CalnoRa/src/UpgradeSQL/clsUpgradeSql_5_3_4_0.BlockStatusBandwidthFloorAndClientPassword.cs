/*
 * Builds and applies steps of a database schema upgrade. Three methods return T-SQL text that
 * redefines the stored procedures BLOCK_SET_STATUS_AP, CLIENT_SET_PASSWORD and
 * CLIENTSETTINGS_GET_GROUP. One method returns an ALTER TABLE statement that changes
 * GROUP_SETTINGS_TABLE.CLIENT_PWD. Another runs its own queries to raise the bandwidth trim
 * setting to at least 5. The string-returning methods never touch the database, and the methods
 * share no state, so the shown code fixes no call order among them beyond what the database
 * objects themselves require.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace CalnoRa.UpgradeSQL
{
	internal partial class clsUpgradeSql_5_3_4_0
	{
		public string ALTER_BLOCK_SET_STATUS_AP()
		{
			// Inside the text, a missing BLOCK_TABLE row is first inserted with only its two keys,
			// so the UPDATE statements that follow always have a row to change. @COLUMN_NAME is
			// compared through UPPER, so 'Ports' and 'PORTS' select the same case. 'ALL DEVICES'
			// sets nineteen columns, and 'STORAGE DEVICES' sets USB, CD, FLOPPY, TAPE,
			// EXT_HARD_DRIVES, FIREWIRE, SD and MMC. 'WIRELESS DEVICES' sets BLUETOOTH, INFRARED
			// and WIFI, and 'PORTS' sets SERIAL, PARALLEL and COM_PORT.
			string v_strQry;
			// Any name other than those four is treated as a single column and run as dynamic SQL
			// with the name wrapped by QUOTENAME. For example, 'USB' with status 1, id 7 and type
			// 0 builds UPDATE BLOCK_TABLE SET [USB] = 1 WHERE OBJECT_ID = 7 AND OBJECT_TYPE = 0. A
			// name that is not a BLOCK_TABLE column makes that EXECUTE fail, and names longer than
			// 20 characters are already cut by the NVARCHAR(20) parameter.
			v_strQry = "  ALTER PROCEDURE [dbo].[BLOCK_SET_STATUS_AP]    " + Environment.NewLine +
						"  @OBJECT_ID INTEGER,    " + Environment.NewLine +
						"  @OBJECT_TYPE INTEGER,    " + Environment.NewLine +
						"  @COLUMN_NAME NVARCHAR(20),    " + Environment.NewLine +
						"  @BLOCK_STATUS SMALLINT    " + Environment.NewLine +
						"    AS    " + Environment.NewLine +
						"    DECLARE @AP_SERVERMODE SMALLINT;    " + Environment.NewLine +
						"    DECLARE @STRQRY VARCHAR(4000);    " + Environment.NewLine +
						"    DECLARE @GP_ID INTEGER;    " + Environment.NewLine +
						"    DECLARE @USB SMALLINT;    " + Environment.NewLine +
						"    DECLARE @CD SMALLINT;    " + Environment.NewLine +
						"    DECLARE @FLOPPY SMALLINT;    " + Environment.NewLine +
						"    DECLARE @TAPE SMALLINT;    " + Environment.NewLine +
						"    DECLARE @EXT_HARD_DRIVES SMALLINT;    " + Environment.NewLine +
						"    DECLARE @FIXEDDISK SMALLINT;    " + Environment.NewLine +
						"    DECLARE @FIREWIRE SMALLINT;    " + Environment.NewLine +
						"    DECLARE @SD SMALLINT;    " + Environment.NewLine +
						"    DECLARE @MMC SMALLINT;    " + Environment.NewLine +
						"    DECLARE @BLUETOOTH SMALLINT;    " + Environment.NewLine +
						"    DECLARE @INFRARED SMALLINT;    " + Environment.NewLine +
						"    DECLARE @WIFI SMALLINT;    " + Environment.NewLine +
						"    DECLARE @SERIAL SMALLINT;    " + Environment.NewLine +
						"    DECLARE @PARALLEL SMALLINT;    " + Environment.NewLine +
						"    DECLARE @IMAGING SMALLINT;    " + Environment.NewLine +
						"    DECLARE @PORTABLE SMALLINT;    " + Environment.NewLine +
						"    DECLARE @PRINTER SMALLINT;    " + Environment.NewLine +
						"    DECLARE @COM_PORT SMALLINT;    " + Environment.NewLine +
						"    DECLARE @SOUND SMALLINT;    " + Environment.NewLine +
						"    DECLARE @ETHERNET SMALLINT;    " + Environment.NewLine +
						"    DECLARE @ALL_USB SMALLINT;    " + Environment.NewLine +
						"    DECLARE @OBJECT_EXIST SMALLINT;    " + Environment.NewLine +
						"    DECLARE @AP_MODE SMALLINT;  " + Environment.NewLine +
						"    BEGIN    " + Environment.NewLine +
						"         BEGIN    " + Environment.NewLine +
						"          SELECT @OBJECT_EXIST=COUNT(OBJECT_ID) FROM BLOCK_TABLE WHERE OBJECT_ID=CAST(@OBJECT_ID AS NVARCHAR(20)) AND OBJECT_TYPE=CAST(@OBJECT_TYPE AS NVARCHAR(20));    " + Environment.NewLine +
						"          IF(@OBJECT_EXIST =0)     " + Environment.NewLine +
						"  		  BEGIN    " + Environment.NewLine +
						"  			 INSERT INTO BLOCK_TABLE (OBJECT_ID,OBJECT_TYPE) VALUES (@OBJECT_ID,@OBJECT_TYPE);    " + Environment.NewLine +
						"  		  END    " + Environment.NewLine +
						"              " + Environment.NewLine +
						"             IF (@OBJECT_TYPE = 0)     " + Environment.NewLine +
						"  			 BEGIN    " + Environment.NewLine +
						"                            " + Environment.NewLine +
						"  				  IF (UPPER(@COLUMN_NAME) = 'ALL DEVICES')     " + Environment.NewLine +
						"  				  BEGIN    " + Environment.NewLine +
						"  					   UPDATE BLOCK_TABLE SET USB = @BLOCK_STATUS, CD = @BLOCK_STATUS,    " + Environment.NewLine +
						"  					   FLOPPY = @BLOCK_STATUS, TAPE = @BLOCK_STATUS, EXT_HARD_DRIVES = @BLOCK_STATUS, FIREWIRE = @BLOCK_STATUS,    " + Environment.NewLine +
						"  					   SD = @BLOCK_STATUS, MMC = @BLOCK_STATUS, BLUETOOTH = @BLOCK_STATUS, INFRARED = @BLOCK_STATUS,    " + Environment.NewLine +
						"  					   WIFI = @BLOCK_STATUS, SERIAL = @BLOCK_STATUS, PARALLEL = @BLOCK_STATUS, COM_PORT = @BLOCK_STATUS, IMAGING = @BLOCK_STATUS,    " + Environment.NewLine +
						"  					   PORTABLE = @BLOCK_STATUS, PRINTER = @BLOCK_STATUS, SOUND = @BLOCK_STATUS, ETHERNET=@BLOCK_STATUS    " + Environment.NewLine +
						"  					   WHERE    " + Environment.NewLine +
						"  					   OBJECT_ID = @OBJECT_ID    " + Environment.NewLine +
						"  					   AND    " + Environment.NewLine +
						"  					   OBJECT_TYPE=@OBJECT_TYPE;    " + Environment.NewLine +
						"  				  END    " + Environment.NewLine +
						"  				  IF (UPPER(@COLUMN_NAME) = 'STORAGE DEVICES')     " + Environment.NewLine +
						"  				  BEGIN    " + Environment.NewLine +
						"  					   UPDATE BLOCK_TABLE SET USB = @BLOCK_STATUS, CD = @BLOCK_STATUS,    " + Environment.NewLine +
						"  					   FLOPPY = @BLOCK_STATUS, TAPE = @BLOCK_STATUS, EXT_HARD_DRIVES = @BLOCK_STATUS, FIREWIRE = @BLOCK_STATUS,    " + Environment.NewLine +
						"  					   SD = @BLOCK_STATUS, MMC = @BLOCK_STATUS WHERE  OBJECT_ID = @OBJECT_ID    " + Environment.NewLine +
						"  					   AND    " + Environment.NewLine +
						"  					   OBJECT_TYPE=@OBJECT_TYPE;    " + Environment.NewLine +
						"  				  END    " + Environment.NewLine +
						"  				  IF (UPPER(@COLUMN_NAME) = 'WIRELESS DEVICES')     " + Environment.NewLine +
						"  				  BEGIN    " + Environment.NewLine +
						"  					   UPDATE BLOCK_TABLE SET BLUETOOTH = @BLOCK_STATUS, INFRARED =    " + Environment.NewLine +
						"  					   @BLOCK_STATUS, WIFI = @BLOCK_STATUS WHERE  OBJECT_ID = @OBJECT_ID    " + Environment.NewLine +
						"  					   AND    " + Environment.NewLine +
						"  					   OBJECT_TYPE=@OBJECT_TYPE;    " + Environment.NewLine +
						"  				  END    " + Environment.NewLine +
						"  				  IF (UPPER(@COLUMN_NAME) = 'PORTS')     " + Environment.NewLine +
						"  				  BEGIN    " + Environment.NewLine +
						"  					   UPDATE BLOCK_TABLE SET SERIAL = @BLOCK_STATUS, PARALLEL =    " + Environment.NewLine +
						"  					   @BLOCK_STATUS, COM_PORT = @BLOCK_STATUS WHERE  OBJECT_ID = @OBJECT_ID    " + Environment.NewLine +
						"  					   AND    " + Environment.NewLine +
						"  					   OBJECT_TYPE=@OBJECT_TYPE;    " + Environment.NewLine +
						"  				  END    " + Environment.NewLine +
						"  				  IF (UPPER(@COLUMN_NAME) <> 'ALL DEVICES' AND UPPER(@COLUMN_NAME) <> 'STORAGE DEVICES' AND UPPER(@COLUMN_NAME) <> 'WIRELESS DEVICES' AND UPPER(@COLUMN_NAME) <> 'PORTS')     " + Environment.NewLine +
						"  				  BEGIN    " + Environment.NewLine +
						"  					   SET @STRQRY = 'UPDATE BLOCK_TABLE SET ' + QUOTENAME(@COLUMN_NAME) + ' = ' +    " + Environment.NewLine +
						"  					   CAST(@BLOCK_STATUS AS NVARCHAR(10)) + ' WHERE OBJECT_ID = ' + CAST(@OBJECT_ID AS NVARCHAR(10)) + ' AND OBJECT_TYPE = '+ CAST(@OBJECT_TYPE AS NVARCHAR(10));    " + Environment.NewLine + "  					   EXECUTE (@STRQRY);    " + Environment.NewLine +
						"  				  END    " + Environment.NewLine +
						"                        " + Environment.NewLine +
						"  				   SELECT	@USB = USB, @CD = CD, @FLOPPY=FLOPPY, @TAPE=TAPE,   " + Environment.NewLine +
						" 							@EXT_HARD_DRIVES = EXT_HARD_DRIVES,  " + Environment.NewLine +
						" 							@FIREWIRE= FIREWIRE, " + Environment.NewLine +
						" 							@SD= SD,  " + Environment.NewLine +
						" 							@MMC=MMC, " + Environment.NewLine +
						" 							@BLUETOOTH= BLUETOOTH,    " + Environment.NewLine +
						"  							@INFRARED=INFRARED,  " + Environment.NewLine +
						" 							@WIFI=WIFI,  " + Environment.NewLine +
						" 							@SERIAL=SERIAL, " + Environment.NewLine +
						" 							@PARALLEL= PARALLEL,  " + Environment.NewLine +
						" 							@IMAGING=IMAGING,  " + Environment.NewLine +
						" 							@PORTABLE=PORTABLE,  " + Environment.NewLine +
						" 							@PRINTER=PRINTER, " + Environment.NewLine +
						" 							@COM_PORT= COM_PORT,  " + Environment.NewLine +
						" 							@SOUND=SOUND,  " + Environment.NewLine +
						" 							@ETHERNET=ETHERNET " + Environment.NewLine +
						"  				   FROM BLOCK_TABLE  " + Environment.NewLine +
						" 				   WHERE OBJECT_ID = @OBJECT_ID AND OBJECT_TYPE=@OBJECT_TYPE ;   " + Environment.NewLine +
						"  			   " + Environment.NewLine +
						"  				   UPDATE GROUP_TABLE  SET  ENABLE_GROUP_SETTINGS = 1  WHERE  GROUP_ID = @OBJECT_ID;   " + Environment.NewLine +
						"  							  " + Environment.NewLine +
						"  				   SET @AP_MODE= (SELECT ST.ENABLE_USERMODE_AP FROM SETTINGS_TABLE ST);  " + Environment.NewLine +
						"  					   " + Environment.NewLine +
						"  					 IF(@AP_MODE = 0)  " + Environment.NewLine +
						"  						BEGIN  " + Environment.NewLine +
						"  							UPDATE BLOCK_TABLE SET USB = @USB, CD = @CD, FLOPPY = @FLOPPY, TAPE = @TAPE, EXT_HARD_DRIVES = @EXT_HARD_DRIVES,   " + Environment.NewLine + "  									FIREWIRE = @FIREWIRE, BLUETOOTH = @BLUETOOTH, SD = @SD, MMC = @MMC,    " +
						Environment.NewLine +
						"  									INFRARED = @INFRARED, WIFI = @WIFI, SERIAL = @SERIAL,    " + Environment.NewLine +
						"  									PARALLEL = @PARALLEL, COM_PORT = @COM_PORT, IMAGING = @IMAGING,    " + Environment.NewLine +
						"  									PORTABLE = @PORTABLE, PRINTER = @PRINTER, SOUND = @SOUND,ETHERNET=@ETHERNET    " +
						Environment.NewLine +
						"  							WHERE OBJECT_TYPE=1 AND  OBJECT_ID IN (SELECT COMPUTER_ID FROM COMPUTER_TABLE WHERE GROUP_ID = @OBJECT_ID);                     " +
						Environment.NewLine +
						"  " + Environment.NewLine +
						"  							UPDATE COMPUTER_TABLE SET ENABLE_COMPUTER_SETTINGS = 0  WHERE  GROUP_ID = @OBJECT_ID;    " + Environment.NewLine +
						"  						END  " + Environment.NewLine +
						"  					ELSE	  " + Environment.NewLine +
						"  						BEGIN  " + Environment.NewLine +
						"  							UPDATE BLOCK_TABLE SET USB = @USB, CD = @CD, FLOPPY = @FLOPPY, TAPE = @TAPE, EXT_HARD_DRIVES = @EXT_HARD_DRIVES,   " + Environment.NewLine + "  									FIREWIRE = @FIREWIRE, BLUETOOTH = @BLUETOOTH, SD = @SD, MMC = @MMC,    " +
						Environment.NewLine +
						"  									INFRARED = @INFRARED, WIFI = @WIFI, SERIAL = @SERIAL,    " + Environment.NewLine +
						"  									PARALLEL = @PARALLEL, COM_PORT = @COM_PORT, IMAGING = @IMAGING,    " + Environment.NewLine +
						"  									PORTABLE = @PORTABLE, PRINTER = @PRINTER, SOUND = @SOUND,ETHERNET=@ETHERNET    " +
						Environment.NewLine +
						"  							WHERE OBJECT_TYPE=2 AND  OBJECT_ID IN (SELECT USER_ID FROM USER_TABLE WHERE GROUP_ID = @OBJECT_ID);  	                                            	                                             " +
						Environment.NewLine +
						"  							UPDATE USER_TABLE SET ENABLE_USER_SETTINGS = 0 WHERE GROUP_ID= @OBJECT_ID;  												  " + Environment.NewLine +
						"  						END                                          " + Environment.NewLine +
						"  			 END    " + Environment.NewLine +
						"             ELSE  IF (@OBJECT_TYPE = 1)     " + Environment.NewLine +
						"  			   BEGIN    " + Environment.NewLine +
						"  					IF (UPPER(@COLUMN_NAME) = 'ALL DEVICES')     " + Environment.NewLine +
						"  						BEGIN    " + Environment.NewLine +
						"  							 UPDATE BLOCK_TABLE SET USB = @BLOCK_STATUS, CD = @BLOCK_STATUS,    " + Environment.NewLine +
						"  							 FLOPPY = @BLOCK_STATUS, TAPE = @BLOCK_STATUS, EXT_HARD_DRIVES = @BLOCK_STATUS, FIREWIRE = @BLOCK_STATUS,    " +
						Environment.NewLine +
						"  							 SD = @BLOCK_STATUS, MMC = @BLOCK_STATUS, BLUETOOTH = @BLOCK_STATUS, INFRARED = @BLOCK_STATUS,    " + Environment.NewLine +
						"  							 WIFI = @BLOCK_STATUS, SERIAL = @BLOCK_STATUS, PARALLEL = @BLOCK_STATUS, COM_PORT = @BLOCK_STATUS, IMAGING = @BLOCK_STATUS,    " +
						Environment.NewLine +
						"  							 PORTABLE = @BLOCK_STATUS, PRINTER = @BLOCK_STATUS, SOUND = @BLOCK_STATUS,ETHERNET=@BLOCK_STATUS WHERE    " + Environment.NewLine +
						"  							 OBJECT_ID = @OBJECT_ID    " + Environment.NewLine +
						"  							 AND    " + Environment.NewLine +
						"  							 OBJECT_TYPE=@OBJECT_TYPE;    " + Environment.NewLine +
						"  						END    " + Environment.NewLine +
						"  					IF (UPPER(@COLUMN_NAME) = 'STORAGE DEVICES')     " + Environment.NewLine +
						"  						BEGIN    " + Environment.NewLine +
						"  							 UPDATE BLOCK_TABLE SET USB = @BLOCK_STATUS, CD = @BLOCK_STATUS,    " + Environment.NewLine +
						"  							 FLOPPY = @BLOCK_STATUS, TAPE = @BLOCK_STATUS, EXT_HARD_DRIVES = @BLOCK_STATUS, FIREWIRE = @BLOCK_STATUS, SD = @BLOCK_STATUS, MMC = @BLOCK_STATUS WHERE OBJECT_ID = @OBJECT_ID    " +
						Environment.NewLine +
						"  							 AND    " + Environment.NewLine +
						"  							 OBJECT_TYPE=@OBJECT_TYPE;    " + Environment.NewLine +
						"  						END    " + Environment.NewLine +
						"  					IF (UPPER(@COLUMN_NAME) = 'WIRELESS DEVICES')     " + Environment.NewLine +
						"  						BEGIN    " + Environment.NewLine +
						"  							 UPDATE BLOCK_TABLE SET BLUETOOTH = @BLOCK_STATUS, INFRARED =    " + Environment.NewLine +
						"  							 @BLOCK_STATUS, WIFI = @BLOCK_STATUS WHERE OBJECT_ID = @OBJECT_ID    " + Environment.NewLine +
						"  							 AND    " + Environment.NewLine +
						"  							 OBJECT_TYPE=@OBJECT_TYPE;    " + Environment.NewLine +
						"  						END    " + Environment.NewLine +
						"  					IF (UPPER(@COLUMN_NAME) = 'PORTS')     " + Environment.NewLine +
						"  						BEGIN    " + Environment.NewLine +
						"  							  UPDATE BLOCK_TABLE SET SERIAL = @BLOCK_STATUS, PARALLEL =    " + Environment.NewLine +
						"  							 @BLOCK_STATUS, COM_PORT = @BLOCK_STATUS WHERE OBJECT_ID = @OBJECT_ID    " + Environment.NewLine +
						"  							 AND    " + Environment.NewLine +
						"  							 OBJECT_TYPE=@OBJECT_TYPE;    " + Environment.NewLine +
						"  						END    " + Environment.NewLine +
						"  					IF (UPPER(@COLUMN_NAME) <> 'ALL DEVICES' AND UPPER(@COLUMN_NAME) <> 'STORAGE DEVICES' AND UPPER(@COLUMN_NAME) <> 'WIRELESS DEVICES' AND UPPER(@COLUMN_NAME) <> 'PORTS')     " +
						Environment.NewLine +
						"  						BEGIN    " + Environment.NewLine +
						"  							 SET @STRQRY = 'UPDATE BLOCK_TABLE SET ' + QUOTENAME(@COLUMN_NAME) + ' = ' +    " + Environment.NewLine +
						"  							 CAST(@BLOCK_STATUS AS NVARCHAR(10)) + ' WHERE  OBJECT_ID = ' + CAST(@OBJECT_ID AS NVARCHAR(10)) + ' AND OBJECT_TYPE = '+ CAST(@OBJECT_TYPE AS NVARCHAR(10));    " + Environment.NewLine + "  							 EXECUTE  (@STRQRY);    " + Environment.NewLine +
						"  						END    " + Environment.NewLine +
						"  					  " + Environment.NewLine +
						"  					UPDATE COMPUTER_TABLE SET ENABLE_COMPUTER_SETTINGS = 1  WHERE COMPUTER_ID = @OBJECT_ID;  	                 " + Environment.NewLine +
						"  			   END    " + Environment.NewLine +
						"             ELSE   " + Environment.NewLine +
						"  			   BEGIN    " + Environment.NewLine +
						"  					IF (UPPER(@COLUMN_NAME) = 'ALL DEVICES')     " + Environment.NewLine +
						"  						BEGIN    " + Environment.NewLine +
						"  							 UPDATE BLOCK_TABLE SET USB = @BLOCK_STATUS, CD = @BLOCK_STATUS,    " + Environment.NewLine +
						"  								 FLOPPY = @BLOCK_STATUS, TAPE = @BLOCK_STATUS, EXT_HARD_DRIVES = @BLOCK_STATUS, FIREWIRE = @BLOCK_STATUS,    " +
						Environment.NewLine +
						"  								 SD = @BLOCK_STATUS, MMC = @BLOCK_STATUS, BLUETOOTH = @BLOCK_STATUS, INFRARED = @BLOCK_STATUS,    " + Environment.NewLine +
						"  								 WIFI = @BLOCK_STATUS, SERIAL = @BLOCK_STATUS, PARALLEL = @BLOCK_STATUS, COM_PORT = @BLOCK_STATUS, IMAGING = @BLOCK_STATUS,    " +
						Environment.NewLine +
						"  								 PORTABLE = @BLOCK_STATUS, PRINTER = @BLOCK_STATUS, SOUND = @BLOCK_STATUS,ETHERNET=@BLOCK_STATUS   " + Environment.NewLine +
						"  							 WHERE  OBJECT_ID = @OBJECT_ID  AND  OBJECT_TYPE=@OBJECT_TYPE;    " + Environment.NewLine +
						"  						END    " + Environment.NewLine +
						"  					IF (UPPER(@COLUMN_NAME) = 'STORAGE DEVICES')     " + Environment.NewLine +
						"  						BEGIN    " + Environment.NewLine +
						"  							 UPDATE BLOCK_TABLE SET USB = @BLOCK_STATUS, CD = @BLOCK_STATUS,    " + Environment.NewLine +
						"  								FLOPPY = @BLOCK_STATUS, TAPE = @BLOCK_STATUS, EXT_HARD_DRIVES = @BLOCK_STATUS, FIREWIRE = @BLOCK_STATUS, SD = @BLOCK_STATUS, MMC = @BLOCK_STATUS   " +
						Environment.NewLine +
						"  							 WHERE OBJECT_ID = @OBJECT_ID  AND  OBJECT_TYPE=@OBJECT_TYPE;    " + Environment.NewLine +
						"  						END    " + Environment.NewLine +
						"  					IF (UPPER(@COLUMN_NAME) = 'WIRELESS DEVICES')     " + Environment.NewLine +
						"  						BEGIN    " + Environment.NewLine +
						"  							 UPDATE BLOCK_TABLE SET BLUETOOTH = @BLOCK_STATUS, INFRARED =    " + Environment.NewLine +
						"  							 @BLOCK_STATUS, WIFI = @BLOCK_STATUS   " + Environment.NewLine +
						"  							 WHERE OBJECT_ID = @OBJECT_ID  AND  OBJECT_TYPE=@OBJECT_TYPE;    " + Environment.NewLine +
						"  						END    " + Environment.NewLine +
						"  					IF (UPPER(@COLUMN_NAME) = 'PORTS')     " + Environment.NewLine +
						"  						BEGIN    " + Environment.NewLine +
						"  							  UPDATE BLOCK_TABLE SET SERIAL = @BLOCK_STATUS, PARALLEL =    " + Environment.NewLine +
						"  							 @BLOCK_STATUS, COM_PORT = @BLOCK_STATUS   " + Environment.NewLine +
						"  							 WHERE OBJECT_ID = @OBJECT_ID  AND  OBJECT_TYPE=@OBJECT_TYPE;    " + Environment.NewLine +
						"  						END    " + Environment.NewLine +
						"  					IF (UPPER(@COLUMN_NAME) <> 'ALL DEVICES' AND UPPER(@COLUMN_NAME) <> 'STORAGE DEVICES' AND UPPER(@COLUMN_NAME) <> 'WIRELESS DEVICES' AND UPPER(@COLUMN_NAME) <> 'PORTS')     " +
						Environment.NewLine +
						"  						BEGIN    " + Environment.NewLine +
						"  							 SET @STRQRY = 'UPDATE BLOCK_TABLE SET ' + QUOTENAME(@COLUMN_NAME) + ' = ' +    " + Environment.NewLine +
						"  							 CAST(@BLOCK_STATUS AS NVARCHAR(10)) + ' WHERE  OBJECT_ID = ' + CAST(@OBJECT_ID AS NVARCHAR(10)) + ' AND OBJECT_TYPE = '+ CAST(@OBJECT_TYPE AS NVARCHAR(10));    " + Environment.NewLine + "  							 EXECUTE  (@STRQRY);    " + Environment.NewLine +
						"  						END    " + Environment.NewLine +
						"  						  " + Environment.NewLine +
						"  					UPDATE USER_TABLE SET ENABLE_USER_SETTINGS = 1  WHERE USER_ID = @OBJECT_ID;  	                 " + Environment.NewLine +
						"  			   END    " + Environment.NewLine +
						"        END    " + Environment.NewLine +
						"    END;   ";
			// For type 0, after the group row is changed, all nineteen of its columns are read
			// back and copied onto member rows whatever @COLUMN_NAME was. When
			// SETTINGS_TABLE.ENABLE_USERMODE_AP is 0, the copy goes to type 1 rows of the group's
			// computers and clears their ENABLE_COMPUTER_SETTINGS. Otherwise it goes to type 2
			// rows of the group's users and clears ENABLE_USER_SETTINGS. Members without a
			// BLOCK_TABLE row get none. An empty SETTINGS_TABLE makes @AP_MODE NULL, so the user
			// branch runs.
			return v_strQry;
		}

		/// <summary>
		/// Ensures SETTINGS_TABLE.BWTRIMBYVALUE is at least 5. A null scalar result or a value
		/// below 5 is replaced by 5, and anything from 5 upward is kept, so 3 becomes 5 while 8
		/// stays 8. Unlike the other methods here, it runs its statements itself instead of
		/// returning text.
		/// </summary>
		public void DEFAULT_BANDWIDTH_VALUE()
		{
			clsVerifyDBChanges v_clsVerifyChanges = new clsVerifyDBChanges();
			cwDB v_clsDataAccess = new cwDB();
			obviTor v_clsDataTable = new obviTor();
			try
			{
				object v_plObject = null;
				// The raw object is kept so the null case can be handled before Convert.ToInt32 is
				// attempted on it.
				v_plObject = v_clsDataAccess.ExecuteScalarQuery("SELECT BWTRIMBYVALUE FROM SETTINGS_TABLE;");
				if ((v_plObject == null))
				{
					// The UPDATE has no WHERE clause, so it writes 5 into every row of
					// SETTINGS_TABLE, not just the one that was read.
					v_clsDataAccess.ExecuteQuery("UPDATE SETTINGS_TABLE SET BWTRIMBYVALUE = 5");
				}
				else if ((Convert.ToInt32(v_plObject) < 5))
				{
					// This is the same statement as the null case, reached only for values below
					// 5. A value that Convert.ToInt32 cannot convert throws instead, and no update
					// runs.
					v_clsDataAccess.ExecuteQuery("UPDATE SETTINGS_TABLE SET BWTRIMBYVALUE = 5");
				}
			}
			catch (Exception ex)
			{
				// Failures are logged with the exception's HRESULT, message and stack trace and
				// are not rethrown, so the caller gets no exception and carries on with the next
				// step.
				clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
			}
		}

		/// <summary>
		/// Returns, without running it, a statement that redefines GROUP_SETTINGS_TABLE.CLIENT_PWD
		/// as NVARCHAR(100). SQL Server rejects the change if any stored value cannot fit or
		/// convert, leaving the column as it was.
		/// </summary>
		public string ALTER_TABLE_GROUP_SETTINGS_TABLE_CLIENT_PWD()
		{
			// No NULL or NOT NULL is stated, so the column's nullability after the change follows
			// the database session's default rather than the previous definition.
			string v_strQuery = "ALTER TABLE GROUP_SETTINGS_TABLE ALTER COLUMN CLIENT_PWD NVARCHAR(100); ";
			return v_strQuery;
		}

		public string ALTER_SP_CLIENT_SET_PASSWORD()
		{
			// The parameter is VARCHAR(10), so a value passed in longer than ten characters
			// reaches the UPDATE already cut to ten.
			string v_plQuery = "ALTER PROCEDURE [dbo].[CLIENT_SET_PASSWORD] @GROUP_ID INTEGER, @CLIENT_PASSWORD VARCHAR(10)  AS  BEGIN    UPDATE GROUP_SETTINGS_TABLE SET CLIENT_PWD = @CLIENT_PASSWORD WHERE(GROUP_ID = @GROUP_ID); END";
			return v_plQuery;
		}

		/// <summary>
		/// Returns an ALTER PROCEDURE for CLIENTSETTINGS_GET_GROUP, which selects twelve client
		/// settings for one group from GROUP_SETTINGS_TABLE. A group with no row yields an empty
		/// result set rather than defaults.
		/// </summary>
		public string ALTER_SP_CLIENTSETTINGS_GET_GROUP()
		{
			string v_plQuery;
			// string.Concat joins two pieces split after the CLIENT_PWD line, giving the same text
			// as one long concatenation. INTERNET_NO_SERVER is returned as SET_INTERNET_ON and
			// CLIENT_PWD as CLIENT_PASSWORD, while the other ten keep their column names. Code
			// that reads the result by name must use these aliases.
			v_plQuery = string.Concat(" ALTER PROCEDURE [dbo].[CLIENTSETTINGS_GET_GROUP] " + Environment.NewLine + " @GROUP_ID INTEGER " + Environment.NewLine + " AS " + Environment.NewLine + " BEGIN " + Environment.NewLine + " 	SELECT  RUN_STARTUP AS [RUN_STARTUP], " + Environment.NewLine + " 			SHOW_SYSTEM_TRAY AS [SHOW_SYSTEM_TRAY], " + Environment.NewLine + " 			INTERNET_NO_SERVER AS [SET_INTERNET_ON], " + Environment.NewLine + " 			ENABLE_APP_BLOCKER AS [ENABLE_APP_BLOCKER], " + Environment.NewLine + " 			PROTECT_CLIENT AS [PROTECT_CLIENT], " + Environment.NewLine + " 			CLIENT_PWD AS [CLIENT_PASSWORD], " + Environment.NewLine, " 			FIRST_FAILURE AS [FIRST_FAILURE], " + Environment.NewLine + " 			SECOND_FAILURE AS [SECOND_FAILURE], " + Environment.NewLine + " 			SUBSEQUENT_FAILURE AS [SUBSEQUENT_FAILURE], " + Environment.NewLine + " 			DISABLE_UDP_TRAFFIC AS [DISABLE_UDP_TRAFFIC],  " + Environment.NewLine + " 			ENABLE_LSP AS [ENABLE_LSP], " + Environment.NewLine + " 			DISABLE_CORTANA_SEARCH AS [DISABLE_CORTANA_SEARCH] " + Environment.NewLine + " 	FROM 	GROUP_SETTINGS_TABLE WHERE GROUP_ID=@GROUP_ID " + Environment.NewLine + " END; ");
			// As with the other ALTER PROCEDURE texts here, running it requires the procedure to
			// exist already, since ALTER does not create it.
			return v_plQuery;
		}
	}
}
