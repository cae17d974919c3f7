/*
 * Looks up an uninstall entry under the local machine registry and, when the key exists, starts
 * its recorded uninstall command with the /SILENT argument. Any exception is written to the
 * console.
 */
using System;
using Microsoft.Win32;
using System.Diagnostics;
using System.Windows.Forms;

namespace UninstallFB
{
    class Program
    {
        static void Main(string[] args)
        {
            string path = Application.StartupPath.ToString();
            try
            {
                RegistryKey rk = Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Uninstall\FBDBServer_2_5_x64_is1");

                if (rk != null)
                {
                    Object ob = rk.GetValue("UninstallString");

                    // GetValue returns null when the UninstallString value is absent, so ToString
                    // would throw here and the error goes to the catch block.
                    string uninstallString = ob.ToString();

                    ProcessStartInfo uninstallPath = new ProcessStartInfo();

                    uninstallPath.Arguments = "/SILENT";

                    uninstallPath.FileName = uninstallString;
                
                    Process.Start(uninstallPath);
                }
            }
            catch(Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }
    }
}
