using System;
using System.Collections;
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using Microsoft.VisualBasic;

namespace QuavaTia
{
	/// <summary>
	/// The three TCP listeners of the server: consoles (Config.g_intListenerConsolePort, 8990),
	/// clients (8991) and client uploads (8992). Every message on the wire is an 8-hex-digit
	/// character count followed by that many characters of crypto-encrypted text, sent as UTF-16;
	/// the decrypted text is a run of fields separated by character 11.
	/// </summary>
	public class DTServer
	{
		private enum Listener
		{
			Console = 0,
			Client = 1,
			Upload = 2
		}

		public bool m_blnlistenerOn = false;
		public bool m_blnClientConn = true;
		public bool m_blnClientConnURL = true;
		public ManualResetEvent m_allDoneClt = new ManualResetEvent(false);
		public ManualResetEvent m_allDoneCltURL = new ManualResetEvent(false);
		public ManualResetEvent m_allDoneCon = new ManualResetEvent(false);

		#region Listeners
		public void StartListeningClient()
		{
			Listen(Config.g_intListenerClientPort, Listener.Client, m_allDoneClt);
		}

		public void StartListeningConsole()
		{
			Listen(Config.g_intListenerConsolePort, Listener.Console, m_allDoneCon);
		}

		public void StartListeningClientForUpload()
		{
			Listen(Config.g_intListenerUploadPort, Listener.Upload, m_allDoneCltURL);
		}

		private bool IsListening(Listener enmListener)
		{
			switch (enmListener)
			{
				case Listener.Client:
					return m_blnlistenerOn && m_blnClientConn;
				case Listener.Upload:
					return m_blnlistenerOn && m_blnClientConnURL;
				default:
					return m_blnlistenerOn;
			}
		}

