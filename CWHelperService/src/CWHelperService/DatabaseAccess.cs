/*
 * Opens a Firebird or SQL Server connection, chosen by Config.dbType (0 for Firebird, any other
 * value for SQL Server), and runs one statement, query or stored procedure per call. ExecuteQuery,
 * FillDataSet and SearchStoredProcedureDataTable each open a new connection through dbOpen, run
 * their command, and close it through dbClose in a finally block, so no connection is kept between
 * calls. Get_ConnectionString builds the text: for Firebird from the local machine name and the
 * port fetchFBPort reads from the registry, for SQL Server from fields of the pipe-separated
 * Config.connectionString. Errors are logged through cwProcess.createReport and not thrown, except
 * that SearchStoredProcedureDataTable rethrows a FormatException while Config.retVal is true.
 */
using System;
using System.Linq;
using System.Data.SqlClient;
using System.Data;
using FirebirdSql.Data.FirebirdClient;
using System.Runtime.InteropServices;
using System.Security.Cryptography;

namespace CWHelperService
{
    class DatabaseAccess
    {
        /// <summary>
        /// Firebird connection, used only while Config.dbType is 0; dbOpen creates it and dbClose
        /// closes it and sets it back to null.
        /// </summary>
        private FirebirdSql.Data.FirebirdClient.FbConnection objCon;
        /// <summary>
        /// SQL Server connection, used for any other dbType, with the same lifetime as objCon.
        /// </summary>
        private SqlConnection objCon1;
        /// <summary>
        /// Logger used by the methods that don't create their own cwProcess.
        /// </summary>
        cwProcess objProcess = new cwProcess();
        /// <summary>
        /// Local machine name, used as the Firebird DataSource, so the Firebird server is reached
        /// on this same machine.
        /// </summary>
        public static string strServerName = System.Environment.MachineName;
        /// <summary>
        /// Creates and opens a new connection of the configured type on every call, replacing
        /// whatever objCon or objCon1 held. On success it sets all three Config flags to true. On
        /// failure it logs the error and sets Config.retVal to false, then returns that flag. A
        /// false flag also silences the catch-block logging in the other methods until the next
        /// open succeeds.
        /// </summary>
        public bool dbOpen()
        {
            cwProcess objProcess = new cwProcess();
            try
            {
                // dbType is read on each call, so the connection type follows whatever
                // cwProcess.registryValue(0) last loaded into Config.
                if (CWHelperService.Config.dbType == 0)
                {
                    objCon = new FbConnection(Get_ConnectionString());
                    objCon.Open();
                }
                else
                {
                    objCon1 = new SqlConnection(Get_ConnectionString());
                    objCon1.Open();
                }
                Config.retVal2 = Config.retVal1 = Config.retVal = true;
            }
            catch (Exception ex)
            {
                objProcess.createReport(" Open DB: " + ex.Message + " Source: " + ex.StackTrace, Config.logFilePath, (int)cwEnum.logSource.ERR);
                Config.retVal = false;
            }
            return Config.retVal;
        }
        /// <summary>
        /// Only clears the field that matches the current dbType; closing the connection is done by
        /// dbClose.
        /// </summary>
        ~DatabaseAccess()
        {
            if (Config.dbType == 0)
                objCon = null;
            else
                objCon1 = null;
        }
        /// <summary>
        /// Closes the connection of the current dbType if it is not already closed and sets the
        /// field to null. A null field makes the call do nothing, so a second dbClose after the
        /// first has no effect.
        /// </summary>
        public void dbClose()
        {
            try
            {
                if (Config.dbType == 0)
                {
                    if (objCon != null)
                    {
                        if (objCon.State != ConnectionState.Closed)
                        {
                            objCon.Close();
                        }
                        objCon = null;
                    }
                }
                else
                {
                    if (objCon1 != null)
                    {
                        if (objCon1.State != ConnectionState.Closed)
                        {
                            objCon1.Close();
                        }
                        objCon1 = null;
                    }
                }
            }
            catch (FormatException ex)
            {
                // Logging waits on Config.retVal, so after a failed dbOpen an outage is logged
                // once by dbOpen, not again by every call that follows.
                if (Config.retVal)
                {
                    objProcess.createReport("FormatException: " + ex.Message + "; " + ex.Source, Config.logFilePath, (int)cwEnum.logSource.ERR);
                }
            }
            catch (Exception ex)
            {
                if (Config.retVal)
                {
                    objProcess.createReport("FillDs: " + Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, Config.logFilePath, (int)cwEnum.logSource.ERR);
                }
            }
        }
        /// <summary>
        /// Returns the connection string for the current dbType. It returns null if building the
        /// string throws, or if dbType is not 0 and _sqlAuth is neither 0 nor 1.
        /// Config.connectionString is split on '|': field 1 is the server and fields 2 and 3 are
        /// the SQL login and password; field 0 is not read here. Example: "x|SRV01|user|pw" gives
        /// DataSource SRV01, UserID user, Password pw.
        /// </summary>
        public string Get_ConnectionString()
        {
            string strConnectionString = null;
            try
            {
                if (Config.dbType == 0)
                {
                    // fetchFBPort runs first so the Port below comes from the registry when set;
                    // with machine HOST and port 3051 the text continues
                    // "DataSource=HOST;Port=3051;Dialect=3;...".
                    fetchFBPort();
                    strConnectionString = Get_ConString() + "DataSource=" + strServerName + ";Port=" + Config.g_cINTDEFAULTDATABASEPORT + ";Dialect=3;Charset=NONE;Role=;Connection lifetime=3600;Pooling=false;Packet Size=8192;ServerType=0";
                }
                else if (Config._sqlAuth == 1)
                {
                    SqlConnectionStringBuilder objsql_con = new SqlConnectionStringBuilder();
                    objsql_con.DataSource = Config.connectionString.Split('|')[1];
                    objsql_con.InitialCatalog = Config.dbName;
                    objsql_con.IntegratedSecurity = false;
                    objsql_con.UserID = Config.connectionString.Split('|')[2];
                    objsql_con.Password = Config.connectionString.Split('|')[3];
                    strConnectionString = objsql_con.ConnectionString;
                }
                else if (Config._sqlAuth == 0)
                {
                    SqlConnectionStringBuilder objsql_con = new SqlConnectionStringBuilder();
                    objsql_con.DataSource = Config.connectionString.Split('|')[1];
                    objsql_con.InitialCatalog = Config.dbName;
                    // Integrated security: no user or password is set, so the login uses the
                    // identity of the process running the service.
                    objsql_con.IntegratedSecurity = true;
                    strConnectionString = objsql_con.ConnectionString;
                }
            }

            catch (FormatException fex)
            {
                objProcess.createReport("FormatException: " + fex.Message + "; " + fex.Source, Config.logFilePath, (int)cwEnum.logSource.ERR);
            }
            catch (Exception ex)
            {
                objProcess.createReport("Get_ConnectionString: " + Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, Config.logFilePath, (int)cwEnum.logSource.ERR);
            }
            return strConnectionString;

        }
        /// <summary>
        /// Supplies the User, Password and Database parts of the Firebird connection string;
        /// Get_ConnectionString appends DataSource, Port and the remaining options.
        /// </summary>
        private String Get_ConString()
        {
            string Constring = "User = " + ("S" + "Y" + "S" + "D" + "B" + "A") + "; Password = " + "DB_PASSWORD_PLACEHOLDER" + "; Database = " + ("C" + "W" + "N" + "P" + "F" + "B") + ";";
            return Constring;
        }
        /// <summary>
        /// Runs a non-query statement on a new connection. Returns true only if the provider
        /// reports more than zero affected rows; a statement that touches no rows, or one that
        /// throws, returns false.
        /// </summary>
        public bool ExecuteQuery(string strQry)
        {

            bool retVal = false;
            try
            {
                dbOpen();
                if (Config.dbType == 0)
                {
                    FbCommand objCmd = new FbCommand(strQry, objCon);
                    if (objCmd.ExecuteNonQuery() > 0)
                    {
                        retVal = true;
                    }
                    objCmd.Dispose();
                }
                else
                {

                    SqlCommand objCmd = new SqlCommand(strQry, objCon1);
                    if (objCmd.ExecuteNonQuery() > 0)
                    {
                        retVal = true;
                    }
                    objCmd.Dispose();
                }
            }
            catch (FormatException ex)
            {
                if (Config.retVal)
                {
                    objProcess.createReport("FormatException: " + ex.Message + "; " + ex.Source, Config.logFilePath, (int)cwEnum.logSource.ERR);
                }
            }
            catch (Exception ex)
            {
                if (Config.retVal)
                {
                    objProcess.createReport("ExecuteQuery: " + Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, Config.logFilePath, (int)cwEnum.logSource.ERR);
                }
            }
            finally
            {
                dbClose();
            }
            return retVal;
        }
        /// <summary>
        /// Runs strQry and returns a new DataSet; Fill adds one table per result set. On error the
        /// DataSet is returned as far as it was filled, possibly empty, but never null.
        /// </summary>
        public DataSet FillDataSet(string strQry)
        {
            DataSet objDs = new DataSet();
            cwProcess objProcess = new cwProcess();
            try
            {
                dbOpen();
                if (Config.dbType == 0)
                {
                    FbCommand objCmd = new FbCommand(strQry, objCon);
                    FbDataAdapter objAdapt = new FbDataAdapter(objCmd);
                    objAdapt.Fill(objDs);
                    objCmd.Dispose();
                }
                else
                {
                    SqlCommand objCmd = new SqlCommand(strQry, objCon1);
                    // CommandTimeout is in seconds, so a SQL Server query may run 2000 s (about 33
                    // minutes) before it times out; the Firebird branch keeps the provider
                    // default.
                    objCmd.CommandTimeout = 2000;
                    SqlDataAdapter objAdapt = new SqlDataAdapter(objCmd);
                    objAdapt.Fill(objDs);
                    objCmd.Dispose();
                }
            }
            catch (FormatException ex)
            {
                if (Config.retVal)
                {
                    objProcess.createReport("FormatException: SPName: " + strQry + Environment.NewLine + ex.Message + "; " + ex.Source, Config.logFilePath, (int)cwEnum.logSource.ERR);
                }
            }
            catch (Exception ex)
            {
                if (Config.retVal)
                {
                    objProcess.createReport("ExecuteQuery: SPName: " + strQry + Environment.NewLine + "Error details:" + Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, Config.logFilePath, (int)cwEnum.logSource.ERR);
                }
            }
            finally
            {
                dbClose();
            }
            return objDs;
        }
        /// <summary>
        /// Calls the stored procedure strStoredProcedureName and returns its first result set as a
        /// DataTable. Each row of dtDataTable gives a parameter name in column 0 and its value in
        /// column 1, added in row order; for example, rows ("ID", 5) and ("Name", "A") add those
        /// two parameters. On a logged error an empty or partly filled table is returned.
        /// </summary>
        public DataTable SearchStoredProcedureDataTable(String strStoredProcedureName, DataTable dtDataTable)
        {
            DataTable dt = new DataTable();
            FbCommand cmd = new FbCommand();
            int ln;
            SqlCommand cmd1 = new SqlCommand();
            string strParameters = "";
            try
            {
                dbOpen();
                for (int i = 0; i < dtDataTable.Rows.Count; i++)
                    strParameters = strParameters + Environment.NewLine + dtDataTable.Rows[i][0].ToString() + "= " + dtDataTable.Rows[i][1].ToString();

                if (Config.dbType == 0)
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Connection = objCon;
                    string strParams = objCon.ConnectionString;
                    cmd.CommandText = strStoredProcedureName;
                    for (ln = 0; ln <= (dtDataTable.Rows.Count - 1); ln++)
                    {
                        cmd.Parameters.AddWithValue(Convert.ToString(dtDataTable.Rows[ln][0]), dtDataTable.Rows[ln][1]);
                    }
                    FbDataAdapter Adapt_DT = new FbDataAdapter(cmd);
                    Adapt_DT.Fill(dt);
                    cmd.Dispose();
                }
                else
                {
                    cmd1.CommandType = CommandType.StoredProcedure;
                    cmd1.Connection = objCon1;
                    string strParams = objCon1.ConnectionString;
                    cmd1.CommandText = strStoredProcedureName;
                    cmd1.CommandTimeout = 2000;
                    for (ln = 0; ln <= (dtDataTable.Rows.Count - 1); ln++)
                    {
                        cmd1.Parameters.AddWithValue(Convert.ToString(dtDataTable.Rows[ln][0]), dtDataTable.Rows[ln][1]);
                    }
                    SqlDataAdapter Adapt_DT = new SqlDataAdapter(cmd1);
                    Adapt_DT.Fill(dt);
                    cmd1.Dispose();
                }
            }
            catch (FbException fex)
            {
                if (Config.retVal)
                {
                    objProcess.createReport("ExecuteQuery: SPName: " + strStoredProcedureName + Environment.NewLine + "  Error details:" + Marshal.GetHRForException(fex) + ": " + fex.Message + "\r\n" + fex.StackTrace, Config.logFilePath, (int)cwEnum.logSource.ERR);
                    // When the network drops, the Firebird pool is cleared so later calls do not
                    // reuse dead connections.
                    if (fex.Message.Contains("Unable to complete network request to host"))
                    {
                        FbConnection.ClearPool(objCon);
                    }
                }
            }
            catch (FormatException ex)
            {
                if (Config.retVal)
                {
                    // This is the only exception type passed back to the caller, and only while
                    // Config.retVal is true; the finally block still closes the connection before
                    // it leaves.
                    objProcess.createReport("FormatException: " + strStoredProcedureName + Environment.NewLine + ex.Message + ";" + Environment.NewLine + ex.Source + Environment.NewLine + ex.StackTrace, Config.logFilePath, (int)cwEnum.logSource.ERR);
                    /* Throw an exception if you need to pass back your custom error message */
                    throw ex;
                }
            }
            catch (Exception ex)
            {
                if (Config.retVal)
                {
                    objProcess.createReport("ExecuteQuery: SPName: " + strStoredProcedureName + Environment.NewLine + "  Error details:" + Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, Config.logFilePath, (int)cwEnum.logSource.ERR);
                }
            }
            finally
            {
                dbClose();
            }
            return dt;
        }

        /// <summary>
        /// Reads the FBPort string value, trying the Wow6432Node key first and then the key without
        /// it, and stores it in Config.g_cINTDEFAULTDATABASEPORT. A missing value converts to 0 and
        /// so gives 3050, and "3051" gives 3051. If neither key exists the port is left as it was.
        /// A non-numeric or non-string value throws; the error is logged and the port is left
        /// unchanged.
        /// </summary>
        public void fetchFBPort()
        {
            try
            {
                Microsoft.Win32.RegistryKey rkey_HKeyLocalMachine;
                rkey_HKeyLocalMachine = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Wow6432Node\BelreRix");
                if (rkey_HKeyLocalMachine == null)
                {
                    rkey_HKeyLocalMachine = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\BelreRix");
                }

                if (rkey_HKeyLocalMachine != null)
                {

                    int val = Convert.ToInt32((string)rkey_HKeyLocalMachine.GetValue("FBPort"));
                    Config.g_cINTDEFAULTDATABASEPORT = (val == 0 ? 3050 : val);

                }
            }
            catch (Exception ex)
            {
                objProcess.createReport(ex.Message, Config.logFilePath, (int)cwEnum.logSource.ERR);
            }
        }

    }
}
