/*
 * Reads and writes program settings under HKEY_LOCAL_MACHINE, in a console key and a miraLix key,
 * each of which has a plain path and a Wow6432Node path. setRegistryPath stores the chosen console
 * path in the shared Config.g_strRegistryPath, which the console readers and writers then use, so
 * it should run before them; setRestartRegistry calls it itself. The email-key setters first check
 * that the email key exists and then hand off to setEmailRegistryEntry, which reopens the key for
 * writing. Most failures are caught and logged through clsLogToFile, so callers get false, an
 * empty string or null instead of an exception.
 */
using System;

namespace CalnoRa
{
    /// <summary>
    /// This Used to Upgrade the Registry its Applicable only for miraLix
    /// </summary>
    internal class registry
    {
        /// <summary>
        /// Each key has a plain path and a Wow6432Node path; the Wow6432Node one is where 32-bit
        /// programs' HKLM\SOFTWARE entries sit on 64-bit Windows.
        /// </summary>
        private static String strRegPath = @"SOFTWARE\BelreRix\cwConsole";
        private static String str64bitRegPath = @"SOFTWARE\Wow6432Node\BelreRix\cwConsole";
        private static String strEmailRegPath = @"SOFTWARE\BelreRix\miraLix";
        private static String str64bitEmailRegPath = @"SOFTWARE\Wow6432Node\BelreRix\miraLix";

        /// <summary>
        /// Service key that is read only by FirebirdPath, through its DefaultInstance value.
        /// </summary>
        private static String strFirebirdRegPath = @"SYSTEM\CurrentControlSet\Services\FirebirdServerDefaultInstance";


        /// <summary>
        /// Picks the console path by whether it exists: if the Wow6432Node key opens, that path is
        /// stored, and otherwise the plain path is stored without checking that it exists. The
        /// result goes into Config.g_strRegistryPath, which later calls read instead of deciding
        /// again.
        /// </summary>
        public static void setRegistryPath()
        {
            try
            {
                Microsoft.Win32.RegistryKey rk;
                rk = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(str64bitRegPath.ToString());
                if (rk != null)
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

                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine +
    ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);

            }

        }

        /// <summary>
        /// Unlike setRegistryPath, this chooses by what EvnoLor.clsRegistryPath.Is64Bit() returns,
        /// not by which key exists. If that call throws, the path is an empty string, so later
        /// OpenSubKey and CreateSubKey calls get an empty name.
        /// </summary>
        private static string strEmailRegistryPath
        {
            get
            {
                string strRegPath = "";
                try
                {
                    if (EvnoLor.clsRegistryPath.Is64Bit())
                    {
                        strRegPath = str64bitEmailRegPath;
                    }
                    else
                    {
                        strRegPath = strEmailRegPath;
                    }
                }
                catch (Exception)
                {
                    strRegPath = "";
                }
                return strRegPath;
            }
        }

        /// <summary>
        /// To check Server upgrade status
        /// </summary>
        public static bool ServerUpgradeStatus()
        {
            // Only a stored "1" gives true. A missing key, a missing value, "0" or any other text
            // such as "2" leaves the initial false in place, and so does an exception, which is
            // logged.
            bool upgrade = false;
            Microsoft.Win32.RegistryKey rk = null;
            try
            {
                // Reads whatever Config.g_strRegistryPath holds, so setRegistryPath should have
                // run first for the right key to be found.
                rk = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(Config.g_strRegistryPath);
                if (rk != null)
                {
                    if (rk.GetValue("ServerUpgrade") != null)
                    {
                        if (rk.GetValue("ServerUpgrade").ToString() == "1")
                        {
                            upgrade = true;
                        }
                        else if (rk.GetValue("ServerUpgrade").ToString() == "0")
                        {
                            upgrade = false;
                        }
                    }
                    else
                    {
                        upgrade = false;
                    }
                }
                else
                {
                    upgrade = false;
                }



            }


            catch (Exception ex)
            {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine +
   ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
            }
            finally
            {

                rk = null;

            }
            return upgrade;
        }

        /// <summary>
        /// To Set Registry Entry
        /// </summary>
        public static bool setRegistryEntry(string strKey, string strValue)
        {
            bool bSetRegistry = false;
            Microsoft.Win32.RegistryKey rk = null;
            try
            {
                // Opens the key writable first. If it is absent, CreateSubKey makes the whole
                // path, so a first write on a clean machine still succeeds.
                rk = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(Config.g_strRegistryPath, true);
                if (rk == null)
                {
                    rk = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(Config.g_strRegistryPath);
                    // SetValue with a string stores a REG_SZ value, so readers such as
                    // ServerUpgradeStatus get text back.
                    rk.SetValue(strKey, strValue);
                }
                else
                {

                    rk.SetValue(strKey, strValue);
                }
                // Reached only when SetValue did not throw, so true means the value was written;
                // exceptions, such as a lack of write access to HKLM, are logged and give false.
                bSetRegistry = true;

            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine +
    ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
            }
            finally
            {

                rk = null;

            }
            return bSetRegistry;
        }

