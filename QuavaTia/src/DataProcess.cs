using System;
using System.Data;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Threading;
using Microsoft.VisualBasic;

namespace QuavaTia
{
	/// <summary>
	/// Reads the fields of a received message and hands each command to its handler: field 1 is
	/// the module (CWRE, CWBC, GALTEREN, BRIDAVEL, CWPM), field 2 the command.
	/// </summary>
	public class DataProcess
	{
		#region Fields
		/// <summary>
		/// Returns field n of a message whose fields are separated by character 11 and which
		/// begins with one: for "\vCWRE\vCON\vPC1\v" field 1 is "CWRE" and field 3 "PC1". Field 0
		/// or a field past the end gives "".
		/// </summary>
		public string getDataAt(string strData, int intField)
		{
			string[] arrFields = null;
			if (string.IsNullOrEmpty(strData) || intField <= 0)
			{
				return "";
			}
			arrFields = strData.Split(Strings.Chr(11));
			return intField < arrFields.Length ? arrFields[intField] : "";
		}
		#endregion

		#region Connections
		public bool clientInCollection(string strComputerName)
		{
			return !string.IsNullOrEmpty(strComputerName) && Config.g_clientCollection.Contains(strComputerName);
		}

		public void sendToClient(string strComputerName, string strData, string strModule)
		{
			Clt objClt = null;
			if (clientInCollection(strComputerName))
			{
				objClt = (Clt)Config.g_clientCollection[strComputerName];
				Config.g_dTS.Send(objClt.Item, strData, strComputerName);
			}
			else
			{
				clsLogToFile.WriteFile(strModule + ": Computer not connected: " + strComputerName, clsLogToFile.LOGTYPE.bcLogInfo, true);
			}
		}

		public void sendToConsole(string strConsoleName, string strData)
		{
			Clt objConsole = null;
			if (Config.g_consoleCollection.Contains(strConsoleName))
			{
				objConsole = (Clt)Config.g_consoleCollection[strConsoleName];
				Config.g_dTS.Send(objConsole.Item, strData, strConsoleName);
			}
		}

		public void FillComputerUserTable()
		{
			cwFunc objFunc = new cwFunc();
			Config.g_dtComputerUser = objFunc.getComputerUserDetails();
		}

		/// <summary>
		/// The console line of one computer, in the layout cwFunc.processUNI sends: mode, computer
		/// ID, connection status, AP, BC, BR and PM flags, users, "0".
		/// </summary>
		public string getComputerStatus(string strComputerID, string strStatus, Clt objClt)
		{
			string strChr = Strings.Chr(11).ToString();
			return strChr + Config.g_strCWmsg + strChr + "CON" + strChr + Config.Mode.Computer + strChr + strComputerID + strChr + strStatus + strChr
				+ objClt.APEnabled + strChr + objClt.BCEnabled + strChr + objClt.BREnabled + strChr + objClt.PMEnabled + strChr + "" + strChr + "0" + strChr;
		}

		/// <summary>
		/// A connection ended: a console leaves the console list, a client is marked disconnected.
		/// </summary>
		public void ConnectionClosed(stateObject state, bool blnConsole, bool blnUpload)
		{
			Collection colConnections = blnConsole ? Config.g_consoleCollection : (blnUpload ? Config.g_clientUploadCollection : Config.g_clientCollection);
			if (string.IsNullOrEmpty(state.m_strComputerName) || !colConnections.Contains(state.m_strComputerName))
			{
				return;
			}
			// A newer connection of the same computer keeps its entry.
			if (((Clt)colConnections[state.m_strComputerName]).Item != state.m_sktWorkSocket)
			{
				return;
			}
			colConnections.Remove(state.m_strComputerName);
			clsLogToFile.WriteFile((blnConsole ? "Console" : "Client") + " disconnected: " + state.m_strComputerName, clsLogToFile.LOGTYPE.bcLogInfo, true);
			if (!blnConsole && !blnUpload)
			{
				galteRen.clsProcessUpload.DisconnectComputer(state.m_strComputerName);
			}
		}
		#endregion

