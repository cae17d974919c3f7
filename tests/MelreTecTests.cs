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
    /// The PowerManager plug-in (Addins\ZensaVia.dll) in the console as CWPluginManager loads it
    /// (PlugInServer), with the PC group 2001 ("Group 002") selected in the console's tree and a
    /// client of that group connected to the server.
    /// </summary>
    public class MelreTecAddin : PlugInServer
    {
        public const int GroupId = 2001;
        public const string GroupName = "Group 002";
        // The group that copy settings copies to.
        public const int CopyGroupId = 2002;
        public const string CopyGroupName = "Group 002 copy";
        public const string ClientName = "PC-002";
        // Put into CWNPFB before the console reads its tree.
        private readonly bool groups = AddGroups(RemoveGroups, new object[] { GroupId, GroupName }, new object[] { CopyGroupId, CopyGroupName });
        public readonly Peer Client;

        public MelreTecAddin()
        {
            Client = Client(ClientName, "00-11-22-33-44-02", GroupId);
            Select(GroupId);
        }

        public ToolStripItem Menu(string name)
        {
            return BelreRixPluginTests.Item(Panel("4"), name);
        }

        /// <summary>The two groups and the client, with the rows that they and the jobs added.</summary>
        private static void RemoveGroups()
        {
            Execute("DELETE FROM COMPUTER_TABLE WHERE COMPUTER_NAME = @p0", ClientName);
            foreach (int group in new[] { GroupId, CopyGroupId })
                foreach (string sql in new[] { "DELETE FROM GROUP_SHT_SCHEDULER_TABLE WHERE GROUP_ID = @p0", "DELETE FROM GROUP_SHUTDOWN_DETAILS WHERE GROUP_ID = @p0", "DELETE FROM GROUP_SETTINGS_TABLE WHERE GROUP_ID = @p0", "DELETE FROM REPORTER_TABLE WHERE OBJECT_TYPE = 0 AND OBJECT_ID = @p0", "DELETE FROM INTERNET_TABLE WHERE OBJECT_TYPE = 0 AND OBJECT_ID = @p0", "DELETE FROM GROUP_TABLE WHERE GROUP_ID = @p0" })
                    Execute(sql, group);
        }

        public override void Dispose()
        {
            Client.Dispose();
            base.Dispose();
            RemoveGroups();
        }

        public void ClearSchedules()
        {
            Execute("DELETE FROM GROUP_SHT_SCHEDULER_TABLE WHERE GROUP_ID IN (@p0, @p1)", GroupId, CopyGroupId);
            Execute("DELETE FROM GROUP_SHUTDOWN_DETAILS WHERE GROUP_ID = @p0", GroupId);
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
            pm.Select(MelreTecAddin.GroupId);
            pm.ClearSchedules();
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
                // A console notice (the fixture closes it) may come first.
                if (f.Name != "frmPowerScheduler")
                    return false;
                step(f);
                rows = Dialogs.Control<ListView>(f, "lvwSchedules").Items.Cast<ListViewItem>()
                    .Select(i => string.Join("|", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(c => c.Text.Trim()))).ToArray();
                f.Close();
                return true;
            });
            Assert.True(rows != null, PlugInServer.Log);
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

        /// <summary>
        /// CWPluginManager created each of the four add-ins that the installer listed, and each
        /// handed the console its panel, whose items stand one under the other: the panel's menu
        /// opens the add-in's own screen (the console's slot for a module not installed carries
        /// items of the same names, which open the console's contact page), in the slot and shape
        /// the console reads, so a tree selection logs no error.
        /// </summary>
        [Fact]
        public void TheConsoleLoadsTheFourPlugIns()
        {
            CWPluginManager plugins = pm.Main.m_PluginManager;
            foreach (string[] addin in new[] { new[] { "CalsaRix.dll", "3", "mnuDevicePermissions" }, new[] { "SelneTo.dll", "1", "mnuHTTPS" }, new[] { "VelleRia.dll", "2", "mnuTrackingScheduler" }, new[] { "ZensaVia.dll", "4", "mnuPowerScheduler" } })
            {
                int index = plugins.GetAddinIndex(addin[0]);
                Assert.True(index >= 0 && plugins.AddinInfoArray[index].FrameworkAddinNew != null, addin[0]);
                string opened = null;
                Dialogs.Run(() => BelreRixPluginTests.Item(pm.Panel(addin[1]), addin[2]).PerformClick(), f =>
                {
                    opened = Path.GetFileName(f.GetType().Assembly.Location);
                    f.Close();
                    return true;
                });
                Assert.Equal(addin[0], opened);
                Assert.Contains(pm.Main.flpToolStripPanel.Controls.OfType<ToolStrip>(), s => (string)s.Tag == addin[1]);
                FlowLayoutPanel slot = pm.Panel(addin[1]);
                Assert.StartsWith("flpPanel", slot.Name);
                Assert.IsType<PictureBox>(slot.Controls[0].Controls[0].Controls[2]);
                Assert.True(slot.Controls[0].Controls[1].Top >= slot.Controls[0].Controls[0].Bottom, addin[0]);
                ToolStripItemCollection items = ((MenuStrip)slot.Controls[0].Controls[1].Controls[0]).Items;
                for (int i = 1; i < items.Count; i++)
                    Assert.True(items[i - 1].Bounds.Height > 0 && items[i].Bounds.Top >= items[i - 1].Bounds.Bottom, addin[0] + ": " + items[i].Text + " at " + items[i].Bounds + ", " + items[i - 1].Text + " at " + items[i - 1].Bounds);
            }
            int logged = PlugInServer.Log.Length;
            pm.Select(MelreTecAddin.GroupId);
            Assert.DoesNotContain("ERR::", PlugInServer.Log.Substring(logged));
        }

        /// <summary>The computer of the connected client, selected in the console's tree.</summary>
        private TreeNode SelectTheClient()
        {
            return pm.Select(Convert.ToInt32(BelreRixConsole.Scalar("SELECT COMPUTER_ID FROM COMPUTER_TABLE WHERE COMPUTER_NAME = @p0", MelreTecAddin.ClientName)), (int)Config.TreeImages.imgComputerOnline);
        }

        [Fact]
        public void ShutdownAsksThenReachesTheGroupsClient()
        {
            var asked = Dialogs.Run(() => pm.Menu("mnuShutdown").PerformClick());
            Assert.Single(asked);
            string[] shutdown = pm.Client.Expect("CWPM", "SHT");
            Assert.NotNull(shutdown);
            Assert.Equal("1", shutdown[3]);
        }

        [Fact]
        public void ShutdownOptionsReachTheGroupsClient()
        {
            BelreRixConsole.Execute("INSERT INTO GROUP_SHUTDOWN_DETAILS (GROUP_ID, ENABLE_SHT_SCH, ENABLE_SHT_MSG, SHUTDOWN_MESSAGE) VALUES (@p0, 0, 1, 'Going down 002')", MelreTecAddin.GroupId);
            pm.Menu("mnuShutdownOptions").PerformClick();
            string[] options = pm.Client.Expect("CWPM", "SHO");
            Assert.NotNull(options);
            Assert.Equal(new[] { "1", "Going down 002" }, options.Skip(3).Take(2));
        }

        [Fact]
        public void LockAndUnlockReachTheSelectedPC()
        {
            int id = Convert.ToInt32(SelectTheClient().Tag);
            pm.Menu("mnuLock").PerformClick();
            // The lock that the client was sent when it connected (0) may still wait before it.
            Assert.NotNull(pm.Client.Expect("CWPM", "LCK", 20000, f => f[3] == "1"));
            Assert.Equal(1, new cwGroup().getComputerLock(id, 1));
            // A client that connects again is sent its stored lock.
            pm.Client.Send("CWRE", "CON", MelreTecAddin.ClientName, "00-11-22-33-44-02", "127.0.0.1", "5.4.200", MelreTecAddin.ClientName);
            Assert.Equal("1", pm.Client.Expect("CWPM", "LCK")[3]);
            BelreRixPluginTests.Item(pm.Main.flpToolStripPanel, "tlsbtnUnlock").PerformClick();
            Assert.Equal("0", pm.Client.Expect("CWPM", "LCK")[3]);
            Assert.Equal(0, new cwGroup().getComputerLock(id, 1));
        }

        [Fact]
        public void ThePowerSchedulerListsTheSchedulesOfTheGroup()
        {
            Seed(2, 2 | 8, new TimeSpan(18, 30, 0));
            Assert.Equal(new[] { "Weekly|Shutdown|18:30|Mon Wed" }, Scheduler(f => { }));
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
            Assert.Equal(new[] { "Daily|Shutdown|21:05|" }, rows);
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
            Assert.Equal(new[] { "Daily|Shutdown|19:45|" }, rows);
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
        /// tells the server, which shuts the group's client down at the schedule's minute.
        /// </summary>
        [Fact]
        public void EnablingTheSchedulerStoresItAndTheServerRunsIt()
        {
            DateTime at = DateTime.Now.AddMinutes(DateTime.Now.Second < 45 ? 1 : 2);
            Seed(1, 0, new TimeSpan(at.Hour, at.Minute, 0));
            Scheduler(f => Dialogs.Click(f, "btnEnable"));
            Assert.Single(asked);
            Assert.Equal(1, Convert.ToInt32(Stored("SELECT ENABLE_SHT_SCH FROM GROUP_SHUTDOWN_DETAILS WHERE GROUP_ID = @p0")));
            Assert.NotNull(pm.Client.Expect("CWPM", "SHT", 150000));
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
        /// A group whose scheduler is on opens with Disable; disabling asks and stores the switch off.
        /// </summary>
        [Fact]
        public void DisablingAnEnabledSchedulerStoresItOff()
        {
            Seed(1, 0, new TimeSpan(18, 30, 0));
            BelreRixConsole.Execute("INSERT INTO GROUP_SHUTDOWN_DETAILS (GROUP_ID, ENABLE_SHT_SCH, ENABLE_SHT_MSG) VALUES (@p0, 1, 0)", MelreTecAddin.GroupId);
            Scheduler(f => Dialogs.Click(f, "btnEnable"));
            Assert.Single(asked);
            Assert.Equal(0, Convert.ToInt32(Stored("SELECT ENABLE_SHT_SCH FROM GROUP_SHUTDOWN_DETAILS WHERE GROUP_ID = @p0")));
        }

        /// <summary>
        /// Copy settings copies the group's power schedules to the group chosen.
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
        }
    }
}
