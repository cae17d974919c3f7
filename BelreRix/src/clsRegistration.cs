using System;
using System.Data;
using System.Runtime.InteropServices;
using FirebirdSql.Data.FirebirdClient;
using Microsoft.Win32;

namespace BelreRix
{
    /// <summary>
    /// The licence state of the console's modules (0 AccessPatrol, 1 BrowseControl, 2
    /// BrowseReporter, 3 PowerManager) and of the content-filter subscription, read from the
    /// registration tables (REGISTRATION_GET, CATEGORY_LIC_TABLE; day counts stored encrypted)
    /// and from the modules' keys under the product's Plugin key. It only reads and reports what
    /// the server and the installer recorded: an install without a licence stays unlicensed.
    /// </summary>
    public class clsRegistration : registration
    {
        private static readonly string[] m_arrSolutionKeys = { "AccessPatrol", "BrowseControl", "BrowseReporter", "enPowerManager" };

        private static void LogError(Exception ex)
        {
            clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
        }

        private static string PluginPath
        {
            get { return General.Is64Bit() ? frmMain.str64bitRegPath : frmMain.strRegPath; }
        }

        private static RegistryKey OpenSolutionKey(int intSolution, bool blnWritable)
        {
            if (intSolution < 0 || intSolution >= m_arrSolutionKeys.Length)
            {
                return null;
            }
            return Registry.LocalMachine.OpenSubKey(PluginPath + "\\" + m_arrSolutionKeys[intSolution], blnWritable);
        }

        /// <summary>The row REGISTRATION_GET keeps for a module.</summary>
        private DataTable GetRegistrationRow(int intSolution)
        {
            obviTor objParam = new obviTor();
            objParam.InsertParam("@SOLUTION", Convert.ToString(intSolution));
            return new EvnoLor.ExecuteQueries().SearchStoredProcedureDataTable("REGISTRATION_GET", objParam);
        }

        private static DataTable GetContentFilterRow()
        {
            DataTable dt = new DataTable();
            using (FbConnection con = new FbConnection(EvnoLor.setConnection.connectionString))
            using (FbDataAdapter da = new FbDataAdapter("SELECT DAYS_MORE, STOP_DATE FROM CATEGORY_LIC_TABLE", con))
            {
                da.Fill(dt);
            }
            return dt;
        }

        /// <summary>
        /// The days left of a module's licence (the last row's decrypted DAYS_MORE); 0 without a
        /// licence row.
        /// </summary>
        public int getDaysLeft(int intSolution)
        {
            int intDays = 0;
            try
            {
                foreach (DataRow row in GetRegistrationRow(intSolution).Rows)
                {
                    intDays = Convert.ToInt32(Config.g_objCrypto.DecryptString(row["DAYS_MORE"].ToString()));
                }
            }
            catch (Exception ex)
            {
                LogError(ex);
            }
            return intDays;
        }

        public string getStopDate(int intSolution)
        {
            string strStop = "";
            try
            {
                foreach (DataRow row in GetRegistrationRow(intSolution).Rows)
                {
                    strStop = row["STOP_DATE"].ToString();
                }
            }
            catch (Exception ex)
            {
                LogError(ex);
            }
            return strStop == "" ? DateTime.Today.ToString() : strStop;
        }

        /// <summary>A registered (not evaluation) licence of the module.</summary>
        public bool CheckPermanentRegistration(int intSolution)
        {
            return RegistrationCheck(intSolution) == 1 && getDaysLeft(intSolution) == Solutions.SOLUTION_REGISTERED;
        }

        public int getContentFilterDaysLeft()
        {
            int intDays = 0;
            try
            {
                foreach (DataRow row in GetContentFilterRow().Rows)
                {
                    intDays = Convert.ToInt32(Config.g_objCrypto.DecryptString(row["DAYS_MORE"].ToString()));
                }
            }
            catch (Exception ex)
            {
                LogError(ex);
            }
            return intDays;
        }

        public string getContentFilterStopDate()
        {
            string strStop = "";
            try
            {
                foreach (DataRow row in GetContentFilterRow().Rows)
                {
                    strStop = row["STOP_DATE"].ToString();
                }
            }
            catch (Exception ex)
            {
                LogError(ex);
            }
            return strStop == "" ? DateTime.Today.ToString() : strStop;
        }

        /// <summary>A content-filter subscription that exists and still has days.</summary>
        public bool ContentSubscriptionExist()
        {
            return CheckCategorySubscriptionExist() && getContentFilterDaysLeft() > 0;
        }

        /// <summary>The module's key exists under the Plugin key (it was installed).</summary>
        public bool CheckSolutionRegKeyExists(int intSolution)
        {
            using (RegistryKey key = OpenSolutionKey(intSolution, false))
            {
                return key != null;
            }
        }

        /// <summary>The module's key records that it is installed.</summary>
        public bool CheckSolutionInRegistry(int intSolution)
        {
            using (RegistryKey key = OpenSolutionKey(intSolution, false))
            {
                return key != null && key.GetValue("Installed") != null;
            }
        }

        public string GetSolutionVersionFromRegistry(int intSolution)
        {
            using (RegistryKey key = OpenSolutionKey(intSolution, false))
            {
                return key != null && key.GetValue("Product_Version") != null ? key.GetValue("Product_Version").ToString() : "";
            }
        }

