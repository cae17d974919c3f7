namespace CalnoRa
{
    using System;
    using FirebirdSql.Data.FirebirdClient;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using System.Diagnostics;
	public partial class  clsDataProcess
	{
		

#region 4.4.0.0


		public void UpgradeTo_4_4_0_0()
		{
		
			string strSQL="";
			// Holds the open transaction only until it commits; it is set back to null right after
			// Commit, so the catch block rolls back only work that has not yet been committed.
			FbTransaction _myTransaction=null;
			FbConnection myConn=null;
			FbCommand _myCommand=null;
            cwDB myDb;
			// Supplies the SQL text for each step; every method call below returns a statement
			// that is then run through the same command.
			clsUpgrade_4_4_0_0 up = null;
            int iResult = 0;
            try
            {
                up = new clsUpgrade_4_4_0_0();
				myDb = new cwDB();
				myConn = new FbConnection(myDb.Get_ConnectionString());
				myConn.Open();
                // Only a negative result from CompareVersions, comparing the stored version with
                // the target, lets the upgrade run. Zero or positive skips the whole block, and
                // the method just opens and closes the connection.
                iResult = CompareVersions(GetCurrentVerion(), "4.4.0.0", 4);
                if (iResult < 0)
                {
					
						// All statements up to the Commit share this transaction, so a failure in
						// any of them undoes the schema scripts and the version stamp together.
						// The next call then sees the old version and tries again.
						_myTransaction = myConn.BeginTransaction();
						_myCommand = new FbCommand();
						_myCommand.Connection=myConn;
						_myCommand.Transaction=_myTransaction;
						
					
						// The table-creation script runs first because the key, generator, trigger
						// and foreign-key scripts that follow refer to the table it creates;
						// reordering them would make those statements fail.
						strSQL = up.CUSTOM_CATEGORY_BLKLIST_TABLE();
						_myCommand.CommandText = strSQL;
						_myCommand.ExecuteNonQuery();
	
	
						strSQL = up.CUSTOM_CATEGORY_BLKLIST_TABLE_ADD_PRIMARY_KEY();
						_myCommand.CommandText = strSQL;
						_myCommand.ExecuteNonQuery();
	
	
						strSQL = up.CUST_TAB_CAT_BLOCKED_ID_GEN();
						_myCommand.CommandText = strSQL;
						_myCommand.ExecuteNonQuery();
	
	
						strSQL = up.BI_CUST_CAT_BLKLIST_TAB_CUST_ID();
						_myCommand.CommandText = strSQL;
						_myCommand.ExecuteNonQuery();
	
	
						strSQL = up.CUSTOM_CATEGORY_BLKLIST_TABLE_FOREIGN_KEY_GROUP_SCHEDULER_ID_();
						_myCommand.CommandText = strSQL;
						_myCommand.ExecuteNonQuery();
	
	
						strSQL = up.CUSTOM_CATEGORY_BLKLIST_TABLE_FOREIGN_KEY_CATEGORY_ID();
						_myCommand.CommandText = strSQL;
						_myCommand.ExecuteNonQuery();
	
	
						// Column additions and their descriptions come before the procedure
						// scripts further down, so any procedure body that uses the new columns
						// can compile against them.
						strSQL =  up.URL_LOG_TABLE_ADD_CATEGORY_IDS();
						_myCommand.CommandText = strSQL;
						_myCommand.ExecuteNonQuery();
	
	
						strSQL =  up.URL_LOG_TABLE_ADD_BLOCK_STATUS();
						_myCommand.CommandText = strSQL;
						_myCommand.ExecuteNonQuery();
	
	
						strSQL =  up.URL_LOG_TABLE_TABLE_DESC_BLOCK_STATUS();
						_myCommand.CommandText = strSQL;
						_myCommand.ExecuteNonQuery();
	
	
						strSQL =  up.PROFILE_DETAILS_TABLE_ADD_CATEGORY_TYPE();
						_myCommand.CommandText = strSQL;
						_myCommand.ExecuteNonQuery();
	
	
						strSQL =  up.PROFILE_DETAILS_TABLE_DESC_CATEGORY_TYPE();
						_myCommand.CommandText = strSQL;
						_myCommand.ExecuteNonQuery();
	
	
						// Each script is run with ExecuteNonQuery, so its text is executed as a
						// statement and any rows it might return are discarded, including scripts
						// whose names suggest reads.
						strSQL =  up.URL_LOG_TABLE_PUT_DETAILS_BR();
						_myCommand.CommandText = strSQL;
						_myCommand.ExecuteNonQuery();
	
	
						strSQL =  up.CATEGORY_URL_PCMODE_BR();
						_myCommand.CommandText = strSQL;
						_myCommand.ExecuteNonQuery();
	
	
						strSQL =  up.CATEGORY_URL_USER_BR();
						_myCommand.CommandText = strSQL;
						_myCommand.ExecuteNonQuery();
	
	
						strSQL =  up.CATEGORY_URL_BLOCK_PCMODE_BR();
						_myCommand.CommandText = strSQL;
						_myCommand.ExecuteNonQuery();
	
	
						strSQL =  up.CATEGORY_URL_BLOCK_USER_BR();
						_myCommand.CommandText = strSQL;
						_myCommand.ExecuteNonQuery();
	
	
						strSQL =  up.PROFILE_DETAILS_PUT_BR();
						_myCommand.CommandText = strSQL;
						_myCommand.ExecuteNonQuery();
	
	
						strSQL =  up.PROFILE_GET_DETAILS_BR();
						_myCommand.CommandText = strSQL;
						_myCommand.ExecuteNonQuery();
	
	
						strSQL = up.COPY_SET_SETTING_BC();
						_myCommand.CommandText = strSQL;
						_myCommand.ExecuteNonQuery();
	
	
						strSQL = up.CUSTOM_CAT_BLOCKEDLIST_PUT_BC();
						_myCommand.CommandText = strSQL;
						_myCommand.ExecuteNonQuery();
	
	
						strSQL = up.CUSTOM_CAT_BLKLIST_REMOVE_BC();
						_myCommand.CommandText = strSQL;
						_myCommand.ExecuteNonQuery();
	
	
						strSQL = up.CUSTOM_GET_CAT_BLOCKLIST_BC();
						_myCommand.CommandText = strSQL;
						_myCommand.ExecuteNonQuery();
	
	
						strSQL = up.CATEGORY_GET_CUSTOM_SCHID_BC();
						_myCommand.CommandText = strSQL;
						_myCommand.ExecuteNonQuery();
	
	
						strSQL =  up.CATEGORY_SUMMARY_GET_PC_BR();
						_myCommand.CommandText = strSQL;
						_myCommand.ExecuteNonQuery();
	
	
						strSQL =  up.CATEGORY_SUMMARY_GET_USER_BR();
						_myCommand.CommandText = strSQL;
						_myCommand.ExecuteNonQuery();
	
	
						strSQL =  up.CATEGORY_BLOCKED_SUMMARY_PC_BR();
						_myCommand.CommandText = strSQL;
						_myCommand.ExecuteNonQuery();
	
	
						strSQL =  up.CATEGORY_BLOCK_SUMMARY_USER_BR();
						_myCommand.CommandText = strSQL;
						_myCommand.ExecuteNonQuery();
	
	
						// Each settings column is added before its description and before the
						// set/get scripts that follow it, keeping the same create-then-use order
						// as the table scripts above.
						strSQL =  up.SETTINGS_TABLE_ADD_SHOW_WELCOME_SCREEN();
						_myCommand.CommandText = strSQL;
						_myCommand.ExecuteNonQuery();
	
	
						strSQL =  up.SETTINGS_TABLE_DESC_SHOW_WELCOME_SCREEN();
						_myCommand.CommandText = strSQL;
						_myCommand.ExecuteNonQuery();
	
	
						strSQL =  up.SETTINGS_SET_SHOW_WELCOME();
						_myCommand.CommandText = strSQL;
						_myCommand.ExecuteNonQuery();

						strSQL =  up.SETTINGS_GET_SHOW_WELCOME();
						_myCommand.CommandText = strSQL;
						_myCommand.ExecuteNonQuery();	
	
	
						strSQL =  up.SETTINGS_TABLE_ADD_ENABLE_CATEGORY_FILTERING();
						_myCommand.CommandText = strSQL;
						_myCommand.ExecuteNonQuery();
	
	
						strSQL =  up.SETTINGS_TABLE_DESC_ENABLE_CATEGORY_FILTERING();
						_myCommand.CommandText = strSQL;
						_myCommand.ExecuteNonQuery();
	
	
						strSQL =  up.SETTINGS_SET_ENABLE_CAT_FILTER();
						_myCommand.CommandText = strSQL;
						_myCommand.ExecuteNonQuery();	

						strSQL =  up.SETTINGS_GET_REPORT_OPTIONS();
						_myCommand.CommandText = strSQL;
						_myCommand.ExecuteNonQuery();	
	
	
						strSQL =  up.SETTINGS_TABLE_ADD_ENABLE_PROXY_SETTINGS_BR();
						_myCommand.CommandText = strSQL;
						_myCommand.ExecuteNonQuery();
	
	
						strSQL =  up.SETTINGS_TABLE_ADD_PROXY_IP_BR();
						_myCommand.CommandText = strSQL;
						_myCommand.ExecuteNonQuery();
	
	
						strSQL =  up.SETTINGS_TABLE_ADD_PROXY_PORT_BR();
						_myCommand.CommandText = strSQL;
						_myCommand.ExecuteNonQuery();
	
	
						strSQL =  up.PROXY_GET_SETTINGS_BR();
						_myCommand.CommandText = strSQL;
						_myCommand.ExecuteNonQuery();
	
	
						strSQL =  up.PROXY_SET_SETTINGS_BR();
						_myCommand.CommandText = strSQL;
						_myCommand.ExecuteNonQuery();	

                        // The existing trigger must be dropped before the recreate script below,
                        // because creating a trigger under a name that is already in use fails. If
                        // the trigger does not exist, the DROP throws and the whole transaction is
                        // rolled back.
                        strSQL =  "DROP TRIGGER CLEAR_SOLUTION_SETTINGS";
						_myCommand.CommandText = strSQL;
						_myCommand.ExecuteNonQuery();

                        strSQL =  up.CLEAR_SOLUTION_SETTINGS();
						_myCommand.CommandText = strSQL;
						_myCommand.ExecuteNonQuery();
	
					
						// The version stamp is written inside the same transaction as the scripts,
						// so it only becomes visible once every script above has succeeded.
						strSQL = "UPDATE SETTINGS_TABLE SET PRESENTVERSION='4.4.0.0' WHERE SETTINGS_ID=1";
						_myCommand.CommandText=strSQL;
						_myCommand.ExecuteNonQuery();
						
						// Clears the stored source text of user triggers; RDB$SYSTEM_FLAG null or
						// 0 selects user objects, so system triggers keep theirs. Triggers still
						// run from their compiled BLR.
						strSQL = "UPDATE RDB$TRIGGERS SET RDB$TRIGGER_SOURCE = NULL WHERE (RDB$SYSTEM_FLAG IS NULL OR RDB$SYSTEM_FLAG=0) AND RDB$TRIGGER_SOURCE IS NOT NULL;";
						_myCommand.CommandText=strSQL;
						_myCommand.ExecuteNonQuery();

						// Same clearing for user stored procedures, which keep executing from
						// their compiled form.
						strSQL = "UPDATE RDB$PROCEDURES SET RDB$PROCEDURE_SOURCE = NULL WHERE (RDB$SYSTEM_FLAG IS NULL OR RDB$SYSTEM_FLAG=0) AND RDB$PROCEDURE_SOURCE IS NOT NULL;";
						_myCommand.CommandText=strSQL;
						_myCommand.ExecuteNonQuery();

					
						// For views, the source is cleared only where RDB$VIEW_BLR is present, so
						// no view is left without a compiled definition.
						strSQL = "UPDATE RDB$RELATIONS SET RDB$VIEW_SOURCE = NULL WHERE (RDB$SYSTEM_FLAG IS NULL OR RDB$SYSTEM_FLAG=0) AND RDB$VIEW_BLR IS NOT NULL AND RDB$VIEW_SOURCE IS NOT NULL;";
						_myCommand.CommandText=strSQL;
						_myCommand.ExecuteNonQuery();
						
						// Commits the schema work, version stamp and source clearing together.
						// Setting the reference to null afterwards keeps the catch block from
						// calling Rollback on a transaction that has already committed.
						_myTransaction.Commit();
						_myTransaction = null;

						
						// Everything from here runs after the commit. A failure in these data
						// statements is logged, but it cannot undo the schema upgrade, and the
						// version already reads 4.4.0.0.
						strSQL = "DELETE FROM CATEGORY_TABLE WHERE CATEGORY_ID IN (2,10,21,18,20,124,125,97,90,39,48,98,61,73,74,75,130);";
						_myCommand.CommandText=strSQL;
						_myCommand.ExecuteNonQuery();
						
						// These updates have no WHERE clause, so every row in each table receives
						// the value. For example, every row of SETTINGS_TABLE gets
						// SHOW_WELCOME_SCREEN 0 and ENABLE_CATEGORY_FILTERING 1.
						strSQL = "UPDATE PROFILE_DETAILS_TABLE SET CATEGORY_TYPE=0;";
						_myCommand.CommandText=strSQL;
						_myCommand.ExecuteNonQuery();
						
						strSQL = "UPDATE SETTINGS_TABLE SET SHOW_WELCOME_SCREEN =0;";
						_myCommand.CommandText=strSQL;
						_myCommand.ExecuteNonQuery();

                        strSQL = "UPDATE SETTINGS_TABLE SET ENABLE_CATEGORY_FILTERING =1;";
						_myCommand.CommandText=strSQL;
						_myCommand.ExecuteNonQuery();
						
						strSQL = "UPDATE SETTINGS_TABLE SET ENABLE_PROXY_SETTINGS_BR=0;";
						_myCommand.CommandText=strSQL;
						_myCommand.ExecuteNonQuery();
						
						// Removes every row from COMPUTER_PATCH_TABLE; each upgrade method in this
						// class ends with the same delete.
						strSQL = "DELETE FROM COMPUTER_PATCH_TABLE;";
						_myCommand.CommandText=strSQL;
						_myCommand.ExecuteNonQuery();
						
						
				}
			}
			catch(Exception err)
			{
				// Non-null only when the failure happened before Commit, so only uncommitted work
				// is rolled back.
				if (_myTransaction != null)
					_myTransaction.Rollback();
				// Logs the HRESULT that Marshal.GetHRForException maps from the exception,
				// followed by the message and stack trace. The exception is not rethrown.
				clsLogToFile.WriteFile(Marshal.GetHRForException(err) + ": " + err.Message + "\r\n" + err.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
			}
			finally
			{
				// Runs on every path after the try block has been entered, including the skipped
				// case where CompareVersions was not negative, so the connection opened above is
				// released.
				myConn.Close();
				myConn=null;
				_myCommand=null;
				_myTransaction=null;
				myDb=null;
				up=null;
			}
		}
#endregion

	    #region 4.4.0.1


		public void UpgradeTo_4_4_0_1()
		{
		
			string strSQL="";
			FbTransaction _myTransaction=null;
			FbConnection myConn=null;
			FbCommand _myCommand=null;
            cwDB myDb;
			int iResult = 0;
            try
            {
				myDb = new cwDB();
				myConn = new FbConnection(myDb.Get_ConnectionString());
				myConn.Open();
                iResult = CompareVersions(GetCurrentVerion(), "4.4.0.1", 4);
                if (iResult < 0)
                {
					
						_myTransaction = myConn.BeginTransaction();
						_myCommand = new FbCommand();
						_myCommand.Connection=myConn;
						_myCommand.Transaction=_myTransaction;
						
					
						
						strSQL = "UPDATE SETTINGS_TABLE SET PRESENTVERSION='4.4.0.1' WHERE SETTINGS_ID=1";
						_myCommand.CommandText=strSQL;
						_myCommand.ExecuteNonQuery();
						
						strSQL = "UPDATE RDB$TRIGGERS SET RDB$TRIGGER_SOURCE = NULL WHERE (RDB$SYSTEM_FLAG IS NULL OR RDB$SYSTEM_FLAG=0) AND RDB$TRIGGER_SOURCE IS NOT NULL;";
						_myCommand.CommandText=strSQL;
						_myCommand.ExecuteNonQuery();

						strSQL = "UPDATE RDB$PROCEDURES SET RDB$PROCEDURE_SOURCE = NULL WHERE (RDB$SYSTEM_FLAG IS NULL OR RDB$SYSTEM_FLAG=0) AND RDB$PROCEDURE_SOURCE IS NOT NULL;";
						_myCommand.CommandText=strSQL;
						_myCommand.ExecuteNonQuery();

					
						strSQL = "UPDATE RDB$RELATIONS SET RDB$VIEW_SOURCE = NULL WHERE (RDB$SYSTEM_FLAG IS NULL OR RDB$SYSTEM_FLAG=0) AND RDB$VIEW_BLR IS NOT NULL AND RDB$VIEW_SOURCE IS NOT NULL;";
						_myCommand.CommandText=strSQL;
						_myCommand.ExecuteNonQuery();
						
						_myTransaction.Commit();
						_myTransaction = null;
						

						// Runs after the commit, so its failure leaves the version already stamped
						// as 4.4.0.1.
						strSQL = "DELETE FROM COMPUTER_PATCH_TABLE;";
						_myCommand.CommandText=strSQL;
						_myCommand.ExecuteNonQuery();
						
						
				}
			}
			catch(Exception err)
			{
				if (_myTransaction != null)
					_myTransaction.Rollback();
				clsLogToFile.WriteFile(Marshal.GetHRForException(err) + ": " + err.Message + "\r\n" + err.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
			}
			finally
			{
				myConn.Close();
				myConn=null;
				_myCommand=null;
				_myTransaction=null;
				myDb=null;
				
			}
		}
#endregion		


	    #region 4.4.1.0


		public void UpgradeTo_4_4_1_0()
		{
		
			string strSQL="";
			FbTransaction _myTransaction=null;
			FbConnection myConn=null;
			FbCommand _myCommand=null;
            cwDB myDb;
            clsUpgrade_4_4_1_0 up = null;
            int iResult = 0;
            try
            {
                // The script object is created inside the try, so a failure in its constructor is
                // logged like any other error. The finally block still runs.
                up = new clsUpgrade_4_4_1_0();
				myDb = new cwDB();
				myConn = new FbConnection(myDb.Get_ConnectionString());
				myConn.Open();
                iResult = CompareVersions(GetCurrentVerion(), "4.4.1.0", 4);
                if (iResult < 0)
                {
					
						_myTransaction = myConn.BeginTransaction();
						_myCommand = new FbCommand();
						_myCommand.Connection=myConn;
						_myCommand.Transaction=_myTransaction;
						
						
						// These three scripts run before the version stamp, so a failure in any of
						// them leaves PRESENTVERSION unchanged once the rollback completes.
						strSQL =  up.COMPUTER_GET_NAMECOUNT();
						_myCommand.CommandText = strSQL;
						_myCommand.ExecuteNonQuery();

						strSQL =  up.USER_GET_ONLY();
						_myCommand.CommandText = strSQL;
						_myCommand.ExecuteNonQuery();

						strSQL =  up.USERS_GET_ALL();
						_myCommand.CommandText = strSQL;
						_myCommand.ExecuteNonQuery();
                        
					
						strSQL = "UPDATE SETTINGS_TABLE SET PRESENTVERSION='4.4.1.0' WHERE SETTINGS_ID=1";
						_myCommand.CommandText=strSQL;
						_myCommand.ExecuteNonQuery();
						
						strSQL = "UPDATE RDB$TRIGGERS SET RDB$TRIGGER_SOURCE = NULL WHERE (RDB$SYSTEM_FLAG IS NULL OR RDB$SYSTEM_FLAG=0) AND RDB$TRIGGER_SOURCE IS NOT NULL;";
						_myCommand.CommandText=strSQL;
						_myCommand.ExecuteNonQuery();

						strSQL = "UPDATE RDB$PROCEDURES SET RDB$PROCEDURE_SOURCE = NULL WHERE (RDB$SYSTEM_FLAG IS NULL OR RDB$SYSTEM_FLAG=0) AND RDB$PROCEDURE_SOURCE IS NOT NULL;";
						_myCommand.CommandText=strSQL;
						_myCommand.ExecuteNonQuery();

					
						strSQL = "UPDATE RDB$RELATIONS SET RDB$VIEW_SOURCE = NULL WHERE (RDB$SYSTEM_FLAG IS NULL OR RDB$SYSTEM_FLAG=0) AND RDB$VIEW_BLR IS NOT NULL AND RDB$VIEW_SOURCE IS NOT NULL;";
						_myCommand.CommandText=strSQL;
						_myCommand.ExecuteNonQuery();
						
						_myTransaction.Commit();
						_myTransaction = null;


						// Both flag updates have no WHERE clause: every SETTINGS_TABLE row gets
						// SHOW_WELCOME_SCREEN 1 and every GROUP_SETTINGS_TABLE row gets
						// OFFLINE_URL_TRACKING 1.
						strSQL = "UPDATE SETTINGS_TABLE SET SHOW_WELCOME_SCREEN =1;";
						_myCommand.CommandText=strSQL;
						_myCommand.ExecuteNonQuery();

                        strSQL = "UPDATE GROUP_SETTINGS_TABLE SET OFFLINE_URL_TRACKING =1;";
						_myCommand.CommandText=strSQL;
						_myCommand.ExecuteNonQuery();
						
						strSQL = "DELETE FROM COMPUTER_PATCH_TABLE;";
						_myCommand.CommandText=strSQL;
						_myCommand.ExecuteNonQuery();
						
						
				}
			}
			catch(Exception err)
			{
				if (_myTransaction != null)
					_myTransaction.Rollback();
				clsLogToFile.WriteFile(Marshal.GetHRForException(err) + ": " + err.Message + "\r\n" + err.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
			}
			finally
			{
				myConn.Close();
				myConn=null;
				_myCommand=null;
				_myTransaction=null;
				myDb=null;
				up=null;
			}
		}
#endregion		



	    #region 4.4.2.0


		public void UpgradeTo_4_4_2_0()
		{
		
			string strSQL="";
			FbTransaction _myTransaction=null;
			FbConnection myConn=null;
			FbCommand _myCommand=null;
            cwDB myDb;
			int iResult = 0;
            try
            {
				myDb = new cwDB();
				myConn = new FbConnection(myDb.Get_ConnectionString());
				myConn.Open();
                iResult = CompareVersions(GetCurrentVerion(), "4.4.2.0", 4);
                if (iResult < 0)
                {
					
						_myTransaction = myConn.BeginTransaction();
						_myCommand = new FbCommand();
						_myCommand.Connection=myConn;
						_myCommand.Transaction=_myTransaction;
						
					
						
						// Only the version stamp and source clearing are covered by the rollback;
						// the statements after the commit run without it.
						strSQL = "UPDATE SETTINGS_TABLE SET PRESENTVERSION='4.4.2.0' WHERE SETTINGS_ID=1";
						_myCommand.CommandText=strSQL;
						_myCommand.ExecuteNonQuery();
						
						strSQL = "UPDATE RDB$TRIGGERS SET RDB$TRIGGER_SOURCE = NULL WHERE (RDB$SYSTEM_FLAG IS NULL OR RDB$SYSTEM_FLAG=0) AND RDB$TRIGGER_SOURCE IS NOT NULL;";
						_myCommand.CommandText=strSQL;
						_myCommand.ExecuteNonQuery();

						strSQL = "UPDATE RDB$PROCEDURES SET RDB$PROCEDURE_SOURCE = NULL WHERE (RDB$SYSTEM_FLAG IS NULL OR RDB$SYSTEM_FLAG=0) AND RDB$PROCEDURE_SOURCE IS NOT NULL;";
						_myCommand.CommandText=strSQL;
						_myCommand.ExecuteNonQuery();

					
						strSQL = "UPDATE RDB$RELATIONS SET RDB$VIEW_SOURCE = NULL WHERE (RDB$SYSTEM_FLAG IS NULL OR RDB$SYSTEM_FLAG=0) AND RDB$VIEW_BLR IS NOT NULL AND RDB$VIEW_SOURCE IS NOT NULL;";
						_myCommand.CommandText=strSQL;
						_myCommand.ExecuteNonQuery();
						
						_myTransaction.Commit();
						_myTransaction = null;

                        strSQL = "UPDATE SETTINGS_TABLE SET SHOW_WELCOME_SCREEN =1;";
						_myCommand.CommandText=strSQL;
						_myCommand.ExecuteNonQuery();

                        strSQL = "UPDATE GROUP_SETTINGS_TABLE SET OFFLINE_URL_TRACKING =1;";
						_myCommand.CommandText=strSQL;
						_myCommand.ExecuteNonQuery();
						
						strSQL = "DELETE FROM COMPUTER_PATCH_TABLE;";
						_myCommand.CommandText=strSQL;
						_myCommand.ExecuteNonQuery();
						
						
				}
			}
			catch(Exception err)
			{
				if (_myTransaction != null)
					_myTransaction.Rollback();
				clsLogToFile.WriteFile(Marshal.GetHRForException(err) + ": " + err.Message + "\r\n" + err.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
			}
			finally
			{
				myConn.Close();
				myConn=null;
				_myCommand=null;
				_myTransaction=null;
				myDb=null;
				
			}
		}
		#endregion		

	    #region 4.4.3.0


		public void UpgradeTo_4_4_3_0()
		{
		
			string strSQL="";
			FbTransaction _myTransaction=null;
			FbConnection myConn=null;
			FbCommand _myCommand=null;
            cwDB myDb;
            int iResult = 0;
            // Unlike the other upgrades, the script object is built before the try. An exception
            // from its constructor therefore leaves the method without reaching the catch or the
            // finally block.
            CalnoRa.Upgrade.clsUpgrade_4_4_3_0 up = new CalnoRa.Upgrade.clsUpgrade_4_4_3_0();
            try
            {
				myDb = new cwDB();
				myConn = new FbConnection(myDb.Get_ConnectionString());
				myConn.Open();
                iResult = CompareVersions(GetCurrentVerion(), "4.4.3.0", 4);
                if (iResult < 0)
                {
					
						_myTransaction = myConn.BeginTransaction();
						_myCommand = new FbCommand();
						_myCommand.Connection=myConn;
						_myCommand.Transaction=_myTransaction;
						
						
                        // Both scripts run before the version stamp, so a failure in either one
                        // rolls back with it and leaves the stored version below 4.4.3.0.
                        strSQL = up.GROUP_GET_COMPUTERINFO();
						_myCommand.CommandText = strSQL;
						_myCommand.ExecuteNonQuery();

                        strSQL = up.OPERATOR_PUT();
						_myCommand.CommandText = strSQL;
						_myCommand.ExecuteNonQuery();
                        
					
                        strSQL = "UPDATE SETTINGS_TABLE SET PRESENTVERSION='4.4.3.0' WHERE SETTINGS_ID=1";
						_myCommand.CommandText=strSQL;
						_myCommand.ExecuteNonQuery();
						
						strSQL = "UPDATE RDB$TRIGGERS SET RDB$TRIGGER_SOURCE = NULL WHERE (RDB$SYSTEM_FLAG IS NULL OR RDB$SYSTEM_FLAG=0) AND RDB$TRIGGER_SOURCE IS NOT NULL;";
						_myCommand.CommandText=strSQL;
						_myCommand.ExecuteNonQuery();

						strSQL = "UPDATE RDB$PROCEDURES SET RDB$PROCEDURE_SOURCE = NULL WHERE (RDB$SYSTEM_FLAG IS NULL OR RDB$SYSTEM_FLAG=0) AND RDB$PROCEDURE_SOURCE IS NOT NULL;";
						_myCommand.CommandText=strSQL;
						_myCommand.ExecuteNonQuery();

					
						strSQL = "UPDATE RDB$RELATIONS SET RDB$VIEW_SOURCE = NULL WHERE (RDB$SYSTEM_FLAG IS NULL OR RDB$SYSTEM_FLAG=0) AND RDB$VIEW_BLR IS NOT NULL AND RDB$VIEW_SOURCE IS NOT NULL;";
						_myCommand.CommandText=strSQL;
						_myCommand.ExecuteNonQuery();
						
						_myTransaction.Commit();
						_myTransaction = null;


						strSQL = "UPDATE SETTINGS_TABLE SET SHOW_WELCOME_SCREEN =1;";
						_myCommand.CommandText=strSQL;
						_myCommand.ExecuteNonQuery();

                        strSQL = "UPDATE GROUP_SETTINGS_TABLE SET OFFLINE_URL_TRACKING =1;";
						_myCommand.CommandText=strSQL;
						_myCommand.ExecuteNonQuery();
						
						strSQL = "DELETE FROM COMPUTER_PATCH_TABLE;";
						_myCommand.CommandText=strSQL;
						_myCommand.ExecuteNonQuery();
						
						
				}
			}
			catch(Exception err)
			{
				// The rollback applies only if the commit has not happened. A failure in the
				// post-commit statements is only logged.
				if (_myTransaction != null)
					_myTransaction.Rollback();
				clsLogToFile.WriteFile(Marshal.GetHRForException(err) + ": " + err.Message + "\r\n" + err.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
			}
			finally
			{
				myConn.Close();
				myConn=null;
				_myCommand=null;
				_myTransaction=null;
				myDb=null;
				
			}
		}
		#endregion

	}//Class struct bracket!
}//namespace bracket
