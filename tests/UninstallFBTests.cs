using System.IO;
using Microsoft.Win32;
using Xunit;

namespace Tests
{
    public class UninstallFBTests
    {
        const string Key = @"Software\Microsoft\Windows\CurrentVersion\Uninstall\FBDBServer_2_5_x64_is1";

        [Fact]
        public void StartsTheRegisteredUninstallerSilently()
        {
            string marker = Path.Combine(Path.GetTempPath(), "uninstallfb-marker.txt");
            string script = Path.Combine(Path.GetTempPath(), "uninstallfb-fake.sh");
            File.Delete(marker);
            File.WriteAllText(script, "#!/bin/sh\necho \"$@\" > " + marker + "\n");
            System.Diagnostics.Process.Start("chmod", "+x " + script).WaitForExit();
            using (RegistryKey k = Registry.LocalMachine.CreateSubKey(Key))
            {
                k.SetValue("UninstallString", script);
            }
            try
            {
                Programs.Run("UninstallFB.exe", "");
                Programs.Until(() => File.Exists(marker), 5000);
                Assert.Equal("/SILENT", File.ReadAllText(marker).Trim());
            }
            finally
            {
                Registry.LocalMachine.DeleteSubKeyTree(Key, false);
            }
        }

        [Fact]
        public void PrintsTheErrorWhenTheKeyHasNoUninstallString()
        {
            using (RegistryKey k = Registry.LocalMachine.CreateSubKey(Key))
            {
            }
            try
            {
                Assert.Contains("Object reference", Programs.Run("UninstallFB.exe", ""));
            }
            finally
            {
                Registry.LocalMachine.DeleteSubKeyTree(Key, false);
            }
        }
    }
}