        /// <summary>The console runs on another computer than the server (InstallType 1).</summary>
        public bool CheckIsRemoteServer()
        {
            return registry.intInstallType() == 1;
        }

        /// <summary>Whether content filtering is switched on ("1") in the console's key.</summary>
        public string GetCFActive()
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(Config.g_strRegistryPath))
            {
                return key != null && key.GetValue("CFActive") != null ? key.GetValue("CFActive").ToString() : "0";
            }
        }

        /// <summary>Records the content-filter state the console last saw.</summary>
        public void UpdateInternetStatus()
        {
            registry.setRegistryEntry("CFActive", Config.g_blnContentFilter ? "1" : "0");
        }

        /// <summary>
        /// Notes, for each module, whether it has a registration row (Config.intXX_Exist), which
        /// the product panels and the status bar read.
        /// </summary>
        public void AddSolutionTable()
        {
            try
            {
                Config.intAP_Exist = RegistrationCheck(0) == 1 ? 1 : 0;
                Config.intBC_Exist = RegistrationCheck(1) == 1 ? 1 : 0;
                Config.intBR_Exist = RegistrationCheck(2) == 1 ? 1 : 0;
                Config.intPM_Exist = RegistrationCheck(3) == 1 ? 1 : 0;
            }
            catch (Exception ex)
            {
                LogError(ex);
            }
        }

        /// <summary>The modules that are licensed and installed are the ones the console shows.</summary>
        public void ProcessRegistration()
        {
            try
            {
                Config.intAP = RegistrationCheck(0) == 1 && CheckSolutionRegKeyExists(0) ? 1 : 0;
                Config.intBC = RegistrationCheck(1) == 1 && CheckSolutionRegKeyExists(1) ? 1 : 0;
                Config.intBR = RegistrationCheck(2) == 1 && CheckSolutionRegKeyExists(2) ? 1 : 0;
                Config.intPM = RegistrationCheck(3) == 1 && CheckSolutionRegKeyExists(3) ? 1 : 0;
            }
            catch (Exception ex)
            {
                LogError(ex);
            }
        }

        /// <summary>
        /// "REG" from the server: it changed the registration rows; the console reads them again.
        /// </summary>
        public void ProcessRegistrationValues(string strData)
        {
            ProcessRegistration();
        }

        /// <summary>
        /// Records each installed module's upgrade state under its key (SolutionUpgrade): one at
        /// the console's version runs as it is (NotUpgraded); an older one needs its update
        /// bought (BuyUpdate), which CheckSolutionInRegistryForCount then leaves out of the count.
        /// </summary>
        public void SetSolutionUpgrade()
        {
            string strConsole = registry.getConsoleVersionFromReg;
            for (int i = 0; i < m_arrSolutionKeys.Length; i++)
            {
                try
                {
                    using (RegistryKey key = OpenSolutionKey(i, true))
                    {
                        if (key != null && key.GetValue("Product_Version") != null)
                        {
                            int intState = General.CompareVersions(strConsole, key.GetValue("Product_Version").ToString(), 3) > 0 ? (int)Config.SolutionUpgrade.BuyUpdate : (int)Config.SolutionUpgrade.NotUpgraded;
                            key.SetValue("SolutionUpgrade", intState.ToString());
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogError(ex);
                }
            }
        }

        /// <summary>
        /// The BrowseControl application mode kept in the console's key ("BCMode": 0 computers,
        /// 1 users); false when none is kept.
        /// </summary>
        public bool getBCModeFromRegistry(ref int intMode)
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(Config.g_strRegistryPath))
            {
                if (key != null && key.GetValue("BCMode") != null && int.TryParse(key.GetValue("BCMode").ToString(), out intMode))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>Stores the application mode of BrowseControl in the settings (APP_MOD).</summary>
        public void UpdateBCAppMode(short intMode)
        {
            try
            {
                using (FbConnection con = new FbConnection(EvnoLor.setConnection.connectionString))
                using (FbCommand cmd = new FbCommand("UPDATE SETTINGS_TABLE SET APP_MOD = @MODE", con))
                {
                    cmd.Parameters.AddWithValue("@MODE", intMode);
                    con.Open();
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                LogError(ex);
            }
        }

        /// <summary>0 when BrowseControl was never set up on this console ("BCInitialize").</summary>
        public int getBCIntializeFromRegistry()
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(Config.g_strRegistryPath))
            {
                int intValue = 0;
                if (key != null && key.GetValue("BCInitialize") != null)
                {
                    int.TryParse(key.GetValue("BCInitialize").ToString(), out intValue);
                }
                return intValue;
            }
        }

        /// <summary>
        /// Tells the administrator when modules are installed that this console has no licence
        /// for.
        /// </summary>
        public void CheckMultipleConsoleSolutions()
        {
            for (int i = 0; i < m_arrSolutionKeys.Length; i++)
            {
                if (CheckSolutionInRegistry(i) && RegistrationCheck(i) != 1)
                {
                    clsLogToFile.WriteFile(m_arrSolutionKeys[i] + " is installed without a licence.", clsLogToFile.LOGTYPE.bcLogInfo, true);
                }
            }
        }
    }
}
