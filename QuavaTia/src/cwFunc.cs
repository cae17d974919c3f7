/*
 * Server-side handlers that parse vertical-tab (Chr(11)) delimited messages, find the target
 * computers through Config.g_objCompUser, stored procedures and the connected-client collection,
 * and send Chr(11)-delimited packets back to clients or consoles. Incoming fields are read by
 * position with Config.g_objData.getDataAt. Outgoing packets go through
 * Config.g_objData.sendToClient, a console refresh, or a UDP socket. State shared across the
 * handlers lives in Config globals, above all g_clientCollection, which maps computer names to Clt
 * entries carrying the AP, BC, BR and PM flags. Most handlers log the HRESULT, message and stack
 * trace and then rethrow; a few log and return null, an empty string or a partial packet instead.
 */
using Microsoft.VisualBasic;
using Microsoft.Win32;
using System;
using System.Data;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace QuavaTia
{
	public partial class cwFunc
	{
		private bool blnCopied;
		private bool blnFailed;
		public static char[] charArray;
		private int intUpgrade;
		private bool blnCategoryLicenseValid;
		private int intEvaluationDaysLeft;
		private int intSubscriptionDaysLeft;
		private int intDaysLeft_MSSCN;
		private int intDaysLeft_Key;
		private int intBrowseControl_LicenseCount;
		private int intCategoryFilter_LicenseCount;
		private bool OldKeyIsUsed;
		
		/// <summary>
		/// Win32 registry open; a return of 0 means success, and the opened key handle comes back
		/// through phkResult.
		/// </summary>
		[DllImport("Advapi32.dll", EntryPoint = "RegOpenKeyEx")]
		private static extern uint RegOpenKeyEx(UIntPtr hKey, string lpSubKey, uint ulOptions, int samDesired, out int phkResult);
		
		[DllImport("Advapi32.dll", EntryPoint = "RegCloseKey")]
		private static extern uint RegCloseKey(int hKey);
		
		/// <summary>
		/// Win32 value read; lpcbData passes in the buffer size in bytes and receives the size
		/// actually written.
		/// </summary>
		[DllImport("advapi32.dll", EntryPoint = "RegQueryValueEx")]
		public static extern int RegQueryValueEx(int hKey, string lpValueName, int lpReserved, ref uint lpType, StringBuilder lpData, ref uint lpcbData);
		
		/// <summary>
		/// Runs COMPUTER_SET_DISCONNECT_ALL with no parameters. Any failure is logged and rethrown,
		/// so the caller sees it.
		/// </summary>
		public void initialDisconnectAllClients()
		{
			cwDB dbHandle;
			obviTor cwsp;
			try
			{
				dbHandle = new cwDB();
				cwsp = new obviTor();
				dbHandle.ExecuteStoredProcedure("COMPUTER_SET_DISCONNECT_ALL", cwsp);
			}
			catch (Exception ex)
			{
				// Log line layout used across these handlers: HRESULT, ": ", message, CRLF, stack
				// trace.
				string[] msg = new string[] { Convert.ToString(Marshal.GetHRForException(ex)), ": ", ex.Message, "\r\n", ex.StackTrace };
				clsLogToFile.WriteFile(string.Concat(msg), clsLogToFile.LOGTYPE.bcLogError, true);
				throw ex;
			}
		}
		
		public DataTable getUNIusers(int intComp)
		{
			DataTable dtUsers = null;
			cwDB dbHandle;
			obviTor cwsp;
			try
			{
				dbHandle = new cwDB();
				cwsp = new obviTor();
				cwsp.InsertParam("@GROUP_TYPE", Convert.ToString(intComp));
				dtUsers = dbHandle.SearchStoredProcedureDataTable("COMPUTER_SET_UNI_USERS", cwsp);
			}
			catch (Exception ex)
			{
				dtUsers = null;
				string[] msg = new string[] { Convert.ToString(Marshal.GetHRForException(ex)), ": ", ex.Message, "\r\n", ex.StackTrace };
				clsLogToFile.WriteFile(string.Concat(msg), clsLogToFile.LOGTYPE.bcLogError, true);
			}
			return dtUsers;
		}
		
		/// <summary>
		/// Casts RemoteEndPoint to IPEndPoint. If the socket has no remote end or the cast fails,
		/// it logs and returns an empty string.
		/// </summary>
		private string getIPfromSocket(Socket skt)
		{
			string strIPAddress="";
			try
			{
				strIPAddress = ((IPEndPoint)skt.RemoteEndPoint).Address.ToString();
			}
			catch (Exception ex)
			{
				string[] msg = new string[] { Convert.ToString(Marshal.GetHRForException(ex)), ": ", ex.Message, "\r\n", ex.StackTrace };
				clsLogToFile.WriteFile(string.Concat(msg), clsLogToFile.LOGTYPE.bcLogError, true);
			}
			return strIPAddress;
		}
		
		/// <summary>
		/// Handles a client that sent this command. It finds the computer's ID and users and
		/// broadcasts a CON notice to all consoles. It then disconnects the computer's uploads,
		/// removes it in the database and from g_clientCollection, logs the event and closes the
		/// client socket. If state holds no computer name, nothing happens and the socket stays
		/// open. Because skt is passed by ref, the caller's socket is the one closed.
		/// </summary>
		public void processUNI(ref stateObject state, ref Socket skt)
		{
			DataTable computerIDs = null;
			DataTable userTable = null;
			int? intComputerID;
			intComputerID = new int?();
			object value = null;
			object objIPAddress = null;
			object objNotice = null;
			string strUserIDs="";
			Clt item = null;
			try
			{
				if (!string.IsNullOrEmpty(state.m_strComputerName))
				{
					value = state.m_strComputerName;
					computerIDs = Config.g_objCompUser.GetComputerIDs(state.m_strComputerName);
					if (computerIDs.Rows.Count > 0)
					{
						// Only the last row's COMPUTER_ID survives the loop. For example, rows 5
						// and 9 leave 9.
						for (int i = 0; i < computerIDs.Rows.Count; i++)
						{
							intComputerID = new int?(Convert.ToInt32(computerIDs.Rows[i]["COMPUTER_ID"]));
						}
						if (intComputerID.HasValue)
						{
							userTable = getUNIusers(intComputerID.Value);
							for (int j = 0; j < userTable.Rows.Count; j++)
							{
								// The first ID starts the list and later IDs are appended after a
								// comma. For example, users 3, 7 and 12 give "3,7,12".
								if (!(strUserIDs != ""))
								{
									strUserIDs = Convert.ToString(userTable.Rows[j]["USER_ID"]);
								}
								else
								{
									strUserIDs = string.Concat(strUserIDs, ",", Convert.ToString(userTable.Rows[j]["USER_ID"]));
								}
							}
							// The computer must already be in g_clientCollection here, because the
							// feature flags in the notice are read from its Clt entry.
							item = (Clt)Config.g_clientCollection[state.m_strComputerName];
							// The notice has these fields, each preceded by Chr(11): g_strCWmsg,
							// "CON", Mode.Computer, the computer ID, "-1", the AP, BC, BR and PM
							// flags, the user ID list and "0". A final Chr(11) closes it. The
							// array is filled in two steps, but the result is one concatenated
							// string.
							object[] noticeFields = new object[] { Strings.Chr(11).ToString(), Config.g_strCWmsg, Strings.Chr(11).ToString(), "CON", Strings.Chr(11).ToString(), Config.Mode.Computer, Strings.Chr(11).ToString(), intComputerID, Strings.Chr(11).ToString(), "-1", Strings.Chr(11).ToString(), null, null, null, null, null, null, null, null, null, null, null, null };
							noticeFields[11] = item.APEnabled.ToString();
							noticeFields[12] = Strings.Chr(11).ToString();
							noticeFields[13] = item.BCEnabled.ToString();
							noticeFields[14] = Strings.Chr(11).ToString();
							noticeFields[15] = item.BREnabled.ToString();
							noticeFields[16] = Strings.Chr(11).ToString();
							noticeFields[17] = item.PMEnabled.ToString();
							noticeFields[18] = Strings.Chr(11).ToString();
							noticeFields[19] = strUserIDs;
							noticeFields[20] = Strings.Chr(11).ToString();
							noticeFields[21] = "0";
							noticeFields[22] = Strings.Chr(11).ToString();
							objNotice = string.Concat(noticeFields);
							// Uploads are disconnected and consoles notified before
							// COMPUTER_REMOVE_UNI runs. FillComputerUserTable runs last, so the
							// refreshed table reflects the removal.
							galteRen.clsProcessUpload.DisconnectComputer(Convert.ToString(value));
							Config.g_dTS.refreshAllConsole(Convert.ToString(objNotice));
							uninstallClient(intComputerID.Value);
							Config.g_objData.FillComputerUserTable();
						}
					}
					// The collection entry is removed whether or not the database steps above ran,
					// as long as the name is present.
					if (Config.g_objData.clientInCollection(value.ToString()))
					{
						Config.g_clientCollection.Remove(value.ToString());
					}
					// The peer address is read before Shutdown/Close, because RemoteEndPoint can't
					// be read from a closed socket. The logged count is taken after the removal.
					objIPAddress = getIPfromSocket(skt);
					string[] logFields = new string[] { "UNI: Client disconnected:", Convert.ToString(objIPAddress), " Count=", null };
					logFields[3] = Convert.ToString(Config.g_clientCollection.Count);
					clsLogToFile.WriteFile(string.Concat(logFields), clsLogToFile.LOGTYPE.bcLogInfo, true);
					skt.Shutdown(SocketShutdown.Both);
					skt.Close();
				}
			}
			catch (Exception ex)
			{
				string[] msg = new string[] { Convert.ToString(Marshal.GetHRForException(ex)), ": ", ex.Message, "\r\n", ex.StackTrace };
				clsLogToFile.WriteFile(string.Concat(msg), clsLogToFile.LOGTYPE.bcLogError, true);
				throw ex;
			}
		}
		
		private void uninstallClient(int intComputerID)
		{
			cwDB dbHandle;
			obviTor cwsp;
			try
			{
				dbHandle = new cwDB();
				cwsp = new obviTor();
				cwsp.InsertParam("@GROUP_TYPE", Convert.ToString(intComputerID));
				dbHandle.ExecuteStoredProcedure("COMPUTER_REMOVE_UNI", cwsp);
			}
			catch (Exception ex)
			{
				string[] msg = new string[] { Convert.ToString(Marshal.GetHRForException(ex)), ": ", ex.Message, "\r\n", ex.StackTrace };
				clsLogToFile.WriteFile(string.Concat(msg), clsLogToFile.LOGTYPE.bcLogError, true);
				throw ex;
			}
		}
		
		/// <summary>
		/// Trims the group ID and runs CLIENTSETTINGS_GET_GROUP. The catch sets null, but it
		/// rethrows, so callers get either a table or an exception.
		/// </summary>
		public static DataTable getClientSettings(string strGroupIdVal)
		{
			DataTable dtSettings = null;
			cwDB dbHandle;
			obviTor cwsp;
			try
			{
				dbHandle = new cwDB();
				cwsp = new obviTor();
				cwsp.InsertParam("@GROUP_ID", Strings.Trim(strGroupIdVal));
				dtSettings = dbHandle.SearchStoredProcedureDataTable("CLIENTSETTINGS_GET_GROUP", cwsp);
			}
			catch (Exception ex)
			{
				dtSettings = null;
				string[] msg = new string[] { Convert.ToString(Marshal.GetHRForException(ex)), ": ", ex.Message, "\r\n", ex.StackTrace };
				clsLogToFile.WriteFile(string.Concat(msg), clsLogToFile.LOGTYPE.bcLogError, true);
				throw ex;
			}
			return dtSettings;
		}
		
		/// <summary>
		/// Builds the CST settings packet. The header is Chr(11), g_strCWmsg, Chr(11), "CST". Each
		/// settings row then adds eleven Chr(11)-prefixed fields: three flags, the password, three
		/// failure actions, three more flags and the default DB port. A single trailing Chr(11)
		/// ends the packet. With zero rows the result is the header plus one Chr(11). If the lookup
		/// throws, the error is caught here and only the header is returned, with no trailing
		/// Chr(11).
		/// </summary>
		public static string getClientSettingsDetails(string GroupId, string strPassword)
		{
			string strReturn="";
			DataTable clientSettings = null;
			int i;
			try
			{
				string[] headerFields = new string[] { Strings.Chr(11).ToString(), Config.g_strCWmsg, Strings.Chr(11).ToString(), "CST" };
				strReturn = string.Concat(headerFields);
				clientSettings = getClientSettings(GroupId);
				for (i = 0; i < clientSettings.Rows.Count; i++)
				{
					strReturn = string.Concat(strReturn, Strings.Chr(11), Convert.ToString(clientSettings.Rows[i]["RUN_STARTUP"]));
					strReturn = string.Concat(strReturn, Strings.Chr(11), Convert.ToString(clientSettings.Rows[i]["SHOW_SYSTEM_TRAY"]));
					strReturn = string.Concat(strReturn, Strings.Chr(11), Convert.ToString(clientSettings.Rows[i]["PROTECT_CLIENT"]));
					// An empty password still writes its Chr(11), so the fields after it keep
					// their positions.
					if (!(strPassword != ""))
					{
						strReturn = string.Concat(strReturn, Strings.Chr(11));
					}
					else
					{
						strReturn = string.Concat(strReturn, Strings.Chr(11), strPassword);
					}
					strReturn = string.Concat(strReturn, Strings.Chr(11), Convert.ToString(clientSettings.Rows[i]["FIRST_FAILURE"]));
					strReturn = string.Concat(strReturn, Strings.Chr(11), Convert.ToString(clientSettings.Rows[i]["SECOND_FAILURE"]));
					strReturn = string.Concat(strReturn, Strings.Chr(11), Convert.ToString(clientSettings.Rows[i]["SUBSEQUENT_FAILURE"]));
					strReturn = string.Concat(strReturn, Strings.Chr(11), Convert.ToString(clientSettings.Rows[i]["DISABLE_UDP_TRAFFIC"]));
					strReturn = string.Concat(strReturn, Strings.Chr(11), Convert.ToString(clientSettings.Rows[i]["ENABLE_LSP"]));
					strReturn = string.Concat(strReturn, Strings.Chr(11), Convert.ToString(clientSettings.Rows[i]["DISABLE_CORTANA_SEARCH"]));
					strReturn = string.Concat(strReturn, Strings.Chr(11), Config.g_cINTDEFAULTDBPORT.ToString().Trim());
				}
				strReturn = strReturn + Strings.Chr(11);
				// The debug log replaces every occurrence of the password with asterisks before
				// writing.
				clsLogToFile.WriteFile("CLT: DEBUG: Client Settings Data: " + (string.IsNullOrEmpty(strPassword) ? strReturn : strReturn.Replace(strPassword, "********")), clsLogToFile.LOGTYPE.bcLogInfo, true);
			}
			catch (Exception ex)
			{
				string[] msg = new string[] { Convert.ToString(Marshal.GetHRForException(ex)), ": ", ex.Message, "\r\n", ex.StackTrace };
				clsLogToFile.WriteFile(string.Concat(msg), clsLogToFile.LOGTYPE.bcLogError, true);
			}
			return strReturn;
		}
		
		/// <summary>
		/// Builds an RST packet from the server (field 3), the space-separated targets (field 4),
		/// the new password (field 5) and the old password (field 6). It encrypts and formats the
		/// packet and sends it over UDP as UTF-16 bytes. An empty target list broadcasts to every
		/// host on g_intListenerClientPort. Otherwise each named target gets the same bytes. Errors
		/// are logged and not rethrown.
		/// </summary>
		public void ProcessRedirectClients(string strData)
		{
			string strTargets="";
			string strPassword="";
			string strOldPassword="";
			string strServer="";
			string[] strTargetList = null;
			string strPacket;
			byte[] bytPacket;
			Socket socket=null;
			IPEndPoint iPEndPoint=null;
			DTServer dTServer=null;
			try
			{
				strServer = Strings.Trim(Config.g_objData.getDataAt(strData, 3));
				strTargets = Strings.Trim(Config.g_objData.getDataAt(strData, 4));
				strPassword = Strings.Trim(Config.g_objData.getDataAt(strData, 5));
				strOldPassword = Strings.Trim(Config.g_objData.getDataAt(strData, 6));
				string[] packetFields = new string[] { Strings.Chr(11).ToString(), "CWRE", Strings.Chr(11).ToString(), "RST", Strings.Chr(11).ToString(), Config.g_objGeneral.getMyversion(), Strings.Chr(11).ToString(), strServer, Strings.Chr(11).ToString(), Convert.ToString(Config.g_intListenerClientPort), Strings.Chr(11).ToString(), strPassword, Strings.Chr(11).ToString(), strOldPassword, Strings.Chr(11).ToString() };
				strPacket = string.Concat(packetFields);
				// The timestamp is appended before encryption, in 12-hour "MM/dd/yyyy hh:mm:ss tt"
				// form with AM/PM, and is followed by Chr(11).
				strPacket = string.Concat(strPacket, Strings.Format(DateTime.Now, "MM/dd/yyyy hh:mm:ss tt"), Strings.Chr(11));
				strPacket = Config.g_objCrypto.EncryptString(strPacket);
				dTServer = new DTServer();
				// getFormattedData rewrites the encrypted string in place through ref. The UTF-16
				// bytes are taken from that rewritten value.
				dTServer.getFormattedData(ref strPacket);
				bytPacket = Encoding.Unicode.GetBytes(strPacket);
				socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
				if (strTargets == "")
				{
					iPEndPoint = new IPEndPoint(IPAddress.Broadcast, Config.g_intListenerClientPort);
					// Broadcast sending needs EnableBroadcast, or SendTo raises a SocketException.
					socket.EnableBroadcast = true;
					socket.SendTo(bytPacket, iPEndPoint);
				}
				else
				{
					// Splitting on single spaces yields empty entries for repeated spaces. For
					// example, "pc1  pc2" gives "pc1", "" and "pc2", and the empty entry is
					// skipped below.
					strTargetList = strTargets.Split(new char[] { ' ' });
					for (int i = 0; i < strTargetList.Length; i++)
					{
						string strTarget = strTargetList[i];
						if ((strTarget == "" ? false : strTarget != null))
						{
							Config.g_objGeneral.SendUDPPacket(strTarget.Trim(), bytPacket, ref socket);
							// Pumps the UI message queue between sends, so a long target list
							// doesn't freeze the window.
							Application.DoEvents();
						}
					}
				}
			}
			catch (Exception ex)
			{
				string[] msg = new string[] { Convert.ToString(Marshal.GetHRForException(ex)), ": ", ex.Message, "\r\n", ex.StackTrace };
				clsLogToFile.WriteFile(string.Concat(msg), clsLogToFile.LOGTYPE.bcLogError, true);
			}
			// The socket is closed after the try, so cleanup runs after both success and a caught
			// failure. If the socket was never created, the null check skips it.
			dTServer = null;
			if (socket != null)
			{
				socket.Shutdown(SocketShutdown.Both);
				socket.Close();
			}
		}
		
		/// <summary>
		/// Sends a text message as a UNI packet. Fields are read as: 3 is the user flag, 4 the
		/// group ID, 5 the computer/user ID, 6 the message and 7 the feature filter. Non-numeric
		/// IDs raise a FormatException, which is logged and rethrown. When the computer/user ID is
		/// 0, the message goes to a whole group. Otherwise it goes to the computers connected for
		/// one user, or to one connected computer.
		/// </summary>
		public void processCommandUNI(string strData)
		{
			string strGroupID="";
			string strCompUserID="";
			string strComputerName="";
			string strMessage="";
			int intGroupID = 0;
			int intCompUserID = 0;
			DataTable computerNamesofUser = null;
			string strPacket="";
			// A filter of -1 sends to every listed name without checking the collection. Values
			// 0–3 send only to connected clients whose AP, BC, BR or PM flag (in that order)
			// equals 1. Any other value sends nothing to names that are in the collection.
			int intFeatureFilter = -1;
			Clt item=null;
			int intIsUser = 0;
			try
			{
				strPacket = "UNI";
				intIsUser = Convert.ToInt32(Strings.Trim(Config.g_objData.getDataAt(strData, 3)));
				strGroupID = Strings.Trim(Config.g_objData.getDataAt(strData, 4));
				strCompUserID = Strings.Trim(Config.g_objData.getDataAt(strData, 5));
				strMessage = Strings.Trim(Config.g_objData.getDataAt(strData, 6));
				intFeatureFilter = Convert.ToInt32(Config.g_objData.getDataAt(strData, 7));
				intGroupID = Convert.ToInt32(strGroupID);
				intCompUserID = Convert.ToInt32(strCompUserID);
				// The packet is Chr(11), g_strCWmsg, Chr(11), "UNI", Chr(11), message, Chr(11).
				string[] packetFields = new string[] { Strings.Chr(11).ToString(), Config.g_strCWmsg, Strings.Chr(11).ToString(), strPacket, Strings.Chr(11).ToString(), strMessage, Strings.Chr(11).ToString() };
				strPacket = string.Concat(packetFields);
				if (intCompUserID == 0)
				{
					if (intIsUser == 1)
					{
						computerNamesofUser = Config.g_objCompUser.GetGroupComputerNamesofUser(Convert.ToString(intGroupID));
					}
					else
					{
						computerNamesofUser = Config.g_objCompUser.GetAllGroupComputerNames(Convert.ToString(intGroupID));
					}
					// Zero rows make count -1, so the loop doesn't run.
					int count = computerNamesofUser.Rows.Count - 1;
					for (int i = 0; i <= count; i++)
					{
						// The group queries return the column COMPUTERNAME, while the per-user
						// query below returns COMPUTER_NAME.
						strComputerName = computerNamesofUser.Rows[i]["COMPUTERNAME"].ToString();
						if (intFeatureFilter == -1)
						{
							Config.g_objData.sendToClient(strComputerName, strPacket, "CWRE");
						}
						else if (Config.g_objData.clientInCollection(strComputerName))
						{
							item = (Clt)Config.g_clientCollection[strComputerName];
							if (intFeatureFilter == 0)
							{
								if (item.APEnabled == 1)
								{
									Config.g_objData.sendToClient(strComputerName, strPacket, "CWRE");
								}
							}
							else if (intFeatureFilter == 1)
							{
								if (item.BCEnabled == 1)
								{
									Config.g_objData.sendToClient(strComputerName, strPacket, "CWRE");
								}
							}
							else if (intFeatureFilter == 2)
							{
								if (item.BREnabled == 1)
								{
									Config.g_objData.sendToClient(strComputerName, strPacket, "CWRE");
								}
							}
							else if (intFeatureFilter == 3 && item.PMEnabled == 1)
							{
								Config.g_objData.sendToClient(strComputerName, strPacket, "CWRE");
							}
						}
					}
					computerNamesofUser = null;
				}
				else
				{
					if (intIsUser == 1)
					{
						// The feature filter isn't applied on this per-user path. Every non-empty
						// connected computer name is sent the packet.
						computerNamesofUser = Config.g_objCompUser.GetConnectedComputerNamesofUser(intCompUserID);
						int intLastRow = computerNamesofUser.Rows.Count - 1;
						for (int j = 0; j <= intLastRow; j++)
						{
							strComputerName = Convert.ToString(computerNamesofUser.Rows[j]["COMPUTER_NAME"]);
							if (!string.IsNullOrEmpty(strComputerName))
							{
								Config.g_objData.sendToClient(strComputerName, strPacket, "CWRE");
							}
						}
						computerNamesofUser = null;
					}
					else
					{
						// Here the ID names a single computer. An empty result means it isn't
						// connected and nothing is sent.
						strComputerName = Strings.Trim(Config.g_objCompUser.GetConnectedComputerName(Convert.ToString(intCompUserID)));
						if (!string.IsNullOrEmpty(strComputerName))
						{
							if (intFeatureFilter == -1)
							{
								Config.g_objData.sendToClient(strComputerName, strPacket, "CWRE");
							}
							else if (Config.g_objData.clientInCollection(strComputerName))
							{
								item = (Clt)Config.g_clientCollection[strComputerName];
								if (intFeatureFilter == 0)
								{
									if (item.APEnabled == 1)
									{
										Config.g_objData.sendToClient(strComputerName, strPacket, "CWRE");
									}
								}
								else if (intFeatureFilter == 1)
								{
									if (item.BCEnabled == 1)
									{
										Config.g_objData.sendToClient(strComputerName, strPacket, "CWRE");
									}
								}
								else if (intFeatureFilter == 2)
								{
									if (item.BREnabled == 1)
									{
										Config.g_objData.sendToClient(strComputerName, strPacket, "CWRE");
									}
								}
								else if (intFeatureFilter == 3 && item.PMEnabled == 1)
								{
									Config.g_objData.sendToClient(strComputerName, strPacket, "CWRE");
								}
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				string[] msg = new string[] { Convert.ToString(Marshal.GetHRForException(ex)), ": ", ex.Message, "\r\n", ex.StackTrace };
				clsLogToFile.WriteFile(string.Concat(msg), clsLogToFile.LOGTYPE.bcLogError, true);
				throw ex;
			}
		}
		
		/// <summary>
		/// Reads the computer ID from field 2 and the message from field 3, and sends a UNI packet
		/// without the g_strCWmsg prefix. An ID of 0, or a computer that isn't connected, sends
		/// nothing. A non-numeric ID is logged and rethrown.
		/// </summary>
		public void processCommandLMT(string strData)
		{
			string strComputerID="";
			string strComputerName="";
			string strMessage="";
			int intComputerID = 0;
			string strPacket="";
			try
			{
				strPacket = "UNI";
				strComputerID = Strings.Trim(Config.g_objData.getDataAt(strData, 2));
				strMessage = Strings.Trim(Config.g_objData.getDataAt(strData, 3));
				intComputerID = Convert.ToInt32(strComputerID);
				string[] packetFields = new string[] { Strings.Chr(11).ToString(), strPacket, Strings.Chr(11).ToString(), strMessage, Strings.Chr(11).ToString() };
				strPacket = string.Concat(packetFields);
				if (intComputerID != 0)
				{
					strComputerName = Strings.Trim(Config.g_objCompUser.GetConnectedComputerName(Convert.ToString(intComputerID)));
					if (!string.IsNullOrEmpty(strComputerName))
					{
						Config.g_objData.sendToClient(strComputerName, strPacket, "CWRE");
					}
				}
			}
			catch (Exception ex)
			{
				string[] msg = new string[] { Convert.ToString(Marshal.GetHRForException(ex)), ": ", ex.Message, "\r\n", ex.StackTrace };
				clsLogToFile.WriteFile(string.Concat(msg), clsLogToFile.LOGTYPE.bcLogError, true);
				throw ex;
			}
		}
		
		/// <summary>
		/// Forwards the whole incoming message unchanged to the console named in field 3. An empty
		/// name drops it.
		/// </summary>
		public void processClientGsi(Socket sktCt, string strData)
		{
			string strConsoleName=null;
			try
			{
				strConsoleName = Config.g_objData.getDataAt(strData, 3);
				if (!string.IsNullOrEmpty(strConsoleName))
				{
					Config.g_objData.sendToConsole(strConsoleName, strData);
				}
			}
			catch (Exception ex)
			{
				string[] msg = new string[] { Convert.ToString(Marshal.GetHRForException(ex)), ": ", ex.Message, Environment.NewLine, ex.StackTrace };
				clsLogToFile.WriteFile(string.Concat(msg), clsLogToFile.LOGTYPE.bcLogError, true);
				throw ex;
			}
		}
		
		/// <summary>
		/// Re-sends the configuration a client needs, in this order: client settings, database
		/// settings, restart options, registration details and license details. Any failure stops
		/// the remaining sends and is logged and rethrown.
		/// </summary>
		public void RefreshCW(string strComputer)
		{
			DataTable computerIDs = null;
			try
			{
				computerIDs = Config.g_objCompUser.GetComputerIDs(strComputer);
				int count = computerIDs.Rows.Count - 1;
				// Each row's COMPUTER_ID and GROUP_ID must convert to int. A row that doesn't
				// raises an exception before any packet is sent.
				for (int i = 0; i <= count; i++)
				{
					Convert.ToInt32(computerIDs.Rows[i]["COMPUTER_ID"]);
					Convert.ToInt32(computerIDs.Rows[i]["GROUP_ID"]);
				}
				computerIDs = null;
				SendCST(strComputer);
				SendSDB(strComputer);
				ProcessRefershRestartOptions(strComputer);
				SendRegistrationDetailsToClient(strComputer);
				SendLicDetailsToClient(strComputer);
			}
			catch (Exception ex)
			{
				string[] msg = new string[] { Convert.ToString(Marshal.GetHRForException(ex)), ": ", ex.Message, "\r\n", ex.StackTrace };
				clsLogToFile.WriteFile(string.Concat(msg), clsLogToFile.LOGTYPE.bcLogError, true);
				throw ex;
			}
		}
		
		/// <summary>
		/// When g_isdbFBorSQL is nonzero, it sends "1" followed by the second, third and fourth
		/// '|'-separated parts of g_sqlConnectionString. For example, "a|b|c|d" sends b, c and d.
		/// The string needs at least four parts, or indexing throws. When g_isdbFBorSQL is 0, it
		/// sends "0" alone. There is no catch here, so errors surface in RefreshCW.
		/// </summary>
		private void SendSDB(string strComputer)
		{
			string strPacket="";
			if (!(Config.g_isdbFBorSQL == 0))
			{
				string[] packetFields = new string[] { Strings.Chr(11).ToString(), "CWRE", Strings.Chr(11).ToString(), "SDB", Strings.Chr(11).ToString(), "1", Strings.Chr(11).ToString(), null, null, null, null, null, null };
				packetFields[7] = Config.g_sqlConnectionString.Split(new char[] { '|' })[1];
				packetFields[8] = Strings.Chr(11).ToString();
				packetFields[9] = Config.g_sqlConnectionString.Split(new char[] { '|' })[2];
				packetFields[10] = Strings.Chr(11).ToString();
				packetFields[11] = Config.g_sqlConnectionString.Split(new char[] { '|' })[3];
				packetFields[12] = Strings.Chr(11).ToString();
				strPacket = string.Concat(packetFields);
			}
			else
			{
				string[] packetFields = new string[] { Strings.Chr(11).ToString(), "CWRE", Strings.Chr(11).ToString(), "SDB", Strings.Chr(11).ToString(), "0", Strings.Chr(11).ToString() };
				strPacket = string.Concat(packetFields);
			}
			// Both branches above produce a non-empty packet, so this check always passes. The
			// send uses the "SDB" tag rather than "CWRE".
			if (!string.IsNullOrEmpty(strPacket))
			{
				Config.g_objData.sendToClient(strComputer, strPacket, "SDB");
			}
		}
		
		/// <summary>
		/// Reads the user flag (field 3), group ID (4), computer/user ID (5) and password (6). A
		/// group ID of 0 sends nothing. Otherwise one CST string is built and the same string goes
		/// to every target.
		/// </summary>
		public void processClientSettings(string strData)
		{
			string strGroupID="";
			string strCompUserID="";
			string strComputerName="";
			string strSettings="";
			string strPassword="";
			int intGroupID = 0;
			int intCompUserID = 0;
			int intIsUser = 0;
			DataTable computerNamesofUser = null;
			try
			{
				intIsUser = Convert.ToInt32(Config.g_objData.getDataAt(strData, 3));
				strGroupID = Strings.Trim(Config.g_objData.getDataAt(strData, 4));
				intGroupID = Convert.ToInt32(strGroupID);
				strCompUserID = Strings.Trim(Config.g_objData.getDataAt(strData, 5));
				intCompUserID = Convert.ToInt32(strCompUserID);
				strPassword = Strings.Trim(Config.g_objData.getDataAt(strData, 6));
				if (intGroupID != 0)
				{
					strSettings = getClientSettingsDetails(Convert.ToString(intGroupID), strPassword);
					// Target selection follows the same rules as processCommandUNI, but without a
					// feature filter. An ID of 0 means the whole group. The user flag chooses
					// between per-user and per-computer lookups.
					if (intCompUserID == 0)
					{
						if (intIsUser == 1)
						{
							computerNamesofUser = Config.g_objCompUser.GetGroupComputerNamesofUser(Convert.ToString(intGroupID));
						}
						else
						{
							computerNamesofUser = Config.g_objCompUser.GetAllGroupComputerNames(Convert.ToString(intGroupID));
						}
						int count = computerNamesofUser.Rows.Count - 1;
						for (int i = 0; i <= count; i++)
						{
							strComputerName = computerNamesofUser.Rows[i]["COMPUTERNAME"].ToString();
							Config.g_objData.sendToClient(strComputerName, strSettings, "CWRE");
						}
						computerNamesofUser = null;
					}
					else if (intIsUser == 1)
					{
						// Every non-empty connected computer name for this user receives the
						// settings.
						computerNamesofUser = Config.g_objCompUser.GetConnectedComputerNamesofUser(intCompUserID);
						int intLastRow = computerNamesofUser.Rows.Count - 1;
						for (int j = 0; j <= intLastRow; j++)
						{
							strComputerName = Convert.ToString(computerNamesofUser.Rows[j]["COMPUTER_NAME"]);
							if (!string.IsNullOrEmpty(strComputerName))
							{
								Config.g_objData.sendToClient(strComputerName, strSettings, "CWRE");
							}
						}
						computerNamesofUser = null;
					}
					else
					{
						// A single computer ID is resolved to its connected name. If it isn't
						// connected, the name is empty and nothing is sent.
						strComputerName = Strings.Trim(Config.g_objCompUser.GetConnectedComputerName(Convert.ToString(intCompUserID)));
						if (!string.IsNullOrEmpty(strComputerName))
						{
							Config.g_objData.sendToClient(strComputerName, strSettings, "CWRE");
						}
					}
				}
			}
			catch (Exception ex)
			{
				string[] msg = new string[] { Convert.ToString(Marshal.GetHRForException(ex)), ": ", ex.Message, "\r\n", ex.StackTrace };
				clsLogToFile.WriteFile(string.Concat(msg), clsLogToFile.LOGTYPE.bcLogError, true);
				throw ex;
			}
		}
	}
}
