using System;
using System.Globalization;
using System.Net;
using System.Net.Sockets;

namespace QuavaTia.cwPM
{
	/// <summary>
	/// Wake-on-LAN magic packet: six 0xFF bytes and sixteen copies of the MAC address, broadcast
	/// over UDP port 9.
	/// </summary>
	public class mpacket
	{
		private byte[] m_bytMac = new byte[6];

		/// <summary>
		/// The MAC address as 12 hex digits, with or without '-' or ':' between the bytes.
		/// </summary>
		public mpacket(string strMacId)
		{
			string strMac = strMacId.Replace("-", "").Replace(":", "").Trim();
			if (strMac.Length != 12)
			{
				throw new ArgumentException("Invalid MAC address: " + strMacId);
			}
			for (int i = 0; i < 6; i++)
			{
				m_bytMac[i] = byte.Parse(strMac.Substring(i * 2, 2), NumberStyles.HexNumber);
			}
		}

		public byte[] GetPacket()
		{
			byte[] bytPacket = new byte[6 + 16 * 6];
			for (int i = 0; i < 6; i++)
			{
				bytPacket[i] = 0xFF;
			}
			for (int i = 0; i < 16; i++)
			{
				Array.Copy(m_bytMac, 0, bytPacket, 6 + i * 6, 6);
			}
			return bytPacket;
		}

		public void WakeUp()
		{
			using (UdpClient objClient = new UdpClient())
			{
				objClient.EnableBroadcast = true;
				byte[] bytPacket = GetPacket();
				objClient.Send(bytPacket, bytPacket.Length, new IPEndPoint(IPAddress.Broadcast, 9));
			}
		}
	}
}