		#region Console (8990)
		public void ProcessConsoleData(ref stateObject state, string strData)
		{
			string strModule = getDataAt(strData, 1);
			string strCommand = getDataAt(strData, 2);
			Socket skt = state.m_sktWorkSocket;
			string strEndpoint = state.m_strComputerName;
			cwFunc objFunc = new cwFunc();
			cwBC.bcFunc objBC = new cwBC.bcFunc();
			cwPM.pmFunc objPM = new cwPM.pmFunc();

			clsLogToFile.WriteFile("CON: " + strModule + " " + strCommand + " from " + strEndpoint, clsLogToFile.LOGTYPE.bcLogDebug, true);
			switch (strModule)
			{
				case Config.g_strCWmsg:
					switch (strCommand)
					{
						case "CON": ConsoleConnected(ref state, strData); break;
						case "UNI": objFunc.processCommandUNI(strData); break;
						case "LMT": objFunc.processCommandLMT(strData); break;
						case "CST": objFunc.processClientSettings(strData); break;
						case "RST": objFunc.ProcessRedirectClients(strData); break;
						case "CRO": objFunc.ProcessRestartOptions(); break;
						case "VCL": objFunc.processClientLog(strData, strEndpoint); break;
						case "RCD": objFunc.processRCD(strData, strEndpoint); break;
						case "REF": objFunc.RefreshCW(Config.g_objCompUser.GetConnectedComputerName(getDataAt(strData, 4)).Trim()); break;
						case "DBS": objFunc.setNextBackupScheduleTime(); break;
						// LCM after a registration was removed, UFS after the users' solutions changed:
						// every client is sent its licences again.
						case "LCM":
						case "UFS": SendToAllClients(objFunc.SendLicDetailsToClient); break;
						case "ALS": objFunc.processAdvancedLogs(strEndpoint); break;
						case "GSI": sendToClient(Config.g_objCompUser.GetConnectedComputerName(getDataAt(strData, 3)).Trim(), Strings.Chr(11) + Config.g_strCWmsg + Strings.Chr(11) + "GSI" + Strings.Chr(11) + strEndpoint + Strings.Chr(11), Config.g_strCWmsg); break;
						case "STP": case "RES": sendToClient(Config.g_objCompUser.GetConnectedComputerName(getDataAt(strData, 5)).Trim(), Strings.Chr(11) + Config.g_strCWmsg + Strings.Chr(11) + strCommand + Strings.Chr(11), Config.g_strCWmsg); break;
						case "PAC": ConsoleVersion(state.m_sktWorkSocket, strEndpoint, getDataAt(strData, 3)); break;
						case "IPL": new clsInstallPlugins().InstallPlugin(strData, ref skt); break;
						default: Unknown("CON", strData); break;
					}
					break;
				case Config.g_strBCmsg:
					switch (strCommand)
					{
						case "ISH": objBC.processInternetCommand(strData); break;
						case "AQO": objBC.processAdvancedQuotaCommand(strData); break;
						case "BEL": objBC.ProcessDownloadFilterSettings(strData); break;
						case "OST": objBC.processOfflineSettings(strData); break;
						case "DWM": objBC.ProcessMessageSettings(strData); break;
						case "BYE": objBC.ProcessByPassSettings(strData); break;
						case "ASH": objBC.processScheduleAppBlocker(strData); break;
						case "ABL": objBC.processBlockedProgramList(strData); break;
						case "BPL": objBC.ProcessPortSettings(strData); break;
						case "URL": objBC.processURL(strData); break;
						case "CAT": objBC.processCategory(strData); break;
						case "SFS": objBC.processSafeSearchSettings(strData); break;
						case "ADS": objBC.processProxySettings(strData); break;
						case "VFL": objBC.processCategoryLog(strData, strEndpoint); break;
						case "VBL": objBC.ProcessBlockedURLData(strData, strEndpoint); break;
						case "HFS": objBC.processHTTPSFilterSettings(strData); break;
						case "HAS": objBC.ProcessHTTPSAdvancedSettings(strData); break;
						case "BRL": objBC.ProcessByPassSettings(strData); break;
						case "GSI": sendToClient(Config.g_objCompUser.GetConnectedComputerName(getDataAt(strData, 3)).Trim(), Strings.Chr(11) + Config.g_strCWmsg + Strings.Chr(11) + "GSI" + Strings.Chr(11) + strEndpoint + Strings.Chr(11), Config.g_strCWmsg); break;
						default: Unknown("CON", strData); break;
					}
					break;
				case Config.g_strBRmsg:
					switch (strCommand)
					{
						case "TSH": new galteRen.brFunc().processTrackSchedule(strData); break;
						// Upload Status's request and abort, and the report options, name no computer:
						// every connected client is sent them.
						case "UST": case "ABT": case "BRO": SendToAllClients(strComputer => sendToClient(strComputer, strData, Config.g_strBRmsg)); break;
						case "UOP": case "UCL": SendToOtherConsoles(strEndpoint, strData); break;
						case "VUL": objFunc.processClientLog(strData, strEndpoint); break;
						default: Unknown("CON", strData); break;
					}
					break;
				case Config.g_strAPmsg:
					switch (strCommand)
					{
						case "AES": new apFunc().setNextAPEmailScheduleTime(); break;
						case "DAL": SendToGroup(getDataAt(strData, 3), strData, Config.g_strAPmsg); break;
						default: Unknown("CON", strData); break;
					}
					break;
				case Config.g_strPMmsg:
					switch (strCommand)
					{
						case "SHT": objPM.ProcessShutdown(strData); break;
						case "SHO": objPM.ProcessShutdownOptions(strData); break;
						case "WOL": objPM.ProcessCommandWOL(strData); break;
						case "LCK": objPM.ProcessLock(strData, ref skt); break;
						case "APP": objPM.ProcessAdvancedPowerPolicies(strData); break;
						case "SSH": objPM.SetNextScheduleTime(); break;
						default: Unknown("CON", strData); break;
					}
					break;
				default:
					Unknown("CON", strData);
					break;
			}
		}

