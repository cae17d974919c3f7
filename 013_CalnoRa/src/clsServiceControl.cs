using System;
using System.Diagnostics;
using System.IO;
using System.ServiceProcess;
using System.Threading;
using Microsoft.Win32;

namespace CalnoRa
{
    /// <summary>
    /// Starts and stops the Windows services the Server Manager looks after (miraLix,
    /// miraLixHelper, FirebirdServerDefaultInstance). On Windows through the service control
    /// manager. Mono on Linux has none (ServiceController throws NotImplementedException); there
    /// a service runs the command its ImagePath value names under
    /// HKLM\SYSTEM\CurrentControlSet\Services\&lt;name&gt;, and that command writes its process id to
    /// /tmp/&lt;name&gt;.lock (mono-service -l:, fbguard -pidfile).
    /// </summary>
    public static class clsServiceControl
    {
        private static string LockFile(string strServiceName)
        {
            return Path.Combine(Path.GetTempPath(), strServiceName + ".lock");
        }

        private static Process StandInProcess(string strServiceName)
        {
            try
            {
                int intPid = Convert.ToInt32(File.ReadAllText(LockFile(strServiceName)).Trim());
                Process objProcess = Process.GetProcessById(intPid);
                return objProcess.HasExited ? null : objProcess;
            }
            catch (Exception)
            {
                return null;
            }
        }

        public static bool IsRunning(string strServiceName)
        {
            try
            {
                using (ServiceController objService = new ServiceController(strServiceName))
                {
                    return objService.Status == ServiceControllerStatus.Running;
                }
            }
            catch (NotImplementedException)
            {
                return StandInProcess(strServiceName) != null;
            }
        }

        /// <summary>
        /// Stops the service and waits until it has stopped. True when it is stopped afterwards.
        /// </summary>
        public static bool Stop(string strServiceName, TimeSpan tsTimeout)
        {
            try
            {
                using (ServiceController objService = new ServiceController(strServiceName))
                {
                    if (objService.Status == ServiceControllerStatus.Running)
                    {
                        objService.Stop();
                    }
                    objService.WaitForStatus(ServiceControllerStatus.Stopped, tsTimeout);
                    return true;
                }
            }
            catch (NotImplementedException)
            {
                Process objProcess = StandInProcess(strServiceName);
                if (objProcess != null)
                {
                    ProcessStartInfo psi = new ProcessStartInfo("kill", "-TERM " + objProcess.Id);
                    psi.UseShellExecute = false;
                    Process.Start(psi).WaitForExit();
                    DateTime dtEnd = DateTime.Now + tsTimeout;
                    while (StandInProcess(strServiceName) != null)
                    {
                        if (DateTime.Now > dtEnd)
                            return false;
                        Thread.Sleep(200);
                    }
                }
                File.Delete(LockFile(strServiceName));
                return true;
            }
        }

        /// <summary>
        /// Starts the service and waits until it runs. True when it runs afterwards.
        /// </summary>
        public static bool Start(string strServiceName, TimeSpan tsTimeout)
        {
            try
            {
                using (ServiceController objService = new ServiceController(strServiceName))
                {
                    if (objService.Status == ServiceControllerStatus.Stopped)
                    {
                        objService.Start();
                    }
                    objService.WaitForStatus(ServiceControllerStatus.Running, tsTimeout);
                    return true;
                }
            }
            catch (NotImplementedException)
            {
                if (StandInProcess(strServiceName) != null)
                {
                    return true;
                }
                string strImagePath = null;
                using (RegistryKey rk = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Services\" + strServiceName))
                {
                    if (rk != null)
                    {
                        strImagePath = Convert.ToString(rk.GetValue("ImagePath"));
                    }
                }
                if (string.IsNullOrEmpty(strImagePath))
                {
                    clsLogToFile.WriteFile("Service " + strServiceName + " is not installed.", clsLogToFile.LOGTYPE.LogWarning, true);
                    return false;
                }
                ProcessStartInfo psi = new ProcessStartInfo("/bin/sh", "-c \"" + strImagePath.Replace("\"", "\\\"") + "\"");
                psi.UseShellExecute = false;
                Process.Start(psi);
                DateTime dtEnd = DateTime.Now + tsTimeout;
                while (StandInProcess(strServiceName) == null && DateTime.Now < dtEnd)
                {
                    Thread.Sleep(200);
                }
                return StandInProcess(strServiceName) != null;
            }
        }
    }
}
