/*
 * Reads and writes the product's settings under HKEY_LOCAL_MACHINE, choosing between the plain
 * SOFTWARE keys and their Wow6432Node counterparts. setRegistryPath stores the chosen cwConsole
 * and plugin paths in the shared Config fields, and setRegistryEntry, serverName,
 * setRestartServerRegistry, IsRegistryEntryExists and setPluginRegistryEntry all read those
 * fields, so it has to run before them. The email and checksum getters decide on each call through
 * Is64Bit instead, which tests for the Wow6432Node miraLix key. Every property getter catches
 * exceptions and returns an empty string, so a missing key and an empty value look alike to
 * callers. setRegistryEntry instead rethrows after logging.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace QuavaTia.cwRE
{
    public class clsRegistry
    {
        /// <summary>
        /// Fallback used by serverName when the Server value is absent; that getter also writes it
        /// back into the registry.
        /// </summary>
        private string strServerName;
        /// <summary>
        /// Candidates for Config.g_strRegistryPath; setRegistryPath stores exactly one of these
        /// two.
        /// </summary>
        static  string strRegPath = "SOFTWARE\\BelreRix\\cwConsole";
        static  string str64bitRegPath = "SOFTWARE\\Wow6432Node\\BelreRix\\cwConsole";
        /// <summary>
        /// The email and checksum settings share the miraLix key, and each has a Wow6432Node twin
        /// chosen through Is64Bit.
        /// </summary>
        static  string strEmailRegPath = "SOFTWARE\\BelreRix\\miraLix";
        static  string str64bitEmailRegPath = "SOFTWARE\\Wow6432Node\\BelreRix\\miraLix";
        /// <summary>
        /// These name the same keys as the email paths, so checksum and install-path values live
        /// beside the email trace flags.
        /// </summary>
        static string strCheckSum32RegPath = "SOFTWARE\\BelreRix\\miraLix";
        static string strCheckSum64RegPath = "SOFTWARE\\Wow6432Node\\BelreRix\\miraLix";
        /// <summary>
        /// setRegistryPath pairs each plugin path with the matching cwConsole path, and plugin
        /// methods append a module name to whichever one was chosen.
        /// </summary>
        static string strPlugin32RegPath = "SOFTWARE\\BelreRix\\Plugin";
        static string strPlugin64RegPath = "SOFTWARE\\Wow6432Node\\BelreRix\\Plugin";
        /// <summary>
        /// Returns the previous state of the Restarted flag and marks it as set. It returns false
        /// and writes nothing when the key or the value is missing.
        /// </summary>
        public bool setRestartServerRegistry()
        {
            bool blnrestartSettings = false;
            RegistryKey objRegKey = null;

            try
            {
                objRegKey = Registry.LocalMachine.OpenSubKey(Config.g_strRegistryPath);
                if (objRegKey != null)
                {
                    if (objRegKey.GetValue("Restarted") != null)
                    {
                        // Only the exact text "0" maps to false; "1" or any other text becomes
                        // "True", which Convert.ToBoolean turns into true.
                        blnrestartSettings = Convert.ToBoolean(objRegKey.GetValue("Restarted").ToString() == "0" ? "false" : "True");
                        if (blnrestartSettings == false)
                        {
                            // Writing "1" makes the next call return true, so only the first call
                            // after the value is set to "0" sees false. A failure here is rethrown
                            // by setRegistryEntry and logged by the catch below.
                            setRegistryEntry("Restarted", "1");
                        }
                    }
                }
            }

            catch (Exception exp)
            {
                string strErr = Marshal.GetHRForException(exp) + ": " + exp.Message + Environment.NewLine + exp.StackTrace;
                clsLogToFile.WriteFile(strErr, clsLogToFile.LOGTYPE.bcLogError, true);
            }

            finally
            {

                objRegKey = null;
            }
            return blnrestartSettings;
        }

        /// <summary>
        /// Only tests whether the Wow6432Node miraLix key exists, not the bitness of the process or
        /// OS. The key is opened and disposed on every call, and the email and checksum getters
        /// call this each time they run.
        /// </summary>
        public static bool Is64Bit() // Returns True if the server is registered under the 64 bit registry node
        {
            Boolean b64Bit = false;
            using (var key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Wow6432Node\BelreRix\miraLix"))
            {
                if ((key) != null)
                    b64Bit = true;
                else
                    b64Bit = false;
            }
            return b64Bit;
        }

        /// <summary>
        /// The 64-bit cwConsole path wins only when that key exists and holds a Product_Version
        /// value. This test is separate from Is64Bit, which checks miraLix, so the two choices can
        /// differ on one machine.
        /// </summary>
        public void setRegistryPath()
        {
            try
            {
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(str64bitRegPath))
                {
                    if (key != null)
                    {
                        // A Wow6432Node cwConsole key without Product_Version is treated like a
                        // missing key and falls back to the 32-bit paths.
                        Object version64 = key.GetValue("Product_Version");
                        if (version64 != null)
                        {
                            Config.g_strRegistryPath = str64bitRegPath;
                            Config.g_strPluginRegPath = strPlugin64RegPath;
                        }
                        else
                        {
                            Config.g_strRegistryPath = strRegPath;
                            Config.g_strPluginRegPath = strPlugin32RegPath;
                        }
                    }
                    else
                    {
                        Config.g_strRegistryPath = strRegPath;
                        Config.g_strPluginRegPath = strPlugin32RegPath;
                    }
                }
                // If an exception is thrown before this line, the Config fields keep whatever
                // values they already had and only the error is logged.
                clsLogToFile.WriteFile("Registry Path :" + Config.g_strRegistryPath.ToString(), clsLogToFile.LOGTYPE.bcLogInfo, true);
            }
            catch (Exception exp)
            {
                clsLogToFile.WriteFile("Error in fetching registry details." + exp.Message.ToString() + ";" + exp.Source.ToString(), clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }

        /// <summary>
        /// Re-evaluated on every read, so a miraLix key created or removed at run time changes the
        /// result. Returns an empty path only if Is64Bit throws.
        /// </summary>
        public string strEmailRegistryPath // Returns the registry path holding the email settings
        {
            get
            {
                string STRITEM = "";
                try
                {
                    if (Is64Bit())
                        STRITEM = str64bitEmailRegPath;
                    else
                        STRITEM = strEmailRegPath;
                }
                catch (Exception)
                {
                    STRITEM = "";
                }
                return STRITEM;
            }

        }

        /// <summary>
        /// For a given machine this resolves exactly as strChk64RegistryPath does: the Wow6432Node
        /// miraLix key whenever Is64Bit finds it. If the lookup throws, it returns an empty path.
        /// </summary>
        private static string strChk32RegistryPath
        {
            get
            {
                string strChk32RegPath = "";
                try
                {
                    if (Is64Bit())
                        strChk32RegPath = strCheckSum64RegPath;
                    else
                        strChk32RegPath = strCheckSum32RegPath;
                }
                catch (Exception)
                {
                    strChk32RegPath = "";
                }
                return strChk32RegPath;
            }

        }

        /// <summary>
        /// Read only by cwClientCheckSum64. The other checksum and install-path getters use
        /// strChk32RegistryPath, which yields the same key.
        /// </summary>
        private static string strChk64RegistryPath
        {
            get
            {
                string strChk64RegPath = "";
                try
                {
                    if (Is64Bit())
                        strChk64RegPath = strCheckSum64RegPath;
                    else
                        strChk64RegPath = strCheckSum32RegPath;
                }
                catch (Exception)
                {
                    strChk64RegPath = "";
                }
                return strChk64RegPath;
            }

        }


        /// <summary>
        /// Writes under Config.g_strRegistryPath, so setRegistryPath must have run first. The value
        /// is stored as a string even when it holds a number or flag.
        /// </summary>
        public bool setRegistryEntry(string strKey, string strValue) // Adds or Updates a Specific Registry Entry
        {
            bool blnReturn = false;
            RegistryKey objRegKey;
            try
            {
                // Open the Subkey Read/write
                objRegKey = Registry.LocalMachine.OpenSubKey(Config.g_strRegistryPath, true);
                //Check if the subkey is returned. If not then Add the Subkey
                if (objRegKey == null)
                {
                    // CreateSubKey also creates any missing parent keys along the path before the
                    // value is written.
                    objRegKey = Registry.LocalMachine.CreateSubKey(Config.g_strRegistryPath);
                    // Then set the Value into it
                    objRegKey.SetValue(strKey, strValue);
                }
                else
                {
                    // Just set the value
                    objRegKey.SetValue(strKey, strValue);
                }
                blnReturn = true;
            }

            catch (Exception e)
            {
                string strErr = Marshal.GetHRForException(e) + ": " + e.Message + Environment.NewLine + e.StackTrace;
                clsLogToFile.WriteFile(strErr, clsLogToFile.LOGTYPE.bcLogError, true);
                // Because the exception is rethrown, this method never returns false; callers that
                // must not fail need their own catch.
                throw e;
            }

            finally
            {
                // Free object
                objRegKey = null;
            }
            return blnReturn;
        }

        /// <summary>
        /// Reads the Server value from the cwConsole key. If the key is missing, objRegKey is null,
        /// GetValue throws, and the catch returns an empty string.
        /// </summary>
        public string serverName // Returns the current registered Server Name
        {
            get
            {
                string strItem = null;
                RegistryKey objRegKey;
                try
                {
                    objRegKey = Registry.LocalMachine.OpenSubKey(Config.g_strRegistryPath);
                    // The cast throws when the value is stored as a non-string type, which also
                    // ends in an empty string.
                    strItem = (string)objRegKey.GetValue("Server");
                    if (strItem == null)
                    {
                        strItem = strServerName;
                        // Writes the fallback back so later reads find it. A failure here is
                        // rethrown by setRegistryEntry and turned into an empty string by the
                        // catch below.
                        setRegistryEntry("Server", strServerName);
                    }

                }
                catch (Exception)
                {
                    strItem = "";
                }

                finally
                {
                    objRegKey = null;
                }
                return strItem;
            }
        }

        /// <summary>
        /// Returns null when the key exists but has no EmailTrace value, and an empty string when
        /// the key is missing or the value is not a string. Callers must handle both.
        /// </summary>
        public string EmailTrace // Returns whether to trace emails or not
        {
            get
            {
                string strItem = null;
                RegistryKey objRegKey;
                try
                {
                    // Goes through the shared Config.g_objRegistry instance rather than this one.
                    // The path depends only on the static Is64Bit, so the key is the same either
                    // way.
                    objRegKey = Registry.LocalMachine.OpenSubKey(Config.g_objRegistry.strEmailRegistryPath);
                    strItem = (string)objRegKey.GetValue("EmailTrace");
                }
                catch (Exception)
                {
                    strItem = "";
                }

                finally
                {
                    objRegKey = null;
                }
                return strItem;
            }
        }

        /// <summary>
        /// Behaves like EmailTrace for the APEmailTrace value: null when the value is absent, empty
        /// string when the key is missing.
        /// </summary>
        public string APEmailTrace // Returns whether to trace emails or not
        {
            get
            {
                string strItem = null;
                RegistryKey objRegKey;
                try
                {
                    objRegKey = Registry.LocalMachine.OpenSubKey(Config.g_objRegistry.strEmailRegistryPath);
                    strItem = (string)objRegKey.GetValue("APEmailTrace");
                }
                catch (Exception)
                {
                    strItem = "";
                }

                finally
                {
                    objRegKey = null;
                }
                return strItem;
            }
        }


        /// <summary>
        /// Same null-versus-empty behaviour as EmailTrace, for the EmailAlertTrace value.
        /// </summary>
        public string EmailAlertTrace // Returns whether to trace email alerts or not
        {
            get
            {
                string strItem = null;
                RegistryKey objRegKey;
                try
                {
                    objRegKey = Registry.LocalMachine.OpenSubKey(Config.g_objRegistry.strEmailRegistryPath);
                    strItem = (string)objRegKey.GetValue("EmailAlertTrace");
                }
                catch (Exception)
                {
                    strItem = "";
                }

                finally
                {
                    objRegKey = null;
                }
                return strItem;
            }
        }

        /// <summary>
        /// Normalises a missing cwChksum value to an empty string, so callers only ever see a
        /// string.
        /// </summary>
        public string cwClientCheckSum // Returns the current registered CW Server Checksum
        {
            get
            {
                string strItem = "";
                RegistryKey objRegKey;
                try
                {

                    objRegKey = Registry.LocalMachine.OpenSubKey(strChk32RegistryPath);
                    strItem = (string)objRegKey.GetValue("cwChksum");
                    if (strItem == null)
                        strItem = "";
                }
                catch (Exception)
                {
                    strItem = "";
                }

                finally
                {
                    objRegKey = null;
                }
                return strItem;
            }
        }

        /// <summary>
        /// Unlike cwClientCheckSum, a missing cwChk64 value is returned as null, not an empty
        /// string.
        /// </summary>
        public string cwClientCheckSum64 // Returns the current registered cw 64 bit Server Checksum
        {
            get
            {
                string strItem = "";
                RegistryKey objRegKey;
                try
                {
                    objRegKey = Registry.LocalMachine.OpenSubKey(strChk64RegistryPath);
                    strItem = (string)objRegKey.GetValue("cwChk64");
                }
                catch (Exception)
                {
                    strItem = "";
                }

                finally
                {
                    objRegKey = null;
                }
                return strItem;
            }
        }

        /// <summary>
        /// A missing ClientInstallPath value becomes an empty string, matching cwClientCheckSum.
        /// </summary>
        public string cwClientFilePath32 // Returns the current registered cw Server File path
        {
            get
            {
                string strItem = "";
                RegistryKey objRegKey;
                try
                {

                    objRegKey = Registry.LocalMachine.OpenSubKey(strChk32RegistryPath);
                    strItem = (string)objRegKey.GetValue("ClientInstallPath");
                    if (strItem == null)
                        strItem = "";
                }
                catch (Exception)
                {
                    strItem = "";
                }

                finally
                {
                    objRegKey = null;
                }
                return strItem;
            }
        }

        /// <summary>
        /// Reads ClientInstallPath64 from the same miraLix key as the 32-bit path. A missing value
        /// returns null.
        /// </summary>
        public string cwClientFilePath64 // Returns the current registered cw 64 bit Server File path
        {
            get
            {
                string strItem = "";
                RegistryKey objRegKey;
                try
                {
                    objRegKey = Registry.LocalMachine.OpenSubKey(strChk32RegistryPath);
                    strItem = (string)objRegKey.GetValue("ClientInstallPath64");
                }
                catch (Exception)
                {
                    strItem = "";
                }

                finally
                {
                    objRegKey = null;
                }
                return strItem;
            }
        }

        /// <summary>
        /// Missing cwPatchChksum becomes an empty string.
        /// </summary>
        public string cwClientPatchCheckSum // Returns the current registered CW Server patch CheckSum
        {
            get
            {
                string strItem = "";
                RegistryKey objRegKey;
                try
                {

                    objRegKey = Registry.LocalMachine.OpenSubKey(strChk32RegistryPath);
                    strItem = (string)objRegKey.GetValue("cwPatchChksum");
                    if (strItem == null)
                        strItem = "";
                }
                catch (Exception)
                {
                    strItem = "";
                }

                finally
                {
                    objRegKey = null;
                }
                return strItem;
            }
        }


        /// <summary>
        /// Missing ClientInstallPatchPath becomes an empty string.
        /// </summary>
        public string cwClientPatchFilePath // Returns the current registered cw Server patch File path
        {
            get
            {
                string strItem = "";
                RegistryKey objRegKey;
                try
                {

                    objRegKey = Registry.LocalMachine.OpenSubKey(strChk32RegistryPath);
                    strItem = (string)objRegKey.GetValue("ClientInstallPatchPath");
                    if (strItem == null)
                        strItem = "";
                }
                catch (Exception)
                {
                    strItem = "";
                }

                finally
                {
                    objRegKey = null;
                }
                return strItem;
            }
        }

        /// <summary>
        /// True only when the subkey Config.g_strPluginRegPath\strModuleName opens. Errors are
        /// logged and give false, the same result as a missing key.
        /// </summary>
        public Boolean IsRegistryEntryExists(String strModuleName)///to check the plugin registry exists or not
        {
            Boolean blnReturn = false;
            try
            {
                RegistryKey objRegKey = Registry.LocalMachine.OpenSubKey(Config.g_strPluginRegPath + "\\" + strModuleName);
                if (objRegKey != null)
                {
                    blnReturn = true;
                }
            }
            catch (Exception exp)
            {
                string strErr = Marshal.GetHRForException(exp) + ": " + exp.Message + Environment.NewLine + exp.StackTrace;
                clsLogToFile.WriteFile(strErr, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            return blnReturn;
        }

        /// <summary>
        /// Creates the plugin subkey if needed and writes one string value. Returns true only after
        /// the write succeeds; errors are logged and give false, unlike setRegistryEntry, which
        /// rethrows.
        /// </summary>
        public bool setPluginRegistryEntry(string strkey, string strValue, string strPluginName)//to set the plugin hostname/port
        {
            bool blnReturn = false;
            RegistryKey objRegKey;
            String strRegistryKey = Config.g_strPluginRegPath + "\\" + strPluginName;
            try
            {
                if (IsRegistryEntryExists(strPluginName))
                {
                    // Open the plugin Subkey Read/write
                    objRegKey = Registry.LocalMachine.OpenSubKey(strRegistryKey, true);
                }
                else
                {
                    // The key returned by CreateSubKey is not kept; the path is reopened writable
                    // so both branches end with objRegKey set the same way.
                    Registry.LocalMachine.CreateSubKey(strRegistryKey);
                    objRegKey = Registry.LocalMachine.OpenSubKey(strRegistryKey, true);
                }
                if (objRegKey != null)
                {
                    objRegKey.SetValue(strkey, strValue);
                    blnReturn = true;
                }
            }

            catch (Exception exp)
            {
                string strErr = Marshal.GetHRForException(exp) + ": " + exp.Message + Environment.NewLine + exp.StackTrace;
                clsLogToFile.WriteFile(strErr, clsLogToFile.LOGTYPE.bcLogError, true);

            }

            finally
            {
                // Free object
                objRegKey = null;
            }
            return blnReturn;
        }
        /// <summary>
        /// strRegPath is a full path under HKLM and strSubKey is a value name, not a subkey.
        /// Returns an empty string when the key is missing.
        /// </summary>
        public String getRegistryValue(String strRegPath, String strSubKey)//to get the plugin settings from the Registry
        {
            String strReturn = "";
            try
            {
                RegistryKey objRegKey = Registry.LocalMachine.OpenSubKey(strRegPath);
                if (objRegKey != null)
                {
                    // A missing value makes GetValue return null, so ToString throws; the catch
                    // logs it and an empty string is returned. A DWORD value comes back as its
                    // decimal text.
                    strReturn = objRegKey.GetValue(strSubKey).ToString();
                }
            }
            catch (Exception exp)
            {
                string strErr = Marshal.GetHRForException(exp) + ": " + exp.Message + Environment.NewLine + exp.StackTrace;
                clsLogToFile.WriteFile(strErr, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            return strReturn;
        }

        /// <summary>
        /// Sets Config.g_cINTDEFAULTDBPORT from the product's root key. If that key does not exist,
        /// the port is left unchanged.
        /// </summary>
        public void fetchFBPort()
        {
            RegistryKey tempKey;
            if (Is64Bit())
                tempKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Wow6432Node\BelreRix");
            else
                tempKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\BelreRix");

            if (tempKey != null)
            {
                // FBPort is read from the parent BelreRix key, not cwConsole or miraLix. A missing
                // value converts to 0 and falls back to Firebird's default port 3050. A
                // non-numeric string or a DWORD value throws here, and this method does not catch
                // it.
                Config.g_cINTDEFAULTDBPORT = Convert.ToInt32((string)tempKey.GetValue("FBPort"));
                // Example: FBPort "3051" sets the port to 3051, while an absent value gives 0 here
                // and is replaced by 3050.
                if (Config.g_cINTDEFAULTDBPORT == 0)
                    Config.g_cINTDEFAULTDBPORT = 3050;
            }
        }

    }
}