		/// <summary>
		/// A remote console older than the server (by major, minor and build) is told it needs
		/// the patch (PAN).
		/// </summary>
		private void ConsoleVersion(Socket skt, string strConsoleName, string strVersion)
		{
			if (Config.g_objGeneral.CompareVersions(strVersion, Config.g_objGeneral.getMyversion(), 3) < 0)
			{
				Config.g_dTS.Send(skt, Strings.Chr(11) + Config.g_strCWmsg + Strings.Chr(11) + "PAN" + Strings.Chr(11), strConsoleName);
			}
		}

		private void SendToAllClients(Action<string> objSend)
		{
			foreach (Clt objClt in Config.g_clientCollection)
			{
				objSend(objClt.Name);
			}
		}

		/// <summary>
		/// A plug-in's notice for a group goes, as it came, to the group's connected computers.
		/// </summary>
		private void SendToGroup(string strGroupID, string strData, string strModule)
		{
			foreach (DataRow dr in Config.g_objCompUser.GetAllGroupComputerNames(strGroupID.Trim()).Rows)
			{
				sendToClient(Convert.ToString(dr["COMPUTERNAME"]), strData, strModule);
			}
		}

		/// <summary>
		/// A console's upload window opened (UOP) or closed (UCL): the other consoles are told, so
		/// that theirs waits.
		/// </summary>
		private void SendToOtherConsoles(string strConsoleName, string strData)
		{
			System.Collections.ArrayList arrConsoles = null;
			lock (Config.g_consoleCollection)
			{
				arrConsoles = new System.Collections.ArrayList(Config.g_consoleCollection);
			}
			foreach (Clt objConsole in arrConsoles)
			{
				if (objConsole.Name != strConsoleName)
				{
					Config.g_dTS.Send(objConsole.Item, strData, objConsole.Name);
				}
			}
		}

