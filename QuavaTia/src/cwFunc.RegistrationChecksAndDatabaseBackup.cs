using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using FirebirdSql.Data.Services;
using Microsoft.VisualBasic;
using Microsoft.Win32;

namespace QuavaTia
{
	/// <summary>
	/// The daily licence work, the alert and backup upkeep and the per-computer licence details
	/// sent to clients.
	/// </summary>
	public partial class cwFunc
	{
		#region Licence
		/// <summary>
		/// Counts the days left of every registered solution down as the console's rule does
		/// (BelreRix registration.EvaluateReg): the whole days from the row's last access are taken
		/// off, a clock behind the last access costs one day instead of adding days back, and the
		/// count and the new last access are stored encrypted. A permanent registration (9999 days)
		/// is left alone. With no registration at all the install is unregistered and nothing changes.
		/// </summary>
		public void CheckRegistration()
		{
			cwReg.registration objReg = new cwReg.registration();
			DataTable objDT = null;
			cwDB objDB = null;
			obviTor objParam = null;
			DateTime dtLast;
			int intDaysLeft = 0;
			int intOld = 0;
			try
			{
				objDT = objReg.getReg();
				if (objDT.Rows.Count == 0)
				{
					clsLogToFile.WriteFile("Registration: no solution is registered.", clsLogToFile.LOGTYPE.bcLogWarning, true);
				}
				foreach (DataRow dr in objDT.Rows)
				{
					if (!int.TryParse(Config.g_objCrypto.DecryptString(Convert.ToString(dr["DAYS_MORE"])), out intDaysLeft) || intDaysLeft == 9999 || intDaysLeft <= 0)
					{
						continue;
					}
					// No readable last access counts as now: no days are taken off this time.
					if (!DateTime.TryParse(Config.g_objCrypto.DecryptString(Convert.ToString(dr["LAST_ACCESSED"])), out dtLast))
					{
						dtLast = DateTime.Now;
					}
					intOld = (DateTime.Today - dtLast.Date).Days;
					intDaysLeft = Math.Max(0, intOld < 0 ? intDaysLeft - 1 : intDaysLeft - intOld);
					objDB = new cwDB();
					objParam = new obviTor();
					objParam.InsertParam("@LAST_ACCESSED", Config.g_objCrypto.EncryptString(Strings.Format(DateTime.Now, "MM/dd/yyyy hh:mm:ss tt")));
					objParam.InsertParam("@DAYS_MORE", Config.g_objCrypto.EncryptString(Convert.ToString(intDaysLeft)));
					objParam.InsertParam("@SOLUTION", Convert.ToString(dr["SOLUTION_OUT"]));
					objParam.InsertParam("@STOP_DATE", dr["STOP_DATE"] == DBNull.Value ? null : Strings.Format(Convert.ToDateTime(dr["STOP_DATE"]), "MM/dd/yyyy HH:mm:ss"));
					objDB.ExecuteStoredProcedure("REGISTRATION_SET_DAYS_MORE", objParam);
					clsLogToFile.WriteFile("Registration: solution " + Convert.ToString(dr["SOLUTION_OUT"]) + " has " + intDaysLeft + " days left.", clsLogToFile.LOGTYPE.bcLogInfo, true);
				}
			}
			catch (Exception ex)
			{
				clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			}
		}

		/// <summary>
		/// The category filtering trial runs 14 days from the date stored beside its key: the days
		/// left are written to the subscription each day.
		/// </summary>
		public void CheckCFRegistration()
		{
			cwDB objDB = null;
			obviTor objParam = null;
			DateTime dtInstalled;
			int intDaysLeft = 0;
			try
			{
				if (getCategoryFilterLicenseCount() == 0 || GetCFlagSubscriptionKey() == "")
				{
					return;
				}
				dtInstalled = GetCFlagDate();
				intDaysLeft = GetDaysLeft_CFlagDate(dtInstalled);
				objDB = new cwDB();
				objParam = new obviTor();
				objParam.InsertParam("@LAST_ACCESSED", Config.g_objCrypto.EncryptString(DateTime.Now.ToString()));
				objParam.InsertParam("@DAYS_MORE", Config.g_objCrypto.EncryptString(Convert.ToString(intDaysLeft)));
				objParam.InsertParam("@STOP_DATE", Strings.Format(dtInstalled.AddDays(14), "MM/dd/yyyy"));
				objDB.ExecuteStoredProcedure("CF_REGISTRATION_SET_DAYS_MORE", objParam);
			}
			catch (Exception ex)
			{
				clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			}
		}

		public bool ContentFilterSubscriptionExist()
		{
			return Config.g_objCompUser.ContentSubscriptionExist();
		}

