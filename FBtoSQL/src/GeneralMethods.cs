/*
 * Supplies database and registry helpers for a tool that migrates data from a Firebird database to
 * SQL Server. The static flag Config.g_isdbFBorSQL picks the engine for every query helper: 0
 * means Firebird through objCon, and any other value means SQL Server through objCon1. Most query
 * helpers call dbOpen, run one command and call dbClose in a finally block, so each call builds
 * its own connection from Get_ConnectionString. The registry methods read and write settings under
 * a vendor key, trying the WOW64 node first. They also fill Config fields (engine type, auth mode,
 * the '|'-separated connection string, database name) that Get_ConnectionString depends on, so
 * they must run before SQL Server queries.
 */
using System;
using Encrypt;
using System.Data;
using System.IO;
using System.Diagnostics;
using System.ServiceProcess;
using FirebirdSql.Data.FirebirdClient;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Data.SqlClient;
using Microsoft.Win32;
using Microsoft.VisualBasic;
namespace FBtoSQL
{
    /// <summary>
    /// Holds one connection field per engine on each instance, but the engine switch lives in
    /// static Config. Two instances therefore share the switch while keeping separate connections.
    /// </summary>
    public class GeneralMethods
    {
        /// <summary>
        /// Static, so it is shared by every instance; it starts at -1.
        /// </summary>
        public static int g_dbStatus = -1;

        /// <summary>
        /// Firebird connection, used while Config.g_isdbFBorSQL is 0. dbOpen replaces it on each
        /// call and dbClose sets it back to null.
        /// </summary>
        FbConnection objCon = null;
        /// <summary>
        /// SQL Server connection, used for any non-zero Config.g_isdbFBorSQL value, with the same
        /// replace-on-open and null-on-close lifecycle as objCon.
        /// </summary>
        SqlConnection objCon1 = null;

