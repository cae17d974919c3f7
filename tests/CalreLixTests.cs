using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BelreRix;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The BrowseReporter plug-in (Addins\VelleRia.dll) in the console as CWPluginManager loads
    /// it (PlugInServer), with the PC group 8001 selected in the console's tree and a client of
    /// that group connected to the server. The install is unregistered.
    /// </summary>
    public class CalreLixAddin : PlugInServer
    {
        public const int GroupId = 8001;
        // The group that copy settings copies to.
        public const int CopyGroupId = 8002;
        public const string ClientName = "PC-008";
        // Put into CWNPFB before the console reads its tree.
        private readonly bool groups = AddGroups(RemoveGroups, new object[] { GroupId, "Group 008" }, new object[] { CopyGroupId, "Group 008 copy" });
        public readonly Peer Client;

        public CalreLixAddin()
        {
            Client = Client(ClientName, "00-11-22-33-44-08", GroupId);
            Select(GroupId);
        }

        public ToolStripItem Menu(string name)
        {
            return BelreRixPluginTests.Item(Panel("2"), name);
        }

        /// <summary>The PCs and user the tests add, with the rows their insert triggers added.</summary>
        public static void RemoveRows()
        {
            foreach (string sql in new[]
            {
                "DELETE FROM URL_LOG_TABLE WHERE COMPUTER_USER_ID = 9004",
                "DELETE FROM BW_LOG_TABLE WHERE COMPUTER_USER_ID = 9004",
                "DELETE FROM APP_LOG_TABLE WHERE COMP_USER_ID = 9004",
                "DELETE FROM COMPUTER_USER_TABLE WHERE COMPUTER_USER_ID = 9004",
                "DELETE FROM COMPUTER_FEATURES WHERE COMPUTER_ID = 9004",
                "DELETE FROM USER_TABLE WHERE USER_ID = 9004",
                "DELETE FROM COMPUTER_TABLE WHERE COMPUTER_ID IN (9003, 9004)",
                // The social media category that the drill down picks for the default profile.
                "DELETE FROM PROFILE_CATEGORY_TABLE WHERE PROFILE_ID = 1 AND CATEGORY_ID = 68",
                "DELETE FROM REPORTER_TABLE WHERE OBJECT_TYPE = 1 AND OBJECT_ID IN (9003, 9004)",
                "DELETE FROM INTERNET_TABLE WHERE OBJECT_TYPE = 1 AND OBJECT_ID IN (9003, 9004)",
            })
                Execute(sql);
        }

        private static void RemoveGroups()
        {
            RemoveRows();
            Execute("DELETE FROM COMPUTER_TABLE WHERE COMPUTER_NAME = @p0", ClientName);
            foreach (int group in new[] { GroupId, CopyGroupId })
                foreach (string sql in new[] { "DELETE FROM GROUP_TRACK_SCHEDULER_TABLE WHERE GROUP_ID = @p0", "DELETE FROM REPORTER_TABLE WHERE OBJECT_TYPE = 0 AND OBJECT_ID = @p0", "DELETE FROM INTERNET_TABLE WHERE OBJECT_TYPE = 0 AND OBJECT_ID = @p0", "DELETE FROM GROUP_SETTINGS_TABLE WHERE GROUP_ID = @p0", "DELETE FROM GROUP_TABLE WHERE GROUP_ID = @p0" })
                    Execute(sql, group);
        }

        public override void Dispose()
        {
            Client.Dispose();
            base.Dispose();
            RemoveGroups();
        }
    }

    public class CalreLixTests : IClassFixture<CalreLixAddin>, IDisposable
    {
        private readonly CalreLixAddin br;

        public CalreLixTests(CalreLixAddin addin)
        {
            br = addin;
            br.Select(CalreLixAddin.GroupId);
        }

        public void Dispose()
        {
            CalreLixAddin.RemoveRows();
        }

        private static T Find<T>(Form form, string name) where T : Control
        {
            return Dialogs.Control<T>(form, name);
        }

        /// <summary>The step that drives the dialog of this name once it is the one shown.</summary>
        private static Func<Form, bool> On(string name, Action<Form> drive)
        {
            return f =>
            {
                if (f.Name != name)
                    return false;
                drive(f);
                return true;
            };
        }

        private static Func<Form, bool> Closing(string name)
        {
            return On(name, f => f.Close());
        }

        private static void ChooseProfile(Form f, object profileId)
        {
            ComboBox profiles = Find<ComboBox>(f, "cboProfiles");
            profiles.SelectedValue = profileId;
            typeof(ComboBox).GetMethod("OnSelectionChangeCommitted", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(profiles, new object[] { EventArgs.Empty });
        }

        /// <summary>The steps that check these PCs/users in the report options' PC/User window.</summary>
        private static Func<Form, bool>[] ChoosePCsUsers(params string[] names)
        {
            return new[]
            {
                On("frmReportOptions", f => Dialogs.ClickLater(f, () => Dialogs.Click(f, "btnPCUser"))),
                On("frmPCUser", d =>
                {
                    foreach (ListViewItem item in Find<ListView>(d, "lvwPCUser").Items)
                        item.Checked = names.Contains(item.Text);
                    Dialogs.Click(d, "btnOK");
                }),
            };
        }

        /// <summary>The steps that pick a category in the report options' category picker.</summary>
        private static Func<Form, bool>[] PickCategory(Func<ListViewItem, bool> which)
        {
            return new[]
            {
                On("frmReportOptions", f => Dialogs.ClickLater(f, () => Dialogs.ClickLink(f, "linkLabel1"))),
                On("frmSelectCategory", d =>
                {
                    Find<ListView>(d, "lvwCategory").Items.Cast<ListViewItem>().First(which).Selected = true;
                    Dialogs.Click(d, "btnMoveNext");
                    Dialogs.Click(d, "btnOk");
                }),
            };
        }

        /// <summary>
        /// A PC of the group with a user of the user group 2 who browsed two sites today: a search
        /// on one (its keyword) and a social media page (category 68) on the other; the PC's
        /// bandwidth on the first and an application it ran.
        /// </summary>
        private static void AddBrowsingPC()
        {
            CalreLixAddin.RemoveRows();
            DateTime today = DateTime.Today;
            foreach (string sql in new[]
            {
                "INSERT INTO COMPUTER_TABLE (COMPUTER_ID, COMPUTER_NAME, CONNECTION_STATUS, GROUP_ID) VALUES (9004, 'BR-REPORT-PC', 1, @p0)",
                "INSERT INTO USER_TABLE (USER_ID, USER_NAME, GROUP_ID) VALUES (9004, 'alice', 2)",
                "INSERT INTO COMPUTER_USER_TABLE (COMPUTER_USER_ID, COMPUTER_ID, USER_ID) VALUES (9004, 9004, 9004)",
                "INSERT INTO COMPUTER_FEATURES (COMPUTER_ID, EBR) VALUES (9004, 1)",
                "INSERT INTO URL_LOG_TABLE (COMPUTER_USER_ID, URL, DOMAIN_URL, VISITED_TIME, SESSION_PERIOD, ACTIVE_PERIOD, KEYWORD, SETFLAG) VALUES (9004, 'www.example.org', 'www.example.org', @p1, 120, 100, 'firebird', 1)",
                "INSERT INTO URL_LOG_TABLE (COMPUTER_USER_ID, URL, DOMAIN_URL, VISITED_TIME, SESSION_PERIOD, ACTIVE_PERIOD, CATEGORY_IDS) VALUES (9004, 'news.example.org', 'news.example.org', @p2, 60, 50, '68')",
                "INSERT INTO BW_LOG_TABLE (COMPUTER_USER_ID, URL, DOMAIN_URL, VISITED_TIME, SENT_BYTES, RECEIVED_BYTES, CATEGORY_IDS) VALUES (9004, 'www.example.org', 'www.example.org', @p1, 2048, 65536, '68')",
                "INSERT INTO APP_LOG_TABLE (COMP_USER_ID, APP_NAME, APP_DESC, START_TIME, END_TIME, ACTIVE_PERIOD, TOTAL_TIME, APP_DATE, APP_HOUR) VALUES (9004, 'notepad.exe', 'Notepad', @p3, @p4, 300, 600, @p5, @p6)",
            })
                BelreRixConsole.Execute(sql, CalreLixAddin.GroupId, today.AddMinutes(20), today.AddMinutes(10), today.AddMinutes(30), today.AddMinutes(40), today, TimeSpan.FromMinutes(30));
        }

        /// <summary>
        /// The steps that set the report options to the entry for the browsing PC (its user for a
        /// report of users) for all dates, or the period or mode of the radio button named.
        /// </summary>
        private static List<Func<Form, bool>> ForBrowsingPC(int reportEntry, string choice)
        {
            AddBrowsingPC();
            var steps = new List<Func<Form, bool>> { On("frmReportOptions", f =>
            {
                Find<ComboBox>(f, "cboReportTypes").SelectedIndex = reportEntry;
                Find<RadioButton>(f, "optAll").Checked = true;
                Find<RadioButton>(f, choice).Checked = true;
            }) };
            // The drill down is of the categories picked for it: the social media one.
            if (reportEntry == 16)
                steps.AddRange(PickCategory(i => Convert.ToInt32(i.Tag) == 68));
            steps.AddRange(ChoosePCsUsers("BR-REPORT-PC", "alice"));
            return steps;
        }

        /// <summary>The lines the report viewer's report (the graph viewer's for a graph) exports.</summary>
        private static List<string> Shown()
        {
            var rows = new List<string>();
            Form viewer = Application.OpenForms.Cast<Form>().SingleOrDefault(x => x.Name == "frmCrystalReport" || x.Name == "frmCRGraph");
            Assert.True(viewer != null, "no report shown: " + PlugInServer.Log);
            using (viewer)
            {
                Control control = Find<Control>(viewer, viewer.Name == "frmCRGraph" ? "rptGraphVwr" : "rptViewer");
                var report = (CrystalDecisions.CrystalReports.Engine.ReportDocument)control.GetType().GetProperty("ReportSource").GetValue(control, null);
                string path = Path.Combine(Path.GetTempPath(), "br-report.xls");
                report.ExportToDisk(CrystalDecisions.Shared.ExportFormatType.Excel, path);
                rows.AddRange(File.ReadAllLines(path));
            }
            return rows;
        }

        /// <summary>
        /// Each report of the report options (entry in cboReportTypes) runs for the browsing PC
        /// into the viewer and shows its data; the social media report shows that site only.
        /// </summary>
        [Theory]
        [InlineData(2, "SitesComp.rpt", "www.example.org")]
        [InlineData(3, "TNSBBTCWA.rpt", "www.example.org")]
        [InlineData(4, "TNSBHCWA.rpt", "www.example.org")]
        [InlineData(5, "TotalComp.rpt", "BR-REPORT-PC")]
        [InlineData(6, "KeywordsbyHit.rpt", "FIREBIRD")]
        [InlineData(7, "KeywordPC.rpt", "firebird")]
        [InlineData(8, "EmployeeproductivityPC.rpt", "Social networks")]
        [InlineData(9, "UBOTHOUR.rpt", "alice", "optToday")]
        [InlineData(10, "UBOTDAY.rpt", "alice", "optCustRange")]
        [InlineData(11, "TOPCBOT.rpt", "BR-REPORT-PC")]
        [InlineData(11, "TOPUBOT.rpt", "alice", "optUser")]
        [InlineData(12, "TOPSBOT.rpt", "www.example.org")]
        [InlineData(15, "TopNCatSummaryPC.rpt", "Social networks")]
        [InlineData(16, "ACategorytopNUser.rpt", "news.example.org")]
        [InlineData(17, "SpcSocialPC.rpt", "news.example.org")]
        [InlineData(19, "BWHCOMP.rpt", "www.example.org")]
        [InlineData(20, "BWHSUMCOMP.rpt", "65536")]
        [InlineData(21, "BWHTOTSUMCOMP.rpt", "67584")]
        [InlineData(23, "TopNAppPC.rpt", "notepad.exe")]
        [InlineData(24, "SpecificAppsComp.rpt", "notepad.exe")]
        [InlineData(25, "GraphApplicationPC.rpt", "notepad.exe")]
        public void ReportOptionsRunsEachReportTypeIntoTheViewer(int reportEntry, string report, string shown, string choice = "optAll")
        {
            List<string> rows = null;
            List<Func<Form, bool>> steps = ForBrowsingPC(reportEntry, choice);
            steps.Add(On("frmReportOptions", f =>
            {
                Dialogs.Click(f, "btnRunReport");
                rows = Shown();
                f.Close();
            }));
            Dialogs.Run(() => br.Menu("mnuReportOptions").PerformClick(), steps.ToArray());
            Assert.Equal(report, rows[0]);
            Assert.Contains(rows, l => l.Contains(shown));
            if (reportEntry == 17)
                Assert.DoesNotContain(rows, l => l.Contains("www.example.org"));
        }

        /// <summary>
        /// The URL categories report with category tracking off asks to turn it on: the answer
        /// Yes stores it, and the connected clients are told (BRO) through the server.
        /// </summary>
        [Fact]
        public void UrlCategoriesTurnCategoryTrackingOnAndTellTheClients()
        {
            object before = BelreRixConsole.Scalar("SELECT ENABLE_CATEGORY_FILTERING FROM SETTINGS_TABLE");
            BelreRixConsole.Execute("UPDATE SETTINGS_TABLE SET ENABLE_CATEGORY_FILTERING = 0");
            try
            {
                List<string> rows = null;
                List<Func<Form, bool>> steps = ForBrowsingPC(14, "optAll");
                steps.Add(On("frmReportOptions", f => Dialogs.ClickLater(f, () => Dialogs.Click(f, "btnRunReport"))));
                steps.Add(Closing("frmMessagebox_bandwidth"));
                steps.Add(On("frmReportOptions", f =>
                {
                    rows = Shown();
                    f.Close();
                }));
                List<string> asked = Dialogs.Run(() => br.Menu("mnuReportOptions").PerformClick(), steps.ToArray());
                Assert.Single(asked);
                Assert.Equal("1", Convert.ToString(BelreRixConsole.Scalar("SELECT ENABLE_CATEGORY_FILTERING FROM SETTINGS_TABLE")));
                Assert.NotNull(br.Client.Expect("GALTEREN", "BRO"));
                Assert.Equal("CategoryURLsPC.rpt", rows[0]);
                Assert.Contains(rows, l => l.Contains("news.example.org"));
            }
            finally
            {
                BelreRixConsole.Execute("UPDATE SETTINGS_TABLE SET ENABLE_CATEGORY_FILTERING = @p0", before);
            }
        }

        [Fact]
        public void ReportOptionsWritesSitesVisitedAsCsvWhereTheSaveDialogPoints()
        {
            string path = Path.Combine(Path.GetTempPath(), "br-sites.csv");
            File.Delete(path);
            List<Func<Form, bool>> steps = ForBrowsingPC(2, "optAll");
            steps.Add(On("frmReportOptions", f =>
            {
                Find<ComboBox>(f, "cboOutput").SelectedIndex = 1;
                Dialogs.ClickLater(f, () => Dialogs.Click(f, "btnRunReport"));
            }));
            steps.Add(f => Dialogs.ChooseFile(f, path));
            steps.Add(Closing("frmReportOptions"));
            Dialogs.Run(() => br.Menu("mnuReportOptions").PerformClick(), steps.ToArray());
            string[] lines = File.ReadAllLines(path);
            // The helper columns are dropped and the alias moved to the third place.
            Assert.DoesNotContain("GROUPPARENT", lines[0].Split(','));
            Assert.Equal("COMPUTER_ALIAS", lines[0].Split(',')[2]);
            Assert.Contains(lines, l => l.Contains("\"BR-REPORT-PC\"") && l.Contains("\"www.example.org\""));
        }

        [Fact]
        public void CategoryPickerAddsACategoryToTheProfile()
        {
            object old = BelreRixConsole.Scalar("SELECT PROFILE_ID FROM REPORT_PROFILE_TABLE WHERE PROFILE_NAME = 'BR categories'");
            if (old != null)
            {
                BelreRixConsole.Execute("DELETE FROM PROFILE_CATEGORY_TABLE WHERE PROFILE_ID = @p0", old);
                BelreRixConsole.Execute("EXECUTE PROCEDURE PROFILE_REMOVE_BR @p0", old);
            }
            int profileId = Convert.ToInt32(BelreRixConsole.Scalar("SELECT PROFILE_ID FROM PROFILE_PUT_BR('BR categories', 0)"));
            string chosen = null;
            var steps = new List<Func<Form, bool>> { On("frmReportOptions", f =>
            {
                ChooseProfile(f, profileId);
                Find<ComboBox>(f, "cboReportTypes").SelectedIndex = 16;
            }) };
            steps.AddRange(PickCategory(i => (chosen = i.Text) != null));
            steps.Add(Closing("frmReportOptions"));
            Dialogs.Run(() => br.Menu("mnuReportOptions").PerformClick(), steps.ToArray());
            Assert.Equal(chosen, Convert.ToString(BelreRixConsole.Scalar(
                "SELECT CT.CUSTOM_NAME FROM PROFILE_CATEGORY_TABLE PCT JOIN CATEGORY_TABLE CT ON CT.CATEGORY_ID = PCT.CATEGORY_ID WHERE PCT.PROFILE_ID = @p0", profileId)).Trim());
        }

        [Fact]
        public void RenameCategoryGivesACategoryTheNameTheReportsShow()
        {
            BelreRixConsole.Execute("UPDATE CATEGORY_TABLE SET CUSTOM_NAME = CATEGORY_NAME WHERE CUSTOM_NAME = 'BR renamed'");
            string category = null;
            try
            {
                Dialogs.Run(() => br.Menu("mnuReportOptions").PerformClick(),
                    On("frmReportOptions", f => Dialogs.ClickLater(f, () => Dialogs.ClickLink(f, "llRenameCategory"))),
                    On("frmRenamingCategory", d =>
                    {
                        DataGridViewRow row = Find<DataGridView>(d, "dgvCategories").Rows[0];
                        category = Convert.ToString(row.Cells[0].Value);
                        row.Cells[1].Value = "BR renamed";
                        Dialogs.Click(d, "btnOK");
                    }),
                    Closing("frmReportOptions"));
                Assert.Equal("BR renamed", Convert.ToString(BelreRixConsole.Scalar("SELECT CUSTOM_NAME FROM CATEGORY_TABLE WHERE CATEGORY_NAME = @p0", category)).Trim());
            }
            finally
            {
                BelreRixConsole.Execute("UPDATE CATEGORY_TABLE SET CUSTOM_NAME = CATEGORY_NAME WHERE CUSTOM_NAME = 'BR renamed'");
            }
        }

        /// <summary>
        /// The chosen PC is saved as a profile under the console's group; choosing the profile
        /// again brings its report back.
        /// </summary>
        [Fact]
        public void ReportOptionsSavesTheChosenPCsAsAProfileAndLoadsItAgain()
        {
            BelreRixConsole.Execute("DELETE FROM REPORT_PROFILE_TABLE WHERE PROFILE_NAME = 'BR weekly'");
            BelreRixConsole.Execute("INSERT INTO COMPUTER_TABLE (COMPUTER_ID, COMPUTER_NAME, CONNECTION_STATUS, GROUP_ID) VALUES (9003, 'BR-PROFILE-PC', 1, @p0)", CalreLixAddin.GroupId);
            int loaded = -1;
            var steps = new List<Func<Form, bool>> { On("frmReportOptions", f => Find<ComboBox>(f, "cboReportTypes").SelectedIndex = 2) };
            steps.AddRange(ChoosePCsUsers("BR-PROFILE-PC"));
            steps.Add(On("frmReportOptions", f => Dialogs.ClickLater(f, () => Dialogs.Click(f, "btnSaveAs"))));
            steps.Add(On("frmProfile", d =>
            {
                Find<TextBox>(d, "txtProfileName").Text = "BR weekly";
                Dialogs.Click(d, "btnOK");
            }));
            steps.Add(On("frmReportOptions", f =>
            {
                Find<ComboBox>(f, "cboReportTypes").SelectedIndex = 5;
                ChooseProfile(f, BelreRixConsole.Scalar("SELECT PROFILE_ID FROM REPORT_PROFILE_TABLE WHERE PROFILE_NAME = 'BR weekly'"));
                loaded = Find<ComboBox>(f, "cboReportTypes").SelectedIndex;
                f.Close();
            }));
            Dialogs.Run(() => br.Menu("mnuReportOptions").PerformClick(), steps.ToArray());
            // The console's group (key type 0) with the chosen PC under it.
            Assert.Equal("0|" + CalreLixAddin.GroupId + "|9003", Convert.ToString(BelreRixConsole.Scalar(
                "SELECT O.OBJECT_TYPE || '|' || O.OBJECT_ID || '|' || D.OBJECT_ID FROM REPORT_PROFILE_TABLE P JOIN PROFILE_OBJECT_TABLE O ON O.PROFILE_ID = P.PROFILE_ID JOIN PROFILE_OBJECT_DETAIL_TABLE D ON D.PROFILE_OBJECT_ID = O.PROFILE_OBJECT_ID WHERE P.PROFILE_NAME = 'BR weekly'")));
            Assert.Equal(2, loaded);
        }

        /// <summary>
        /// A daily URL tracking schedule of the selected group from 9:00 to 17:30, added, enabled
        /// and applied: stored, and the group's client is sent the switch and the schedule as
        /// they are stored (TSH) through the server.
        /// </summary>
        [Fact]
        public void TrackingSchedulerSavesTheGroupsScheduleAndTheClientGetsIt()
        {
            BelreRixConsole.Execute("DELETE FROM GROUP_TRACK_SCHEDULER_TABLE WHERE GROUP_ID = @p0", CalreLixAddin.GroupId);
            BelreRixConsole.Execute("UPDATE REPORTER_TABLE SET ENABLE_TRACK_SCH = 0 WHERE OBJECT_ID = @p0 AND OBJECT_TYPE = 0", CalreLixAddin.GroupId);
            Dialogs.Run(() => br.Menu("mnuTrackingScheduler").PerformClick(), f =>
            {
                Dialogs.Click(f, "btnAdd");
                Find<ComboBox>(f, "cboSchedule").SelectedIndex = 0;
                Find<RadioButton>(f, "rdbURL").Checked = true;
                Find<DateTimePicker>(f, "dtpStart").Value = DateTime.Today.AddHours(9);
                Find<DateTimePicker>(f, "dtpStop").Value = DateTime.Today.AddHours(17.5);
                Dialogs.Click(f, "btnAddSchedule");
                Dialogs.Click(f, "btnEnable");
                Dialogs.Click(f, "btnApply");
                f.Close();
                return true;
            });
            Func<string, object> stored = sql => BelreRixConsole.Scalar(sql, CalreLixAddin.GroupId);
            Assert.True(1 == Convert.ToInt32(stored("SELECT COUNT(*) FROM GROUP_TRACK_SCHEDULER_TABLE WHERE GROUP_ID = @p0 AND DAILY_WEEKLY_MONTHLY = 1 AND TRACKING_TYPE = 1")), PlugInServer.Log);
            DateTime start = Convert.ToDateTime(stored("SELECT SCH_START FROM GROUP_TRACK_SCHEDULER_TABLE WHERE GROUP_ID = @p0"));
            DateTime stop = Convert.ToDateTime(stored("SELECT SCH_STOP FROM GROUP_TRACK_SCHEDULER_TABLE WHERE GROUP_ID = @p0"));
            Assert.Equal(new TimeSpan(9, 0, 0), start.TimeOfDay);
            Assert.Equal(new TimeSpan(17, 30, 0), stop.TimeOfDay);
            Assert.Equal(1, Convert.ToInt32(stored("SELECT ENABLE_TRACK_SCH FROM REPORTER_TABLE WHERE OBJECT_ID = @p0 AND OBJECT_TYPE = 0")));
            string[] sent = br.Client.Expect("GALTEREN", "TSH");
            Assert.NotNull(sent);
            // Switch on, one schedule: daily, URLs, from its start to its stop.
            Assert.Equal(new[] { "1", "1", "1", "1" }, new[] { sent[3], sent[4], sent[5], sent[8] });
            Assert.Equal(new[] { start.TimeOfDay, stop.TimeOfDay }, new[] { DateTime.Parse(sent[9]).TimeOfDay, DateTime.Parse(sent[10]).TimeOfDay });
        }

        [Fact]
        public void CopySettingsCopiesTheTrackingScheduleToTheChosenGroup()
        {
            foreach (int group in new[] { CalreLixAddin.GroupId, CalreLixAddin.CopyGroupId })
                BelreRixConsole.Execute("DELETE FROM GROUP_TRACK_SCHEDULER_TABLE WHERE GROUP_ID = @p0", group);
            // A new group comes with its REPORTER_TABLE row (trigger INTERNET_PUT_GROUPTABLE).
            BelreRixConsole.Execute("UPDATE REPORTER_TABLE SET ENABLE_TRACK_SCH = 1 WHERE OBJECT_ID = @p0 AND OBJECT_TYPE = 0", CalreLixAddin.GroupId);
            BelreRixConsole.Execute("UPDATE REPORTER_TABLE SET ENABLE_TRACK_SCH = 0 WHERE OBJECT_ID = @p0 AND OBJECT_TYPE = 0", CalreLixAddin.CopyGroupId);
            // Daily, URLs and applications, 8:00 to 12:00, stored as the tracking scheduler stores it.
            BelreRixConsole.Execute("EXECUTE PROCEDURE GROUP_TRACK_SCH_PUT_BR(@p0, 1, 0, 0, 3, '08:00:00', '12:00:00')", CalreLixAddin.GroupId);
            List<string> told = Dialogs.Run(() => br.Menu("mnuCopySettings").PerformClick(), f =>
            {
                Find<ListView>(f, "lvwSource").Items.Cast<ListViewItem>().Single(i => Convert.ToInt32(i.Tag) == CalreLixAddin.GroupId).Selected = true;
                Find<ListView>(f, "lvwSetting").Items[0].Checked = true;
                Find<ListView>(f, "lvwDest").Items.Cast<ListViewItem>().Single(i => Convert.ToInt32(i.Tag) == CalreLixAddin.CopyGroupId).Checked = true;
                Dialogs.Click(f, "btnCopy");
                f.Close();
                return true;
            });
            Assert.NotEmpty(told);
            Assert.True(1 == Convert.ToInt32(BelreRixConsole.Scalar("SELECT COUNT(*) FROM GROUP_TRACK_SCHEDULER_TABLE WHERE GROUP_ID = @p0 AND TRACKING_TYPE = 3 AND CAST(SCH_START AS TIME) = '08:00:00'", CalreLixAddin.CopyGroupId)), PlugInServer.Log);
            Assert.Equal(1, Convert.ToInt32(BelreRixConsole.Scalar("SELECT ENABLE_TRACK_SCH FROM REPORTER_TABLE WHERE OBJECT_ID = @p0 AND OBJECT_TYPE = 0", CalreLixAddin.CopyGroupId)));
        }

        [Fact]
        public void EmailConfigurationStoresWhereTheReportsAreSaved()
        {
            string folder = Path.Combine(Path.GetTempPath(), "br-reports");
            Directory.CreateDirectory(folder);
            BelreRixConsole.Execute("UPDATE EMAIL_SETTINGS_TABLE SET ENABLE_SAVE = 0, SAVE_TO_PATH = NULL WHERE SETTINGS_ID = 1");
            Dialogs.Run(() => br.Menu("mnuEmailConfiguration").PerformClick(), f =>
            {
                Find<CheckBox>(f, "chkSaveEmail").Checked = true;
                Find<TextBox>(f, "txtSavePath").Text = folder;
                Dialogs.Click(f, "btnApply");
                f.Close();
                return true;
            });
            Assert.Equal(folder, Convert.ToString(BelreRixConsole.Scalar("SELECT SAVED_PATH FROM GET_EMAIL_CONFIGURATION(3, 0, 0, 0, '', 0, 0)")).Trim());
        }

        [Fact]
        public void GradeSetupAddsADomainAsProductive()
        {
            BelreRixConsole.Execute("DELETE FROM URL_SET_GRADE WHERE SET_URL = 'www.example.net'");
            List<string> listed = null;
            Dialogs.Run(() => br.Menu("mnuSetGrade").PerformClick(), f =>
            {
                Find<TextBox>(f, "txtURL").Text = "WWW.Example.net ";
                Dialogs.Click(f, "btnAdd");
                listed = Find<DataGridView>(f, "dgvSetURL").Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells[0].Value)).ToList();
                f.Close();
                return true;
            });
            Assert.Contains("www.example.net", listed);
            // A new domain is graded productive (4).
            Assert.Equal(4, Convert.ToInt32(BelreRixConsole.Scalar("SELECT SET_GRADE FROM URL_SET_GRADE WHERE SET_URL = 'www.example.net'")));
        }

        [Fact]
        public void GradeSetupAddsADomainWithAHyphen()
        {
            BelreRixConsole.Execute("DELETE FROM URL_SET_GRADE WHERE SET_URL = 'www.my-example.net'");
            List<string> listed = null;
            Dialogs.Run(() => br.Menu("mnuSetGrade").PerformClick(), f =>
            {
                Find<TextBox>(f, "txtURL").Text = "www.my-example.net";
                Dialogs.Click(f, "btnAdd");
                listed = Find<DataGridView>(f, "dgvSetURL").Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells[0].Value)).ToList();
                f.Close();
                return true;
            });
            BelreRixConsole.Execute("DELETE FROM URL_SET_GRADE WHERE SET_URL = 'www.my-example.net'");
            Assert.Contains("www.my-example.net", listed);
        }

        /// <summary>The last-month period runs from the 1st to the last day of the previous month.</summary>
        [Fact]
        public void LastMonthPeriodStartsOnTheFirstOfThePreviousMonth()
        {
            Type type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType("CalreLix.clsCustomTime", false)).First(t => t != null);
            object time = Activator.CreateInstance(type);
            type.GetMethod("SetTitles").Invoke(time, new object[] { 4, 0 });
            DateTime first = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1).AddMonths(-1);
            Assert.Equal(first, ((DateTime)type.GetField("dtStartDate").GetValue(time)).Date);
            Assert.Equal(first.AddMonths(1).AddDays(-1), ((DateTime)type.GetField("dtEndDate").GetValue(time)).Date);
        }

        [Fact]
        public void AddCustomLogoStoresThePictureTheReportsPrint()
        {
            // The logo is kept on the registration rows; an expired row of a solution number no
            // part uses holds it here (the install has none) and goes again.
            BelreRixConsole.Execute("DELETE FROM REGISTRATION_TABLE WHERE SOLUTION = 99");
            BelreRixConsole.Execute("INSERT INTO REGISTRATION_TABLE (SOLUTION, DAYS_MORE) VALUES (99, '0')");
            string path = Path.Combine(Path.GetTempPath(), "br-logo.png");
            using (System.Drawing.Bitmap logo = new System.Drawing.Bitmap(4, 2))
            {
                logo.Save(path, System.Drawing.Imaging.ImageFormat.Png);
            }
            try
            {
                Assert.Single(Dialogs.Run(() => br.Menu("mnuCustomizedLogo").PerformClick(), f => Dialogs.ChooseFile(f, path)));
                Assert.Equal(File.ReadAllBytes(path), (byte[])BelreRixConsole.Scalar("SELECT CLIENT_LOGO FROM REGISTRATION_TABLE WHERE SOLUTION = 99"));
            }
            finally
            {
                BelreRixConsole.Execute("DELETE FROM REGISTRATION_TABLE WHERE SOLUTION = 99");
            }
        }

        /// <summary>
        /// The BrowseReporter title of the plug-in's panel tells an install with no BrowseReporter
        /// registration (no days left) that it has expired.
        /// </summary>
        [Fact]
        public void TheBrowseReporterTitleTellsAnUnregisteredInstallThatItHasExpired()
        {
            Assert.Equal(0, Convert.ToInt32(BelreRixConsole.Scalar("SELECT COUNT(*) FROM REGISTRATION_TABLE WHERE SOLUTION = 2")));
            LinkLabel title = BelreRixPluginTests.All(br.Panel("2")).OfType<LinkLabel>().Single();
            List<string> told = Dialogs.Run(() => typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(title, new object[] { new LinkLabelLinkClickedEventArgs(title.Links[0]) }));
            Assert.Single(told);
        }
    }
}