		/// <summary>
		/// The solutions of one computer (AP, BC, BR, PM columns, 1 for enabled) from
		/// COMPUTER_FEATURES_GET_ALL.
		/// </summary>
		public DataTable getComputerFeatures(string strComputerID)
		{
			cwDB objDB = new cwDB();
			obviTor objParam = new obviTor();
			DataTable objDT = null;
			objParam.InsertParam("@SEARCH_KEYWORD", "");
			objDT = objDB.SearchStoredProcedureDataTable("COMPUTER_FEATURES_GET_ALL", objParam);
			if (objDT == null)
			{
				return new DataTable();
			}
			DataView dvComputer = new DataView(objDT);
			dvComputer.RowFilter = "COMPUTER_ID = " + Convert.ToInt32(strComputerID);
			return dvComputer.ToTable();
		}

		/// <summary>
		/// The licence flags a client may use: a solution enabled for the computer counts only
		/// while that solution is registered with days left.
		/// </summary>
		public void GetNewLcmDetails(string strComputerID, ref short intAPLic, ref short intBCLic, ref short intBRLic, ref short intPMLic)
		{
			DataTable objDT = getComputerFeatures(strComputerID);
			intAPLic = 0;
			intBCLic = 0;
			intBRLic = 0;
			intPMLic = 0;
			foreach (DataRow dr in objDT.Rows)
			{
				intAPLic = (short)(Convert.ToInt32(dr["AP"]) == 1 && Config.g_objCompUser.getDaysLeft(0) > 0 ? 1 : 0);
				intBCLic = (short)(Convert.ToInt32(dr["BC"]) == 1 && Config.g_objCompUser.getDaysLeft(1) > 0 ? 1 : 0);
				intBRLic = (short)(Convert.ToInt32(dr["BR"]) == 1 && Config.g_objCompUser.getDaysLeft(2) > 0 ? 1 : 0);
				intPMLic = (short)(Convert.ToInt32(dr["PM"]) == 1 && Config.g_objCompUser.getDaysLeft(3) > 0 ? 1 : 0);
			}
		}

		/// <summary>
		/// A system date earlier than the last day the server ran means the clock was turned back;
		/// it is logged. The registration days are not counted back up for it: CheckRegistration,
		/// run before, takes one day off a registration last accessed later than now.
		/// </summary>
		public void checkApplicationCurrentDateElapsedStatus()
		{
			if (Config.dtCurrDate != DateTime.MinValue && DateTime.Today < Config.dtCurrDate)
			{
				clsLogToFile.WriteFile("System date " + Strings.Format(DateTime.Today, "MM/dd/yyyy") + " is earlier than the last run " + Strings.Format(Config.dtCurrDate, "MM/dd/yyyy") + ".", clsLogToFile.LOGTYPE.bcLogWarning, true);
			}
			if (Config.g_CurrentDateTimeFromInternetServer != DateTime.MinValue && (Config.g_CurrentDateTimeFromInternetServer.Date - DateTime.Today).Days > 1)
			{
				clsLogToFile.WriteFile("System date is behind the time server's " + Strings.Format(Config.g_CurrentDateTimeFromInternetServer, "MM/dd/yyyy") + ".", clsLogToFile.LOGTYPE.bcLogWarning, true);
			}
		}

