using System.Net.Sockets;
using System.Text;

namespace BelreRix
{
    /// <summary>The state of one asynchronous read from the server socket.</summary>
    public class stateObject
    {
        public Socket m_sktServerSocket = null;
        public int m_cINTBUFFERSIZE = 8192;
        public byte[] m_buffer;
        public StringBuilder m_SB = new StringBuilder();

        public stateObject()
        {
            m_buffer = new byte[m_cINTBUFFERSIZE];
        }
    }
}
