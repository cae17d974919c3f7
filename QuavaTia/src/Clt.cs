using System.Net.Sockets;

namespace QuavaTia
{
	/// <summary>
	/// A connected client (or console) in Config.g_clientCollection, keyed by its computer name,
	/// with the solutions its computer is licensed for.
	/// </summary>
	public class Clt
	{
		public string Name = "";
		public Socket Item = null;
		public short APEnabled = 0;
		public short BCEnabled = 0;
		public short BREnabled = 0;
		public short PMEnabled = 0;

		public Clt(string strName, Socket skt)
		{
			Name = strName;
			Item = skt;
		}
	}
}
