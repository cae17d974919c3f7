using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The miraLix server (003) started the README way (mono miraLix.exe /console) against the
    /// local Firebird, and reached through its console (8990) and client (8991) ports.
    /// </summary>
    public class QuavaTiaServer : IDisposable
    {
        public readonly Encrypt.crypto Crypto = new Encrypt.crypto();
        public readonly string LogDir = Path.Combine(Programs.BuildDir, "Log");
        // Of this run only: other runs of these tests on the machine clear their own.
        public static readonly string BackupDir = "/tmp/srv003-backup-" + Process.GetCurrentProcess().Id + "/";
        // The minute the scheduled work is set for, one to two minutes after the start.
        public readonly DateTime ScheduleTime;
        public readonly SmtpCatcher Smtp = new SmtpCatcher();
        // What could not be scheduled, by job ("backup", "report", "delete", "power").
        public readonly ConcurrentDictionary<string, string> ScheduleErrors = new ConcurrentDictionary<string, string>();
        // A computer connected through the scheduled minute, in the group its power schedule is for.
        public Peer PowerClient;
        private readonly Process server;

        public QuavaTiaServer()
        {
            // The wire text is encrypted with the key of the server program's company name.
            typeof(Encrypt.crypto).GetField("arrPr", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(Crypto, Programs.WireKey("miraLix.exe"));

            DateTime t = DateTime.Now.AddMinutes(2);
            ScheduleTime = new DateTime(t.Year, t.Month, t.Day, t.Hour, t.Minute, 0);
            Schedule();

            server = Programs.StartServer();
            if (!server.HasExited)
            {
                Try("power", SchedulePower);
            }
        }

        /// <summary>
        /// Sets the work the server's timers run at ScheduleTime, the way the console and its
        /// plug-ins store it: a database backup, an e-mailed AccessPatrol report (to the SMTP
        /// server of this test) and the deletion of logs older than 30 days.
        /// </summary>
        private void Schedule()
        {
            Try("backup", () =>
            {
                if (Directory.Exists(BackupDir))
                {
                    Directory.Delete(BackupDir, true);
                }
                Directory.CreateDirectory(BackupDir);
                Process.Start("chmod", "777 " + BackupDir).WaitForExit();
                // As the console's Options store it: enabled, daily, no weekdays/months, the time.
                Execute("EXECUTE PROCEDURE SETTINGS_SET_BACKUP_SCH(1, 1, 0, @p0, @p1)", ScheduleTime.TimeOfDay, BackupDir);
            });
            Try("report", () =>
            {
                Execute("EXECUTE PROCEDURE EMAIL_SET_SETTINGS_AP(@p0, @p1, '', '127.0.0.1', @p2, 0, '', '', 0, 0, 0)", "BelreRix Server", "server@localhost", Smtp.Port);
                // Saved by the administrator (operator 0) of an install without security.
                object profile = Scalar("SELECT PROFILE_ID FROM PROFILE_PUT_AP(@p0, 0)", "srv003 devices");
                Execute("EXECUTE PROCEDURE PROFILE_DETAILS_PUT_AP(@p0, 1, 10, 0, 0, '0', 0, 0, 20, 1, NULL, NULL, @p1, 0, '', 0, 0)", profile, new string('1', 168));
                Execute("EXECUTE PROCEDURE EMAIL_PUT_SCHEDULER_AP(0, 'admin@localhost', @p0, 0, 1, 0, @p1)", profile, ScheduleTime);
            });
            Try("delete", () =>
            {
                // The rows of earlier runs go first: the new one stays, and is counted once.
                Execute("DELETE FROM URL_LOG_TABLE WHERE URL IN ('http://old.example/', 'http://new.example/')");
                    Execute("INSERT INTO URL_LOG_TABLE (COMPUTER_USER_ID, URL, DOMAIN_URL, VISITED_TIME) VALUES (0, 'http://old.example/', 'old.example', DATEADD(-100 DAY TO CURRENT_TIMESTAMP))");
                Execute("INSERT INTO URL_LOG_TABLE (COMPUTER_USER_ID, URL, DOMAIN_URL, VISITED_TIME) VALUES (0, 'http://new.example/', 'new.example', CURRENT_TIMESTAMP)");
                Execute("EXECUTE PROCEDURE SET_DB_SCH(0, '1000', 30, @p0, 1)", ScheduleTime.ToString("hh:mm tt", CultureInfo.GetCultureInfo("en-US")));
            });
            Try("registration", () =>
            {
                // The tests' own registration rows, there before the server's daily licence check
                // (its first minute): 10 days last accessed 3 days ago; 10 days last accessed 3 days
                // ahead (the clock behind it); PowerManager at 0 days. The stop dates are later.
                Func<DateTime, string> accessed = d => Crypto.EncryptString(d.ToString("MM/dd/yyyy hh:mm:ss tt", CultureInfo.GetCultureInfo("en-US")));
                string insert = "INSERT INTO REGISTRATION_TABLE (SOLUTION, DAYS_MORE, LAST_ACCESSED, STOP_DATE) VALUES (@p0, @p1, @p2, @p3)";
                Execute("DELETE FROM REGISTRATION_TABLE WHERE SOLUTION IN (3, 90, 91)");
                Execute(insert, 90, Crypto.EncryptString("10"), accessed(DateTime.Now.AddDays(-3)), DBNull.Value);
                Execute(insert, 91, Crypto.EncryptString("10"), accessed(DateTime.Now.AddDays(3)), DateTime.Today.AddDays(30));
                Execute(insert, 3, Crypto.EncryptString("0"), accessed(DateTime.Now.AddDays(-3)), DateTime.Today.AddDays(30));
            });
        }

        private void Try(string job, Action schedule)
        {
            try
            {
                schedule();
            }
            catch (Exception ex)
            {
                ScheduleErrors[job] = ex.Message;
            }
        }

        public string ScheduleError(string job)
        {
            string error;
            return ScheduleErrors.TryGetValue(job, out error) ? error : null;
        }

        /// <summary>
        /// A shutdown at ScheduleTime for the group of a connected computer; the console tells the
        /// server its power schedules changed (CWPM SSH), as the power plug-in has it do.
        /// </summary>
        private void SchedulePower()
        {
            PowerClient = new Peer(8991, Crypto);
            PowerClient.Send("CWRE", "CON", "PC-POWER-TEST", "00-11-22-33-44-66", "127.0.0.1", "5.4.200", "power alias");
            PowerClient.Expect("CWRE", "CST");
            object group = Scalar("SELECT GROUP_ID FROM COMPUTER_TABLE WHERE COMPUTER_NAME = 'PC-POWER-TEST'");
            Execute("INSERT INTO GROUP_SHT_SCHEDULER_TABLE (GROUP_ID, DAILY_WEEKLY, WEEKDAYS, SCH_TYPE, SCH_TIME) VALUES (@p0, 1, 0, 1, @p1)", group, ScheduleTime);
            Execute("UPDATE OR INSERT INTO GROUP_SHUTDOWN_DETAILS (GROUP_ID, ENABLE_SHT_SCH, ENABLE_SHT_MSG, SHUTDOWN_INTERVAL, SHUTDOWN_MESSAGE) VALUES (@p0, 1, 1, 5, 'Shutting down') MATCHING (GROUP_ID)", group);
            using (var console = new Peer(8990, Crypto))
            {
                console.Send("CWRE", "CON", "CONSOLE-POWER", "5.4.200", "");
                console.Send("CWPM", "SSH", Convert.ToString(group), "0");
                Thread.Sleep(1000);
            }
        }

        /// <summary>
        /// Waits until the scheduled minute (ScheduleTime, or the one given) has passed and the
        /// condition holds, at most 40 seconds beyond it.
        /// </summary>
        public bool WaitForSchedule(Func<bool> condition, DateTime? time = null)
        {
            DateTime at = time ?? ScheduleTime, end = at.AddSeconds(40);
            while (DateTime.Now < end)
            {
                if (DateTime.Now >= at && condition())
                {
                    return true;
                }
                Thread.Sleep(1000);
            }
            return condition();
        }

        public void Execute(string sql, params object[] args)
        {
            CwDb.Execute(sql, args);
        }

        internal static bool PortOpen(int port)
        {
            try
            {
                using (var c = new TcpClient("127.0.0.1", port)) { return true; }
            }
            catch (SocketException) { return false; }
        }

        public object Scalar(string sql, params object[] args)
        {
            return CwDb.Scalar(sql, args);
        }

        public void Dispose()
        {
            if (PowerClient != null)
            {
                PowerClient.Dispose();
            }
            if (!server.HasExited)
            {
                server.Kill();
            }
            Smtp.Dispose();
            Execute("DELETE FROM REGISTRATION_TABLE WHERE SOLUTION IN (3, 90, 91)");
            if (Directory.Exists(BackupDir))
            {
                Directory.Delete(BackupDir, true);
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
            SendText("\v" + string.Join("\v", fields) + "\v" + DateTime.Now.ToString("MM/dd/yyyy hh:mm:ss tt", CultureInfo.GetCultureInfo("en-US")) + "\v");
        }

        public void SendText(string data)
        {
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

        [Fact]
        public void ConsoleConnects_AndIsAnsweredWithTheConnectedComputers()
        {
            using (var client = Client("PC-CONSOLE-TEST"))
            using (var console = new Peer(8990, server.Crypto))
            {
                Assert.NotNull(client.Expect("CWRE", "CST"));
                string id = Convert.ToString(server.Scalar("SELECT COMPUTER_ID FROM COMPUTER_TABLE WHERE COMPUTER_NAME = 'PC-CONSOLE-TEST'"));
                console.Send("CWRE", "CON", "CONSOLE1", "5.4.200", "");
                string[] line = console.Expect("CWRE", "CON", 20000, f => f[4] == id);
                Assert.NotNull(line);
                Assert.Equal("Computer", line[3]);
                Assert.Equal("1", line[5]);
            }
        }

        [Fact]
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
        [Fact]
        public void Upload_OnTheUploadPort_IsSaved_AndTheAgentAnswered()
        {
            using (var client = Client("PC-UPLOAD-TEST"))
            using (var upload = new Peer(8992, server.Crypto))
            {
                Assert.NotNull(client.Expect("CWRE", "CST"));
                object computer = server.Scalar("SELECT COMPUTER_ID FROM COMPUTER_TABLE WHERE COMPUTER_NAME = 'PC-UPLOAD-TEST'");
                // The user the upload names logs on at the computer (after the settings of the
                // connection and then of the log-on).
                Assert.NotNull(client.Expect("CWBC", "OST"));
                client.Send("CWRE", "USR", "upuser", "PC-UPLOAD-TEST", "1", "");
                Assert.NotNull(client.Expect("CWBC", "OST"));
                object computerUser = server.Scalar("SELECT CU.COMPUTER_USER_ID FROM COMPUTER_USER_TABLE CU JOIN USER_TABLE U ON U.USER_ID = CU.USER_ID WHERE CU.COMPUTER_ID = @p0 AND U.USER_NAME = 'upuser'", computer);
                server.Execute("DELETE FROM URL_LOG_TABLE WHERE COMPUTER_USER_ID = @p0", computerUser);
                upload.Send("CWRE", "CON", "PC-UPLOAD-TEST");
                // A URL upload in the web service's fields: MAC, UPL, user, computer, type 2,
                // pending, count, time, first and last id, then the record.
                upload.SendText(string.Join("\v", "00-11-22-33-44-55", "UPL", "upuser", "PC-UPLOAD-TEST", "2", "0", "1", "2026-12-13 10:00:00", "1", "1",
                    "0", "http://upload.example/page", "upload", "upload.example", "2026-12-13 09:05:00", "120", "1", "90", "7", "0", "0"));
                Assert.NotNull(upload.Expect("UPL", "Process_Upload_Success"));
                Assert.Equal("upload.example", server.Scalar("SELECT DOMAIN_URL FROM URL_LOG_TABLE WHERE COMPUTER_USER_ID = @p0 AND URL = 'http://upload.example/page'", computerUser));
                // The Upload Status of the BrowseReporter plug-in reads the result from the computer.
                Assert.Equal("Process_Upload_Success", server.Scalar("SELECT UPLOAD_MESSAGE FROM REPORTER_TABLE WHERE OBJECT_ID = @p0 AND OBJECT_TYPE = 1", computer));
            }
        }

        [Fact]
        public void UnregisteredInstall_SendsTheClientNoLicensedSolution()
        {
            using (var client = Client("PC-LICENCE-TEST"))
            {
                string[] lcm = client.Expect("CWRE", "LCM");
                Assert.NotNull(lcm);
                Assert.Equal(new[] { "0", "0", "0", "0", "0" }, new[] { lcm[3], lcm[4], lcm[5], lcm[6], lcm[7] });
            }
        }
        /// <summary>A registration row's decrypted value, once the daily check has counted it.</summary>
        private string CheckedRegistration(int solution, string column)
        {
            Assert.Null(server.ScheduleError("registration"));
            Func<string, string> read = c => server.Crypto.DecryptString(Convert.ToString(server.Scalar("SELECT " + c + " FROM REGISTRATION_TABLE WHERE SOLUTION = @p0", solution)));
            DateTime accessed;
            Assert.True(server.WaitForSchedule(() => DateTime.TryParse(read("LAST_ACCESSED"), CultureInfo.GetCultureInfo("en-US"), DateTimeStyles.None, out accessed) && accessed.Date == DateTime.Today), "solution " + solution + " not checked");
            return read(column);
        }

        [Fact]
        public void DailyLicenceCheck_CountsTheDaysDownFromTheLastAccess()
        {
            Assert.Equal("7", CheckedRegistration(90, "DAYS_MORE"));
        }

        [Fact]
        public void DailyLicenceCheck_ClockBehindTheLastAccess_CostsOneDay_AndNoDaysComeBack()
        {
            Assert.Equal("9", CheckedRegistration(91, "DAYS_MORE"));
            Assert.Equal("0", server.Crypto.DecryptString(Convert.ToString(server.Scalar("SELECT DAYS_MORE FROM REGISTRATION_TABLE WHERE SOLUTION = 3"))));
            using (var client = Client("PC-EXPIRED-TEST"))
            using (var console = new Peer(8990, server.Crypto))
            {
                Assert.NotNull(client.Expect("CWRE", "LCM"));
                // PowerManager given to the computer, as Manage Computers does; its row has 0 days.
                server.Execute("EXECUTE PROCEDURE COMPUTER_FEATURES_SET_ALL(@p0, 0, 0, 0, 1)", server.Scalar("SELECT COMPUTER_ID FROM COMPUTER_TABLE WHERE COMPUTER_NAME = 'PC-EXPIRED-TEST'"));
                console.Send("CWRE", "CON", "CONSOLE-EXPIRED", "5.4.200", "");
                console.Send("CWRE", "UFS");
                string[] lcm = client.Expect("CWRE", "LCM");
                Assert.NotNull(lcm);
                Assert.Equal("0", lcm[6]);
            }
        }

        [Fact]
        public void ConnectingClient_IsSentItsBrowseControlAndPowerManagerSettings()
        {
            using (var client = Client("PC-SETTINGS-TEST"))
            {
                Assert.NotNull(client.Expect("CWBC", "OST"));
                Assert.NotNull(client.Expect("CWPM", "SHO"));
            }
        }

        [Fact]
        public void NewComputer_GetsALicenceWhileTheRegistrationHasLicencesLeft_AndNonePastTheCount()
        {
            foreach (string name in new[] { "PC-LICENCE-A", "PC-LICENCE-B" })
            {
                server.Execute("DELETE FROM COMPUTER_FEATURES WHERE COMPUTER_ID IN (SELECT COMPUTER_ID FROM COMPUTER_TABLE WHERE COMPUTER_NAME = @p0)", name);
                server.Execute("DELETE FROM COMPUTER_TABLE WHERE COMPUTER_NAME = @p0", name);
            }
            // The PowerManager registration (the fixture's row) given 30 days and one licence more
            // than are in use, and put back after: deleting a registration row clears its module's
            // settings and logs (CLEAR_SOLUTION_SETTINGS).
            int used = Convert.ToInt32(server.Scalar("SELECT COUNT(*) FROM COMPUTER_FEATURES WHERE EPM = '1'"));
            object days = server.Scalar("SELECT DAYS_MORE FROM REGISTRATION_TABLE WHERE SOLUTION = 3");
            server.Execute("UPDATE REGISTRATION_TABLE SET NO_OF_LICENCES = @p0, DAYS_MORE = @p1, MODE_OF_LICENCE = '0', VERSION = '5' WHERE SOLUTION = 3",
                server.Crypto.EncryptString(Convert.ToString(used + 1)), server.Crypto.EncryptString("30"));
            try
            {
                using (var first = Client("PC-LICENCE-A"))
                {
                    string[] lcm = first.Expect("CWRE", "LCM");
                    Assert.NotNull(lcm);
                    Assert.Equal("1", lcm[6]);
                    using (var second = Client("PC-LICENCE-B"))
                    {
                        lcm = second.Expect("CWRE", "LCM");
                        Assert.NotNull(lcm);
                        Assert.Equal("0", lcm[6]);
                        Assert.Equal("1", Convert.ToString(server.Scalar("SELECT INC_PM FROM COMPUTER_FEATURES F JOIN COMPUTER_TABLE C ON C.COMPUTER_ID = F.COMPUTER_ID WHERE C.COMPUTER_NAME = 'PC-LICENCE-B'")));
                    }
                }
            }
            finally
            {
                server.Execute("UPDATE REGISTRATION_TABLE SET DAYS_MORE = @p0 WHERE SOLUTION = 3", days);
            }
        }

        [Fact]
        public void ComputerNameHeldByAnotherMac_IsReportedToTheConsoleAsADuplicate()
        {
            using (var console = new Peer(8990, server.Crypto))
            using (var client = Client("PC-DUPLICATE-TEST"))
            {
                console.Send("CWRE", "CON", "CONSOLE-DCN", "5.4.200", "");
                Assert.NotNull(client.Expect("CWRE", "CST"));
                using (var other = new Peer(8991, server.Crypto))
                {
                    other.Send("CWRE", "CON", "PC-DUPLICATE-TEST", "00-11-22-33-44-99", "127.0.0.1", "5.4.200", "");
                    Assert.NotNull(other.Expect("CWRE", "DUP"));
                    string[] dcn = console.Expect("CWRE", "DCN");
                    Assert.NotNull(dcn);
                    Assert.Equal("PC-DUPLICATE-TEST", dcn[3]);
                }
            }
        }

        [Fact]
        public void ClientIsOfferedTheUpgrade_WhenAutomaticUpgradeIsOnAndAClientPatchIsStored()
        {
            object before = server.Scalar("SELECT AUTO_UPGRADE FROM SETTINGS_TABLE");
            server.Execute("DELETE FROM COMPUTER_PATCH_TABLE WHERE COMPUTER_ID IN (SELECT COMPUTER_ID FROM COMPUTER_TABLE WHERE COMPUTER_NAME = 'PC-UPGRADE-TEST')");
            // As Tools, Automatic Upgrade stores it, and a patch for the clients as its set-up records it.
            server.Execute("UPDATE SETTINGS_TABLE SET AUTO_UPGRADE = 1, CLIENT_PATCH_PATH = '/srv/client/cwPatch.exe'");
            server.Execute("EXECUTE PROCEDURE PATCH_HISTORY_PUT(1, '5.4.200', '5.4.200.2', 1, 0)");
            try
            {
                using (var client = Client("PC-UPGRADE-TEST"))
                {
                    string[] upgrade = client.Expect("CWRE", "UPG");
                    Assert.NotNull(upgrade);
                    Assert.Equal("/srv/client/cwPatch.exe", upgrade[3]);
                    Assert.Equal(1, Convert.ToInt32(server.Scalar("SELECT SENT_COUNT FROM COMPUTER_PATCH_GET_COUNT('PC-UPGRADE-TEST')")));
                }
            }
            finally
            {
                server.Execute("DELETE FROM PATCH_HISTORY_TABLE WHERE NEW_VERSION = '5.4.200.2'");
                server.Execute("UPDATE SETTINGS_TABLE SET AUTO_UPGRADE = @p0", before);
            }
        }

        [Fact]
        public void ScheduledReport_IsMailedToTheLocalSmtpServer_AsAnExpiredEvaluation()
        {
            // Without an AccessPatrol registration the licence check turns the scheduled report
            // into the evaluation-expired notice.
            Assert.Null(server.ScheduleError("report"));
            Assert.True(server.WaitForSchedule(() => !server.Smtp.Messages.IsEmpty), "no mail by " + server.ScheduleTime);
            string mail;
            server.Smtp.Messages.TryPeek(out mail);
            Assert.Contains("RCPT TO:<admin@localhost>", mail);
            Assert.Contains("Subject: AccessPatrol Evaluation Expired", mail);
        }

        /// <summary>
        /// AccessPatrol registered for 30 days (the fixture's PowerManager row lent to it and put
        /// back, as the licence test lends it): the report profile mailed at the next minute, as
        /// the Email Reports screen stores the schedule and tells the server (AES), comes with the
        /// report of the devices a user of a computer accessed today.
        /// </summary>
        [Fact]
        public void ScheduledReport_OfARegisteredAccessPatrol_IsMailedWithTheDevicesAccessed()
        {
            // The fixture's schedule ran first, unregistered.
            Assert.True(server.WaitForSchedule(() => !server.Smtp.Messages.IsEmpty), "no mail by " + server.ScheduleTime);
            using (var client = Client("PC-AP-REPORT"))
            using (var console = new Peer(8990, server.Crypto))
            {
                Assert.NotNull(client.Expect("CWBC", "OST"));
                client.Send("CWRE", "USR", "apuser", "PC-AP-REPORT", "1", "");
                Assert.NotNull(client.Expect("CWBC", "OST"));
                object computer = server.Scalar("SELECT COMPUTER_ID FROM COMPUTER_TABLE WHERE COMPUTER_NAME = 'PC-AP-REPORT'");
                object computerUser = server.Scalar("SELECT COMPUTER_USER_ID FROM COMPUTER_USER_TABLE WHERE COMPUTER_ID = @p0", computer);
                object days = server.Scalar("SELECT DAYS_MORE FROM REGISTRATION_TABLE WHERE SOLUTION = 3");
                try
                {
                    server.Execute("UPDATE REGISTRATION_TABLE SET SOLUTION = 0, DAYS_MORE = @p0 WHERE SOLUTION = 3", server.Crypto.EncryptString("30"));
                    // AccessPatrol given to the computer, as Manage Computers does.
                    server.Execute("EXECUTE PROCEDURE COMPUTER_FEATURES_SET_ALL(@p0, 0, 0, 1, 0)", computer);
                    server.Execute("INSERT INTO DEVICE_LOG_TABLE (DEVICE_SNO, DEVICE_TYPE, DEVICE_CATEGORY, DEVICE_NAME, ACCESS_TIME, DEVICE_PERMISSION, COMPUTER_USER_ID) VALUES (@p0, 'USB', 'Mass Storage', 'Cruzer 003', CURRENT_TIMESTAMP, 0, @p0)", computerUser);
                    DateTime t = DateTime.Now.AddSeconds(70);
                    DateTime at = new DateTime(t.Year, t.Month, t.Day, t.Hour, t.Minute, 0);
                    server.Execute("EXECUTE PROCEDURE EMAIL_PUT_SCHEDULER_AP(0, 'registered@localhost', @p0, 0, 1, 0, @p1)", server.Scalar("SELECT PROFILE_ID FROM PROFILE_PUT_AP(@p0, 0)", "srv003 devices"), at);
                    console.Send("CWRE", "CON", "CONSOLE-AES", "5.4.200", "");
                    console.Send("BRIDAVEL", "AES", "1");
                    string mail = null;
                    Assert.True(server.WaitForSchedule(() => (mail = server.Smtp.Messages.FirstOrDefault(m => m.Contains("RCPT TO:<registered@localhost>"))) != null, at), "no mail by " + at);
                    Assert.Contains("Subject: srv003 devices - All Devices Accessed - ", mail);
                    // The report exported as PDF (the stand-in's tab-separated text), in base64.
                    Match report = Regex.Match(mail, "filename=\"srv003 devices - All Devices Accessed - [^\"]*\\.pdf\"\\s+([A-Za-z0-9+/=\\s]+)");
                    Assert.True(report.Success, mail);
                    Assert.Contains("PC-AP-REPORT\tapuser\tUSB\tMass Storage\tCruzer 003\t", Encoding.ASCII.GetString(Convert.FromBase64String(report.Groups[1].Value)));
                }
                finally
                {
                    server.Execute("UPDATE REGISTRATION_TABLE SET SOLUTION = 3, DAYS_MORE = @p0 WHERE SOLUTION = 0", days);
                    server.Execute("EXECUTE PROCEDURE COMPUTER_FEATURES_SET_ALL(@p0, 0, 0, 0, 0)", computer);
                    server.Execute("DELETE FROM DEVICE_LOG_TABLE WHERE COMPUTER_USER_ID = @p0", computerUser);
                    server.Execute("DELETE FROM EMAIL_SCHEDULER_TABLE_AP WHERE EMAIL_ADDRESSES = 'registered@localhost'");
                }
            }
        }

        [Fact]
        public void ScheduledBackup_WritesTheDatabaseBackupFile()
        {
            Assert.Null(server.ScheduleError("backup"));
            Assert.True(server.WaitForSchedule(() => Directory.GetFiles(QuavaTiaServer.BackupDir, "*.CWD").Length > 0), "no backup by " + server.ScheduleTime);
            Assert.True(new FileInfo(Directory.GetFiles(QuavaTiaServer.BackupDir, "*.CWD")[0]).Length > 0);
        }
        /// <summary>
        /// A weekly backup for today's weekday, run by the server's schedule (ProcessDatabaseBackups)
        /// after the fixture's daily one: a backup made earlier today is not made again, one made a
        /// week ago (the same weekday) is. The fixture's schedule is put back after.
        /// </summary>
        [Fact]
        public void ScheduledWeeklyBackup_RunsOncePerScheduledDay()
        {
            Assert.True(server.WaitForSchedule(() => Directory.GetFiles(QuavaTiaServer.BackupDir, "*.CWD").Length > 0), "no backup by " + server.ScheduleTime);
            string dir = "/tmp/srv003-weekly-" + Process.GetCurrentProcess().Id + "/";
            Directory.CreateDirectory(dir);
            Process.Start("chmod", "777 " + dir).WaitForExit();
            object last = server.Scalar("SELECT BACKUP_LAST_SCH_TIME FROM SETTINGS_TABLE");
            try
            {
                server.Execute("EXECUTE PROCEDURE SETTINGS_SET_BACKUP_SCH(1, 2, @p0, @p1, @p2)", 1 << (int)DateTime.Today.DayOfWeek, server.ScheduleTime.TimeOfDay, dir);
                server.Execute("UPDATE SETTINGS_TABLE SET BACKUP_LAST_SCH_TIME = @p0", DateTime.Now.AddMinutes(-5));
                new QuavaTia.cwFunc().ProcessDatabaseBackups();
                Assert.Empty(Directory.GetFiles(dir, "*.CWD"));
                server.Execute("UPDATE SETTINGS_TABLE SET BACKUP_LAST_SCH_TIME = @p0", DateTime.Now.AddDays(-7));
                new QuavaTia.cwFunc().ProcessDatabaseBackups();
                Assert.Single(Directory.GetFiles(dir, "*.CWD"));
            }
            finally
            {
                server.Execute("EXECUTE PROCEDURE SETTINGS_SET_BACKUP_SCH(1, 1, 0, @p0, @p1)", server.ScheduleTime.TimeOfDay, QuavaTiaServer.BackupDir);
                server.Execute("UPDATE SETTINGS_TABLE SET BACKUP_LAST_SCH_TIME = @p0", last);
                Directory.Delete(dir, true);
            }
        }

        /// <summary>
        /// The hour slots as 24-hour text under a culture with other AM/PM designators and time
        /// separator (fi-FI: "ap." / "ip.", "."), as under en-US; the thread keeps its culture.
        /// </summary>
        [Fact]
        public void HourSlotTimes_AreTheSameUnderACultureWithOtherDesignators()
        {
            CultureInfo before = Thread.CurrentThread.CurrentCulture;
            try
            {
                Thread.CurrentThread.CurrentCulture = CultureInfo.GetCultureInfo("fi-FI");
                string start = "", stop = "";
                QuavaTia.clsTime.getTime(13, ref start, ref stop);
                Assert.Equal("13:00:00 14:00:00", start + " " + stop);
                QuavaTia.clsTime.getTime(0, ref start, ref stop);
                Assert.Equal("00:00:00 01:00:00", start + " " + stop);
                Assert.Equal("fi-FI", Thread.CurrentThread.CurrentCulture.Name);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = before;
            }
        }

        /// <summary>
        /// The report condition of a group key (type 2) whose child groups come back empty (a group
        /// no longer in GROUP_TABLE, as a saved profile may name): both IN lists take "0" as the
        /// member lists do, in the BrowseReporter and the AccessPatrol report options.
        /// </summary>
        [Fact]
        public void ReportCondition_OfAGroupWithNoChildGroupsFound_HasNoEmptyInList()
        {
            const int missingGroup = 999999;
            Assert.Equal(0, Convert.ToInt32(server.Scalar("SELECT COUNT(*) FROM GROUP_TABLE WHERE GROUP_ID = @p0", missingGroup)));
            Type br = typeof(QuavaTia.cwFunc).Assembly.GetType("QuavaTia.galteRen.clsReportOptions");
            var brKeys = new System.Collections.Hashtable { { new QuavaTia.galteRen.puIDKey(missingGroup, 2), new Microsoft.VisualBasic.Collection() } };
            object[] args = { brKeys, true, true };
            string condition = (string)br.GetMethod("getPCUserCondition").Invoke(Activator.CreateInstance(br, true), args);
            Assert.Contains("GV.GROUP_ID IN (0) OR GV.PARENT_ID IN (0)", condition);
            Assert.DoesNotContain("()", condition);
            var apKeys = new System.Collections.Hashtable { { new QuavaTia.bridaVel.puIDAPKey(missingGroup, 2), new Microsoft.VisualBasic.Collection() } };
            condition = new QuavaTia.bridaVel.clsAPReportOptions().getPCUserCondition(apKeys, true, 0, 0);
            Assert.Contains("GV.GROUP_ID IN (0) OR GV.PARENT_ID IN (0)", condition);
            Assert.DoesNotContain("()", condition);
        }

        [Fact]
        public void ScheduledShutdown_IsSentToTheComputersOfTheGroup()
        {
            Assert.Null(server.ScheduleError("power"));
            string[] shutdown = server.PowerClient.Expect("CWPM", "SHT", (int)(server.ScheduleTime.AddSeconds(40) - DateTime.Now).TotalMilliseconds);
            Assert.NotNull(shutdown);
            Assert.Equal("1", shutdown[3]);
            Assert.Equal("Shutting down", shutdown[5]);
        }

        [Fact]
        public void ScheduledAutoDelete_RemovesTheLogsOlderThanItsDays()
        {
            Assert.Null(server.ScheduleError("delete"));
            Assert.True(server.WaitForSchedule(() => Convert.ToInt32(server.Scalar("SELECT COUNT(*) FROM URL_LOG_TABLE WHERE URL = 'http://old.example/'")) == 0), "old log still there after " + server.ScheduleTime);
            Assert.Equal(1, Convert.ToInt32(server.Scalar("SELECT COUNT(*) FROM URL_LOG_TABLE WHERE URL = 'http://new.example/'")));
        }
    }
}
