using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BelreRix;
using FirebirdSql.Data.FirebirdClient;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The PowerManager plug-in (Addins\ZensaVia.dll) as CWPluginManager creates it once the
    /// licence check let it through (an unlicensed install never loads it): loaded by
    /// Assembly.LoadFile, MelreTec.PMAddin cast to the new contract, initialised with a recording
    /// console and told the selected node, the PC group 2001 ("Group 002").
    /// </summary>
    public class MelreTecAddin : IDisposable
    {
        public const int GroupId = 2001;
        public const string GroupName = "Group 002";
        public readonly PlugInConsole Console = new PlugInConsole();
        public readonly InterfaceAddinNew Addin;

        public MelreTecAddin()
        {
            Dispose();
            Assembly asm = Assembly.LoadFile(Path.Combine(Programs.BuildDir, "Addins", "ZensaVia.dll"));
            Addin = (InterfaceAddinNew)Activator.CreateInstance(asm.GetType("MelreTec.PMAddin"));
            InterfaceApplication app = Console;
            Addin.InitializeAddin(ref app, 1, true);
            Addin.LocalCultureInfo(new CultureInfo("en-US"));
            Select(0, GroupId);
        }

        /// <summary>Selects the group (image 0) or one of its PCs (image 3) in the console.</summary>
        public void Select(int image, int objectId)
        {
            Addin.FromConsole(0, GroupId, objectId, image, GroupName, 1, "", new TreeView(), new TreeView(), 0, 0, "", "", "", "");
        }

        public ToolStripItem Menu(string name)
        {
            return Console.Panel.Controls.OfType<MenuStrip>().Single().Items[name];
        }

        /// <summary>The last message sent to the server, its Chr(11) separators as '|'.</summary>
        public string LastSent
        {
            get { return Console.Sent.Count == 0 ? "" : Console.Sent.Last().Replace('\v', '|'); }
        }

        public void Dispose()
        {
            try
            {
                foreach (string sql in new[] { "DELETE FROM GROUP_SHT_SCHEDULER_TABLE WHERE GROUP_ID = @p0", "DELETE FROM GROUP_SHUTDOWN_DETAILS WHERE GROUP_ID = @p0" })
                    BelreRixConsole.Execute(sql, GroupId);
            }
            catch (FbException)
            {
            }
        }
    }

    public class MelreTecTests : IClassFixture<MelreTecAddin>
    {
        private readonly MelreTecAddin pm;

        public MelreTecTests(MelreTecAddin addin)
        {
            pm = addin;
            pm.Select(0, MelreTecAddin.GroupId);
        }

        private static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        [Fact]
        public void ShutdownAsksThenSendsTheCommandForTheSelectedPC()
        {
            pm.Select(3, 77);
            var asked = Dialogs.Run(() => pm.Menu("mnuShutdown").PerformClick());
            Assert.Single(asked);
            Assert.Equal("|CWPM|SHT|2001|77|0|1|", pm.LastSent);
        }

        [Fact]
        public void WakeOnLanIsSentForTheGroup()
        {
            pm.Menu("mnuWakeOnLAN").PerformClick();
            Assert.Equal("|CWPM|WOL|2001|0|0|", pm.LastSent);
        }

        [Fact]
        public void ShutdownOptionsAreSentForTheGroup()
        {
            pm.Menu("mnuShutdownOptions").PerformClick();
            Assert.Equal("|CWPM|SHO|2001|0|0|", pm.LastSent);
        }

        [Fact]
        public void LockAndUnlockAreSentForTheSelectedPC()
        {
            pm.Select(3, 77);
            pm.Menu("mnuLock").PerformClick();
            Assert.Equal("|CWPM|LCK|77|1|" + Environment.MachineName + "|", pm.LastSent);
            pm.Menu("mnuUnlock").PerformClick();
            Assert.Equal("|CWPM|LCK|77|0|" + Environment.MachineName + "|", pm.LastSent);
        }

        /// <summary>
        /// The power scheduler opens on the selected group. Its schedules are not driven here: the
        /// schedule procedures keep SCH_TIME as a time of day in text ("18:00";
        /// GROUP_GET_SHUTDOWN_SCH_PM prefixes '1970-1-1 '), while the base schema's column is a
        /// TIMESTAMP, so adding and listing fail on this database.
        /// </summary>
        [Fact]
        public void TheMenuOpensThePowerSchedulerAndCopySettings()
        {
            foreach (var screen in new[] { new[] { "mnuPowerScheduler", "frmPowerScheduler" }, new[] { "mnuCopySettings", "frmCopySettings" } })
            {
                string opened = null;
                Dialogs.Run(() => pm.Menu(screen[0]).PerformClick(), f =>
                {
                    opened = f.GetType().Name;
                    f.Close();
                    return true;
                });
                Assert.True(screen[1] == opened, screen[0] + ": " + string.Join(" | ", pm.Console.Logs));
            }
        }
    }
}

namespace Tests
{
    /// <summary>
    /// The console's plug-in manager finds the AccessPatrol and PowerManager plug-ins in Addins\
    /// beside the program, creates and joins them as it does after its licence check (an
    /// unlicensed install does not pass it), and their panels and toolbars join the console's.
    /// </summary>
    public class PlugInManagerTests : IClassFixture<BelreRixConsole>
    {
        [ConsoleFact]
        public void TheConsoleLoadsAccessPatrolAndPowerManager()
        {
            BelreRix.frmMain main = BelreRix.Config.g_frmMain;
            string addins = Path.Combine(Application.StartupPath, "Addins");
            bool linked = !Directory.Exists(addins);
            if (linked)
            {
                System.Diagnostics.Process.Start("ln", "-s \"" + Path.Combine(Programs.BuildDir, "Addins") + "\" \"" + addins + "\"").WaitForExit();
            }
            try
            {
                using (Microsoft.Win32.RegistryKey k = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Wow6432Node\BelreRix\obneTix"))
                {
                    k.SetValue("Items", "PM|AP|BR|BC");
                }
                foreach (string module in new[] { "AccessPatrol", "PowerManager" })
                {
                    using (Microsoft.Win32.RegistryKey k = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Wow6432Node\BelreRix\Plugin\" + module))
                    {
                        k.SetValue("Installed", "1");
                        k.SetValue("Version", "5.4.200.0");
                    }
                }
                BelreRix.CWPluginManager plugins = main.m_PluginManager;
                Assert.True(plugins.LoadPlugins());
                Assert.True(plugins.LoadAddAddinAssemblyInfo("Addins"));
                foreach (string dll in new[] { "CalsaRix.dll", "ZensaVia.dll" })
                {
                    int index = plugins.GetAddinIndex(dll);
                    Assert.True(index >= 0, dll);
                    Assert.True(plugins.AddinInfoArray[index].FrameworkAddin != null || plugins.AddinInfoArray[index].FrameworkAddinNew != null, dll);
                }
                // AccessPatrol's panel carries tag 0, PowerManager's 3.
                Assert.Contains(main.flpMainPanel.Controls.OfType<FlowLayoutPanel>(), p => (string)p.Tag == "0");
                Assert.Contains(main.flpMainPanel.Controls.OfType<FlowLayoutPanel>(), p => (string)p.Tag == "3");
            }
            finally
            {
                if (linked)
                {
                    File.Delete(addins);
                }
            }
        }
    }
}
