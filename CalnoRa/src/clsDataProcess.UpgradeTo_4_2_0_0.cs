using System;
using System.Runtime.InteropServices;

namespace CalnoRa
{
	public partial class clsDataProcess
	{
		/// <summary>
		/// Takes no arguments and returns nothing, so success or failure shows only in the stored
		/// PRESENTVERSION value and the error log. Calling it again after a successful run does
		/// nothing, because the version written inside the transaction no longer passes the gate
		/// below.
		/// </summary>
		public void UpgradeTo_4_2_0_0()
		{
			string sqlString = "";
			string strversion = "";
			// These are declared before the try so the catch and finally blocks can reach them.
			// Default for these reference types is null, and the catch relies on that to tell
			// whether a transaction was ever started.
			FirebirdSql.Data.FirebirdClient.FbTransaction cwTransaction = default(FirebirdSql.Data.FirebirdClient.FbTransaction);
			FirebirdSql.Data.FirebirdClient.FbConnection cwConnection = default(FirebirdSql.Data.FirebirdClient.FbConnection);
			FirebirdSql.Data.FirebirdClient.FbCommand cwCommand = default(FirebirdSql.Data.FirebirdClient.FbCommand);
			cwDB objcwDB = default(cwDB);
			clsUpgrade_4_2_0_0 objclsUpgrade_4_2_0_0 = default(clsUpgrade_4_2_0_0);
			
			try {
				objcwDB = new cwDB();
				objclsUpgrade_4_2_0_0 = new clsUpgrade_4_2_0_0();
				// The version string is read before the connection opens, and the gate below
				// compares it with ordinal string equality, so only an exact match takes the
				// upgrade path.
				strversion = GetCurrentVerion();
				// A new cwDB instance is used only to supply the connection string.
				cwConnection = new FirebirdSql.Data.FirebirdClient.FbConnection(objcwDB.Get_ConnectionString());
				
				// The connection is opened for every version, even when the gate is not taken, and
				// the finally block closes it on every path.
				cwConnection.Open();
				if (strversion == "4.1.0.7") {
					// This transaction is assigned to the command once and reused by every
					// statement up to the commit.
					cwTransaction = cwConnection.BeginTransaction();
					// One command object is reused for every statement. Only CommandText changes
					// between executions, each ExecuteNonQuery runs on the same connection and
					// transaction, and no result is read back from any statement.
					cwCommand = new FirebirdSql.Data.FirebirdClient.FbCommand();
					cwCommand.Connection = cwConnection;
					cwCommand.Transaction = cwTransaction;
					// Statements run strictly in the order written, so a later statement sees
					// every object created or replaced earlier in this transaction. The first
					// statement that throws stops the sequence and sends control to the catch.
					sqlString = objclsUpgrade_4_2_0_0.GROUP_TOPN_DOMAIN_VIEW_BR();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					// Each view here is dropped by name, and its replacement runs right after
					// under the same name. A DROP VIEW naming a view that does not exist raises an
					// error, which ends the sequence and rolls back everything run so far.
					sqlString = "DROP VIEW GROUP_PC_VIEW;";
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();
					sqlString = objclsUpgrade_4_2_0_0.GROUP_PC_VIEW();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					sqlString = "DROP VIEW GROUP_PC_VIEW_BR;";
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();
					sqlString = objclsUpgrade_4_2_0_0.GROUP_PC_VIEW_BR();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					sqlString = "DROP VIEW GROUP_TOPN_VIEW_AP;";
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();
					sqlString = objclsUpgrade_4_2_0_0.GROUP_TOPN_VIEW_AP();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					sqlString = "DROP VIEW GROUP_TOPN_VIEW_AP;";
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();
					sqlString = objclsUpgrade_4_2_0_0.GROUP_TOPN_VIEW_AP();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					sqlString = "DROP VIEW GROUP_TOPN_VIEW_BR;";
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();
					sqlString = objclsUpgrade_4_2_0_0.GROUP_TOPN_VIEW_BR();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					sqlString = "DROP VIEW GROUP_USER_VIEW;";
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();
					sqlString = objclsUpgrade_4_2_0_0.GROUP_USER_VIEW();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					sqlString = "DROP VIEW GROUP_USER_VIEW_BR;";
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();
					sqlString = objclsUpgrade_4_2_0_0.GROUP_USER_VIEW_BR();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					// From here on, statements come from upgrade methods with no DROP before them.
					// Whatever each returns must be valid against the schema as it stands at that
					// point in the sequence.
					sqlString = objclsUpgrade_4_2_0_0.TOPTEN_DOMAINSBYHIT_GET_BR();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();
					sqlString = objclsUpgrade_4_2_0_0.TOPTEN_DOMAINSBYTIME_GET_BR();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					// Each of these upgrade methods is called once and its string executed as is.
					// Nothing is parameterised and nothing is read back.
					sqlString = objclsUpgrade_4_2_0_0.FILE_EXT_PUT_BC();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					sqlString = objclsUpgrade_4_2_0_0.POWER_PUT_EXE_PM();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					sqlString = objclsUpgrade_4_2_0_0.DEVICES_ACCESSED_ALL_PCMODE_AP();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();
					sqlString = objclsUpgrade_4_2_0_0.DEVICES_ACCESSED_ALL_USER_AP();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					sqlString = objclsUpgrade_4_2_0_0.DEVICES_ALLOWED_PCMODE_AP();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();
					sqlString = objclsUpgrade_4_2_0_0.DEVICES_ALLOWED_USERMODE_AP();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					sqlString = objclsUpgrade_4_2_0_0.DEVICES_BLOCKED_PCMODE_AP();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();
					sqlString = objclsUpgrade_4_2_0_0.DEVICES_BLOCKED_USERMODE_AP();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					sqlString = objclsUpgrade_4_2_0_0.DEVICES_ALLOW_BLOCK_PCMODE_AP();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();
					sqlString = objclsUpgrade_4_2_0_0.DEVICES_ALLOW_BLOCK_USERMODE_AP();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					sqlString = objclsUpgrade_4_2_0_0.GROUP_GET_CONNECTED_COMPUTER();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					sqlString = objclsUpgrade_4_2_0_0.SITES_VISITED_GET_PCMODE_BR();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();
					sqlString = objclsUpgrade_4_2_0_0.SITES_VISITED_GET_USERMODE_BR();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					sqlString = objclsUpgrade_4_2_0_0.DOMAIN_VISITED_GET_PCMODE_BR();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();
					sqlString = objclsUpgrade_4_2_0_0.DOMAIN_VISTED_GET_USERMODE_BR();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					sqlString = objclsUpgrade_4_2_0_0.DOMAIN_BYHITS_GET_PCMODE_BR();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					sqlString = objclsUpgrade_4_2_0_0.DOMAIN_BYBROWSING_GET_PCMODE_BR();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					sqlString = objclsUpgrade_4_2_0_0.DOMAIN_SUMMARY_GET_PC_BR();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					sqlString = objclsUpgrade_4_2_0_0.BANDWIDTH_GET_PC_BR();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();
					sqlString = objclsUpgrade_4_2_0_0.BANDWIDTH_GET_USER_BR();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					sqlString = objclsUpgrade_4_2_0_0.BANDWIDTH_SUM_GET_PC_BR();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();
					sqlString = objclsUpgrade_4_2_0_0.BANDWIDTH_SUM_GET_USER_BR();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					// These five column changes assign CommandText directly instead of through
					// sqlString, with the same effect. They run before the quota statements
					// further down and before the final update that fills the columns.
					cwCommand.CommandText = objclsUpgrade_4_2_0_0.ALTER_INTERNET_TABLE_QUOTA();
					cwCommand.ExecuteNonQuery();
					cwCommand.CommandText = objclsUpgrade_4_2_0_0.ALTER_INTERNET_TABLE_QUOTA_MESSAGE();
					cwCommand.ExecuteNonQuery();
					cwCommand.CommandText = objclsUpgrade_4_2_0_0.ALTER_INTERNET_TABLE_QUOTA_SESSION();
					cwCommand.ExecuteNonQuery();
					cwCommand.CommandText = objclsUpgrade_4_2_0_0.ALTER_INTERNET_TABLE_QUOTA_ON();
					cwCommand.ExecuteNonQuery();
					cwCommand.CommandText = objclsUpgrade_4_2_0_0.ALTER_INTERNET_TABLE_TEMP_QUOTA();
					cwCommand.ExecuteNonQuery();

					// Each _DESC statement runs after the ALTER that it follows by name. The same
					// ALTER-then-_DESC order repeats below for USER_NOTIFICATION and NOTIFY_TIME.
					sqlString = objclsUpgrade_4_2_0_0.INTERNET_TABLE_TEMP_QUOTA_DESC();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					sqlString = objclsUpgrade_4_2_0_0.ALTER_INTERNET_TABLE_USER_NOTIFICATION();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					sqlString = objclsUpgrade_4_2_0_0.INTERNET_TABLE_USER_NOTIFICATION_DESC();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					sqlString = objclsUpgrade_4_2_0_0.ALTER_INTERNET_TABLE_TEMP_QUOTA_DATE();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					sqlString = objclsUpgrade_4_2_0_0.ALTER_INTERNET_TABLE_NOTIFY_TIME();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					sqlString = objclsUpgrade_4_2_0_0.INTERNET_TABLE_NOTIFY_TIME_DESC();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					// The quota statements run only after the last INTERNET_TABLE change above, so
					// any INTERNET_TABLE column added earlier in the sequence already exists when
					// they execute.
					sqlString = objclsUpgrade_4_2_0_0.QUOTA_GET_ALL_BC();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					sqlString = objclsUpgrade_4_2_0_0.QUOTA_SET_ALL_BC();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					sqlString = objclsUpgrade_4_2_0_0.QUOTA_SET_ENABLE_BC();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					sqlString = objclsUpgrade_4_2_0_0.QUOTA_GET_ENABLE_BC();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					sqlString = objclsUpgrade_4_2_0_0.OPERATOR_SET_BC_DEFAULT();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					sqlString = objclsUpgrade_4_2_0_0.INTERNET_ACTIVE_GET_SCH_BC();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					sqlString = objclsUpgrade_4_2_0_0.OPERATOR_PUT();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					sqlString = objclsUpgrade_4_2_0_0.TIMER_SET_BC();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					sqlString = objclsUpgrade_4_2_0_0.GROUP_SET_SCH_BC();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					// Like every statement here, this runs on the shared transaction. It commits
					// or rolls back together with the version stamp further down.
					sqlString = objclsUpgrade_4_2_0_0.SET_INTERNET_ONOFF();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					// SETTINGS_TABLE is altered before the SETTINGS_SET and SETTINGS_GET
					// statements that follow. It is also altered before the post-commit update
					// that writes ENABLE_URL_TRACKING and ENABLE_BW_TRACKING, which needs those
					// columns to exist.
					cwCommand.CommandText = objclsUpgrade_4_2_0_0.ALTER_SETTINGS_TABLE_ENABLE_URL_TRACKING();
					cwCommand.ExecuteNonQuery();
					cwCommand.CommandText = objclsUpgrade_4_2_0_0.ALTER_SETTINGS_TABLE_ENABLE_BW_TRACKING();
					cwCommand.ExecuteNonQuery();

					sqlString = objclsUpgrade_4_2_0_0.SETTINGS_SET_ENABLE_URL_TRACK();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					sqlString = objclsUpgrade_4_2_0_0.SETTINGS_SET_ENABLE_BW_TRACK();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					sqlString = objclsUpgrade_4_2_0_0.SETTINGS_GET_REPORT_OPTIONS();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					// ENABLE_USB_REPORT is added here, and the last statement of the method sets
					// it to 0 once the schema is committed.
					sqlString = objclsUpgrade_4_2_0_0.ALTER_GROUP_SETTINGS_TABLE_ENABLE_USB_REPORT();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					sqlString = objclsUpgrade_4_2_0_0.GROUP_SET_AP_REPORT_OPTIONS_AP();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					sqlString = objclsUpgrade_4_2_0_0.GROUP_GET_AP_REPORT_OPTIONS_AP();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					// The USB file table is built in dependency order: the table, its
					// descriptions, primary key, foreign key, the _GEN statements, the trigger,
					// and then the statements named for it. Moving any of them above
					// CREATE_TABLE_USB_FILE_TABLE would run them before the table exists.
					sqlString = objclsUpgrade_4_2_0_0.CREATE_TABLE_USB_FILE_TABLE();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					sqlString = objclsUpgrade_4_2_0_0.USB_FILE_TABLE_FILE_OPERATION_DESC();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					sqlString = objclsUpgrade_4_2_0_0.USB_FILE_TABLE_FILE_TYPE_DESC();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					sqlString = objclsUpgrade_4_2_0_0.USB_FILE_TABLE_ADD_PRIMARY_KEY();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					sqlString = objclsUpgrade_4_2_0_0.USB_FILE_TABLE_ADD_FK_USB_FILE_TABLE();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					sqlString = objclsUpgrade_4_2_0_0.USB_FILE_TABLE_USB_FILE_ID_GEN();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					sqlString = objclsUpgrade_4_2_0_0.USB_FILE_TABLE_USB_FILE_ID_GEN_SET();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					sqlString = objclsUpgrade_4_2_0_0.BI_TRIGGER_USB_FILE_TABLE_ID();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					// These USB statements come after the table, keys and trigger, so each of them
					// runs against the finished table.
					sqlString = objclsUpgrade_4_2_0_0.USB_FILE_PUT_AP();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					sqlString = objclsUpgrade_4_2_0_0.USB_FILE_OPERATIONS_PCMODE_AP();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();
					sqlString = objclsUpgrade_4_2_0_0.USB_FILE_OPERATIONS_USERMODE_AP();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					// Triggers are dropped and recreated the same way as the views above. DROP
					// TRIGGER also raises an error on a name that does not exist, and that ends
					// and rolls back the upgrade.
					sqlString = "DROP TRIGGER INTERNET_PUT_COMPUTERTABLE";
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();
					sqlString = objclsUpgrade_4_2_0_0.INTERNET_PUT_COMPUTERTABLE();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					sqlString = "DROP TRIGGER INTERNET_PUT_GROUPTABLE";
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();
					sqlString = objclsUpgrade_4_2_0_0.INTERNET_PUT_GROUPTABLE();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					sqlString = "DROP TRIGGER INTERNET_PUT_USERTABLE";
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();
					sqlString = objclsUpgrade_4_2_0_0.INTERNET_PUT_USERTABLE();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					sqlString = "DROP TRIGGER CLEAR_SOLUTION_SETTINGS";
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();
					sqlString = objclsUpgrade_4_2_0_0.CLEAR_SOLUTION_SETTINGS();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					// The user, upload, unmanaged, group and computer statements below have no
					// DROP before them. They share nothing but the command and the transaction.
					sqlString = objclsUpgrade_4_2_0_0.USERS_GET_ALL();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					sqlString = objclsUpgrade_4_2_0_0.USER_PUT_DETAILS();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					sqlString = objclsUpgrade_4_2_0_0.USERS_GET_IMPORTED_BC();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					sqlString = objclsUpgrade_4_2_0_0.USER_SET_DETAILS();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					sqlString = objclsUpgrade_4_2_0_0.USER_GET_ONLY();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					sqlString = objclsUpgrade_4_2_0_0.USER_GET_NAME();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					sqlString = objclsUpgrade_4_2_0_0.USER_GET_DETAILS();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					sqlString = objclsUpgrade_4_2_0_0.USER_FEATURES_GET_ID();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					sqlString = objclsUpgrade_4_2_0_0.USER_FEATURES_GET_IMPORTED();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					sqlString = objclsUpgrade_4_2_0_0.USER_FEATURES_GET_ALL();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					sqlString = objclsUpgrade_4_2_0_0.USER_CHECK();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					sqlString = objclsUpgrade_4_2_0_0.UPLOAD_GET_SEL_COMPUTERS_BR();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					sqlString = objclsUpgrade_4_2_0_0.UPLOAD_GET_COMPUTERS_USER_BR();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					// The unmanaged-computer statements run as a block. Each one is independent of
					// the others apart from running in the same transaction.
					sqlString = objclsUpgrade_4_2_0_0.UNMANAGED_SET_DETAILS();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					sqlString = objclsUpgrade_4_2_0_0.UNMANAGED_PUT();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					sqlString = objclsUpgrade_4_2_0_0.UNMANAGED_GET_DETAILS();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					sqlString = objclsUpgrade_4_2_0_0.UNMANAGED_GET_ALL();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					sqlString = objclsUpgrade_4_2_0_0.UNMANAGED_COMPUTER_REMOVE();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					sqlString = objclsUpgrade_4_2_0_0.UNMANAGED_COMPUTER_EXIST();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					sqlString = objclsUpgrade_4_2_0_0.GET_BROWSING_HOUR_USER();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					sqlString = objclsUpgrade_4_2_0_0.GET_BROWSING_USER();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					sqlString = objclsUpgrade_4_2_0_0.GROUP_GET_ALL();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					sqlString = objclsUpgrade_4_2_0_0.GROUP_GET_ALL_OPERATOR();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					sqlString = objclsUpgrade_4_2_0_0.GROUP_GET_COMPUTERDETAILS();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					sqlString = objclsUpgrade_4_2_0_0.GROUP_GET_COMPUTERNAMES();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					sqlString = objclsUpgrade_4_2_0_0.GROUP_GET_COMPUTERNAMES_OF_USER();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					sqlString = objclsUpgrade_4_2_0_0.GROUP_GET_COMPUTERNAMES_ONLY();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					sqlString = objclsUpgrade_4_2_0_0.GROUP_GET_COMPUTERS_ALL();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					sqlString = objclsUpgrade_4_2_0_0.GROUP_GET_COMPUTER_NAMES_BR();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					sqlString = objclsUpgrade_4_2_0_0.GROUP_GET_EXISTS();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					sqlString = objclsUpgrade_4_2_0_0.GROUP_GET_GROUPID();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					sqlString = objclsUpgrade_4_2_0_0.GROUP_GET_ID_MOVE();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					sqlString = objclsUpgrade_4_2_0_0.GROUP_GET_NEWNAME();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					sqlString = objclsUpgrade_4_2_0_0.GROUP_GET_ROOT();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					sqlString = objclsUpgrade_4_2_0_0.GROUP_GET_USERNAMES();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					sqlString = objclsUpgrade_4_2_0_0.GROUP_GET_USERNAMES_CW();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					sqlString = objclsUpgrade_4_2_0_0.GROUP_PUT_NEW();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					sqlString = objclsUpgrade_4_2_0_0.GROUP_SET_NAME();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					sqlString = objclsUpgrade_4_2_0_0.HOURLY_BROWSING_GET_SUM_BR();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					sqlString = objclsUpgrade_4_2_0_0.HOURLY_BROWSING_GET_USERDATA_BR();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					sqlString = objclsUpgrade_4_2_0_0.PCUSER_GET_COMPUTERNAMES_BR();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					sqlString = objclsUpgrade_4_2_0_0.PCUSER_GET_COMPUTERNAME_BR();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					sqlString = objclsUpgrade_4_2_0_0.SP_GET_ALL_BLACKLIST();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					sqlString = objclsUpgrade_4_2_0_0.SP_GET_ALL_WHITELIST();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					sqlString = objclsUpgrade_4_2_0_0.TOPTEN_ACTIVE_COMPUTERS_AP();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					sqlString = objclsUpgrade_4_2_0_0.TOPTEN_COMPUTER_GET_BR();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					sqlString = objclsUpgrade_4_2_0_0.BROWSING_TIME_GET_PC_BR();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					sqlString = objclsUpgrade_4_2_0_0.BROWSING_TIME_GET_USER_BR();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					sqlString = objclsUpgrade_4_2_0_0.BROWSING_WEEKLY_GET_USER_BR();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					// Computer statements run after the group statements. They still commit only
					// together with everything else at the commit below.
					sqlString = objclsUpgrade_4_2_0_0.COMPUTERS_GET_GROUP();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					sqlString = objclsUpgrade_4_2_0_0.COMPUTER_FEATURES_GET_ALL();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					sqlString = objclsUpgrade_4_2_0_0.COMPUTER_GET_ALL_BR();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					sqlString = objclsUpgrade_4_2_0_0.COMPUTER_GET_COMPID();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					sqlString = objclsUpgrade_4_2_0_0.COMPUTER_GET_CONNECTED_ALL();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					sqlString = objclsUpgrade_4_2_0_0.COMPUTER_GET_CONNECTED_NAME();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					sqlString = objclsUpgrade_4_2_0_0.COMPUTER_GET_CONNECTED_USERS();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					sqlString = objclsUpgrade_4_2_0_0.COMPUTER_GET_DETAILS();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					sqlString = objclsUpgrade_4_2_0_0.COMPUTER_GET_DETAILS_MOVE();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					sqlString = objclsUpgrade_4_2_0_0.COMPUTER_GET_EXISTS();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					sqlString = objclsUpgrade_4_2_0_0.COMPUTER_GET_NAME();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					sqlString = objclsUpgrade_4_2_0_0.COMPUTER_GET_NAMES();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					sqlString = objclsUpgrade_4_2_0_0.COMPUTER_PUT_NEW();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					sqlString = objclsUpgrade_4_2_0_0.COMPUTER_SET();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					sqlString = objclsUpgrade_4_2_0_0.COMPUTER_SET_CONNECT();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					sqlString = objclsUpgrade_4_2_0_0.COMPUTER_SET_DISCONNECT();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					sqlString = objclsUpgrade_4_2_0_0.DOMAIN_BYBROWSING_GET_UMODE_BR();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					sqlString = objclsUpgrade_4_2_0_0.DOMAIN_SUMMARY_GET_USER_BR();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					sqlString = objclsUpgrade_4_2_0_0.DOMAIN_BYHITS_GET_USERMODE_BR();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					// These temp-quota statements come after the TEMP_QUOTA and TEMP_QUOTA_DATE
					// column changes earlier in the sequence.
					sqlString = objclsUpgrade_4_2_0_0.QUOTA_GET_TEMP_QUOTA_BC();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					sqlString = objclsUpgrade_4_2_0_0.QUOTA_REMOVE_TEMP_QUOTA_BC();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					sqlString = objclsUpgrade_4_2_0_0.USB_FILE_TABLE_REMOVE_APR_ID();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					sqlString = objclsUpgrade_4_2_0_0.QUOTA_SET_ADVANCED_BC();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					sqlString = objclsUpgrade_4_2_0_0.BW_LOG_TABLE_PUT_BR();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					sqlString = objclsUpgrade_4_2_0_0.COPY_SET_SETTING_BC();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					sqlString = objclsUpgrade_4_2_0_0.INTERNETSETTINGS_SET_CLEAR_BC();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					sqlString = objclsUpgrade_4_2_0_0.CLIENT_GET_COUNT();
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					sqlString = "UPDATE SETTINGS_TABLE SET PRESENTVERSION='4.2.0.0' WHERE SETTINGS_ID=1";
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					// These three statements set the stored SQL source text to NULL in the
					// Firebird system tables for triggers, procedures and views whose
					// RDB$SYSTEM_FLAG is NULL or 0, meaning user-defined objects. The compiled BLR
					// columns are left alone, so the objects keep working while their readable
					// source is removed. Running them last includes every object created above.
					sqlString = "UPDATE RDB$TRIGGERS SET RDB$TRIGGER_SOURCE = NULL WHERE (RDB$SYSTEM_FLAG IS NULL OR RDB$SYSTEM_FLAG=0) AND RDB$TRIGGER_SOURCE IS NOT NULL;";
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();
					//'Update procedure source
					sqlString = "UPDATE RDB$PROCEDURES SET RDB$PROCEDURE_SOURCE = NULL WHERE (RDB$SYSTEM_FLAG IS NULL OR RDB$SYSTEM_FLAG=0) AND RDB$PROCEDURE_SOURCE IS NOT NULL;";
					// This applies the same user-object filter as the trigger statement, but to
					// the procedure source column.
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();
					//'Update view source
					sqlString = "UPDATE RDB$RELATIONS SET RDB$VIEW_SOURCE = NULL WHERE (RDB$SYSTEM_FLAG IS NULL OR RDB$SYSTEM_FLAG=0) AND RDB$VIEW_BLR IS NOT NULL AND RDB$VIEW_SOURCE IS NOT NULL;";
					// The extra RDB$VIEW_BLR IS NOT NULL test limits the update to views, because
					// RDB$RELATIONS also lists tables.
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					// The commit makes every statement above permanent at once. Nothing that fails
					// after this point can undo them.
					cwTransaction.Commit();
					// Both references are cleared so that the catch sees a null transaction and
					// does not call Rollback on a committed one. The command then runs the
					// remaining statements without the explicit transaction.
					cwTransaction = null;
					cwCommand.Transaction = null;

					sqlString = "UPDATE INTERNET_TABLE SET QUOTA=0,QUOTA_MESSAGE='Your Internet quota limit has been reached.',QUOTA_SESSION=60,QUOTA_ON=0,TEMP_QUOTA=0,USER_NOTIFICATION=1,NOTIFY_TIME=600;";
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					// This turns both tracking flags to 1 in every SETTINGS_TABLE row.
					sqlString = "UPDATE SETTINGS_TABLE SET ENABLE_URL_TRACKING=1,ENABLE_BW_TRACKING=1;";
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();

					// USB reporting starts switched off, with ENABLE_USB_REPORT set to 0 in every
					// GROUP_SETTINGS_TABLE row.
					sqlString = "UPDATE GROUP_SETTINGS_TABLE SET ENABLE_USB_REPORT=0;";
					cwCommand.CommandText = sqlString;
					cwCommand.ExecuteNonQuery();
				}
			} catch (Exception ex) {
				// A non-null transaction means the failure came before the commit, so Rollback
				// undoes every statement run so far, the version stamp included. After the commit
				// the reference is null, and nothing is rolled back.
				if (cwTransaction != null)
					cwTransaction.Rollback();
				// The HRESULT mapped from the exception, its message and its stack trace are
				// written as one error entry. The exception is swallowed, so the method returns
				// normally and the caller gets no failure signal.
				clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
			} finally {
				// This runs on every path, including the one where the version gate is not taken.
				// It closes the connection and drops all local references.
				cwConnection.Close();
				cwConnection = null;
				cwCommand = null;
				cwTransaction = null;
				objclsUpgrade_4_2_0_0 = null;
				objcwDB = null;
			}
		}
	}
}