        /// <summary>
        /// Opens a new connection for the selected engine and returns true, or logs the error and
        /// returns false. For SQL Server, when Config.g_blnContinueMigrate is false, the error
        /// numbers the code treats as network failures (-1, 2, 53) or login failures (4060, 18456)
        /// show a message box and call Application.Exit. Application.Exit returns normally, so the
        /// method still writes the detailed log and returns false.
        /// </summary>
        public bool dbOpen()
        {
            try
            {
                if (Config.g_isdbFBorSQL == 0)
                {
                    // Only an open connection is closed and dropped here; a non-null closed one is
                    // simply overwritten by the new object below.
                    if (objCon != null)
                    {
                        if (objCon.State == System.Data.ConnectionState.Open)
                        {
                            objCon.Close();
                            objCon = null;
                        }
                    }

                    // Built from the current Config values on every call, so changes to host, port
                    // or credentials take effect at the next open.
                    objCon = new FbConnection(Get_ConnectionString());

                    objCon.Open();
                    return true;
                }
                else
                {
                    // Same replacement rule as the Firebird branch above.
                    if (objCon1 != null)
                    {
                        if (objCon1.State == System.Data.ConnectionState.Open)
                        {
                            objCon1.Close();
                            objCon1 = null;
                        }
                    }

                    objCon1 = new SqlConnection(Get_ConnectionString());

                    // The inner try catches only SqlException, so the user-facing messages and
                    // exit apply to SQL Server failures alone; any other exception reaches the
                    // outer catch.
                    try
                    {
                        objCon1.Open();
                        return true;
                    }
                    catch (SqlException sqlex)
                    {

                        // With g_blnContinueMigrate set, the message boxes and exit are skipped
                        // and only the detailed log line below is written.
                        if (!Config.g_blnContinueMigrate)
                        {
                            if (sqlex.Number == -1 || sqlex.Number == 02 || sqlex.Number == 53)
                            {
                                clsLogToFile.WriteFile("SQLException: " + sqlex.Message, clsLogToFile.LOGTYPE.LogError, true);
                                MessageBox.Show("Unable to connect to network host.Closing migration tool... ", "BelreRix", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                Application.Exit();
                            }
                            else if (sqlex.Number == 4060 || sqlex.Number == 18456)
                            {
                                clsLogToFile.WriteFile("SQLException: " + sqlex.Message, clsLogToFile.LOGTYPE.LogError, true);
                                MessageBox.Show("Login failed for user. Closing migration tool... ", "BelreRix", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                Application.Exit();
                            }
                            else if (objCon1.State == ConnectionState.Closed)
                            {
                                clsLogToFile.WriteFile("SQLException: Connection is closed.", clsLogToFile.LOGTYPE.LogError, true);
                            }
                        }
                        // Written in every SqlException case, including after Application.Exit. It
                        // uses GetConnectionStringForLog so the password is masked in the file.
                        clsLogToFile.WriteFile("SQLException: " + sqlex.Message + Environment.NewLine + sqlex.StackTrace + Environment.NewLine + " ConnectionString: " + GetConnectionStringForLog(), clsLogToFile.LOGTYPE.LogError, true);
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile("SQLException: " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
                // Checks only the Firebird field. The text goes into Config.g_cSTRTABLES, the same
                // field UpdateUI_Text writes.
                if (objCon != null && objCon.State == System.Data.ConnectionState.Closed)
                {
                    Config.g_cSTRTABLES = "Disconnected from database. Please try again.....";
                }
                return false;
            }
        }

        //connection string with the password hidden, for logging
        private string GetConnectionStringForLog()
        {
            // Parses with the SQL Server builder, which suits the strings from the SQL branch
            // where it is called. Any parse failure returns an empty string instead of throwing,
            // so logging never fails here.
            try
            {
                var logSb = new System.Data.SqlClient.SqlConnectionStringBuilder(Get_ConnectionString());
                // Masked only when a password exists; an integrated-security string is logged
                // unchanged.
                if (!string.IsNullOrEmpty(logSb.Password))
                    logSb.Password = "*****";
                return logSb.ConnectionString;
            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>
        /// Drops only the field for the engine selected when the finalizer runs, not necessarily
        /// the one that was opened. It does not call Close.
        /// </summary>
        ~GeneralMethods()
        {
            if (Config.g_isdbFBorSQL == 0)
            {
                objCon = null;
            }
            else
            {
                objCon1 = null;
            }
        }

        /// <summary>
        /// Closes the selected engine's connection if it is not already closed, then nulls the
        /// field. A second call finds null and does nothing. Config.g_isdbFBorSQL must keep the
        /// value it had at dbOpen, or the other engine's field is the one touched.
        /// </summary>
        public void dbClose()
        {
            try
            {
                if (Config.g_isdbFBorSQL == 0)
                {
                    if (objCon != null)
                    {
                        if (objCon.State != System.Data.ConnectionState.Closed)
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
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the connection string for the selected engine, or null if building it throws
        /// (the error is logged). For SQL Server, Config.g_sqlConnectionString is split on '|':
        /// index 1 is the server, 2 the user and 3 the password. For example, "a|srv|usr|pwd" gives
        /// server srv, user usr and password pwd. Index 0 is not read here.
        /// </summary>
        public string Get_ConnectionString()
        {
            string constr = null;
            try
            {
                // The credential and database prefix comes from Get_ConString and ends in ';', so
                // host, port and the fixed pooling options can be appended directly. With
                // Pooling=true, closed connections go back to the provider's pool.
                if (Config.g_isdbFBorSQL == 0)
                    constr = Get_ConString() + "DataSource=" + Config.g_cSTRDEFAULTDBCOMPUTER + ";Port=" + Config.g_cINTDEFAULTDBPORT + ";Dialect=3;Charset=NONE;Role=;Connection lifetime=3600;Pooling=true;MinPoolSize=3;MaxPoolSize=100;Packet Size=8192;ServerType=0";
                else
                {
                    var sb = new System.Data.SqlClient.SqlConnectionStringBuilder();
                    sb.DataSource = Config.g_sqlConnectionString.Split('|')[1].ToString();
                    sb.InitialCatalog = Config.g_SQLDBName;
                    // Mode 0 uses Windows authentication and mode 1 uses the stored user and
                    // password. Any other value sets neither, leaving the builder's defaults.
                    if (Config.authModeSQL == 0)
                        sb.IntegratedSecurity = true;
                    else if (Config.authModeSQL == 1)
                    {
                        sb.IntegratedSecurity = false;
                        sb.UserID = Config.g_sqlConnectionString.Split('|')[2].ToString();
                        sb.Password = Config.g_sqlConnectionString.Split('|')[3].ToString();
                    }

                    // Sixty seconds for opening the connection; the command timeout is set
                    // separately in ExecuteQuery.
                    sb.ConnectTimeout = 60;
                    constr = sb.ConnectionString;
                }
            }
            catch (Exception Ex)
            {
                clsLogToFile.WriteFile(Ex.Message + "; " + Ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
            }

            return constr;
        }
        /// <summary>
        /// Builds the same server and credentials as the SQL branch of Get_ConnectionString, but
        /// with master as the catalog. DropSQLDatabase needs this so it does not hold a session in
        /// the database it drops. No connect timeout is set here, and any exception is swallowed,
        /// giving null.
        /// </summary>
        public string Get_ConnectionString_DROPPING()
        {
            string constr = null;
            try
            {
                var sb = new System.Data.SqlClient.SqlConnectionStringBuilder();
                sb.DataSource = Config.g_sqlConnectionString.Split('|')[1].ToString();
                sb.InitialCatalog = "master";
                if (Config.authModeSQL == 0)
                    sb.IntegratedSecurity = true;
                else if (Config.authModeSQL == 1)
                {
                    sb.IntegratedSecurity = false;
                    sb.UserID = Config.g_sqlConnectionString.Split('|')[2].ToString();
                    sb.Password = Config.g_sqlConnectionString.Split('|')[3].ToString();
                }
                constr = sb.ConnectionString;
            }
            catch (Exception )
            {
            }

            return constr;
        }
        /// <summary>
        /// Always returns null.
        /// </summary>
        private string Get_Login_Code()
        {
            string logincode = null;
            return logincode;
        }
        /// <summary>
        /// Assembles a "User=...;Password=...;Database=...;" prefix. Convert.ToString on a string
        /// returns it unchanged, so the result is just the concatenation.
        /// </summary>
        private string Get_ConString()
        {
            string templatestr = "";
            templatestr = System.Convert.ToString("User" + '='.ToString() + "SYSDBA" + ';'.ToString() + "Password" + '='.ToString() + "DB_PASSWORD_PLACEHOLDER" + ';'.ToString() + "Database" + '='.ToString() + "CWNPFB" + ';');
            return templatestr;
        }

        /// <summary>
        /// Runs a non-query statement and returns true only when at least one row is affected. A
        /// statement that succeeds while touching no rows returns false, and so does one for which
        /// the provider reports -1. Errors are logged together with the query text and rethrown.
        /// </summary>
        public bool ExecuteQuery(string strQry)
        {
            int rowsAffected = 0;
            FbCommand objDotNetCmd = null;
            SqlCommand objSQLCmd = null;
            bool rstResult = false;
            try
            {
                // The return value is not checked; a failed open surfaces as an exception from
                // ExecuteNonQuery below, which the catch blocks log and rethrow.
                dbOpen();
                if (Config.g_isdbFBorSQL == 0)
                {
                    rowsAffected = 0;

                    objDotNetCmd = new FbCommand(strQry, objCon);
                    rowsAffected = objDotNetCmd.ExecuteNonQuery();
                    if (rowsAffected > 0)
                    {
                        rstResult = true;
                    }
                    objDotNetCmd.Dispose();
                    objDotNetCmd = null;
                }
                else
                {
                    rowsAffected = 0;

                    objSQLCmd = new SqlCommand(strQry, objCon1);
                    // Two minutes for SQL Server commands; Firebird commands keep the provider's
                    // default timeout.
                    objSQLCmd.CommandTimeout = 120;
                    rowsAffected = objSQLCmd.ExecuteNonQuery();
                    if (rowsAffected > 0)
                    {
                        rstResult = true;
                    }
                    objSQLCmd.Dispose();
                    objSQLCmd = null;
                }
            }
            catch (System.FormatException fex)
            {
                clsLogToFile.WriteFile("FormatException: " + fex.Message + "; " + fex.Source, clsLogToFile.LOGTYPE.LogError, true);
                throw fex;
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(ex.Message + "; " + ex.Source + Environment.NewLine + "Query: " + strQry, clsLogToFile.LOGTYPE.LogError, true);
                throw ex;
            }
            finally
            {
                // Runs on success and on failure, so no connection outlives the call.
                dbClose();
            }
            return rstResult;

        }


        /// <summary>
        /// Fills a DataTable from a query on the selected engine. The Firebird branch gives the
        /// adapter the connection string rather than objCon, so the adapter opens its own
        /// connection and the one from dbOpen is only closed in finally. SqlException 233 triggers
        /// a one-second wait and a recursive retry whose table replaces the result. Any other
        /// SqlException is logged and not rethrown, so the caller gets the table as filled so far,
        /// possibly empty.
        /// </summary>
        public DataTable ExecuteQueryDataTable(string strQry)
        {
            DataTable dtTable = new DataTable();
            FbDataAdapter objAdapter = new FbDataAdapter();
            int sqlTimeout = 0;
            try
            {
                dbOpen();
                if (Config.g_isdbFBorSQL == 0)
                {
                    objAdapter = new FbDataAdapter(strQry, objCon.ConnectionString);
                    objAdapter.Fill(dtTable);
                }
                else
                {
                    SqlDataAdapter objSQLAdapter = new SqlDataAdapter(strQry, objCon1);
                    objSQLAdapter.Fill(dtTable);
                }
            }
            catch (System.FormatException fex)
            {
                clsLogToFile.WriteFile("FormatException: " + fex.Message + "; " + fex.Source, clsLogToFile.LOGTYPE.LogError, true);
                throw fex;
            }
            catch (System.Data.SqlClient.SqlException sqlex)
            {
                clsLogToFile.WriteFile("SQLException: " + sqlex.Message + "; " + sqlex.Source, clsLogToFile.LOGTYPE.LogError, true);
                if (sqlex.Number == 233)
                {
                    clsLogToFile.WriteFile("SQLException: Called thread sleep.", clsLogToFile.LOGTYPE.LogError, true);
                    System.Threading.Thread.Sleep(1000);
                    clsLogToFile.WriteFile("SQLException: Reexecuting query " + strQry, clsLogToFile.LOGTYPE.LogError, true);
                    sqlTimeout = sqlTimeout + 1;
                    if (sqlTimeout < 6)
                    { 
                        // The recursive call runs its own dbOpen and dbClose. The outer finally
                        // then finds the field null and does nothing.
                        dtTable = ExecuteQueryDataTable(strQry);
                    }
                    else
                    {
                        clsLogToFile.WriteFile("Unable to connect to SQL ", clsLogToFile.LOGTYPE.LogError, true);
                    }
                }
               
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile("Exception: " + ex.Message + "; " + ex.Source, clsLogToFile.LOGTYPE.LogError, true);
                // Waits one second before rethrowing a non-SQL exception to the caller.
                System.Threading.Thread.Sleep(1000);
                throw ex;
            }
            finally
            {
                dbClose();
            }
            return dtTable;

        }

        /// <summary>
        /// Returns the first column of the first row, or null. Every exception is logged and
        /// swallowed, so a failure and an empty result both come back as null. DBNull comes back
        /// when the value itself is NULL. The log line starts with the HRESULT from
        /// Marshal.GetHRForException.
        /// </summary>
        public object ExecuteScalarQuery(string strQry)
        {
            FbCommand objDotNetCmd = null;
            SqlCommand objSQLCmd = null;
            object objResult = null;
            try
            {
                dbOpen();
                if (Config.g_isdbFBorSQL == 0)
                {
                    objDotNetCmd = new FbCommand(strQry, objCon);
                    objResult = objDotNetCmd.ExecuteScalar();
                    objDotNetCmd.Dispose();
                    objDotNetCmd = null;
                }
                else
                {
                    objSQLCmd = new SqlCommand(strQry, objCon1);
                    objResult = objSQLCmd.ExecuteScalar();
                    objSQLCmd.Dispose();
                    objSQLCmd = null;
                }

            }
            catch (System.FormatException fex)
            {
                clsLogToFile.WriteFile("FormatException: " + fex.Message + "; " + fex.Source, clsLogToFile.LOGTYPE.LogError, true);
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
            }
            finally
            {
                dbClose();
            }

            return objResult;
        }

        // drop CWNPSQL DB and data

        public void DropSQLDatabase()
        {
            // Connects to master through Get_ConnectionString_DROPPING and drops the database
            // named in the query text, not Config.g_SQLDBName. The ALTER statement runs first
            // because DROP DATABASE fails while other sessions use the database. SINGLE_USER WITH
            // ROLLBACK IMMEDIATE rolls back their open transactions and disconnects them.
            SqlConnection sqlcon = new SqlConnection();
            sqlcon.ConnectionString = Get_ConnectionString_DROPPING();
            //objcon makes connection to db by its reference to connection string function
            sqlcon.Open();

            string query1 = "ALTER DATABASE CWNPSQL SET SINGLE_USER WITH ROLLBACK IMMEDIATE ";
            //dropping the database
            string query2 = "DROP DATABASE CWNPSQL";

            SqlCommand sqlcmd1 = new SqlCommand(query1, sqlcon);
            try
            {
                sqlcmd1.ExecuteNonQuery();
                sqlcmd1 = new SqlCommand(query2, sqlcon);
                // Reuses the same variable for the DROP command on the same open connection.
                sqlcmd1.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                throw (ex);
            }
            sqlcon.Close();
        }

        public System.Data.DataTable SearchStoredProcedureDataTable(string strStoredProcedureName, System.Data.DataTable dtDataTable)
        {
            DataTable dtDataReturn = new DataTable();
            FbCommand objDotNetCommand = new FbCommand();
            SqlCommand objSQLCommand = new SqlCommand();
            int i = 0;
            FbDataAdapter adapter = null;
            SqlDataAdapter adapter1 = null;
            try
            {
                dbOpen();

                if (Config.g_isdbFBorSQL == 0)
                {
                    objDotNetCommand.CommandType = CommandType.StoredProcedure;
                    objDotNetCommand.Connection = objCon;
                    objDotNetCommand.CommandText = strStoredProcedureName;

                    //add prameters to stored procedure
                    for (i = 0; i <= dtDataTable.Rows.Count - 1; i++)
                    {
                        // Convert.ToString turns a DBNull name into an empty string. AddWithValue
                        // lets the provider infer the type from the value.
                        objDotNetCommand.Parameters.AddWithValue(System.Convert.ToString(dtDataTable.Rows[i][0]), dtDataTable.Rows[i][1]);
                    }

                    adapter = new FbDataAdapter(objDotNetCommand);
                    adapter.Fill(dtDataReturn);

                    objDotNetCommand.Dispose();
                    objDotNetCommand = null;
                }
                else
                {
                    objSQLCommand.CommandType = CommandType.StoredProcedure;
                    objSQLCommand.Connection = objCon1;
                    objSQLCommand.CommandText = strStoredProcedureName;

                    //add prameters to stored procedure
                    for (i = 0; i <= dtDataTable.Rows.Count - 1; i++)
                    {
                        objSQLCommand.Parameters.AddWithValue(System.Convert.ToString(dtDataTable.Rows[i][0]), dtDataTable.Rows[i][1]);
                    }

                    adapter1 = new SqlDataAdapter(objSQLCommand);
                    adapter1.Fill(dtDataReturn);

                    objSQLCommand.Dispose();
                    objSQLCommand = null;
                }
            }
            catch (System.FormatException fex)
            {
                throw fex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                dbClose();
            }
            return dtDataReturn;
        }


        /// <summary>
        /// Runs a stored procedure with parameters taken from dtDataTable, as in
        /// SearchStoredProcedureDataTable, and returns ExecuteNonQuery's count. A FormatException
        /// is swallowed and the method returns -5. Any other exception gets -3 assigned but is
        /// rethrown, so that value never reaches the caller.
        /// </summary>
        public int ExecuteStoredProcedure(string strStoredProcedureName, System.Data.DataTable dtDataTable)
        {
            FbCommand objDotnet_Command = new FbCommand();
            SqlCommand objSQLCommand = new SqlCommand();
            int i = 0;
            int? rowsAffected;
            rowsAffected = null;
            try
            {
                dbOpen();
                if (Config.g_isdbFBorSQL == 0)
                {
                    // Replaces the command created in the declaration above with one bound to
                    // objCon.
                    objDotnet_Command = new FbCommand(strStoredProcedureName, objCon);
                    objDotnet_Command.CommandType = System.Data.CommandType.StoredProcedure;

                    //add prameters to stored procedure
                    for (i = 0; i <= dtDataTable.Rows.Count - 1; i++)
                    {
                        objDotnet_Command.Parameters.AddWithValue(System.Convert.ToString(dtDataTable.Rows[i][0]), dtDataTable.Rows[i][1]);
                    }

                    rowsAffected = objDotnet_Command.ExecuteNonQuery();

                    // Closes the connection right after execution; the dbClose in finally then
                    // finds it closed and only nulls the field.
                    objCon.Close();
                    objDotnet_Command.Dispose();
                }
                else
                {
                    objSQLCommand = new SqlCommand(strStoredProcedureName, objCon1);
                    objSQLCommand.CommandType = System.Data.CommandType.StoredProcedure;

                    //add prameters to stored procedure
                    for (i = 0; i <= dtDataTable.Rows.Count - 1; i++)
                    {
                        objSQLCommand.Parameters.AddWithValue(System.Convert.ToString(dtDataTable.Rows[i][0]), dtDataTable.Rows[i][1]);
                    }

                    // For SQL Server this count comes from the procedure's own row reporting, so a
                    // procedure that suppresses row counts yields -1.
                    rowsAffected = objSQLCommand.ExecuteNonQuery();

                    objCon1.Close();
                    objSQLCommand.Dispose();
                }

            }
            catch (System.FormatException)
            {
                rowsAffected = -5;
            }
            catch (Exception ex)
            {
                rowsAffected = -3;
                throw (ex);
            }
            finally
            {
                dbClose();
            }

            return (int)rowsAffected;
        }


        /// <summary>
        /// Always uses Firebird, whatever Config.g_isdbFBorSQL holds.
        /// CommandBehavior.CloseConnection closes objCon when the caller closes the returned
        /// reader, and dbClose is not called here. Errors are swallowed and give null. Another
        /// query call on the same instance before the reader is finished would make dbOpen close
        /// the open objCon.
        /// </summary>
        public FirebirdSql.Data.FirebirdClient.FbDataReader ExecuteReader(string strQry)
        {
            FbCommand objDotNetCmd = null;
            FbDataReader FbDataReader = null;
            try
            {
                dbOpen();
                objDotNetCmd = new FbCommand(strQry, objCon);
                FbDataReader = objDotNetCmd.ExecuteReader(CommandBehavior.CloseConnection);

            }
            catch (System.FormatException )
            {
            }
            catch (Exception )
            {
            }
            finally
            {
                // The command is disposed only when no reader was produced, so a returned reader
                // keeps its command alive.
                if (FbDataReader == null)
                    objDotNetCmd.Dispose();
                objDotNetCmd = null;
            }
            return FbDataReader;
        }





        /// <summary>
        /// Returns strDefaultValue when strData is null or exactly empty. Whitespace is kept, so "
        /// " is returned as " ". If both strings are null, the exception from ToString is swallowed
        /// and null is returned.
        /// </summary>
        public string CheckStringIsEmpty(string strData, string strDefaultValue)
        {
            try
            {
                if ((strData == null))
                {
                    strData = strDefaultValue;
                }

                if (strData.ToString() == string.Empty)
                {
                    strData = strDefaultValue;
                }
            }
            catch (Exception)
            {

            }
            return strData;
        }


        /// <summary>
        /// Looks up the ID of a group by name and type, returning "0" when no row matches.
        /// strGroup_Type goes through Int64 first, so a non-numeric type throws FormatException
        /// before any query runs. Single quotes in the name are doubled: "O'Neil" becomes
        /// 'O''Neil'. UPPER on both sides makes the match case-insensitive. The count query runs
        /// first, each query opens and closes its own connection, and with several matches the
        /// first row's ID wins.
        /// </summary>
        public string GetGroupID(string strGroup_Name, string strGroup_Type)
        {
            string strGroupQueryReturnValue = "0";
            string strGroupType = Convert.ToInt64(strGroup_Type).ToString();
            string strGroup_ID = "SELECT GROUP_ID FROM GROUP_TABLE GT WHERE UPPER(GT.GROUP_NAME) =UPPER('" + strGroup_Name.Replace("'", "''") + "') AND GROUP_TYPE =" + strGroupType;
            string strCount = "SELECT COUNT(GROUP_ID) FROM GROUP_TABLE GT WHERE UPPER(GT.GROUP_NAME) =UPPER('" + strGroup_Name.Replace("'", "''") + "') AND GROUP_TYPE =" + strGroupType;
            if ((Convert.ToInt32(ExecuteQueryDataTable(strCount).Rows[0][0].ToString()) > 0))
            {
                strGroupQueryReturnValue = ExecuteQueryDataTable(strGroup_ID).Rows[0][0].ToString();
            }
            return strGroupQueryReturnValue;
        }




        /// <summary>
        /// Normalises a date string. When it contains '/' or '-' and parses under the current
        /// culture, it is reformatted as "MM/dd/yyyy hh:mm:ss tt". For example, "2020-05-25"
        /// becomes "05/25/2020 12:00:00 AM" in an English culture, since hh is 12-hour. Without a
        /// separator, a successful parse leaves the input unchanged, because dtRetString is not
        /// copied back.
        /// </summary>
        public string getDateTime(string strDateTime)
        {
            string retValue = strDateTime;
            string tmp;
            string seperator = "/";

            string yyyy, mm, dd;
            string dtRetString = "";
            string[] dt;
            bool yrChk = false;
            bool dyChk = false;
            try
            {
                try
                {

                    if ((retValue.Contains("/") || retValue.Contains("-")))
                    {

                        DateTime d = Convert.ToDateTime(retValue);
                        dtRetString = d.ToString("MM/dd/yyyy hh:mm:ss tt");
                        retValue = dtRetString;
                    }
                    else
                    {
                        dtRetString = Convert.ToDateTime(retValue).ToString();
                    }

                }

                catch (Exception)
                {
                    // Reached when parsing fails. It uses '/' if present and otherwise '-', then
                    // treats the first three parts as day, month and year.
                    if (!(strDateTime.Contains(seperator)))
                    {
                        seperator = "-";
                    }

                    dt = strDateTime.Split(seperator.ToCharArray()[0]);

                    dd = dt[0];
                    mm = dt[1];
                    yyyy = dt[2];

                    //if month is greater than 12
                    try
                    {
                        // The middle part must be numeric, above 12 and at most two characters. A
                        // FormatException from a non-numeric part is ignored and leaves the flag
                        // false.
                        if (Convert.ToInt32(mm) > 12 && mm.Length <= 2)
                        {
                            yrChk = true;
                        }
                    }
                    catch (System.FormatException)
                    {
                    }
                    //if day is also greater than 12
                    try
                    {
                        if ((yrChk == true && Convert.ToInt32(dd) > 12))
                        {
                            dyChk = true;
                        }
                    }
                    catch (System.FormatException)
                    {
                    }

                    // With fewer than three parts, the split above throws instead, and the outer
                    // catch returns the input as given.
                    if ((yrChk == true || dyChk == true))
                    {
                        tmp = mm;
                        mm = dd;
                        dd = tmp;
                        retValue = mm + seperator + dd + seperator + yyyy;
                    }
                }
            }
            catch (Exception)
            {
            }
            return retValue;

        }

        /// <summary>
        /// Maps a Firebird ID to its SQL Server ID through the migration table, querying in
        /// Firebird mode. strCUID is converted to Int64, so only a number is placed in the SQL.
        /// Afterwards the flag is set from Config.g_intDataBaseType rather than its previous value.
        /// If the query throws or returns no rows, the exception propagates before that restore and
        /// the flag stays 0.
        /// </summary>
        public string GetCUIDforSQL(string strCUID)
        {
            Config.g_isdbFBorSQL = 0;
            string strComp = "SELECT SQL_CUID FROM MIGRATIONTABLE GT WHERE FB_CUID = " + Convert.ToInt64(strCUID).ToString();
            string compID = ExecuteQueryDataTable(strComp).Rows[0][0].ToString();
            Config.g_isdbFBorSQL = Config.g_intDataBaseType;
            return compID;
        }


        /// <summary>
        /// Parses "&lt;date&gt; &lt;time&gt;" with the date parts split on '-' or '/' and the time
        /// as "h:m:s". The constructor takes year, month and day, so the third date part is the
        /// year and the first two are month and day, going by position rather than variable names.
        /// If the first part is numeric and above 12, the first two parts are swapped. For example,
        /// "25/12/2020 10:30:45" and "12/25/2020 10:30:45" both give 25 December 2020, 10:30:45.
        /// Malformed input throws and is rethrown.
        /// </summary>
        public DateTime New_GetDateTime(string sDateValue)
        {
            string[] dt = null;
            string[] tm = null;
            string dd;
            string tmp;
            string yyyy, mm, _h, _mi, dd_seconds;
            dd_seconds = "";
            DateTime dtResult;
            dtResult = new DateTime();

            try
            {
                if ((sDateValue.Contains("-")))
                {
                    // Everything before the first space is the date. Input without a space makes
                    // IndexOf return -1, and Substring then throws.
                    dt = sDateValue.Substring(0, sDateValue.IndexOf(" ")).ToString().Split('-');
                }

                else
                {
                    dt = sDateValue.Substring(0, sDateValue.IndexOf(" ")).ToString().Split('/');
                }

                // Everything after the first space is trimmed and split on ':'. A time without
                // seconds fails at tm[2] below.
                tm = sDateValue.Substring(sDateValue.IndexOf(" "), sDateValue.Length - sDateValue.IndexOf(" ")).ToString().Trim().Split(':');

                yyyy = dt[0].ToString();
                mm = dt[1].ToString();
                int i;
                if ((int.TryParse(yyyy, out i)))
                {
                    if (Convert.ToInt32(yyyy) > 12)
                    {
                        tmp = yyyy;
                        yyyy = mm;
                        mm = tmp;
                    }
                }

                dd = dt[2].ToString();
                _h = tm[0].ToString();
                _mi = tm[1].ToString();
                dd_seconds = tm[2].ToString();

                // Uses the calendar of the current thread's culture to interpret the numbers.
                dtResult = new DateTime(Convert.ToInt32(dd), Convert.ToInt32(yyyy), Convert.ToInt32(mm), Convert.ToInt32(_h), Convert.ToInt32(_mi), Convert.ToInt32(dd_seconds), System.Threading.Thread.CurrentThread.CurrentCulture.Calendar);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                dt = null;
                tm = null;
            }
            return dtResult;

        }



        /// <summary>
        /// Reads or writes engine settings under the vendor registry key, opened writable, trying
        /// the WOW64 path first. cntr 0 records Firebird; 1 records SQL Server and stores strQuery
        /// under cwSQLServer when it is non-empty; 2 and 3 read those two values back. Any other
        /// cntr does nothing and returns null. A missing key or a denied write is logged and also
        /// gives null.
        /// </summary>
        public object isdbFBorSQL(string strQuery, int cntr)
        {
            RegistryKey rkCUEye = null;
            object retValue = null;

            try
            {
                rkCUEye = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Wow6432Node\\BelreRix\\miraLix", true);
                if ((rkCUEye == null))
                {
                    rkCUEye = Registry.LocalMachine.OpenSubKey("SOFTWARE\\BelreRix\\miraLix", true);
                }

                if ((cntr == 0))
                {
                    // RegistryValueKind.String stores the integer as the text "0", so readers must
                    // convert it back.
                    rkCUEye.SetValue("DBType", 0, RegistryValueKind.String);
                }

                else if ((cntr == 1))
                {
                    rkCUEye.SetValue("DBType", 1, RegistryValueKind.String);
                    if (!(string.IsNullOrEmpty(strQuery)))
                    {
                        rkCUEye.SetValue("cwSQLServer", strQuery, RegistryValueKind.String);
                    }

                }
                else if ((cntr == 2))
                {
                    retValue = rkCUEye.GetValue("DBType");

                }
                else if ((cntr == 3))
                {
                    retValue = rkCUEye.GetValue("cwSQLServer");
                }
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile("isdbFBorSQL: " + ex.Message + Environment.NewLine + ex.Data + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.LogNoHeader, true);
            }
            return retValue;
        }

        /// <summary>
        /// Extends the overload above with the auth mode. sqlAuth 1 selects value name cwSQLServer,
        /// and any other value selects cwSQLWindow, both for storing the string in case 1 and for
        /// reading it back in case 3. Cases 5 and 7 write sqlAuth itself as text, and the other
        /// cases only read. A cntr outside 0 to 8 does nothing and returns null.
        /// </summary>
        public object isdbFBorSQL(string strQuery, int cntr, int sqlAuth)
        {
            RegistryKey rkCUEye = null;
            object retValue = null;
            string sqlConnection = null;
            try
            {
                rkCUEye = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Wow6432Node\\BelreRix\\miraLix", true);
                if ((rkCUEye == null))
                {
                    rkCUEye = Registry.LocalMachine.OpenSubKey("SOFTWARE\\BelreRix\\miraLix", true);
                }
                switch (cntr)
                {
                    case 0:
                        rkCUEye.SetValue("DBType", 0, RegistryValueKind.String);
                        break;
                    case 1:
                        sqlConnection = (sqlAuth == 1) ? "cwSQLServer" : "cwSQLWindow";
                        rkCUEye.SetValue("DBType", 1, RegistryValueKind.String);
                        rkCUEye.SetValue("SQLAuthentication", sqlAuth, RegistryValueKind.String);
                        if (!(string.IsNullOrEmpty(strQuery)))
                            rkCUEye.SetValue(sqlConnection, strQuery, RegistryValueKind.String);
                        break;
                    case 2:
                        retValue = rkCUEye.GetValue("DBType");
                        break;
                    case 3:
                        sqlConnection = (sqlAuth == 1) ? "cwSQLServer" : "cwSQLWindow";
                        retValue = rkCUEye.GetValue(sqlConnection);
                        break;
                    case 4:
                        retValue = rkCUEye.GetValue("SQLAuthentication");
                        break;
                    case 5:
                        rkCUEye.SetValue("SQLAuthentication", sqlAuth, RegistryValueKind.String);
                        break;
                    case 6:
                        retValue = rkCUEye.GetValue("SQLDBCreated");
                        break;
                    case 7:
                        rkCUEye.SetValue("SQLDBCreated", sqlAuth, RegistryValueKind.String);
                        break;
                    case 8:
                        retValue = rkCUEye.GetValue("SQLDBName");
                        break;
                }
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile("isdbFBorSQL: " + ex.Message + Environment.NewLine + ex.Data + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.LogNoHeader, true);
            }
            return retValue;
        }

        public void GetSQLConnectionStringFromRegistry()
        {
            // Must run before any SQL Server query. It loads the engine type into
            // Config.g_isdbFBorSQL, and for SQL Server also the auth mode, database name and
            // stored string. Config.g_sqlConnectionString is then overwritten with the decrypted
            // form, which Get_ConnectionString splits on '|'.
            crypto enDecrypt = new crypto();
            // If the registry read fails, the static isdbFBorSQL returns null, which
            // Convert.ToInt16 turns into 0, selecting Firebird.
            Config.g_isdbFBorSQL = Convert.ToInt16(isdbFBorSQL(0));
            if ((Config.g_isdbFBorSQL == 1))
            {
                // Keeps the stored form in g_unEncsqlString; Convert.ToString of a null result
                // gives an empty string.
                Config.g_unEncsqlString = Convert.ToString(isdbFBorSQL(1));
                Config.g_sqlConnectionString = enDecrypt.DecryptString(Config.g_unEncsqlString);
            }


        }

        //log exception error to the common log file 
        public void LogException(Exception ex)
        {
            // Writes message, source and stack trace as one error entry, without query text.
            clsLogToFile.WriteFile(ex.Message + ", Source: " + ex.Source + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
            return;
        }

        /// <summary>
        /// Same as the overload above, plus the failing query text between the message and the
        /// source.
        /// </summary>
        public void LogException(Exception ex, string strQuery)
        {
            clsLogToFile.WriteFile(ex.Message + "Query: " + strQuery + Environment.NewLine + " Source: " + ex.Source + Environment.NewLine + " StackTrace: " + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
            return;
        }

        /// <summary>
        /// Reads the stored version from row 1 of the settings table, always on Firebird. A flag of
        /// 1 is switched to 0 and not restored, so callers in SQL Server mode must set it back
        /// afterwards. ExecuteScalarQuery swallows errors, and Convert.ToString turns its null into
        /// an empty string, so "" means not found or failed.
        /// </summary>
        public string GetCurrentVerion()
        {
            string curVersion = "";
            string strCmd = "";
            try
            {
                if (Config.g_isdbFBorSQL == 1)
                    Config.g_isdbFBorSQL = 0;
                GeneralMethods objDB = new GeneralMethods();
                strCmd = "SELECT PRESENTVERSION FROM SETTINGS_TABLE WHERE SETTINGS_ID=1";
                curVersion = Convert.ToString(ExecuteScalarQuery(strCmd));
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
            }

            return curVersion;

        }

        /// <summary>
        /// Service key of the default Firebird instance; getFirebirdPath and setCreateSQLDBRegistry
        /// both open it writable.
        /// </summary>
        private static string strFirebirdRegPath = "SYSTEM\\CurrentControlSet\\Services\\FirebirdServerDefaultInstance";
        /// <summary>
        /// Vendor key as seen by a 64-bit process; getServerPath tries this first.
        /// </summary>
        private static string strServerRegPath = "SOFTWARE\\BelreRix\\miraLix";
        /// <summary>
        /// Same vendor key under the WOW64 node; setRegistryPath prefers it whenever it exists.
        /// </summary>
        private static string str64bitServerRegPath = "SOFTWARE\\Wow6432Node\\BelreRix\\miraLix";

        //get current details of the db
        public bool getCurrentDBDetails()
        {
            // Locates the Firebird database file through the server's aliases.conf. It finds the
            // first line containing the alias entry searched for below and takes the text after
            // the first '='. Only when that file exists are Config.g_stroldDB and
            // Config.g_fiOldDBFile set and true returned. For example, the line
            // "CWNPFB=D:\data\x.fdb" gives "D:\data\x.fdb". A path containing '=' would be cut
            // there. Errors are logged and give false.
            bool dbgetStatus = false;
            string strFirebirdPath = "";
            string strAliasfile = null;
            FileInfo finfo = null;
            StreamReader srReader = null;
            string strRead = null;
            string strcurrentCPDBPath = null;
            strcurrentCPDBPath = "";
            try
            {
                // ''get the actual firebird path from registry
                strFirebirdPath = getFirebirdPath;
                if ((!(strFirebirdPath.Trim() == "")))
                {
                    //'' Alias file name in Data folder
                    strAliasfile = strFirebirdPath + "\\aliases.conf";
                    //'' Get alias file information
                    finfo = new FileInfo(strAliasfile);
                    if ((finfo.Exists))
                    {
                        //'' Open alias file for reading
                        srReader = new StreamReader(strAliasfile);
                        //'' Read File
                        do
                        {
                            // ReadLine returns null at end of file, which also ends the loop when
                            // the entry is absent.
                            strRead = srReader.ReadLine();
                            //'' Obtain the CPDB entry from alias file
                            if (!(strRead == null))
                            {
                                // The match needs '=' right after the alias name; a line with a
                                // space before '=' is not found.
                                if (strRead.IndexOf("CWNPFB=") != -1)
                                {
                                    strcurrentCPDBPath = Strings.Trim(strRead);
                                    break;
                                }
                            }
                        }
                        while (!(strRead == null));
                        //'' Close the file after obtaining the CPDB entry
                        srReader.Close();
                        srReader = null;
                        if (!(strcurrentCPDBPath == null))
                        {
                            string[] arrCurCPDBPath = null;
                            // Only index 1 is used, so anything after a second '=' is dropped.
                            arrCurCPDBPath = strcurrentCPDBPath.Split('=');
                            if ((arrCurCPDBPath.Length > 1))
                            {
                                //'' Get the CPDB path
                                strcurrentCPDBPath = Strings.Trim(arrCurCPDBPath[1]);
                                if ((!(string.IsNullOrEmpty(Strings.Trim(strcurrentCPDBPath)))))
                                {
                                    FileInfo finfo1 = new FileInfo(strcurrentCPDBPath);
                                    if ((finfo1.Exists))
                                    {
                                        Config.g_stroldDB = strcurrentCPDBPath;
                                        Config.g_fiOldDBFile = new FileInfo(Config.g_stroldDB);
                                        dbgetStatus = true;
                                    }
                                    finfo1 = null;
                                }
                            }
                        }
                        finfo = null;
                    }
                    //'' Alias file not found
                    else
                    {
                        finfo = null;
                        dbgetStatus = false;
                    }
                }
                else
                {
                    dbgetStatus = false;
                }
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
            }
            return dbgetStatus;
        }

        //get firbdird path from registry
        public static string getFirebirdPath
        {
            // Derives the Firebird install folder from the DefaultInstance value by cutting the
            // last two path segments. For example, "C:\A\B\bin\server.exe" gives "C:\A\B". A
            // missing key or value, or a path with fewer than two backslashes, makes the try fail
            // and gives an empty string, which getCurrentDBDetails treats as not found.
            get
            {
                string value = null;
                string strApendPath = "";
                string strFirebirdPath = "";
                RegistryKey rkCUEye = null;
                rkCUEye = Registry.LocalMachine.OpenSubKey(strFirebirdRegPath, true);
                try
                {
                    value = Convert.ToString(rkCUEye.GetValue("DefaultInstance"));
                    strApendPath = value.Substring(0, value.LastIndexOf("\\"));
                    strFirebirdPath = strApendPath.Substring(0, strApendPath.LastIndexOf("\\"));
                }
                catch (Exception )
                {
                    strFirebirdPath = "";
                }
                finally
                {
                    rkCUEye = null;
                }

                return strFirebirdPath;
            }
        }

        //get server path from registry
        public string getServerPath
        {
            // Reads InstallPath from the 64-bit view and falls back to the WOW64 key when it is
            // empty. A missing first key throws inside the try and gives "". Reading this property
            // also sets Config.g_stroldDB to the path, overwriting any database path stored by
            // getCurrentDBDetails, so the order of the two calls matters.
            get
            {
                string value = null;
                string strServerPath = "";
                RegistryKey rkCUEye = null;
                rkCUEye = Registry.LocalMachine.OpenSubKey(strServerRegPath, true);
                try
                {
                    value = Convert.ToString(rkCUEye.GetValue("InstallPath"));
                    if (value == string.Empty)
                    {
                        rkCUEye = Registry.LocalMachine.OpenSubKey(str64bitServerRegPath, true);
                        value = Convert.ToString(rkCUEye.GetValue("InstallPath"));
                    }
                    // Both targets receive the same string in one chained assignment.
                    Config.g_stroldDB = strServerPath = value;
                }
                catch (Exception )
                {
                    strServerPath = "";
                }
                finally
                {
                    rkCUEye = null;
                }

                return strServerPath;
            }
        }


        public void UpdateUI_Text(string strContent)
        {
            // Sets the flag together with the status text so both change in one call.
            Config.g_blnUpdateText = true;
            Config.g_cSTRTABLES = strContent;
        }

        //set registry entry for creating and installing new database
        public static string setCreateSQLDBRegistry
        {
            // Reading this property writes CreateDB = "1" under the Firebird service key as a side
            // effect. It returns an empty string whether the write succeeds or not.
            get
            {
                string value = "";
                RegistryKey rkCUEye = null;
                rkCUEye = Registry.LocalMachine.OpenSubKey(strFirebirdRegPath, true);
                try
                {
                    rkCUEye.SetValue("CreateDB", "1");
                }
                catch (Exception )
                {
                    value = "";
                }
                finally
                {
                    rkCUEye = null;
                }

                return value;
            }
        }

        //set registry entry for regenrating the database
        public static bool setRegistryEntry(string strKey, string strValue)
        {
            // Writes one string value under Config.g_strRegistryPath, creating the key if it is
            // missing, and returns true on success. setRegistryPath must run first; with a null
            // path, OpenSubKey throws, the error is logged and false is returned.
            bool blnSetStatus = false;
            var rkCUEye = default(RegistryKey);
            try
            {
                rkCUEye = Registry.LocalMachine.OpenSubKey(Config.g_strRegistryPath, true);
                if ((rkCUEye == null))
                {
                    rkCUEye = Registry.LocalMachine.CreateSubKey(Config.g_strRegistryPath);
                    rkCUEye.SetValue(strKey, strValue);
                }
                else
                {
                    rkCUEye.SetValue(strKey, strValue);
                }
                blnSetStatus = true;
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
            }
            finally
            {
                rkCUEye = null;
            }

            return blnSetStatus;
        }

        //'' Get Registry path based on the server registry entries
        public static void setRegistryPath()
        {
            // Chooses the WOW64 vendor key when it exists, else the plain one, and stores the
            // choice in Config.g_strRegistryPath for setRegistryEntry and getRegistryValue. The
            // key is opened read-only, so only read rights are needed for this check.
            try
            {
                RegistryKey rkCUEye = Registry.LocalMachine.OpenSubKey(str64bitServerRegPath.ToString(), false);

                if ((rkCUEye != null))
                {
                    Config.g_strRegistryPath = str64bitServerRegPath;
                }
                else
                {
                    Config.g_strRegistryPath = strServerRegPath;
                }
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
            }
        }

        /// <summary>
        /// Loads settings into Config without opening the key writable. i == 1 reads the auth mode,
        /// the matching stored connection string and the database name. Any other value reads
        /// DBType into Config.g_isdbFBorSQL and returns it. A missing DBType converts to 0, meaning
        /// Firebird.
        /// </summary>
        public static object isdbFBorSQL(int i)
        {
            RegistryKey rkCUEye = null;
            object retValue = null;
            int sqlAuth = 0;
            try
            {
                rkCUEye = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Wow6432Node\\BelreRix\\miraLix");
                if ((rkCUEye == null))
                {
                    rkCUEye = Registry.LocalMachine.OpenSubKey("SOFTWARE\\BelreRix\\miraLix");
                }

                if ((i == 1))
                {
                    // Auth 1 selects the cwSQLServer value, and any other number, including 0 for
                    // a missing entry, selects cwSQLWindow below.
                    Config.g_sqlAuth = sqlAuth = Convert.ToInt32(rkCUEye.GetValue("SQLAuthentication"));
                    Config.authModeSQL = Convert.ToInt16(rkCUEye.GetValue("SQLAuthentication").ToString());
                    if ((sqlAuth != 1))
                    {
                        retValue = Config.g_sqlConnectionString = (string)rkCUEye.GetValue("cwSQLWindow");
                    }
                    else
                    {
                        retValue = Config.g_sqlConnectionString = (string)rkCUEye.GetValue("cwSQLServer");
                    }
                    try
                    {
                        // A missing SQLDBName makes GetValue return null and ToString throw. The
                        // catch, and the empty check after it, both fall back to the default name.
                        Config.g_SQLDBName = rkCUEye.GetValue("SQLDBName").ToString();
                    }
                    catch (Exception)
                    {
                        Config.g_SQLDBName = "CWNPSQL";
                    }
                    if (Config.g_SQLDBName == string.Empty)
                    {
                        Config.g_SQLDBName = "CWNPSQL";
                    }
                }

                else
                {
                    retValue = Config.g_isdbFBorSQL = Convert.ToInt32(rkCUEye.GetValue("DBType"));

                }
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile("isdbFBorSQL: " + ex.Message + Environment.NewLine + ex.Data + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.LogNoHeader, true);
            }
            return retValue;
        }



        /// <summary>
        /// Reads one value from the key in Config.g_strRegistryPath as text. It returns "0" when
        /// the key is missing, and also when the value is missing, since the null ToString throws
        /// and is logged.
        /// </summary>
        public static string getRegistryValue(string strSubKey)
        {
            string strValue = "0";
            try
            {
                RegistryKey rkCUEye = Registry.LocalMachine.OpenSubKey(Config.g_strRegistryPath);
                if ((rkCUEye != null))
                {
                    strValue = rkCUEye.GetValue(strSubKey).ToString();
                }
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
            }
            return strValue;
        }
        //chekc for single quotes in the string
        public string checkForSingleQuotes(string strMessage)
        {
            // Doubles each single quote for use inside a SQL literal, so "it's" becomes "it''s".
            // Null and empty input come back unchanged.
            string returnValue = strMessage;
            if (!string.IsNullOrEmpty(strMessage))
            {
                strMessage = returnValue.Replace("'", "''");
            }
            return strMessage;
        }



        /// <summary>
        /// Computes the upper ID of the next batch: MinID plus Config.g_NextRecordsToFetch, capped
        /// at MaxID. With MinID 100, a batch size of 50 and MaxID 120, 150 exceeds 120 and "120" is
        /// returned. With MinID 0, a batch size of 50 and MaxID 500, the result is "50". When
        /// capped, MaxID is returned exactly as passed in.
        /// </summary>
        public string getMaxID_Initialise(string MinID, string MaxID)
        {
            int _MaxID = Convert.ToInt32(MaxID);
            int finalID = Convert.ToInt32(MinID) + Config.g_NextRecordsToFetch;

            return (Config.g_NextRecordsToFetch > _MaxID || finalID > _MaxID) ? MaxID : finalID.ToString();
        }

    }

}
