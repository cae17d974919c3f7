using System;
using System.Data;
using System.Runtime.InteropServices;

namespace QuavaTia.galteRen
{
	/// <summary>
	/// Connection-state and alert upkeep that the listeners and timers hand to the BrowseReporter
	/// side.
	/// </summary>
	public static class clsProcessUpload
	{
		/// <summary>
		/// Marks the computer disconnected in the database and shows it disconnected (status 0) on
		/// every console.
		/// </summary>
		public static void DisconnectComputer(string strComputerName)
		{
			string strComputerID = "";
			try
			{
				Config.g_objCompUser.disconnectClient(strComputerName);
				strComputerID = Config.g_objCompUser.GetComputerID(strComputerName);
				if (strComputerID != "")
				{
					Config.g_dTS.refreshAllConsole(Config.g_objData.getComputerStatus(strComputerID, "0", new Clt(strComputerName, null)));
				}
			}
			catch (Exception ex)
			{
				clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			}
		}

		/// <summary>
		/// After an alert was changed its URL hit counts start again from 0.
		/// </summary>
		public static void updateAlertSettings()
		{
			cwDB objDB = new cwDB();
			obviTor objParam = null;
			DataTable objAlerts = objDB.SearchQueryDataTable("SELECT DISTINCT ALERT_ID FROM ALERT_DT_TABLE");
			foreach (DataRow dr in objAlerts.Rows)
			{
				objParam = new obviTor();
				objParam.InsertParam("@ALERT_ID", Convert.ToString(dr["ALERT_ID"]));
				objDB.ExecuteStoredProcedure("ALERT_RESET_URL_THRESHOLD", objParam);
			}
		}
	}
}
