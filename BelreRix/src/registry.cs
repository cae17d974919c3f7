/*
 * Reads and writes the program's settings under HKEY_LOCAL_MACHINE. Most members work on the path
 * held in Config.g_strRegistryPath, which setRegistryPath fills in, so it must run before those
 * reads and writes. Readers fall back to defaults when a value or key is missing. serverName,
 * serverPort and fbPort also write their default back through setRegistryEntry, and FBPort lives
 * in the parent product key rather than the cwConsole key. Error handling varies by member:
 * several getters swallow errors and return an empty string, while the int and bool readers mostly
 * log and rethrow.
 */
using System;
using Microsoft.Win32;
using System.Security;
using System.Management;
using System.Runtime.InteropServices;

namespace BelreRix
{
    class registry
    {
        /// <summary>
        /// The two candidate key paths that setRegistryPath chooses between: the plain one and the
        /// one under Wow6432Node.
        /// </summary>
        private static string strRegPath = @"SOFTWARE\BelreRix\cwConsole";
        private static string str64bitRegPath = @"SOFTWARE\Wow6432Node\BelreRix\cwConsole";
        /// <summary>
        /// Default server name, an empty string, returned and written back by serverName when no
        /// Server value exists.
        /// </summary>
        private static string strServerName = "";
        /// <summary>
        /// Default port returned and written back by serverPort when no Port value exists.
        /// </summary>
        private static string strServerPort = "8990";

