using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using FirebirdSql.Data.FirebirdClient;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The miraLix server (003) started the README way (mono miraLix.exe /console) against the
    /// local Firebird, and reached through its console (8990) and client (8991) ports.
    /// </summary>
    public class QuavaTiaServer : IDisposable
    {
        public const string ConnectionString = "User=SYSDBA;Password=DB_PASSWORD_PLACEHOLDER;Database=CWNPFB;DataSource=localhost;Port=3050;Dialect=3;Charset=NONE;Pooling=false";
        public readonly Encrypt.crypto Crypto = new Encrypt.crypto();
        public readonly string LogDir = Path.Combine(Programs.BuildDir, "Log");
        private readonly Process server;

        public QuavaTiaServer()
        {
            // The wire text is encrypted with the key of the server program's company name.
            string company = Assembly.LoadFrom(Path.Combine(Programs.BuildDir, "miraLix.exe")).GetCustomAttribute<AssemblyCompanyAttribute>().Company;
            var key = new ArrayList(company.Trim().ToCharArray());
            key.Reverse();
            key.Sort();
            typeof(Encrypt.crypto).GetField("arrPr", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(Crypto, key);

            var psi = new ProcessStartInfo("mono", "\"" + Path.Combine(Programs.BuildDir, "miraLix.exe") + "\" /console")
            {
                UseShellExecute = false,
                WorkingDirectory = Programs.BuildDir
            };
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            server = Process.Start(psi);
            for (int i = 0; i < 120 && !server.HasExited && !PortOpen(8990); i++)
            {
                Thread.Sleep(500);
            }
        }

        private static bool PortOpen(int port)
        {
            try
            {
                using (var c = new TcpClient("127.0.0.1", port)) { return true; }
            }
            catch (SocketException) { return false; }
        }

        public object Scalar(string sql, params object[] args)
        {
            using (var con = new FbConnection(ConnectionString))
            {
                con.Open();
                using (var cmd = new FbCommand(sql, con))
                {
                    for (int i = 0; i < args.Length; i++)
                    {
                        cmd.Parameters.AddWithValue("@p" + i, args[i]);
                    }
                    return cmd.ExecuteScalar();
                }
            }
        }

        public void Dispose()
        {
            if (!server.HasExited)
            {
                server.Kill();
            }
        }
    }

    /// <summary>
    /// One connection to a server port speaking its protocol: an 8-hex-digit character count,
    /// then the crypto-encrypted text, as UTF-16; fields separated by character 11.
    /// </summary>
    public sealed class Peer : IDisposable
    {
        private readonly TcpClient tcp;
        private readonly Encrypt.crypto crypto;
        private readonly BlockingCollection<string> messages = new BlockingCollection<string>();

        public Peer(int port, Encrypt.crypto crypto)
        {
            this.crypto = crypto;
            tcp = new TcpClient("127.0.0.1", port);
            new Thread(Read) { IsBackground = true }.Start();
        }

        public void Send(params string[] fields)
        {
            string data = "\v" + string.Join("\v", fields) + "\v" + DateTime.Now.ToString("MM/dd/yyyy hh:mm:ss tt", CultureInfo.GetCultureInfo("en-US")) + "\v";
            data = crypto.EncryptString(data);
            byte[] bytes = Encoding.Unicode.GetBytes(data.Length.ToString("X8") + data);
            tcp.GetStream().Write(bytes, 0, bytes.Length);
        }

        /// <summary>
        /// The next message whose module and command (fields 1 and 2) are the given ones, or null.
        /// </summary>
        public string[] Expect(string module, string command, int timeoutMs = 20000, Func<string[], bool> match = null)
        {
            DateTime end = DateTime.Now.AddMilliseconds(timeoutMs);
            string message;
            while (messages.TryTake(out message, Math.Max(0, (int)(end - DateTime.Now).TotalMilliseconds)))
            {
                string[] fields = message.Split('\v');
                if (fields.Length > 2 && fields[1] == module && fields[2] == command && (match == null || match(fields)))
                {
                    return fields;
                }
            }
            return null;
        }

        private void Read()
        {
            var text = new StringBuilder();
            var buffer = new byte[8192];
            try
            {
                int n;
                NetworkStream stream = tcp.GetStream();
                while ((n = stream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    text.Append(Encoding.Unicode.GetString(buffer, 0, n));
                    while (text.Length >= 8)
                    {
                        int length = int.Parse(text.ToString(0, 8), NumberStyles.HexNumber);
                        if (text.Length < 8 + length)
                        {
                            break;
                        }
                        messages.Add(crypto.DecryptString(text.ToString(8, length)));
                        text.Remove(0, 8 + length);
                    }
                }
            }
            catch (IOException) { }
            catch (ObjectDisposedException) { }
        }

        public void Dispose()
        {
            tcp.Close();
        }
    }

    /// <summary>
    /// Skipped while the database lacks the settings table the server starts from (the 013
    /// schema and upgrade).
    /// </summary>
    public sealed class ServerFactAttribute : FactAttribute
    {
        public ServerFactAttribute()
        {
            try
            {
                using (var con = new FbConnection(QuavaTiaServer.ConnectionString))
                using (var cmd = new FbCommand("SELECT COUNT(*) FROM RDB$RELATIONS WHERE RDB$RELATION_NAME = 'SETTINGS_TABLE'", con))
                {
                    con.Open();
                    if (Convert.ToInt32(cmd.ExecuteScalar()) == 0)
                    {
                        Skip = "database CWNPFB has no SETTINGS_TABLE yet";
                    }
                }
            }
            catch (FbException ex)
            {
                Skip = "database CWNPFB: " + ex.Message;
            }
        }
    }

    public class QuavaTiaTests : IClassFixture<QuavaTiaServer>
    {
        private readonly QuavaTiaServer server;

        public QuavaTiaTests(QuavaTiaServer server)
        {
            this.server = server;
        }

        private Peer Client(string name)
        {
            var client = new Peer(8991, server.Crypto);
            client.Send("CWRE", "CON", name, "00-11-22-33-44-55", "127.0.0.1", "5.4.200", name + " alias");
            return client;
        }

        [ServerFact]
        public void ConsoleConnects_AndIsAnsweredWithTheConnectedComputers()
        {
            using (Client("PC-CONSOLE-TEST"))
            using (var console = new Peer(8990, server.Crypto))
            {
                Thread.Sleep(2000);
                console.Send("CWRE", "CON", "CONSOLE1", "5.4.200", "");
                string[] line = console.Expect("CWRE", "CON");
                Assert.NotNull(line);
                Assert.Equal("Computer", line[3]);
                Assert.Equal("1", line[5]);
            }
        }

        [ServerFact]
        public void ClientRegisters_IsStoredConnected_AndListedOnTheConsole()
        {
            using (var console = new Peer(8990, server.Crypto))
            {
                console.Send("CWRE", "CON", "CONSOLE2", "5.4.200", "");
                Thread.Sleep(1000);
                using (var client = Client("PC-REGISTER-TEST"))
                {
                    Assert.NotNull(client.Expect("CWRE", "CST"));
                    string id = Convert.ToString(server.Scalar("SELECT COMPUTER_ID FROM COMPUTER_TABLE WHERE COMPUTER_NAME = @p0 AND CONNECTION_STATUS = 1", "PC-REGISTER-TEST"));
                    Assert.NotEqual("", id);
                    string[] line = console.Expect("CWRE", "CON", 20000, f => f[4] == id);
                    Assert.NotNull(line);
                    Assert.Equal("1", line[5]);
                }
            }
        }
        [ServerFact]
        public void ConsoleCommand_ReachesTheClient_AndTheClientsReplyReachesTheConsole()
        {
            using (var client = Client("PC-COMMAND-TEST"))
            using (var console = new Peer(8990, server.Crypto))
            {
                console.Send("CWRE", "CON", "CONSOLE3", "5.4.200", "");
                Assert.NotNull(client.Expect("CWRE", "CST"));
                string id = Convert.ToString(server.Scalar("SELECT COMPUTER_ID FROM COMPUTER_TABLE WHERE COMPUTER_NAME = @p0", "PC-COMMAND-TEST"));

                // View client log: the server asks the computer for its log on behalf of CONSOLE3.
                console.Send("CWRE", "VCL", id, "1", "0");
                string[] request = client.Expect("CWRE", "VCL");
                Assert.NotNull(request);
                Assert.Equal("CONSOLE3", request[3]);

                client.Send("CWRE", "vcl", "CONSOLE3", "client log line");
                string[] reply = console.Expect("CWRE", "vcl");
                Assert.NotNull(reply);
                Assert.Equal("client log line", reply[4]);
            }
        }

        [ServerFact]
        public void UnregisteredInstall_SendsTheClientNoLicensedSolution()
        {
            using (var client = Client("PC-LICENCE-TEST"))
            {
                string[] lcm = client.Expect("CWRE", "LCM");
                Assert.NotNull(lcm);
                Assert.Equal(new[] { "0", "0", "0", "0", "0" }, new[] { lcm[3], lcm[4], lcm[5], lcm[6], lcm[7] });
            }
        }
    }
}