        /// <summary>
        /// To Set Email Trace details in registry
        /// </summary>
        public static void SetEmailTrace(string strValue)
        {
            Microsoft.Win32.RegistryKey RegKey = null;
            try
            {
                // The read-only open is only an existence check: if the email key is absent,
                // nothing is written, even though setEmailRegistryEntry would create it. The same
                // check is used in SetPatchCheckSum, SetAPEmailTrace and SetUPLTimeOut.
                RegKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(strEmailRegistryPath);
                if (RegKey != null)
                {
                    // The true or false result of the write is dropped here, so the caller cannot
                    // tell whether it worked.
                    setEmailRegistryEntry("EmailTrace", strValue);
                }
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine +
    ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
            }
            finally
            {
                RegKey = null;
            }

        }

        /// <summary>
        /// To Set Patch checksum
        /// </summary>
        public static void SetPatchCheckSum(string strValue)
        {
            Microsoft.Win32.RegistryKey RegKey = null;
            try
            {
                RegKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(strEmailRegistryPath);
                if (RegKey != null)
                {
                    setEmailRegistryEntry("cwPatchChksum", strValue);
                }
            }
            catch (Exception ex)
            { 
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine +
    ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
            }
            finally
            {
                RegKey = null;
            }

        }

        /// <summary>
        /// To Set App Trace
        /// </summary>
        public static void SetAPEmailTrace(string strValue)
        {
            Microsoft.Win32.RegistryKey RegKey = null;
            try
            {
                RegKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(strEmailRegistryPath);

                if (RegKey != null)
                {

                    setEmailRegistryEntry("APEmailTrace", strValue);
                }
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine +
    ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
            }
            finally
            {
                RegKey = null;
            }

        }

        /// <summary>
        /// Writes UPLTimeOut only when the email key already exists. Unlike the other setters, an
        /// exception here is swallowed without a log entry.
        /// </summary>
        public static void SetUPLTimeOut(string strValue)
        {
            Microsoft.Win32.RegistryKey RegKey = null;
            try
            {
                RegKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(strEmailRegistryPath);

                if (RegKey != null)
                {

                    setEmailRegistryEntry("UPLTimeOut", strValue);
                }
            }
            catch (Exception)
            {

            }
            finally
            {
                RegKey = null;
            }

        }

        /// <summary>
        /// To set email registry entry
        /// </summary>
        public static bool setEmailRegistryEntry(string strKey, string strValue)
        {
            bool bSetRegistry = false;
            Microsoft.Win32.RegistryKey rk = null;
            try
            {
                // Opens the key at strEmailRegistryPath writable and creates it if it is missing,
                // so a direct caller can set up the email key that the Set*Trace helpers only
                // check for.
                rk = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(strEmailRegistryPath, true);
                if (rk == null)
                {
                    rk = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(strEmailRegistryPath);
                    rk.SetValue(strKey, strValue);
                }
                else
                {

                    rk.SetValue(strKey, strValue);
                }
                bSetRegistry = true;

            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine +
    ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
            }
            finally
            {

                rk = null;

            }
            return bSetRegistry;
        }



        /// <summary>
        /// To get Client Install Folder
        /// </summary>
        public static String clientInstallPath
        {
            get
            {
                string path = "";
                try
                {
                    Microsoft.Win32.RegistryKey rk;
                    rk = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(Config.g_strRegistryPath);
                    if (rk != null)
                    {
                        // The cast throws if the value is stored as a non-string type such as a
                        // DWORD; the catch turns that into an empty string. A missing value gives
                        // null, which the next check also turns into an empty string.
                        path = (string)rk.GetValue("ClientInstallPath");
                    }
                    // Callers always get a string, never null: "" means the key, the value or the
                    // read was not available.
                    if (path == null)
                    {
                        path = "";
                    }
                }
                catch (Exception)
                {
                    path = "";
                }
                return path;
            }
        }

        /// <summary>
        /// To get 64-bit Client Install Folder
        /// </summary>
        public static String clientInstallPath64
        {
            get
            {
                string path = "";
                try
                {
                    Microsoft.Win32.RegistryKey rk;
                    rk = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(Config.g_strRegistryPath);
                    if (rk != null)
                    {
                        // Same lookup as clientInstallPath, but on the ClientInstallPath64 value,
                        // and with the same empty-string fallbacks.
                        path = (string)rk.GetValue("ClientInstallPath64");
                    }
                    if (path == null)
                    {
                        path = "";
                    }
                }
                catch (Exception)
                {
                    path = "";
                }
                return path;
            }
        }



