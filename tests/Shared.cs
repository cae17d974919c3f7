using System;
using FirebirdSql.Data.FirebirdClient;

namespace Tests
{
    #region Shared by the tests of the server, console, services and tools

    /// <summary>
    /// Parameterised statements (values as @p0, @p1, ...) on the local CWNPFB, each on a
    /// connection of its own outside any pool.
    /// </summary>
    static class CwDb
    {
        public const string ConnectionString = "User=SYSDBA;Password=DB_PASSWORD_PLACEHOLDER;Database=CWNPFB;DataSource=localhost;Port=3050;Dialect=3;Charset=NONE;Pooling=false";

        public static object Scalar(string sql, params object[] values)
        {
            return Run(sql, values, cmd => cmd.ExecuteScalar());
        }

        public static int Execute(string sql, params object[] values)
        {
            return (int)Run(sql, values, cmd => cmd.ExecuteNonQuery());
        }

        private static object Run(string sql, object[] values, Func<FbCommand, object> run)
        {
            using (var con = new FbConnection(ConnectionString))
            using (var cmd = new FbCommand(sql, con))
            {
                for (int i = 0; i < values.Length; i++)
                {
                    cmd.Parameters.AddWithValue("@p" + i, values[i]);
                }
                con.Open();
                return run(cmd);
            }
        }
    }

    #endregion
}
