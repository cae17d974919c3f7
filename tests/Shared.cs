using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using BelreRix;
using FirebirdSql.Data.FirebirdClient;
using Microsoft.Win32;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The console as Program.Main sets it up, connected to miraLix (BelreRixServer), on an
    /// install whose installer listed the four plug-ins (obneTix Items, each module's Plugin key)
    /// and left them in Addins\ beside the program: CWPluginManager loads them
    /// (LoadAllAddins(CheckAddinSettings())) and hands them the node selected in the console's
    /// tree (SendtoPlugins). The install is unlicensed; no licence check is passed here. A derived
    /// fixture's field initializers run before the console starts, so the groups it puts into
    /// CWNPFB there are in the console's tree.
    /// </summary>
    public class PlugInServer : BelreRixServer
    {
        private readonly InstalledPlugIns installation = new InstalledPlugIns();
        // BrowseControl was set up at an earlier start (frmBCModeChange's OK kept BCInitialize
        // in the console's key): the first-start mode question is not asked again.
        private readonly CreatedKeys consoleKey = new CreatedKeys(ConsoleKey);
        private readonly bool bcInitialized = SetBCInitialized();

        private static bool SetBCInitialized()
        {
            using (RegistryKey k = Registry.LocalMachine.CreateSubKey(ConsoleKey))
                k.SetValue("BCInitialize", "1");
            return true;
        }

        /// <summary>Puts a fixture's groups (id, name) under the root group, after remove.</summary>
        protected static bool AddGroups(Action remove, params object[][] groups)
        {
            remove();
            foreach (object[] group in groups)
                Execute("INSERT INTO GROUP_TABLE (GROUP_ID, GROUP_NAME, GROUP_TYPE, PARENT_ID) VALUES (@p0, @p1, 0, 1)", group);
            return true;
        }

        public frmMain Main
        {
            get { return Config.g_frmMain; }
        }

        /// <summary>The panel a plug-in handed the console (AddCommandsInfo), by its tag.</summary>
        public FlowLayoutPanel Panel(string tag)
        {
            return Main.flpMainPanel.Controls.OfType<FlowLayoutPanel>().Last(p => (string)p.Tag == tag);
        }

        /// <summary>The node of the computer tree with this id is selected, as a click does.</summary>
        public TreeNode Select(int id, int image = (int)Config.TreeImages.imgGroup)
        {
            TreeNode node = Main.trePC.Nodes.Find(id.ToString(), true).First(n => n.ImageIndex == image);
            Main.tabCW.SelectedIndex = 0;
            Main.trePC.SelectedNode = node.Parent;
            Main.trePC.SelectedNode = node;
            Main.ActiveControl = Main.trePC;
            return node;
        }

        /// <summary>A client computer connects on 8991; it is then one of the group's computers.</summary>
        public Peer Client(string name, string mac, int groupId)
        {
            Peer client = new Peer(8991, Crypto);
            client.Send("CWRE", "CON", name, mac, "127.0.0.1", "5.4.200", name);
            Assert.NotNull(client.Expect("CWRE", "CST"));
            Execute("UPDATE COMPUTER_TABLE SET GROUP_ID = @p0 WHERE COMPUTER_NAME = @p1", groupId, name);
            return client;
        }

        /// <summary>The console's log (what the plug-ins logged through it).</summary>
        public static string Log
        {
            get
            {
                string path = Path.Combine(Application.StartupPath, "Logs", "CWCon.log");
                return File.Exists(path) ? File.ReadAllText(path) : "";
            }
        }

        public override void Dispose()
        {
            base.Dispose();
            consoleKey.Dispose();
            installation.Dispose();
        }
    }

    /// <summary>
    /// Runs a job's dialog: open() shows it modally (as the menu does); a timer in the dialog's
    /// message loop hands each new window to the next step and answers message boxes with Yes (or
    /// OK); one entry is returned for each message box answered.
    /// </summary>
    public static class Dialogs
    {
        public static List<string> Run(Action open, params Func<Form, bool>[] steps)
        {
            var answered = new List<Form>();
            var shown = new List<Form>();
            var earlier = Application.OpenForms.Cast<Form>().ToList();
            int step = 0;
            Exception failure = null;
            bool busy = false;
            DateTime deadline = DateTime.Now.AddSeconds(60);
            var timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (o, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    // Mono may keep the forms of an earlier run in OpenForms (an answered message box hidden).
                    if (!earlier.Contains(f) && !answered.Contains(f) && f.Visible && f.GetType().Name.Contains("MessageBox"))
                    {
                        Button answer = f.Controls.OfType<Button>().FirstOrDefault(b => b.Text.Replace("&", "") == "Yes")
                            ?? f.Controls.OfType<Button>().FirstOrDefault(b => b.Text.Replace("&", "") == "OK");
                        // Answered once its button takes the click.
                        if (answer != null && answer.CanSelect)
                        {
                            answered.Add(f);
                            answer.PerformClick();
                        }
                        return;
                    }
                }
                Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.Modal && !earlier.Contains(f));
                if (top == null)
                    return;
                if (!shown.Contains(top))
                    shown.Add(top);
                if (failure == null && DateTime.Now > deadline)
                    failure = new TimeoutException("the dialog " + top.Name + " did not finish step " + step);
                // A failed step closes the dialogs so that the job returns.
                if (failure != null)
                {
                    if (!busy)
                    {
                        // Closed from the dialog's loop too: a closing question gets answered.
                        busy = true;
                        top.BeginInvoke((Action)(() => { top.Close(); busy = false; }));
                    }
                    return;
                }
                if (busy || step >= steps.Length)
                    return;
                // The step runs from the dialog's message loop, not inside this tick, so that the
                // timer answers a message box that the step's clicks open.
                busy = true;
                top.BeginInvoke((Action)(() =>
                {
                    try
                    {
                        if (steps[step](top))
                            step++;
                    }
                    catch (Exception ex)
                    {
                        failure = failure ?? ex;
                    }
                    finally
                    {
                        busy = false;
                    }
                }));
            };
            timer.Start();
            try
            {
                open();
            }
            finally
            {
                timer.Stop();
                timer.Dispose();
                // The dialogs (some owned by others) are disposed here, not left to the finalizer.
                foreach (Form f in Enumerable.Reverse(shown))
                    f.Dispose();
            }
            if (failure != null)
                throw new Exception("dialog step " + step + " failed", failure);
            Assert.Equal(steps.Length, step);
            return answered.ConvertAll(b => b.Text);
        }

        /// <summary>
        /// The form still loads: its loading panel shows or its loader (threadUser) runs. (Under
        /// Mono the panel may never show: a form's Load runs before the form knows its thread, so
        /// a loader that Load starts finds no Invoke required of the form and skips the panel.)
        /// </summary>
        public static bool Loading(Form form)
        {
            var loader = form.GetType().GetField("threadUser", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)?.GetValue(form) as System.Threading.Thread;
            return Control<Panel>(form, "PnlLoading").Visible || (loader != null && loader.IsAlive);
        }

        public static T Control<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        public static void Click(Form form, string name)
        {
            Control<Button>(form, name).PerformClick();
        }

        /// <summary>A step for the dialog of type T: it waits until that dialog is on top, then drives it.</summary>
        public static Func<Form, bool> On<T>(Action<Form> drive) where T : Form
        {
            return f =>
            {
                if (!(f is T))
                    return false;
                drive(f);
                return true;
            };
        }

        /// <summary>Clicks a link label as the operator does.</summary>
        public static void ClickLink(Form form, string name)
        {
            LinkLabel link = Control<LinkLabel>(form, name);
            typeof(LinkLabel).GetMethod("OnLinkClicked", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) });
        }

        /// <summary>
        /// The save or open dialog a step opened takes the path given. It makes the file's folder
        /// the current one (RestoreDirectory is off); that is put back.
        /// </summary>
        public static bool ChooseFile(Form f, string path)
        {
            if (f.GetType().Name != "DialogForm")
                return false;
            string directory = Environment.CurrentDirectory;
            f.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
            f.Controls.OfType<Button>().Single(b => b.Text.Replace("&", "") == "Save" || b.Text.Replace("&", "") == "Open").PerformClick();
            Environment.CurrentDirectory = directory;
            return true;
        }

        /// <summary>A click that opens a modal dialog: it runs after the step, so that the next step gets the dialog.</summary>
        public static void ClickLater(Form form, Action click)
        {
            form.BeginInvoke(click);
        }
    }

    /// <summary>
    /// A minimal SMTP server on 127.0.0.1 that keeps each message it is given.
    /// </summary>
    public sealed class SmtpCatcher : IDisposable
    {
        private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        public readonly ConcurrentQueue<string> Messages = new ConcurrentQueue<string>();

        public SmtpCatcher()
        {
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public int Port
        {
            get { return ((IPEndPoint)listener.LocalEndpoint).Port; }
        }

        private void Serve()
        {
            try
            {
                while (true)
                {
                    using (TcpClient client = listener.AcceptTcpClient())
                    using (var reader = new StreamReader(client.GetStream(), Encoding.ASCII))
                    using (var writer = new StreamWriter(client.GetStream(), Encoding.ASCII) { NewLine = "\r\n", AutoFlush = true })
                    {
                        writer.WriteLine("220 localhost");
                        string line;
                        var message = new StringBuilder();
                        while ((line = reader.ReadLine()) != null)
                        {
                            string verb = line.Split(' ')[0].ToUpperInvariant();
                            if (verb == "DATA")
                            {
                                writer.WriteLine("354 go on");
                                while ((line = reader.ReadLine()) != null && line != ".")
                                {
                                    message.AppendLine(line);
                                }
                                Messages.Enqueue(message.ToString());
                                writer.WriteLine("250 queued");
                            }
                            else if (verb == "QUIT")
                            {
                                writer.WriteLine("221 bye");
                                break;
                            }
                            else
                            {
                                message.AppendLine(line);
                                writer.WriteLine(verb == "EHLO" ? "250 localhost" : "250 ok");
                            }
                        }
                    }
                }
            }
            catch (SocketException) { }
            catch (ObjectDisposedException) { }
        }

        public void Dispose()
        {
            listener.Stop();
        }
    }

    #region Shared by the tests of the server, console, services and tools

    /// <summary>
    /// Parameterised statements (values as @p0, @p1, ...) on the local CWNPFB, each on a
    /// connection of its own outside any pool.
    /// </summary>
    static class CwDb
    {
        public const string ConnectionString = "User=SYSDBA;Password=DB_PASSWORD_PLACEHOLDER;Database=CWNPFB;DataSource=localhost;Port=3050;Dialect=3;Charset=NONE;Pooling=false";

        public static object Scalar(string sql, params object[] values)
        {
            return Run(sql, values, cmd => cmd.ExecuteScalar());
        }

        public static int Execute(string sql, params object[] values)
        {
            return (int)Run(sql, values, cmd => cmd.ExecuteNonQuery());
        }

        private static object Run(string sql, object[] values, Func<FbCommand, object> run)
        {
            using (var con = new FbConnection(ConnectionString))
            using (var cmd = new FbCommand(sql, con))
            {
                for (int i = 0; i < values.Length; i++)
                {
                    cmd.Parameters.AddWithValue("@p" + i, values[i]);
                }
                con.Open();
                return run(cmd);
            }
        }
    }

    #endregion
}