        /// <summary>
        /// To get Patch Install Path
        /// </summary>
        public static String clientPatchPath
        {
            get
            {
                string path = "";
                try
                {
                    Microsoft.Win32.RegistryKey rk;
                    rk = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(Config.g_strRegistryPath);
                    if (rk != null)
                    {
                        // Same lookup on ClientInstallPatchPath; missing or non-string values give
                        // "".
                        path = (string)rk.GetValue("ClientInstallPatchPath");
                    }
                    if (path == null)
                    {
                        path = "";
                    }
                }
                catch (Exception)
                {
                    path = "";
                }
                return path;
            }
        }

        /// <summary>
        /// To set Registry Key Value
        /// </summary>
        public static bool setRegistryKeyValue(string strRegistryPath, string strKey, string strValue)
        {
            bool bSetRegistry = false;
            Microsoft.Win32.RegistryKey rk = null;

            try
            {
                // General form of setRegistryEntry that takes the HKLM subkey path as a parameter.
                // It creates the key if it is absent and returns true only when SetValue did not
                // throw.
                rk = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(strRegistryPath, true);
                if (rk == null)
                {
                    rk = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(strRegistryPath);
                    rk.SetValue(strKey, strValue);
                }
                else
                {

                    rk.SetValue(strKey, strValue);
                }
                bSetRegistry = true;

            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine +
    ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
            }
            finally
            {

                rk = null;

            }
            return bSetRegistry;
        }



        public string strServerPort = "";



        /// <summary>
        /// Refreshes Config.g_strRegistryPath first and then sets Restarted to "0", the value that
        /// setRestartServerRegistry later looks for and changes to "1". If the console key is
        /// absent, it logs a warning and writes nothing, so no key is created.
        /// </summary>
        public static bool setRestartRegistry()
        {

            bool bSetRegistry = false;
            Microsoft.Win32.RegistryKey rk = null;
            try
            {
                setRegistryPath();
                rk = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(Config.g_strRegistryPath);
                if (rk != null)
                {
                    // The nested call's own result is not checked; its failures are logged inside
                    // setRegistryKeyValue, while the info line below is logged regardless.
                    setRegistryKeyValue(Config.g_strRegistryPath, "Restarted", "0");
                    bSetRegistry = false;
                    clsLogToFile.WriteFile("Updated registry values.", clsLogToFile.LOGTYPE.LogInfo, true);

                }
                else
                {
                    clsLogToFile.WriteFile("Registry key not found at " + Config.g_strRegistryPath.ToString(), clsLogToFile.LOGTYPE.LogWarning, true);
                }
            }


            catch (Exception ex)
            {
                clsLogToFile.WriteFile("Unable to set registry Value :" + System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine +
    ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);

            }
            finally
            {

                rk = null;

            }
            return bSetRegistry;
        }

        /// <summary>
        /// Returns the folder two levels above the DefaultInstance path. Example:
        /// "C:\Fb\bin\fbserver.exe" cuts at the last backslash to "C:\Fb\bin" and then to "C:\Fb".
        /// </summary>
        public static string FirebirdPath
        {
            get
            {
                string LocalIP = null;
                string strParent = "";
                string strGrandParent = "";
                Microsoft.Win32.RegistryKey rk;
                // This open is outside the try, so an exception thrown while opening reaches the
                // caller. A missing key gives null, and the null dereference inside the try then
                // yields "".
                rk = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(strFirebirdRegPath);
                try
                {
                    // Convert.ToString turns a missing value into an empty string. LastIndexOf
                    // then returns -1 and Substring throws, so a value with fewer than two
                    // backslashes also ends in "".
                    LocalIP = System.Convert.ToString(rk.GetValue("DefaultInstance"));
                    strParent = LocalIP.Substring(0, LocalIP.LastIndexOf("\\"));
                    strGrandParent = strParent.Substring(0, strParent.LastIndexOf("\\"));
                }
                catch (Exception)
                {
                    strGrandParent = "";
                }
                finally
                {

                    rk = null;

                }
                return strGrandParent;
            }

        }

        /// <summary>
        /// To Set Server Port
        /// </summary>
        public static bool setServerPort(string strServerPort)
        {
            bool bSetRegistry = false;
            Microsoft.Win32.RegistryKey rk;
            try
            {
                // Writes Port only when the console key already exists, through
                // setRegistryKeyValue, which would otherwise create it. Errors from that write are
                // logged there, not here.
                rk = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(Config.g_strRegistryPath);
                if (rk != null)
                {
                    setRegistryKeyValue(Config.g_strRegistryPath, "Port", strServerPort);
                }
            }
            catch (Exception)
            {
                bSetRegistry = false;
            }
            finally
            {
                rk = null;
            }
            return bSetRegistry;
        }


