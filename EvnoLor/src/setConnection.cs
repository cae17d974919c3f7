using System;
using System.Data.SqlClient;

namespace EvnoLor
{
    /// <summary>
    /// The connection string ExecuteQueries opens: Firebird when gwConfig.g_chkdbFBorSQL is 0,
    /// otherwise SQL Server from the '|' separated gwConfig.g_sqlConnectionString.
    /// </summary>
    public class setConnection
    {
        public static string connectionString
        {
            get
            {
                if (gwConfig.g_chkdbFBorSQL == 0)
                {
                    return Get_ConString() + "DataSource=" + clsRegistryPath.serverName + ";Port=" + clsRegistryPath.fbPort + ";Dialect=3;Charset=NONE;Role=;Connection lifetime=3600;Pooling=true;MinPoolSize=3;MaxPoolSize=100;Packet Size=8192;ServerType=0";
                }

                // Fields: 0 authentication mode (0 Windows, 1 SQL login), 1 server, 2 user,
                // 3 password, 4 database name.
                string[] details = gwConfig.g_sqlConnectionString.Split('|');
                SqlConnectionStringBuilder sb = new SqlConnectionStringBuilder();
                sb.DataSource = details[1];
                if (details.Length > 4)
                {
                    sb.InitialCatalog = details[4];
                }
                sb.IntegratedSecurity = details[0] == "0";
                if (!sb.IntegratedSecurity)
                {
                    sb.UserID = details[2];
                    sb.Password = details[3];
                }
                return sb.ConnectionString;
            }
        }

        public static string Get_ConString()
        {
            return "User=SYSDBA;Password=DB_PASSWORD_PLACEHOLDER;Database=CWNPFB;";
        }
    }
}
