using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BelreRix;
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
        // The group that copy settings copies to.
        public const int CopyGroupId = 2002;
        public const string CopyGroupName = "Group 002 copy";
        public readonly PlugInConsole Console = new PlugInConsole();
        public readonly InterfaceAddinNew Addin;

        public MelreTecAddin()
        {
            Dispose();
            foreach (object[] group in new[] { new object[] { GroupId, GroupName }, new object[] { CopyGroupId, CopyGroupName } })
                BelreRixConsole.Execute("INSERT INTO GROUP_TABLE (GROUP_ID, GROUP_NAME, GROUP_TYPE, PARENT_ID) VALUES (@p0, @p1, 0, 1)", group);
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

        /// <summary>The two groups, with the rows that they and the jobs added.</summary>
        public void Dispose()
        {
            foreach (int group in new[] { GroupId, CopyGroupId })
                foreach (string sql in new[] { "DELETE FROM GROUP_SHT_SCHEDULER_TABLE WHERE GROUP_ID = @p0", "DELETE FROM GROUP_SHUTDOWN_DETAILS WHERE GROUP_ID = @p0", "DELETE FROM GROUP_SETTINGS_TABLE WHERE GROUP_ID = @p0", "DELETE FROM REPORTER_TABLE WHERE OBJECT_TYPE = 0 AND OBJECT_ID = @p0", "DELETE FROM GROUP_TABLE WHERE GROUP_ID = @p0" })
                    BelreRixConsole.Execute(sql, group);
        }

        public void ClearSchedules()
        {
            BelreRixConsole.Execute("DELETE FROM GROUP_SHT_SCHEDULER_TABLE WHERE GROUP_ID IN (@p0, @p1)", GroupId, CopyGroupId);
            BelreRixConsole.Execute("DELETE FROM GROUP_SHUTDOWN_DETAILS WHERE GROUP_ID = @p0", GroupId);
        }
    }

    public class MelreTecTests : IClassFixture<MelreTecAddin>
    {
        private readonly MelreTecAddin pm;
        // The questions the last opened scheduler asked (each answered Yes).
        private List<string> asked;

        public MelreTecTests(MelreTecAddin addin)
        {
            pm = addin;
            pm.Select(0, MelreTecAddin.GroupId);
            pm.ClearSchedules();
            pm.Console.Sent.Clear();
        }

        /// <summary>A schedule of the group at the time of day, as the table keeps it.</summary>
        private static void Seed(int dailyWeekly, int weekdays, TimeSpan time)
        {
            BelreRixConsole.Execute("INSERT INTO GROUP_SHT_SCHEDULER_TABLE (GROUP_SCHEDULER_ID, GROUP_ID, DAILY_WEEKLY, WEEKDAYS, SCH_TYPE, SCH_TIME, SCH_IDLETIME) VALUES (GEN_ID(GROUP_SHT_SCHEDULER_GEN, 1), @p0, @p1, @p2, 1, @p3, 0)",
                MelreTecAddin.GroupId, dailyWeekly, weekdays, DateTime.Today + time);
        }

        /// <summary>
        /// Opens the power scheduler from the menu, runs the step on it, and returns its rows
        /// (columns joined by '|') as they are when the step is done.
        /// </summary>
        private string[] Scheduler(Action<Form> step)
        {
            string[] rows = null;
            asked = Dialogs.Run(() => pm.Menu("mnuPowerScheduler").PerformClick(), f =>
            {
                step(f);
                rows = Dialogs.Control<ListView>(f, "lvwSchedules").Items.Cast<ListViewItem>()
                    .Select(i => string.Join("|", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(c => c.Text.Trim()))).ToArray();
                f.Close();
                return true;
            });
            Assert.True(rows != null, string.Join(" | ", pm.Console.Logs));
            return rows;
        }

        private static void SelectFirstRow(Form f)
        {
            ListViewItem row = Dialogs.Control<ListView>(f, "lvwSchedules").Items[0];
            row.Selected = true;
            row.Focused = true;
        }

        private static object Stored(string sql)
        {
            return BelreRixConsole.Scalar(sql, MelreTecAddin.GroupId);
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

        [Fact]
        public void ThePowerSchedulerListsTheSchedulesOfTheGroup()
        {
            Seed(2, 2 | 8, new TimeSpan(18, 30, 0));
            Assert.Equal(new[] { "Weekly|Shutdown|6:30 PM|Mon Wed" }, Scheduler(f => { }));
        }

        /// <summary>
        /// A schedule added at 9:05 PM is stored so that the server's lookup at that minute
        /// (SHUTDOWN_GET_SCHEDULER_PM with the time as "21:05") finds the group.
        /// </summary>
        [Fact]
        public void AnAddedScheduleIsFoundByTheServerAtItsMinute()
        {
            string[] rows = Scheduler(f =>
            {
                Dialogs.Click(f, "btnAdd");
                Dialogs.Control<DateTimePicker>(f, "dtpTime").Value = DateTime.Today.AddHours(21).AddMinutes(5);
                Dialogs.Click(f, "btnAddSchedule");
            });
            Assert.Equal(new[] { "Daily|Shutdown|9:05 PM|" }, rows);
            Assert.Equal(MelreTecAddin.GroupId, Convert.ToInt32(Stored("SELECT GROUP_ID FROM SHUTDOWN_GET_SCHEDULER_PM('21:05') WHERE GROUP_ID = @p0")));
        }

        [Fact]
        public void AnEditedScheduleIsStoredWithItsNewTime()
        {
            Seed(1, 0, new TimeSpan(18, 30, 0));
            string[] rows = Scheduler(f =>
            {
                SelectFirstRow(f);
                Dialogs.Click(f, "btnEdit");
                Dialogs.Control<DateTimePicker>(f, "dtpTime").Value = DateTime.Today.AddHours(19).AddMinutes(45);
                Dialogs.Click(f, "btnAddSchedule");
            });
            Assert.Equal(new[] { "Daily|Shutdown|7:45 PM|" }, rows);
            Assert.Equal(new TimeSpan(19, 45, 0), Stored("SELECT CAST(SCH_TIME AS TIME) FROM GROUP_SHT_SCHEDULER_TABLE WHERE GROUP_ID = @p0"));
        }

        [Fact]
        public void ARemovedScheduleLeavesTheListAndTheDatabase()
        {
            Seed(1, 0, new TimeSpan(18, 30, 0));
            string[] rows = Scheduler(f =>
            {
                SelectFirstRow(f);
                Dialogs.Click(f, "btnDelete");
            });
            Assert.Single(asked);
            Assert.Empty(rows);
            Assert.Equal(0, Convert.ToInt32(Stored("SELECT COUNT(*) FROM GROUP_SHT_SCHEDULER_TABLE WHERE GROUP_ID = @p0")));
        }

        /// <summary>
        /// Enabling asks, stores the group's switch that the server's schedule run reads, and
        /// tells the server that the group's schedules changed.
        /// </summary>
        [Fact]
        public void EnablingTheSchedulerStoresItAndTellsTheServer()
        {
            Seed(1, 0, new TimeSpan(18, 30, 0));
            Scheduler(f => Dialogs.Click(f, "btnEnable"));
            Assert.Single(asked);
            Assert.Equal(1, Convert.ToInt32(Stored("SELECT ENABLE_SHT_SCH FROM GROUP_SHUTDOWN_DETAILS WHERE GROUP_ID = @p0")));
            Assert.Equal("|CWPM|SSH|2001|0|", pm.LastSent);
        }

        /// <summary>
        /// Clearing asks once and removes every schedule of the group from the list and the
        /// database (the last removal also switches the group's scheduler off).
        /// </summary>
        [Fact]
        public void ClearingRemovesEveryScheduleOfTheGroup()
        {
            Seed(1, 0, new TimeSpan(18, 30, 0));
            Seed(2, 2, new TimeSpan(19, 0, 0));
            string[] rows = Scheduler(f => Dialogs.Click(f, "btnClear"));
            Assert.Single(asked);
            Assert.Empty(rows);
            Assert.Equal(0, Convert.ToInt32(Stored("SELECT COUNT(*) FROM GROUP_SHT_SCHEDULER_TABLE WHERE GROUP_ID = @p0")));
        }

        /// <summary>
        /// A group whose scheduler is on opens with Disable; disabling asks, stores the switch off
        /// and tells the server.
        /// </summary>
        [Fact]
        public void DisablingAnEnabledSchedulerStoresItOffAndTellsTheServer()
        {
            Seed(1, 0, new TimeSpan(18, 30, 0));
            BelreRixConsole.Execute("INSERT INTO GROUP_SHUTDOWN_DETAILS (GROUP_ID, ENABLE_SHT_SCH, ENABLE_SHT_MSG) VALUES (@p0, 1, 0)", MelreTecAddin.GroupId);
            Scheduler(f => Dialogs.Click(f, "btnEnable"));
            Assert.Single(asked);
            Assert.Equal(0, Convert.ToInt32(Stored("SELECT ENABLE_SHT_SCH FROM GROUP_SHUTDOWN_DETAILS WHERE GROUP_ID = @p0")));
            Assert.Equal("|CWPM|SSH|2001|0|", pm.LastSent);
        }

        /// <summary>
        /// With the scheduler on, a change (here a removed schedule) is sent to the server only
        /// by Apply, and the scheduler stays on.
        /// </summary>
        [Fact]
        public void ApplySendsTheChangedSchedulesOfAnEnabledScheduler()
        {
            Seed(1, 0, new TimeSpan(18, 30, 0));
            Seed(1, 0, new TimeSpan(19, 0, 0));
            BelreRixConsole.Execute("INSERT INTO GROUP_SHUTDOWN_DETAILS (GROUP_ID, ENABLE_SHT_SCH, ENABLE_SHT_MSG) VALUES (@p0, 1, 0)", MelreTecAddin.GroupId);
            string sentBeforeApply = null;
            Scheduler(f =>
            {
                SelectFirstRow(f);
                Dialogs.Click(f, "btnDelete");
                sentBeforeApply = pm.LastSent;
                Dialogs.Click(f, "btnApply");
            });
            Assert.Equal("", sentBeforeApply);
            Assert.Equal("|CWPM|SSH|2001|0|", pm.LastSent);
            Assert.Equal(1, Convert.ToInt32(Stored("SELECT ENABLE_SHT_SCH FROM GROUP_SHUTDOWN_DETAILS WHERE GROUP_ID = @p0")));
        }

        /// <summary>
        /// Copy settings copies the group's power schedules to the group chosen and tells the
        /// server that that group's schedules changed.
        /// </summary>
        [Fact]
        public void CopySettingsCopiesTheSchedulesToTheChosenGroup()
        {
            Seed(1, 0, new TimeSpan(18, 30, 0));
            Dialogs.Run(() => pm.Menu("mnuCopySettings").PerformClick(), f =>
            {
                ComboBox to = Dialogs.Control<ComboBox>(f, "cboDestination");
                to.SelectedIndex = to.Items.Cast<object>().Select(i => i.ToString()).ToList().IndexOf(MelreTecAddin.CopyGroupName);
                Dialogs.Click(f, "btnCopy");
                return true;
            });
            // The copy has an id of its own, which the other group's scheduler edits and removes it by.
            Assert.Equal(new TimeSpan(18, 30, 0), BelreRixConsole.Scalar("SELECT CAST(SCH_TIME AS TIME) FROM GROUP_SHT_SCHEDULER_TABLE WHERE GROUP_ID = @p0 AND GROUP_SCHEDULER_ID > 0", MelreTecAddin.CopyGroupId));
            Assert.Equal("|CWPM|SSH|" + MelreTecAddin.CopyGroupId + "|0|", pm.LastSent);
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
                foreach (string module in new[] { "AccessPatrol", "enPowerManager" })
                {
                    using (Microsoft.Win32.RegistryKey k = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Wow6432Node\BelreRix\Plugin\" + module))
                    {
                        k.SetValue("Installed", "1");
                        k.SetValue("Product_Version", "5.4.200.0");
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
                // AccessPatrol's panel carries tag 3, PowerManager's 4 (the console's panel numbers: BrowseControl 1, BrowseReporter 2).
                Assert.Contains(main.flpMainPanel.Controls.OfType<FlowLayoutPanel>(), p => (string)p.Tag == "3");
                Assert.Contains(main.flpMainPanel.Controls.OfType<FlowLayoutPanel>(), p => (string)p.Tag == "4");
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
