/*
 * Copies computers, users, their computer-user links and the per-computer and per-user settings
 * rows from one database into another. It reads rows, then writes them back through stored
 * procedure calls and string-built UPDATE or INSERT statements. The same GeneralMethods calls
 * serve both sides, so the shared Config.g_isdbFBorSQL switch decides where each query goes: the
 * code sets it to 0 to read the source and to Config.g_intDataBaseType to write the target.
 * InsertIntoComputerUserTable fills MIGRATIONTABLE with old-to-new id pairs, and the settings
 * methods join that table, so it must run before UpdateTriggerTables and UpdateUserTriggerTables.
 */
using obviTor = DBCompression.obviTor;
using System;
using System.Data;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using System.ServiceProcess;
using System.Linq;
using System.Threading;

namespace FBtoSQL.MigrateTables
{
	/// <summary>
	/// Has no fields; every method builds its own GeneralMethods. State shared between calls lives
	/// in Config (the database switch, g_cSTRTABLES, g_DicCUID) and in the MIGRATIONTABLE rows.
	/// </summary>
	public class clsComputersUsers
	{
		#region Public Methods

		#region "Computer Table"
		/// <summary>
		/// Reads every source computer whose group has GROUP_TYPE 0, together with its group name.
		/// Each one is created on the target through COMPUTER_PUT_NEW, then a second statement sets
		/// the new row's group, flags and timestamps. Returns true on every path; failures show
		/// only through the log, Config.g_cSTRTABLES and a message box.
		/// </summary>
		public bool InsertIntoComputerTable()
		{
			Config.g_isdbFBorSQL = 0;
			bool blReturn = true;
			GeneralMethods generalmethods = new GeneralMethods();
			obviTor dt_Dummy = new obviTor();
			string computername = "";
			string strstoredprocdate = "";
			string strstoredprocdate1 = "";
			string ComputerID = "";
			string strgroupid = "";
			DataTable dtTempCopyofComputer = null;
			Config.g_isdbFBorSQL = 0;
			string strComputerCheck = "SELECT GT.GROUP_ID,GT.GROUP_NAME, GT.GROUP_TYPE," +
							"CT.COMPUTER_ID, CT.COMPUTER_NAME,CT.COMPUTER_ALIAS,CT.COMPUTER_KEY,CT.COMPUTER_DESC, " +
							"CT.ENABLE_COMPUTER_SETTINGS,CT.MAC_ADDRESS,CT.IP_ADDRESS,CT.CLIENT_VERSION,CT.COMPUTER_OS,CT.OS_VERSION," +
							"CT.LAST_CONNECTED,CT.LAST_DISCONNECTED, " +
							"CT.CONNECTION_STATUS,CT.REQUIRE_UPDATE " +
							" FROM COMPUTER_TABLE CT " +
							"INNER JOIN GROUP_TABLE GT ON GT.GROUP_ID = CT.GROUP_ID" +
							" WHERE GT.GROUP_TYPE = 0; ";
			// Runs under switch 0 and before the try, so this read comes from the source side.
			dtTempCopyofComputer = generalmethods.ExecuteQueryDataTable(strComputerCheck);

			generalmethods.UpdateUI_Text("Migrating COMPUTERS....    ");
			try
			{
				// From here every call in the loop goes to the target until the switch is reset
				// after the catch.
				Config.g_isdbFBorSQL = Config.g_intDataBaseType;
				// The try wraps the whole loop, so the first row that throws ends the migration of
				// all later computers and skips the CONNECTION_STATUS reset at the end.
				for (int iloopcount = 0; iloopcount <= dtTempCopyofComputer.Rows.Count - 1; iloopcount++)
				{
					// A fresh parameter set per row keeps one computer's @ values out of the next
					// call.
					dt_Dummy = new obviTor();
					// Single quotes are doubled, so a name like Lab's PC is passed as Lab''s PC;
					// the alias below gets the same treatment.
					computername = dtTempCopyofComputer.Rows[iloopcount]["COMPUTER_NAME"].ToString().Replace("'", "''");
					dt_Dummy.InsertParam("@COMPUTER_NAME", computername);
					dt_Dummy.InsertParam("@MAC_ADDRESS", dtTempCopyofComputer.Rows[iloopcount]["MAC_ADDRESS"].ToString());
					dt_Dummy.InsertParam("@IP_ADDRESS", dtTempCopyofComputer.Rows[iloopcount]["IP_ADDRESS"].ToString());
					dt_Dummy.InsertParam("@CLIENT_VERSION", dtTempCopyofComputer.Rows[iloopcount]["CLIENT_VERSION"].ToString());
					dt_Dummy.InsertParam("@CONNECTION_STATUS", dtTempCopyofComputer.Rows[iloopcount]["CONNECTION_STATUS"].ToString());
					dt_Dummy.InsertParam("@ALIASNAME", dtTempCopyofComputer.Rows[iloopcount]["COMPUTER_ALIAS"].ToString().Replace("'", "''"));

					// The stored procedure's first result row carries the new target COMPUTER_ID;
					// an empty result throws on Rows[0] and ends the loop through the catch.
					ComputerID = generalmethods.SearchStoredProcedureDataTable("COMPUTER_PUT_NEW", dt_Dummy).Rows[0]["COMPUTER_ID"].ToString();
					// Passes "0" as the group type argument, matching the GROUP_TYPE = 0 filter of
					// the read above.
					strgroupid = generalmethods.GetGroupID(dtTempCopyofComputer.Rows[iloopcount]["GROUP_NAME"].ToString(), "0");
					strstoredprocdate = generalmethods.getDateTime(dtTempCopyofComputer.Rows[iloopcount]["LAST_CONNECTED"].ToString());
					strstoredprocdate1 = generalmethods.getDateTime(dtTempCopyofComputer.Rows[iloopcount]["LAST_DISCONNECTED"].ToString());
					// ENABLE_COMPUTER_SETTINGS and REQUIRE_UPDATE go in unquoted, so they must be
					// numeric text; a DBNull turns into an empty string and leaves "= ," in the
					// statement, which fails and ends the loop. Both dates are quoted after
					// getDateTime rewrites them, and CONNECTION_STATUS is forced to 0 whatever the
					// source held.
					strComputerCheck = "UPDATE COMPUTER_TABLE SET GROUP_ID = " + strgroupid + ", " +
										"ENABLE_COMPUTER_SETTINGS = " + dtTempCopyofComputer.Rows[iloopcount]["ENABLE_COMPUTER_SETTINGS"].ToString() + ", " +
										"REQUIRE_UPDATE =" + dtTempCopyofComputer.Rows[iloopcount]["REQUIRE_UPDATE"].ToString() + ", " +
										"LAST_CONNECTED ='" + strstoredprocdate + "' , " +
										" LAST_DISCONNECTED='" + strstoredprocdate1 + "', " +
										"CONNECTION_STATUS = 0 " +
										" WHERE COMPUTER_ID =" + ComputerID;
					generalmethods.ExecuteQuery(strComputerCheck);
					dt_Dummy = null;
					ComputerID = "";
				}
				// Runs on the target only after all rows succeed, clearing the connection flag on
				// every computer there, including ones that were not part of this migration.
				generalmethods.ExecuteQuery("UPDATE COMPUTER_TABLE SET CONNECTION_STATUS = 0 ");
			}
			catch (Exception e)
			{
				generalmethods.LogException(e);
				// Keeps the name of the computer being processed when the error occurred, still in
				// its quote-doubled form.
				Config.g_cSTRTABLES = "Unable to insert Computer " + computername;
				System.Windows.Forms.MessageBox.Show("Unable to migrate computers from computer table to SQL database. Please contact technical support.", "BelreRix", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			// Leaves the switch on the source side for whatever runs next.
			Config.g_isdbFBorSQL = 0;
			// Reports the number of rows read, even when the loop stopped early.
			generalmethods.UpdateUI_Text("Migrated " + dtTempCopyofComputer.Rows.Count.ToString() + " comptuers....");
			return blReturn;
		}

		/// <summary>
		/// Re-links target computers to target groups by name: for each source computer and its
		/// group, one UPDATE sets GROUP_ID from a scalar subquery that finds the target group with
		/// the same name. The first read is made without setting the switch, so it goes wherever
		/// the switch points on entry; InsertIntoComputerTable leaves it at 0. Leaves the switch on
		/// the target side on return and always returns true.
		/// </summary>
		public bool updateGroupID()
		{
			GeneralMethods generalmethods = new GeneralMethods();
			DataTable tblGroupTable = null;
			string strComputerCheck = "";
			try
			{
				strComputerCheck = " SELECT GT.GROUP_NAME,CT.COMPUTER_NAME" +
											" FROM COMPUTER_TABLE CT " +
											"INNER JOIN GROUP_TABLE GT ON GT.GROUP_ID = CT.GROUP_ID" +
											" WHERE GT.GROUP_TYPE = 0";

				tblGroupTable = new DataTable();
				tblGroupTable = generalmethods.ExecuteQueryDataTable(strComputerCheck);
				//Get all computernames and assign the correpsonding groupids.
				Config.g_isdbFBorSQL = Config.g_intDataBaseType;
				DataTable tblTempComputers = new DataTable();
				// A failing statement leaves the loop through the catch, so the remaining
				// computers keep their current group.
				for (int iloopcount = 0; iloopcount <= tblGroupTable.Rows.Count - 1; iloopcount++)
				{
					// If no target group has that name the subquery yields NULL, so the computer's
					// GROUP_ID becomes NULL; the update touches every target computer whose name
					// equals this one ignoring case.
					string strGroupCheck = "SELECT GROUP_ID FROM GROUP_TABLE WHERE UPPER(GROUP_NAME) = UPPER('" + tblGroupTable.Rows[iloopcount]["GROUP_NAME"].ToString().Replace("'", "''") + "')";
					strComputerCheck = "";
					// Both sides are uppercased, so names match without regard to case.
					strComputerCheck = "UPDATE COMPUTER_TABLE SET GROUP_ID = (" + strGroupCheck + ") " + "WHERE UPPER(COMPUTER_NAME) = UPPER('" + tblGroupTable.Rows[iloopcount]["COMPUTER_NAME"].ToString().Replace("'", "''") + "')";
					//Update Computer_table(replace all the groupids in Computer_Table
					generalmethods.ExecuteQuery(strComputerCheck);
				}
			}
			catch (Exception e)
			{
				generalmethods.LogException(e);
			}
			return true;
		}

		/// <summary>
		/// Copies the per-computer settings rows in a fixed sequence: block flags, block message,
		/// internet settings, then features. Each Fetch method catches its own errors, so a failure
		/// in one does not stop the later ones, and their tables and the Update status codes are
		/// discarded. All four join MIGRATIONTABLE, so InsertIntoComputerUserTable must have filled
		/// it first.
		/// </summary>
		public void UpdateTriggerTables()
		{
			GeneralMethods generalmethods = new GeneralMethods();
			obviTor dt_Dummy = new obviTor();
			try
			{
				FetchBlockTable();
				FetchDeviceBlockTable();
				Fetch_Computer_InternetTable();
				FetchComputerFeatureTable();
			}
			catch (Exception e)
			{
				generalmethods.LogException(e);
			}
		}
		#endregion

		#region "Computer_BLOCK_Table"

		/// <summary>
		/// Reads source BLOCK_TABLE rows for computers (OBJECT_TYPE 1), attaches each computer's
		/// target id from MIGRATIONTABLE, then hands the rows to UpdateBlockTable. MIGRATIONTABLE
		/// holds one row per computer-user link, so a computer with three users comes back three
		/// times and its update runs three times with the same values. If the read throws, the
		/// empty DataTable created first is returned.
		/// </summary>
		private DataTable FetchBlockTable()
		{
			Config.g_isdbFBorSQL = 0;
			GeneralMethods obj = new GeneralMethods();
			DataTable tblBlockTable = null;
			string strFetchBlockTable = "";
			try
			{
				strFetchBlockTable = " SELECT CT.COMPUTER_NAME, CT.SQL_COMPUTER_ID, BLOCK_ID,OBJECT_ID,OBJECT_TYPE,UNKNOWNDEVICE,USB,CD,FLOPPY,TAPE,EXT_HARD_DRIVES,FIXEDDISK, " +
								"FIREWIRE,SD,MMC,BLUETOOTH,INFRARED,WIFI,SERIAL,PARALLEL,IMAGING,PORTABLE,PRINTER,COM_PORT,SOUND,ALL_USB, ETHERNET " +
								" FROM BLOCK_TABLE BT " +
								"INNER JOIN MIGRATIONTABLE CT  ON CT.FB_COMPUTER_ID = BT.OBJECT_ID" +
								" WHERE BT.OBJECT_TYPE = 1";
				tblBlockTable = new DataTable();
				tblBlockTable = obj.ExecuteQueryDataTable(strFetchBlockTable);
				UpdateBlockTable(tblBlockTable);
			}
			catch (Exception e)
			{
				obj.LogException(e);
			}
			return tblBlockTable;
		}

		/// <summary>
		/// Writes each row's device flags onto the target BLOCK_TABLE row whose OBJECT_ID is the
		/// computer's target id. Returns 0 when all rows succeed, -9 once any single row fails (the
		/// loop goes on), or -8 when something outside the per-row try throws; the finally puts the
		/// switch back to 0 in every case.
		/// </summary>
		private int UpdateBlockTable(DataTable dt)
		{
			Config.g_isdbFBorSQL = Config.g_intDataBaseType;
			obviTor dt_Param = new obviTor();
			GeneralMethods obj = new GeneralMethods();
			DataTable tblMig = new DataTable();
			string BLOCK_ID, unknowndevice, usb, cd, floppy, tape, extharddrives, fixeddisk, firewire, sd, mmc, bluetooth;
			string infrared, wifi, serial, parallel, imaging, portable, printer, comport, sound, alldevices, ethernet;
			int result = 0;
			try
			{
				for (int i = 0; i <= dt.Rows.Count - 1; i++)
				{
					try
					{
						// Despite the variable name this holds the target computer id, which is
						// the OBJECT_ID the UPDATE matches.
						BLOCK_ID = dt.Rows[i]["SQL_COMPUTER_ID"].ToString();
						unknowndevice = dt.Rows[i]["UNKNOWNDEVICE"].ToString();
						usb = dt.Rows[i]["USB"].ToString();
						cd = dt.Rows[i]["CD"].ToString();
						floppy = dt.Rows[i]["FLOPPY"].ToString();
						tape = dt.Rows[i]["TAPE"].ToString();
						extharddrives = dt.Rows[i]["EXT_HARD_DRIVES"].ToString();
						fixeddisk = dt.Rows[i]["FIXEDDISK"].ToString();
						firewire = dt.Rows[i]["FIREWIRE"].ToString();
						sd = dt.Rows[i]["SD"].ToString();
						mmc = dt.Rows[i]["MMC"].ToString();
						bluetooth = dt.Rows[i]["BLUETOOTH"].ToString();
						infrared = dt.Rows[i]["INFRARED"].ToString();
						wifi = dt.Rows[i]["WIFI"].ToString();
						serial = dt.Rows[i]["SERIAL"].ToString();
						parallel = dt.Rows[i]["PARALLEL"].ToString();
						imaging = dt.Rows[i]["IMAGING"].ToString();
						portable = dt.Rows[i]["PORTABLE"].ToString();
						printer = dt.Rows[i]["PRINTER"].ToString();
						comport = dt.Rows[i]["COM_PORT"].ToString();
						sound = dt.Rows[i]["SOUND"].ToString();
						alldevices = dt.Rows[i]["ALL_USB"].ToString();
						ethernet = dt.Rows[i]["ETHERNET"].ToString();
						// All flag values are inserted unquoted, so each must be numeric text; an
						// empty one breaks only this row's statement, which is logged and reported
						// as -9.
						string strInsertBlockTable = " UPDATE BLOCK_TABLE SET " + "UNKNOWNDEVICE = " + unknowndevice + ", USB = " + usb + ", CD = " + cd + ", FLOPPY = " + floppy + ", TAPE = "
													 + tape + ",  EXT_HARD_DRIVES = " + extharddrives + ", FIXEDDISK = " + fixeddisk + ", FIREWIRE = " + firewire + ",  SD = " + sd + ", MMC = " + mmc + ", BLUETOOTH = " + bluetooth + ",  INFRARED = " + infrared + ", WIFI = " + wifi
													 + ", SERIAL = " + serial + ", PARALLEL = " + parallel + ", COM_PORT = " + comport + ",  IMAGING = " + imaging + ", PORTABLE = " + portable + ", PRINTER = " + printer + ", SOUND = "
													 + sound + ", ETHERNET=" + ethernet + ", ALL_USB = " + alldevices + " WHERE   OBJECT_ID = " + BLOCK_ID + " AND   OBJECT_TYPE= 1;";
						obj.ExecuteQuery(strInsertBlockTable);
					}
					catch (Exception e)
					{
						obj.LogException(e);
						result = -9;
					}
				}
			}
			catch (Exception e)
			{
				MessageBox.Show(e.Message);
				result = -8;
			}
			finally
			{
				Config.g_isdbFBorSQL = 0;
			}
			return result;
		}

		#endregion

		#region "Computer_Device_Block_Table"

		/// <summary>
		/// Same pattern as FetchBlockTable for DEVICE_BLOCK_TABLE: reads each computer's block
		/// message from the source, with the target computer id from MIGRATIONTABLE, and passes the
		/// rows to UpdateDeviceBlockTable.
		/// </summary>
		private DataTable FetchDeviceBlockTable()
		{
			Config.g_isdbFBorSQL = 0;
			GeneralMethods obj = new GeneralMethods();
			DataTable tblDeviceBlockTable = null;
			string strFetchDeviceBlockTable = "";
			try
			{
				strFetchDeviceBlockTable = " SELECT CT.COMPUTER_NAME,CT.SQL_COMPUTER_ID, DT.BLOCK_MESSAGE" +
										  " FROM DEVICE_BLOCK_TABLE DT " +
										  " INNER JOIN MIGRATIONTABLE CT ON CT.FB_COMPUTER_ID = DT.OBJECT_ID" +
										  " WHERE DT.OBJECT_TYPE = 1";
				tblDeviceBlockTable = new DataTable();
				tblDeviceBlockTable = obj.ExecuteQueryDataTable(strFetchDeviceBlockTable);
				UpdateDeviceBlockTable(tblDeviceBlockTable);
			}
			catch (Exception e)
			{
				obj.LogException(e);
			}
			return tblDeviceBlockTable;
		}

		/// <summary>
		/// Writes each block message to the target row for that computer. Returns 0, -9 if any
		/// row's UPDATE failed, or -8 if the outer try caught an error; the switch is reset to 0 in
		/// the finally.
		/// </summary>
		private int UpdateDeviceBlockTable(DataTable dt)
		{
			Config.g_isdbFBorSQL = Config.g_intDataBaseType;
			obviTor dt_Param = new obviTor();
			GeneralMethods obj = new GeneralMethods();
			string BLOCK_ID, strBlockmessage;
			int result = 0;
			try
			{
				for (int i = 0; i <= dt.Rows.Count - 1; i++)
				{
					// Read outside the per-row try, so a missing SQL_COMPUTER_ID column ends the
					// whole loop with -8 instead of skipping one row.
					BLOCK_ID = dt.Rows[i]["SQL_COMPUTER_ID"].ToString();
					try
					{
						// The message is the only quoted value; doubling its quotes turns Don't
						// into Don''t so the literal stays closed.
						strBlockmessage = dt.Rows[i]["BLOCK_MESSAGE"].ToString().Replace("'", "''");
						string strInsertDeviceBlockTable = " UPDATE DEVICE_BLOCK_TABLE SET " + "BLOCK_MESSAGE = '" + strBlockmessage + "' WHERE   OBJECT_ID = " + BLOCK_ID + " AND   OBJECT_TYPE= 1;";
						obj.ExecuteQuery(strInsertDeviceBlockTable);
					}
					catch (Exception e)
					{
						obj.LogException(e);
						result = -9;
					}
				}

			}
			catch (Exception e)
			{
				obj.LogException(e);
				result = -8;
			}
			finally
			{
				Config.g_isdbFBorSQL = 0;
			}
			return result;
		}
		#endregion

		#region "Computer_Internet_Table"
		/// <summary>
		/// Reads the internet schedule and quota settings for computers (OBJECT_TYPE 1) with each
		/// computer's target id and passes them to Update_Computer_InternetTable.
		/// </summary>
		private DataTable Fetch_Computer_InternetTable()
		{
			Config.g_isdbFBorSQL = 0;
			GeneralMethods obj = new GeneralMethods();
			DataTable tblInternetTable = null;
			string strFetchBlockTable = "";
			try
			{
				strFetchBlockTable = " SELECT MT.COMPUTER_NAME,MT.SQL_COMPUTER_ID, IT.INTERNET_ON,IT.TIMER_STARTTIME,IT.TIMER_PERIOD,IT.TIMER_TYPE,IT.SCHEDULE_TYPE, " +
										" IT.SET_INTERNET_ON,IT.PREV_SCHEDULE_TYPE,IT.INTERNET_MESSAGE,IT.QUOTA,IT.QUOTA_MESSAGE, " +
										" IT.QUOTA_SESSION,IT.QUOTA_ON,IT.TEMP_QUOTA,IT.USER_NOTIFICATION,IT.TEMP_QUOTA_DATE, " +
										" IT.NOTIFY_TIME,IT.INTERNET_ACTIVITY " +
										"  FROM INTERNET_TABLE IT INNER JOIN MIGRATIONTABLE MT ON MT.FB_COMPUTER_ID = IT.OBJECT_ID " +
										" WHERE IT.OBJECT_TYPE = 1;";
				tblInternetTable = new DataTable();
				tblInternetTable = obj.ExecuteQueryDataTable(strFetchBlockTable);
				Update_Computer_InternetTable(tblInternetTable);
			}
			catch (Exception e)
			{
				obj.LogException(e);
			}
			return tblInternetTable;
		}
		/// <summary>
		/// Rewrites each computer's INTERNET_TABLE row on the target, with fallbacks for blank
		/// columns. There is no per-row try here: the first failing row ends the loop, later
		/// computers are skipped and the result is -8.
		/// </summary>
		private int Update_Computer_InternetTable(DataTable dt)
		{
			Config.g_isdbFBorSQL = Config.g_intDataBaseType;
			obviTor dt_Param = new obviTor();
			GeneralMethods obj = new GeneralMethods();
			string COMPUTER_ID, internetOn, temp_st, temp_pr, timertype, scheduletype, setinternet, prevscheduletype, internetmessage, quota, quotamessage, quotasession;
			string quotaon, tempquota, usernotification, temp_Qd, notifytime, internetactivity;
			int result = 0;
			try
			{
				for (int i = 0; i <= dt.Rows.Count - 1; i++)
				{
					COMPUTER_ID = dt.Rows[i]["SQL_COMPUTER_ID"].ToString();
					// Each numeric column passes a fallback of "0" or "1" to CheckStringIsEmpty;
					// these values go into the statement unquoted.
					internetOn = obj.CheckStringIsEmpty(dt.Rows[i]["INTERNET_ON"].ToString(), "1");
					temp_st = obj.CheckStringIsEmpty(dt.Rows[i]["TIMER_STARTTIME"].ToString(), " ");
					// getDateTime is skipped only when the text is exactly empty; a single space,
					// the fallback passed above, still reaches it.
					if (temp_st != string.Empty)
					{
						temp_st = obj.getDateTime(temp_st);
					}
					temp_pr = obj.CheckStringIsEmpty(dt.Rows[i]["TIMER_PERIOD"].ToString(), " ");
					if (temp_pr != string.Empty)
					{
						temp_pr = obj.getDateTime(temp_pr);
					}
					timertype = obj.CheckStringIsEmpty(dt.Rows[i]["TIMER_TYPE"].ToString(), "0");
					scheduletype = obj.CheckStringIsEmpty(dt.Rows[i]["SCHEDULE_TYPE"].ToString(), "0");
					setinternet = obj.CheckStringIsEmpty(dt.Rows[i]["SET_INTERNET_ON"].ToString(), "0");
					prevscheduletype = obj.CheckStringIsEmpty(dt.Rows[i]["PREV_SCHEDULE_TYPE"].ToString(), "0");
					// Quotes are added before the check, so the text passed in is never shorter
					// than two characters: an empty message becomes '' and a message Don't becomes
					// 'Don''t'.
					internetmessage = obj.CheckStringIsEmpty("'" + dt.Rows[i]["INTERNET_MESSAGE"].ToString().Replace("'", "''") + "'", "' '");
					quota = obj.CheckStringIsEmpty(dt.Rows[i]["QUOTA"].ToString(), "0");
					quotamessage = obj.CheckStringIsEmpty("'" + dt.Rows[i]["QUOTA_MESSAGE"].ToString().Replace("'", "''") + "'", "' '");
					quotasession = obj.CheckStringIsEmpty(dt.Rows[i]["QUOTA_SESSION"].ToString(), "0");
					quotaon = obj.CheckStringIsEmpty(dt.Rows[i]["QUOTA_ON"].ToString(), "0");
					tempquota = obj.CheckStringIsEmpty(dt.Rows[i]["TEMP_QUOTA"].ToString(), "0");
					usernotification = obj.CheckStringIsEmpty(dt.Rows[i]["USER_NOTIFICATION"].ToString(), "1");
					temp_Qd = obj.CheckStringIsEmpty(dt.Rows[i]["TEMP_QUOTA_DATE"].ToString(), " ");
					if (temp_Qd != string.Empty)
					{
						temp_Qd = obj.getDateTime(temp_Qd);
					}
					notifytime = obj.CheckStringIsEmpty(dt.Rows[i]["NOTIFY_TIME"].ToString(), "0");
					internetactivity = obj.CheckStringIsEmpty(dt.Rows[i]["INTERNET_ACTIVITY"].ToString(), "1");
					// Dates are wrapped in quotes here while the message columns already carry
					// theirs; the WHERE matches the target computer id with OBJECT_TYPE 1.
					string strInsertBlockTable = " UPDATE INTERNET_TABLE SET " + "INTERNET_ON = " + internetOn + ",TIMER_STARTTIME = '" + temp_st + "', TIMER_PERIOD = '" + temp_pr + "'," +
									"TIMER_TYPE = " + timertype + ",SCHEDULE_TYPE = " + scheduletype + ", SET_INTERNET_ON = " + setinternet + "," +
									"PREV_SCHEDULE_TYPE = " + prevscheduletype + ",INTERNET_MESSAGE = " + internetmessage + ", QUOTA = " + quota + "," +
									"QUOTA_MESSAGE = " + quotamessage + ", QUOTA_SESSION = " + quotasession + ",QUOTA_ON = " + quotaon + ", " +
									"TEMP_QUOTA = " + tempquota + ",USER_NOTIFICATION = " + usernotification + ",TEMP_QUOTA_DATE = '" + temp_Qd + "',  " +
									"NOTIFY_TIME = " + notifytime + ", INTERNET_ACTIVITY = " + internetactivity +
									" WHERE   OBJECT_ID = " + COMPUTER_ID + " AND   OBJECT_TYPE= 1;";
					obj.ExecuteQuery(strInsertBlockTable);
				}
			}
			catch (Exception e)
			{
				obj.LogException(e);
				result = -8;
			}
			finally
			{
				Config.g_isdbFBorSQL = 0;
			}
			return result;
		}
		#endregion

		#region "COMPUTER_FEATURES"
		/// <summary>
		/// Reads the source COMPUTER_FEATURES flags, joined to MIGRATIONTABLE on COMPUTER_ID rather
		/// than OBJECT_ID, and hands them to UpdateComputerFeatureTable.
		/// </summary>
		private DataTable FetchComputerFeatureTable()
		{
			Config.g_isdbFBorSQL = 0;
			GeneralMethods obj = new GeneralMethods();
			DataTable tblComputerFeatureTable = null;
			string strFetchBlockTable = "";
			try
			{
				strFetchBlockTable = " SELECT CT.COMPUTER_NAME,CT.SQL_COMPUTER_ID, CF.EBC,CF.EBR,CF.EAP,CF.EPM,CF.INC_AP,CF.INC_BC,CF.INC_BR,CF.INC_PM " +
										" FROM  COMPUTER_FEATURES CF INNER JOIN MIGRATIONTABLE CT ON CT.FB_COMPUTER_ID = CF.COMPUTER_ID ;";
				tblComputerFeatureTable = new DataTable();
				tblComputerFeatureTable = obj.ExecuteQueryDataTable(strFetchBlockTable);
				UpdateComputerFeatureTable(tblComputerFeatureTable);
			}
			catch (Exception e)
			{
				obj.LogException(e);
			}
			return tblComputerFeatureTable;
		}

		/// <summary>
		/// Sets the eight feature flags on the target row for each computer, passing "0" as the
		/// fallback for blanks. Per-row and outer errors are shown in a message box rather than
		/// logged, and each box waits for the user before the loop continues. Results are 0, -9 or
		/// -8 as in UpdateBlockTable.
		/// </summary>
		private int UpdateComputerFeatureTable(DataTable dt)
		{
			Config.g_isdbFBorSQL = Config.g_intDataBaseType;
			obviTor dt_Param = new obviTor();
			GeneralMethods obj = new GeneralMethods();
			string strEBC, strEBR, strEAP, strEPM, strIA, strIBC, strIBR, strIPC, strComputerId;
			int result = 0;
			try
			{
				for (int i = 0; i <= dt.Rows.Count - 1; i++)
				{
					try
					{
						strComputerId = dt.Rows[i]["SQL_COMPUTER_ID"].ToString();
						strEBC = obj.CheckStringIsEmpty(dt.Rows[i]["EBC"].ToString(), "0");
						strEBR = obj.CheckStringIsEmpty(dt.Rows[i]["EBR"].ToString(), "0");
						strEAP = obj.CheckStringIsEmpty(dt.Rows[i]["EAP"].ToString(), "0");
						strEPM = obj.CheckStringIsEmpty(dt.Rows[i]["EPM"].ToString(), "0");
						strIA = obj.CheckStringIsEmpty(dt.Rows[i]["INC_AP"].ToString(), "0");
						strIBC = obj.CheckStringIsEmpty(dt.Rows[i]["INC_BC"].ToString(), "0");
						strIBR = obj.CheckStringIsEmpty(dt.Rows[i]["INC_BR"].ToString(), "0");
						strIPC = obj.CheckStringIsEmpty(dt.Rows[i]["INC_PM"].ToString(), "0");
						// Uses bracket-quoted identifiers, which the target database must accept,
						// since this statement runs with the switch on the target side.
						string strInsertBlockTable = " UPDATE [COMPUTER_FEATURES] " +
											" SET [EBC] = " + strEBC + ",[EBR] = " + strEBR + ",[EAP] = " + strEAP + ",[EPM] = " + strEPM +
											",[INC_AP] = " + strIA + ", [INC_BC] = " + strIBC + ",[INC_BR] = " + strIBR + ",[INC_PM] = " + strIPC +
											" WHERE COMPUTER_ID = " + strComputerId + ";";
						obj.ExecuteQuery(strInsertBlockTable);
					}
					catch (Exception e)
					{
						MessageBox.Show(e.Message);
						result = -9;
					}
				}
			}
			catch (Exception e)
			{
				MessageBox.Show(e.Message);
				result = -8;
			}
			finally
			{
				Config.g_isdbFBorSQL = 0;
			}
			return result;
		}

		#endregion

		/// <summary>
		/// Looks up a computer by name ignoring case, treating a null name as empty. Uses whatever
		/// the switch holds on entry. If the query throws, the empty DataTable created before the
		/// call is returned, not null.
		/// </summary>
		private DataTable getComputerID(string strComputerName)
		{
			GeneralMethods obj = new GeneralMethods();
			DataTable tblCompUser = null;
			string strQuery = "";
			try
			{
				strQuery = " SELECT CT.COMPUTER_ID, CT.COMPUTER_NAME FROM COMPUTER_TABLE CT WHERE UPPER(CT.COMPUTER_NAME) = UPPER('" + (strComputerName ?? string.Empty).Replace("'", "''") + "');";
				tblCompUser = new DataTable();
				tblCompUser = obj.ExecuteQueryDataTable(strQuery);
			}
			catch (Exception e)
			{
				obj.LogException(e);
			}
			return tblCompUser;
		}
		#endregion

		#region "User Table"
		/// <summary>
		/// Creates each source user of a GROUP_TYPE 1 group on the target through a stored
		/// procedure, sets its target group and copies its USER_FEATURES flags. Returns true once
		/// at least one user has gone through the whole loop body. Any exception ends the loop,
		/// shows an error and asks the application to exit.
		/// </summary>
		public bool InsertIntoUserTable()
		{
			bool isSettingMigrated = false;
			GeneralMethods generalmethods = new GeneralMethods();
			obviTor dt_Dummy = new obviTor();
			DataTable tblForMigration = new DataTable();
			DataTable tblCheckForDbNullValues = new DataTable();
			Config.g_isdbFBorSQL = 0;
			// Although the group join is LEFT, the WHERE on GT.GROUP_TYPE drops users without a
			// group, since NULL never equals 1. The computer joins stay LEFT, so a user linked to
			// two computers appears twice and one with no computer appears once with an empty
			// COMPUTER_NAME.
			string strUserCheck = "SELECT CT.COMPUTER_NAME,UT.USER_NAME,GT.GROUP_NAME,UT.USER_ALIAS,UT.ENABLE_USER_SETTINGS,UT.LOGIN_COUNT, UT.LOGIN_DESCRIPTION " +
								"FROM  USER_TABLE UT " +
						 " LEFT JOIN GROUP_TABLE GT ON GT.GROUP_ID = UT.GROUP_ID " +
						 " LEFT JOIN COMPUTER_USER_TABLE CUT ON CUT.USER_ID = UT.USER_ID " +
						 " LEFT JOIN COMPUTER_TABLE CT ON CT.COMPUTER_ID = CUT.COMPUTER_ID " +
						 "WHERE GT.GROUP_TYPE = 1; ";
			tblForMigration = generalmethods.ExecuteQueryDataTable(strUserCheck);

			string strUserCheck1 = "SELECT UT.USER_NAME,UT.USER_ALIAS,UT.ENABLE_USER_SETTINGS,UT.LOGIN_COUNT, " +
								"UT.LOGIN_DESCRIPTION FROM USER_TABLE UT ";
			generalmethods.ExecuteQueryDataTable(strUserCheck1);
			generalmethods.UpdateUI_Text("Migrating USERS....    ");
			// Writes from here go to the target; the feature read inside the loop flips the switch
			// to 0 and back.
			Config.g_isdbFBorSQL = Config.g_intDataBaseType;
			string status = "1";
			string strLoginDesc = "";
			string strcomputername = "";
			string strUserId = "";
			string strgroupid = "";
			string strUpdateGroupId = "";
			string sp = "USER_SET_DETAILS";
			string strUserName = "";


			try
			{
				for (int iLoopcount = 0; iLoopcount <= tblForMigration.Rows.Count - 1; iLoopcount++)
				{
					strcomputername = "";
					status = "1";
					sp = "USER_SET_DETAILS";
					dt_Dummy = new obviTor();
					strcomputername = tblForMigration.Rows[iLoopcount]["COMPUTER_NAME"].ToString().Replace("'", "''");
					strLoginDesc = tblForMigration.Rows[iLoopcount]["LOGIN_DESCRIPTION"].ToString().Replace("'", "''");
					strUserName = tblForMigration.Rows[iLoopcount]["USER_NAME"].ToString().Replace("'", "''");

					// noadmininstation:this won't log non administrative users unless they log on to an administrative computer prior.
					// issue arises because we can't insert NULL into COMPUTER_USER_TABLE rows since the column is non null.

					if (strcomputername == string.Empty)
					{
						// A user with no computer is stored through USER_PUT_DETAILS with
						// COMPUTER_ID 0 and LOGIN_STATUS 0; users with a computer go through
						// USER_SET_DETAILS by name with LOGIN_STATUS 1.
						status = "0";
						sp = "USER_PUT_DETAILS";
						dt_Dummy.InsertParam("@COMPUTER_ID", "0");
					}
					else
					{
						dt_Dummy.InsertParam("@COMPUTER_NAME", strcomputername);
					}
					dt_Dummy.InsertParam("@USER_NAME", strUserName);
					dt_Dummy.InsertParam("@LOGIN_STATUS", status);
					dt_Dummy.InsertParam("@LOGIN_DESCRIPTION", strLoginDesc);

					// The first result row gives the target USER_ID; no row throws and ends all
					// user migration through the catch.
					strUserId = generalmethods.SearchStoredProcedureDataTable(sp, dt_Dummy).Rows[0]["USER_ID"].ToString();

					// Passes "1" as the group type, matching the GROUP_TYPE = 1 filter of the
					// read.
					strgroupid = generalmethods.GetGroupID(tblForMigration.Rows[iLoopcount]["GROUP_NAME"].ToString(), "1");
					strUpdateGroupId = " UPDATE USER_TABLE" + " SET GROUP_ID = " + strgroupid + " WHERE USER_ID=" + strUserId;
					generalmethods.ExecuteQuery(strUpdateGroupId);
					#region "User Features"
					// strUserName is already quote-doubled, so it is placed straight into the
					// literal.
					string strSelectUserFeature = "SELECT UT.USER_NAME,UF.EBC,UF.EBR,UF.EAP,UF.EPM FROM USER_FEATURES UF INNER JOIN USER_TABLE UT ON UT.USER_ID = UF.USER_ID WHERE UPPER(UT.USER_NAME)=UPPER('" + strUserName + "')";
					// The switch must flip to the source for this one read and back to the target
					// right after, or the following lookups and updates would go to the wrong
					// side.
					Config.g_isdbFBorSQL = 0;
					DataTable tblUserFeatureTable = generalmethods.ExecuteQueryDataTable(strSelectUserFeature);
					Config.g_isdbFBorSQL = Config.g_intDataBaseType;
					string strUserId1 = "";
					for (int i2 = 0; i2 <= tblUserFeatureTable.Rows.Count - 1; i2++)
					{
						// Looks up the user's target id by name; this runs outside the inner try,
						// so a missing user throws on Rows[0] and ends the outer loop.
						string strUserId2 = generalmethods.ExecuteQueryDataTable("SELECT USER_ID FROM USER_TABLE " + " WHERE UPPER(USER_NAME) =UPPER('" + generalmethods.checkForSingleQuotes(tblUserFeatureTable.Rows[i2]["USER_NAME"].ToString()) + "')").Rows[0][0].ToString();
						strUserId1 = string.IsNullOrEmpty(strUserId2) ? "" : strUserId2;
						if (strUserId1 != string.Empty)
						{
							try
							{
								// Errors in this UPDATE are swallowed by the empty catch, so a
								// failed feature copy leaves no trace and the loop goes on.
								strUserCheck = "UPDATE USER_FEATURES SET " + "[EBC] =" + tblUserFeatureTable.Rows[i2]["EBC"].ToString() + ", [EBR] = " + tblUserFeatureTable.Rows[i2]["EBR"].ToString() + ", " + "[EAP] =" + tblUserFeatureTable.Rows[i2]["EAP"].ToString() + ", [EPM] =" + tblUserFeatureTable.Rows[i2]["EPM"].ToString() + " WHERE USER_ID =" + strUserId1;
								generalmethods.ExecuteQuery(strUserCheck);
							}
							catch (Exception)
							{
							}
						}
					}
					#endregion

					string strupdationoptions = "";
					strUpdateGroupId = strupdationoptions;
					strUserId = strupdationoptions;
					strgroupid = strupdationoptions;

					// Pauses 5 ms per row, so 1,000 rows add about five seconds.
					Thread.Sleep(5);
					isSettingMigrated = true;


				}

			}
			catch (Exception e)
			{
				generalmethods.LogException(e);
				Config.g_cSTRTABLES = "Unable to insert user " + strUserName;
				System.Windows.Forms.MessageBox.Show("Unable to migrate user table to SQL database. Please contact technical support.", "BelreRix", MessageBoxButtons.OK, MessageBoxIcon.Error);
				// Application.Exit asks the message loops to close; this method still goes on to
				// the status text and return below.
				System.Windows.Forms.Application.Exit();
			}
			// The count is of rows read, which counts a user once per linked computer.
			generalmethods.UpdateUI_Text("Migrate " + tblForMigration.Rows.Count.ToString() + " Users...");

			return isSettingMigrated;
		}

		/// <summary>
		/// Re-links target users to target groups by name. It sets the switch to 0 first and
		/// fetches the group id before updating. When no target group matches, no update runs and
		/// the user keeps its GROUP_ID; when several match, each runs in turn and the last one
		/// wins. Leaves the switch on the target side and always returns true.
		/// </summary>
		public bool updateUserGroupID()
		{
			GeneralMethods generalmethods = new GeneralMethods();
			DataTable tblGroupTable = null;
			DataTable dtGroupIds = null;
			Config.g_isdbFBorSQL = 0;
			string strQuery = "";
			string strQuery1 = "";

			try
			{
				strQuery = " SELECT GT.GROUP_NAME,UT.USER_NAME" + " FROM USER_TABLE UT " + "INNER JOIN GROUP_TABLE GT ON GT.GROUP_ID = UT.GROUP_ID" + " WHERE GT.GROUP_TYPE = 1";
				tblGroupTable = new DataTable();
				tblGroupTable = generalmethods.ExecuteQueryDataTable(strQuery);
				Config.g_isdbFBorSQL = Config.g_intDataBaseType;
				dtGroupIds = new DataTable();
				for (int iloopcount = 0; iloopcount <= tblGroupTable.Rows.Count - 1; iloopcount++)
				{
					strQuery1 = "SELECT GROUP_ID FROM GROUP_TABLE WHERE UPPER(GROUP_NAME) = UPPER('" + tblGroupTable.Rows[iloopcount]["GROUP_NAME"].ToString().Replace("'", "''") + "')";
					dtGroupIds = generalmethods.ExecuteQueryDataTable(strQuery1);
					strQuery = "";
					for (int iloopcount1 = 0; iloopcount1 <= dtGroupIds.Rows.Count - 1; iloopcount1++)
					{
						strQuery = "UPDATE USER_TABLE SET GROUP_ID = " + dtGroupIds.Rows[iloopcount1]["GROUP_ID"].ToString() + " " + "WHERE UPPER(USER_NAME) = UPPER('" + tblGroupTable.Rows[iloopcount]["USER_NAME"].ToString().Replace("'", "''") + "')";
						generalmethods.ExecuteQuery(strQuery);
					}
				}
			}
			catch (Exception e)
			{
				generalmethods.LogException(e);
			}
			return true;
		}

		/// <summary>
		/// Copies the per-user internet settings and then the reporter settings, both keyed through
		/// MIGRATIONTABLE's user ids. Each Fetch method handles its own errors, and their results
		/// are discarded.
		/// </summary>
		public void UpdateUserTriggerTables()
		{
			GeneralMethods generalmethods = new GeneralMethods();
			obviTor dt_Dummy = new obviTor();
			try
			{
				FetchUserInternetTable();
				FetchReporterTable();
			}
			catch (Exception e)
			{
				generalmethods.LogException(e);
			}
		}

		/// <summary>
		/// User counterpart of getComputerID: it matches names ignoring case, treats null as empty
		/// and runs under the current switch. If the query throws, it returns the empty table
		/// created before the query.
		/// </summary>
		private DataTable getUserID(string strUserName)
		{
			GeneralMethods obj = new GeneralMethods();
			DataTable tblCompUser = null;
			string strQuery = "";
			try
			{
				strQuery = " SELECT UT.USER_ID, UT.USER_NAME FROM USER_TABLE UT WHERE UPPER(UT.USER_NAME) = UPPER('" + (strUserName ?? string.Empty).Replace("'", "''") + "');";
				tblCompUser = new DataTable();
				tblCompUser = obj.ExecuteQueryDataTable(strQuery);
			}
			catch (Exception e)
			{
				obj.LogException(e);
			}
			return tblCompUser;
		}



		#region "User_INTERNET_TABLE"
		/// <summary>
		/// Reads INTERNET_TABLE rows with OBJECT_TYPE 2 joined on FB_USER_ID, attaching
		/// SQL_USER_ID. A user linked to several computers has several MIGRATIONTABLE rows, so its
		/// update is repeated once per link.
		/// </summary>
		private DataTable FetchUserInternetTable()
		{
			Config.g_isdbFBorSQL = 0;
			GeneralMethods obj = new GeneralMethods();
			DataTable tblInternetTable = null;
			string strFetchBlockTable = "";
			try
			{
				strFetchBlockTable = " SELECT MT.USER_NAME,MT.SQL_USER_ID, IT.INTERNET_ON,IT.TIMER_STARTTIME,IT.TIMER_PERIOD,IT.TIMER_TYPE,IT.SCHEDULE_TYPE, " +
										" IT.SET_INTERNET_ON,IT.PREV_SCHEDULE_TYPE,IT.INTERNET_MESSAGE,IT.QUOTA,IT.QUOTA_MESSAGE, " +
										" IT.QUOTA_SESSION,IT.QUOTA_ON,IT.TEMP_QUOTA,IT.USER_NOTIFICATION,IT.TEMP_QUOTA_DATE, " +
										" IT.NOTIFY_TIME,IT.INTERNET_ACTIVITY " +
										" FROM INTERNET_TABLE IT " +
										" INNER JOIN MIGRATIONTABLE MT ON MT.FB_USER_ID = IT.OBJECT_ID " +
										"  WHERE IT.OBJECT_TYPE = 2;";
				tblInternetTable = new DataTable();
				tblInternetTable = obj.ExecuteQueryDataTable(strFetchBlockTable);
				UpdateUserInternetTable(tblInternetTable);
			}
			catch (Exception e)
			{
				obj.LogException(e);
			}
			return tblInternetTable;
		}

		/// <summary>
		/// Same field handling as Update_Computer_InternetTable, but keyed on the target user id
		/// with OBJECT_TYPE 2. Each row has its own try: a failing row is logged, the result
		/// becomes -9 and the loop moves on.
		/// </summary>
		private int UpdateUserInternetTable(DataTable dt)
		{
			Config.g_isdbFBorSQL = Config.g_intDataBaseType;
			obviTor dt_Param = new obviTor();
			GeneralMethods obj = new GeneralMethods();
			DataTable tblInMig = new DataTable();
			string USER_ID, internetOn, temp_st, temp_pr, timertype, scheduletype, setinternet, prevscheduletype, internetmessage, quota, quotamessage, quotasession;
			string quotaon, tempquota, usernotification, temp_Qd, notifytime, internetactivity;
			int result = 0;
			try
			{
				for (int i = 0; i <= dt.Rows.Count - 1; i++)
				{
					try
					{
						USER_ID = dt.Rows[i]["SQL_USER_ID"].ToString();
						internetOn = obj.CheckStringIsEmpty(dt.Rows[i]["INTERNET_ON"].ToString(), "1");
						temp_st = obj.CheckStringIsEmpty(dt.Rows[i]["TIMER_STARTTIME"].ToString(), " ");
						if (temp_st != string.Empty)
						{
							temp_st = obj.getDateTime(temp_st);
						}
						temp_pr = obj.CheckStringIsEmpty(dt.Rows[i]["TIMER_PERIOD"].ToString(), " ");
						if (temp_pr != string.Empty)
						{
							temp_pr = obj.getDateTime(temp_pr);
						}
						timertype = obj.CheckStringIsEmpty(dt.Rows[i]["TIMER_TYPE"].ToString(), "0");
						scheduletype = obj.CheckStringIsEmpty(dt.Rows[i]["SCHEDULE_TYPE"].ToString(), "0");
						setinternet = obj.CheckStringIsEmpty(dt.Rows[i]["SET_INTERNET_ON"].ToString(), "0");
						prevscheduletype = obj.CheckStringIsEmpty(dt.Rows[i]["PREV_SCHEDULE_TYPE"].ToString(), "0");
						internetmessage = obj.CheckStringIsEmpty("'" + dt.Rows[i]["INTERNET_MESSAGE"].ToString().Replace("'", "''") + "'", "' '");
						quota = obj.CheckStringIsEmpty(dt.Rows[i]["QUOTA"].ToString(), "0");
						quotamessage = obj.CheckStringIsEmpty("'" + dt.Rows[i]["QUOTA_MESSAGE"].ToString().Replace("'", "''") + "'", "' '");
						quotasession = obj.CheckStringIsEmpty(dt.Rows[i]["QUOTA_SESSION"].ToString(), "0");
						quotaon = obj.CheckStringIsEmpty(dt.Rows[i]["QUOTA_ON"].ToString(), "0");
						tempquota = obj.CheckStringIsEmpty(dt.Rows[i]["TEMP_QUOTA"].ToString(), "0");
						usernotification = obj.CheckStringIsEmpty(dt.Rows[i]["USER_NOTIFICATION"].ToString(), "1");
						temp_Qd = obj.CheckStringIsEmpty(dt.Rows[i]["TEMP_QUOTA_DATE"].ToString(), " ");
						if (temp_Qd != string.Empty)
						{
							temp_Qd = obj.getDateTime(temp_Qd);
						}
						notifytime = obj.CheckStringIsEmpty(dt.Rows[i]["NOTIFY_TIME"].ToString(), "0");
						internetactivity = obj.CheckStringIsEmpty(dt.Rows[i]["INTERNET_ACTIVITY"].ToString(), "1");
						string strInsertBlockTable = " UPDATE INTERNET_TABLE SET " + "INTERNET_ON = " + internetOn + ",TIMER_STARTTIME = '" + temp_st + "', TIMER_PERIOD = '" + temp_pr + "'," +
										"TIMER_TYPE = " + timertype + ",SCHEDULE_TYPE = " + scheduletype + ", SET_INTERNET_ON = " + setinternet + "," +
										"PREV_SCHEDULE_TYPE = " + prevscheduletype + ",INTERNET_MESSAGE = " + internetmessage + ", QUOTA = " + quota + "," +
										"QUOTA_MESSAGE = " + quotamessage + ", QUOTA_SESSION = " + quotasession + ",QUOTA_ON = " + quotaon + ", " +
										"TEMP_QUOTA = " + tempquota + ",USER_NOTIFICATION = " + usernotification + ",TEMP_QUOTA_DATE = '" + temp_Qd + "',  " +
										"NOTIFY_TIME = " + notifytime + ", INTERNET_ACTIVITY = " + internetactivity +
										" WHERE   OBJECT_ID = " + USER_ID + " AND   OBJECT_TYPE= 2;";
						obj.ExecuteQuery(strInsertBlockTable);
					}
					catch (Exception e)
					{
						obj.LogException(e);
						result = -9;
					}
				}
			}
			catch (Exception e)
			{
				obj.LogException(e);
				result = -8;
			}
			finally
			{
				Config.g_isdbFBorSQL = 0;
			}
			return result;
		}
		#endregion

		#region "User_REPORTER_TABLE"
		/// <summary>
		/// Reads the source REPORTER_TABLE rows for users (OBJECT_TYPE 2) with their target user
		/// ids and passes them to UpdateReporterTable.
		/// </summary>
		private DataTable FetchReporterTable()
		{
			Config.g_isdbFBorSQL = 0;
			GeneralMethods obj = new GeneralMethods();
			DataTable tblReporter = null;
			string strFetchBlockTable = "";
			try
			{
				strFetchBlockTable = " SELECT UT.USER_NAME,UT.SQL_USER_ID, RT.SHOW_WARNING_MESSAGE,RT.UPLOAD_MESSAGE,RT.LAST_UPLOADED_TIME,RT.UPLOAD_TIME, " +
									" RT.ENABLE_TRACK_SCH,RT.ENABLE_UPLOAD_SCH,RT.ENABLE_EMAIL_SCH " +
									" FROM REPORTER_TABLE RT INNER JOIN MIGRATIONTABLE UT ON UT.FB_USER_ID = RT.OBJECT_ID " +
									" WHERE RT.OBJECT_TYPE = 2;";
				tblReporter = new DataTable();
				tblReporter = obj.ExecuteQueryDataTable(strFetchBlockTable);
				UpdateReporterTable(tblReporter);
			}
			catch (Exception e)
			{
				obj.LogException(e);
			}
			return tblReporter;
		}

		/// <summary>
		/// Copies the warning flag, upload message and three schedule flags onto each target user's
		/// REPORTER_TABLE row. Returns 0, -9 or -8 as the other Update methods do and resets the
		/// switch in the finally.
		/// </summary>
		private int UpdateReporterTable(DataTable dt)
		{
			Config.g_isdbFBorSQL = Config.g_intDataBaseType;
			obviTor dt_Param = new obviTor();
			GeneralMethods obj = new GeneralMethods();
			DataTable tblInMig = new DataTable();
			string status, message, enabletrack, enableupload, enableemail, userid;
			int result = 0;
			try
			{
				for (int i = 0; i <= dt.Rows.Count - 1; i++)
				{
					try
					{
						userid = dt.Rows[i]["SQL_USER_ID"].ToString();
						status = obj.CheckStringIsEmpty(dt.Rows[i]["SHOW_WARNING_MESSAGE"].ToString().Replace("'", "''"), "0");
						message = obj.CheckStringIsEmpty("'" + dt.Rows[i]["UPLOAD_MESSAGE"].ToString().Replace("'", "''") + "'", "' '");
						obj.CheckStringIsEmpty(dt.Rows[i]["LAST_UPLOADED_TIME"].ToString(), DateTime.Now.Ticks.ToString());
						obj.CheckStringIsEmpty(dt.Rows[i]["UPLOAD_TIME"].ToString(), DateTime.Now.Ticks.ToString());
						enabletrack = obj.CheckStringIsEmpty(dt.Rows[i]["ENABLE_TRACK_SCH"].ToString(), "0");
						enableupload = obj.CheckStringIsEmpty(dt.Rows[i]["ENABLE_UPLOAD_SCH"].ToString(), "0");
						enableemail = obj.CheckStringIsEmpty(dt.Rows[i]["ENABLE_EMAIL_SCH"].ToString(), "0");
						// Only these five columns are written; LAST_UPLOADED_TIME and UPLOAD_TIME
						// on the target keep whatever they already hold.
						string strInsertBlockTable = " UPDATE REPORTER_TABLE SET " + "SHOW_WARNING_MESSAGE = " + status + ", UPLOAD_MESSAGE = " + message + ", ENABLE_TRACK_SCH = " + enabletrack + ",  " +
										"ENABLE_UPLOAD_SCH = " + enableupload + ", ENABLE_EMAIL_SCH = " + enableemail +
										" WHERE   OBJECT_ID = " + userid + " AND   OBJECT_TYPE= 2;";
						obj.ExecuteQuery(strInsertBlockTable);
					}
					catch (Exception e)
					{
						obj.LogException(e);
						result = -9;
					}
				}
			}
			catch (Exception e)
			{
				obj.LogException(e);
				result = -8;
			}
			finally
			{
				Config.g_isdbFBorSQL = 0;
			}
			return result;
		}

		#endregion

		/// <summary>
		/// Recreates each source computer-user link on the target, then records the old and new ids
		/// in MIGRATIONTABLE on the source and in Config.g_DicCUID. Each row has its own try. The
		/// return value is set by the last row: true if it completed, false if it threw or if there
		/// were no rows.
		/// </summary>
		public bool InsertIntoComputerUserTable()
		{
			bool isSettingMigrated = false;
			string strCUID = "";

			GeneralMethods generalmethods = new GeneralMethods();
			obviTor dt_Dummy = new obviTor();
			DataTable tblForMigration = null;
			DataTable dtSQLCUID = null;
			Config.g_isdbFBorSQL = 0;
			// Inner joins drop links whose computer or user row is missing on the source.
			string strUserCheck = "SELECT CUT.COMPUTER_USER_ID,CUT.COMPUTER_ID, CT.COMPUTER_NAME, CUT.USER_ID, UT.USER_NAME, CUT.LOGIN_STATUS, CUT.LOGIN_TIME,CUT.LOGOFF_TIME, " +
					" CT.GROUP_ID AS COMPUTER_GROUPID, UT.GROUP_ID AS USER_GROUPID " +
					" FROM COMPUTER_USER_TABLE CUT " +
					"  INNER JOIN COMPUTER_TABLE CT ON CT.COMPUTER_ID = CUT.COMPUTER_ID" +
					"  INNER JOIN USER_TABLE UT ON UT.USER_ID = CUT.USER_ID" +
					"  ";
			string strInstertCheck = "";
			string strSelectSQLCUID = "";
			string strCheckCUID = "";

			string strcomputername = "";
			string strUserName = "";
			string strFBCUID = "";
			string strGroupid = "";
			string strGroupid1 = "";
			string strSQLGroupid = "";
			string strSQLGroupid1 = "";
			tblForMigration = generalmethods.ExecuteQueryDataTable(strUserCheck);
			generalmethods.UpdateUI_Text("Migrating COMPUTER_USERS relation....    ");
			Config.g_isdbFBorSQL = Config.g_intDataBaseType;
			// Each row runs in its own try, so one failure skips only that link.
			for (int iloopcount = 0; iloopcount <= tblForMigration.Rows.Count - 1; iloopcount++)
			{
				try
				{
					// Builds a obviTor and discards it; no parameters are used in this loop.
					new obviTor();
					dtSQLCUID = new DataTable();
					strcomputername = generalmethods.checkForSingleQuotes(tblForMigration.Rows[iloopcount]["COMPUTER_NAME"].ToString());
					strUserName = generalmethods.checkForSingleQuotes(tblForMigration.Rows[iloopcount]["USER_NAME"].ToString());
					strFBCUID = tblForMigration.Rows[iloopcount]["COMPUTER_USER_ID"].ToString();
					strGroupid = tblForMigration.Rows[iloopcount]["COMPUTER_GROUPID"].ToString();
					strGroupid1 = tblForMigration.Rows[iloopcount]["USER_GROUPID"].ToString();
					// Needed on every pass because the MIGRATIONTABLE insert below sets the switch
					// to 0.
					Config.g_isdbFBorSQL = Config.g_intDataBaseType;
					// MAX always returns one row. With no exact name match it is NULL, the id
					// becomes empty text and the COUNT query below fails, sending the row to the
					// catch. This equality match is not wrapped in UPPER, unlike the lookup
					// further down.
					strCheckCUID = "SELECT MAX(COMPUTER_ID) FROM COMPUTER_TABLE CT WHERE CT.COMPUTER_NAME ='" + strcomputername + "'";
					string strSqlComputerId = generalmethods.ExecuteQueryDataTable(strCheckCUID).Rows[0][0].ToString();
					strCheckCUID = "SELECT MAX(USER_ID) FROM USER_TABLE UT WHERE UT.USER_NAME = '" + strUserName + "'";
					string strSqlUserid = generalmethods.ExecuteQueryDataTable(strCheckCUID).Rows[0][0].ToString();
					strCheckCUID = "SELECT COUNT(COMPUTER_USER_ID) FROM COMPUTER_USER_TABLE WHERE COMPUTER_ID =" + strSqlComputerId + " AND USER_ID =" + strSqlUserid;

					// COUNT comes back as text and is converted; a link already present on the
					// target is not inserted again.
					object count = generalmethods.ExecuteQueryDataTable(strCheckCUID).Rows[0][0].ToString();
					if (Convert.ToInt32(count) <= 0)
					{
						strInstertCheck = "INSERT INTO COMPUTER_USER_TABLE " + "(COMPUTER_ID,USER_ID, LOGIN_STATUS) " + " VALUES (" + strSqlComputerId + " ," + strSqlUserid + "," + tblForMigration.Rows[iloopcount]["LOGIN_STATUS"].ToString() + ")";
						generalmethods.ExecuteQuery(strInstertCheck);
					}

					// Re-reads the link with case-insensitive names to get the target
					// COMPUTER_USER_ID and both group ids; if several rows match, only the first
					// is used.
					strSelectSQLCUID = "SELECT CUT.COMPUTER_USER_ID, CUT.COMPUTER_ID, CUT.USER_ID , " + " CT.GROUP_ID AS COMPUTER_GROUPID, UT.GROUP_ID AS USER_GROUPID" + "  FROM COMPUTER_USER_TABLE CUT  " + "  INNER JOIN COMPUTER_TABLE CT ON CT.COMPUTER_ID=CUT.COMPUTER_ID" + "  INNER JOIN USER_TABLE UT ON UT.USER_ID = CUT.USER_ID" + "  WHERE UPPER(CT.COMPUTER_NAME) = UPPER('" + strcomputername + "') AND UPPER(UT.USER_NAME) = UPPER('" + strUserName + "')";

					dtSQLCUID = generalmethods.ExecuteQueryDataTable(strSelectSQLCUID);

					strCUID = dtSQLCUID.Rows[0]["COMPUTER_USER_ID"].ToString();
					strSQLGroupid = dtSQLCUID.Rows[0]["COMPUTER_GROUPID"].ToString();
					strSQLGroupid1 = dtSQLCUID.Rows[0]["USER_GROUPID"].ToString();
					Config.g_isdbFBorSQL = 0;
					// Example: source link 7 between computer 3 and user 12, which became link 41
					// between computer 5 and user 9, is stored as FB 7,3,12 and SQL 41,5,9, plus
					// both names and the four group ids. The Fetch methods join on these columns.
					strInstertCheck = "INSERT INTO MIGRATIONTABLE" + "(FB_CUID,FB_COMPUTER_ID,FB_USER_ID,COMPUTER_NAME, USER_NAME, " + " SQL_CUID,SQL_COMPUTER_ID,SQL_USER_ID, " + " FB_COMPUTER_GROUP_ID,FB_USER_GROUP_ID, SQL_COMPUTER_GROUP_ID,SQL_USER_GROUP_ID) " + "VALUES (" + strFBCUID + "," + tblForMigration.Rows[iloopcount]["COMPUTER_ID"].ToString() + ", " + tblForMigration.Rows[iloopcount]["USER_ID"].ToString() + ",'" + strcomputername + "','" + strUserName + "'," + strCUID + "," + strSqlComputerId + "," + strSqlUserid + "," + strGroupid + "," + strGroupid1 + "," + strSQLGroupid + "," + strSQLGroupid1 + ")";
					generalmethods.ExecuteQuery(strInstertCheck);
					// Maps source link id to target link id, e.g. 7 to 41. A failure here comes
					// after the MIGRATIONTABLE row was written, so that row stays even though this
					// link counts as failed.
					Config.g_DicCUID.Add(Convert.ToInt32(strFBCUID), Convert.ToInt32(strCUID));
					isSettingMigrated = true;
				}
				catch (Exception e)
				{
					Config.g_cSTRTABLES = "Unable to insert computer_User linker ComputerName: " + strcomputername + " and User:" + strUserName;
					generalmethods.LogException(e);
					isSettingMigrated = false;
				}
			}
			// The switch is left at 0 if the last row got past the MIGRATIONTABLE step, otherwise
			// on the target side.
			generalmethods.UpdateUI_Text("Migrated " + tblForMigration.Rows.Count.ToString() + " rows");
			return isSettingMigrated;
		}

		/// <summary>
		/// Sets the switch to the literal 1 rather than Config.g_intDataBaseType and leaves it
		/// there. It then clears LOGIN_STATUS on every COMPUTER_USER_TABLE row of whichever
		/// database that value selects. Errors are not caught here.
		/// </summary>
		internal void UpdateUserLoginStatus()
		{
			GeneralMethods generalmethods = new GeneralMethods();
			Config.g_isdbFBorSQL = 1;
			string strUserCheck = "UPDATE COMPUTER_USER_TABLE SET LOGIN_STATUS = 0";
			generalmethods.ExecuteQuery(strUserCheck);
		}
		#endregion
	}
}