        /// <summary>
        /// Checks only whether the miraLix key exists under Wow6432Node. It does not check the
        /// processor architecture.
        /// </summary>
        public bool Is64BitOS()
        {
            bool bIs64 = false;
            const string Temp = @"SOFTWARE\Wow6432Node\BelreRix\miraLix";
            using (RegistryKey Key64 = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(Temp))
            {
                if (Key64 != null)
                    bIs64 = true;
                else
                    bIs64 = false;
            }
            return bIs64;
        }
        //generates registry path based on OS
        public static void setRegistryPath() 
        {
            try
            {
                if (General.Is64Bit() == true)
                {
                    Config.g_strRegistryPath = str64bitRegPath;
                }
                else
                {
                    Config.g_strRegistryPath = strRegPath;
                }
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }

        //Sets a registry value, creating the key if it doesn't exist
        public static bool setRegistryEntry(string strKey, string strValue)
        {
            bool returnValue = false;
            // FBPort lives one level up, in the product key rather than the cwConsole key. Only
            // this call uses the parent key; the shared Config.g_strRegistryPath is left as it is.
            string strEntryPath = Config.g_strRegistryPath;
            if (strKey == "FBPort")
            {
                strEntryPath = strEntryPath.Replace(@"\cwConsole", "");
            }
            RegistryKey rk;
            try
            {
                rk = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(strEntryPath, true);
                if (rk == null)
                {
                    rk = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(strEntryPath);
                    rk.SetValue(strKey, strValue);
                }
                else
                    rk.SetValue(strKey, strValue);

                returnValue = true;
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                throw ex;
            }
            finally
            {
                rk = null;
            }
            return returnValue;
        }

        /// <summary>
        /// Reads the SolutionUpgrade value from the caller's path rather than the shared path. A
        /// missing key or value gives 0, and a conversion error is logged and also gives 0.
        /// </summary>
        public static int intSolutionUpgrade(string strSolutionRegPath)
        {
            int iInvNum = 0;
            RegistryKey RKey;
            RKey = null;
            try
            {
                RKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(strSolutionRegPath);

                if (RKey != null)
                {
                    if (RKey.GetValue("SolutionUpgrade") != null)
                    {
                        iInvNum = Convert.ToInt32(RKey.GetValue("SolutionUpgrade"));
                    }
                }
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                RKey = null;
            }
            return iInvNum;
        }
        /// <summary>
        /// Returns true only when the ServerUpgrade value's text is exactly "1". "0", any other
        /// text, a missing value or a missing key all give false. Errors are logged and rethrown.
        /// </summary>
        public static bool ServerUpgradeStatus()
        {
            bool bRet = false;
            RegistryKey RKey;
            RKey = null;
            try
            {
                RKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(Config.g_strRegistryPath);

                if (RKey != null)
                {
                    if (RKey.GetValue("ServerUpgrade") != null)
                    {
                        if (RKey.GetValue("ServerUpgrade").ToString() == "1")
                        {
                            bRet = true;
                        }
                        else if (RKey.GetValue("ServerUpgrade").ToString() == "0")
                        {
                            bRet = false;
                        }
                    }
                    else
                    {
                        bRet = false;
                    }
                }
                else
                {
                    bRet = false;
                }

            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                throw ex;
            }
            finally
            {
                RKey = null;
            }

            return bRet;
        }
        /// <summary>
        /// A missing key or RemoteInstallType value leaves the result at 0; a value that is not
        /// numeric is logged and rethrown.
        /// </summary>
        public static int intInstallType()//0 on local, 1 on remote
        {
            int iInsType = 0;
            RegistryKey RKey;
            RKey = null;
            try
            {
                RKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(Config.g_strRegistryPath);

                if (RKey != null)
                {
                    if (RKey.GetValue("RemoteInstallType") != null)
                    {
                        iInsType = Convert.ToInt32(RKey.GetValue("RemoteInstallType"));
                    }
                }
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                throw ex;
            }
            finally
            {
                RKey = null;
            }

            return iInsType;
        }
        /// <summary>
        /// Returns the Plugin value as an int, or 0 when the key or value is missing. Conversion
        /// errors are logged and rethrown.
        /// </summary>
        public static int intOpenedSolution()//0 from plugin, 1 from shortcut
        {
            int iOS = 0;
            RegistryKey RKey;
            RKey = null;
            try
            {
                RKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(Config.g_strRegistryPath);

                if (RKey != null)
                {
                    if (RKey.GetValue("Plugin") != null)
                    {
                        iOS = Convert.ToInt32(RKey.GetValue("Plugin"));
                    }
                }
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                throw ex;
            }
            finally
            {
                RKey = null;
            }

            return iOS;
        }

        //Fetches ServerName
        public static string serverName
        {
            get
            {
                string strServer = null;
                RegistryKey rk;
                try
                {
                    rk = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(Config.g_strRegistryPath);
                    // A missing key leaves rk null, so GetValue throws and the catch returns an
                    // empty string. A value that is not a string makes the cast throw and ends the
                    // same way.
                    strServer = (string)rk.GetValue("Server");
                    if (strServer == null)
                    {
                        strServer = strServerName;
                        // setRegistryEntry rethrows when writing fails, for example without write
                        // access. That exception is caught below, so the getter returns "" instead
                        // of the default.
                        setRegistryEntry("Server", strServerName);
                    }
                }
                catch (Exception)
                {
                    strServer = "";
                }
                finally
                {
                    rk = null;
                }
                return strServer;
            }
        }
        /// <summary>
        /// Reads Server like serverName but never writes a default back, and it logs any failure
        /// before returning an empty string.
        /// </summary>
        public static string GetServerName
        {
            get
            {
                string strServer = null;
                RegistryKey rk = null;
                try
                {
                    rk = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(Config.g_strRegistryPath);
                    strServer = (string)rk.GetValue("Server");
                    if (strServer == null) 
                    {
                        strServer = strServerName;
                    }
                }
                catch (Exception ex)
                {
                    strServer = "";
                    clsLogToFile.WriteFile(" Server Name: " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                }
                finally
                {
                    rk = null;
                }
                return strServer;
            }
        }
        /// <summary>
        /// Returns the Port value as a string. When it is missing, it returns "8990" and writes
        /// that default back; a missing key, a value that is not a string or a failed write gives
        /// "" and a log entry.
        /// </summary>
        public static string serverPort
        {
            get
            {
                string strPort = null;
                RegistryKey rk;
                try
                {
                    rk = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(Config.g_strRegistryPath);
                    strPort = (string)rk.GetValue("Port");
                    if (strPort == null)
                    {
                        strPort = strServerPort;
                        setRegistryEntry("Port", strServerPort);
                    }
                }
                catch (Exception ex)
                {
                    strPort = "";
                    clsLogToFile.WriteFile(" Server Port: " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                }
                finally
                {
                    rk = null;
                }
                return strPort;
            }
        }
        //Fetches Remote Registation
        public static string strRemoteRegister
        {
            get
            {
                string strPath = null;
                RegistryKey rk;
                try
                {
                    rk = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(Config.g_strRegistryPath);
                    strPath = (string)rk.GetValue("RemoteRegister");
                }
                catch (Exception)
                {
                    strPath = "";
                }
                finally
                {
                    rk = null;
                }
                return strPath;
            }
        }
        //Fetches FBPort
        public static string fbPort
        {
            get
            {
                string strPath = null;
                try
                {
                    // Resets the shared path first.
                    setRegistryPath();

                    // Removing "\cwConsole" turns either cwConsole path into its parent product
                    // key. A missing parent key leaves rk null and ends in the catch with "".
                    RegistryKey rk = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(Config.g_strRegistryPath.Replace(@"\cwConsole", ""));                    

                        strPath = (string)rk.GetValue("FBPort");

                    if (strPath == null)
                    {
                        // Stores the default 3050 when the value is missing. setRegistryEntry
                        // writes it to the parent key.
                        strPath = "3050";
                        setRegistryEntry("FBPort", strPath);
                    }
                }
                catch (Exception ex)
                {
                    strPath = "";
                    clsLogToFile.WriteFile(" FB Port: " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                }
                return strPath;
            }
        }
        //Fetches Client Install Path
        public static string clientInstallPath
        {
            get
            {
                string strPath;
                RegistryKey rk;
                try
                {
                    rk = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(Config.g_strRegistryPath);
                    strPath = (string)rk.GetValue("ClientInstallPath");
                    if (strPath == null)
                    {
                        strPath = "";
                    }
                }
                catch (Exception)
                {
                    strPath = "";
                }
                finally
                {
                    rk = null;
                }
                return strPath;
            }
        }

        //Fetches 64-bit Client Install Path
        public static string clientInstallPath64
        {
            get
            {
                string strPath;
                RegistryKey rk;
                try
                {
                    rk = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(Config.g_strRegistryPath);
                    strPath = (string)rk.GetValue("ClientInstallPath64");
                    if (strPath == null)
                    {
                        strPath = "";
                    }
                }
                catch (Exception)
                {
                    strPath = "";
                }
                finally
                {
                    rk = null;
                }
                return strPath;
            }
        }

        //Fetches Client Patch Install Path
        public static string clientPatchPath
        {
            get
            {
                string strPath;
                RegistryKey rk;
                try
                {
                    rk = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(Config.g_strRegistryPath);
                    strPath = (string)rk.GetValue("ClientInstallPatchPath");
                    if (strPath == null)
                    {
                        strPath = "";
                    }
                }
                catch (Exception)
                {
                    strPath = "";
                }
                finally
                {
                    rk = null;
                }
                return strPath;
            }
        }
        /// <summary>
        /// Works like setRegistryEntry, but the caller supplies the full path and there is no
        /// special case for FBPort.
        /// </summary>
        public static bool setRegistryKeyValue(string strRegistryPath, String strKey, String strValue)
        {
            bool returnValue = false;
            RegistryKey rk;
            try
            {
                rk = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(strRegistryPath, true);
                if (rk == null)
                {
                    rk = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(strRegistryPath);
                    rk.SetValue(strKey, strValue);
                }
                else
                    rk.SetValue(strKey, strValue);

                returnValue = true;
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                throw ex;
            }
            finally
            {
                rk = null;
            }
            return returnValue;
        }

        /// <summary>
        /// Deletes the subkey named strKeyName under strRegistryPath. It returns true also when
        /// strRegistryPath does not exist. DeleteSubKey throws when the subkey is missing or has
        /// subkeys of its own, and that exception is logged and turned into false.
        /// </summary>
        public static bool RemoveRegistryKeyValue(string strRegistryPath, string strKeyName)
        {
            bool isKeyRemoved = false;
            RegistryKey rk;
            try
            {
                rk = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(strRegistryPath, true);
                if (rk != null)
                {
                    rk.DeleteSubKey(strKeyName);
                }
                
                isKeyRemoved = true;
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                rk = null;
            }
            return isKeyRemoved;
        }

        //Fetches Console Version From Registry
        public static String getConsoleVersionFromReg
        {
            get
            {
                String strPath;
                RegistryKey rk;
                try
                {
                    rk = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(Config.g_strRegistryPath);
                    strPath = (String)rk.GetValue("Product_Version");
                    if (strPath == null)
                    {
                        strPath = "";
                    }
                }
                catch (Exception)
                {
                    strPath = "";
                }
                finally
                {
                    rk = null;
                }
                return strPath;
            }
        }
        /// <summary>
        /// Return 1 if welcome screen was not "closed", 0 otherwise 
        /// </summary>
        /// <returns>0,1 representing status of welcome screen</returns>
        public static int WelcomeScreenStatus()
        {
            // A missing key or Welcome value gives 0, and errors are logged and rethrown.
            int iStatus = 0;
            RegistryKey RKey;
            RKey = null;
            try
            {
                RKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(Config.g_strRegistryPath);

                if (RKey != null)
                {
                    if (RKey.GetValue("Welcome") != null)
                    {
                        iStatus = Convert.ToInt32(RKey.GetValue("Welcome"));
                    }
                }
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                throw ex;
            }
            finally
            {
                RKey = null;
            }

            return iStatus;
        }
        /// <summary>
        /// Returns 1 at most once per day of the month, recording the day it answered 1. It returns
        /// 0 when the stored day matches today and also when the key itself is missing. Only the
        /// day of the month is compared: a stored 14 returns 0 on any 14th, while on the 15th it
        /// returns 1 and stores 15.
        /// </summary>
        public static int LastUpdateCheckedOnDate()
        {
            int intCurrentDate = Convert.ToInt32(DateTime.Now.Day.ToString());

            int iUpdateCheck = 0;
            RegistryKey RKey;
            RKey = null;
            try
            {
                RKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(Config.g_strRegistryPath, true);

                if (RKey != null)
                {
                    if (RKey.GetValue("LastCheckedDate") != null)
                    {
                        if (Convert.ToInt32(RKey.GetValue("LastCheckedDate")) == intCurrentDate)
                        {
                            iUpdateCheck = 0;
                        }
                        else
                        {
                            iUpdateCheck = 1;
                        }

                        if (iUpdateCheck == 1)
                        {
                            // The int is stored as a DWORD value, and the comparison above reads
                            // it back through Convert.ToInt32.
                            RKey.SetValue("LastCheckedDate", intCurrentDate);
                        }
                    }
                    else if (RKey.GetValue("LastCheckedDate") == null)
                    {
                        RKey.CreateSubKey("LastCheckedDate");
                        RKey.SetValue("LastCheckedDate", intCurrentDate);
                        iUpdateCheck = 1;
                    }
                }
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile("Last Update Check:" + Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                throw ex;
            }
            finally
            {
                RKey = null;
            }

            return iUpdateCheck;
        }

        //use this method to check program execution after update
        public static bool setRestartRegistry()
        {
            bool bRestarted = false;
            RegistryKey RKey;
            RKey = null;
            try
            {
                RKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(Config.g_strRegistryPath);
                if (RKey != null)
                {
                    if (RKey.GetValue("Restarted") != null)
                    {
                        bRestarted = Convert.ToBoolean((RKey.GetValue("Restarted").ToString() == "0" ? "false" : "True"));
                        if (bRestarted == false)
                        {
                            // The key above was opened read-only, so the write goes through
                            // setRegistryKeyValue, which opens its own writable handle.
                            setRegistryKeyValue(Config.g_strRegistryPath, "Restarted", "1");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                RKey = null;
            }
            return bRestarted;

        }
        /// <summary>
        /// Sets Config.g_cINTDEFAULTDBPORT from FBPort in the product key. The key is chosen by
        /// EvnoLor.clsRegistryPath.Is64Bit() instead of the shared path, and with no try/catch any
        /// exception reaches the caller.
        /// </summary>
        public void fetchFBPort()
        {
            RegistryKey RKey;
            RKey = EvnoLor.clsRegistryPath.Is64Bit() ? Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\Wow6432Node\\BelreRix") : Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\BelreRix");

            if (RKey != null)
            {
                // A missing FBPort value casts to a null string, and Convert.ToInt32 turns that
                // into 0. A value stored as a DWORD makes the string cast throw.
                Config.g_cINTDEFAULTDBPORT = Convert.ToInt32((string)RKey.GetValue("FBPort"));
            }
        }
    }
}
