/*
 * Builds a database connection string on first read and caches it in a static field. The user,
 * password and database part from Get_ConString comes first, followed by fixed server, port,
 * dialect and pooling settings.
 */
using System;
using System.Security.Cryptography;
using System.Net.Mail;
using System.Windows.Forms;
using SQL_DBConnection;
using Microsoft.VisualBasic;
namespace GarmeZo
{
    public class bConnection
    {
        #region "Objects and Variables"

        public static string m_strPconnection = "";
        public static char[] charArray;
        #endregion

        #region " Properties "

        public static string connectionString
        {
            get
            {
                // An empty field means nothing has been built yet, so setting m_strPconnection
                // back to "" makes the next read rebuild it.
                if (string.IsNullOrEmpty(m_strPconnection))
                {
                    m_strPconnection = Get_ConString() + "DataSource=localhost;Port=3050;Dialect=3;Charset=NONE;Role=;Connection lifetime=3600;Pooling=true;MinPoolSize=3;MaxPoolSize=100;Packet Size=8192;ServerType=0";
                }
                return m_strPconnection;
            }
        }
        #endregion

        private static string Get_ConString()
        {
            string strDataSource = "";
            strDataSource = Convert.ToString("User=SYSDBA;Password=DB_PASSWORD_PLACEHOLDER;Database=CWNPFB;");

            return strDataSource;
        }
    }
}
