using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using braleMex;
using Microsoft.Win32;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The updater's jobs against a small update server on 127.0.0.1 that serves Updates.xml and
    /// one patch, an installer script that records its arguments.
    /// </summary>
    public class braleMexTests : IDisposable
    {
        const string PatchName = "cwPatch_5.4.200.2.exe";
        readonly HttpListener server = new HttpListener();
        readonly string marker = Path.Combine(Path.GetTempPath(), "bralemex-installed.txt");
        readonly string patchDir = Path.Combine(Application.StartupPath, "Patch");
        readonly RegistryKey key;
        readonly object[] saved;
        string updates = "";
        int delayMs = 0;

        public braleMexTests()
        {
            string url = "http://127.0.0.1:" + FreePort() + "/";
            server.Prefixes.Add(url);
            server.Start();
            new Thread(Serve) { IsBackground = true }.Start();
            key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Wow6432Node\BelreRix\miraLix", true)
                ?? Registry.LocalMachine.CreateSubKey(@"SOFTWARE\BelreRix\miraLix");
            saved = new[] { key.GetValue("Product_Version"), key.GetValue("UpdateServer") };
            key.SetValue("Product_Version", "5.4.200.0");
            key.SetValue("UpdateServer", url);
            File.Delete(marker);
            File.Delete(Path.Combine(patchDir, PatchName));
        }

        static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        public void Dispose()
        {
            server.Close();
            // The values the installed programs had before the test.
            string[] names = { "Product_Version", "UpdateServer" };
            for (int i = 0; i < names.Length; i++)
            {
                if (saved[i] == null) key.DeleteValue(names[i], false); else key.SetValue(names[i], saved[i]);
            }
            File.Delete(Path.Combine(patchDir, PatchName));
        }

        void Serve()
        {
            while (server.IsListening)
            {
                HttpListenerContext c;
                try { c = server.GetContext(); } catch { return; }
                try
                {
                    if (c.Request.Url.AbsolutePath == "/Updates.xml")
                    {
                        byte[] xml = Encoding.UTF8.GetBytes(updates);
                        c.Response.OutputStream.Write(xml, 0, xml.Length);
                    }
                    else if (c.Request.Url.AbsolutePath == "/" + PatchName)
                    {
                        byte[] patch = Patch();
                        c.Response.ContentLength64 = patch.Length;
                        for (int i = 0; i < patch.Length; i += 40000)
                        {
                            c.Response.OutputStream.Write(patch, i, Math.Min(40000, patch.Length - i));
                            c.Response.OutputStream.Flush();
                            Thread.Sleep(delayMs);
                        }
                    }
                    else
                    {
                        c.Response.StatusCode = 404;
                    }
                    c.Response.Close();
                }
                catch (Exception)
                {
                }
            }
        }

        byte[] Patch()
        {
            return Encoding.ASCII.GetBytes("#!/bin/sh\nprintf '%s' \"$*\" > " + marker + "\n" + new string('#', 400000) + "\n");
        }

        static void WaitFor(Func<bool> condition, int timeoutMs = 20000, [System.Runtime.CompilerServices.CallerLineNumber] int line = 0)
        {
            var sw = Stopwatch.StartNew();
            while (!condition() && sw.ElapsedMilliseconds < timeoutMs)
            {
                Thread.Sleep(50);
            }
            Assert.True(condition(), "waited at line " + line + ", status: " + Config.g_frmMain.Controls.Find("lblDownloadInfo", true)[0].Text + "/" + Config.g_frmMain.Controls.Find("lblStatusFirst", true)[0].Text + " forms: " + string.Join(";", Application.OpenForms.Cast<Form>().Select(f => f.GetType().Name + ":" + string.Join(",", f.Controls.Cast<Control>().Select(c => c.Text)))));
        }

        /// <summary>
        /// One window thread for the window tests here and in FBtoSQLTests: Mono wakes only one
        /// waiting window thread per message, so a second one can miss its calls.
        /// </summary>
        internal static readonly System.Collections.Concurrent.BlockingCollection<Action> uiWork = StartUiThread();

        static System.Collections.Concurrent.BlockingCollection<Action> StartUiThread()
        {
            var work = new System.Collections.Concurrent.BlockingCollection<Action>();
            var ui = new Thread(() =>
            {
                foreach (Action a in work.GetConsumingEnumerable())
                {
                    a();
                }
            }) { IsBackground = true };
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            return work;
        }

        /// <summary>
        /// Shows the updater's window as Program.Main does.
        /// </summary>
        static frmMain StartUpdater()
        {
            var shown = new ManualResetEvent(false);
            uiWork.Add(() =>
            {
                Config.g_frmMain = new frmMain();
                Config.g_frmMain.Shown += (s, e) => shown.Set();
                Config.g_frmMain.ShowDialog();
            });
            Assert.True(shown.WaitOne(20000));
            return Config.g_frmMain;
        }

        static Control Find(Form form, string name)
        {
            return form.Controls.Find(name, true)[0];
        }

        static bool InFront(Form form, string panel)
        {
            return (bool)form.Invoke(new Func<bool>(() => form.Controls.GetChildIndex(Find(form, panel)) == 0));
        }

        /// <summary>
        /// Mono posts every form's async callbacks to the thread that made its first form; in
        /// this shared test process that may be another test's ended thread, so the updater's
        /// download reports to its own window thread instead, as it does when it runs alone.
        /// </summary>
        class FormContext : SynchronizationContext
        {
            readonly Control control;
            public FormContext(Control control) { this.control = control; }
            public override void Post(SendOrPostCallback d, object state) { control.BeginInvoke(d, state); }
            public override void Send(SendOrPostCallback d, object state) { control.Invoke(d, state); }
        }

        static void Click(Form form, string name)
        {
            form.Invoke(new Action(() =>
            {
                SynchronizationContext.SetSynchronizationContext(new FormContext(form));
                Control c = Find(form, name);
                if (c is LinkLabel link)
                {
                    typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) });
                }
                else
                {
                    ((Button)c).PerformClick();
                }
            }));
        }

        static void Close(Form form)
        {
            if (form.IsHandleCreated)
            {
                form.Invoke(new Action(form.Close));
            }
        }

        [Theory]
        [InlineData("<Updates><Release Version=\"5.4.200\"/><Patch CWVersion=\"5.4.200\" Version=\"5.4.200.0\" File=\"p.exe\"/></Updates>", "No updates were found")]
        [InlineData("<Updates><Release Version=\"5.4.200\"/><Patch CWVersion=\"5.4.100\" Version=\"5.4.200.9\" File=\"p.exe\"/></Updates>", "No updates were found")]
        [InlineData(null, "Unable to connect to the remote server")]
        public void TellsWhenThereIsNoPatchOrNoServer(string list, string status)
        {
            updates = list ?? "";
            if (list == null)
            {
                key.SetValue("UpdateServer", "http://127.0.0.1:" + FreePort() + "/");
            }
            frmMain form = StartUpdater();
            try
            {
                WaitFor(() => Find(form, "btnClose").Text == "OK");
                Assert.Equal(status, Find(form, "lblStatusFirst").Text);
                Assert.True(InFront(form, "pnlFirst"));
            }
            finally
            {
                Close(form);
            }
        }

        [Fact]
        public void OffersANewFullRelease()
        {
            updates = "<Updates><Release Version=\"5.5.0\"/></Updates>";
            frmMain form = StartUpdater();
            try
            {
                WaitFor(() => InFront(form, "pnlFourth"));
            }
            finally
            {
                Close(form);
            }
        }

        [Fact]
        public void DownloadsThePatchWithProgressAndInstallsIt()
        {
            updates = "<Updates><Release Version=\"5.4.200\"/><Patch CWVersion=\"5.4.200\" Version=\"5.4.200.2\" File=\"" + PatchName + "\"/></Updates>";
            delayMs = 100;
            frmMain form = StartUpdater();
            try
            {
                WaitFor(() => InFront(form, "pnlSecond"));
                Assert.Equal("New updates are found", Find(form, "lblStatusFirst").Text);
                Click(form, "btnOK");
                WaitFor(() => Find(form, "lblDownloadInfo").Text.EndsWith("% completed."));
                WaitFor(() => Find(form, "lnkInstall").Visible);
                string patch = Path.Combine(patchDir, PatchName);
                Assert.Equal(Patch(), File.ReadAllBytes(patch));

                // A downloaded .exe runs on Windows as it is; here it needs the executable bit.
                Process.Start("chmod", "+x \"" + patch + "\"").WaitForExit();
                Click(form, "lnkInstall");
                WaitFor(() => File.Exists(marker) && File.ReadAllText(marker).Contains("cwUpgrade.log"));
                Assert.StartsWith("/C /l*v", File.ReadAllText(marker));
            }
            finally
            {
                Close(form);
            }
        }

        [Fact]
        public void CancelsTheDownloadAndDropsThePartialFile()
        {
            updates = "<Updates><Release Version=\"5.4.200\"/><Patch CWVersion=\"5.4.200\" Version=\"5.4.200.2\" File=\"" + PatchName + "\"/></Updates>";
            delayMs = 500;
            frmMain form = StartUpdater();
            try
            {
                WaitFor(() => InFront(form, "pnlSecond"));
                Click(form, "btnOK");
                WaitFor(() => Find(form, "lblDownloadInfo").Text.EndsWith("% completed."));
                // The cancel link asks first; the test answers Yes.
                Thread answer = BelreRixServer.Answer<Form>(f => f != form, DialogResult.Yes);
                Click(form, "lnkCancel");
                answer.Join();
                WaitFor(() => Find(form, "lblDownloadInfo").Text == "Download cancelled!.");
                Assert.False(File.Exists(Path.Combine(patchDir, PatchName)));
                Assert.False(Find(form, "lnkInstall").Visible);
            }
            finally
            {
                Close(form);
            }
        }
    }
}
