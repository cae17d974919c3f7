using System;
using System.Diagnostics;
using System.IO;
using System.ServiceProcess;
using System.Threading;
using Microsoft.Win32;

namespace EvnoLor
{
    /// <summary>
    /// Starts and stops the Windows services the Server Manager looks after (miraLix,
    /// miraLixHelper, FirebirdServerDefaultInstance). On Windows through the service control
    /// manager. Mono on Linux has none (ServiceController throws NotImplementedException); there
    /// a service runs the command its ImagePath value names under
    /// HKLM\SYSTEM\CurrentControlSet\Services\&lt;name&gt;, and that command writes its process id to
    /// /tmp/&lt;name&gt;.lock (mono-service -l:, fbguard -pidfile). A service with no ImagePath is not
    /// installed: as the service control manager does for an unknown service, that throws
    /// InvalidOperationException. The Server Manager (013) and the helper service (011) both use it.
    /// </summary>
    public static class clsServiceControl
    {
        private static string LockFile(string strServiceName)
        {
            return Path.Combine(Path.GetTempPath(), strServiceName + ".lock");
        }

        /// <summary>
        /// The running process of the service started through its ImagePath (the one its lock
        /// file names), or null.
        /// </summary>
        public static Process StandInProcess(string strServiceName)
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

        private static string ImagePath(string strServiceName)
        {
            using (RegistryKey rk = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Services\" + strServiceName))
            {
                string strImagePath = rk == null ? null : Convert.ToString(rk.GetValue("ImagePath"));
                if (string.IsNullOrEmpty(strImagePath))
                {
                    throw new InvalidOperationException("Service " + strServiceName + " was not found on computer '.'.");
                }
                return strImagePath;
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
                ImagePath(strServiceName);
                return StandInProcess(strServiceName) != null;
            }
        }

        /// <summary>
        /// Stops the service and waits until it has stopped. True when it is stopped afterwards;
        /// throws InvalidOperationException for a service that is not installed.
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
                ImagePath(strServiceName);
                Process objProcess = StandInProcess(strServiceName);
                if (objProcess != null)
                {
                    ProcessStartInfo psi = new ProcessStartInfo("kill", "-TERM " + objProcess.Id);
                    psi.UseShellExecute = false;
                    Process.Start(psi).WaitForExit();
                    DateTime dtEnd = DateTime.Now + tsTimeout;
                    // mono-service deletes its lock file before its process has ended.
                    while (!objProcess.HasExited)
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
        /// Starts the service and waits until it runs. True when it runs afterwards; throws
        /// InvalidOperationException for a service that is not installed.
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
                string strImagePath = ImagePath(strServiceName);
                if (StandInProcess(strServiceName) != null)
                {
                    return true;
                }
                // A lock file left by a process that ended without its stop (killed, crashed) keeps
                // mono-service from starting: the service does not run, so it goes.
                File.Delete(LockFile(strServiceName));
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