		/// <summary>
		/// A console logs in with CON and its computer name (field 3); it is answered with the
		/// status line of every connected computer.
		/// </summary>
		private void ConsoleConnected(ref stateObject state, string strData)
		{
			Clt objConsole = null;
			string strComputerID = "";
			state.m_strComputerName = getDataAt(strData, 3).Trim();
			objConsole = new Clt(state.m_strComputerName, state.m_sktWorkSocket);
			lock (Config.g_consoleCollection)
			{
				if (Config.g_consoleCollection.Contains(state.m_strComputerName))
				{
					Config.g_consoleCollection.Remove(state.m_strComputerName);
				}
				Config.g_consoleCollection.Add(objConsole, state.m_strComputerName);
			}
			clsLogToFile.WriteFile("Console connected: " + state.m_strComputerName + " version " + getDataAt(strData, 4), clsLogToFile.LOGTYPE.bcLogInfo, true);
			foreach (Clt objClt in Config.g_clientCollection)
			{
				strComputerID = Config.g_objCompUser.GetComputerID(objClt.Name);
				Config.g_dTS.Send(state.m_sktWorkSocket, getComputerStatus(strComputerID, "1", objClt), state.m_strComputerName);
			}
		}
		#endregion

		#region Clients (8991)
		public void ProcessClientData(ref stateObject state, string strData)
		{
			string strModule = getDataAt(strData, 1);
			string strCommand = getDataAt(strData, 2);
			Socket skt = state.m_sktWorkSocket;
			cwFunc objFunc = new cwFunc();
			cwBC.bcFunc objBC = new cwBC.bcFunc();

			switch (strModule + " " + strCommand)
			{
				case Config.g_strCWmsg + " CON": ClientConnected(ref state, strData); break;
				case Config.g_strCWmsg + " USR": UserLoggedOn(ref state, strData); break;
				case Config.g_strCWmsg + " UNI": objFunc.processUNI(ref state, ref skt); break;
				case Config.g_strCWmsg + " gsi": objFunc.processClientGsi(skt, strData); break;
				case Config.g_strCWmsg + " vcl": objFunc.processClientLogFile(skt, strData); break;
				case Config.g_strCWmsg + " TST": break;
				case Config.g_strBCmsg + " sta": objBC.processClientSchMessage(ref state, strData); break;
				case Config.g_strBCmsg + " CLD": objBC.processCategoryFilterMessage(ref state, strData); break;
				case Config.g_strBCmsg + " vfl": objBC.processCategoryLogFile(skt, strData); break;
				case Config.g_strBCmsg + " vbl": objBC.processBlockedURLLogFile(skt, strData); break;
				case Config.g_strBRmsg + " vul": objFunc.processClientLogFile(skt, strData); break;
				// A client's upload progress (its computer ID in field 3) and a device AccessPatrol
				// blocked go to every console.
				case Config.g_strBRmsg + " upl":
				case Config.g_strAPmsg + " bdl": Config.g_dTS.refreshAllConsole(strData); break;
				default: Unknown("CLT", strData); break;
			}
		}

