using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;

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

        /// <summary>
        /// The miraLix server started the README way (mono miraLix.exe /console); back once its
        /// console port (8990) listens or the process ended.
        /// </summary>
        public static Process StartServer()
        {
            var psi = new ProcessStartInfo("mono", "\"" + Path.Combine(BuildDir, "miraLix.exe") + "\" /console")
            {
                UseShellExecute = false,
                WorkingDirectory = BuildDir
            };
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            Process server = Process.Start(psi);
            Until(() => server.HasExited || Listens(8990));
            return server;
        }

        /// <summary>Polls the condition every 200 ms until it holds or the time is up.</summary>
        public static bool Until(Func<bool> condition, int timeoutMs = 60000)
        {
            for (DateTime end = DateTime.Now.AddMilliseconds(timeoutMs); !condition(); Thread.Sleep(200))
                if (DateTime.Now > end)
                    return false;
            return true;
        }

        private static bool Listens(int port)
        {
            try
            {
                using (new TcpClient("127.0.0.1", port)) { return true; }
            }
            catch (SocketException) { return false; }
        }

        /// <summary>The key of the wire text's crypto: the program's company name, its characters sorted.</summary>
        public static ArrayList WireKey(string exe)
        {
            var key = new ArrayList(Assembly.LoadFrom(Path.Combine(BuildDir, exe)).GetCustomAttribute<AssemblyCompanyAttribute>().Company.Trim().ToCharArray());
            key.Sort();
            return key;
        }
    }
}
