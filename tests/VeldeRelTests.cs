using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BelreRix;
using Microsoft.Win32;
using VeldeRel;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The BrowseControl plug-in (Addins\SelneTo.dll) in the console as CWPluginManager loads it
    /// (PlugInServer), with the PC group 7001 ("Group 007") selected in the console's tree and a
    /// client of that group connected to the server; group 7002 is the target of copies.
    /// </summary>
    public class VeldeRelAddin : PlugInServer
    {
        public const int GroupId = 7001;
        public const string GroupName = "Group 007";
        public const int OtherId = 7002;
        public const string OtherName = "Group 007 B";
        public const string ClientName = "PC-007";
        // Put into CWNPFB before the console reads its tree (GROUP_TABLE's triggers add each
        // group's settings and internet rows).
        private readonly bool groups = AddGroups(RemoveGroups, new object[] { GroupId, GroupName }, new object[] { OtherId, OtherName }) && AddCategories();
        public readonly Peer Client;

        public VeldeRelAddin()
        {
            Client = Client(ClientName, "00-11-22-33-44-07", GroupId);
            Select(GroupId);
        }

        private static bool AddCategories()
        {
            // The URL filter and app blocker file a new entry under a category (the screens read the categories once).
            if (Convert.ToInt32(Scalar("SELECT COUNT(*) FROM EXE_CATEGORY_TABLE")) == 0)
                Execute("INSERT INTO EXE_CATEGORY_TABLE (EXE_CATEGORY_ID, EXE_CATEGORY_NAME) VALUES (1, 'Games')");
            if (Convert.ToInt32(Scalar("SELECT COUNT(*) FROM URL_CATEGORY_TABLE")) == 0)
                Execute("INSERT INTO URL_CATEGORY_TABLE (URL_CATEGORY_ID, CATEGORY_NAME) VALUES (1, 'General')");
            return true;
        }

        public ToolStripItem Menu(string name)
        {
            return BelreRixPluginTests.Item(Panel("1"), name);
        }

        private static void RemoveGroups()
        {
            Execute("DELETE FROM COMPUTER_TABLE WHERE COMPUTER_NAME = @p0", ClientName);
            Execute("DELETE FROM INTERNET_TABLE WHERE OBJECT_ID IN (@p0, @p1) AND OBJECT_TYPE = 0", GroupId, OtherId);
            foreach (string table in new[] { "SETTINGS_TABLE", "PORT_TABLE", "EXE_TABLE", "BLACKLIST_TABLE", "SCHEDULER_TABLE", "BYPASS_EXE_TABLE", "CATEGORY_TABLE", "URL_CATEGORY_TABLE_BC", "TABLE" })
                Execute("DELETE FROM GROUP_" + table + " WHERE GROUP_ID IN (@p0, @p1)", GroupId, OtherId);
        }

        public override void Dispose()
        {
            Client.Dispose();
            base.Dispose();
            RemoveGroups();
        }
    }

    public class VeldeRelTests : IClassFixture<VeldeRelAddin>
    {
        private readonly VeldeRelAddin bc;

        public VeldeRelTests(VeldeRelAddin addin)
        {
            bc = addin;
            bc.Select(VeldeRelAddin.GroupId);
            // What the client was sent before this test.
            bc.Client.Expect("", "", 0);
        }

        /// <summary>Opens a job's dialog from its menu item, lets set fill it and saves it with OK.</summary>
        private List<string> Save<T>(string menu, Action<Form> set) where T : Form
        {
            return Dialogs.Run(() => bc.Menu(menu).PerformClick(), Dialogs.On<T>(f =>
            {
                set(f);
                Dialogs.Click(f, "btnOk");
            }));
        }

        private static string Value(string sql)
        {
            return Convert.ToString(BelreRixConsole.Scalar(sql, VeldeRelAddin.GroupId)).Trim();
        }

        private static string Setting(string column)
        {
            return Value("SELECT " + column + " FROM GROUP_SETTINGS_TABLE WHERE GROUP_ID = @p0");
        }

        private static string Internet(string column)
        {
            return Value("SELECT " + column + " FROM INTERNET_TABLE WHERE OBJECT_ID = @p0 AND OBJECT_TYPE = 0");
        }

        /// <summary>The group's client got the command from the server, with the fields that match holds for.</summary>
        private string[] Reached(string command, Func<string[], bool> match = null)
        {
            var seen = new List<string>();
            string[] got = bc.Client.Expect("CWBC", command, 20000, f => { seen.Add(string.Join("|", f)); return match == null || match(f); });
            Assert.True(got != null, command + " did not reach the client; it got " + string.Join(", ", seen));
            return got;
        }

        [Fact]
        public void InternetOnAndOffAreStoredAndReachTheClient()
        {
            bc.Menu("mnuON").PerformClick();
            Assert.Equal("1", Internet("INTERNET_ON"));
            Reached("ISH");
            bc.Menu("mnuOFF").PerformClick();
            Assert.Equal("0", Internet("INTERNET_ON"));
            Reached("ISH");
            // The menu shows the stored state.
            bc.Menu("mnuInternet").PerformClick();
            Assert.True(((ToolStripMenuItem)bc.Menu("mnuOFF")).Checked);
            Assert.False(((ToolStripMenuItem)bc.Menu("mnuON")).Checked);
        }

        [Fact]
        public void ClearInternetSettingsAsksThenClearsAndSendsTheSchedule()
        {
            BelreRixConsole.Execute("UPDATE INTERNET_TABLE SET SCHEDULE_TYPE = 2 WHERE OBJECT_ID = @p0 AND OBJECT_TYPE = 0", VeldeRelAddin.GroupId);
            Assert.Single(Dialogs.Run(() => bc.Menu("mnuClearInternetSettings").PerformClick()));
            Assert.NotEqual("2", Internet("SCHEDULE_TYPE"));
            Reached("ISH");
        }

        [Fact]
        public void ApplyInternetSettingsAsksThenSendsTheSchedule()
        {
            Assert.Single(Dialogs.Run(() => bc.Menu("mnuApplyInternetSettingsToClients").PerformClick()));
            Reached("ISH");
        }

        /// <summary>
        /// The schedule the plug-in shows (ISH) for a user selected in the Users tree ticks that
        /// user's schedule (field 4), not one read with the group's id (field 3).
        /// </summary>
        [Fact]
        public void AScheduleShownForAUserTicksTheUsersSchedule()
        {
            BelreRixConsole.Execute("UPDATE OR INSERT INTO USER_TABLE (USER_ID, GROUP_ID, USER_NAME) VALUES (7019, 2, 'user007') MATCHING (USER_ID)");
            BelreRixConsole.Execute("DELETE FROM INTERNET_TABLE WHERE OBJECT_ID = 7019 AND OBJECT_TYPE = 2");
            BelreRixConsole.Execute("INSERT INTO INTERNET_TABLE (OBJECT_ID, OBJECT_TYPE, SCHEDULE_TYPE, INTERNET_ON) VALUES (7019, 2, 2, 0)");
            try
            {
                bc.Main.tabCW.SelectedIndex = 1;
                bc.Main.mnuManageRefresh.PerformClick();
                bc.Main.treUser.SelectedNode = bc.Main.treUser.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "user007");
                bc.Main.ActiveControl = bc.Main.treUser;
                ToolStripItem scheduled = ((MenuStrip)bc.Panel("1").Controls[0].Controls[1].Controls[0]).Items[1];
                scheduled.ImageIndex = 7;
                bc.Main.MessageFromPluggin(BCDataProcess.getScheduleData("2", "7019", 1, 2, "user007", 0));
                Assert.Equal(20, scheduled.ImageIndex);
            }
            finally
            {
                BelreRixConsole.Execute("DELETE FROM INTERNET_TABLE WHERE OBJECT_ID = 7019 AND OBJECT_TYPE = 2");
                BelreRixConsole.Execute("DELETE FROM USER_TABLE WHERE USER_ID = 7019");
                bc.Main.tabCW.SelectedIndex = 0;
            }
        }

        [Fact]
        public void ClientSettingsAreStoredAndReachTheClient()
        {
            Save<frmBCClientSettings>("mnuOfflineSettings", f =>
            {
                Dialogs.Control<RadioButton>(f, "rbON").Checked = true;
                Dialogs.Control<RadioButton>(f, "rbEnableAppBlocker").Checked = true;
            });
            Assert.Equal("1", Setting("OFFLINE_INTERNET"));
            Assert.Equal("1", Setting("OFFLINE_APP_BLOCKER"));
            Reached("OST");
        }

        [Fact]
        public void PortFilterStoresTheListedPortAndItReachesTheClient()
        {
            Save<frmBlockPorts>("mnuBlockPorts", f =>
            {
                Dialogs.Control<TextBox>(f, "txtPortNo").Text = "8080";
                Dialogs.Click(f, "btnAdd");
            });
            Assert.Equal("8080", Value("SELECT PORT_NUMBER FROM GROUP_PORT_TABLE WHERE GROUP_ID = @p0"));
            Reached("BPL", f => f.Contains("8080"));
        }

        [Fact]
        public void AppBlockerBlocksAnAddedApplication()
        {
            BelreRixConsole.Execute("DELETE FROM EXE_TABLE WHERE EXE_NAME = 'game007.exe'");
            List<string> boxes = Dialogs.Run(() => bc.Menu("mnuAppBlocker").PerformClick(), f =>
            {
                // A timer after the screen's load selects the first category.
                if (!(f is frmAppBlocker) || Dialogs.Control<ComboBox>(f, "cmbCategory").SelectedItem == null)
                    return false;
                Dialogs.Control<TextBox>(f, "txtApp").Text = "game007.exe";
                Dialogs.Click(f, "btnAdd");
                ListView apps = Dialogs.Control<ListView>(f, "lvwApp");
                apps.SelectedItems.Clear();
                apps.Items.Cast<ListViewItem>().First(i => i.Text == "game007.exe").Selected = true;
                Dialogs.Click(f, "btnMoveTo");
                Dialogs.Click(f, "btnOk");
                return true;
            });
            // The screen opened without an error: a new group's app blocker state reads as off.
            Assert.Empty(boxes);
            Assert.Equal("1", Value("SELECT COUNT(*) FROM GROUP_EXE_TABLE G JOIN EXE_TABLE E ON E.EXE_ID = G.EXE_ID WHERE G.GROUP_ID = @p0 AND E.EXE_NAME = 'game007.exe'"));
            Reached("ABL");
        }

        [Fact]
        public void UrlFilterBlocksAnAddedUrl()
        {
            BelreRixConsole.Execute("DELETE FROM URL_TABLE WHERE URL = 'blocked007.example'");
            // The screen also shows the group's HTTPS filtering mode.
            BelreRixConsole.Execute("UPDATE GROUP_SETTINGS_TABLE SET HTTPS_FILTER_MODE = 1 WHERE GROUP_ID = @p0", VeldeRelAddin.GroupId);
            string https = null;
            Dialogs.Run(() => bc.Menu("mnuURLFilter").PerformClick(), f =>
            {
                // A timer after the load selects the first category, whose URLs a loader thread lists.
                return f is frmURLfilter && !Dialogs.Loading(f) && Dialogs.Control<ComboBox>(f, "cmbCategory").SelectedItem != null;
            }, f =>
            {
                if (Dialogs.Loading(f))
                    return false;
                https = Dialogs.Control<LinkLabel>(f, "lnkStatus").Text;
                Dialogs.Control<TextBox>(f, "txtURL").Text = "blocked007.example";
                Dialogs.Click(f, "btnAdd");
                ListView urls = Dialogs.Control<ListView>(f, "lvwURL");
                urls.SelectedItems.Clear();
                urls.Items.Cast<ListViewItem>().First(i => i.Text == "blocked007.example").Selected = true;
                Dialogs.Control<TabControl>(f, "TabBW").SelectedTab = (TabPage)Dialogs.Control<Control>(f, "tabBlack");
                Dialogs.Click(f, "btnMoveTo");
                return true;
            }, f =>
            {
                if (!Dialogs.Control<ListView>(f, "lvwBlack").Items.Cast<ListViewItem>().Any(i => i.Text == "blocked007.example"))
                    return false;
                Dialogs.Click(f, "btnApply");
                Dialogs.Click(f, "btnOk");
                return true;
            });
            Assert.Equal("Advanced", https);
            Assert.Equal("1", Value("SELECT COUNT(*) FROM GROUP_BLACKLIST_TABLE B JOIN URL_TABLE U ON U.URL_ID = B.URL_ID WHERE B.GROUP_ID = @p0 AND U.URL = 'blocked007.example'"));
            // URL, object type, user, list type, group.
            Reached("URL", f => f[6] == "7001");
        }

        [Fact]
        public void SafeSearchIsStoredAndReachesTheClient()
        {
            Save<frmSafeSearch>("mnuSafeSearch", f => Dialogs.Control<CheckBox>(f, "chkSafeSearch").Checked = true);
            Assert.Equal("1", Setting("SAFE_SEARCH"));
            Reached("SFS");
        }

        [Fact]
        public void DownloadFilterBlocksANewFileCategory()
        {
            BelreRixConsole.Execute("DELETE FROM FILE_CATEGORY_TABLE WHERE CATEGORY_NAME = 'Videos 007'");
            Save<frmDownloadFilter>("mnuDownloadFilter", f =>
            {
                Dialogs.Control<TextBox>(f, "txtCategoryName").Text = "Videos 007";
                Dialogs.Click(f, "btnAdd");
                DataGridView grid = Dialogs.Control<DataGridView>(f, "dgvDownloadFilter");
                // Permission 3 is "Always Blocked".
                grid.Rows.Cast<DataGridViewRow>().First(r => Convert.ToString(r.Cells[0].Value) == "Videos 007").Cells["Permission"].Value = 3;
            });
            Assert.Equal("1", Value("SELECT G.FILTER_STATUS FROM GROUP_CATEGORY_TABLE G JOIN FILE_CATEGORY_TABLE F ON F.CATEGORY_ID = G.CATEGORY_ID WHERE G.GROUP_ID = @p0 AND F.CATEGORY_NAME = 'Videos 007'"));
            Reached("BEL");
        }

        [Fact]
        public void FilterTypesAddAndRemoveACategorysExtension()
        {
            BelreRixConsole.Execute("DELETE FROM FILE_EXT_TABLE WHERE FILE_EXT_NAME = '.v07'");
            object category = BelreRixConsole.Scalar("SELECT FIRST 1 CATEGORY_ID FROM FILE_CATEGORY_TABLE ORDER BY CATEGORY_NAME");
            Func<object> stored = () => BelreRixConsole.Scalar("SELECT FILE_EXT_ID FROM FILE_EXT_TABLE WHERE FILE_EXT_NAME = '.v07' AND CATEGORY_ID = @p0", category);
            object added = null;
            Dialogs.Run(() => bc.Menu("mnuDownloadFilter").PerformClick(), f =>
            {
                // The filter types open from the category's "Filter types" cell.
                if (!(f is frmDownloadFilter))
                    return false;
                DataGridView grid = Dialogs.Control<DataGridView>(f, "dgvDownloadFilter");
                grid.CurrentCell = grid.Rows[0].Cells[1];
                Dialogs.ClickLater(f, () => typeof(DataGridView).GetMethod("OnCellClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(grid, new object[] { new DataGridViewCellEventArgs(1, 0) }));
                return true;
            }, Dialogs.On<frmFilterTypes>(f =>
            {
                Dialogs.Control<TextBox>(f, "txtExtension").Text = ".v07";
                Dialogs.Click(f, "btnAddFileExtensions");
                added = stored();
                ListView extensions = Dialogs.Control<ListView>(f, "lvwFileExtensions");
                extensions.SelectedItems.Clear();
                extensions.Items.Cast<ListViewItem>().First(i => i.Text == ".v07").Selected = true;
                Dialogs.Click(f, "btnRemoveExt");
                Dialogs.Click(f, "btnOK");
            }), Dialogs.On<frmDownloadFilter>(f => Dialogs.Click(f, "btnCancel")));
            Assert.IsType<int>(added);
            Assert.Null(stored());
        }

        /// <summary>A daily schedule from 9:00 to 17:00 (shown in 24-hour time) and its notification.</summary>
        [Fact]
        public void InternetSchedulerStoresAScheduleAndItsNotification()
        {
            BelreRixConsole.Execute("DELETE FROM GROUP_SCHEDULER_TABLE WHERE GROUP_ID = @p0", VeldeRelAddin.GroupId);
            Dialogs.Run(() => bc.Menu("mnuInternetScheduler").PerformClick(), f =>
            {
                if (!(f is frmScheduler))
                    return false;
                Dialogs.Click(f, "btnAdd");
                Dialogs.Control<ComboBox>(f, "cmbSchedule").SelectedItem = "Daily";
                Dialogs.Control<DateTimePicker>(f, "DTPStart").Value = DateTime.Today.AddHours(9);
                Dialogs.Control<DateTimePicker>(f, "DTPStop").Value = DateTime.Today.AddHours(17);
                Dialogs.Click(f, "btnAddSchedule");
                Dialogs.ClickLater(f, () => Dialogs.Click(f, "btnNotification"));
                return true;
            }, Dialogs.On<frmSchedulerMesssage>(f =>
            {
                Dialogs.Control<CheckBox>(f, "chkNotify").Checked = true;
                Dialogs.Control<NumericUpDown>(f, "nudMinutes").Value = 5;
                Dialogs.Control<TextBox>(f, "txtMessage").Text = "Internet goes off in 5 minutes";
                Dialogs.Click(f, "btnOk");
            }), Dialogs.On<frmScheduler>(f => Dialogs.Click(f, "btnCancel")));
            // Daily (1), an internet schedule (SCH_TYPE 1).
            Assert.Equal("1", Value("SELECT COUNT(*) FROM GROUP_SCHEDULER_TABLE WHERE GROUP_ID = @p0 AND SCH_TYPE = 1 AND DAILY_WEEKLY_MONTHLY = '1' AND CAST(START_TIME AS TIME) = '09:00:00' AND CAST(STOP_TIME AS TIME) = '17:00:00'"));
            Assert.Equal("1|5|Internet goes off in 5 minutes", Setting("ENABLE_SCHEDULER_NOTIFICATION || '|' || SCHEDULER_NOTIFICATION_VALUE || '|' || SCHEDULER_NOTIFICATION_MESSAGE"));
        }

        /// <summary>A daily 10:00 to 12:00 schedule falls inside a listed Monday 9:00 to 17:00 one and is refused.</summary>
        [Fact]
        public void InternetSchedulerRefusesADailyScheduleOverlappingAWeeklyOne()
        {
            BelreRixConsole.Execute("DELETE FROM GROUP_SCHEDULER_TABLE WHERE GROUP_ID = @p0", VeldeRelAddin.GroupId);
            Dialogs.Run(() => bc.Menu("mnuInternetScheduler").PerformClick(), f =>
            {
                if (!(f is frmScheduler))
                    return false;
                Dialogs.Click(f, "btnAdd");
                Dialogs.Control<ComboBox>(f, "cmbSchedule").SelectedItem = "Weekly";
                Dialogs.Control<CheckBox>(f, "chkMon").Checked = true;
                Dialogs.Control<DateTimePicker>(f, "DTPStart").Value = DateTime.Today.AddHours(9);
                Dialogs.Control<DateTimePicker>(f, "DTPStop").Value = DateTime.Today.AddHours(17);
                Dialogs.Click(f, "btnAddSchedule");
                Dialogs.Control<ComboBox>(f, "cmbSchedule").SelectedItem = "Daily";
                Dialogs.Control<DateTimePicker>(f, "DTPStart").Value = DateTime.Today.AddHours(10);
                Dialogs.Control<DateTimePicker>(f, "DTPStop").Value = DateTime.Today.AddHours(12);
                Dialogs.Click(f, "btnAddSchedule");
                Dialogs.Click(f, "btnCancel");
                return true;
            });
            // Only the weekly (2) schedule is stored.
            Assert.Equal("1", Value("SELECT COUNT(*) FROM GROUP_SCHEDULER_TABLE WHERE GROUP_ID = @p0 AND SCH_TYPE = 1"));
            Assert.Equal("2", Value("SELECT DAILY_WEEKLY_MONTHLY FROM GROUP_SCHEDULER_TABLE WHERE GROUP_ID = @p0 AND SCH_TYPE = 1"));
        }

        [Fact]
        public void AppBlockerSchedulerStoresAScheduleSwitchesOnAndReachesTheClient()
        {
            BelreRixConsole.Execute("DELETE FROM GROUP_SCHEDULER_TABLE WHERE GROUP_ID = @p0", VeldeRelAddin.GroupId);
            BelreRixConsole.Execute("UPDATE GROUP_SETTINGS_TABLE SET ENABLE_APP_SCH = 0 WHERE GROUP_ID = @p0", VeldeRelAddin.GroupId);
            Dialogs.Run(() => bc.Menu("mnuAppBlockerScheduler").PerformClick(), f =>
            {
                if (!(f is frmAppBlockScheduler))
                    return false;
                Dialogs.Click(f, "btnAdd");
                Dialogs.Control<ComboBox>(f, "cmbSchedule").SelectedItem = "Daily";
                Dialogs.Control<DateTimePicker>(f, "DTPStart").Value = DateTime.Today.AddHours(8);
                Dialogs.Control<DateTimePicker>(f, "DTPStop").Value = DateTime.Today.AddHours(12);
                Dialogs.Click(f, "btnAddSchedule");
                Dialogs.Click(f, "btnSchedule");
                return true;
            }, Dialogs.On<frmAppBlockScheduler>(f =>
            {
                Dialogs.Click(f, "btnApply");
                Dialogs.Click(f, "btnOK");
            }));
            // One daily app blocker schedule (SCH_TYPE 2), and the scheduler on.
            Assert.Equal("1", Value("SELECT COUNT(*) FROM GROUP_SCHEDULER_TABLE WHERE GROUP_ID = @p0 AND SCH_TYPE = 2"));
            Assert.Equal("1", Setting("ENABLE_APP_SCH"));
            Reached("ASH");
        }

        [Fact]
        public void TimerStoresAnOnTimerAndReachesTheClient()
        {
            Dialogs.Run(() => bc.Menu("mnuTimer").PerformClick(), f =>
            {
                if (!(f is frmTimer))
                    return false;
                Dialogs.Control<RadioButton>(f, "rboON").Checked = true;
                Dialogs.Control<DateTimePicker>(f, "DTPTimer").Value = DateTime.Today.AddMinutes(90);
                Dialogs.Click(f, "btnApply");
                Dialogs.Click(f, "btnOK");
                return true;
            });
            // Schedule type 3 is the timer: internet ON (timer type 1) for 1:30.
            Assert.Equal("3|1", Internet("SCHEDULE_TYPE || '|' || TIMER_TYPE"));
            Reached("ISH", f => f[6] == "3" && f[9].Contains(" 1:30:00"));
        }

        /// <summary>On the scheduler (type 2) with a daily 0:00 to 23:59 schedule active now, only the OFF timer can be set.</summary>
        [Fact]
        public void TimerOnTheSchedulerWithAScheduleActiveNowOffersOnlyTheOffTimer()
        {
            BelreRixConsole.Execute("DELETE FROM GROUP_SCHEDULER_TABLE WHERE GROUP_ID = @p0", VeldeRelAddin.GroupId);
            BelreRixConsole.Execute("EXECUTE PROCEDURE GROUP_SCHEDULER_PUT_BC(@p0, 1, 0, 0, 1, 0, @p1, @p2, 0, 0)", VeldeRelAddin.GroupId, DateTime.Today, DateTime.Today.AddMinutes(1439));
            BelreRixConsole.Execute("UPDATE INTERNET_TABLE SET SCHEDULE_TYPE = 2 WHERE OBJECT_ID = @p0 AND OBJECT_TYPE = 0", VeldeRelAddin.GroupId);
            Dialogs.Run(() => bc.Menu("mnuTimer").PerformClick(), f =>
            {
                if (!(f is frmTimer))
                    return false;
                Assert.True(Dialogs.Control<RadioButton>(f, "rboOFF").Checked);
                Assert.False(Dialogs.Control<RadioButton>(f, "rboON").Enabled);
                Dialogs.Click(f, "btnCancel");
                return true;
            });
        }

        /// <summary>Opens the quota, picks the hours at index hours and runs the rest of the steps.</summary>
        private int Quota(int hours, Action<Form> then, params Func<Form, bool>[] steps)
        {
            int quota = 0;
            Dialogs.Run(() => bc.Menu("mnuQuota").PerformClick(), new Func<Form, bool>[] { f =>
            {
                if (!(f is frmQuota))
                    return false;
                ComboBox box = Dialogs.Control<ComboBox>(f, "cmbHourQuota");
                box.SelectedIndex = hours;
                quota = Convert.ToInt32(box.SelectedValue) + Convert.ToInt32(Dialogs.Control<ComboBox>(f, "cmbMinQuota").SelectedValue);
                then(f);
                return true;
            } }.Concat(steps).ToArray());
            return quota;
        }

        [Fact]
        public void QuotaIsEnabledWithItsLimitAndReachesTheClient()
        {
            BelreRixConsole.Execute("UPDATE INTERNET_TABLE SET QUOTA_ON = 0, QUOTA = 0 WHERE OBJECT_ID = @p0 AND OBJECT_TYPE = 0", VeldeRelAddin.GroupId);
            int quota = Quota(1, f =>
            {
                Dialogs.Click(f, "btnEnable");
                Dialogs.Click(f, "btnCancel");
            });
            Assert.True(quota > 0);
            Assert.Equal("1|" + quota, Internet("QUOTA_ON || '|' || QUOTA"));
            // The quota, not overriding (0).
            Reached("ISH", f => f[9] == "0" && f[10] == quota.ToString());
        }

        /// <summary>A quota exists: the enable dialog asks to replace it or add to it; replacing sends the override flag.</summary>
        [Fact]
        public void QuotaOverAnExistingQuotaAsksAndReplacesIt()
        {
            BelreRixConsole.Execute("UPDATE INTERNET_TABLE SET QUOTA_ON = 1, QUOTA = 600 WHERE OBJECT_ID = @p0 AND OBJECT_TYPE = 0", VeldeRelAddin.GroupId);
            int quota = Quota(2, f => Dialogs.ClickLater(f, () => Dialogs.Click(f, "btnEnable")), Dialogs.On<frmQuotaEnable>(f => Dialogs.Click(f, "btnOverride")));
            Assert.Equal(quota.ToString(), Internet("QUOTA"));
            Reached("ISH", f => f[9] == "1" && f[10] == quota.ToString());
        }

        /// <summary>
        /// A quota exists and the replace-or-add choice is cancelled: nothing is stored, so the
        /// group's PC, which has settings of its own, keeps them and stays without a quota.
        /// </summary>
        [Fact]
        public void QuotaOverAnExistingQuotaCancelledStoresNothing()
        {
            BelreRixConsole.Execute("UPDATE INTERNET_TABLE SET QUOTA_ON = 1, QUOTA = 600 WHERE OBJECT_ID = @p0 AND OBJECT_TYPE = 0", VeldeRelAddin.GroupId);
            object own = BelreRixConsole.Scalar("SELECT ENABLE_COMPUTER_SETTINGS FROM COMPUTER_TABLE WHERE COMPUTER_NAME = @p0", VeldeRelAddin.ClientName);
            BelreRixConsole.Execute("UPDATE COMPUTER_TABLE SET ENABLE_COMPUTER_SETTINGS = 1 WHERE COMPUTER_NAME = @p0", VeldeRelAddin.ClientName);
            BelreRixConsole.Execute("UPDATE INTERNET_TABLE SET QUOTA_ON = 0 WHERE OBJECT_TYPE = 1 AND OBJECT_ID = (SELECT COMPUTER_ID FROM COMPUTER_TABLE WHERE COMPUTER_NAME = @p0)", VeldeRelAddin.ClientName);
            try
            {
                Quota(2, f => Dialogs.ClickLater(f, () => Dialogs.Click(f, "btnEnable")), Dialogs.On<frmQuotaEnable>(f => Dialogs.Click(f, "btnCancel")), Dialogs.On<frmQuota>(f => Dialogs.Click(f, "btnCancel")));
                // The PC's own settings flag and its quota switch.
                Assert.Equal("1|0", Convert.ToString(BelreRixConsole.Scalar("SELECT C.ENABLE_COMPUTER_SETTINGS || '|' || I.QUOTA_ON FROM COMPUTER_TABLE C JOIN INTERNET_TABLE I ON I.OBJECT_ID = C.COMPUTER_ID AND I.OBJECT_TYPE = 1 WHERE C.COMPUTER_NAME = @p0", VeldeRelAddin.ClientName)));
            }
            finally
            {
                BelreRixConsole.Execute("UPDATE COMPUTER_TABLE SET ENABLE_COMPUTER_SETTINGS = @p0 WHERE COMPUTER_NAME = @p1", own, VeldeRelAddin.ClientName);
            }
        }

        [Fact]
        public void AdvancedQuotaOptionsStoreTheQuotaMessage()
        {
            Quota(2, f => Dialogs.ClickLater(f, () => Dialogs.ClickLink(f, "lnkAdvanced")), Dialogs.On<frmAdvancedQuotaOptions>(f =>
            {
                Dialogs.Control<TextBox>(f, "txtQuotaMessage").Text = "Quota 007 used up";
                Dialogs.Click(f, "btnOk");
            }), Dialogs.On<frmQuota>(f => Dialogs.Click(f, "btnCancel")));
            Assert.Equal("Quota 007 used up", Internet("QUOTA_MESSAGE"));
        }

        /// <summary>
        /// A quota message the save does not take (over its 150 characters; the box takes 200)
        /// leaves the advanced options open on OK, with Apply on.
        /// </summary>
        [Fact]
        public void AdvancedQuotaOptionsThatFailToSaveStayOpenOnOk()
        {
            bool apply = false;
            Quota(2, f => Dialogs.ClickLater(f, () => Dialogs.ClickLink(f, "lnkAdvanced")), Dialogs.On<frmAdvancedQuotaOptions>(f =>
            {
                Dialogs.Control<TextBox>(f, "txtQuotaMessage").Text = new string('q', 160);
                Dialogs.Click(f, "btnOk");
            }), Dialogs.On<frmAdvancedQuotaOptions>(f =>
            {
                apply = Dialogs.Control<Button>(f, "btnApply").Enabled;
                Dialogs.Click(f, "btnCancel");
            }), Dialogs.On<frmQuota>(f => Dialogs.Click(f, "btnCancel")));
            Assert.True(apply);
        }

        [Fact]
        public void CopyGroupSettingsCopiesThePortsToAnotherGroup()
        {
            BelreRixConsole.Execute("DELETE FROM GROUP_PORT_TABLE WHERE GROUP_ID IN (@p0, @p1)", VeldeRelAddin.GroupId, VeldeRelAddin.OtherId);
            BelreRixConsole.Execute("INSERT INTO GROUP_PORT_TABLE (GROUP_PORT_ID, GROUP_ID, PORT_NUMBER, PORT_TYPE, FILTER_TYPE) VALUES (@p0, @p0, 8081, 1, 4)", VeldeRelAddin.GroupId);
            Dialogs.Run(() => bc.Menu("mnuCopyGroupSettings").PerformClick(), f =>
            {
                if (!(f is frmCopy))
                    return false;
                Dialogs.Control<ListView>(f, "lvwSource").Items.Cast<ListViewItem>().First(i => i.Text == VeldeRelAddin.GroupName).Selected = true;
                // Setting 4 is the port filter.
                Dialogs.Control<ListView>(f, "lvwSetting").Items.Cast<ListViewItem>().First(i => Convert.ToInt32(i.Tag) == 4).Checked = true;
                Dialogs.Control<ListView>(f, "lvwDest").Items.Cast<ListViewItem>().First(i => i.Text == VeldeRelAddin.OtherName).Checked = true;
                Dialogs.Click(f, "btnCopy");
                Dialogs.Click(f, "btnCancel");
                return true;
            });
            Assert.Equal("8081", Value("SELECT PORT_NUMBER FROM GROUP_PORT_TABLE WHERE GROUP_ID = @p0 + 1"));
        }

        [Fact]
        public void HttpsSettingsStoreTheModeAndItReachesTheClient()
        {
            BelreRixConsole.Execute("UPDATE GROUP_SETTINGS_TABLE SET HTTPS_FILTER_MODE = 0 WHERE GROUP_ID = @p0", VeldeRelAddin.GroupId);
            Save<frmHTTPSSettings>("mnuHTTPS", f => Dialogs.Control<RadioButton>(f, "rbAdvanced").Checked = true);
            Assert.Equal("1", Setting("HTTPS_FILTER_MODE"));
            // HFS, object type, user, mode.
            Assert.Equal("1", Reached("HFS")[5]);
        }

        [Fact]
        public void ModeIsStoredForTheSolution()
        {
            object before = BelreRixConsole.Scalar("SELECT FIRST 1 APP_MOD FROM SETTINGS_TABLE");
            try
            {
                Save<frmMode>("mnuMode", f => Dialogs.Control<RadioButton>(f, "rbUser").Checked = true);
                Assert.Equal("1", BelreRixConsole.Scalar("SELECT FIRST 1 APP_MOD FROM SETTINGS_TABLE").ToString().Trim());
            }
            finally
            {
                BelreRixConsole.Execute("UPDATE SETTINGS_TABLE SET APP_MOD = @p0", before);
            }
        }

        [Fact]
        public void BypassApplicationsAreStoredRenamedAndReachTheClient()
        {
            BelreRixConsole.Execute("DELETE FROM GROUP_BYPASS_EXE_TABLE WHERE GROUP_ID = @p0", VeldeRelAddin.GroupId);
            Dialogs.Run(() => bc.Menu("mnuBypassApplication").PerformClick(), f =>
            {
                if (!(f is frmBypassApplication))
                    return false;
                Dialogs.Control<TextBox>(f, "txtApplication").Text = "updater007.exe";
                Dialogs.Click(f, "btnAdd");
                Dialogs.Click(f, "btnApply");
                Dialogs.Control<ListView>(f, "lvwApplication").Items.Cast<ListViewItem>().First(i => i.Text == "updater007.exe").Selected = true;
                Dialogs.ClickLater(f, () => Dialogs.Click(f, "btnEdit"));
                return true;
            }, Dialogs.On<frmUpdateBypassApplication>(f =>
            {
                Dialogs.Control<TextBox>(f, "txtApplication").Text = "patcher007.exe";
                Dialogs.Click(f, "btnOk");
            }), Dialogs.On<frmBypassApplication>(f => Dialogs.Click(f, "btnOk")));
            Assert.Equal("patcher007.exe", Value("SELECT EXE_NAME FROM GROUP_BYPASS_EXE_TABLE WHERE GROUP_ID = @p0"));
            Reached("BYE", f => f.Contains("patcher007.exe"));
        }

        /// <summary>
        /// Opens the browser list (group 7001 selected), types each name with its description and
        /// adds it, lets then act on the list and moves on to the rest of the steps.
        /// </summary>
        private void BrowserList(string[][] rows, Action<Form> then, params Func<Form, bool>[] steps)
        {
            BelreRixConsole.Execute("DELETE FROM BROWSERLIST_DET_TABLE_BC WHERE GROUP_ID = @p0", VeldeRelAddin.GroupId);
            Dialogs.Run(() => new frmBrowserList().ShowDialog(), new[] { Dialogs.On<frmBrowserList>(f =>
            {
                foreach (string[] row in rows)
                {
                    Dialogs.Control<TextBox>(f, "txtApp").Text = row[0];
                    Dialogs.Control<TextBox>(f, "txtDesc").Text = row[1];
                    Dialogs.Click(f, "btnBrowserAdd");
                }
                then(f);
            }) }.Concat(steps).ToArray());
        }

        /// <summary>A row added and removed again before saving leaves the other new row to be saved.</summary>
        [Fact]
        public void BrowserListRemovingAnUnsavedRowStillSavesTheOthers()
        {
            BrowserList(new[] { new[] { "Keep007.exe", "" }, new[] { "Drop007.exe", "" } }, f =>
            {
                ListView list = Dialogs.Control<ListView>(f, "lvwApplication");
                list.SelectedItems.Clear();
                list.Items.Cast<ListViewItem>().First(i => i.Text == "Drop007.exe").Selected = true;
                Dialogs.Click(f, "btnDelete");
                Dialogs.Click(f, "btnOk");
            });
            Assert.Equal("Keep007.exe", Value("SELECT B.EXE_NAME FROM BROWSERLIST_DET_TABLE_BC D JOIN BROWSERLIST_TABLE_BC B ON B.BID = D.BID WHERE D.GROUP_ID = @p0"));
        }

        /// <summary>
        /// A save that fails (a description over the 150 characters the save takes; the box takes
        /// 256) leaves the list open on OK, with Apply on.
        /// </summary>
        [Fact]
        public void BrowserListThatFailsToSaveStaysOpenOnOk()
        {
            bool apply = false;
            BrowserList(new[] { new[] { "Long007.exe", new string('d', 200) } }, f => Dialogs.Click(f, "btnOk"), Dialogs.On<frmBrowserList>(f =>
            {
                apply = Dialogs.Control<Button>(f, "btnApply").Enabled;
                Dialogs.Click(f, "btnCancel");
            }));
            Assert.True(apply);
        }

        [Fact]
        public void WarningMessageIsStoredAndReachesTheClient()
        {
            Save<frmDisplayWarningMessage>("mnuDisplayWarningMessage", f =>
            {
                Dialogs.Control<RadioButton>(f, "rbMessage").Checked = true;
                Dialogs.Control<TextBox>(f, "txtMessage").Text = "Blocked by 007";
            });
            Assert.Equal("Blocked by 007|3", Setting("URL_FILTER_MESSAGE || '|' || ENABLE_URL_MESSAGE"));
            Reached("DWM");
        }

        [Fact]
        public void CategoryFilteringOfAnUnlicensedInstallOffersTheSubscription()
        {
            // No Category Filtering licence or subscription: the menu greys and shows how to subscribe.
            Dialogs.Run(() => bc.Menu("mnuCategoryFilter").PerformClick(), f =>
            {
                Assert.IsType<frmCFContactInfo>(f);
                Dialogs.Click(f, "btnOk");
                return true;
            });
            Assert.Equal(System.Drawing.Color.DarkGray, bc.Menu("mnuCategoryFilter").ForeColor);
        }

        /// <summary>
        /// The category filter from its menu, for an install with a content filter subscription:
        /// the test registers one (a CATEGORY_LIC_TABLE row with 30 days left, and the module's
        /// CFActive "1", which the server's module installer writes where a subscription exists)
        /// and removes it again. Once loaded, open(f) opens one of its screens, step drives that
        /// screen, and the filter is closed with OK.
        /// </summary>
        void CategoryFilter(Action<Form> open, Func<Form, bool> step)
        {
            var crypto = new bcCrypto();
            BelreRixConsole.Execute("INSERT INTO CATEGORY_LIC_TABLE (ORGANIZATION, NO_OF_LICENCES, DAYS_MORE) VALUES ('Test 007', @p0, @p1)", crypto.EncryptString("5"), crypto.EncryptString("30"));
            using (RegistryKey k = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Wow6432Node\BelreRix\Plugin\BrowseControl"))
                k.SetValue("CFActive", "1");
            try
            {
                Dialogs.Run(() => bc.Menu("mnuCategoryFilter").PerformClick(), f =>
                {
                    // The loader ends by sizing the blocked list's column away from its designer
                    // width (283), then turning the controls (OK too) back on.
                    if (!(f is frmCategoryFilter) || Dialogs.Control<ListView>(f, "lvwBlockedCategory").Columns[0].Width == 283 || !Dialogs.Control<Button>(f, "btnOK").Enabled)
                        return false;
                    Dialogs.ClickLater(f, () => open(f));
                    return true;
                }, step, Dialogs.On<frmCategoryFilter>(f => Dialogs.Click(f, "btnOK")));
            }
            finally
            {
                BelreRixConsole.Execute("DELETE FROM CATEGORY_LIC_TABLE WHERE ORGANIZATION = 'Test 007'");
                using (RegistryKey k = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Wow6432Node\BelreRix\Plugin\BrowseControl"))
                    k.DeleteValue("CFActive", false);
            }
        }

        [Fact]
        public void CategoryFilterBlocksACategoryAndItReachesTheClient()
        {
            BelreRixConsole.Execute("DELETE FROM GROUP_URL_CATEGORY_TABLE_BC WHERE GROUP_ID = @p0", VeldeRelAddin.GroupId);
            CategoryFilter(f =>
            {
                Dialogs.Control<ListView>(f, "lvwCategory").Items[0].Selected = true;
                Dialogs.Click(f, "btnMoveTo");
            }, f =>
            {
                // The move's thread ends by turning Apply on.
                if (!Dialogs.Control<Button>(f, "btnApply").Enabled)
                    return false;
                Dialogs.Click(f, "btnApply");
                return true;
            });
            Assert.Equal("1", Value("SELECT COUNT(*) FROM GROUP_URL_CATEGORY_TABLE_BC WHERE GROUP_ID = @p0"));
            Reached("CAT");
        }

        [Fact]
        public void CategoryFilterWarningMessageIsStoredForTheGroup()
        {
            CategoryFilter(f => Dialogs.Click(f, "btnWarningMessage"), Dialogs.On<frmCFWarningMessage>(f =>
            {
                Dialogs.Control<RadioButton>(f, "rbRedirect").Checked = true;
                Dialogs.Control<TextBox>(f, "txtURL").Text = "http://localhost/blocked007";
                Dialogs.Click(f, "btnOk");
            }));
            Assert.Equal("http://localhost/blocked007|1", Setting("CF_REDIRECT_URL || '|' || CF_MESSAGE_TYPE"));
        }

        [Fact]
        public void CategoryFilterAdvancedSettingsStoreABypassedAddress()
        {
            BelreRixConsole.Execute("DELETE FROM BYPASS_IP_TABLE WHERE IP_ADDRESS = '127.0.0.7'");
            object enabled = BelreRixConsole.Scalar("SELECT BYPASS_ENABLE FROM SETTINGS_TABLE WHERE SETTINGS_ID = 1");
            BelreRixConsole.Execute("UPDATE SETTINGS_TABLE SET BYPASS_ENABLE = 1 WHERE SETTINGS_ID = 1");
            bool shown = false;
            try
            {
                CategoryFilter(f => Dialogs.ClickLink(f, "lnkBypassIP"), Dialogs.On<frmAdvancedSettings>(f =>
                {
                    // The stored bypass state shows.
                    shown = Dialogs.Control<CheckBox>(f, "chkBypass").Checked;
                    Dialogs.Control<Control>(f, "mskIPAddress").Text = "127.0.0.7";
                    Dialogs.Click(f, "btnAdd");
                    Dialogs.Click(f, "btnApply");
                }));
                Assert.True(shown);
                Assert.Equal(1, Convert.ToInt32(BelreRixConsole.Scalar("SELECT COUNT(*) FROM BYPASS_IP_TABLE WHERE IP_ADDRESS = '127.0.0.7'")));
            }
            finally
            {
                BelreRixConsole.Execute("DELETE FROM BYPASS_IP_TABLE WHERE IP_ADDRESS = '127.0.0.7'");
                BelreRixConsole.Execute("UPDATE SETTINGS_TABLE SET BYPASS_ENABLE = @p0 WHERE SETTINGS_ID = 1", enabled);
            }
        }

        [Fact]
        public void CategoryFilterProxySettingsAreStoredForTheServer()
        {
            object[] before = new[] { "ENABLE_PROXY_SETTINGS", "PROXY_IP", "PROXY_PORT" }.Select(c => BelreRixConsole.Scalar("SELECT FIRST 1 " + c + " FROM SETTINGS_TABLE")).ToArray();
            try
            {
                CategoryFilter(f => Dialogs.ClickLink(f, "lnkProxySettings"), Dialogs.On<frmProxySettings>(f =>
                {
                    Dialogs.Control<CheckBox>(f, "chkProxy").Checked = true;
                    Dialogs.Control<TextBox>(f, "txtProxyIP").Text = "127.0.0.1";
                    Dialogs.Control<TextBox>(f, "txtProxyPort").Text = "3128";
                    Dialogs.Click(f, "btnOk");
                }));
                Assert.Equal("1|127.0.0.1|3128", BelreRixConsole.Scalar("SELECT FIRST 1 ENABLE_PROXY_SETTINGS || '|' || PROXY_IP || '|' || PROXY_PORT FROM SETTINGS_TABLE"));
            }
            finally
            {
                BelreRixConsole.Execute("UPDATE SETTINGS_TABLE SET ENABLE_PROXY_SETTINGS = @p0, PROXY_IP = @p1, PROXY_PORT = @p2", before);
            }
        }

        [Fact]
        public void CategoryLookupAddsAUrlToTheBlockedListAndFindsItThere()
        {
            BelreRixConsole.Execute("DELETE FROM GROUP_BLACKLIST_TABLE WHERE URL_ID IN (SELECT URL_ID FROM URL_TABLE WHERE URL = 'www.lookup007.example')");
            BelreRixConsole.Execute("DELETE FROM URL_TABLE WHERE URL = 'www.lookup007.example'");
            string found = null;
            CategoryFilter(f => Dialogs.Click(f, "btnURLCategoryLookup"), Dialogs.On<frmCategoryFilterLookup>(f =>
            {
                Dialogs.Control<TextBox>(f, "txtURL").Text = "www.lookup007.example";
                Dialogs.Click(f, "btnBlocked");
                Dialogs.Click(f, "btnSearch");
                found = Dialogs.Control<Label>(f, "lblResult").Text;
                Dialogs.Click(f, "btnClose");
            }));
            Assert.Equal("'www.lookup007.example' is in the URL Blocked List.", found);
        }

        [Fact]
        public void HelpHandsTheUserGuidesAddressToTheDesktopsOpener()
        {
            // xdg-open hands an address to the browser that BROWSER names: here a script that notes it.
            string dir = Path.Combine(Path.GetTempPath(), "VeldeRelHelp");
            string browser = Path.Combine(dir, "browser"), opened = Path.Combine(dir, "opened");
            Directory.CreateDirectory(dir);
            File.Delete(opened);
            File.WriteAllText(browser, "#!/bin/sh\necho \"$1\" > " + opened + "\n");
            System.Diagnostics.Process.Start("chmod", "+x " + browser).WaitForExit();
            Environment.SetEnvironmentVariable("BROWSER", browser);
            try
            {
                bc.Menu("mnuHelp").PerformClick();
                Programs.Until(() => File.Exists(opened), 20000);
            }
            finally
            {
                Environment.SetEnvironmentVariable("BROWSER", null);
            }
            Assert.Equal("http://userguide.example/downloads/BrowseControlUserGuide.pdf", File.ReadAllText(opened).Trim());
        }
    }
}
