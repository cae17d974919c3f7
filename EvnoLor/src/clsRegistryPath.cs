using System;
using Microsoft.Win32;

namespace EvnoLor
{
    /// <summary>
    /// Reads the database server settings that the console keeps under HKLM.
    /// </summary>
    public class clsRegistryPath
    {
        private static string RootPath
        {
            get { return Is64Bit() ? @"SOFTWARE\Wow6432Node\BelreRix" : @"SOFTWARE\BelreRix"; }
        }

        public static bool isOS64Bit
        {
            get { return Is64Bit(); }
        }

        /// <summary>
        /// The 64-bit layout is in use when the server's key stands under Wow6432Node.
        /// </summary>
        public static bool Is64Bit()
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Wow6432Node\BelreRix\miraLix"))
            {
                return key != null;
            }
        }

        /// <summary>
        /// The console's Server value; this machine when it is not set.
        /// </summary>
        public static string serverName
        {
            get
            {
                string strServer = ReadValue(RootPath + @"\cwConsole", "Server");
                return string.IsNullOrEmpty(strServer) ? "localhost" : strServer;
            }
        }

        /// <summary>
        /// The Firebird port, FBPort beside the cwConsole key; 3050 when it is not set.
        /// </summary>
        public static string fbPort
        {
            get
            {
                string strPort = ReadValue(RootPath, "FBPort");
                return string.IsNullOrEmpty(strPort) ? "3050" : strPort;
            }
        }

        private static string ReadValue(string strPath, string strName)
        {
            try
            {
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(strPath))
                {
                    return key == null ? null : Convert.ToString(key.GetValue(strName));
                }
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile("clsRegistryPath: " + ex.Message, clsLogToFile.LOGTYPE.bcLogError);
                return null;
            }
        }
    }
}