		/// <summary>
		/// A client registers with CON: computer name, MAC address, IP address, client version and
		/// alias (fields 3 to 7). A name that another MAC address holds (COMPUTER_GET_NAMECOUNT,
		/// while duplicate checking is on) is refused: the client is sent DUP, the consoles DCN
		/// with the name. Else the computer is stored as connected, a new one gets its licences,
		/// it is listed, announced to the consoles and sent its settings, its BrowseControl and
		/// PowerManager settings, and the client upgrade (UPG: patch path, restart) once while
		/// Automatic Upgrade is on and the last patch stored updates the clients.
		/// </summary>
		private void ClientConnected(ref stateObject state, string strData)
		{
			int intNewClient = 0;
			string strComputerName = getDataAt(strData, 3).Trim();
			string strIP = getDataAt(strData, 5).Trim();
			string strComputerID = "";
			string strChr = Strings.Chr(11).ToString();
			Clt objClt = null;
			DataTable objFeatures = null;
			DataTable objUpgrade = null;
			cwFunc objFunc = new cwFunc();

			if (objFunc.getDuplicateComputerCount(strComputerName, getDataAt(strData, 4).Trim()) == 0)
			{
				Config.g_dTS.Send(state.m_sktWorkSocket, strChr + Config.g_strCWmsg + strChr + "DUP" + strChr, strComputerName);
				Config.g_dTS.refreshAllConsole(strChr + Config.g_strCWmsg + strChr + "DCN" + strChr + strComputerName + strChr);
				return;
			}
			if (strIP == "")
			{
				strIP = ((IPEndPoint)state.m_sktWorkSocket.RemoteEndPoint).Address.ToString();
			}
			Config.g_objCompUser.updateClientDetails(strComputerName, getDataAt(strData, 4).Trim(), strIP, getDataAt(strData, 6).Trim(), 1, ref intNewClient, getDataAt(strData, 7).Trim());
			state.m_strComputerName = strComputerName;
			if (state.m_lngKey != 0)
			{
				Config.g_Htable.Remove(state.m_lngKey);
			}
			strComputerID = Config.g_objCompUser.GetComputerID(strComputerName);
			if (intNewClient == 1 && strComputerID != "")
			{
				objFunc.SetNewComputerFeatures(strComputerName, Convert.ToInt32(strComputerID));
			}
			objClt = new Clt(strComputerName, state.m_sktWorkSocket);
			if (strComputerID != "")
			{
				objFeatures = objFunc.getComputerFeatures(strComputerID);
				foreach (DataRow dr in objFeatures.Rows)
				{
					objClt.APEnabled = Convert.ToInt16(dr["AP"]);
					objClt.BCEnabled = Convert.ToInt16(dr["BC"]);
					objClt.BREnabled = Convert.ToInt16(dr["BR"]);
					objClt.PMEnabled = Convert.ToInt16(dr["PM"]);
				}
			}
			lock (Config.g_clientCollection)
			{
				if (clientInCollection(strComputerName))
				{
					Config.g_clientCollection.Remove(strComputerName);
				}
				Config.g_clientCollection.Add(objClt, strComputerName);
			}
			clsLogToFile.WriteFile("CLT: Client connected: " + strComputerName + " (" + strIP + ") new=" + intNewClient + " Count=" + Config.g_clientCollection.Count, clsLogToFile.LOGTYPE.bcLogInfo, true);
			FillComputerUserTable();
			Config.g_dTS.refreshAllConsole(getComputerStatus(strComputerID, "1", objClt));
			objFunc.RefreshCW(strComputerName);
			new cwBC.bcFunc().RefreshBC(strComputerName, state.m_strUser);
			new cwPM.pmFunc().RefreshPM(strComputerName, state.m_strUser);
			objUpgrade = objFunc.getClientHandShakeInfo();
			if (objUpgrade != null && objUpgrade.Rows.Count > 0 && Convert.ToString(objUpgrade.Rows[0]["AUTO_UPGRADE"]) == "1" && objFunc.getPatchClientUpdate() == 1 && objFunc.getPatchClientSentCount(strComputerName) == 0)
			{
				sendToClient(strComputerName, strChr + Config.g_strCWmsg + strChr + "UPG" + strChr + Convert.ToString(objUpgrade.Rows[0]["CLIENT_PATCH_PATH"]).Trim() + strChr + Convert.ToString(objUpgrade.Rows[0]["REBOOT"]) + strChr, Config.g_strCWmsg);
				objFunc.UpdateComputerPatchDetails(strComputerName);
			}
		}

