/*
 * Runs SQL text and stored procedures against either a Firebird or a SQL Server database, picking
 * the provider on every call from SQLConnect.getDBType(), where "0" selects Firebird. Most public
 * methods follow one sequence: dbOpen creates and opens a fresh connection in an instance field,
 * one command runs on it, and a finally block calls dbClose, which closes and nulls that field.
 * The two reader methods instead leave the connection open, to be closed with the reader by the
 * caller. Stored procedure methods take a DataTable in which each row supplies one parameter, with
 * its name in column 0 and its value in column 1. Every reader, DataSet and DataTable helper works
 * only through the Firebird connection, many methods turn errors into default return values, and a
 * failed connection open ends the process.
 */
using System;
using System.Data;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using Microsoft.VisualBasic;
using SQL_DBConnection;
using System.Data.SqlClient;


namespace GarmeZo
{
    /// <summary>
    /// Each instance keeps at most one live connection per provider field, which is replaced on
    /// every dbOpen, so one instance should not run overlapping calls.
    /// </summary>
    public class cwDB
    {
        /// <summary>
        /// Firebird connection, assigned only by dbOpen when the type is "0" and released by
        /// dbClose.
        /// </summary>
        FbConnection objCon;
        /// <summary>
        /// SQL Server connection, assigned by dbOpen for any type other than "0".
        /// </summary>
        SqlConnection objCon1 = null;
        public static int g_logStatus;
        public static int g_dbStatus=-1;
        /// <summary>
        /// Static, so it is shared by all instances; dbOpen sets it and then checks it in its own
        /// finally block.
        /// </summary>
        public static Boolean g_confailedStat = false;
        /// <summary>
        /// Static holder for the last exception raised by dbOpen, cleared at the start of each open
        /// attempt.
        /// </summary>
        public static Exception dbopenex=null;

        /// <summary>
        /// Returns true on success, but on any failure the finally block calls Environment.Exit(0),
        /// so callers never actually get false back and the process ends instead.
        /// </summary>
        public Boolean dbOpen()
        {
            try
            {
                dbopenex = null;
                // The type is read again here and in dbClose, so if getDBType changes between open
                // and close, the connection that was opened is not the one closed.
                if (SQLConnect.getDBType() == "0")
                {
                      objCon = new FbConnection(SQLConnect.Get_ConnectionString());
                    objCon.Open();
                    g_confailedStat = false;
                    return true;
                }
                else {
                    this.objCon1 = new SqlConnection(SQLConnect.GetSQLConnectionString());
                    objCon1.Open();
                    g_confailedStat = false;
                    return true;

                }
                
                
            }
            catch (SqlException ex)
            { 
                dbopenex=ex;
                g_confailedStat = true;
                return false;
            }
            catch (Exception ex)
            {

                dbopenex = ex;
                g_confailedStat = true;
                return false;
            }
            finally
            {
                // Runs after either catch has set the flag, so the exception is recorded in
                // dbopenex before the exit.
                if (g_confailedStat == true)
                {
                    Environment.Exit(0);
                }
            }
        }
        /// <summary>
        /// Only drops the reference; it does not close the Firebird connection.
        /// </summary>
        ~cwDB()
        {
            objCon = null;
        }

