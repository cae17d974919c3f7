/*
 * Wraps a Firebird database connection for running SQL text and stored procedures. Most public
 * methods follow one pattern on the shared objCon field: dbOpen creates and opens a fresh
 * connection, a command runs, and dbClose closes and disposes it in finally. The two reader
 * methods differ: they leave the connection open under CommandBehavior.CloseConnection, so it
 * closes when the caller closes the returned reader. Stored-procedure methods take their
 * parameters as a two-column DataTable of name and value. These methods catch only FormatException
 * and log it through clsLogToFile, while isdbFBorSQL uses its own connection and logs every
 * exception.
 */
using FirebirdSql.Data.FirebirdClient;

using Microsoft.VisualBasic;

using System;

using System.Data;

namespace CalnoRa
{
    public class cwDB
    {

        /// <summary>
        /// Holds the connection for the call in progress. Each dbOpen replaces it with a new
        /// object, so it is not reused across calls.
        /// </summary>
        private FbConnection objCon;

        /// <summary>
        /// Returns false instead of throwing when the connection cannot be opened. If Open fails,
        /// objCon keeps the new, unopened connection. The methods below do not check the return
        /// value.
        /// </summary>
        public bool dbOpen()
        {
            try
            {
                objCon = new FirebirdSql.Data.FirebirdClient.FbConnection(this.Get_ConnectionString());
                objCon.Open();
                return true;
            }
            catch (Exception Ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Drops only the reference; the finalizer does not close or dispose the connection.
        /// </summary>
        ~cwDB()
        {
            objCon = null;
        }

        /// <summary>
        /// Closes objCon unless it is already closed, then disposes it. Does nothing when objCon is
        /// null. A failure is logged as an ERR:: line instead of being thrown.
        /// </summary>
        public void dbClose()
        {
            try
            {
                if (objCon != null)
                {
                    if (objCon.State != System.Data.ConnectionState.Closed)
                    {
                        objCon.Close();
                    }

                    objCon.Dispose();
                }
            }
            catch (Exception ex)
            {
                // The log line holds the HRESULT from Marshal.GetHRForException, a colon and the
                // message, then the stack trace on the next line, followed by the time.
                clsLogToFile.WriteFile((System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace), clsLogToFile.LOGTYPE.LogError, true);
            }
        }

        /// <summary>
        /// Appends the server name and port from Config to the credential part. Pooling=false means
        /// every dbOpen makes a new physical connection, which dbClose then ends.
        /// </summary>
        public string Get_ConnectionString()
        {
            return Get_ConString() + "DataSource=" + Config.strServerName + ";Port=" + Config.g_cINTDEFAULTDATABASEPORT + ";Dialect=3;Charset=NONE;Role=;Connection lifetime=3600;Pooling=false;Packet Size=8192;ServerType=0";
        }

        /// <summary>
        /// Builds the user, password and database keys. It ends with a semicolon so
        /// Get_ConnectionString can append DataSource directly.
        /// </summary>
        private string Get_ConString()
        {
            string constr = "";
            constr = Convert.ToString("User" + Strings.ChrW(61) + "SYSDBA;" + "Password" + Strings.ChrW(61) + "DB_PASSWORD_PLACEHOLDER;" + "Database" + Strings.ChrW(61) + "CWNPFB" + ";");
            return constr;
        }
        private string Get_Login_Code()
        {
            string strLoginAdd = null;
            strLoginAdd = Convert.ToString("LOGIN_CODE_PLACEHOLDER");
            return strLoginAdd;
        }

        /// <summary>
        /// Runs a non-query statement on a fresh connection and returns true only when
        /// ExecuteNonQuery reports at least one affected row. An UPDATE that matches no rows
        /// therefore returns false.
        /// </summary>
        public bool ExecuteQuery(string strQry)
        {
            FbCommand objcmd = null;
            bool result = false;
            int retId = 0;

            try
            {
                dbOpen();

                objcmd = new FbCommand(strQry, objCon);

                retId = objcmd.ExecuteNonQuery();

                if (retId > 0)
                {
                    result = true;
                }
            }
            catch (FormatException fEx)
            {
                clsLogToFile.WriteFile((System.Runtime.InteropServices.Marshal.GetHRForException(fEx) + ": " + fEx.Message + Environment.NewLine + fEx.StackTrace), clsLogToFile.LOGTYPE.LogError, true);
            }
            finally
            {
                objcmd.Dispose();
                objcmd = null;
                dbClose();
            }
            return result;
        }

        /// <summary>
        /// Returns the first column of the first row, or null when the query returns no rows. A
        /// database NULL comes back as DBNull.Value.
        /// </summary>
        public object ExecuteScalarQuery(string strQry)
        {
            FbCommand objcommand = null;
            object result = null;
            try
            {
                dbOpen();

                objcommand = new FbCommand(strQry, objCon);

                result = objcommand.ExecuteScalar();
            }
            catch (FormatException fEx)
            {
                clsLogToFile.WriteFile((System.Runtime.InteropServices.Marshal.GetHRForException(fEx) + ": " + fEx.Message + Environment.NewLine + fEx.StackTrace), clsLogToFile.LOGTYPE.LogError, true);
            }
            finally
            {
                objcommand.Dispose();
                objcommand = null;
                dbClose();
            }

            return result;
        }

        /// <summary>
        /// Returns an open reader whose connection closes when the reader is closed, so the caller
        /// must close it; dbClose is not called here. Returns null if a FormatException was caught.
        /// </summary>
        public FbDataReader ExecuteReader(string strQry)
        {
            FbCommand objcommand = null;
            FbDataReader objDataReader = null;

            try
            {
                dbOpen();

                objcommand = new FbCommand(strQry, objCon);

                objDataReader = objcommand.ExecuteReader(CommandBehavior.CloseConnection);
            }
            catch (FormatException fEx)
            {
                clsLogToFile.WriteFile((System.Runtime.InteropServices.Marshal.GetHRForException(fEx) + ": " + fEx.Message + Environment.NewLine + fEx.StackTrace), clsLogToFile.LOGTYPE.LogError, true);
            }
            finally
            {
                // The command is disposed only when no reader was produced, because a returned
                // reader was created from it.
                if (objDataReader == null)
                    objcommand.Dispose();
                objcommand = null;
            }

            return objDataReader;
        }

        /// <summary>
        /// Fills a DataSet through an adapter on the connection that is already open. Each result
        /// set becomes a table, named Table, Table1 and so on. An empty DataSet is returned when a
        /// FormatException is caught.
        /// </summary>
        public DataSet FillDataSet(string strQry)
        {
            DataSet ds = new DataSet();
            FbDataAdapter objDataAdapter = null;
            FbCommand objcmd = null;

            try
            {
                dbOpen();

                objcmd = new FbCommand(strQry, objCon);

                objDataAdapter = new FbDataAdapter(objcmd);

                objDataAdapter.Fill(ds);
            }
            catch (FormatException fEx)
            {
                clsLogToFile.WriteFile((System.Runtime.InteropServices.Marshal.GetHRForException(fEx) + ": " + fEx.Message + Environment.NewLine + fEx.StackTrace), clsLogToFile.LOGTYPE.LogError, true);
            }
            finally
            {
                objcmd.Dispose();
                objcmd = null;
                dbClose();
            }
            return ds;
        }

        /// <summary>
        /// Calls a stored procedure and returns its results as a DataSet. dtDataTable supplies one
        /// parameter per row: column 0 is converted to the parameter name and column 1 is the
        /// value, added in row order. An empty table means no parameters.
        /// </summary>
        public DataSet SearchStoredProcedure(string strStoredProcedureName, DataTable dtDataTable)
        {
            DataSet objDataset = new DataSet();
            FbCommand objcmd = new FbCommand();
            int i = 0;
            FbDataAdapter da = null;

            try
            {
                dbOpen();

                objcmd.CommandType = CommandType.StoredProcedure;
                objcmd.Connection = objCon;
                objcmd.CommandText = strStoredProcedureName;

                for (i = 0; i <= dtDataTable.Rows.Count - 1; i++)
                {
                    // For example, a row ("ID", 5) adds parameter ID with value 5. A DBNull in
                    // column 0 becomes an empty name through Convert.ToString.
                    objcmd.Parameters.AddWithValue(Convert.ToString(dtDataTable.Rows[i][0]), dtDataTable.Rows[i][1]);
                }

                da = new FbDataAdapter(objcmd);

                da.Fill(objDataset);
            }
            catch (FormatException fEx)
            {
                clsLogToFile.WriteFile((System.Runtime.InteropServices.Marshal.GetHRForException(fEx) + ": " + fEx.Message + Environment.NewLine + fEx.StackTrace), clsLogToFile.LOGTYPE.LogError, true);
            }
            finally
            {
                objcmd.Dispose();
                objcmd = null;
                dbClose();
            }
            return objDataset;
        }

        /// <summary>
        /// Works like SearchStoredProcedure, but the adapter fills one DataTable instead of a
        /// DataSet.
        /// </summary>
        public DataTable SearchStoredProcedureDataTable(string strStoredProcedureName, DataTable dtDataTable)
        {
            DataTable objDatatable = new DataTable();
            FbCommand objcmd = new FbCommand();
            int i = 0;
            FbDataAdapter da = null;

            try
            {
                dbOpen();

                objcmd.CommandType = CommandType.StoredProcedure;
                objcmd.Connection = objCon;
                objcmd.CommandText = strStoredProcedureName;

                for (i = 0; i <= dtDataTable.Rows.Count - 1; i++)
                {
                    objcmd.Parameters.AddWithValue(Convert.ToString(dtDataTable.Rows[i][0]), dtDataTable.Rows[i][1]);
                }

                da = new FbDataAdapter(objcmd);

                da.Fill(objDatatable);
            }
            catch (FormatException fEx)
            {
                clsLogToFile.WriteFile((System.Runtime.InteropServices.Marshal.GetHRForException(fEx) + ": " + fEx.Message + Environment.NewLine + fEx.StackTrace), clsLogToFile.LOGTYPE.LogError, true);
            }
            finally
            {
                objcmd.Dispose();
                objcmd = null;
                dbClose();
            }
            return objDatatable;
        }

        /// <summary>
        /// Runs a stored procedure with the same name/value parameter table and returns the first
        /// column of the first row, or null.
        /// </summary>
        public object ExecuteStoredProcedureScalar(string strStoredProcedureName, DataTable dtDataTable)
        {
            FbCommand objcmd = new FbCommand();
            int i = 0;
            object result = null;

            try
            {
                dbOpen();

                objcmd.CommandType = CommandType.StoredProcedure;
                objcmd.Connection = objCon;
                objcmd.CommandText = strStoredProcedureName;

                for (i = 0; i <= dtDataTable.Rows.Count - 1; i++)
                {
                    objcmd.Parameters.AddWithValue(Convert.ToString(dtDataTable.Rows[i][0]), dtDataTable.Rows[i][1]);
                }

                result = objcmd.ExecuteScalar();
            }
            catch (FormatException fEx)
            {
                clsLogToFile.WriteFile((System.Runtime.InteropServices.Marshal.GetHRForException(fEx) + ": " + fEx.Message + Environment.NewLine + fEx.StackTrace), clsLogToFile.LOGTYPE.LogError, true);
            }
            finally
            {
                objcmd.Dispose();
                objcmd = null;
                dbClose();
            }
            return result;
        }

        /// <summary>
        /// Works like ExecuteReader, but for a stored procedure. The open connection closes when
        /// the caller closes the returned reader, and the command is not disposed here.
        /// </summary>
        public FbDataReader SearchStoredProcedureReader(string strStoredProcedureName, DataTable dtDataTable)
        {
            FbDataReader objDataReader = null;
            FbCommand objcmd;
            int i = 0;

            try
            {
                dbOpen();

                objcmd = new FbCommand(strStoredProcedureName, objCon);
                objcmd.CommandType = CommandType.StoredProcedure;

                for (i = 0; i <= dtDataTable.Rows.Count - 1; i++)
                {
                    objcmd.Parameters.AddWithValue(Convert.ToString(dtDataTable.Rows[i][0]), dtDataTable.Rows[i][1]);
                }
                objDataReader = objcmd.ExecuteReader(CommandBehavior.CloseConnection);
            }
            catch (FormatException fEx)
            {
                clsLogToFile.WriteFile((System.Runtime.InteropServices.Marshal.GetHRForException(fEx) + ": " + fEx.Message + Environment.NewLine + fEx.StackTrace), clsLogToFile.LOGTYPE.LogError, true);
            }
            finally
            {
                objcmd = null;
            }
            return objDataReader;
        }

        /// <summary>
        /// ''' Execute Stored Procedure
        /// ''' </summary>
        /// ''' <param name="strStoredProcedureName">Stored Procedure Name</param>
        /// ''' <param name="dtDataTable">Stored Procedure Parameter And Values Will Be Stored Inside DataTable With 2 Columns</param>
        /// ''' <returns>Returns Number of column effected By Stored Procedure</returns>
        public int ExecuteStoredProcedure(string strStoredProcedureName, DataTable dtDataTable)
        {
            FbCommand objcmd = new FbCommand();
            int i = 0;
            int? result = null;

            try
            {
                dbOpen();

                objcmd = new FbCommand(strStoredProcedureName, objCon);
                objcmd.CommandType = CommandType.StoredProcedure;

                // Parameters come from the dtDataTable rows as name and value, in the same layout
                // as SearchStoredProcedure.
                for (i = 0; i <= dtDataTable.Rows.Count - 1; i++)
                {
                    objcmd.Parameters.AddWithValue(Convert.ToString(dtDataTable.Rows[i][0]), dtDataTable.Rows[i][1]);
                }

                result = objcmd.ExecuteNonQuery();
            }
            catch (FormatException fEx)
            {
                clsLogToFile.WriteFile((System.Runtime.InteropServices.Marshal.GetHRForException(fEx) + ": " + fEx.Message + Environment.NewLine + fEx.StackTrace), clsLogToFile.LOGTYPE.LogError, true);
            }
            finally
            {
                objcmd.Dispose();
                objcmd = null;
                dbClose();
            }
            return result.Value;
        }

        /// <summary>
        /// Runs one statement on its own local connection and leaves objCon untouched. With excMode
        /// 0 it returns the scalar result as a string, where a null or DBNull result becomes an
        /// empty string. Any other excMode runs a non-query and returns null. Every exception is
        /// logged, and null is returned.
        /// </summary>
        public string isdbFBorSQL(string strQry, int excMode)
        {
            string rstR = null;
            FbConnection cnn = new FbConnection();
            FbCommand Command = new FbCommand();
            cnn = null;

            try
            {
                cwDB clsDB = new cwDB();
                cnn = new FbConnection(Get_ConnectionString());
                cnn.Open();
                Command = new FbCommand(strQry, cnn);
                if (excMode == 0)
                {
                    rstR = Convert.ToString(Command.ExecuteScalar());
                }
                else
                {
                    Command.ExecuteNonQuery();
                }


            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile((System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace), clsLogToFile.LOGTYPE.LogError, true);
            }
            finally
            {
                // Closes the connection only if it reached the open state, then drops the
                // reference and disposes the command.
                if (cnn.State == ConnectionState.Open)
                {
                    cnn.Close();
                }
                cnn = null;
                Command.Dispose();
            }
            return rstR;
        }
    }
}
