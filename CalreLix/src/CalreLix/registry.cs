using System;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using EvnoLor;

namespace CalreLix
{
    /// <summary>
    /// The plug-ins' registry keys (HKLM\SOFTWARE\BelreRix\Plugin, one subkey per solution).
    /// </summary>
    internal class registry
    {
        private static string strRegPluginPath = @"SOFTWARE\BelreRix\Plugin";
        private static string str64bitRegPluginPath = @"SOFTWARE\Wow6432Node\BelreRix\Plugin";

        public static string strPluginRegistryPath
        {
            get
            {
                string strKey = "";
                try
                {
                    if (clsRegistryPath.isOS64Bit)
                        strKey = str64bitRegPluginPath;
                    else
                        strKey = strRegPluginPath;
                }
                catch (Exception)
                {
                    strKey = "";
                }
                return strKey;
            }
        }

        /// <summary>
        /// Whether the solution's plug-in key is installed: 1 is BrowseControl, 2 BrowseReporter.
        /// </summary>
        public static bool CheckSolutionRegKeyExists(int intSolution)
        {
            RegistryKey rk = null;
            try
            {
                rk = Registry.LocalMachine.OpenSubKey(strPluginRegistryPath + (intSolution == 1 ? "\\BrowseControl" : "\\BrowseReporter"));
                return rk != null;
            }
            catch (Exception oEx)
            {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(oEx) + ": " + oEx.Message + Environment.NewLine + oEx.StackTrace, 0, true);
                return false;
            }
            finally
            {
                if (rk != null)
                    rk.Close();
            }
        }

        /// <summary>
        /// Sets a value under the plug-in key, e.g. (@"\BrowseReporter", "BWTracking", "1").
        /// </summary>
        public static bool setRegistryEntryPluggin(string strSubKey, string strKey, string strValue)
        {
            RegistryKey rk = null;
            try
            {
                rk = Registry.LocalMachine.OpenSubKey(strPluginRegistryPath + strSubKey, true);
                if (rk == null)
                    rk = Registry.LocalMachine.CreateSubKey(strPluginRegistryPath + strSubKey);
                rk.SetValue(strKey, strValue);
                return true;
            }
            catch (Exception oEx)
            {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(oEx) + ": " + oEx.Message + Environment.NewLine + oEx.StackTrace, 0, true);
                return false;
            }
            finally
            {
                if (rk != null)
                    rk.Close();
            }
        }
    }
}
