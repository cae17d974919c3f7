using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using BelreRix;
using Microsoft.Win32;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The console's client screens, opened through its menus and notices, against the running
    /// server (BelreRixServer) and CWNPFB: automatic upgrade, client restart schedule, redirect
    /// clients, local and remote install, the welcome screen and the client installation notice.
    /// </summary>
    public class BelreRixClientTests : IClassFixture<BelreRixServer>
    {
        private readonly BelreRixServer console;
        private readonly frmMain main;

        public BelreRixClientTests(BelreRixServer console)
        {
            this.console = console;
            main = Config.g_frmMain;
        }

        private static void Click(Control form, string name)
        {
            ((Button)form.Controls.Find(name, true)[0]).PerformClick();
        }

        /// <summary>A client computer connects to the server (and is sent its settings).</summary>
        private Peer Connect(string name)
        {
            var client = new Peer(8991, console.Crypto);
            client.Send("CWRE", "CON", name, "00-11-22-33-44-07", "127.0.0.1", "5.4.200", name);
            Assert.NotNull(client.Expect("CWRE", "CST"));
            return client;
        }

        /// <summary>
        /// Tools, Automatic Upgrade shows the installer's client paths while the table has none,
        /// and stores the settings where the server reads them (SETTINGS_GET_CLIENT_INFO) and the
        /// console's registry values.
        /// </summary>
        [Fact]
        public void AutomaticUpgradeSettingsAreStoredWhereTheServerReadsThem()
        {
            BelreRixConsole.Execute("UPDATE SETTINGS_TABLE SET AUTO_UPGRADE = 0, CLIENT_PATH = NULL, CLIENT_PATH_64 = NULL, CLIENT_PATCH_PATH = NULL, REBOOT = 0");
            using (RegistryKey k = Registry.LocalMachine.CreateSubKey(BelreRixConsole.ConsoleKey))
            {
                k.SetValue("ClientInstallPath", "/srv/client/cwclient.exe");
            }
            string shown = null;
            BelreRixServer.Answer<frmAutoUpgrade>(f =>
            {
                shown = f.txtClientPath.Text;
                f.chkAutoUpgrade.Checked = true;
                f.chkReboot.Checked = true;
                f.txtClientPath64.Text = "/srv/client/cwclient64.msi";
                f.txtPatchPath.Text = "/srv/client/cwPatch.exe";
                Click(f, "btnOK");
                return true;
            }, DialogResult.OK);
            main.toolStripMenuItem1.PerformClick();
            Assert.Equal("/srv/client/cwclient.exe", shown);
            System.Data.DataTable server = new QuavaTia.cwFunc().getClientHandShakeInfo();
            Assert.Equal("1 1 /srv/client/cwclient.exe /srv/client/cwclient64.msi /srv/client/cwPatch.exe",
                string.Join(" ", new[] { "AUTO_UPGRADE", "REBOOT", "CLIENT_PATH", "CLIENT_PATH_64", "CLIENT_PATCH_PATH" }.Select(c => Convert.ToString(server.Rows[0][c]).Trim())));
            Assert.Equal("/srv/client/cwPatch.exe", registry.clientPatchPath);
        }

        /// <summary>
        /// Tools, Client Restart Schedule stores the schedule, and the server sends it to the
        /// connected clients (CRO: restart, daily/weekly, time).
        /// </summary>
        [Fact]
        public void ClientRestartScheduleIsStoredAndSentToTheClients()
        {
            BelreRixConsole.Execute("UPDATE SETTINGS_TABLE SET ENABLE_RESTART_CLIENT = 0");
            using (Peer client = Connect("PC-009-CRO"))
            {
                // A user logs on at it: the server sends the schedule to the computers with a user.
                // (after the settings of the connection and then of the log-on)
                Assert.NotNull(client.Expect("CWBC", "OST"));
                client.Send("CWRE", "USR", "user009", "PC-009-CRO", "1", "");
                Assert.NotNull(client.Expect("CWBC", "OST"));
                BelreRixServer.Answer<frmClientOptions>(f =>
                {
                    f.chkRestart.Checked = true;
                    f.cboSchedule.SelectedIndex = 1;
                    f.dtpStart.Value = DateTime.Today.AddHours(22).AddMinutes(30);
                    Click(f, "btnOK");
                    return true;
                }, DialogResult.OK);
                main.mnuClientRestartSchedule.PerformClick();
                // A client is sent the schedule when it connects, too: the new one restarts.
                string[] options = client.Expect("CWRE", "CRO", 20000, f => f[3] == "1");
                Assert.NotNull(options);
                Assert.Equal("1 2", options[3] + " " + options[4]);
                Assert.Equal(new TimeSpan(22, 30, 0), Convert.ToDateTime(options[5]).TimeOfDay);
            }
        }

        /// <summary>
        /// Tools, Redirect Clients: the server passes the new server and the passwords on to the
        /// given computer by UDP on its client port.
        /// </summary>
        [Fact]
        public void RedirectClientsIsPassedOnToTheComputers()
        {
            using (var udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, 8991)))
            {
                BelreRixServer.Answer<frmGetClients>(f =>
                {
                    f.txtServer.Text = "SRV-009";
                    f.txtComputers.Text = "127.0.0.1";
                    f.txtPassword.Text = "new009";
                    f.txtOldPassword.Text = "old009";
                    Click(f, "btnOK");
                    return true;
                }, DialogResult.OK);
                main.RedirectClientsMenuItem.PerformClick();
                var received = udp.ReceiveAsync();
                Assert.True(BelreRixServer.PumpUntil(() => received.IsCompleted), "nothing sent to the computer");
                string text = Encoding.Unicode.GetString(received.Result.Buffer);
                string[] fields = console.Crypto.DecryptString(text.Substring(8)).Split('\v');
                Assert.Equal("RST", fields[2]);
                Assert.Equal("SRV-009 8991 new009 old009", string.Join(" ", fields.Skip(4).Take(4)));
            }
        }

        /// <summary>Tools, Local Install starts the client package the registry names.</summary>
        [Fact]
        public void LocalInstallStartsTheClientPackage()
        {
            string dir = Path.Combine(Path.GetTempPath(), "client009");
            Directory.CreateDirectory(dir);
            string package = Path.Combine(dir, "cwclient64.msi");
            string started = Path.Combine(dir, "started");
            File.Delete(started);
            File.WriteAllText(package, "#!/bin/sh\ntouch '" + started + "'\n");
            Process.Start("chmod", "+x '" + package + "'").WaitForExit();
            using (RegistryKey k = Registry.LocalMachine.CreateSubKey(BelreRixConsole.ConsoleKey))
            {
                k.SetValue("ClientInstallPath64", package);
            }
            BelreRixServer.Answer<frmLocalClientInstall>(f => { Click(f, "btnInstall"); return true; }, DialogResult.OK);
            main.LocalInstallToolStripMenuItem.PerformClick();
            Assert.True(BelreRixServer.PumpUntil(() => File.Exists(started)), "the package was not started");
        }

        /// <summary>
        /// Tools, Install Client Remotely: the computers chosen and the server and password
        /// entered are handed on to the last step.
        /// </summary>
        [Fact]
        public void RemoteInstallHandsOnTheChosenComputersAndTheServer()
        {
            string[] chosen = null;
            BelreRixServer.Answer<frmRemoteFirst>(f => true, DialogResult.OK);
            BelreRixServer.Answer<frmInstSecond>(f =>
            {
                f.txtComputer.Text = "PC-009-REMOTE";
                Click(f, "btnAdd");
                Click(f, "btnNext");
                return true;
            }, DialogResult.OK);
            BelreRixServer.Answer<frmInstThird>(f =>
            {
                f.txtServer.Text = "SRV-009";
                f.txtPassword.Text = "pass009";
                Click(f, "btnNext");
                return true;
            }, DialogResult.OK);
            BelreRixServer.Answer<frmInstLast>(f => (chosen = f.lstComputers.Items.Cast<string>().ToArray()) != null, DialogResult.Cancel);
            main.InstallClientRemotelytoolStripMenuItem.PerformClick();
            Assert.Equal(new[] { "PC-009-REMOTE" }, chosen);
            Assert.Equal("SRV-009 pass009", Config.g_strServer + " " + Config.g_strPass);
            Assert.Null(Config.g_frmLast);
        }

        /// <summary>The welcome screen's choice not to show it again is kept.</summary>
        [Fact]
        public void WelcomeScreenIsNotShownAgainOnceUnchecked()
        {
            BelreRixConsole.ClosesNotices = false;
            try
            {
                Config.g_objOptions.SetWelcomeScreenStatus((int)WelcomeScreenStatus.ENABLE);
                BelreRixServer.Answer<frmWelcomeScreen>(f => !(f.chkShowAgain.Checked = false), DialogResult.OK);
                main.DisplayWelcomeScreen();
                Assert.Equal((int)WelcomeScreenStatus.DISABLE, Config.g_objOptions.GetWelcomeScreenStatus());
            }
            finally
            {
                BelreRixConsole.ClosesNotices = true;
            }
        }

        /// <summary>
        /// The notice that no client is installed yet closes by itself once a client connects.
        /// </summary>
        [Fact]
        public void ClientInstallationNoticeClosesWhenAClientConnects()
        {
            BelreRixConsole.ClosesNotices = false;
            Peer client = null;
            try
            {
                var connect = new System.Threading.Thread(() =>
                {
                    BelreRixServer.PumpUntil(() => Config.g_frmClientInstallMessage != null && Config.g_frmClientInstallMessage.Visible);
                    client = Connect("PC-009-INC");
                });
                connect.Start();
                var watch = Stopwatch.StartNew();
                // Left open, it is closed after a while so that the test fails instead of waiting.
                BelreRixServer.Answer<frmClientInstallMessage>(f => watch.Elapsed > TimeSpan.FromSeconds(15), DialogResult.Cancel, 30000);
                frmMain.SetMessages((int)Config.enumMessage.MSG_CLIENT_INSTALLATION);
                connect.Join();
                Assert.True(watch.Elapsed < TimeSpan.FromSeconds(15), "the notice stayed open");
                Assert.Null(Config.g_frmClientInstallMessage);
            }
            finally
            {
                BelreRixConsole.ClosesNotices = true;
                if (client != null)
                {
                    client.Dispose();
                }
            }
        }
    }
}
