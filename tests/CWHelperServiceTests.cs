using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using System.Threading;
using System.Transactions;
using Microsoft.Win32;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The helper service started the README way (its service start under mono-service), with the
    /// registry values an install leaves and WEBSERVICE_PORT 80, so that it hosts the web service
    /// over plain HTTP. Its watch starts the server service (miraLix) through its ImagePath.
    /// </summary>
    public class HelperServiceFixture : IDisposable
    {
        // The helper runs as a 64-bit process, which reads the Wow6432Node key.
        public const string RegPath = @"SOFTWARE\Wow6432Node\BelreRix\miraLix";
        public const string Url = "http://localhost/cwWebService/garmeZo1.svc";
        public static readonly string LogFile = Path.Combine(Programs.BuildDir, "Logs", "CWHelperService.log");
        // Where this run's lines begin in the log, which keeps the lines of earlier runs.
        public static long LogStart;
        // The key makes other programs read the 64-bit (Wow6432Node) view: it goes again after.
        readonly bool keyWasThere;

        public HelperServiceFixture()
        {
            Directory.CreateDirectory(Path.Combine(Programs.BuildDir, "Logs"));
            using (RegistryKey k = Registry.LocalMachine.OpenSubKey(RegPath))
            {
                keyWasThere = k != null;
            }
            using (RegistryKey k = Registry.LocalMachine.CreateSubKey(RegPath))
            {
                k.SetValue("InstallPath", Programs.BuildDir + @"\miraLix\");
                k.SetValue("Product_Version", "5.4.200.0");
                k.SetValue("DBType", "0");
                // 1: the server runs normally, so the watch keeps it running. (Mono keeps the key
                // the helper holds open in memory: a change from here would go unseen.)
                k.SetValue("cwServerStatus", "1");
            }
            CwDb.Execute("UPDATE SETTINGS_TABLE SET WEBSERVICE_PORT = 80, ENABLE_SCHEDULE_RESTART = 0");
            LogStart = File.Exists(LogFile) ? new FileInfo(LogFile).Length : 0;

            Programs.StartService("miraLixHelper", "CWHelperService.exe");
            for (int i = 0; i < 60; i++)
            {
                try
                {
                    Client().GetDataUsingDataContract(new GarmeZo.CompositeType());
                    return;
                }
                catch (Exception)
                {
                    Thread.Sleep(1000);
                }
            }
        }

        public static GarmeZo.IService1 Client()
        {
            WSHttpBinding binding = new WSHttpBinding();
            binding.Security.Mode = SecurityMode.None;
            // Mono's channel factory leaves an ambient transaction on the thread that opens it,
            // which the database connections of later tests on the thread would join.
            Transaction ambient = Transaction.Current;
            GarmeZo.IService1 channel = new ChannelFactory<GarmeZo.IService1>(binding, new EndpointAddress(Url)).CreateChannel();
            Transaction.Current = ambient;
            return channel;
        }

        /// <summary>The log's lines written since the given length.</summary>
        public static string LogSince(long start)
        {
            using (var stream = new FileStream(LogFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                stream.Seek(start, SeekOrigin.Begin);
                return new StreamReader(stream).ReadToEnd();
            }
        }

        /// <summary>
        /// The server service's process, as the helper and the Server Manager find it: the one its
        /// lock file names.
        /// </summary>
        public static Process[] Servers()
        {
            Process server = EvnoLor.clsServiceControl.StandInProcess("miraLix");
            return server == null ? new Process[0] : new[] { server };
        }

        public static void StopServers()
        {
            // As the Server Manager stops it: the lock file goes with it, which would keep the
            // next start under mono-service from running.
            EvnoLor.clsServiceControl.Stop("miraLix", TimeSpan.FromSeconds(60));
        }

        public void Dispose()
        {
            // The helper first, so that its watch starts no server after the servers' stop.
            EvnoLor.clsServiceControl.Stop("miraLixHelper", TimeSpan.FromSeconds(60));
            StopServers();
            if (!keyWasThere)
            {
                Registry.LocalMachine.DeleteSubKeyTree(RegPath, false);
            }
        }
    }

    [CollectionDefinition("CWHelperService")]
    public class HelperServiceCollection : ICollectionFixture<HelperServiceFixture>
    {
    }

    [Collection("CWHelperService")]
    public class CWHelperServiceTests
    {
        static Process WaitForServer(int notPid, int seconds)
        {
            // Polled often: on a database below the program's version the server ends within
            // a second or two of its start.
            for (int i = 0; i < seconds * 20; i++)
            {
                Process p = HelperServiceFixture.Servers().FirstOrDefault(s => s.Id != notPid);
                if (p != null)
                {
                    return p;
                }
                Thread.Sleep(50);
            }
            return null;
        }

        /// <summary>
        /// A server process that stays until it is ended: a sleep whose process id the server
        /// service's lock file holds, in place of the server the watch started. Once it runs the
        /// watch leaves it; a watch round already under way may still end it, and then it starts
        /// again.
        /// </summary>
        static Process StandInServer()
        {
            Process standIn = null;
            for (int i = 0; i < 3 && (standIn == null || standIn.HasExited); i++)
            {
                Process[] servers = HelperServiceFixture.Servers();
                standIn = Process.Start(new ProcessStartInfo("sleep", "600") { UseShellExecute = false });
                File.WriteAllText("/tmp/miraLix.lock", standIn.Id.ToString());
                foreach (Process p in servers)
                {
                    p.Kill();
                }
                Thread.Sleep(3000);
            }
            return standIn;
        }

        /// <summary>
        /// The helper's five-minute timer tick, on its service object from build/, as installed.
        /// </summary>
        static void ScheduleTick()
        {
            Type service = Assembly.LoadFrom(Path.Combine(Programs.BuildDir, "CWHelperService.exe")).GetType("CWHelperService.Service1");
            service.GetMethod("tmrSchedule_ServerRestart_Tick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Activator.CreateInstance(service), new object[] { null, null });
        }

        [Fact]
        public void Start_HostsTheWebServiceOverHttpOnThePortFromTheSettings()
        {
            GarmeZo.CompositeType answer = HelperServiceFixture.Client().GetDataUsingDataContract(new GarmeZo.CompositeType { BoolValue = true, StringValue = "helper " });
            Assert.Equal("helper Suffix", answer.StringValue);
            Assert.Equal("1", Registry.LocalMachine.OpenSubKey(HelperServiceFixture.RegPath).GetValue("WebServiceStatus"));
            Assert.Contains("Web Service URL: " + HelperServiceFixture.Url, HelperServiceFixture.LogSince(HelperServiceFixture.LogStart));
        }

        [Fact]
        public void Watch_StartsTheServerWhenItIsNotRunningAndAgainAfterItEnds()
        {
            Process first = WaitForServer(0, 45);
            Assert.NotNull(first);

            long start = new FileInfo(HelperServiceFixture.LogFile).Length;
            if (!first.HasExited)
            {
                first.Kill();
            }
            first.WaitForExit();
            Assert.NotNull(WaitForServer(first.Id, 45));
            Assert.Contains("Server not running, starting miraLix.", HelperServiceFixture.LogSince(start));
        }

        [Fact]
        public void ScheduledRestart_RestartsTheServerOnceItHasRunItsHours()
        {
            Process server = StandInServer();
            CwDb.Execute("UPDATE SETTINGS_TABLE SET ENABLE_SCHEDULE_RESTART = 1, PERIODIC_SCHEDULE_RESTART = 0");
            try
            {
                ScheduleTick();

                server.WaitForExit(5000);
                Assert.True(server.HasExited);
                Assert.NotNull(WaitForServer(server.Id, 10));
            }
            finally
            {
                CwDb.Execute("UPDATE SETTINGS_TABLE SET ENABLE_SCHEDULE_RESTART = 0");
            }
        }

        [Fact]
        public void ScheduledRestart_LeavesTheServerWhileItsHoursAreNotUp()
        {
            Process server = StandInServer();
            CwDb.Execute("UPDATE SETTINGS_TABLE SET ENABLE_SCHEDULE_RESTART = 1, PERIODIC_SCHEDULE_RESTART = 8");
            try
            {
                ScheduleTick();

                Assert.False(server.HasExited);
            }
            finally
            {
                CwDb.Execute("UPDATE SETTINGS_TABLE SET ENABLE_SCHEDULE_RESTART = 0");
                HelperServiceFixture.StopServers();
            }
        }
    }
}
