using System;
using Microsoft.Win32;

namespace BelreRix
{
    /// <summary>
    /// The console's update check: the server (miraLix) records the patch version it holds in
    /// its registry key; a version newer than the console's own is an update, which the updater
    /// (braleMex.exe) then installs.
    /// </summary>
    public class clsPatchUpdate
    {
        public string newVersion = "";

        public bool CheckPatchUpgrade()
        {
            try
            {
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(Config.g_strRegistryPath.Replace("cwConsole", "miraLix")))
                {
                    if (key != null && key.GetValue("PatchVersion") != null)
                    {
                        newVersion = key.GetValue("PatchVersion").ToString();
                    }
                }
                return newVersion != "" && General.CompareVersions(newVersion, registry.getConsoleVersionFromReg, 4) > 0;
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                return false;
            }
        }
    }
}
