using System;
using System.Diagnostics;
using System.IO;

namespace Tests
{
    /// <summary>
    /// Starts the built programs from the build folder the way the README does.
    /// </summary>
    static class Programs
    {
        public static readonly string BuildDir =
            Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "build"));

        /// <summary>
        /// Starts a service as the README does (the ImagePath create-db.sh registers): its program
        /// under Mono's service host linked into build/, which writes its process id to
        /// /tmp/&lt;service&gt;.lock. The process returned is the service's.
        /// </summary>
        public static Process StartService(string service, string exe)
        {
            var psi = new ProcessStartInfo("mono", "\"" + Path.Combine(BuildDir, "mono-service.exe") + "\" -l:/tmp/" + service + ".lock \"-d:" + BuildDir + "\" \"" + Path.Combine(BuildDir, exe) + "\"")
            {
                UseShellExecute = false,
                WorkingDirectory = BuildDir
            };
            return Process.Start(psi);
        }

        public static string Run(string exe, string args, int timeoutMs = 60000)
        {
            var psi = new ProcessStartInfo("mono", "\"" + Path.Combine(BuildDir, exe) + "\" " + args)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                WorkingDirectory = BuildDir
            };
            using (var p = Process.Start(psi))
            {
                string output = p.StandardOutput.ReadToEnd() + p.StandardError.ReadToEnd();
                if (!p.WaitForExit(timeoutMs))
                {
                    p.Kill();
                }
                return output;
            }
        }
    }
}
