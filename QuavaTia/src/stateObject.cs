using System.Net.Sockets;
using System.Text;

namespace QuavaTia
{
	/// <summary>
	/// One connection of a listener: its socket, the receive buffer and the text gathered until a
	/// whole frame (8 hex digits of length, then that many encrypted characters) has arrived.
	/// </summary>
	public class stateObject
	{
		public const int m_cINTBUFFERSIZE = 8192;
		public Socket m_sktWorkSocket = null;
		public byte[] m_buffer = new byte[m_cINTBUFFERSIZE];
		public StringBuilder m_SB = new StringBuilder();
		// Ticks of the connect time: the key of the socket in Config.g_Htable / g_UPLHtable.
		public long m_lngKey = 0;
		// The last decrypted message of this connection.
		public string m_strReceivedData = "";
		public string m_strComputerName = "";
		public string m_strUser = "";
	}
}
