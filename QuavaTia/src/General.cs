using System;
using System.Data;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace QuavaTia
{
	/// <summary>
	/// Start and stop work of the server: the logs, the database, the version check and the
	/// listener ports.
	/// </summary>
	public class General
	{
		#region Logs
		/// <summary>
		/// The server log goes into Log\ beside the program; the registry paths are read first
		/// because the e-mail trace settings live there.
		/// </summary>
		public static void logOpen()
		{
			clsLogToFile.g_LogFilePath = Application.StartupPath + "\\Log";
			Config.g_objRegistry.setRegistryPath();
			clsLogToFile.CheckDebugMode();
			clsLogToFile.WriteFile("BelreRix Server " + Application.ProductVersion + " starting.", clsLogToFile.LOGTYPE.bcLogInfo, true);
		}

		public static void setDateTimeFormat()
		{
			Thread.CurrentThread.CurrentCulture = Config.g_englishCulture;
			Config.g_cLOCALCULTURE = Application.CurrentCulture;
		}

		/// <summary>
		/// Logs the version of each solution the database holds a registration for.
		/// </summary>
		public static void WriteSolutionInfoLog()
		{
			cwReg.registration objReg = new cwReg.registration();
			try
			{
				for (int intSolution = 0; intSolution <= 3; intSolution++)
				{
					clsLogToFile.WriteFile("Solution " + intSolution + ": version " + objReg.GetSolutionVersion(intSolution), clsLogToFile.LOGTYPE.bcLogInfo, true);
				}
			}
			catch (Exception ex)
			{
				clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			}
		}

		/// <summary>
		/// Logs the registration state of each solution: the check's answer and its licence count.
		/// </summary>
		public static void WriteLicenseInfoLog()
		{
			cwReg.registration objReg = new cwReg.registration();
			cwFunc objFunc = new cwFunc();
			try
			{
				for (int intSolution = 0; intSolution <= 3; intSolution++)
				{
					clsLogToFile.WriteFile("Licence " + intSolution + ": check " + objReg.RegistrationCheck(intSolution) + ", licences " + objFunc.getLicenceCount(intSolution), clsLogToFile.LOGTYPE.bcLogInfo, true);
				}
			}
			catch (Exception ex)
			{
				clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			}
		}

		/// <summary>
		/// The same solution lines into the upload (GALTEREN) e-mail log.
		/// </summary>
		public static void WriteSolutionInfoLogToCWSUPL()
		{
			cwReg.registration objReg = new cwReg.registration();
			try
			{
				for (int intSolution = 0; intSolution <= 3; intSolution++)
				{
					galteRen.clsEmailLogToFile.WriteFile("Solution " + intSolution + ": version " + objReg.GetSolutionVersion(intSolution), galteRen.clsEmailLogToFile.LOGTYPE.galterenLogInfo, true);
				}
			}
			catch (Exception ex)
			{
				clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			}
		}
		#endregion

		#region Database
		/// <summary>
		/// Finds which engine holds the data, checks the connection and marks every computer
		/// disconnected, since no client is connected to a server that is only starting.
		/// </summary>
		public static void openDB()
		{
			cwDB objDB = new cwDB();
			Config.g_objRegistry.fetchFBPort();
			Config.g_isdbFBorSQL = EvnoLor.ExecuteQueries.isdbFBorSQL();
			EvnoLor.gwConfig.g_chkdbFBorSQL = Config.g_isdbFBorSQL;
			if (!objDB.dbOpen())
			{
				throw new Exception("Could not connect to the database.", cwDB.dbopenex);
			}
			objDB.dbClose();
			clsLogToFile.WriteFile("Connected to the " + (Config.g_isdbFBorSQL == 0 ? "Firebird" : "SQL Server") + " database.", clsLogToFile.LOGTYPE.bcLogInfo, true);
			new cwFunc().initialDisconnectAllClients();
		}

		public static void closeDB()
		{
			new cwFunc().initialDisconnectAllClients();
			clsLogToFile.WriteFile("BelreRix Server stopped.", clsLogToFile.LOGTYPE.bcLogInfo, true);
		}
		#endregion

		#region Version
		public string getMyversion()
		{
			return Application.ProductVersion;
		}

		/// <summary>
		/// Compares the first intParts numbers of two dotted versions: below 0 when strVersion1 is
		/// older, 0 when equal, above 0 when newer. A missing part counts as 0.
		/// </summary>
		public int CompareVersions(string strVersion1, string strVersion2, int intParts)
		{
			string[] arrVersion1 = (strVersion1 ?? "").Trim().Split('.');
			string[] arrVersion2 = (strVersion2 ?? "").Trim().Split('.');
			int intPart1 = 0;
			int intPart2 = 0;
			for (int i = 0; i < intParts; i++)
			{
				intPart1 = i < arrVersion1.Length && arrVersion1[i] != "" ? Convert.ToInt32(arrVersion1[i]) : 0;
				intPart2 = i < arrVersion2.Length && arrVersion2[i] != "" ? Convert.ToInt32(arrVersion2[i]) : 0;
				if (intPart1 != intPart2)
				{
					return intPart1 < intPart2 ? -1 : 1;
				}
			}
			return 0;
		}

		/// <summary>
		/// The server runs only on the database version it was built for (SETTINGS_TABLE
		/// PRESENTVERSION, brought on by the Server Manager's upgrade).
		/// </summary>
		public bool checkVersion()
		{
			cwDB objDB = new cwDB();
			string strDBVersion = Convert.ToString(objDB.ExecuteScalarQuery("SELECT PRESENTVERSION FROM SETTINGS_TABLE"));
			clsLogToFile.WriteFile("Database version " + strDBVersion + ", server version " + getMyversion(), clsLogToFile.LOGTYPE.bcLogInfo, true);
			return CompareVersions(strDBVersion, getMyversion(), 4) == 0;
		}
		#endregion

		#region Ports
		/// <summary>
		/// The console, client and upload ports from the settings; the defaults stay where the
		/// database has none.
		/// </summary>
		public void GetServerPorts()
		{
			cwDB objDB = new cwDB();
			DataTable objPorts = null;
			try
			{
				objPorts = objDB.SearchStoredProcedureDataTable("SETTINGS_GET_SERVERPORTS", new obviTor());
				foreach (DataRow dr in objPorts.Rows)
				{
					if (Convert.ToString(dr["CONSOLE_PORT"]) != "" && Convert.ToInt32(dr["CONSOLE_PORT"]) != 0)
					{
						Config.g_intListenerConsolePort = Convert.ToInt32(dr["CONSOLE_PORT"]);
					}
					if (Convert.ToString(dr["CLIENT_PORT"]) != "" && Convert.ToInt32(dr["CLIENT_PORT"]) != 0)
					{
						Config.g_intListenerClientPort = Convert.ToInt32(dr["CLIENT_PORT"]);
					}
					if (Convert.ToString(dr["UPLOAD_PORT"]) != "" && Convert.ToInt32(dr["UPLOAD_PORT"]) != 0)
					{
						Config.g_intListenerUploadPort = Convert.ToInt32(dr["UPLOAD_PORT"]);
					}
				}
			}
			catch (Exception ex)
			{
				clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			}
			clsLogToFile.WriteFile("Ports: console " + Config.g_intListenerConsolePort + ", client " + Config.g_intListenerClientPort + ", upload " + Config.g_intListenerUploadPort, clsLogToFile.LOGTYPE.bcLogInfo, true);
		}

		public void SendUDPPacket(string strComputer, byte[] byteData, ref Socket skt)
		{
			IPAddress ipAddress = null;
			try
			{
				if (!IPAddress.TryParse(strComputer, out ipAddress))
				{
					ipAddress = Array.Find(Dns.GetHostAddresses(strComputer), a => a.AddressFamily == AddressFamily.InterNetwork);
				}
				skt.SendTo(byteData, new IPEndPoint(ipAddress, Config.g_intListenerClientPort));
			}
			catch (Exception ex)
			{
				clsLogToFile.WriteFile("UDP to " + strComputer + ": " + Marshal.GetHRForException(ex) + ": " + ex.Message, clsLogToFile.LOGTYPE.bcLogError, true);
			}
		}
		#endregion
	}
}
