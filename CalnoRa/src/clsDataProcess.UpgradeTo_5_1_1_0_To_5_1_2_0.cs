/*
 * Applies two stepwise upgrades to a Firebird database, each bringing its tables, stored
 * procedures and settings to a fixed version number. Both methods follow the same path: open a
 * connection from cwDB's connection string, compare the version from GetCurrentVerion with the
 * target, and run the upgrade only when that comparison is negative. Schema statements run inside
 * a transaction that is committed partway, and the remaining statements then run on the same
 * command and connection. Any exception is logged through clsLogToFile and makes the method return
 * false, while a skipped or completed upgrade returns true. Each method opens and closes its own
 * connection, so the two share no state beyond the database itself.
 */
namespace CalnoRa
{
	using System;
	using System.IO;
	using FirebirdSql.Data.FirebirdClient;
	using System.Data;
	using System.Windows.Forms;
	using System.ServiceProcess;
	using System.Diagnostics;
	using Microsoft.Win32;
	using CalnoRa.Upgrade;
	public partial class clsDataProcess
	{
		public bool UpgradeTo_5_1_1_0()
		{
			string lsSQL = "";
			FbTransaction loTrans = null;
			FbConnection loConn = null;
			FbCommand loCommand = null;
			// Each loUpg method returns the SQL text for one step, which is assigned to
			// CommandText and executed as it is.
			clsUpgrade_5_1_1_0 loUpg = new clsUpgrade_5_1_1_0();
			cwDB loDB;
			int lnCompare = 0;
			// Starts true so that a skipped upgrade reports success.
			bool lbResult = true;
			try
			{
				loDB = new cwDB();
				// The connection is opened before the version check, so even when nothing needs
				// upgrading a connection is opened and then closed in finally.
				loConn = new FbConnection(loDB.Get_ConnectionString());
				loConn.Open();
				// Only a negative result runs the upgrade. Zero or positive leaves the database
				// untouched, and lbResult stays true.
				lnCompare = CompareVersions(GetCurrentVerion(), "5.1.1.0", 4);
				if (lnCompare < 0)
				{
					// This transaction covers only the version stamp and the new column, so if
					// either statement throws, both are rolled back together.
					loTrans = loConn.BeginTransaction();
					loCommand = new FbCommand();
					loCommand.Connection = loConn;
					loCommand.Transaction = loTrans;

					// The version is stamped before the schema change but inside the same
					// transaction, so a failed column creation also undoes the stamp.
					// SETTINGS_ID=1 limits the update to the row with that id.
					lsSQL = "UPDATE SETTINGS_TABLE SET PRESENTVERSION='" + "5.1.1.0" + "' WHERE SETTINGS_ID=1";
					loCommand.CommandText = lsSQL;
					loCommand.ExecuteNonQuery();

					loCommand.CommandText = loUpg.CREATE_ENHANCED_CATEGORY_LOOKUP_COLUMN();
					loCommand.ExecuteNonQuery();
					// Clearing loTrans after the commit keeps the catch block from calling
					// Rollback on a finished transaction. From here on, a failing statement leaves
					// the committed stamp and column in place, and the steps after it are not run.
					loTrans.Commit();
					loTrans = null;

					// Runs only after the column has been committed, so data is written to a
					// column that already exists in committed metadata.
					loCommand.CommandText = loUpg.SET_VALUE_FOR_CATEGORY_LOOKUP();
					loCommand.ExecuteNonQuery();

					// The get and put procedure statements run next, in that order. Each is a
					// separate ExecuteNonQuery, so a failure logs exactly that statement's text.
					loCommand.CommandText = loUpg.SP_ENHANCED_CATEGORY_LOOKUP_GET_BC();
					loCommand.ExecuteNonQuery();

					loCommand.CommandText = loUpg.SP_ENHANCED_CATEGORY_LOOKUP_PUT_BC();
					loCommand.ExecuteNonQuery();

					// There is no WHERE clause, so every row of SETTINGS_TABLE gets
					// SHOW_WELCOME_SCREEN=1, not just the SETTINGS_ID=1 row.
					lsSQL = "UPDATE SETTINGS_TABLE SET SHOW_WELCOME_SCREEN =1;";
					loCommand.CommandText = lsSQL;
					loCommand.ExecuteNonQuery();

					// Likewise sets OFFLINE_URL_TRACKING to 1 on every row of
					// GROUP_SETTINGS_TABLE.
					lsSQL = "UPDATE GROUP_SETTINGS_TABLE SET OFFLINE_URL_TRACKING =1;";
					loCommand.CommandText = lsSQL;
					loCommand.ExecuteNonQuery();

					// Clears every row of COMPUTER_PATCH_TABLE as the final step of this upgrade.
					lsSQL = "DELETE FROM COMPUTER_PATCH_TABLE;";
					loCommand.CommandText = lsSQL;
					loCommand.ExecuteNonQuery();

				}
			}
			catch (Exception err)
			{ 
				// loTrans is non-null only while the transaction is still open, so a rollback
				// happens only for failures before the commit.
				if (!(loTrans == null))
				{
					loTrans.Rollback();
				}

				// The StackTrace is built with file information. Frame 0 is where the exception
				// was thrown, and GetFileLineNumber gives 0 when no debug symbols are available.
				int ErrLine = new StackTrace(err, true).GetFrame(0).GetFileLineNumber();
				// The HRESULT from Marshal.GetHRForException is logged as a numeric code beside
				// the message and stack trace.
				clsLogToFile.WriteFile("Error on LineNumber: " + ErrLine.ToString() + "; " + System.Runtime.InteropServices.Marshal.GetHRForException(err) + ": " + err.Message+  "\r\n" + err.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
				// loCommand is still null when the failure came before the version branch, for
				// example while opening the connection or comparing versions, and an empty command
				// text is logged then.
				clsLogToFile.WriteFile("Error for command: " + (loCommand == null ? "" : loCommand.CommandText), clsLogToFile.LOGTYPE.LogNoHeader, true);
				lbResult = false;

		   }
		  finally
		  {
			  // Runs on the skip, success and failure paths, so the connection is closed whenever
			  // it was created.
			  if (loConn != null)
			  {
				  loConn.Close();
			  }
			  loConn = null;
			  loCommand = null;
			  loDB = null;
		  }
  

			return lbResult;
		}
		
		public bool UpgradeTo_5_1_2_0()
		{
			string lsSQL = "";
			FbTransaction loTrans = null;
			FbConnection loConn = null;
			FbCommand loCommand = null;
			clsUpgrade_5_1_2_0 loUpg = new clsUpgrade_5_1_2_0();
			cwDB loDB;
			int lnCompare = 0;
			bool lbResult = true;
			try
			{
				loDB = new cwDB();
				loConn = new FbConnection(loDB.Get_ConnectionString());
				loConn.Open();
				// Same gate as in UpgradeTo_5_1_1_0, here against 5.1.2.0.
				lnCompare = CompareVersions(GetCurrentVerion(), "5.1.2.0", 4);
				if (lnCompare < 0)
				{
					// The table alterations, report procedure statements, alert settings change
					// and alert domain-name drop below are all committed together at the single
					// Commit call.
					loTrans = loConn.BeginTransaction();
					loCommand = new FbCommand();
					loCommand.Connection = loConn;
					loCommand.Transaction = loTrans;

					// Order inside the transaction is table changes first, then the report
					// procedure statements, then the alert table change and the procedure drop.
					loCommand.CommandText = loUpg.ALTER_COMPUTER_PUT_NEW();
                    loCommand.ExecuteNonQuery();

                    loCommand.CommandText = loUpg.ALTER_INTERNET_TABLE();
                    loCommand.ExecuteNonQuery();

                    loCommand.CommandText = loUpg.ADD_COLUMN_KEYWORD_TO_URL_LOG_TABLE();
                    loCommand.ExecuteNonQuery();

                    loCommand.CommandText = loUpg.ADD_COLUMN_SETFLAG_TO_URL_LOG_TABLE();
                    loCommand.ExecuteNonQuery();

                    loCommand.CommandText = loUpg.ALTER_GROUP_SETTINGS_TABLE();
                    loCommand.ExecuteNonQuery();

                    loCommand.CommandText = loUpg.SP_CATEGORY_RPT_TABLE();
                    loCommand.ExecuteNonQuery();

                    // The two category report statements run back to back. Fill_Category_RPT_Table
                    // further down runs only after they are committed.
                    loCommand.CommandText = loUpg.SP_ALTER_CATEGORY_RPT_TABLE();
                    loCommand.ExecuteNonQuery();

                    loCommand.CommandText = loUpg.SP_URL_SET_GRADE();
                    loCommand.ExecuteNonQuery();

                    loCommand.CommandText = loUpg.SP_CREATE_TEMPEMPLOYEERPT();
                    loCommand.ExecuteNonQuery();

                    loCommand.CommandText = loUpg.SP_CREATE_CATEGORY_LIST_VIEW();
                    loCommand.ExecuteNonQuery();

                    loCommand.CommandText = loUpg.SP_CREATE_URL_CAT_LIST();
                    loCommand.ExecuteNonQuery();

                    loCommand.CommandText = loUpg.SP_CREATE_EMPLOYEE_PROD_PCMODE_BR();
                    loCommand.ExecuteNonQuery();

                    loCommand.CommandText = loUpg.SP_CREATE_EMPLOYEE_PROD_USERMODE_BR();
                    loCommand.ExecuteNonQuery();

                    loCommand.CommandText = loUpg.SP_TOPN_EMPLOYEEURL_PCMODE_BR();
                    loCommand.ExecuteNonQuery();

                    loCommand.CommandText = loUpg.SP_TOPN_EMPLOYEEURL_USERMODE_BR();
                    loCommand.ExecuteNonQuery();

                    loCommand.CommandText = loUpg.SP_TOPN_EMPLOYEE_PROD_PCMODE_BR();
                    loCommand.ExecuteNonQuery();

                    loCommand.CommandText = loUpg.SP_TOPN_EMPLOYEE_PROD_USERMODE_BR();
                    loCommand.ExecuteNonQuery();

                    loCommand.CommandText = loUpg.ALTER_TABLE_ALERT_SETTINGS();
                    loCommand.ExecuteNonQuery();

                    loCommand.CommandText = loUpg.DROP_SP_ALERT_GET_DOMAIN_NAME();
                    loCommand.ExecuteNonQuery();

					// After the commit, loTrans is cleared so the catch skips Rollback. If a later
					// statement fails, everything before it stays in place and the steps after it
					// are not run.
					loTrans.Commit();
					loTrans = null;

					// The internet table data updates come after the commit, so
					// ALTER_INTERNET_TABLE has already been committed when they run.
					loCommand.CommandText = loUpg.UPDATE_INTERNET_TABLE();
					loCommand.ExecuteNonQuery();

					loCommand.CommandText = loUpg.UPDATE_INTERNET_TABLE_NOTIFY_TIME();
					loCommand.ExecuteNonQuery();

					// Likewise runs after ALTER_GROUP_SETTINGS_TABLE has been committed.
					loCommand.CommandText = loUpg.UPDATE_GROUP_SETTINGS_TABLE();
					loCommand.ExecuteNonQuery();

					loCommand.CommandText = loUpg.SP_QUOTA_SET_ADVANCED_BC();
					loCommand.ExecuteNonQuery();

					loCommand.CommandText = loUpg.SP_QUOTA_GET_ALL_BC();
					loCommand.ExecuteNonQuery();

					loCommand.CommandText = loUpg.SP_PROCEDURE_KEYWORDS_BYHITS_GET_PCMODE();
					loCommand.ExecuteNonQuery();

					loCommand.CommandText = loUpg.SP_PROCEDURE_KEYWORDS_BYHITS_GET_USERMODE();
					loCommand.ExecuteNonQuery();

					loCommand.CommandText = loUpg.SP_PROCEDURE_KEYWORDS_GET_PCMODE();
					loCommand.ExecuteNonQuery();

					loCommand.CommandText = loUpg.SP_PROCEDURE_KEYWORDS_GET_USERMODE();
					loCommand.ExecuteNonQuery();

					loCommand.CommandText = loUpg.SP_PROCEDURE_SOCIAL_GET_PCMODE_BR();
					loCommand.ExecuteNonQuery();

					loCommand.CommandText = loUpg.SP_PROCEDURE_SOCIAL_GET_USERMODE_BR();
					loCommand.ExecuteNonQuery();

					loCommand.CommandText = loUpg.SP_GROUP_GET_CLIENT_SETTINGS_BC();
					loCommand.ExecuteNonQuery();

					loCommand.CommandText = loUpg.SP_GROUP_GET_OFFLINE_SETTINGS_BC();
					loCommand.ExecuteNonQuery();

					loCommand.CommandText = loUpg.SP_GROUP_SET_CLIENT_SETTINGS_BC();
                    loCommand.ExecuteNonQuery();

                    loCommand.CommandText = loUpg.SP_ALTER_PROCEDURE_URL_LOG_TABLE_PUT_DETAILS_BR();
                    loCommand.ExecuteNonQuery();       
				
					// Runs after ALTER_TABLE_ALERT_SETTINGS was committed and before the alert
					// procedure statements that follow.
					loCommand.CommandText = loUpg.UPDATE_ALERT_MAIN_TABLE();
					loCommand.ExecuteNonQuery();

					loCommand.CommandText = loUpg.SP_ALERT_GET_CATEGORY_NAMES();
					loCommand.ExecuteNonQuery();

					loCommand.CommandText = loUpg.SP_ALTER_ALERT_SET_SUBDETAILS();
					loCommand.ExecuteNonQuery();

					loCommand.CommandText = loUpg.SP_ALERT_TYPE_GET_NAMES();
					loCommand.ExecuteNonQuery();

					loCommand.CommandText = loUpg.SP_ALTER_ALERT_GET_URL_COUNT();
					loCommand.ExecuteNonQuery();

					loCommand.CommandText = loUpg.SP_ALTER_ALERT_SET_MAIN_DETAILS();
					loCommand.ExecuteNonQuery();

					loCommand.CommandText = loUpg.SP_CREATE_ALERT_GET_DETAILS_NAME();
					loCommand.ExecuteNonQuery();

					loCommand.CommandText = loUpg.SP_ALTER_ALERT_GET_DETAILS();
					loCommand.ExecuteNonQuery();

					loCommand.CommandText = loUpg.SP_ALERT_GET_PUT_EMAIL_STATUS();
					loCommand.ExecuteNonQuery();

					loCommand.CommandText = loUpg.SP_ALERT_PUT_EMAIL_STATUS();
					loCommand.ExecuteNonQuery();

					// These three steps work as a unit. This text runs first, then the procedure
					// named UPDATE_REPORT_PROFILE_NAMES is called by name, then
					// SP_DROP_REPORT_PROFILE_NAMES runs. The call needs that procedure to exist,
					// so moving the drop ahead of it would make the call fail.
					loCommand.CommandText = loUpg.SP_UPDATE_REPORT_PROFILE_NAMES();
					loCommand.ExecuteNonQuery();

					loCommand.CommandText = "UPDATE_REPORT_PROFILE_NAMES";
					// With StoredProcedure, CommandText is treated as a procedure name rather than
					// as SQL text.
					loCommand.CommandType = CommandType.StoredProcedure;
					loCommand.ExecuteNonQuery();

					// CommandType has to go back to Text before the next statement, or the SQL
					// text would be sent as a procedure name. Each later step sets it again.
					loCommand.CommandType = CommandType.Text;
					loCommand.CommandText = loUpg.SP_DROP_REPORT_PROFILE_NAMES();
					loCommand.ExecuteNonQuery();

					loCommand.CommandType = CommandType.Text;
					loCommand.CommandText = loUpg.SP_ALTER_SITE_VISITED_BR_PC();
					loCommand.ExecuteNonQuery();

					loCommand.CommandType = CommandType.Text;
					loCommand.CommandText = loUpg.SP_ALTER_SITE_VISITED_BR_USER();
					loCommand.ExecuteNonQuery();

					loCommand.CommandType = CommandType.Text;
					loCommand.CommandText = loUpg.GROUP_BYPASS_GET_EXE_NAMES_BC();
					loCommand.ExecuteNonQuery();

					loCommand.CommandType = CommandType.Text;
					loCommand.CommandText = loUpg.SP_ALTER_GET_APPCOUNT();
					loCommand.ExecuteNonQuery();

					loCommand.CommandType = CommandType.Text;
					loCommand.CommandText = loUpg.SP_ALTER_URLS_GET_SPECIFIED_BR();
					loCommand.ExecuteNonQuery();

					// Adds category report rows through Fill_Category_RPT_Table: ids 1 to 150 in
					// sequence, then 246, 247, 248 and 253. Each call passes a display name and
					// the same value twice, either 1, 2 or 3. These calls cannot use the local
					// loCommand, so if one throws, the log shows the text of the last loCommand
					// statement, SP_ALTER_URLS_GET_SPECIFIED_BR.
					Fill_Category_RPT_Table("1", "Abortion and pregnancy", "2", "2");
					Fill_Category_RPT_Table("2", "Ads", "2", "2");
					Fill_Category_RPT_Table("3", "Adult", "3", "3");
					Fill_Category_RPT_Table("4", "Adult dating", "3", "3");
					Fill_Category_RPT_Table("5", "Alcohol", "3", "3");
					Fill_Category_RPT_Table("6", "Astrology", "2", "2");
					Fill_Category_RPT_Table("7", "Blogs and Forums", "2", "2");
					Fill_Category_RPT_Table("8", "Books or comics", "2", "2");
					Fill_Category_RPT_Table("9", "Business and services", "1", "1");
					Fill_Category_RPT_Table("10", "CDN", "2", "2");
					Fill_Category_RPT_Table("11", "Chats", "2", "2");
					Fill_Category_RPT_Table("12", "Classifieds", "2", "2");
					Fill_Category_RPT_Table("13", "Clothing and fashion", "2", "2");
					Fill_Category_RPT_Table("14", "Cooking and food", "2", "2");
					Fill_Category_RPT_Table("15", "Dating", "3", "3");
					Fill_Category_RPT_Table("16", "Drugs", "2", "2");
					Fill_Category_RPT_Table("17", "Education", "1", "1");
					Fill_Category_RPT_Table("18", "Empty site", "2", "2");
					Fill_Category_RPT_Table("19", "Entertainment", "3", "3");
					Fill_Category_RPT_Table("20", "Error site can’t be accessed", "2", "2");
					Fill_Category_RPT_Table("21", "DNS error site can’t be resolved", "2", "2");
					Fill_Category_RPT_Table("22", "File hosting", "2", "2");
					Fill_Category_RPT_Table("23", "Finance and real estate", "2", "2");
					Fill_Category_RPT_Table("24", "Gambling", "3", "3");
					Fill_Category_RPT_Table("25", "Games and toys", "2", "2");
					Fill_Category_RPT_Table("26", "General", "2", "2");
					Fill_Category_RPT_Table("27", "Government", "2", "2");
					Fill_Category_RPT_Table("28", "Hacking", "3", "3");
					Fill_Category_RPT_Table("29", "Hate", "2", "2");
					Fill_Category_RPT_Table("30", "Hobbies", "2", "2");
					Fill_Category_RPT_Table("31", "Home improvement", "2", "2");
					Fill_Category_RPT_Table("32", "Humor", "2", "2");
					Fill_Category_RPT_Table("33", "Hunting and fishing", "2", "2");
					Fill_Category_RPT_Table("34", "Image and video hosting", "2", "2");
					Fill_Category_RPT_Table("35", "Jobs", "2", "2");
					Fill_Category_RPT_Table("36", "Kids safe", "2", "2");
					Fill_Category_RPT_Table("37", "Legal", "2", "2");
					Fill_Category_RPT_Table("38", "Life style and beauty", "2", "2");
					Fill_Category_RPT_Table("39", "Link farm", "2", "2");
					Fill_Category_RPT_Table("40", "Local", "2", "2");
					Fill_Category_RPT_Table("41", "Medical", "2", "2");
					Fill_Category_RPT_Table("42", "Military", "2", "2");
					Fill_Category_RPT_Table("43", "Mixed adult", "2", "2");
					Fill_Category_RPT_Table("44", "Mobile", "2", "2");
					Fill_Category_RPT_Table("45", "Models", "3", "3");
					Fill_Category_RPT_Table("46", "Music", "3", "3");
					Fill_Category_RPT_Table("47", "News and magazines", "3", "3");
					Fill_Category_RPT_Table("48", "General – not porn", "2", "2");
					Fill_Category_RPT_Table("49", "Not safe", "3", "3");
					Fill_Category_RPT_Table("50", "Online drugs", "2", "2");
					Fill_Category_RPT_Table("51", "Online marketing", "2", "2");
					Fill_Category_RPT_Table("52", "Online video or audio", "3", "3");
					Fill_Category_RPT_Table("53", "Pets and aninals", "2", "2");
					Fill_Category_RPT_Table("54", "Phishing", "2", "2");
					Fill_Category_RPT_Table("55", "Politics", "2", "2");
					Fill_Category_RPT_Table("56", "Porn", "3", "3");
					Fill_Category_RPT_Table("57", "Portals", "2", "2");
					Fill_Category_RPT_Table("58", "Profanity", "2", "2");
					Fill_Category_RPT_Table("59", "Proxy", "3", "3");
					Fill_Category_RPT_Table("60", "Religion", "2", "2");
					Fill_Category_RPT_Table("61", "Safe", "2", "2");
					Fill_Category_RPT_Table("62", "Science", "2", "2");
					Fill_Category_RPT_Table("63", "Search engines", "2", "2");
					Fill_Category_RPT_Table("64", "Sects", "2", "2");
					Fill_Category_RPT_Table("65", "Semi nude and pin up", "3", "3");
					Fill_Category_RPT_Table("66", "Sex education and sexuality", "2", "2");
					Fill_Category_RPT_Table("67", "Shopping", "3", "3");
					Fill_Category_RPT_Table("68", "Social networks", "3", "3");
					Fill_Category_RPT_Table("69", "Spam or scam", "3", "3");
					Fill_Category_RPT_Table("70", "Sports", "3", "3");
					Fill_Category_RPT_Table("71", "Suicide", "2", "2");
					Fill_Category_RPT_Table("72", "Technology and computers", "2", "2");
					Fill_Category_RPT_Table("73", "Site under construction or not available", "2", "2");
					Fill_Category_RPT_Table("74", "Unknown", "2", "2");
					Fill_Category_RPT_Table("75", "URL shortner", "2", "2");
					Fill_Category_RPT_Table("76", "Vacation and travel", "2", "2");
					Fill_Category_RPT_Table("77", "Vehicles", "2", "2");
					Fill_Category_RPT_Table("78", "Violence", "2", "2");
					Fill_Category_RPT_Table("79", "Virus infected", "2", "2");
					Fill_Category_RPT_Table("80", "Warez", "2", "2");
					Fill_Category_RPT_Table("81", "Weapons", "2", "2");
					Fill_Category_RPT_Table("82", "Web hosting", "2", "2");
					Fill_Category_RPT_Table("83", "Web mail", "2", "2");
					Fill_Category_RPT_Table("84", "Reference", "2", "2");
					Fill_Category_RPT_Table("85", "Community and society", "2", "2");
					Fill_Category_RPT_Table("86", "Software", "2", "2");
					Fill_Category_RPT_Table("87", "Philosophy and psychology", "2", "2");
					Fill_Category_RPT_Table("88", "History", "2", "2");
					Fill_Category_RPT_Table("89", "Nonsense and time waste", "3", "3");
					Fill_Category_RPT_Table("90", "Local IP", "2", "2");
					Fill_Category_RPT_Table("91", "Swimsuits and underwear", "3", "3");
					Fill_Category_RPT_Table("92", "Arts", "2", "2");
					Fill_Category_RPT_Table("93", "Actors and models", "3", "3");
					Fill_Category_RPT_Table("94", "Login page", "2", "2");
					Fill_Category_RPT_Table("95", "Surveys and polls", "2", "2");
					Fill_Category_RPT_Table("96", "Tobacco", "2", "2");
					Fill_Category_RPT_Table("97", "ISP", "2", "2");
					Fill_Category_RPT_Table("98", "Tracker", "2", "2");
					Fill_Category_RPT_Table("99", "Bypass protection", "2", "2");
					Fill_Category_RPT_Table("100", "Search block", "2", "2");
					Fill_Category_RPT_Table("101", "Image block", "2", "2");
					Fill_Category_RPT_Table("102", "Desktop themes", "2", "2");
					Fill_Category_RPT_Table("103", "Depress domain", "2", "2");
					Fill_Category_RPT_Table("104", "Depress page", "2", "2");
					Fill_Category_RPT_Table("105", "Parenting and family", "2", "2");
					Fill_Category_RPT_Table("106", "School cheats", "2", "2");
					Fill_Category_RPT_Table("107", "Celebrity gossip", "3", "3");
					Fill_Category_RPT_Table("108", "How to", "2", "2");
					Fill_Category_RPT_Table("109", "Illegal", "2", "2");
					Fill_Category_RPT_Table("110", "Recreation", "2", "2");
					Fill_Category_RPT_Table("111", "Bookmarks", "2", "2");
					Fill_Category_RPT_Table("112", "Money spam", "2", "2");
					Fill_Category_RPT_Table("113", "Directories", "2", "2");
					Fill_Category_RPT_Table("114", "Site_Graphic design", "2", "2");
					Fill_Category_RPT_Table("115", "Weather", "2", "2");
					Fill_Category_RPT_Table("116", "Knowledge", "2", "2");
					Fill_Category_RPT_Table("117", "KidsEntertainment", "2", "2");
					Fill_Category_RPT_Table("118", "Nature", "2", "2");
					Fill_Category_RPT_Table("119", "Diet", "2", "2");
					Fill_Category_RPT_Table("120", "Anorexy", "2", "2");
					Fill_Category_RPT_Table("121", "SelfHelp", "2", "2");
					Fill_Category_RPT_Table("122", "Relationships", "2", "2");
					Fill_Category_RPT_Table("123", "Paranormal", "2", "2");
					Fill_Category_RPT_Table("124", "Images CDN", "2", "2");
					Fill_Category_RPT_Table("125", "Images CDN Unknown", "2", "2");
					Fill_Category_RPT_Table("126", "LGBT", "2", "2");
					Fill_Category_RPT_Table("127", "Marketing or Ads", "2", "2");
					Fill_Category_RPT_Table("128", "Magazines", "3", "3");
					Fill_Category_RPT_Table("129", "Forums", "2", "2");
					Fill_Category_RPT_Table("130", "User generated content", "2", "2");
					Fill_Category_RPT_Table("131", "Tele Communications", "2", "2");
					Fill_Category_RPT_Table("132", "Gender specific", "2", "2");
					Fill_Category_RPT_Table("133", "Annoyances", "2", "2");
					Fill_Category_RPT_Table("134", "Crime", "2", "2");
					Fill_Category_RPT_Table("135", "Person", "2", "2");
					Fill_Category_RPT_Table("136", "Grief", "2", "2");
					Fill_Category_RPT_Table("137", "Retirement", "2", "2");
					Fill_Category_RPT_Table("138", "Other drugs", "2", "2");
					Fill_Category_RPT_Table("139", "Pharmacy", "2", "2");
					Fill_Category_RPT_Table("140", "Songs download", "3", "3");
					Fill_Category_RPT_Table("141", "Lookup", "2", "2");
					Fill_Category_RPT_Table("142", "Movies", "3", "3");
					Fill_Category_RPT_Table("143", "Consumer reviews", "2", "2");
					Fill_Category_RPT_Table("144", "API", "2", "2");
					Fill_Category_RPT_Table("145", "Legal movies", "2", "2");
					Fill_Category_RPT_Table("146", "Legal songs", "2", "2");
					Fill_Category_RPT_Table("147", "Bitcoin", "2", "2");
					Fill_Category_RPT_Table("148", "Victim", "2", "2");
					Fill_Category_RPT_Table("149", "Rewards", "2", "2");
					Fill_Category_RPT_Table("150", "Photography", "2", "2");
                    Fill_Category_RPT_Table("246", "Upper level-error", "2", "2");
                    Fill_Category_RPT_Table("247", "Upper level-content", "2", "2");
                    Fill_Category_RPT_Table("248", "Not html", "2", "2");
                    Fill_Category_RPT_Table("253", "HostExt white list", "2", "2");

                    // The version is stamped only after all upgrade steps and category rows have
                    // succeeded, so a failure anywhere above leaves PRESENTVERSION unchanged.
                    lsSQL = "UPDATE SETTINGS_TABLE SET PRESENTVERSION='" + "5.1.2.0" + "' WHERE SETTINGS_ID=1";
					loCommand.CommandText = lsSQL;
					loCommand.ExecuteNonQuery();

					// Same resets as in UpgradeTo_5_1_1_0. With no WHERE clause, every row of both
					// settings tables is updated, and COMPUTER_PATCH_TABLE is emptied.
					lsSQL = "UPDATE SETTINGS_TABLE SET SHOW_WELCOME_SCREEN =1;";
					loCommand.CommandText = lsSQL;
					loCommand.ExecuteNonQuery();

					lsSQL = "UPDATE GROUP_SETTINGS_TABLE SET OFFLINE_URL_TRACKING =1;";
					loCommand.CommandText = lsSQL;
					loCommand.ExecuteNonQuery();

					lsSQL = "DELETE FROM COMPUTER_PATCH_TABLE;";
					loCommand.CommandText = lsSQL;
					loCommand.ExecuteNonQuery();
				}
			}
			catch (NullReferenceException err)
			{
				// A NullReferenceException is caught before the general handler and logged with
				// only its message and stack trace, without the line number, HRESULT or command
				// text.
				clsLogToFile.WriteFile("Error Null reference exception: " + err.Message + "; " + err.StackTrace, clsLogToFile.LOGTYPE.LogNoHeader, true);
				lbResult = false;
			}
			catch (Exception err)
			{
				// Same logging as in UpgradeTo_5_1_1_0, except that here the rollback comes after
				// the log writes.
				int ErrLine = new StackTrace(err, true).GetFrame(0).GetFileLineNumber();
				clsLogToFile.WriteFile("Error on LineNumber: " + ErrLine.ToString() + "; " + System.Runtime.InteropServices.Marshal.GetHRForException(err) + ": " + err.Message + "\r\n" + err.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
				clsLogToFile.WriteFile("Error for command: " + (loCommand == null ? "" : loCommand.CommandText), clsLogToFile.LOGTYPE.LogNoHeader, true);

				// Applies only to failures before the commit, while loTrans still holds the open
				// transaction.
				if (loTrans != null)
				{
					loTrans.Rollback();
				}
				lbResult = false;

			}
			finally
			{
				// Closes the connection on the success, skip and failure paths alike.
				if (loConn != null)
				{
					loConn.Close();
				}
				loConn = null;
				loCommand = null;
				loDB = null;
                if (loTrans != null)
                {
                    loTrans = null;
                }
			}


			// This is false only when one of the catch blocks ran.
			return lbResult;
		}
	}
}
