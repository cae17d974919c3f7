/*
 * Runs text queries and stored procedures against either Firebird or SQL Server, choosing the
 * provider from the shared flag gwConfig.g_chkdbFBorSQL (0 selects Firebird, any other value SQL
 * Server). Every public instance method follows the same cycle: dbOpen opens a fresh connection
 * into objCon or objCon1, the method builds and runs a command on it, closes the connection, and
 * dbClose in a finally block drops the field. On its first resolution dbOpen calls the static
 * isdbFBorSQL(string, int) helper, which opens its own Firebird connection to read the database
 * type and, for SQL Server, the encrypted connection details from a selection table. The two
 * reader methods are Firebird-only and hand an open reader to the caller, who closes the
 * connection by closing that reader. Errors are written through clsLogToFile, and each method
 * differs in whether it then rethrows, returns a default or returns a code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Data;
using FirebirdSql.Data.FirebirdClient;
using Encrypt;

namespace EvnoLor
{
    public class ExecuteQueries
    {


        /// <summary>
        /// Firebird connection used when the flag is 0; each dbOpen call replaces it with a new
        /// object and dbClose sets it back to null.
        /// </summary>
        FbConnection objCon;
        /// <summary>
        /// SQL Server connection used when the flag is non-zero, with the same lifetime as objCon.
        /// </summary>
        SqlConnection objCon1;

        public static char[] charArray;
        /// <summary>
        /// Holds the value g_dbStatus had when dbOpen was entered, so the server type is logged
        /// only on a call where that value was still -1.
        /// </summary>
        public static int g_logStatus;

        /// <summary>
        /// Opens Connection based on the Current Ini file settings
        /// </summary>
        /// <returns>true for Connection Open, false if Error</returns>
        public bool dbOpen()
        {
            // Used only to decrypt the SQL Server connection details read from the selection
            // table.
            crypto c = new crypto();
            string sqlserver;
            bool r;

            try
            {
                // Taken before g_dbStatus is resolved, so the check below can tell whether this
                // call is the first resolution.
                g_logStatus = g_dbStatus;

                // While g_dbStatus is -1 the type is read from the database; after that it is
                // copied from gwConfig.g_chkdbFBorSQL, so a value set there elsewhere wins on
                // later calls. If the helper fails and returns null, Convert.ToInt16 yields 0 and
                // Firebird is chosen; non-numeric text throws FormatException, which the catch
                // below turns into a false result.
                g_dbStatus = g_dbStatus == -1 ? Convert.ToInt16(isdbFBorSQL("SELECT DB_TYPE FROM DATABASE_SELECTION_TABLE WHERE DB_ID = 1", 0)) : gwConfig.g_chkdbFBorSQL;

                // Details are loaded only for status 1 and only while none are cached. Any other
                // non-zero status still takes the SQL Server branch below but never loads them
                // here.
                if (g_dbStatus == 1 && string.IsNullOrEmpty(gwConfig.g_sqlConnectionString))
                {
                    // The decrypted value is split on '|' further down, and element 1 is logged as
                    // the server instance. For a value of the form x|y|z, y is logged.
                    gwConfig.g_sqlConnectionString = c.DecryptString(isdbFBorSQL("SELECT SQL_REG_DETAILS FROM DATABASE_SELECTION_TABLE WHERE DB_ID = 1", 0));
                }

                // Publishes the resolved status to the shared flag that every other method
                // branches on.
                gwConfig.g_chkdbFBorSQL = g_dbStatus;


                if (g_logStatus == -1)
                {
                    // A value with no '|' leaves Split with a single element, so index 1 throws
                    // IndexOutOfRangeException; the catch below logs it and dbOpen returns false.
                    sqlserver = gwConfig.g_chkdbFBorSQL != 0 ? "SQL,  Server Instance:" + gwConfig.g_sqlConnectionString.Split('|')[1].ToString() : "FB";
                    clsLogToFile.WriteFile("Server DB: " + sqlserver, clsLogToFile.LOGTYPE.bcLogInfo);
                }

                g_logStatus = g_dbStatus;

                // Both providers read the same setConnection.connectionString. A connection
                // already held in the field is replaced here without being closed, so each dbOpen
                // needs a matching Close or dbClose.
                if (gwConfig.g_chkdbFBorSQL == 0)
                {
                    objCon = new FbConnection(setConnection.connectionString);
                    objCon.Open();
                    r = true;
                }
                else
                {
                    objCon1 = new SqlConnection(setConnection.connectionString);
                    objCon1.Open();
                    r = true;
                }
                
            }
            catch (Exception ex)
            {
                // Nothing is rethrown. The callers in this class ignore the false result, so their
                // next command execution fails and is handled by their own catch blocks.
                clsLogToFile.WriteFile("dbOpen: " + ex.Message + Environment.NewLine + ex.Data + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogNoHeader);
                r = false;
            }
            return r;
        }
        /// <summary>
        /// Destructor for lost or leaked connection objects is not explicitly closed 
        /// </summary>
        ~ExecuteQueries()
        {
            // Runs on the finalizer thread and only drops the reference for the provider selected
            // at that moment; it does not call Close.
            if (gwConfig.g_chkdbFBorSQL == 0)
            {
                objCon = null;
            }
            else
            {
                objCon1 = null;
            }
        }
        /// <summary>
        /// Close the Current Connection
        /// </summary>
        public void dbClose()
        {
            try
            {
                // Branches on the flag as it is now, so the flag must not change between dbOpen
                // and dbClose, or the field that was opened is left untouched.
                if (gwConfig.g_chkdbFBorSQL == 0)
                {
                    if (objCon != null)
                    {
                        // Most methods have already closed the connection right after executing,
                        // so Close is skipped here, but the field is still cleared.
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
            catch (Exception ex)
            {
                clsLogToFile.WriteFile("dbClose: " + ex.Message + Environment.NewLine + ex.Data + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogNoHeader);
                // With throw ex the stack trace restarts at this frame; the original trace
                // survives only in the log line above.
                throw ex;
            }
        }
        /// <summary>
        /// A method to open a connection if Database and Server are FireBird, Connect has to be 
        /// called prior to this, this method executes the given sql statement.
        /// </summary>        
        /// <param name="strQry">SQl query to executenon Execute Queries FireBird</param>
        /// <returns>true if the query is executed</returns>
        public bool ExecuteQuery(string strQry)
        {
            FbCommand objCmdFB = null;
            SqlCommand objCmdSql = null;
            // Becomes true only when ExecuteNonQuery reports more than zero affected rows. An
            // UPDATE that matches no rows, or a SQL Server statement that reports -1 such as DDL,
            // returns false just as a failure does.
            bool boolResult = false;
            int i = 0;

            try
            {
                // The bool from dbOpen is not checked; if opening failed, the ExecuteNonQuery
                // below throws and that exception is logged.
                dbOpen();

                if (gwConfig.g_chkdbFBorSQL == 0)
                {
                    objCmdFB = new FbCommand(strQry, objCon);
                    i = objCmdFB.ExecuteNonQuery();
                    if (i > 0)
                    {
                        boolResult = true;
                    }
                    // Closing here and again in dbClose does no harm, because dbClose only closes
                    // a connection that is not already closed.
                    objCon.Close();
                    objCmdFB.Dispose();
                    objCmdFB = null;
                }
                else
                {
                    objCmdSql = new SqlCommand(strQry, objCon1);
                    i = objCmdSql.ExecuteNonQuery();
                    if (i > 0)
                    {
                        boolResult = true;
                    }
                    objCon1.Close();
                    objCmdSql.Dispose();
                    objCmdSql = null;
                }
            }
            catch (FormatException ex)
            {
                // A FormatException is logged with the full query text and then rethrown to the
                // caller.
                clsLogToFile.WriteFile("ForEx ExecuteQuery: " + ex.Message + Environment.NewLine + ex.Data + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogNoHeader);
                clsLogToFile.WriteFile("DEBUG: ExecuteQuery: " + strQry + Environment.NewLine, clsLogToFile.LOGTYPE.bcLogNoHeader);
                throw ex;
            }
            catch (Exception ex)
            {
                // Any other exception is logged and swallowed, so the caller only sees false.
                clsLogToFile.WriteFile("ExecuteQuery: " + ex.Message + Environment.NewLine + ex.Data + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogNoHeader);
                clsLogToFile.WriteFile("DEBUG: ExecuteQuery: " + strQry + Environment.NewLine, clsLogToFile.LOGTYPE.bcLogNoHeader);
            }
            finally
            {
                // Runs on success, on a swallowed error and before a rethrow propagates, so the
                // field is always cleared.
                dbClose();
            }
            return boolResult;
        }

        /// <summary>
        /// Create a command and return a Scalar Value
        /// </summary>
        /// <param name="strQry">Sql Query</param>
        /// <returns>Result of the Query</returns>
        public object ExecuteScalarQuery(string strQry)
        {
            FbCommand objCmdFB = null;
            SqlCommand objCmdSql = null;
            // Stays null when an error is swallowed or when the query returns no rows; a NULL
            // value in the first column comes back as DBNull instead.
            object res = null;

            try
            {
                dbOpen();

                if (gwConfig.g_chkdbFBorSQL == 0)
                {
                    objCmdFB = new FbCommand(strQry, objCon);
                    res = objCmdFB.ExecuteScalar();
                    objCon.Close();
                    objCmdFB.Dispose();
                }
                else
                {
                    objCmdSql = new SqlCommand(strQry, objCon1);
                    res = objCmdSql.ExecuteScalar();
                    objCon1.Close();
                    objCmdSql.Dispose();
                }
            }
            catch (FormatException ex)
            {
                // Logged with the query text and rethrown; other exceptions below are logged and
                // the method returns null.
                clsLogToFile.WriteFile("ForEx ExeScalQr: " + ex.Message + Environment.NewLine + ex.Data + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogNoHeader);
                clsLogToFile.WriteFile("DEBUG: ExeScalQr: " + strQry + Environment.NewLine, clsLogToFile.LOGTYPE.bcLogNoHeader);
                throw ex;
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile("ExeScalQr: " + ex.Message + Environment.NewLine + ex.Data + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogNoHeader);
                clsLogToFile.WriteFile("DEBUG: ExeScalQr: " + strQry + Environment.NewLine, clsLogToFile.LOGTYPE.bcLogNoHeader);
            }
            finally
            {
                dbClose();
            }
            return res;
        }

        /// <summary>
        /// Create a SQL Command and Execute the query and return the Sql DataReader with Only Clise the DataReader
        /// </summary>
        /// <param name="strQry">SQl Query to be Executed</param>
        /// <returns>SQL DataReader</returns>
        public FbDataReader ExecuteReader(string strQry)
        {
            // Uses objCon and Firebird types no matter what the flag says, so it expects the
            // Firebird setting.
            FbCommand objCmdFB = null;
            FbDataReader returnRdr = null;
            try
            {
                dbOpen();
                objCmdFB = new FbCommand(strQry, objCon);
                // With CommandBehavior.CloseConnection the connection stays open after this method
                // returns and is closed when the caller closes or disposes the reader. For that
                // reason dbClose is not called here.
                returnRdr = objCmdFB.ExecuteReader(CommandBehavior.CloseConnection);
            }
            catch (FormatException ex)
            {
                clsLogToFile.WriteFile("ForEx ExRdr: " + ex.Message + Environment.NewLine + ex.Data + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogNoHeader);
                clsLogToFile.WriteFile("DEBUG: ExRdr: " + strQry + Environment.NewLine, clsLogToFile.LOGTYPE.bcLogNoHeader);
                throw ex;
            }
            catch (Exception ex)
            {
                // Errors other than FormatException are swallowed, so callers must check for a
                // null reader.
                clsLogToFile.WriteFile("ExRdr: " + ex.Message + Environment.NewLine + ex.Data + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogNoHeader);
                clsLogToFile.WriteFile("DEBUG: ExRdr: " + strQry + Environment.NewLine, clsLogToFile.LOGTYPE.bcLogNoHeader);
            }
            finally
            {
                // Cleanup runs only when no reader was produced; once a reader exists, the caller
                // owns the command's connection.
                if (returnRdr == null)
                {
                    objCmdFB.Dispose();
                    objCon.Close();
                }
            }
            return returnRdr;
        }
        /// <summary>
        /// Create SQL Command, Execute Query and Return the DataSet
        /// </summary>
        /// <param name="strQry">SQl Query</param>
        /// <returns>DataSet</returns>
        public DataSet FillDataSet(string strQry)
        {
            // Created before the try, so a swallowed error returns an empty DataSet with no tables
            // rather than null.
            DataSet returnSet = new DataSet();
            FbDataAdapter objDAFB = null;
            FbCommand objCmdFB = null;
            SqlDataAdapter objDASql = null;
            SqlCommand objCmdSql = null;
            try
            {

                dbOpen();

                if (gwConfig.g_chkdbFBorSQL == 0)
                {
                    objCmdFB = new FbCommand(strQry, objCon);
                    objDAFB = new FbDataAdapter(objCmdFB);
                    // Fill leaves an already-open connection open, which is why the connection is
                    // closed explicitly right after.
                    objDAFB.Fill(returnSet);
                    objCon.Close();
                    objCmdFB.Dispose();
                }
                else
                {
                    objCmdSql = new SqlCommand(strQry, objCon1);
                    objDASql = new SqlDataAdapter(objCmdSql);
                    objDASql.Fill(returnSet);
                    objCon1.Close();
                    objCmdSql.Dispose();
                }
            }
            catch (FormatException ex)
            {
                clsLogToFile.WriteFile("ForEx Fillds: " + ex.Message + Environment.NewLine + ex.Data + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogNoHeader);
                clsLogToFile.WriteFile("DEBUG: Fillds: " + strQry + Environment.NewLine, clsLogToFile.LOGTYPE.bcLogNoHeader);
                throw ex;
            }
            catch (Exception ex)
            {
                // Errors other than FormatException are logged with the query and swallowed,
                // leaving returnSet empty or only partly filled.
                clsLogToFile.WriteFile("Fillds: " + ex.Message + Environment.NewLine + ex.Data + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogNoHeader);
                clsLogToFile.WriteFile("DEBUG: Fillds: " + strQry + Environment.NewLine, clsLogToFile.LOGTYPE.bcLogNoHeader);
            }
            finally
            {
                dbClose();
            }
            return returnSet;
        }
        /// <summary>
        /// This is to execute a SP with Parameters And returns a Dataset
        /// </summary>
        /// <param name="strStoredProcedureName">Name of the Stored Procedure to be Executed</param>
        /// <param name="dtDataTable">DataDable with the parameter List, 0 for Field name and 1 for Value</param>
        /// <returns>DataSet</returns>
        public DataSet SearchStoredProcedure(string strStoredProcedureName, DataTable dtDataTable)
        {
            DataSet returnSet = new DataSet();
            FbCommand objCmdFB = new FbCommand();
            int iCount = 0;

            FbDataAdapter objDAFB = null;

            SqlCommand objCmdSql = new SqlCommand();
            SqlDataAdapter objDASql = null;
            try
            {
                dbOpen();

                if (gwConfig.g_chkdbFBorSQL == 0)
                {
                    objCmdFB.CommandType = CommandType.StoredProcedure;
                    objCmdFB.Connection = objCon;
                    objCmdFB.CommandText = strStoredProcedureName;
                    // Each row of dtDataTable becomes one parameter: column 0, converted to a
                    // string, is the name and column 1 is the value. A row ("@ID", 5) adds @ID =
                    // 5, and an empty table adds none.
                    for (iCount = 0; iCount <= dtDataTable.Rows.Count - 1; iCount++)
                    {
                        objCmdFB.Parameters.AddWithValue(Convert.ToString(dtDataTable.Rows[iCount][0]), dtDataTable.Rows[iCount][1]);
                    }
                    objDAFB = new FbDataAdapter(objCmdFB);
                    // Fills one DataTable per result set that the procedure returns.
                    objDAFB.Fill(returnSet);
                    objCon.Close();
                    objCmdFB.Dispose();
                }
                else
                {
                    objCmdSql.CommandType = CommandType.StoredProcedure;
                    objCmdSql.Connection = objCon1;
                    objCmdSql.CommandText = strStoredProcedureName;
                    for (iCount = 0; iCount <= dtDataTable.Rows.Count - 1; iCount++)
                    {
                        objCmdSql.Parameters.AddWithValue(Convert.ToString(dtDataTable.Rows[iCount][0]), dtDataTable.Rows[iCount][1]);
                    }
                    objDASql = new SqlDataAdapter(objCmdSql);
                    objDASql.Fill(returnSet);
                    objCon1.Close();
                    objCmdSql.Dispose();
                }
            }
            catch (FormatException ex)
            {
                // Only the procedure name is logged here, not the parameter values.
                clsLogToFile.WriteFile("ForEx SearchSP: " + strStoredProcedureName + ex.Message + Environment.NewLine + ex.Data + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogNoHeader);
                throw ex;
            }
            catch (Exception ex)
            {
                // A null dtDataTable throws at the loop and ends up here, where it is logged and
                // an empty DataSet is returned.
                clsLogToFile.WriteFile("SearchSP: " + strStoredProcedureName + ex.Message + Environment.NewLine + ex.Data + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogNoHeader);
            }
            finally
            {
                dbClose();
            }
            return returnSet;
        }

        /// <summary>
        /// This is to execute a SP with Parameters And returns a DataTable
        /// </summary>
        /// <param name="strStoredProcedureName">Name of the Stored Procedure to be Executed</param>
        /// <param name="dtDataTable">DataDable with the parameter List, 0 for Field name and 1 for Value</param>
        /// <returns>Data Table</returns>
        public DataTable SearchStoredProcedureDataTable(string strStoredProcedureName, DataTable dtDataTable)
        {
            // Created before the try, so a swallowed error returns an empty table rather than
            // null.
            DataTable returnSet = new DataTable();
            FbCommand objCmdFB = new FbCommand();
            int iCount = 0;

            FbDataAdapter objDAFB = null;

            SqlCommand objCmdSql = new SqlCommand();
            SqlDataAdapter objDASql = null;
            try
            {
                dbOpen();

                if (gwConfig.g_chkdbFBorSQL == 0)
                {
                    objCmdFB.CommandType = CommandType.StoredProcedure;
                    objCmdFB.Connection = objCon;
                    objCmdFB.CommandText = strStoredProcedureName;
                    // Parameters are built exactly as in SearchStoredProcedure: column 0 is the
                    // name and column 1 the value.
                    for (iCount = 0; iCount <= dtDataTable.Rows.Count - 1; iCount++)
                    {
                        objCmdFB.Parameters.AddWithValue(Convert.ToString(dtDataTable.Rows[iCount][0]), dtDataTable.Rows[iCount][1]);
                    }
                    objDAFB = new FbDataAdapter(objCmdFB);
                    // Filling a DataTable keeps only the first result set the procedure returns.
                    objDAFB.Fill(returnSet);
                    objCon.Close();
                    objCmdFB.Dispose();
                }
                else
                {
                    objCmdSql.CommandType = CommandType.StoredProcedure;
                    objCmdSql.Connection = objCon1;
                    objCmdSql.CommandText = strStoredProcedureName;
                    for (iCount = 0; iCount <= dtDataTable.Rows.Count - 1; iCount++)
                    {
                        objCmdSql.Parameters.AddWithValue(Convert.ToString(dtDataTable.Rows[iCount][0]), dtDataTable.Rows[iCount][1]);
                    }
                    objDASql = new SqlDataAdapter(objCmdSql);
                    objDASql.Fill(returnSet);
                    objCon1.Close();
                    objCmdSql.Dispose();
                }
            }
            catch (FormatException ex)
            {
                clsLogToFile.WriteFile("ForEx SearchSPDT: " + strStoredProcedureName + ex.Message + Environment.NewLine + ex.Data + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogNoHeader);
                throw ex;
            }
            catch (Exception ex)
            {
                // Errors other than FormatException are logged with the procedure name and
                // swallowed.
                clsLogToFile.WriteFile("SearchSPDT: " + strStoredProcedureName + ex.Message + Environment.NewLine + ex.Data + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogNoHeader);
            }
            finally
            {
                dbClose();
            }
            return returnSet;
        }

        /// <summary>
        /// A method to open a connection if Database and Server are FireBird, Connect has to be 
        /// called prior to this, this method executes the given SP, should only receive Scalar Value
        /// </summary>
        /// <param name="strStoredProcedureName">Stored Procedure Name to be executed</param>
        /// <param name="dtDataTable">dtDataTable 0 for field names and 1 for field values</param>
        /// <returns></returns>
        public object ExecuteStoredProcedureScalar(string strStoredProcedureName, DataTable dtDataTable)
        {
            FbCommand objCmdFB = new FbCommand();
            SqlCommand objCmdSql = new SqlCommand();
            int iCount = 0;
            object res;
            // Collects the parameters for the log lines in the catch blocks. Rows ("@ID", 5) and
            // ("@NAME", "A") produce "@ID - 5; @NAME - A; ".
            string paramList = "";
            try
            {
                dbOpen();

                if (gwConfig.g_chkdbFBorSQL == 0)
                {
                    objCmdFB.CommandType = CommandType.StoredProcedure;
                    objCmdFB.Connection = objCon;
                    objCmdFB.CommandText = strStoredProcedureName;
                    for (iCount = 0; iCount <= dtDataTable.Rows.Count - 1; iCount++)
                    {
                        objCmdFB.Parameters.AddWithValue(Convert.ToString(dtDataTable.Rows[iCount][0]), dtDataTable.Rows[iCount][1]);
                        paramList += Convert.ToString(dtDataTable.Rows[iCount][0]) + " - " + dtDataTable.Rows[iCount][1].ToString() + "; ";
                    }
                    // Returns the first column of the first row, or null when the procedure
                    // returns no rows.
                    res = objCmdFB.ExecuteScalar();
                    objCon.Close();
                    objCmdFB.Dispose();
                }
                else
                {
                    objCmdSql.CommandType = CommandType.StoredProcedure;
                    objCmdSql.Connection = objCon1;
                    objCmdSql.CommandText = strStoredProcedureName;
                    for (iCount = 0; iCount <= dtDataTable.Rows.Count - 1; iCount++)
                    {
                        objCmdSql.Parameters.AddWithValue(Convert.ToString(dtDataTable.Rows[iCount][0]), dtDataTable.Rows[iCount][1]);
                        paramList += Convert.ToString(dtDataTable.Rows[iCount][0]) + " - " + dtDataTable.Rows[iCount][1].ToString() + "; ";
                    }
                    res = objCmdSql.ExecuteScalar();
                    objCon1.Close();
                    objCmdSql.Dispose();
                }
            }
            catch (FormatException ex)
            {
                clsLogToFile.WriteFile("ForEx ExeSPScal: " + ex.Message + Environment.NewLine + ex.Data + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogNoHeader);
                clsLogToFile.WriteFile("DEBUG: ExeSPScal: " + strStoredProcedureName + " Param: " + paramList, clsLogToFile.LOGTYPE.bcLogNoHeader);
                throw ex;
            }
            catch(Exception ex)
            {
                // Both catch blocks rethrow, so the return below is reached only after a
                // successful execution.
                clsLogToFile.WriteFile("ExeSPScal: " + strStoredProcedureName + ", " + ex.Message + Environment.NewLine + ex.Data + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogNoHeader);
                clsLogToFile.WriteFile("DEBUG: ExeSPScal: " + strStoredProcedureName + "Param: " + paramList, clsLogToFile.LOGTYPE.bcLogNoHeader);
                throw ex;
            }
            finally
            {
                dbClose();
            }
            return res;
        }
        /// <summary>
        /// Create SQL Command, and Execute Stored Procedure and Return Sql DataReader
        /// </summary>
        /// <param name="strStoredProcedureName">Stored Procedure Name</param>
        /// <param name="dtDataTable">dtDataTable 0 for field names and 1 for field values</param>
        /// <returns>SQL DataReader</returns>
        public FbDataReader SearchStoredProcedureReader(string strStoredProcedureName, DataTable dtDataTable)
        {
            FbDataReader returnRdr = null;
            FbCommand objCmdFB = null;

            int iCount = 0;
            try
            {
                dbOpen();
                // Firebird only: the procedure name is the command text on objCon, regardless of
                // the flag.
                objCmdFB = new FbCommand(strStoredProcedureName, objCon);
                objCmdFB.CommandType = CommandType.StoredProcedure;
                for (iCount = 0; iCount <= dtDataTable.Rows.Count - 1; iCount++)
                {
                    objCmdFB.Parameters.AddWithValue(Convert.ToString(dtDataTable.Rows[iCount][0]), dtDataTable.Rows[iCount][1]);
                }
                // The caller owns the open connection through the reader, so dbClose is not called
                // here.
                returnRdr = objCmdFB.ExecuteReader(CommandBehavior.CloseConnection);
            }
            catch (FormatException ex)
            {
                clsLogToFile.WriteFile("ForEx SerSPRead: " + ex.Message + Environment.NewLine + ex.Data + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogNoHeader);
                clsLogToFile.WriteFile("DEBUG: SerSPRead: " + strStoredProcedureName + Environment.NewLine, clsLogToFile.LOGTYPE.bcLogNoHeader);
                throw ex;
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile("SerSPRead: " + ex.Message + Environment.NewLine + ex.Data + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogNoHeader);
                clsLogToFile.WriteFile("DEBUG: SerSPRead: " + strStoredProcedureName + Environment.NewLine, clsLogToFile.LOGTYPE.bcLogNoHeader);
                // Unlike ExecuteReader, every error here is rethrown after logging, so a caller
                // never gets a null reader back without an exception.
                throw ex;
            }
            finally
            {
                // The command is disposed and the connection closed only when no reader was handed
                // out; this runs before any rethrow propagates.
                if (returnRdr == null)
                {
                    objCmdFB.Dispose();
                    objCon.Close();
                }
            }
            return returnRdr;
        }

        /// <summary>
        /// A method to open a connection if Database and Server are FireBird, Connect has to be 
        /// called prior to this, this method executes the given SP STRSTOREDPROCEDURENAME.        
        /// </summary>
        /// <param name="strStoredProcedureName">Stored Procedure Name to be Executed</param>
        /// <param name="dtDataTable">dtDataTable 0 for field names and 1 for field values</param>
        public int ExecuteStoredProcedure(string strStoredProcedureName, DataTable dtDataTable)
        {
            FbCommand objCmdFB = new FbCommand();
            SqlCommand objCmdSql = new SqlCommand();
            int iCount = 0;
            // Nullable, so it holds a value only once a path has set it; every path that reaches
            // the return has done so.
            int? i = null;

            try
            {
                dbOpen();
                if (gwConfig.g_chkdbFBorSQL == 0)
                {
                    objCmdFB = new FbCommand(strStoredProcedureName, objCon);
                    objCmdFB.CommandType = CommandType.StoredProcedure;
                    for (iCount = 0; iCount <= dtDataTable.Rows.Count - 1; iCount++)
                    {
                        objCmdFB.Parameters.AddWithValue(Convert.ToString(dtDataTable.Rows[iCount][0]), dtDataTable.Rows[iCount][1]);
                    }
                    // Returns the affected-row count reported by the provider.
                    i = objCmdFB.ExecuteNonQuery();
                    objCon.Close();
                    objCmdFB.Dispose();
                }
                else
                {
                    objCmdSql = new SqlCommand(strStoredProcedureName, objCon1);
                    objCmdSql.CommandType = CommandType.StoredProcedure;

                    for (iCount = 0; iCount <= dtDataTable.Rows.Count - 1; iCount++)
                    {
                        objCmdSql.Parameters.AddWithValue(Convert.ToString(dtDataTable.Rows[iCount][0]), dtDataTable.Rows[iCount][1]);
                    }
                    // With SQL Server, a procedure that turns row counting off reports -1 here.
                    i = objCmdSql.ExecuteNonQuery();
                    objCon1.Close();
                    objCmdSql.Dispose();
                }
            }
            catch (FormatException ex)
            {
                // The log prefix is shared with SearchStoredProcedureReader, so entries from both
                // methods look alike.
                clsLogToFile.WriteFile("ForEx SerSPRead: " + strStoredProcedureName + " " + ex.Message + Environment.NewLine + ex.Data + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogNoHeader);
                // A FormatException is not rethrown here; the method returns -5, which callers can
                // test for.
                i = -5;
            }
            catch(Exception ex)
            {
                clsLogToFile.WriteFile("SerSPRead: " + strStoredProcedureName + " " + ex.Message + Environment.NewLine + ex.Data + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogNoHeader);
                // The exception is rethrown, so callers see it rather than -3.
                i = -3;
                throw ex;
            }
            finally
            {
                dbClose();
            }
            return i.Value;
        }
        /// <summary>
        /// To get the Number of reocords from the specified table and condition
        /// </summary>
        /// <param name="strTableName">Name of the Table</param>
        /// <param name="strCondition">Condition to be selected on to Select Count</param>
        /// <returns></returns>
        public int GetNumOfRecords(string strTableName, string strCondition)
        {
            int ires = 0;
            FbCommand objCmdFB = null;
            SqlCommand objCmdSql = null;
            // The condition is appended as raw text and must carry its own WHERE. For ("ORDERS",
            // "WHERE STATUS = 1") the command is SELECT COUNT(*) AS NUM FROM ORDERS WHERE STATUS =
            // 1; an empty condition counts every row.
            string strQry = "SELECT COUNT(*) AS NUM FROM " + strTableName + " " + strCondition;
            try
            {
                dbOpen();
                if (gwConfig.g_chkdbFBorSQL == 0)
                {
                    objCmdFB = new FbCommand(strQry, objCon);
                    // Convert.ToInt32 accepts the 64-bit count some providers return, but throws
                    // OverflowException above int.MaxValue.
                    ires = Convert.ToInt32(objCmdFB.ExecuteScalar());
                    objCon.Close();
                    objCmdFB.Dispose();
                }
                else
                {
                    objCmdSql = new SqlCommand(strQry, objCon1);
                    ires = Convert.ToInt32(objCmdSql.ExecuteScalar());
                    objCon1.Close();
                    objCmdSql.Dispose();
                }

            }
            catch (FormatException ex)
            {
                // Both catch blocks rethrow, so callers get the exception, not -5 or -3. The
                // connection is closed only on the success path, since there is no finally here.
                ires = -5;
                throw ex;
            }
            catch (Exception ex)
            {
                ires = -3;
                throw ex;
            }
            return ires;


        }
        /// <summary>
        /// Fetch Image
        /// </summary>
        /// <param name="procedureName">Name of the Stored Procedure</param>
        /// <returns>The Image in Datatable</returns>
        public DataTable FetchImage(string procedureName)
        {
            DataTable returnSet = new DataTable();
            FbCommand objCmdFB = new FbCommand();

            FbDataAdapter objDAFB = null;

            SqlCommand objCmdSql = new SqlCommand();
            SqlDataAdapter objDASql = null;
            try
            {
                dbOpen();

                if (gwConfig.g_chkdbFBorSQL == 0)
                {
                    // Runs the named procedure with no parameters and keeps its first result set.
                    objCmdFB.CommandType = CommandType.StoredProcedure;
                    objCmdFB.Connection = objCon;
                    objCmdFB.CommandText = procedureName;

                    objDAFB = new FbDataAdapter(objCmdFB);
                    objDAFB.Fill(returnSet);
                    objCon.Close();
                    objCmdFB.Dispose();
                }
                else
                {
                    objCmdSql.CommandType = CommandType.StoredProcedure;
                    objCmdSql.Connection = objCon1;
                    objCmdSql.CommandText = procedureName;


                    objDASql = new SqlDataAdapter(objCmdSql);
                    objDASql.Fill(returnSet);
                    objCon1.Close();
                    objCmdSql.Dispose();
                }

            }
            catch (FormatException ex)
            {
                // Only FormatException is caught here; other exceptions propagate without logging,
                // and the finally still runs dbClose.
                throw ex;
            }
            finally
            {
                dbClose();
            }
            return returnSet;
        }
        /// <summary>
        /// Calls a stored procedure
        /// </summary>
        /// <param name="ProcedureName">name of the stored procedure</param>
        /// <param name="_Image">byte array with the image data</param>
        /// <returns></returns>
        public int insertImage(string ProcedureName, byte[] _Image)
        {
            FbCommand objCmdFB = new FbCommand();
            SqlCommand objCmdSql = new SqlCommand();
            int? ires;
            ires = null;

            try
            {
                dbOpen();
                if (gwConfig.g_chkdbFBorSQL == 0)
                {
                    objCmdFB = new FbCommand(ProcedureName, objCon);
                    objCmdFB.CommandType = CommandType.StoredProcedure;
                    // The whole byte array is passed as a single parameter named @LOGO; with SQL
                    // Server, AddWithValue infers a binary type from byte[].
                    objCmdFB.Parameters.AddWithValue("@LOGO", _Image);
                    ires = objCmdFB.ExecuteNonQuery();
                    objCon.Close();
                    objCmdFB.Dispose();
                }
                else
                {
                    objCmdSql = new SqlCommand(ProcedureName, objCon1);
                    objCmdSql.CommandType = CommandType.StoredProcedure;
                    objCmdSql.Parameters.AddWithValue("@LOGO", _Image);
                    ires = objCmdSql.ExecuteNonQuery();
                    objCon1.Close();
                    objCmdSql.Dispose();
                }

            }
            catch (FormatException ex)
            {
                throw ex;
            }
            finally
            {
                dbClose();
            }
            // Reached only after ExecuteNonQuery succeeded, because every exception that is not
            // caught here propagates. The value is the affected-row count.
            return ires.Value;
        }


        /// <summary>
        /// Shared by all instances and threads without locking; -1 means the database type has not
        /// been resolved yet, and dbOpen resolves it.
        /// </summary>
        public static int g_dbStatus = -1;
        /// <summary>
        /// Checks if the Database selection is for Firebird or SQL Server if 0 then it is Firebird else SQL Server
        /// </summary>
        /// <returns></returns>
        /// <remarks></remarks>
        public static int isdbFBorSQL()
        {
            int chkdbFBorSQL = 0;
            try
            {

                Microsoft.Win32.RegistryKey key = Is64Bit() ? Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\Wow6432Node\\BelreRix\\miraLix") : Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\Wow6432Node\\BelreRix\\miraLix");
                // When the key cannot be opened, the result stays 0 and Firebird is selected.
                if (key != null)
                {
                    // A missing value casts to null and Convert.ToInt32 turns it into 0.
                    // Non-numeric text throws FormatException, which is logged and rethrown. A
                    // non-string value fails the cast with InvalidCastException, which is logged
                    // and swallowed, leaving 0.
                    chkdbFBorSQL = Convert.ToInt32((string)key.GetValue("DatabaseType"));
                }
            }
            catch (FormatException ex)
            {
                clsLogToFile.WriteFile("ForEx isdbFBorSQL: " + ex.Message + Environment.NewLine + ex.Data + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogNoHeader);
                throw ex;
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile("isdbFBorSQL: " + ex.Message + Environment.NewLine + ex.Data + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogNoHeader);
            }

            // Stores the result in the shared flag as well as returning it, so even a swallowed
            // error resets the flag to 0.
            return gwConfig.g_chkdbFBorSQL = chkdbFBorSQL;
        }
        /// <summary>
        /// Checks whether the 64-bit server registry key exists
        /// </summary>
        /// <returns>true if the key exists</returns>
        public static Boolean Is64Bit()
        {
            bool IsOS64Bit = false;

            // Reports only whether this registry key can be opened, not the processor
            // architecture; the using block releases the handle.
            using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\Wow6432Node\\BelreRix\\miraLix"))
            {
                if (key != null)
                {
                    IsOS64Bit = true;
                }
                else
                {
                    IsOS64Bit = false;
                }
            }

            return IsOS64Bit;
        }
        /// <summary>
        /// Gets the First result from the Given Query
        /// </summary>
        /// <param name="strQry">Sql Query</param>
        /// <returns>The First result, if error null is returned</returns>
        public static string isdbFBorSQL(string strQry, int excMode)
        {
            string AppPath = null;
            FbConnection objCon = null;
            FbCommand Fbcom = new FbCommand();
            string strConString = null;

            try
            {
                ExecuteQueries sqlquery = new ExecuteQueries();

                // Builds its own Firebird connection string from setConnection.Get_ConString plus
                // the server name and port from clsRegistryPath. It does not depend on
                // gwConfig.g_chkdbFBorSQL, so it can run before the provider is known. Pooling is
                // on, so Close returns the connection to the pool.
                strConString = setConnection.Get_ConString() + "DataSource=" + clsRegistryPath.serverName + ";Port=" + clsRegistryPath.fbPort + ";Dialect=3;Charset=NONE;Role=;Connection lifetime=3600;Pooling=true;MinPoolSize=3;MaxPoolSize=100;Packet Size=8192;ServerType=0";
                objCon = new FbConnection(strConString);
                objCon.Open();

                Fbcom = new FbCommand(strQry, objCon);
                // With excMode 0 the first column of the first row is returned as a string; with
                // any other value the statement is run for its side effects and null is returned.
                if (excMode == 0)
                {
                    // Convert.ToString maps both a missing row and a NULL value to an empty
                    // string, so null comes back only after an error.
                    AppPath = Convert.ToString(Fbcom.ExecuteScalar());
                }
                else
                {
                    Fbcom.ExecuteNonQuery();
                }

            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so callers see null; dbOpen then treats null as
                // database type 0.
                clsLogToFile.WriteFile("isdbFBorSQL: " + ex.Message + Environment.NewLine + ex.Data + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogNoHeader);

            }
            finally
            {
                // Closes only a connection that actually opened; a failed Open leaves nothing to
                // close.
                if (objCon != null && objCon.State == ConnectionState.Open)
                {
                    objCon.Close();
                }
                objCon = null;
            }
            return AppPath;
        }

    }
}
