/*
 * Checks a SQL Server database for an existing column or stored procedure, and runs lookup queries
 * through cwDB. Failures are logged with clsLogToFile instead of being thrown. Each method creates
 * its own cwDB, so calls share no state.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace CalnoRa.UpgradeSQL
{
    class clsVerifyDBChanges
    {
        /// <summary>
        /// Doubles single quotes so that a name can sit inside an N'...' or '...' literal. A null
        /// value is returned as null.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            if (value == null)
                return null;
            return value.Replace("'", "''");
        }

        /// <summary>
        /// Returns the sys.columns count as text: "1" when the table has the named column and "0"
        /// when it does not. Any error is logged and also yields "0".
        /// </summary>
        public string GET_COLUMN_EXISTS(string strTableName, string strColumnName)
        {
            cwDB cwSqlObj = new cwDB();
            string sReturn = "0";

            try
            {
              string sqlStatement = "SELECT COUNT(*) FROM sys.columns WHERE Name = N'" + EscapeSqlLiteral(strColumnName) + "'AND OBJECT_ID = OBJECT_ID(N'" + EscapeSqlLiteral(strTableName) + "')";
              sReturn = Convert.ToString(cwSqlObj.ExecuteScalarQuery(sqlStatement));
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
                sReturn = "0";
            }
            finally
            {
                cwSqlObj = null;
            }
            return sReturn;
        }

        /// <summary>
        /// Returns the sysobjects count for the name as text, counting objects of any type with
        /// that name. Unlike the column check, an error here returns an empty string rather than
        /// "0".
        /// </summary>
        public string GETSP_EXISTS(string strProcedureName)
        {
            string sReturn = "";
            string sQuery = "";
            cwDB cwSql;
            try
            {

                cwSql = new cwDB();
                sQuery = "SELECT COUNT(*) AS SP_COUNT FROM sysobjects WHERE name='" + EscapeSqlLiteral(strProcedureName) + "'";
                sReturn = Convert.ToString(cwSql.ExecuteScalarQuery(sQuery));
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
            }
            finally
            {
                cwSql = null;
            }
            return sReturn;
        }

        /// <summary>
        /// Passes the query and a new obviTor to cwDB.SearchStoredProcedureDataTable. On error, it
        /// logs the exception and returns the empty DataTable created beforehand.
        /// </summary>
        public DataTable selectCommand(string strQuery)
        {
            cwDB cwSqlObj = new cwDB();
            DataTable dtDataTable = new DataTable();
            obviTor cwDataTblObj = new obviTor();
            try
            {
                dtDataTable = cwSqlObj.SearchStoredProcedureDataTable(strQuery, cwDataTblObj);
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
            }
            return dtDataTable;
        }
    }
}