        /// <summary>
        /// Closes the connection dbOpen opened: Firebird for "0", SQL Server otherwise.
        /// </summary>
        public void dbClose()
        {
                try
                {
                    if (SQLConnect.getDBType() == "0")
                    {
                        // Nulling the field after closing makes a second dbClose call a no-op,
                        // which matters because reader methods and failure paths can both reach
                        // here.
                        if (objCon != null)
                        {
                            if (objCon.State != System.Data.ConnectionState.Closed)
                                objCon.Close();
                            objCon = null;
                        }

                    }
                    else
                    {
                        if (objCon1 != null)
                        {
                            if (objCon1.State != System.Data.ConnectionState.Closed)
                                objCon1.Close();
                            objCon1 = null;
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
        }

        /// <summary>
        /// Appends fixed Firebird options to the credential fragment: server on localhost port
        /// 3050, dialect 3, pooling with 3 to 100 connections and a one-hour connection lifetime.
        /// isdbFBorSQL builds the identical string itself.
        /// </summary>
        public string Get_ConnectionString()
        {
            string oConString = null;
            try
            {
                oConString = Get_ConString() + "DataSource=localhost;Port=3050;Dialect=3;Charset=NONE;Role=;" +
                "Connection lifetime=3600;Pooling=true;" +
                "MinPoolSize=3;MaxPoolSize=100;"+
                "Packet Size=8192;ServerType=0";
                
            }
            catch (Exception ex)
            {
            }
            return oConString;
        }
        
        string Get_Login_Code()
        {
            string logcode = null;
            logcode = Convert.ToString("LOGIN_CODE_PLACEHOLDER");
            return logcode;
        }

        string Get_ConString()
        {
            string conCred = "";
            // Ends with a semicolon so that the option list callers append continues the same
            // key=value sequence.
            conCred = Convert.ToString("User=SYSDBA;Password=DB_PASSWORD_PLACEHOLDER;Database=DB_NAME_PLACEHOLDER;");
            return conCred;
        }

        /// <summary>
        /// The flag is named Err, but it is true when the statement affected at least one row. For
        /// example, an UPDATE matching no rows returns false. A SELECT usually reports -1 from
        /// ExecuteNonQuery, so it also returns false.
        /// </summary>
        public Boolean ExecuteQuery(string strQry)
        {
            FbCommand cmd = null;
            SqlCommand cmd1 = null;
            Boolean Err = false;
            try
            {
                dbOpen();
                if (SQLConnect.getDBType() == "0")
                {
                    int Rows = 0;
                    cmd = new FbCommand(strQry, objCon);
                    Rows = cmd.ExecuteNonQuery();
                    if (Rows > 0)
                        Err = true;
                    cmd.Dispose();
                    cmd = null;
                }
                else
                {
                    int Rows = 0;
                    cmd1 = new SqlCommand(strQry, objCon1);
                    // CommandTimeout is in seconds, so SQL Server statements may run about 33
                    // minutes before timing out.
                    cmd1.CommandTimeout = 2000;
                    Rows = cmd1.ExecuteNonQuery();
                    if (Rows > 0)
                        Err = true;
                    cmd1.Dispose();
                    cmd1 = null;

                }
                return Err;
               
            }
            catch (FormatException ex)
            {
                throw ex;

            }
            finally
            {
                
                this.dbClose();
            }
        }

        /// <summary>
        /// Returns the first column of the first row, null if the query returns no rows, or null
        /// when any exception is swallowed; a NULL column value arrives as DBNull.
        /// </summary>
        public object ExecuteScalarQuery(string strQry)
        {
            FbCommand cmd=null;
            SqlCommand cmd1=null;
            object obj = null;
            try
            {
                dbOpen();
                if (SQLConnect.getDBType() == "0")
                {
                    cmd = new FbCommand(strQry, objCon);
                    obj = cmd.ExecuteScalar();
                    cmd.Dispose();
                    cmd = null;
                }
                else
                {
                    cmd1 = new SqlCommand(strQry, objCon1);
                    cmd1.CommandTimeout = 2000;
                    obj = cmd1.ExecuteScalar();
                    cmd1.Dispose();
                    cmd1 = null;
                }
            }
            catch (FormatException ex)
            {
                
            }
            catch (Exception ex)
            {
            }
            finally
            {
                this.dbClose();
            }
            return obj;
        }
        /// <summary>
        /// Firebird only. CommandBehavior.CloseConnection ties the connection to the reader, so the
        /// caller closes the reader to release it; only when no reader is returned does finally
        /// dispose and close. If dbOpen or the command constructor throws, cmd is still null when
        /// finally disposes it.
        /// </summary>
        public FbDataReader ExecuteReader(String strQry) 
        {
            FbCommand cmd=null;
            FbDataReader dr=null; 
            try
            {
                // dbOpen assigns objCon only when the type is "0", and this method uses objCon
                // whatever getDBType returns.
                dbOpen();
                cmd = new FbCommand(strQry, objCon);
                dr = cmd.ExecuteReader(CommandBehavior.CloseConnection);
                                           
            }
            catch(FormatException ex)
            {
            }
            catch (Exception ex)
            {
            }
            finally
            {
                if (dr == null)
                {
                    cmd.Dispose();
                    cmd = null;
                    this.dbClose();
                }
            }
            return dr;
        }

        /// <summary>
        /// With a type other than "0", nothing is filled and an empty DataSet comes back; failures
        /// also leave the DataSet empty or partly filled.
        /// </summary>
        public DataSet FillDataSet(string strQry)
        {
            DataSet ds = new DataSet();
            FbDataAdapter da = null;
            FbCommand cmd = null;
            try
            {
                dbOpen();
                if (SQLConnect.getDBType() == "0")
                { 
                    cmd = new FbCommand(strQry, objCon);
                    da = new FbDataAdapter(cmd);
                    da.Fill(ds);
                    cmd.Dispose();
                    cmd = null;
                }
                   
            }
            catch(FormatException ex)
            {
            }
            catch(Exception ex)
            {

            }
            finally
            {
                this.dbClose();
            }
            return ds;
        }

        /// <summary>
        /// obj_val starts at -3 and stays -3 if anything throws before ExecuteScalar assigns it,
        /// for example when the procedure does not exist, so -3 is distinguishable from a real
        /// scalar only if the procedure never returns that value.
        /// </summary>
        public object ExecuteStoredProcedureScalar(string strStoredProcedureName, DataTable dtDataTable)
        {
            FbCommand cmd = new FbCommand();
            SqlCommand cmd1 = new SqlCommand();
            int i = 0;
            object obj_val = -3;
            String ErrMsg = "";
            int sqlTimeout = 2000;
            try
            {
                dbOpen();
                if (SQLConnect.getDBType() == "0")
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Connection = objCon;
                    cmd.CommandText = strStoredProcedureName;
                    // Each row adds one named parameter, so a table with rows (P1, 5) and (P2,
                    // "x") passes P1=5 and P2="x"; an empty table calls the procedure with no
                    // parameters.
                    for (i = 0; i <= dtDataTable.Rows.Count - 1; i++)
                    {
                        cmd.Parameters.AddWithValue(Convert.ToString(dtDataTable.Rows[i][0]), dtDataTable.Rows[i][1]);
                    }
                    obj_val = cmd.ExecuteScalar();
                    cmd.Dispose();
                    cmd = null;
                }
                else
                {
                    cmd1.CommandType = CommandType.StoredProcedure;
                    cmd1.CommandTimeout = sqlTimeout;

                    cmd1.Connection = objCon1;
                    cmd1.CommandText = strStoredProcedureName;
                    for (i = 0; i <= dtDataTable.Rows.Count - 1; i++)
                    {
                        // Builds a readable trace of the arguments; rows (A, 1) and (B, 2) give
                        // "A: 1/ B: 2/ ".
                        ErrMsg = ErrMsg + dtDataTable.Rows[i][0].ToString() + ": " + dtDataTable.Rows[i][1].ToString() + "/ ";
                        cmd1.Parameters.AddWithValue(Convert.ToString(dtDataTable.Rows[i][0]), dtDataTable.Rows[i][1]);
                    }
                    obj_val = cmd1.ExecuteScalar();
                    cmd1.Dispose();
                    cmd1 = null;

                }
               
            }
            catch (FormatException ex)
            {

            }
            catch (Exception ex)
            {

            
            }
            finally
            {
                this.dbClose();
             
            }
            return obj_val;
        }

        /// <summary>
        /// Returns the affected row count reported by ExecuteNonQuery, -3 for a FormatException or
        /// -2 for any other exception. The finally block still closes the connection before either
        /// error code is returned.
        /// </summary>
        public int ExecuteStoredProcedure(string strStoredProcedureName, DataTable dtDataTable)
        {
            FbCommand cmd = new FbCommand();
            SqlCommand cmd1 = new SqlCommand();
            int i = 0;
            int? NumRows = null;
            string errMessage = string.Empty;
            try
            {
                dbOpen();
                if (SQLConnect.getDBType() == "0")
                {
                    // Replaces the command created at the top of the method with one bound to the
                    // open Firebird connection.
                    cmd = new FbCommand(strStoredProcedureName, objCon);
                    cmd.CommandType = CommandType.StoredProcedure;
                    for (i = 0; i <= dtDataTable.Rows.Count - 1; i++)
                    {
                        cmd.Parameters.AddWithValue(Convert.ToString(dtDataTable.Rows[i][0]), dtDataTable.Rows[i][1]);
                        errMessage = errMessage + dtDataTable.Rows[i][0].ToString() + ": " + dtDataTable.Rows[i][1].ToString();
                    }

                    NumRows = cmd.ExecuteNonQuery();
                    cmd.Dispose();
                    cmd = null;
                }
                else
                {
                    cmd1 = new SqlCommand(strStoredProcedureName, objCon1);
                    cmd1.CommandTimeout = 2000;
                    cmd1.CommandType = CommandType.StoredProcedure;
                    for (i = 0; i <= dtDataTable.Rows.Count - 1; i++)
                    {
                            cmd1.Parameters.AddWithValue(Convert.ToString(dtDataTable.Rows[i][0]), dtDataTable.Rows[i][1]);
                            errMessage = errMessage + dtDataTable.Rows[i][0].ToString() + ": " + dtDataTable.Rows[i][1].ToString();
                        
                    }

                    NumRows = cmd1.ExecuteNonQuery();
                    cmd1.Dispose();
                    cmd1 = null;

                }

               
                
            }
            catch (FormatException ex)
            {
                return -3;
            }
            catch (Exception ex)
            {
                return -2;
            }
            finally
            {
                dbClose();
            }
            
            // NumRows is assigned on both successful branches, so Value is read only after a
            // command has run.
            return NumRows.Value;
        }

        /// <summary>
        /// Firebird only, whatever getDBType returns; any exception leaves the returned table empty
        /// or partly filled.
        /// </summary>
        public DataTable SearchStoredProcedureDataTable(string strStoredProcedureName, DataTable dtDataTable)
        {
            DataTable objDataTable = new DataTable();
            FbCommand cmd = new FbCommand();
            SqlCommand cmd1 = new SqlCommand();

            int i = 0;
            FbDataAdapter da = null;
            try
            {
                dbOpen();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Connection = objCon;
                cmd.CommandText = strStoredProcedureName;

                for (i = 0; i <= dtDataTable.Rows.Count - 1; i++)
                {
                    cmd.Parameters.AddWithValue(Convert.ToString(dtDataTable.Rows[i][0]), dtDataTable.Rows[i][1]);
                }

                da = new FbDataAdapter(cmd);
                da.Fill(objDataTable);
                cmd.Dispose();
                cmd = null;
            }
            catch (FormatException ex)
            {
            }
            catch (Exception ex)
            {
            }
            finally
            {
                dbClose();
            }
            return objDataTable;
        }

        /// <summary>
        /// Returns a Firebird reader opened with CloseConnection; the caller closes it to release
        /// the connection. Any error returns null.
        /// </summary>
        public FbDataReader SearchStoredProcedureReader(string strStoredProcedureName, DataTable dtDataTable)
        {

            FbDataReader dr = null;
            FbCommand cmd = null;
            int i = 0;

            try
            {
                dbOpen();

                cmd = new FbCommand(strStoredProcedureName, objCon);
                cmd.CommandType = CommandType.StoredProcedure;

                // Uses the same name/value parameter table as the other stored procedure methods.
                for (i = 0; i <= dtDataTable.Rows.Count - 1; i++)
                {
                    cmd.Parameters.AddWithValue(Convert.ToString(dtDataTable.Rows[i][0]), dtDataTable.Rows[i][1]);
                }
                dr = cmd.ExecuteReader(CommandBehavior.CloseConnection);

            }
            catch (FormatException ex)
            {
            }
            catch (Exception ex)
            {
            }
            finally
            {
                cmd = null;
                // Closes here only when no reader was created; otherwise closing the reader
                // releases the connection.
                if (dr == null)
                    this.dbClose();
            }
            return dr;
        }

        /// <summary>
        /// Only FormatException is swallowed; other exceptions, such as an unknown procedure, reach
        /// the caller after finally closes the connection.
        /// </summary>
        public DataSet SearchStoredProcedure(string strStoredProcedureName, DataTable dtDataTable)
        {
            DataSet objDataSet = new DataSet();
            FbCommand cmd = new FbCommand();
            SqlCommand cmd1 = new SqlCommand();
            int i = 0;
            FbDataAdapter da = null;

            try
            {
                dbOpen();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Connection = objCon;
                cmd.CommandText = strStoredProcedureName;

                for (i = 0; i <= dtDataTable.Rows.Count - 1; i++)
                {
                    cmd.Parameters.AddWithValue(Convert.ToString(dtDataTable.Rows[i][0]), dtDataTable.Rows[i][1]);
                }

                da = new FbDataAdapter(cmd);
                da.Fill(objDataSet);
                cmd.Dispose();
                cmd = null;

            }
            catch (FormatException ex)
            {

            }
            finally
            {
                this.dbClose();
            }
            return objDataSet;
        }

        /// <summary>
        /// Counts rows in a Firebird table. strCondition is appended verbatim after a space, so it
        /// must include its own WHERE keyword. ("ORDERS", "WHERE ID &gt; 5") gives "SELECT COUNT(*)
        /// AS NUM FROM ORDERS WHERE ID &gt; 5", and an empty condition counts every row.
        /// </summary>
        public int GetNumOfRecords(string strTableName, string strCondition)
        {
            int RecNum = 0;
            FbCommand cmd = null;
            string strQry;

            //Form the query with passed parameters.
            strQry = "SELECT COUNT(*) AS NUM FROM " + strTableName + " " + strCondition;

            try
            {
                dbOpen();
                cmd = new FbCommand(strQry, objCon);
                // COUNT(*) returns a single integer value, which Convert.ToInt32 turns into the
                // result.
                RecNum = Convert.ToInt32(cmd.ExecuteScalar());
                cmd.Dispose();
                cmd = null;
            }
            catch(FormatException ex)
            {
                throw ex;
            }
            finally
            {
                this.dbClose();
            }
            return RecNum;
        }

        /// <summary>
        /// Runs a parameterless Firebird stored procedure and returns its result set as a table;
        /// only FormatException is swallowed.
        /// </summary>
        public DataTable FetchImage(string procedureName)
        {
            DataTable dt = new DataTable();
            FbCommand cmd = new FbCommand();
            FbDataAdapter da = null;
            SqlCommand cmd1 = new SqlCommand();
            try
            {
                dbOpen();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Connection = objCon;
                cmd.CommandText = procedureName;
                da = new FbDataAdapter(cmd);
                da.Fill(dt);
                cmd.Dispose();
                cmd = null;
            }
            catch (FormatException ex)
            {
            }
            finally
            {
                dbClose();
            }
            return dt;
        }

        /// <summary>
        /// Runs the procedure inside a Firebird transaction that commits only after ExecuteNonQuery
        /// succeeds and rolls back on any exception. Err is never reassigned, so the method returns
        /// false whether the procedure ran or not. With a type other than "0", nothing runs.
        /// </summary>
        public Boolean ExecuteTransaction(string strStoredProcedureName, DataTable dtDataTable)
        {
            FbCommand cmd = new FbCommand();
            SqlCommand cmd1 = new SqlCommand();
            int i = 0;
            Boolean Err = false;
            FbTransaction oTransaction = null;

            try
            {
                dbOpen();
                if (SQLConnect.getDBType() == "0")
                {
                    oTransaction = objCon.BeginTransaction();

                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Connection = objCon;
                    cmd.Transaction = oTransaction;
                    cmd.CommandText = strStoredProcedureName;
                    for (i = 0; i <= dtDataTable.Rows.Count - 1; i++)
                    {
                        cmd.Parameters.AddWithValue(Convert.ToString(dtDataTable.Rows[i][0]), dtDataTable.Rows[i][1]);
                    }

                    cmd.ExecuteNonQuery();
                    cmd.Dispose();
                    cmd = null;

                    oTransaction.Commit();
                }
            }
            catch (FormatException ex)
            {
                oTransaction.Rollback();

            }
            catch (Exception ex)
            {
                oTransaction.Rollback();
            }
            finally
            {
                // The connection is closed after commit or rollback, so the transaction never
                // outlives this call.
                oTransaction = null;
                dbClose();
            }
            return Err;
           
        }

        public int insertImage(String ProcedureName, byte[] _Image)
        {
            FbCommand cmd = new FbCommand();
            SqlCommand cmd1 = new SqlCommand();
            int? row;
            try
            {
                dbOpen();
                cmd = new FbCommand(ProcedureName, objCon);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@LOGO", _Image);
                row = cmd.ExecuteNonQuery();
                cmd.Dispose();
                cmd = null;
            }
            catch (FormatException ex)
            {
                throw ex;
            }
            finally
            {
                dbClose();
            }
            return row.Value;
        }

        public void INSERT_DEFAULTLOGO()
        {
        }

        /// <summary>
        /// Runs strQry on its own Firebird connection, independent of getDBType. excMode 0 returns
        /// the scalar as a string, and any other value runs a non-query and returns null. A failed
        /// scalar read is swallowed and yields null; a failed non-query goes to the caller.
        /// </summary>
        public static string isdbFBorSQL(string strQry, int excMode)
        {
            string test = null;
            FbConnection objCon1 = null;
            FbCommand cmd = new FbCommand();
            string con = null;
            try
            {
                // An instance is needed only because Get_ConString is a private instance method.
                cwDB objDB = new cwDB();

                con = objDB.Get_ConString() + "DataSource=localhost;Port=3050;Dialect=3;Charset=NONE;Role=;" +
                 "Connection lifetime=3600;Pooling=true;" +
                 "MinPoolSize=3;MaxPoolSize=100;" +
                 "Packet Size=8192;ServerType=0";

                // Uses a local connection rather than the instance fields, so this static method
                // does not disturb any cwDB object's open connection.
                objCon1 = new FbConnection(con);
                objCon1.Open();
                cmd = new FbCommand(strQry, objCon1);

                // Convert.ToString turns a null or DBNull scalar into an empty string, so an empty
                // result means no value and null means the read failed.
                if (excMode == 0)
                    test = Convert.ToString(cmd.ExecuteScalar());
                else
                {
                    cmd.ExecuteNonQuery();
                }

            }
            catch (Exception ex)
            {
                // The bare throw keeps the original stack trace for non-query failures.
                if (excMode != 0)
                    throw;
            }
            finally
            {
                if (objCon1.State == ConnectionState.Open)
                    objCon1.Close();
                objCon1 = null;

            }
            return test;
        }

        // Indicate whether database is FireBird(0) or SQLServer(2)
        public static object isdbFBorSQL(int i) {
             // Returns a boxed int 0 for every argument, the Firebird code in the comment above.
             return 0;
        }

        /// <summary>
        /// Uses a separate cwDB instance for a probe query. dbOpen already exits on connection
        /// failure, and this catch also ends the process when the query itself fails, for example
        /// when the table is missing.
        /// </summary>
        public void testQuery(){
            cwDB objdb = new cwDB();
            try
            {

                objdb.ExecuteQuery("SELECT COUNT(*) FROM SETTINGS_TABLE");
            }
            catch (Exception ex)
            {
                Environment.Exit(0);
            }
        }

        /// <summary>
        /// Returns the count as a string: "0" when no Firebird procedure has that exact name, and
        /// "1" when one does. ExecuteScalarQuery swallows errors and returns null, which
        /// Convert.ToString turns into "", and the same happens on SQL Server, which has no RDB$
        /// tables.
        /// </summary>
        public string GETSP_EXISTS(string strProcedureName)
        {
            string value = "";
            string strQry = "";
            cwDB objdb = null;
            try
            {
                objdb = new cwDB();

                // Doubling single quotes keeps the name inside the literal, so A'B is sent as
                // 'A''B'; a null name becomes an empty string.
                strQry = "SELECT COUNT(RDB$PROCEDURES.RDB$PROCEDURE_NAME) FROM RDB$PROCEDURES where RDB$PROCEDURES.RDB$PROCEDURE_NAME =  '" + (strProcedureName ?? "").Replace("'", "''") + "'";
                value = Convert.ToString(objdb.ExecuteScalarQuery(strQry));
            }
            catch (Exception)
            {
            }
            finally
            {
                objdb = null;
            }
            return value;
        }


        /// <summary>
        /// Fills a table from a plain Firebird SQL query, whatever getDBType returns; any exception
        /// leaves the table empty or partly filled.
        /// </summary>
        public System.Data.DataTable SearchQueryDataTable(string sQuery)
        {
            System.Data.DataTable objDataTable = new System.Data.DataTable();
            FbCommand cmd = new FbCommand();
            SqlCommand cmd1 = new SqlCommand();
            FbDataAdapter da = null;

            try
            {
                dbOpen();

                cmd.CommandType = System.Data.CommandType.Text;
                cmd.Connection = objCon;
                cmd.CommandText = sQuery;
                
                da = new FbDataAdapter(cmd);
                da.Fill(objDataTable);
                
                cmd.Dispose();
                cmd = null;

            }
            catch (FormatException ex)
            {
            }
            catch(Exception ex)
            {

            }
            finally
            {
                dbClose();
                
            }
            return objDataTable;
        }
    }
    
    
}
