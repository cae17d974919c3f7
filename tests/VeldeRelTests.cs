using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BelreRix;
using FirebirdSql.Data.FirebirdClient;
using VeldeRel;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The console's side of the plug-in contract, recording what a plug-in hands it.
    /// </summary>
    public class PlugInConsole : InterfaceApplication
    {
        public FlowLayoutPanel Panel;
        public ToolStrip Strip;
        public string Tag;
        public readonly List<string> Sent = new List<string>();
        public readonly List<string> Logs = new List<string>();
        public readonly List<string> Messages = new List<string>();

        public void AddCommandsInfo(FlowLayoutPanel flpCommands, ToolStrip tsCommands, string strTag)
        {
            Panel = flpCommands;
            Strip = tsCommands;
            Tag = strTag;
        }

        public void SendToConsole(string strMessage)
        {
            Sent.Add(strMessage);
        }

        public void SendLogToConsole(string strLog, int intLogType, bool bLogTime)
        {
            Logs.Add(strLog);
        }

        public void SendMessage(string strMessage)
        {
            Messages.Add(strMessage);
        }
    }

    /// <summary>
    /// The plug-in as CWPluginManager creates it once the licence check let it through (an
    /// unlicensed install never loads it): created by reflection as InterfaceAddinNew,
    /// initialised with a recording console (PlugInConsole, PelmeRixTests.cs), and told the selected node, the computer group
    /// "Group 007" (id 7001) that the fixture puts into CWNPFB.
    /// </summary>
    public class VeldeRelAddin : IDisposable
    {
        public const int GroupId = 7001;
        public const string GroupName = "Group 007";
        public readonly PlugInConsole Console = new PlugInConsole();
        public readonly InterfaceAddinNew Addin;

        public VeldeRelAddin()
        {
            BelreRixConsole.Execute("DELETE FROM GROUP_TABLE WHERE GROUP_ID = " + GroupId);
            BelreRixConsole.Execute("INSERT INTO GROUP_TABLE (GROUP_ID, GROUP_NAME, GROUP_TYPE, PARENT_ID) VALUES (@p0, @p1, 0, 1)", GroupId, GroupName);
            BelreRixConsole.Execute("DELETE FROM GROUP_SETTINGS_TABLE WHERE GROUP_ID = " + GroupId);
            BelreRixConsole.Execute("INSERT INTO GROUP_SETTINGS_TABLE (GROUP_ID) VALUES (@p0)", GroupId);
            BelreRixConsole.Execute("DELETE FROM INTERNET_TABLE WHERE OBJECT_ID = " + GroupId + " AND OBJECT_TYPE = 0");
            BelreRixConsole.Execute("INSERT INTO INTERNET_TABLE (OBJECT_ID, OBJECT_TYPE, SCHEDULE_TYPE) VALUES (@p0, 0, 1)", GroupId);
            InterfaceApplication app = Console;
            Addin = (InterfaceAddinNew)Activator.CreateInstance(typeof(BCAddin));
            Addin.InitializeAddin(ref app, 0, true);
            Addin.LocalCultureInfo(System.Globalization.CultureInfo.CurrentCulture);
            Addin.FromConsole(0, GroupId, GroupId, 0, GroupName, GroupId, GroupName, new TreeView(), new TreeView(), 0, 0, "", "", "", "");
        }

        /// <summary>A menu item of the plug-in's panel, found by name.</summary>
        public ToolStripMenuItem Menu(string name)
        {
            MenuStrip strip = (MenuStrip)Console.Panel.Controls.Find("mnuItemStripBC", true)[0];
            return strip.Items.OfType<ToolStripMenuItem>().SelectMany(i => new[] { i }.Concat(i.DropDownItems.OfType<ToolStripMenuItem>())).First(i => i.Name == name);
        }

        /// <summary>The last command sent to the server, its Chr(11) separators as '|'.</summary>
        public string LastSent
        {
            get { return Console.Sent.Count == 0 ? "" : Console.Sent.Last().Replace('\v', '|'); }
        }

        public void Dispose()
        {
            try
            {
                foreach (string sql in new[] { "DELETE FROM INTERNET_TABLE WHERE OBJECT_ID = @p0 AND OBJECT_TYPE = 0", "DELETE FROM GROUP_SETTINGS_TABLE WHERE GROUP_ID = @p0", "DELETE FROM GROUP_PORT_TABLE WHERE GROUP_ID = @p0", "DELETE FROM GROUP_EXE_TABLE WHERE GROUP_ID = @p0", "DELETE FROM GROUP_BLACKLIST_TABLE WHERE GROUP_ID = @p0", "DELETE FROM GROUP_SCHEDULER_TABLE WHERE GROUP_ID = @p0", "DELETE FROM GROUP_BYPASS_EXE_TABLE WHERE GROUP_ID = @p0", "DELETE FROM GROUP_TABLE WHERE GROUP_ID = @p0" })
                    BelreRixConsole.Execute(sql, GroupId);
            }
            catch (FbException)
            {
            }
        }
    }

    public class VeldeRelTests : IClassFixture<VeldeRelAddin>
    {
        private readonly VeldeRelAddin bc;

        public VeldeRelTests(VeldeRelAddin addin)
        {
            bc = addin;
            bc.Console.Sent.Clear();
        }

        /// <summary>Opens a job's dialog from its menu item, lets set fill it and saves it with OK.</summary>
        private List<string> Save(string menu, Action<Form> set)
        {
            return Dialogs.Run(() => bc.Menu(menu).PerformClick(), f =>
            {
                set(f);
                Dialogs.Click(f, "btnOk");
                return true;
            });
        }

        private static object Value(string sql)
        {
            return BelreRixConsole.Scalar(sql, VeldeRelAddin.GroupId);
        }

        [Fact]
        public void InternetOnAndOffAreStoredAndSentToTheServer()
        {
            bc.Menu("mnuON").PerformClick();
            Assert.Equal("1", Value("SELECT INTERNET_ON FROM INTERNET_TABLE WHERE OBJECT_ID = @p0 AND OBJECT_TYPE = 0").ToString());
            Assert.Equal("|CWBC|ISH|7001|0|0|0||0|", bc.LastSent);
            bc.Menu("mnuOFF").PerformClick();
            Assert.Equal("0", Value("SELECT INTERNET_ON FROM INTERNET_TABLE WHERE OBJECT_ID = @p0 AND OBJECT_TYPE = 0").ToString());
            // The menu shows the stored state.
            bc.Menu("mnuInternet").PerformClick();
            Assert.True(bc.Menu("mnuOFF").Checked);
            Assert.False(bc.Menu("mnuON").Checked);
        }

        [Fact]
        public void ClearInternetSettingsAsksThenClearsAndSendsTheSchedule()
        {
            BelreRixConsole.Execute("UPDATE INTERNET_TABLE SET SCHEDULE_TYPE = 2 WHERE OBJECT_ID = @p0 AND OBJECT_TYPE = 0", VeldeRelAddin.GroupId);
            List<string> asked = Dialogs.Run(() => bc.Menu("mnuClearInternetSettings").PerformClick());
            Assert.Single(asked);
            Assert.NotEqual("2", Value("SELECT SCHEDULE_TYPE FROM INTERNET_TABLE WHERE OBJECT_ID = @p0 AND OBJECT_TYPE = 0").ToString());
            Assert.Equal("|CWBC|ISH|7001|0|0|0||0|", bc.LastSent);
            Assert.Contains(bc.Console.Logs, l => l == "UTY: Internet settings are cleared for: " + VeldeRelAddin.GroupName);
        }

        [Fact]
        public void ApplyInternetSettingsAsksThenSendsTheSchedule()
        {
            List<string> asked = Dialogs.Run(() => bc.Menu("mnuApplyInternetSettingsToClients").PerformClick());
            Assert.Single(asked);
            Assert.Equal("|CWBC|ISH|7001|0|0|0||0|", bc.LastSent);
            Assert.Contains(bc.Console.Logs, l => l == "UTY: Internet settings are applied to: " + VeldeRelAddin.GroupName);
        }

        [Fact]
        public void ClientSettingsAreStoredAndSentToTheServer()
        {
            Save("mnuOfflineSettings", f =>
            {
                Dialogs.Control<RadioButton>(f, "rbON").Checked = true;
                Dialogs.Control<RadioButton>(f, "rbEnableAppBlocker").Checked = true;
            });
            Assert.Equal("1", Value("SELECT OFFLINE_INTERNET FROM GROUP_SETTINGS_TABLE WHERE GROUP_ID = @p0").ToString().Trim());
            Assert.Equal("1", Value("SELECT OFFLINE_APP_BLOCKER FROM GROUP_SETTINGS_TABLE WHERE GROUP_ID = @p0").ToString().Trim());
            Assert.Equal("|CWBC|OST|7001|0|1|1|", bc.LastSent);
        }

        [Fact]
        public void OfflineSettingsAreStoredAndSent()
        {
            // Nothing opens this screen (it stays in the build): created as its field asks, for
            // the node's group.
            Dialogs.Run(() =>
            {
                using (frmOfflineSettings offline = new frmOfflineSettings { intGroupId = VeldeRelAddin.GroupId })
                    offline.ShowDialog();
            }, f =>
            {
                Dialogs.Control<RadioButton>(f, "rbON").Checked = true;
                Dialogs.Control<RadioButton>(f, "rbEnableUrlFilter").Checked = true;
                Dialogs.Control<RadioButton>(f, "rbDisableAppBlocker").Checked = true;
                Dialogs.Click(f, "btnOk");
                return true;
            });
            Assert.Equal("1", Value("SELECT OFFLINE_URL_FILTER FROM GROUP_SETTINGS_TABLE WHERE GROUP_ID = @p0").ToString().Trim());
            Assert.Equal("0", Value("SELECT OFFLINE_APP_BLOCKER FROM GROUP_SETTINGS_TABLE WHERE GROUP_ID = @p0").ToString().Trim());
            Assert.Equal("|CWBC|OST|7001|0|1|1|0|", bc.LastSent);
        }

        [Fact]
        public void PortFilterStoresTheListedPortsAndSendsThem()
        {
            Save("mnuBlockPorts", f =>
            {
                Dialogs.Control<TextBox>(f, "txtPortNo").Text = "8080";
                Dialogs.Click(f, "btnAdd");
            });
            Assert.Equal("8080", Value("SELECT PORT_NUMBER FROM GROUP_PORT_TABLE WHERE GROUP_ID = @p0").ToString());
            Assert.Equal("|CWBC|BPL|7001|0|0||", bc.LastSent);
        }

        [Fact]
        public void AppBlockerBlocksAnAddedApplication()
        {
            if (Convert.ToInt32(BelreRixConsole.Scalar("SELECT COUNT(*) FROM EXE_CATEGORY_TABLE")) == 0)
                BelreRixConsole.Execute("INSERT INTO EXE_CATEGORY_TABLE (EXE_CATEGORY_ID, EXE_CATEGORY_NAME) VALUES (1, 'Games')");
            BelreRixConsole.Execute("DELETE FROM EXE_TABLE WHERE EXE_NAME = 'game007.exe'");
            List<string> boxes = Save("mnuAppBlocker", f =>
            {
                Dialogs.Control<TextBox>(f, "txtApp").Text = "game007.exe";
                Dialogs.Click(f, "btnAdd");
                ListView apps = Dialogs.Control<ListView>(f, "lvwApp");
                apps.SelectedItems.Clear();
                apps.Items.Cast<ListViewItem>().First(i => i.Text == "game007.exe").Selected = true;
                Dialogs.Click(f, "btnMoveTo");
            });
            // The screen opened without an error: the group's settings, copied from a parent that
            // holds no app blocker state, read as off.
            Assert.Empty(boxes);
            Assert.Equal(1, Convert.ToInt32(Value("SELECT COUNT(*) FROM GROUP_EXE_TABLE G JOIN EXE_TABLE E ON E.EXE_ID = G.EXE_ID WHERE G.GROUP_ID = @p0 AND E.EXE_NAME = 'game007.exe'")));
            Assert.Equal("|CWBC|ABL|7001|0|0||", bc.LastSent);
        }

        [Fact]
        public void UrlFilterBlocksAnAddedUrlAndSendsTheList()
        {
            if (Convert.ToInt32(BelreRixConsole.Scalar("SELECT COUNT(*) FROM URL_CATEGORY_TABLE")) == 0)
                BelreRixConsole.Execute("INSERT INTO URL_CATEGORY_TABLE (URL_CATEGORY_ID, CATEGORY_NAME) VALUES (1, 'General')");
            BelreRixConsole.Execute("DELETE FROM URL_TABLE WHERE URL = 'blocked007.example'");
            // The screen also shows the group's HTTPS filtering mode.
            BelreRixConsole.Execute("UPDATE GROUP_SETTINGS_TABLE SET HTTPS_FILTER_MODE = 1 WHERE GROUP_ID = @p0", VeldeRelAddin.GroupId);
            string https = null;
            Dialogs.Run(() => bc.Menu("mnuURLFilter").PerformClick(), f =>
            {
                if (Dialogs.Loading(f))
                    return false;
                https = Dialogs.Control<LinkLabel>(f, "lnkStatus").Text;
                Dialogs.Control<TextBox>(f, "txtURL").Text = "blocked007.example";
                Dialogs.Click(f, "btnAdd");
                ListView urls = Dialogs.Control<ListView>(f, "lvwURL");
                urls.SelectedItems.Clear();
                urls.Items.Cast<ListViewItem>().First(i => i.Text == "blocked007.example").Selected = true;
                TabControl lists = Dialogs.Control<TabControl>(f, "TabBW");
                lists.SelectedTab = (TabPage)Dialogs.Control<Control>(f, "tabBlack");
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
            Assert.Equal(1, Convert.ToInt32(Value("SELECT COUNT(*) FROM GROUP_BLACKLIST_TABLE B JOIN URL_TABLE U ON U.URL_ID = B.URL_ID WHERE B.GROUP_ID = @p0 AND U.URL = 'blocked007.example'")));
            Assert.StartsWith("|CWBC|", bc.LastSent);
            Assert.Contains("|URL|", bc.LastSent);
        }

        [Fact]
        public void SafeSearchIsStoredAndSent()
        {
            Save("mnuSafeSearch", f =>
            {
                Dialogs.Control<CheckBox>(f, "chkSafeSearch").Checked = true;
            });
            Assert.Equal("1", Value("SELECT SAFE_SEARCH FROM GROUP_SETTINGS_TABLE WHERE GROUP_ID = @p0").ToString());
            Assert.Equal("|CWBC|SFS|0|7001|0||", bc.LastSent);
        }

        [Fact]
        public void DownloadFilterBlocksANewFileCategoryAndSendsTheCount()
        {
            BelreRixConsole.Execute("DELETE FROM FILE_CATEGORY_TABLE WHERE CATEGORY_NAME = 'Videos 007'");
            Save("mnuDownloadFilter", f =>
            {
                Dialogs.Control<TextBox>(f, "txtCategoryName").Text = "Videos 007";
                Dialogs.Click(f, "btnAdd");
                DataGridView grid = Dialogs.Control<DataGridView>(f, "dgvDownloadFilter");
                DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().First(r => Convert.ToString(r.Cells[0].Value) == "Videos 007");
                // Permission 3 is "Always Blocked".
                row.Cells["Permission"].Value = 3;
            });
            Assert.Equal("1", Value("SELECT G.FILTER_STATUS FROM GROUP_CATEGORY_TABLE G JOIN FILE_CATEGORY_TABLE F ON F.CATEGORY_ID = G.CATEGORY_ID WHERE G.GROUP_ID = @p0 AND F.CATEGORY_NAME = 'Videos 007'").ToString());
            Assert.Matches(@"^\|CWBC\|BEL\|7001\|0\|0\|\|[1-9][0-9]*\|$", bc.LastSent);
        }

        [Fact]
        public void InternetSchedulerStoresAnAddedSchedule()
        {
            BelreRixConsole.Execute("DELETE FROM GROUP_SCHEDULER_TABLE WHERE GROUP_ID = @p0", VeldeRelAddin.GroupId);
            Dialogs.Run(() => bc.Menu("mnuInternetScheduler").PerformClick(), f =>
            {
                Dialogs.Click(f, "btnAdd");
                Dialogs.Control<ComboBox>(f, "cmbSchedule").SelectedItem = "Daily";
                Dialogs.Control<DateTimePicker>(f, "DTPStart").Value = DateTime.Today.AddHours(9);
                Dialogs.Control<DateTimePicker>(f, "DTPStop").Value = DateTime.Today.AddHours(17);
                Dialogs.Control<RadioButton>(f, "rbON").Checked = true;
                Dialogs.Click(f, "btnAddSchedule");
                Dialogs.Click(f, "btnCancel");
                return true;
            });
            // One daily (1) internet (SCH_TYPE 1) schedule from 9:00 to 17:00.
            Assert.Equal("1", Value("SELECT COUNT(*) FROM GROUP_SCHEDULER_TABLE WHERE GROUP_ID = @p0 AND SCH_TYPE = 1 AND DAILY_WEEKLY_MONTHLY = '1'").ToString());
            Assert.Equal(new TimeSpan(9, 0, 0), Convert.ToDateTime(Value("SELECT START_TIME FROM GROUP_SCHEDULER_TABLE WHERE GROUP_ID = @p0")).TimeOfDay);
            Assert.Equal(new TimeSpan(17, 0, 0), Convert.ToDateTime(Value("SELECT STOP_TIME FROM GROUP_SCHEDULER_TABLE WHERE GROUP_ID = @p0")).TimeOfDay);
        }

        [Fact]
        public void SchedulerNotificationIsStoredForTheGroup()
        {
            BelreRixConsole.Execute("DELETE FROM GROUP_SCHEDULER_TABLE WHERE GROUP_ID = @p0", VeldeRelAddin.GroupId);
            Dialogs.Run(() => bc.Menu("mnuInternetScheduler").PerformClick(), f =>
            {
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
            }), Dialogs.On<frmScheduler>(f =>
            {
                Dialogs.Click(f, "btnCancel");
            }));
            Assert.Equal("1", Value("SELECT ENABLE_SCHEDULER_NOTIFICATION FROM GROUP_SETTINGS_TABLE WHERE GROUP_ID = @p0").ToString());
            Assert.Equal("5", Value("SELECT SCHEDULER_NOTIFICATION_VALUE FROM GROUP_SETTINGS_TABLE WHERE GROUP_ID = @p0").ToString());
            Assert.Equal("Internet goes off in 5 minutes", Value("SELECT SCHEDULER_NOTIFICATION_MESSAGE FROM GROUP_SETTINGS_TABLE WHERE GROUP_ID = @p0").ToString());
        }

        [Fact]
        public void AppBlockerSchedulerStoresAScheduleSwitchesOnAndSendsIt()
        {
            BelreRixConsole.Execute("DELETE FROM GROUP_SCHEDULER_TABLE WHERE GROUP_ID = @p0", VeldeRelAddin.GroupId);
            BelreRixConsole.Execute("UPDATE GROUP_SETTINGS_TABLE SET ENABLE_APP_SCH = 0 WHERE GROUP_ID = @p0", VeldeRelAddin.GroupId);
            Dialogs.Run(() => bc.Menu("mnuAppBlockerScheduler").PerformClick(), f =>
            {
                Dialogs.Click(f, "btnAdd");
                Dialogs.Control<ComboBox>(f, "cmbSchedule").SelectedItem = "Daily";
                Dialogs.Control<DateTimePicker>(f, "DTPStart").Value = DateTime.Today.AddHours(8);
                Dialogs.Control<DateTimePicker>(f, "DTPStop").Value = DateTime.Today.AddHours(12);
                Dialogs.Click(f, "btnAddSchedule");
                Dialogs.Click(f, "btnSchedule");
                return true;
            }, f =>
            {
                Dialogs.Click(f, "btnApply");
                Dialogs.Click(f, "btnOK");
                return true;
            });
            // One daily app blocker schedule (SCH_TYPE 2), and the scheduler on.
            Assert.Equal("1", Value("SELECT COUNT(*) FROM GROUP_SCHEDULER_TABLE WHERE GROUP_ID = @p0 AND SCH_TYPE = 2").ToString());
            Assert.Equal("1", Value("SELECT ENABLE_APP_SCH FROM GROUP_SETTINGS_TABLE WHERE GROUP_ID = @p0").ToString());
            Assert.StartsWith("|CWBC|ASH|7001|0|0|0|", bc.LastSent);
        }

        [Fact]
        public void QuotaIsEnabledWithItsLimitAndSentToTheServer()
        {
            int quota = 0;
            Dialogs.Run(() => bc.Menu("mnuQuota").PerformClick(), f =>
            {
                ComboBox hours = Dialogs.Control<ComboBox>(f, "cmbHourQuota");
                hours.SelectedIndex = 1;
                quota = Convert.ToInt32(hours.SelectedValue) + Convert.ToInt32(Dialogs.Control<ComboBox>(f, "cmbMinQuota").SelectedValue);
                Dialogs.Click(f, "btnEnable");
                Dialogs.Click(f, "btnCancel");
                return true;
            });
            Assert.True(quota > 0);
            Assert.Equal("1", Value("SELECT QUOTA_ON FROM INTERNET_TABLE WHERE OBJECT_ID = @p0 AND OBJECT_TYPE = 0").ToString());
            Assert.Equal(quota.ToString(), Value("SELECT QUOTA FROM INTERNET_TABLE WHERE OBJECT_ID = @p0 AND OBJECT_TYPE = 0").ToString());
            Assert.Equal("|CWBC|ISH|7001|0|0|0||0|", bc.LastSent);
        }

        [Fact]
        public void CopyGroupSettingsCopiesThePortsToAnotherGroup()
        {
            const int other = VeldeRelAddin.GroupId + 1;
            BelreRixConsole.Execute("DELETE FROM GROUP_PORT_TABLE WHERE GROUP_ID IN (@p0, @p1)", VeldeRelAddin.GroupId, other);
            // Adding a group adds its settings and internet rows (GROUP_TABLE's triggers).
            foreach (string sql in new[] { "DELETE FROM GROUP_SETTINGS_TABLE WHERE GROUP_ID = @p0", "DELETE FROM INTERNET_TABLE WHERE OBJECT_ID = @p0 AND OBJECT_TYPE = 0", "DELETE FROM GROUP_TABLE WHERE GROUP_ID = @p0" })
                BelreRixConsole.Execute(sql, other);
            BelreRixConsole.Execute("INSERT INTO GROUP_TABLE (GROUP_ID, GROUP_NAME, GROUP_TYPE, PARENT_ID) VALUES (@p0, 'Group 007 B', 0, 1)", other);
            BelreRixConsole.Execute("INSERT INTO GROUP_PORT_TABLE (GROUP_PORT_ID, GROUP_ID, PORT_NUMBER, PORT_TYPE, FILTER_TYPE) VALUES (@p0, @p0, 8081, 1, 4)", VeldeRelAddin.GroupId);
            try
            {
                Dialogs.Run(() => bc.Menu("mnuCopyGroupSettings").PerformClick(), f =>
                {
                    ListView source = Dialogs.Control<ListView>(f, "lvwSource");
                    source.Items.Cast<ListViewItem>().First(i => i.Text == VeldeRelAddin.GroupName).Selected = true;
                    // Setting 4 is the port filter.
                    Dialogs.Control<ListView>(f, "lvwSetting").Items.Cast<ListViewItem>().First(i => Convert.ToInt32(i.Tag) == 4).Checked = true;
                    Dialogs.Control<ListView>(f, "lvwDest").Items.Cast<ListViewItem>().First(i => i.Text == "Group 007 B").Checked = true;
                    Dialogs.Click(f, "btnCopy");
                    Dialogs.Click(f, "btnCancel");
                    return true;
                });
                Assert.Equal("8081", Value("SELECT PORT_NUMBER FROM GROUP_PORT_TABLE WHERE GROUP_ID = @p0 + 1").ToString());
                Assert.Contains("|CWBC|BPL|" + other + "|0|0||", bc.Console.Sent.Select(m => m.Replace('\v', '|')));
            }
            finally
            {
                BelreRixConsole.Execute("DELETE FROM GROUP_PORT_TABLE WHERE GROUP_ID IN (@p0, @p1)", VeldeRelAddin.GroupId, other);
                foreach (string sql in new[] { "DELETE FROM GROUP_SETTINGS_TABLE WHERE GROUP_ID = @p0", "DELETE FROM INTERNET_TABLE WHERE OBJECT_ID = @p0 AND OBJECT_TYPE = 0", "DELETE FROM GROUP_TABLE WHERE GROUP_ID = @p0" })
                    BelreRixConsole.Execute(sql, other);
            }
        }

        [Fact]
        public void TimerStoresAnOnTimerAndSendsTheSchedule()
        {
            Dialogs.Run(() => bc.Menu("mnuTimer").PerformClick(), f =>
            {
                Dialogs.Control<RadioButton>(f, "rboON").Checked = true;
                Dialogs.Control<DateTimePicker>(f, "DTPTimer").Value = DateTime.Today.AddMinutes(90);
                Dialogs.Click(f, "btnApply");
                Dialogs.Click(f, "btnOK");
                return true;
            });
            // Schedule type 3 is the timer; internet ON for 1:30.
            Assert.Equal("3", Value("SELECT SCHEDULE_TYPE FROM INTERNET_TABLE WHERE OBJECT_ID = @p0 AND OBJECT_TYPE = 0").ToString());
            Assert.Equal("1", Value("SELECT TIMER_TYPE FROM INTERNET_TABLE WHERE OBJECT_ID = @p0 AND OBJECT_TYPE = 0").ToString());
            Assert.Equal(new TimeSpan(1, 30, 0), Convert.ToDateTime(Value("SELECT TIMER_PERIOD FROM INTERNET_TABLE WHERE OBJECT_ID = @p0 AND OBJECT_TYPE = 0")).TimeOfDay);
            Assert.Equal("|CWBC|ISH|7001|0|0|0||0|", bc.LastSent);
        }

        [Fact]
        public void CategoryFilteringOfAnUnlicensedInstallOffersTheSubscription()
        {
            // No Category Filtering licence or subscription: the menu is grey and shows how to
            // subscribe instead of the category filter.
            Dialogs.Run(() => bc.Menu("mnuCategoryFilter").PerformClick(), f =>
            {
                Assert.IsType<frmCFContactInfo>(f);
                Dialogs.Click(f, "btnOk");
                return true;
            });
            Assert.False(VeldeRel.Config.g_blnCategoryFilterLicense);
            Assert.Equal(System.Drawing.Color.DarkGray, bc.Menu("mnuCategoryFilter").ForeColor);
        }

        [Fact]
        public void QuotaOverAnExistingQuotaAsksAndReplacesIt()
        {
            BelreRixConsole.Execute("UPDATE INTERNET_TABLE SET QUOTA_ON = 1, QUOTA = 600 WHERE OBJECT_ID = @p0 AND OBJECT_TYPE = 0", VeldeRelAddin.GroupId);
            int quota = 0;
            Dialogs.Run(() => bc.Menu("mnuQuota").PerformClick(), f =>
            {
                ComboBox hours = Dialogs.Control<ComboBox>(f, "cmbHourQuota");
                hours.SelectedIndex = 2;
                quota = Convert.ToInt32(hours.SelectedValue) + Convert.ToInt32(Dialogs.Control<ComboBox>(f, "cmbMinQuota").SelectedValue);
                // The quota exists: the enable dialog asks to replace it or add to it.
                Dialogs.ClickLater(f, () => Dialogs.Click(f, "btnEnable"));
                return true;
            }, Dialogs.On<frmQuotaEnable>(f => Dialogs.Click(f, "btnOverride")));
            Assert.Equal(quota.ToString(), Value("SELECT QUOTA FROM INTERNET_TABLE WHERE OBJECT_ID = @p0 AND OBJECT_TYPE = 0").ToString());
            // The replacing command carries the override flag.
            Assert.Equal("|CWBC|ISH|7001|0|0|0||1|", bc.LastSent);
        }

        [Fact]
        public void AdvancedQuotaOptionsStoreTheQuotaMessage()
        {
            Dialogs.Run(() => bc.Menu("mnuQuota").PerformClick(), f =>
            {
                Dialogs.Control<ComboBox>(f, "cmbHourQuota").SelectedIndex = 2;
                Dialogs.ClickLater(f, () => Dialogs.ClickLink(f, "lnkAdvanced"));
                return true;
            }, Dialogs.On<frmAdvancedQuotaOptions>(f =>
            {
                Dialogs.Control<TextBox>(f, "txtQuotaMessage").Text = "Quota 007 used up";
                Dialogs.Click(f, "btnOk");
            }), Dialogs.On<frmQuota>(f =>
            {
                Dialogs.Click(f, "btnCancel");
            }));
            Assert.Equal("Quota 007 used up", Value("SELECT QUOTA_MESSAGE FROM INTERNET_TABLE WHERE OBJECT_ID = @p0 AND OBJECT_TYPE = 0").ToString());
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
                DataGridView grid = Dialogs.Control<DataGridView>(f, "dgvDownloadFilter");
                grid.CurrentCell = grid.Rows[0].Cells[1];
                Dialogs.ClickLater(f, () => typeof(DataGridView).GetMethod("OnCellClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(grid, new object[] { new DataGridViewCellEventArgs(1, 0) }));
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
            }), Dialogs.On<frmDownloadFilter>(f =>
            {
                Dialogs.Click(f, "btnCancel");
            }));
            Assert.IsType<int>(added);
            Assert.Null(stored());
        }

        [Fact]
        public void HttpsSettingsStoreTheModeAndSendIt()
        {
            Save("mnuHTTPS", f =>
            {
                Dialogs.Control<RadioButton>(f, "rbAdvanced").Checked = true;
            });
            Assert.Equal("1", Value("SELECT HTTPS_FILTER_MODE FROM GROUP_SETTINGS_TABLE WHERE GROUP_ID = @p0").ToString());
            Assert.StartsWith("|CWBC|HFS|0|7001|0|", bc.LastSent);
        }

        [Fact]
        public void ModeIsStoredForTheSolution()
        {
            object before = BelreRixConsole.Scalar("SELECT FIRST 1 APP_MOD FROM SETTINGS_TABLE");
            try
            {
                Save("mnuMode", f =>
                {
                    Dialogs.Control<RadioButton>(f, "rbUser").Checked = true;
                });
                Assert.Equal("1", BelreRixConsole.Scalar("SELECT FIRST 1 APP_MOD FROM SETTINGS_TABLE").ToString().Trim());
            }
            finally
            {
                BelreRixConsole.Execute("UPDATE SETTINGS_TABLE SET APP_MOD = @p0", before);
            }
        }

        [Fact]
        public void BypassApplicationsAreStoredRenamedAndSent()
        {
            BelreRixConsole.Execute("DELETE FROM GROUP_BYPASS_EXE_TABLE WHERE GROUP_ID = @p0", VeldeRelAddin.GroupId);
            Dialogs.Run(() => bc.Menu("mnuBypassApplication").PerformClick(), f =>
            {
                Dialogs.Control<TextBox>(f, "txtApplication").Text = "updater007.exe";
                Dialogs.Click(f, "btnAdd");
                Dialogs.Click(f, "btnApply");
                ListView apps = Dialogs.Control<ListView>(f, "lvwApplication");
                apps.Items.Cast<ListViewItem>().First(i => i.Text == "updater007.exe").Selected = true;
                Dialogs.ClickLater(f, () => Dialogs.Click(f, "btnEdit"));
                return true;
            }, Dialogs.On<frmUpdateBypassApplication>(f =>
            {
                Dialogs.Control<TextBox>(f, "txtApplication").Text = "patcher007.exe";
                Dialogs.Click(f, "btnOk");
            }), Dialogs.On<frmBypassApplication>(f =>
            {
                Dialogs.Click(f, "btnOk");
            }));
            Assert.Equal("patcher007.exe", Value("SELECT EXE_NAME FROM GROUP_BYPASS_EXE_TABLE WHERE GROUP_ID = @p0").ToString());
            Assert.StartsWith("|CWBC|BYE|7001|0|0|", bc.LastSent);
        }

        [Fact]
        public void WarningMessageIsStoredAndSent()
        {
            Save("mnuDisplayWarningMessage", f =>
            {
                Dialogs.Control<RadioButton>(f, "rbMessage").Checked = true;
                Dialogs.Control<TextBox>(f, "txtMessage").Text = "Blocked by 007";
            });
            Assert.Equal("Blocked by 007", Value("SELECT URL_FILTER_MESSAGE FROM GROUP_SETTINGS_TABLE WHERE GROUP_ID = @p0").ToString());
            Assert.Equal("3", Value("SELECT ENABLE_URL_MESSAGE FROM GROUP_SETTINGS_TABLE WHERE GROUP_ID = @p0").ToString());
            Assert.StartsWith("|CWBC|DWM|7001|0|0|", bc.LastSent);
        }

        /// <summary>
        /// The category filter, as mnuCategoryFilter creates it once the Category Filtering licence
        /// check passes: once loaded, open(f) opens one of its screens, step drives that screen,
        /// and the filter is closed with OK.
        /// </summary>
        void CategoryFilter(Action<Form> open, Func<Form, bool> step)
        {
            int logged = bc.Console.Logs.Count;
            try
            {
                Dialogs.Run(() =>
                {
                    VeldeRel.Config.g_frmCategoryFilter = new frmCategoryFilter();
                    VeldeRel.Config.g_frmCategoryFilter.ShowDialog();
                }, f =>
                {
                    // The loader's last list step sizes the blocked list's column away from its
                    // designer width (283); a loader still running when the test closes the form
                    // ends in an error message on its own thread, and the next dialog then gets
                    // no messages.
                    if (!(f is frmCategoryFilter) || Dialogs.Loading(f) || Dialogs.Control<ListView>(f, "lvwBlockedCategory").Columns[0].Width == 283)
                        return false;
                    Dialogs.ClickLater(f, () => open(f));
                    return true;
                }, step, Dialogs.On<frmCategoryFilter>(f =>
                {
                    Dialogs.Click(f, "btnOK");
                }));
            }
            catch (Exception ex)
            {
                // What the plug-in logged meanwhile (a failed load logs its error).
                throw new Exception(ex.Message + "; logged: " + string.Join(" | ", bc.Console.Logs.Skip(logged)), ex);
            }
            finally
            {
                VeldeRel.Config.g_frmCategoryFilter = null;
            }
        }

        [Fact]
        public void CategoryFilterBlocksACategoryAndSendsIt()
        {
            // Behind the Category Filtering licence check, as the tests below.
            BelreRixConsole.Execute("DELETE FROM GROUP_URL_CATEGORY_TABLE_BC WHERE GROUP_ID = @p0", VeldeRelAddin.GroupId);
            try
            {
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
                Assert.Equal(1, Convert.ToInt32(Value("SELECT COUNT(*) FROM GROUP_URL_CATEGORY_TABLE_BC WHERE GROUP_ID = @p0")));
                Assert.StartsWith("|CWBC|CAT|", bc.LastSent);
            }
            finally
            {
                BelreRixConsole.Execute("DELETE FROM GROUP_URL_CATEGORY_TABLE_BC WHERE GROUP_ID = @p0", VeldeRelAddin.GroupId);
            }
        }

        [Fact]
        public void CategoryFilterWarningMessageIsStoredForTheGroup()
        {
            // Behind the Category Filtering licence check, which an unlicensed install does not
            // pass: the category filter as mnuCategoryFilter creates it once the check passes.
            CategoryFilter(f => Dialogs.Click(f, "btnWarningMessage"), Dialogs.On<frmCFWarningMessage>(f =>
            {
                Dialogs.Control<RadioButton>(f, "rbRedirect").Checked = true;
                Dialogs.Control<TextBox>(f, "txtURL").Text = "http://localhost/blocked007";
                Dialogs.Click(f, "btnOk");
            }));
            Assert.Equal("http://localhost/blocked007", Value("SELECT CF_REDIRECT_URL FROM GROUP_SETTINGS_TABLE WHERE GROUP_ID = @p0").ToString());
            Assert.Equal("1", Value("SELECT CF_MESSAGE_TYPE FROM GROUP_SETTINGS_TABLE WHERE GROUP_ID = @p0").ToString());
        }

        [Fact]
        public void CategoryFilterAdvancedSettingsStoreABypassedAddress()
        {
            // Behind the Category Filtering licence check, as the test above.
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
                    Dialogs.Control<CheckBox>(f, "chkBypass").Checked = true;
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
        public void CategoryFilterProxySettingsAreStoredAndSent()
        {
            // Behind the Category Filtering licence check, as the tests above.
            object[] before = { BelreRixConsole.Scalar("SELECT FIRST 1 ENABLE_PROXY_SETTINGS FROM SETTINGS_TABLE"), BelreRixConsole.Scalar("SELECT FIRST 1 PROXY_IP FROM SETTINGS_TABLE"), BelreRixConsole.Scalar("SELECT FIRST 1 PROXY_PORT FROM SETTINGS_TABLE") };
            try
            {
                CategoryFilter(f => Dialogs.ClickLink(f, "lnkProxySettings"), Dialogs.On<frmProxySettings>(f =>
                {
                    Dialogs.Control<CheckBox>(f, "chkProxy").Checked = true;
                    Dialogs.Control<TextBox>(f, "txtProxyIP").Text = "127.0.0.1";
                    Dialogs.Control<TextBox>(f, "txtProxyPort").Text = "3128";
                    Dialogs.Click(f, "btnOk");
                }));
                Assert.Equal("1", BelreRixConsole.Scalar("SELECT FIRST 1 ENABLE_PROXY_SETTINGS FROM SETTINGS_TABLE").ToString());
                Assert.Equal("127.0.0.1", BelreRixConsole.Scalar("SELECT FIRST 1 PROXY_IP FROM SETTINGS_TABLE").ToString());
                Assert.Equal("3128", BelreRixConsole.Scalar("SELECT FIRST 1 PROXY_PORT FROM SETTINGS_TABLE").ToString());
                Assert.Equal("|CWBC|ADS|0|", bc.LastSent);
            }
            finally
            {
                BelreRixConsole.Execute("UPDATE SETTINGS_TABLE SET ENABLE_PROXY_SETTINGS = @p0, PROXY_IP = @p1, PROXY_PORT = @p2", before);
            }
        }

        [Fact]
        public void CategoryLookupAddsAUrlToTheBlockedListAndFindsItThere()
        {
            // Behind the Category Filtering licence check, as the tests above.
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
            Assert.StartsWith("|CWBC|", bc.LastSent);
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
                for (int i = 0; i < 100 && !File.Exists(opened); i++)
                    System.Threading.Thread.Sleep(200);
            }
            finally
            {
                Environment.SetEnvironmentVariable("BROWSER", null);
            }
            Assert.Equal("http://userguide.example/downloads/BrowseControlUserGuide.pdf", File.ReadAllText(opened).Trim());
        }
    }

    public class VeldeRelConsoleTests : IClassFixture<BelreRixConsole>
    {
        [ConsoleFact]
        public void TheConsoleTakesThePluginsPanelAndToolbar()
        {
            // What CWPluginManager does for SelneTo.dll once its licence check passes: the
            // add-in is created and initialised with the console's frmMain.
            frmMain main = BelreRix.Config.g_frmMain;
            InterfaceApplication app = main;
            var addin = (InterfaceAddinNew)Activator.CreateInstance(typeof(BCAddin));
            addin.InitializeAddin(ref app, 0, true);
            Control panel = main.flpMainPanel.Controls.Cast<Control>().Single(c => c.Name == "flpBC");
            Assert.Equal("1", panel.Tag);
            Assert.Contains(main.flpToolStripPanel.Controls.Cast<Control>(), c => c.Name == "tlsBC" && (string)c.Tag == "1");
            Assert.NotEmpty(panel.Controls.Find("mnuItemStripBC", true));
        }
    }
}
