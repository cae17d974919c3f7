/*
 * Static settings shared process-wide: database type, authentication mode, connection string and
 * database name.
 */
namespace DBCompression
{
    class config
    {
        public static int dbType;
        public static int sqlAuth;
        public static string connectionString;
        public static string dbName;
    }
}
