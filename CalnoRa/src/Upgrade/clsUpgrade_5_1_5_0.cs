/*
 * Builds the SQL text for an upgrade that adds an ENABLE_LSP flag to GROUP_SETTINGS_TABLE and
 * extends three stored procedures to write and read it. Each method only returns a fixed string
 * and never opens a connection or runs anything. The ALTER TABLE must run first, because each
 * procedure names ENABLE_LSP and cannot compile against a table that lacks that column.
 */
namespace CalnoRa.Upgrade
{
    public class clsUpgrade_5_1_5_0
    {
        /// <summary>
        /// To Changes 5-1-5-0
        /// </summary>
        public string ALTER_TABLE_GROUP_SETTINGS()
        {
            // The column DEFAULT applies only to rows inserted later, while
            // SET_DEFAULT_VALUE_ENABLE_LSP writes 0 into every row, including rows that existed
            // before.
            string strsqlQuery = 
                        @"ALTER TABLE GROUP_SETTINGS_TABLE ADD ENABLE_LSP SMALLINT DEFAULT '0';";
            return strsqlQuery;
        }
        public string ALTER_SP_CLIENT_SET_SETTINGS()
        {
            // ALTER PROCEDURE replaces the whole signature and body, so every earlier parameter is
            // restated and ENABLE_LSP is added last. Callers must pass all eleven arguments in
            // this order, and a GROUP_ID with no matching row updates nothing.
            string strsqlQuery =
                        @"ALTER PROCEDURE CLIENT_SET_SETTINGS(GROUP_ID INTEGER,RUN_STARTUP SMALLINT,SHOW_SYSTEM_TRAY SMALLINT,INTERNET_NO_SERVER SMALLINT, 
     APPBLOCKER_NO_SERVER SMALLINT,PROTECT_CLIENT SMALLINT,FIRST_FAILURE SMALLINT,SECOND_FAILURE SMALLINT,SUBSEQUENT_FAILURE SMALLINT,
     DISABLE_UDP_TRAFFIC SMALLINT,ENABLE_LSP SMALLINT) 
      AS 
       BEGIN  
       UPDATE 	GROUP_SETTINGS_TABLE 
       SET	 	RUN_STARTUP = :RUN_STARTUP,SHOW_SYSTEM_TRAY = :SHOW_SYSTEM_TRAY,INTERNET_NO_SERVER = :INTERNET_NO_SERVER, 
	 			APPBLOCKER_NO_SERVER = :APPBLOCKER_NO_SERVER,PROTECT_CLIENT = :PROTECT_CLIENT,FIRST_FAILURE=:FIRST_FAILURE,SECOND_FAILURE=:SECOND_FAILURE, 
	 			SUBSEQUENT_FAILURE=:SUBSEQUENT_FAILURE,DISABLE_UDP_TRAFFIC=:DISABLE_UDP_TRAFFIC,ENABLE_LSP = :ENABLE_LSP  
       WHERE 	GROUP_ID = :GROUP_ID; 
       END;";
            return strsqlQuery;
        }
        public string ALTER_SP_GROUP_GET_CLIENTSETTINGS()
        {
            // SUSPEND makes this a selectable procedure that callers query with SELECT. The
            // CLIENT_PWD column comes back as CLIENT_PASSWORD, and ENABLE_LSP is appended as the
            // last output.
            string strsqlQuery =
                       @" ALTER PROCEDURE GROUP_GET_CLIENTSETTINGS(GROUP_ID INTEGER)
     RETURNS(RUN_STARTUP SMALLINT,SHOW_SYSTEM_TRAY SMALLINT,INTERNET_NO_SERVER SMALLINT,APPBLOCKER_NO_SERVER SMALLINT,
		PROTECT_CLIENT SMALLINT,CLIENT_PASSWORD VARCHAR(25),FIRST_FAILURE SMALLINT,SECOND_FAILURE SMALLINT,SUBSEQUENT_FAILURE SMALLINT,
		DISABLE_UDP_TRAFFIC SMALLINT,ENABLE_LSP SMALLINT) 
      AS 
      BEGIN 
       SELECT  RUN_STARTUP,SHOW_SYSTEM_TRAY,INTERNET_NO_SERVER,APPBLOCKER_NO_SERVER,PROTECT_CLIENT, 
                  CLIENT_PWD,FIRST_FAILURE,SECOND_FAILURE,SUBSEQUENT_FAILURE,DISABLE_UDP_TRAFFIC,ENABLE_LSP 
       FROM 	GROUP_SETTINGS_TABLE WHERE GROUP_ID=:GROUP_ID 
       INTO 	:RUN_STARTUP,:SHOW_SYSTEM_TRAY,:INTERNET_NO_SERVER,:APPBLOCKER_NO_SERVER,:PROTECT_CLIENT, 
                  :CLIENT_PASSWORD,:FIRST_FAILURE,:SECOND_FAILURE,:SUBSEQUENT_FAILURE,:DISABLE_UDP_TRAFFIC,:ENABLE_LSP; 
   SUSPEND; 
   END;";
            return strsqlQuery;
        }
        public string ALTER_SP_CLIENTSETTINGS_GET_GROUP()
        {
            // This has the same shape as GROUP_GET_CLIENTSETTINGS, except that the
            // INTERNET_NO_SERVER column is returned as SET_INTERNET_ON and the ENABLE_APP_BLOCKER
            // column is selected.
            string strsqlQuery =
                     @"ALTER PROCEDURE CLIENTSETTINGS_GET_GROUP(GROUP_ID INTEGER) 
  RETURNS(  RUN_STARTUP SMALLINT,SHOW_SYSTEM_TRAY SMALLINT,SET_INTERNET_ON SMALLINT,ENABLE_APP_BLOCKER SMALLINT, 
    PROTECT_CLIENT SMALLINT,CLIENT_PASSWORD VARCHAR(25),FIRST_FAILURE SMALLINT,SECOND_FAILURE SMALLINT,SUBSEQUENT_FAILURE SMALLINT, 
    DISABLE_UDP_TRAFFIC SMALLINT,ENABLE_LSP SMALLINT) 
  AS 
  BEGIN  
   SELECT  	RUN_STARTUP,SHOW_SYSTEM_TRAY,INTERNET_NO_SERVER,ENABLE_APP_BLOCKER,PROTECT_CLIENT,  
                  CLIENT_PWD,FIRST_FAILURE,SECOND_FAILURE,SUBSEQUENT_FAILURE,DISABLE_UDP_TRAFFIC, ENABLE_LSP  
      FROM 	GROUP_SETTINGS_TABLE WHERE GROUP_ID=:GROUP_ID  
      INTO 	:RUN_STARTUP, :SHOW_SYSTEM_TRAY,:SET_INTERNET_ON,:ENABLE_APP_BLOCKER,:PROTECT_CLIENT,  
                  :CLIENT_PASSWORD,:FIRST_FAILURE,:SECOND_FAILURE,:SUBSEQUENT_FAILURE,:DISABLE_UDP_TRAFFIC, :ENABLE_LSP;  
   SUSPEND;  
   END;";
            return strsqlQuery;
        }
        public string SET_DEFAULT_VALUE_ENABLE_LSP()
        {
            // With no WHERE clause, every group row is set to 0.
            string strsqlQuery =
                    @"UPDATE GROUP_SETTINGS_TABLE SET ENABLE_LSP = 0";
            return strsqlQuery;
        }
    }
}