        /// <summary>
        /// To Check Server is Restarted or Not
        /// </summary>
        public static bool setRestartServerRegistry()
        {
            bool bSetRegistry = false;
            Microsoft.Win32.RegistryKey rk = null;

            try
            {

                rk = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(Config.g_strRegistryPath);
                if ((rk != null) && (rk.GetValue("Restarted") != null))
                {
                    // Maps the text to "false" or "True" and parses it, so only an exact "0"
                    // counts as not yet restarted; "1", "yes" or "" all give true.
                    bSetRegistry = System.Convert.ToBoolean(rk.GetValue("Restarted").ToString() == "0" ? "false" : "True");
                    if (bSetRegistry == false)
                    {
                        // Goes through setRegistryEntry, which reopens Config.g_strRegistryPath
                        // for writing because rk here was opened read-only.
                        setRegistryEntry("Restarted", "1");
                    }




                }


            }


            catch (Exception ex)
            {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine +
    ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
            }
            finally
            {

                rk = null;

            }
            return bSetRegistry;
        }

        /// <summary>
        /// Reads or writes the server's database settings under the miraLix key. Codes: 1 SQL
        /// Server selected (DBType 1, SQLAuthentication, and the connection string in cwSQLServer
        /// for SQL login (sqlAuth 1) or cwSQLWindow otherwise), 2 reads DBType, 3 reads that
        /// connection string, 4 reads and 5 writes SQLAuthentication, 7 writes SQLDBCreated, 8
        /// reads and 9 writes SQLDBName, 11 writes and 12 reads the users' authentication list.
        /// </summary>
        public static object isdbFBorSQL(string strQuery, int cntr, int sqlAuth)
        {
            Microsoft.Win32.RegistryKey rkCUEye = null;
            object retValue = null;
            string sqlConnection = null;
            try
            {
                // Chooses the miraLix key by existence, Wow6432Node first and then the plain path,
                // both opened writable, instead of using strEmailRegistryPath. If neither exists,
                // rkCUEye stays null, any code that reaches it throws, and the logged exception
                // makes the method return null.
                rkCUEye = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(str64bitEmailRegPath, true);
                if (rkCUEye == null)
                {
                    rkCUEye = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(strEmailRegPath, true);
                }
                // Codes not handled in the switch, such as 6 or 10, do nothing and return null.
                // Read codes return the raw object from GetValue, which is null when the value is
                // missing.
                switch (cntr)
                {
                    case 1:
                        // sqlAuth picks which value holds the connection string: 1 uses
                        // cwSQLServer and any other number uses cwSQLWindow. Case 3 makes the same
                        // choice, so a read finds what a write with the same sqlAuth stored.
                        sqlConnection = (sqlAuth == 1) ? "cwSQLServer" : "cwSQLWindow";
                        rkCUEye.SetValue("DBType", "1", Microsoft.Win32.RegistryValueKind.String);
                        rkCUEye.SetValue("SQLAuthentication", sqlAuth.ToString(), Microsoft.Win32.RegistryValueKind.String);
                        // An empty or null strQuery leaves any stored connection string untouched
                        // while DBType and SQLAuthentication are still updated.
                        if (!string.IsNullOrEmpty(strQuery))
                            rkCUEye.SetValue(sqlConnection, strQuery, Microsoft.Win32.RegistryValueKind.String);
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
                        rkCUEye.SetValue("SQLAuthentication", sqlAuth.ToString(), Microsoft.Win32.RegistryValueKind.String);
                        break;
                    case 7:
                        // The int parameter sqlAuth is reused here as the value to store, written
                        // as its decimal text, for example 1 becomes "1".
                        rkCUEye.SetValue("SQLDBCreated", sqlAuth.ToString(), Microsoft.Win32.RegistryValueKind.String);
                        break;
                    case 8:
                        retValue = rkCUEye.GetValue("SQLDBName");
                        break;
                    case 9:
                        // Unlike case 1, strQuery is written without an empty check. A null
                        // strQuery makes SetValue throw, which is caught and logged.
                        rkCUEye.SetValue("SQLDBName", strQuery, Microsoft.Win32.RegistryValueKind.String);
                        break;
                    case 11:
                        rkCUEye.SetValue("UserAuthentication", strQuery, Microsoft.Win32.RegistryValueKind.String);
                        break;
                    case 12:
                        retValue = rkCUEye.GetValue("UserAuthentication");
                        break;
                }
            }
            catch (Exception ex)
            {
                // Logs without an HRESULT and with LogNoHeader, unlike the other handlers, and the
                // method returns whatever retValue held, which is null on any failure.
                clsLogToFile.WriteFile("isdbFBorSQL: " + ex.Message + Environment.NewLine + ex.Data + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.LogNoHeader, true);
            }
            return retValue;
        }
    }
}