		/// <summary>
		/// A user logs on or off with USR: user name, computer name, login status (1 log-on, 0
		/// log-off) and login description (fields 3 to 6, as compUser.updateUserDetails takes
		/// them), stored in USER_TABLE and COMPUTER_USER_TABLE. The connection keeps its user;
		/// the consoles are sent the user's line (CON, User, user ID, 1 or -1); at a log-on a
		/// new user gets its licences and the computer the user's BrowseControl and PowerManager
		/// settings.
		/// </summary>
		private void UserLoggedOn(ref stateObject state, string strData)
		{
			string strChr = Strings.Chr(11).ToString();
			short intStatus = Convert.ToInt16(getDataAt(strData, 5));
			int intUserID = Config.g_objCompUser.updateUserDetails(getDataAt(strData, 3).Trim(), getDataAt(strData, 4).Trim(), intStatus, getDataAt(strData, 6).Trim());
			state.m_strUser = intStatus == 1 ? getDataAt(strData, 3).Trim() : "";
			FillComputerUserTable();
			Config.g_dTS.refreshAllConsole(strChr + Config.g_strCWmsg + strChr + "CON" + strChr + Config.Mode.User + strChr + intUserID + strChr + (intStatus == 1 ? "1" : "-1") + strChr);
			if (intStatus == 1)
			{
				new cwFunc().SetNewUserFeatures(intUserID);
				new cwBC.bcFunc().RefreshBC(state.m_strComputerName, state.m_strUser);
				new cwPM.pmFunc().RefreshPM(state.m_strComputerName, state.m_strUser);
			}
		}
		#endregion

		#region Uploads (8992)
		/// <summary>
		/// An upload connection names its computer with CON (field 3), so that the minute timer's
		/// TST reaches it. Its uploads carry the agent's tracking data in the fields the web
		/// service's ProcessUpload reads (MAC, UPL or BRIDAVEL, user, computer, data type, ...),
		/// separated here by character 11 as the socket's crypto carries no '»'. They are saved
		/// as the web service saves them, and the agent is answered with the upload's message and
		/// the result.
		/// </summary>
		public void ProcessUploadData(ref stateObject state, string strData)
		{
			string strModule = getDataAt(strData, 1);
			string strCommand = getDataAt(strData, 2);
			if (strModule == "UPL" || strModule == Config.g_strAPmsg)
			{
				UploadReceived(state, strModule, strData);
			}
			else if (strCommand == "CON")
			{
				state.m_strComputerName = getDataAt(strData, 3).Trim();
				if (state.m_lngKey != 0)
				{
					Config.g_UPLHtable.Remove(state.m_lngKey);
				}
				lock (Config.g_clientUploadCollection)
				{
					if (Config.g_clientUploadCollection.Contains(state.m_strComputerName))
					{
						Config.g_clientUploadCollection.Remove(state.m_strComputerName);
					}
					Config.g_clientUploadCollection.Add(new Clt(state.m_strComputerName, state.m_sktWorkSocket), state.m_strComputerName);
				}
				clsLogToFile.WriteFile("UPL: Client connected: " + state.m_strComputerName, clsLogToFile.LOGTYPE.bcLogInfo, true);
			}
			else if (strCommand != "TST")
			{
				Unknown("UPL", strData);
			}
		}

		/// <summary>
		/// The result is also stamped, with the time, on the computer (UPLOAD_SET_STATUS_BR), where
		/// the BrowseReporter plug-in's Upload Status reads it.
		/// </summary>
		private void UploadReceived(stateObject state, string strModule, string strData)
		{
			string strResult = new Service1().ProcessUpload(strData.Replace(Strings.Chr(11), '»'));
			obviTor objParam = new obviTor();
			objParam.InsertParam("@COMPUTER_ID", Config.g_objCompUser.GetComputerID(getDataAt(strData, 3)));
			objParam.InsertParam("@UPLOAD_MESSAGE", strResult);
			new cwDB().ExecuteStoredProcedure("UPLOAD_SET_STATUS_BR", objParam);
			Config.g_dTS.Send(state.m_sktWorkSocket, Strings.Chr(11) + strModule + Strings.Chr(11) + strResult + Strings.Chr(11), state.m_strComputerName);
		}
		#endregion

		private void Unknown(string strListener, string strData)
		{
			clsLogToFile.WriteFile(strListener + ": Unknown command: " + getDataAt(strData, 1) + " " + getDataAt(strData, 2), clsLogToFile.LOGTYPE.bcLogWarning, true);
		}
	}
}
