/*
 * Checks whether a table or stored procedure exists in the Firebird database and scans the upgrade
 * log for lines reporting a failed metadata update. Each existence check opens a new connection
 * from cwDB's connection string, runs a parameterized COUNT(*) against a system table, and closes
 * the connection in its finally block. The connection and command live in instance fields that
 * each check overwrites, so one instance should not run two checks at the same time.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using System.IO;
using FirebirdSql.Data.FirebirdClient;
using System.Runtime.InteropServices;

namespace CalnoRa
{
    public class clsForceUpgrade
    {

        FbTransaction objFbTransaction;
        /// <summary>
        /// Assumes the executable runs from a "\miraLix" folder; removing that segment points at
        /// the sibling "Logs" folder, e.g. "C:\App\miraLix" becomes "C:\App\Logs\BRATENO.log". If
        /// the segment is absent the path is used unchanged.
        /// </summary>
        string m_strFilePath = Application.StartupPath.Replace("\\miraLix", "").ToString() + "\\Logs\\BRATENO.log";
       /// <summary>
       /// Holds upgrade method names indexed in three dimensions; the shown code only writes
       /// element [0,0,0].
       /// </summary>
       string[, ,] arryMethods = new string[50, 50, 50];
        #region Constructor
       FbConnection fbCon;
       FbCommand Cmd;
        public void clsForceUpgrade_(string versionNumber)
        {
           # region
            if (versionNumber == "5.1.0.0")
            {
                arryMethods[0, 0, 0] = "CREATE_APP_LOG_TABLE_CURR()";
            }
            #endregion

        }
        #endregion
        #region CallUpgradeMethodsThroughLogFile
        public void readBRATENOLogfile()
        {
            try
            {
                // Only the Logs folder is checked here; if the folder exists but the log file does
                // not, File.ReadAllLines throws and the catch passes the exception on to the
                // caller.
                if (!Directory.Exists(Application.StartupPath.Replace("\\miraLix", "").ToString() + "\\Logs"))
                {
                    MessageBox.Show("Unable to access brateno.log file.");
                    return;
                }
                string[] strLines = File.ReadAllLines(m_strFilePath);
                for (int ptrCnvLine = 0; ptrCnvLine < strLines.Length; ptrCnvLine++)
                {
                    // A line is picked only when it contains both fragments.
                    if (strLines[ptrCnvLine].Contains("ERR::Error on LineNumber: ") && strLines[ptrCnvLine].Contains(" unsuccessful metadata update"))
                    {
                                string strMethodNames = strLines[ptrCnvLine];
                                // Splitting on double quotes puts quoted text at odd indexes, e.g.
                                // a"b"c gives a, b, c.
                                string[] strSplitOnRWord = strMethodNames.Split('"');
                                Type objType = typeof(CalnoRa.Upgrade.clsUpgrade_5_1_0_0);

                                objType.GetMethods(BindingFlags.Public);
                            
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        #endregion
        public bool Check_TableExists(string strTableName)
        {
            bool boolRes = false;
            cwDB objCWDB = new cwDB();
            fbCon = new FbConnection(objCWDB.Get_ConnectionString());
            // Open sits outside the try, so connection failures reach the caller instead of being
            // logged.
            fbCon.Open();
            try
            {
                string strQuery = "SELECT COUNT(*) FROM rdb$relations WHERE rdb$relation_name = @name";
                Cmd = new FbCommand(strQuery, fbCon);
                // A null name is sent as DBNull; equality with NULL never matches, so the count is
                // 0 and the result is false.
                Cmd.Parameters.AddWithValue("@name", (object)strTableName ?? DBNull.Value);
                object objRes = Cmd.ExecuteScalar();
                int nRows = 0;
                if (objRes != null)
                {
                    // Convert.ToInt32 accepts whichever integer type the provider returns for
                    // COUNT(*).
                    nRows = Convert.ToInt32(objRes);
                    if (nRows > 0)
                    {
                        boolRes = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // The log entry starts with the exception's HRESULT, followed by the message and
                // stack trace.
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
                boolRes = false;
            }
            finally
            {
                // Closing in finally releases the connection even after a query error.
                fbCon.Close();
                Cmd = null;
                fbCon = null;
            }
            return boolRes;
        }
        public bool Check_SPExists(string strStoredProcedure)
        {
            bool boolRes = false;
            cwDB objCWDB = new cwDB();
            fbCon = new FbConnection(objCWDB.Get_ConnectionString());
            fbCon.Open();
            // This is the same check as Check_TableExists, run against the procedures system
            // table.
            string strQuery = "SELECT COUNT(*) FROM rdb$procedures WHERE rdb$procedure_name = @name";
            try
            {
                Cmd = new FbCommand(strQuery, fbCon);
                Cmd.Parameters.AddWithValue("@name", (object)strStoredProcedure ?? DBNull.Value);
                object objRes = Cmd.ExecuteScalar();
                int nRows = 0;
                if (objRes != null)
                {
                    nRows = Convert.ToInt32(objRes);
                    if (nRows > 0)
                    {
                        boolRes = true;
                    }
                }
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
                boolRes = false;
            }
            finally
            {
                fbCon.Close();
                fbCon = null;
            }
            return boolRes;
        }
    }

}
