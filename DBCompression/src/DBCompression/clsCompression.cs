using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;

namespace DBCompression
{
    /// <summary>
    /// Compresses the server's database: Firebird by a gbak backup to CWNPFB.bak and a restore
    /// over CWNPFB.CWD, SQL Server by the BACKUP_DATABASE procedure in its compress mode (2).
    /// </summary>
    class clsCompression
    {
        private const string m_cSTRFIREBIRDREGPATH = "SYSTEM\\CurrentControlSet\\Services\\FirebirdServerDefaultInstance";

        /// <returns>Success(=1), Failed(=-1, -2, -3)</returns>
        public int CompressDatabase()
        {
            if (config.dbType != 0)
            {
                return CompressSQLDatabase();
            }
            string strDBPath = Path.Combine(Application.StartupPath, "CWNPFB.CWD");
            string strBackupPath = Path.Combine(Application.StartupPath, "CWNPFB.bak");
            if (!File.Exists(strDBPath))
            {
                clsLogToFile.WriteFile("DBCompression: The database file does not exists: " + strDBPath, clsLogToFile.LOGTYPE.bcLogError, true);
                return -3;
            }
            clsLogToFile.WriteFile("DBCompression: Taking backup.....", clsLogToFile.LOGTYPE.bcLogInfo, true);
            if (!executeCommand(" -USER SYSDBA -PAS DB_PASSWORD_PLACEHOLDER -G -b \"" + strDBPath + "\" \"" + strBackupPath + "\""))
            {
                clsLogToFile.WriteFile("DBCompression: Unable to take backup of database.....", clsLogToFile.LOGTYPE.bcLogError, true);
                return -2;
            }
            clsLogToFile.WriteFile("DBCompression: Restoring backup.....", clsLogToFile.LOGTYPE.bcLogInfo, true);
            if (!executeCommand(" -USER SYSDBA -PAS DB_PASSWORD_PLACEHOLDER -REP \"" + strBackupPath + "\" \"" + strDBPath + "\""))
            {
                // The .bak stays next to the database as the only intact copy.
                clsLogToFile.WriteFile("DBCompression: Unable to restore database.....", clsLogToFile.LOGTYPE.bcLogError, true);
                return -1;
            }
            File.Delete(strBackupPath);
            clsLogToFile.WriteFile("DBCompression: Database compressed.", clsLogToFile.LOGTYPE.bcLogInfo, true);
            return 1;
        }

        /// <summary>
        /// Runs gbak from the bin folder of the Firebird installation whose server the registry
        /// names (DefaultInstance, e.g. C:\Firebird\bin\fbserver.exe) and waits for it; a zero
        /// exit code is success.
        /// </summary>
        private bool executeCommand(string strArguments)
        {
            string strFBPath = "";
            using (RegistryKey objKey = Registry.LocalMachine.OpenSubKey(m_cSTRFIREBIRDREGPATH))
            {
                if (objKey != null)
                {
                    strFBPath = Convert.ToString(objKey.GetValue("DefaultInstance"));
                }
            }
            try
            {
                strFBPath = strFBPath.Substring(0, strFBPath.LastIndexOf("\\"));
                strFBPath = strFBPath.Substring(0, strFBPath.LastIndexOf("\\")) + "\\bin\\gbak.exe";
                ProcessStartInfo objInfo = new ProcessStartInfo(strFBPath, strArguments);
                objInfo.WindowStyle = ProcessWindowStyle.Hidden;
                using (Process objProcess = Process.Start(objInfo))
                {
                    objProcess.WaitForExit();
                    if (objProcess.ExitCode != 0)
                    {
                        clsLogToFile.WriteFile("DBCompression: Process exitcode > " + objProcess.ExitCode + ", FBPath: " + strFBPath, clsLogToFile.LOGTYPE.bcLogError, true);
                    }
                    return objProcess.ExitCode == 0;
                }
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile("DBCompression: " + ex.Message + ", FBPath: " + strFBPath, clsLogToFile.LOGTYPE.bcLogError, true);
                return false;
            }
        }

        private int CompressSQLDatabase()
        {
            // The decrypted value is "type|server|user|password"; SQLAuthentication 0 is a
            // Windows login.
            string[] arrConnection = config.connectionString.Split('|');
            SqlConnectionStringBuilder objBuilder = new SqlConnectionStringBuilder();
            objBuilder.DataSource = arrConnection[1];
            objBuilder.InitialCatalog = config.dbName;
            objBuilder.IntegratedSecurity = config.sqlAuth == 0;
            if (config.sqlAuth != 0)
            {
                objBuilder.UserID = arrConnection[2];
                objBuilder.Password = arrConnection[3];
            }
            obviTor objParams = new obviTor();
            objParams.InsertParam("@SELTYPE", "2");
            objParams.InsertParam("@LOCATION", "");
            objParams.InsertParam("@DBNAME", config.dbName);
            try
            {
                using (SqlConnection objCon = new SqlConnection(objBuilder.ConnectionString))
                using (SqlCommand objCmd = new SqlCommand("BACKUP_DATABASE", objCon))
                {
                    objCmd.CommandType = CommandType.StoredProcedure;
                    foreach (DataRow objRow in objParams.Rows)
                    {
                        objCmd.Parameters.AddWithValue(objRow["Param"].ToString(), objRow["Value"]);
                    }
                    objCon.Open();
                    objCmd.ExecuteNonQuery();
                }
                clsLogToFile.WriteFile("DBCompression: Database compressed.", clsLogToFile.LOGTYPE.bcLogInfo, true);
                return 1;
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile("DBCompression: " + ex.Message, clsLogToFile.LOGTYPE.bcLogError, true);
                return -1;
            }
        }
    }
}
