using System;
using System.Data;
using System.Data.SqlClient;
using FirebirdSql.Data.FirebirdClient;
using GarmeZo;

namespace SQL_DBConnection
{
    /// <summary>
    /// Picks the database the web service works on and runs its reads there. The Firebird
    /// database CWNPFB always holds DATABASE_SELECTION_TABLE: DB_TYPE 0 keeps the data in
    /// Firebird, 1 in SQL Server, whose login SQL_REG_DETAILS holds encrypted.
    /// </summary>
    public class SQLConnect
    {
        private static string m_strDBType = null;

        /// <summary>
        /// "0" Firebird, "1" SQL Server; read once from the Firebird database.
        /// </summary>
        public static string getDBType()
        {
            if (string.IsNullOrEmpty(m_strDBType))
            {
                m_strDBType = cwDB.isdbFBorSQL("SELECT DB_TYPE FROM DATABASE_SELECTION_TABLE WHERE DB_ID = 1", 0);
            }
            return string.IsNullOrEmpty(m_strDBType) ? "0" : m_strDBType;
        }

        public static string Get_ConnectionString()
        {
            return bConnection.connectionString;
        }

        /// <summary>
        /// SQL_REG_DETAILS decrypted is '|' separated: 0 authentication (0 Windows, 1 SQL login),
        /// 1 server, 2 user, 3 password, 4 database name.
        /// </summary>
        public static string GetSQLConnectionString()
        {
            Encrypt.crypto objCrypto = new Encrypt.crypto();
            string[] details = objCrypto.DecryptString(cwDB.isdbFBorSQL("SELECT SQL_REG_DETAILS FROM DATABASE_SELECTION_TABLE WHERE DB_ID = 1", 0)).Split('|');
            SqlConnectionStringBuilder objsql_con = new SqlConnectionStringBuilder();
            objsql_con.DataSource = details[1];
            if (details.Length > 4)
            {
                objsql_con.InitialCatalog = details[4];
            }
            objsql_con.IntegratedSecurity = details[0] == "0";
            if (!objsql_con.IntegratedSecurity)
            {
                objsql_con.UserID = details[2];
                objsql_con.Password = details[3];
            }
            return objsql_con.ConnectionString;
        }

        /// <summary>
        /// Runs a query on the selected database; errors go to the caller.
        /// </summary>
        public DataTable executeQueryToDataTable(string strQuery)
        {
            DataTable dt = new DataTable();
            if (getDBType() == "0")
            {
                using (FbConnection objCon = new FbConnection(Get_ConnectionString()))
                using (FbDataAdapter da = new FbDataAdapter(strQuery, objCon))
                {
                    da.Fill(dt);
                }
            }
            else
            {
                using (SqlConnection objCon = new SqlConnection(GetSQLConnectionString()))
                using (SqlDataAdapter da = new SqlDataAdapter(strQuery, objCon))
                {
                    da.Fill(dt);
                }
            }
            return dt;
        }

        /// <summary>
        /// Runs a stored procedure on the selected database and returns its rows; each row of
        /// dtParams is one parameter (column 0 name, column 1 value). Errors go to the caller.
        /// </summary>
        public DataTable executeStoredProcedureToDataTable(string strProcedureName, DataTable dtParams)
        {
            DataTable dt = new DataTable();
            if (getDBType() == "0")
            {
                using (FbConnection objCon = new FbConnection(Get_ConnectionString()))
                using (FbCommand cmd = new FbCommand(strProcedureName, objCon))
                using (FbDataAdapter da = new FbDataAdapter(cmd))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    foreach (DataRow dr in dtParams.Rows)
                    {
                        cmd.Parameters.AddWithValue(Convert.ToString(dr[0]), dr[1]);
                    }
                    da.Fill(dt);
                }
            }
            else
            {
                using (SqlConnection objCon = new SqlConnection(GetSQLConnectionString()))
                using (SqlCommand cmd = new SqlCommand(strProcedureName, objCon))
                using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    foreach (DataRow dr in dtParams.Rows)
                    {
                        cmd.Parameters.AddWithValue(Convert.ToString(dr[0]), dr[1]);
                    }
                    da.Fill(dt);
                }
            }
            return dt;
        }
    }
}