		/// <summary>
		/// Accepts connections until OnStop clears the flags and sets the wait event.
		/// </summary>
		private void Listen(int intPort, Listener enmListener, ManualResetEvent evtDone)
		{
			Socket sktListener = null;
			try
			{
				Thread.CurrentThread.CurrentCulture = Config.g_englishCulture;
				sktListener = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
				sktListener.Bind(new IPEndPoint(IPAddress.Any, intPort));
				sktListener.Listen(100);
				clsLogToFile.WriteFile(enmListener.ToString() + " listener started on port " + intPort, clsLogToFile.LOGTYPE.bcLogInfo, true);
				while (IsListening(enmListener))
				{
					evtDone.Reset();
					sktListener.BeginAccept(new AsyncCallback(AcceptCallback), new object[] { sktListener, enmListener, evtDone });
					evtDone.WaitOne();
				}
			}
			catch (Exception ex)
			{
				clsLogToFile.WriteFile(enmListener.ToString() + " listener: " + Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			}
			finally
			{
				if (sktListener != null)
				{
					sktListener.Close();
				}
			}
		}

		private void AcceptCallback(IAsyncResult ar)
		{
			object[] arrState = (object[])ar.AsyncState;
			Socket sktListener = (Socket)arrState[0];
			Listener enmListener = (Listener)arrState[1];
			stateObject state = null;
			try
			{
				((ManualResetEvent)arrState[2]).Set();
				if (!IsListening(enmListener))
				{
					return;
				}
				state = new stateObject();
				state.m_sktWorkSocket = sktListener.EndAccept(ar);
				// Client sockets are kept by the Ticks of their connect time until they identify
				// themselves; TmrInvalidSktChk closes the ones that never do.
				if (enmListener != Listener.Console)
				{
					state.m_lngKey = DateTime.Now.Ticks;
					(enmListener == Listener.Client ? Config.g_Htable : Config.g_UPLHtable)[state.m_lngKey] = state.m_sktWorkSocket;
				}
				clsLogToFile.WriteFile(enmListener.ToString() + ": connection from " + ((IPEndPoint)state.m_sktWorkSocket.RemoteEndPoint).Address.ToString(), clsLogToFile.LOGTYPE.bcLogInfo, true);
				state.m_sktWorkSocket.BeginReceive(state.m_buffer, 0, stateObject.m_cINTBUFFERSIZE, 0, new AsyncCallback(ReadCallback), new object[] { state, enmListener });
			}
			catch (Exception ex)
			{
				clsLogToFile.WriteFile(enmListener.ToString() + " accept: " + Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			}
		}

		private void ReadCallback(IAsyncResult ar)
		{
			object[] arrState = (object[])ar.AsyncState;
			stateObject state = (stateObject)arrState[0];
			Listener enmListener = (Listener)arrState[1];
			Socket skt = state.m_sktWorkSocket;
			int intRead = 0;
			string strFrame = null;
			try
			{
				Thread.CurrentThread.CurrentCulture = Config.g_englishCulture;
				try
				{
					intRead = skt.EndReceive(ar);
				}
				catch (SocketException)
				{
					intRead = 0;
				}
				catch (ObjectDisposedException)
				{
					intRead = 0;
				}
				if (intRead <= 0)
				{
					Disconnected(state, enmListener);
					return;
				}
				state.m_SB.Append(Encoding.Unicode.GetString(state.m_buffer, 0, intRead));
				while ((strFrame = getFrame(state.m_SB)) != null)
				{
					state.m_strReceivedData = Config.g_objCrypto.DecryptString(strFrame);
					try
					{
						switch (enmListener)
						{
							case Listener.Console:
								Config.g_objData.ProcessConsoleData(ref state, state.m_strReceivedData);
								break;
							case Listener.Client:
								Config.g_objData.ProcessClientData(ref state, state.m_strReceivedData);
								break;
							default:
								Config.g_objData.ProcessUploadData(ref state, state.m_strReceivedData);
								break;
						}
					}
					catch (Exception ex)
					{
						clsLogToFile.WriteFile(enmListener.ToString() + " data: " + Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
					}
				}
				if (skt.Connected)
				{
					skt.BeginReceive(state.m_buffer, 0, stateObject.m_cINTBUFFERSIZE, 0, new AsyncCallback(ReadCallback), arrState);
				}
			}
			catch (ObjectDisposedException)
			{
				Disconnected(state, enmListener);
			}
			catch (Exception ex)
			{
				clsLogToFile.WriteFile(enmListener.ToString() + " receive: " + Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			}
		}

		/// <summary>
		/// Takes one whole frame off the front of sbData and returns its body, or null while the
		/// header or body is still incomplete. A header that is not hex drops the gathered text.
		/// </summary>
		private static string getFrame(StringBuilder sbData)
		{
			int intLength = 0;
			string strBody = null;
			if (sbData.Length < 8)
			{
				return null;
			}
			if (!int.TryParse(sbData.ToString(0, 8), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out intLength) || intLength < 0)
			{
				sbData.Length = 0;
				return null;
			}
			if (sbData.Length < 8 + intLength)
			{
				return null;
			}
			strBody = sbData.ToString(8, intLength);
			sbData.Remove(0, 8 + intLength);
			return strBody;
		}

		private void Disconnected(stateObject state, Listener enmListener)
		{
			try
			{
				if (state.m_lngKey != 0)
				{
					(enmListener == Listener.Upload ? Config.g_UPLHtable : Config.g_Htable).Remove(state.m_lngKey);
				}
				Config.g_objData.ConnectionClosed(state, enmListener == Listener.Console, enmListener == Listener.Upload);
				if (state.m_sktWorkSocket != null)
				{
					state.m_sktWorkSocket.Close();
				}
			}
			catch (Exception ex)
			{
				clsLogToFile.WriteFile(enmListener.ToString() + " close: " + Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			}
		}
		#endregion

		#region Send
		/// <summary>
		/// Sends one message: the time is appended as its last field, the text is encrypted and
		/// given its length header, then sent as UTF-16.
		/// </summary>
		public void Send(Socket skt, string strData, string strName)
		{
			byte[] byteData = null;
			try
			{
				strData = strData + Strings.Format(DateTime.Now, "MM/dd/yyyy hh:mm:ss tt") + Strings.Chr(11);
				strData = Config.g_objCrypto.EncryptString(strData);
				getFormattedData(ref strData);
				byteData = Encoding.Unicode.GetBytes(strData);
				lock (skt)
				{
					skt.Send(byteData);
				}
			}
			catch (Exception ex)
			{
				clsLogToFile.WriteFile("Send to " + strName + ": " + Marshal.GetHRForException(ex) + ": " + ex.Message, clsLogToFile.LOGTYPE.bcLogError, true);
			}
		}

		/// <summary>
		/// Sends the message to every connected console.
		/// </summary>
		public void refreshAllConsole(string strData)
		{
			ArrayList arrConsoles = new ArrayList();
			lock (Config.g_consoleCollection)
			{
				foreach (Clt objConsole in Config.g_consoleCollection)
				{
					arrConsoles.Add(objConsole);
				}
			}
			foreach (Clt objConsole in arrConsoles)
			{
				if (objConsole.Item != null && objConsole.Item.Connected)
				{
					Send(objConsole.Item, strData, objConsole.Name);
				}
			}
		}

		/// <summary>
		/// Prefixes the character count as 8 uppercase hex digits: 300 becomes "0000012C".
		/// </summary>
		public void getFormattedData(ref string strData)
		{
			strData = Conversion.Hex(strData.Length).PadLeft(8, '0') + strData;
		}
		#endregion
	}
}