		/// <summary>
		/// Asks the time server named by the registry value TimeServer (SNTP, UDP 123). Without one,
		/// or without an answer in 5 seconds, DateTime.MinValue comes back.
		/// </summary>
		public DateTime GetCurrentDateTimeFromInternetServer()
		{
			RegistryKey objKey = null;
			string strServer = "";
			byte[] bytNtp = new byte[48];
			try
			{
				objKey = Registry.LocalMachine.OpenSubKey(Config.g_strRegistryPath);
				strServer = objKey == null ? "" : Convert.ToString(objKey.GetValue("TimeServer"));
				if (strServer == "")
				{
					return DateTime.MinValue;
				}
				bytNtp[0] = 0x1B;
				using (UdpClient objClient = new UdpClient())
				{
					objClient.Client.ReceiveTimeout = 5000;
					objClient.Connect(strServer, 123);
					objClient.Send(bytNtp, bytNtp.Length);
					IPEndPoint ipRemote = null;
					bytNtp = objClient.Receive(ref ipRemote);
				}
				ulong lngSeconds = ((ulong)bytNtp[40] << 24) | ((ulong)bytNtp[41] << 16) | ((ulong)bytNtp[42] << 8) | bytNtp[43];
				return new DateTime(1900, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(lngSeconds).ToLocalTime();
			}
			catch (Exception ex)
			{
				clsLogToFile.WriteFile("Time server " + strServer + ": " + ex.Message, clsLogToFile.LOGTYPE.bcLogWarning, true);
				return DateTime.MinValue;
			}
		}
		#endregion

		#region Passwords and alerts
		public void RemovePreviousPasswords()
		{
			cwDB objDB = new cwDB();
			objDB.ExecuteStoredProcedure("PREVIOUS_PASSWORD_REMOVE", new obviTor());
		}

		/// <summary>
		/// At midnight the URL hit counts of every alert start again from 0, so each alert can be
		/// sent once a day.
		/// </summary>
		public void ResetAlertTime()
		{
			try
			{
				if (DateTime.Now.Hour == 0 && DateTime.Now.Minute == 0)
				{
					galteRen.clsProcessUpload.updateAlertSettings();
				}
			}
			catch (Exception ex)
			{
				clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			}
		}
		#endregion

		#region Backup
		/// <summary>
		/// Backups go to Backup\ beside the program unless the settings name another folder.
		/// </summary>
		public void setDBBackupPath()
		{
			cwDB objDB = null;
			obviTor objParam = null;
			DataSet objSettings = null;
			try
			{
				objSettings = GetBackupSchedulerDetails();
				foreach (DataRow dr in objSettings.Tables[0].Rows)
				{
					Config.db_backup_path = Convert.ToString(dr["BACKUP_PATH"]);
				}
				if (Config.db_backup_path.Trim() == "")
				{
					Config.db_backup_path = Path.Combine(Application.StartupPath, "Backup") + Path.DirectorySeparatorChar;
					objDB = new cwDB();
					objParam = new obviTor();
					objParam.InsertParam("@BACKUP_PATH", Config.db_backup_path);
					objDB.ExecuteStoredProcedure("SETTINGS_SET_BACKUP_PATH", objParam);
				}
				Directory.CreateDirectory(Config.db_backup_path);
				setNextBackupScheduleTime();
			}
			catch (Exception ex)
			{
				clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			}
		}

		/// <summary>
		/// Backs the database up into the backup folder as CWNPFB_yyyyMMdd_HHmm.CWD: Firebird through
		/// its backup service, SQL Server with BACKUP DATABASE.
		/// </summary>
		public void BackupDatabase()
		{
			string strFile = Path.Combine(Config.db_backup_path, "CWNPFB_" + DateTime.Now.ToString("yyyyMMdd_HHmm") + ".CWD");
			cwDB objDB = new cwDB();
			Directory.CreateDirectory(Config.db_backup_path);
			if (Config.g_isdbFBorSQL == 0)
			{
				FbBackup objBackup = new FbBackup(objDB.Get_ConnectionString());
				objBackup.BackupFiles.Add(new FbBackupFile(strFile));
				objBackup.Execute();
			}
			else
			{
				using (SqlConnection objCon = new SqlConnection(SQL_DBConnection.SQLConnect.GetSQLConnectionString()))
				{
					objCon.Open();
					SqlCommand objCmd = new SqlCommand("BACKUP DATABASE [" + objCon.Database + "] TO DISK = @FILE", objCon);
					objCmd.Parameters.AddWithValue("@FILE", strFile);
					objCmd.CommandTimeout = 0;
					objCmd.ExecuteNonQuery();
				}
			}
			clsLogToFile.WriteFile("Database backed up to " + strFile, clsLogToFile.LOGTYPE.bcLogInfo, true);
		}
		#endregion

		#region Advanced logs
		/// <summary>
		/// The console's Advanced Logs (ALS) is answered with the trace settings, as
		/// GET_SET_ADVANCE_LOG_SETTINGS reads them (SETVAL 1): e-mail, AccessPatrol e-mail, e-mail
		/// alert and user activity traces, troubleshooting.
		/// </summary>
		public void processAdvancedLogs(string strConsoleName)
		{
			cwDB objDB = new cwDB();
			obviTor objParam = new obviTor();
			DataTable objDT = null;
			string strSnd = Strings.Chr(11) + Config.g_strCWmsg + Strings.Chr(11) + "ALS" + Strings.Chr(11);
			objParam.InsertParam("@SETVAL", "1");
			foreach (string strTrace in new string[] { "@EMAIL_TRACE", "@AP_EMAIL_TRACE", "@EMAIL_ALERT_TRACE", "@USER_ACTIVITY_TRACE", "@TROUBLESHOOT" })
			{
				objParam.InsertParam(strTrace, "0");
			}
			objDT = objDB.SearchStoredProcedureDataTable("GET_SET_ADVANCE_LOG_SETTINGS", objParam);
			foreach (DataRow dr in objDT.Rows)
			{
				foreach (object objValue in dr.ItemArray)
				{
					strSnd = strSnd + Convert.ToString(objValue) + Strings.Chr(11);
				}
			}
			Config.g_objData.sendToConsole(strConsoleName, strSnd);
		}
		#endregion

		#region Client settings
		/// <summary>
		/// Sends a computer the client settings of its group.
		/// </summary>
		public void SendCST(string strComputer)
		{
			DataTable objComputer = Config.g_objCompUser.GetComputerIDs(strComputer);
			foreach (DataRow dr in objComputer.Rows)
			{
				Config.g_objData.sendToClient(strComputer, getClientSettingsDetails(Convert.ToString(dr["GROUP_ID"]), ""), "CWRE");
			}
		}
		#endregion
	}
}
