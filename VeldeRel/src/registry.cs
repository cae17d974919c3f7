/*
 * Reads and writes console settings under HKEY_LOCAL_MACHINE, using the Wow6432Node branch when
 * clsRegistryPath.isOS64Bit reports a 64-bit system. The path properties choose the key. The
 * getters read one value each, and the server and port getters write a default back through
 * setRegistryEntry when the value is absent. fbPort builds its key from Config.g_RegistryPath,
 * which strRegistryPath sets as a side effect, so it relies on that property having been read
 * first. The getters turn failures into an empty string, while setRegistryEntry logs and rethrows.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Runtime.InteropServices;
using EvnoLor;

namespace VeldeRel {
    class registry
    {
        private static string strRegPath = @"SOFTWARE\BelreRix\cwConsole";
        private static string str64bitRegPath = @"SOFTWARE\Wow6432Node\BelreRix\cwConsole";
        private static string strRegPluginPath = @"SOFTWARE\BelreRix\Plugin";
        private static string str64bitRegPluginPath = @"SOFTWARE\Wow6432Node\BelreRix\Plugin";
        static private string strServerName = "";
        static private string strServerPort = "8990";

        /// <summary>
        /// Returns the 64-bit or 32-bit console key, or an empty string if the bitness check
        /// throws. Every read also stores the result in Config.g_RegistryPath, which fbPort depends
        /// on.
        /// </summary>
        public static string strRegistryPath {
            get
            {
                string strKey = "";
                try
                {
                    if (clsRegistryPath.isOS64Bit)
                    {
                        strKey = str64bitRegPath;
                    }
                    else
                    {
                        strKey = strRegPath;
                    }
                }
                catch (Exception)
                {
                    strKey = "";
                }
                Config.g_RegistryPath = strKey;
                return strKey;
            }
        }

        /// <summary>
        /// Makes the same 64-bit or 32-bit choice for the plugin key, but leaves Config untouched.
        /// </summary>
        public static string strPluginRegistryPath {
            get
            {
                string strKey = "";
                try
                {
                    if (clsRegistryPath.isOS64Bit)
                    {
                        strKey = str64bitRegPluginPath;
                    }
                    else
                    {
                        strKey = strRegPluginPath;
                    }
                }
                catch (Exception)
                {
                    strKey = "";
                }

                return strKey;
            }
        }

        #region set Registry Entries

        /// <summary>
        /// Opens the console key for writing and creates it when it is missing, then stores the
        /// value as a string. It returns true on success. On failure it logs the HRESULT, message
        /// and stack trace and rethrows, so callers never receive false.
        /// </summary>
        public static bool setRegistryEntry(string strKey, string strValue) {
            bool finished = false;
            RegistryKey rk = null;
            try {
                
                rk = Registry.LocalMachine.OpenSubKey(strRegistryPath, true);
                if (rk == null) {
                    rk = Registry.LocalMachine.CreateSubKey(strRegistryPath);
                    rk.SetValue(strKey, strValue);
                }
                else {
                    rk.SetValue(strKey, strValue);
                }
                finished = true;
            }
            catch (Exception oEx) {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(oEx) + ": " + oEx.Message + Environment.NewLine + oEx.StackTrace, 1, true);
                throw oEx;
               
            }
            finally {
                rk = null;
            }
            return finished;
        }
        #endregion
        #region set Retrieve Registry Entries
        /// <summary>
        /// Reads "Server". When the value is absent it returns the empty default and also writes
        /// that default to the key. If the key itself is missing, GetValue on the null key throws
        /// and the result is an empty string. A failing write-back also ends up here.
        /// </summary>
        public static string serverName {
           get{
            string svrpath = null;
            RegistryKey mykey;
            try {
                    mykey = Registry.LocalMachine.OpenSubKey(strRegistryPath);
                    svrpath = (string)mykey.GetValue("Server");
                    if (svrpath == null) {
                        svrpath = strServerName;
                        setRegistryEntry("Server", strServerName);
                    }
            }
            catch (Exception){
                svrpath = "";
            }
            finally {
            mykey = null;
            }
            return svrpath;
            }
        }
        
        /// <summary>
        /// Works like serverName for "Port", but the default it returns and writes back is "8990".
        /// </summary>
        public static string serverPort
        {
            get
            {
                string svrpath = null;
                RegistryKey mykey;
                try
                {
                    mykey = Registry.LocalMachine.OpenSubKey(strRegistryPath);
                    svrpath = (string)mykey.GetValue("Port");
                    if (svrpath == null)
                    {
                        svrpath = strServerPort;
                        setRegistryEntry("Port", strServerPort);
                    }
                }
                catch (Exception)
                {
                    svrpath = "";
                }
                finally
                {
                    mykey = null;
                }
                return svrpath;
            }
        }

        public static string fbPort {
            get {
                string path = null;
                try {
                    // Removing "\cwConsole" points at the parent vendor key. For example,
                    // SOFTWARE\Wow6432Node\BelreRix\cwConsole becomes
                    // SOFTWARE\Wow6432Node\BelreRix.
                    RegistryKey mykey = Registry.LocalMachine.OpenSubKey(Config.g_RegistryPath.Replace(@"\cwConsole", ""));
                    path = (string)mykey.GetValue("FBPort");
                    if (path == null) {
                        // When FBPort is missing, it reopens the parent key writable, creating it
                        // if needed, and stores "3050" there.
                        path = "3050";
                        using (RegistryKey wkey = Registry.LocalMachine.CreateSubKey(Config.g_RegistryPath.Replace(@"\cwConsole", "")))
                            wkey.SetValue("FBPort", path);
                    }
                }
                catch (Exception){
                    path = "";
                }
                return path;
            }
        }
        
        /// <summary>
        /// Returns ClientInstallPath, or an empty string when the value or the key is missing.
        /// Unlike the server getters, it never writes a default.
        /// </summary>
        public static string clientInstallPath {
            get {
                string strPath;
                RegistryKey mykey;
                try {
                    mykey = Registry.LocalMachine.OpenSubKey(strRegistryPath);
                    strPath = (string)mykey.GetValue("ClientInstallPath");
                    if (strPath == null) {
                        strPath = "";
                    }
                }
                catch (Exception){
                   strPath = "";
                }
                finally {
                    mykey = null;
                }
                return strPath;
            }
        }

        /// <summary>
        /// Returns the trimmed CFActive value from the Plugin\BrowseControl subkey. It returns "0"
        /// when the plugin key, the subkey or the value is missing, or when the value is blank.
        /// Exceptions are logged but not rethrown, so a failure also yields "0".
        /// </summary>
        public static string GetCFActive()
        {
            string ret = "0";
            RegistryKey mykey = null;
            RegistryKey mykeyBrowseControl = null;
            try
            {
                mykey = Registry.LocalMachine.OpenSubKey(strPluginRegistryPath);
                if (mykey != null)
                {
                    mykeyBrowseControl = Registry.LocalMachine.OpenSubKey(strPluginRegistryPath + @"\BrowseControl");
                    // Each GetValue call reads the registry again, so the value is fetched up to
                    // three times. A value of whitespace only counts as unset.
                    if (mykeyBrowseControl != null && mykeyBrowseControl.GetValue("CFActive") != null && mykeyBrowseControl.GetValue("CFActive").ToString().Trim() != "")
                        ret = mykeyBrowseControl.GetValue("CFActive").ToString().Trim();
                    mykeyBrowseControl = null;
                }
            }
            catch (Exception oEx)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(oEx) + ": " + oEx.Message + Environment.NewLine + oEx.StackTrace, 1, true);
            }
            finally
            {
                mykey = null;
                mykeyBrowseControl = null;
            }
            return ret;
        }

        #endregion
    }
}
