/*
 * Builds the database connection string on first read and caches it in a public static field, so
 * every later read returns the same text.
 */
using System;

namespace CalnoRa
{
    public class bConnection
    {
        // Connection String for Connecting DBMS.
        public static string m_strPconnection = "";
        public static string connectionString
        {
            get
            {
                // Only an empty field causes a rebuild, so a changed Config.strServerName or port
                // is picked up only after the field is cleared.
                if (string.IsNullOrEmpty(m_strPconnection))
                {
                    m_strPconnection = Get_ConString() + "DataSource=" + Config.strServerName + ";Port=" + Config.g_cINTDEFAULTDATABASEPORT.ToString() + ";Dialect=3;Charset=NONE;Role=;Connection lifetime=3600;Pooling=false;Packet Size=8192;ServerType=0";
                }
                return m_strPconnection ;
            }
        }

        private static string Get_ConString()
        {
            string connectionString = "";
            connectionString = "User=DB_USER_PLACEHOLDER;Password=DB_PASSWORD_PLACEHOLDER;Database=DB_NAME_PLACEHOLDER;";

            return connectionString;
        
        }
    }
}
