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
    /// The BrowseReporter plug-in (Addins\VelleRia.dll) as the console loads it: the registration
    /// check the console makes before loading it is passed over here (an unregistered install
    /// runs here), so each test begins behind it, with the plug-in created as the console does.
    /// </summary>
    public class CalreLixTests : IDisposable
    {
        /// <summary>
        /// Drops the PCs, user and groups the tests add, with the rows their insert triggers
        /// added, so that other parts' tests find those IDs free.
        /// </summary>
        public void Dispose()
        {
            DropTestRows();
        }

        static void DropTestRows()
        {
            foreach (string sql in new[]
            {
                "DELETE FROM URL_LOG_TABLE WHERE COMPUTER_USER_ID = 9004",
                "DELETE FROM BW_LOG_TABLE WHERE COMPUTER_USER_ID = 9004",
                "DELETE FROM APP_LOG_TABLE WHERE COMP_USER_ID = 9004",
                "DELETE FROM COMPUTER_USER_TABLE WHERE COMPUTER_USER_ID = 9004",
                "DELETE FROM COMPUTER_FEATURES WHERE COMPUTER_ID = 9004",
                "DELETE FROM USER_TABLE WHERE USER_ID = 9004",
                "DELETE FROM COMPUTER_TABLE WHERE COMPUTER_ID IN (9001, 9002, 9003, 9004)",
                // The social media category that the drill down picks for the default profile.
                "DELETE FROM PROFILE_CATEGORY_TABLE WHERE PROFILE_ID = 1 AND CATEGORY_ID = 68",
                "DELETE FROM GROUP_TRACK_SCHEDULER_TABLE WHERE GROUP_ID IN (9101, 9102)",
                "DELETE FROM GROUP_TABLE WHERE GROUP_ID IN (9101, 9102)",
                "DELETE FROM REPORTER_TABLE WHERE (OBJECT_TYPE = 1 AND OBJECT_ID IN (9001, 9002, 9003, 9004)) OR (OBJECT_TYPE = 0 AND OBJECT_ID IN (9101, 9102))",
                "DELETE FROM INTERNET_TABLE WHERE (OBJECT_TYPE = 1 AND OBJECT_ID IN (9001, 9002, 9003, 9004)) OR (OBJECT_TYPE = 0 AND OBJECT_ID IN (9101, 9102))",
            })
            {
                BelreRixConsole.Execute(sql);
            }
        }

        /// <summary>
        /// Loads the plug-in the way CWPluginManager does (Assembly.LoadFile of
        /// Addins\VelleRia.dll, CalreLix.BRAddin cast to the new contract), initialises it and
        /// selects the PC group 1 in the console tree.
        /// </summary>
        static InterfaceAddinNew LoadAddin(PlugInConsole console)
        {
            Assembly asm = Assembly.LoadFile(Path.Combine(Programs.BuildDir, "Addins", "VelleRia.dll"));
            InterfaceAddinNew addin = (InterfaceAddinNew)Activator.CreateInstance(asm.GetType("CalreLix.BRAddin"));
            InterfaceApplication app = console;
            addin.InitializeAddin(ref app, 1, true);
            addin.LocalCultureInfo(new CultureInfo("en-US"));
            addin.FromConsole(0, 1, 1, 0, "Everyone", 0, "", new TreeView(), new TreeView(), 0, 0, "", "", "", "");
            return addin;
        }

        /// <summary>
        /// Clicks a menu entry and returns the form it opened. The action, if any, drives the
        /// shown form first; then the form is disposed (the upload window refuses a plain Close
        /// while uploads are outstanding).
        /// </summary>
        static Form OpenFromMenu(ToolStripItem item, Action<Form> act = null)
        {
            Form opened = null;
            List<Form> before = Application.OpenForms.Cast<Form>().ToList();
            Timer timer = new Timer();
            timer.Interval = 500;
            timer.Tick += delegate
            {
                List<Form> shown = Application.OpenForms.Cast<Form>().Except(before).ToList();
                // A message box the screen shows on the way is closed first, so the screen
                // finishes what it was doing before it is closed itself.
                List<Form> boxes = shown.Where(f => f.GetType().Name == "MessageBoxForm").ToList();
                foreach (Form f in boxes)
                {
                    f.Dispose();
                }
                if (boxes.Count > 0)
                {
                    return;
                }
                foreach (Form f in shown)
                {
                    if (opened == null)
                    {
                        opened = f;
                        if (act != null)
                        {
                            act(f);
                        }
                    }
                    f.Dispose();
                }
            };
            timer.Start();
            try
            {
                item.PerformClick();
            }
            finally
            {
                timer.Dispose();
                foreach (Form f in Application.OpenForms.Cast<Form>().Except(before).ToList())
                {
                    f.Dispose();
                }
            }
            return opened;
        }

        /// <summary>
        /// Drives the dialog of the given name (or type name) once it is shown (a dialog a screen
        /// opens).
        /// </summary>
        static void WhenShown(string name, Action<Form> act)
        {
            Timer timer = new Timer();
            timer.Interval = 300;
            timer.Tick += delegate
            {
                Form f = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.Name == name || x.GetType().Name == name);
                if (f != null)
                {
                    timer.Dispose();
                    act(f);
                }
            };
            timer.Start();
        }

        /// <summary>
        /// Answers the next message box a screen shows with its button of that text.
        /// </summary>
        static void Answer(string button)
        {
            Timer timer = new Timer();
            timer.Interval = 300;
            timer.Tick += delegate
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.GetType().Name == "MessageBoxForm");
                Button yes = box == null ? null : box.Controls.OfType<Button>().FirstOrDefault(b => b.Text.Replace("&", "") == button);
                if (yes != null)
                {
                    timer.Dispose();
                    yes.PerformClick();
                }
            };
            timer.Start();
        }

        /// <summary>
        /// Answers the next file dialog (Mono's own) with the path, as typed into its name box,
        /// and the message box that follows with OK.
        /// </summary>
        static void ChooseFile(string path)
        {
            WhenShown("DialogForm", d =>
            {
                object dialog = d.GetType().GetField("owner", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(d);
                FieldInfo name = typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.Instance | BindingFlags.NonPublic);
                FieldInfo button = typeof(FileDialog).GetField("openSaveButton", BindingFlags.Instance | BindingFlags.NonPublic);
                ((ComboBox)name.GetValue(dialog)).Text = path;
                Answer("OK");
                ((Button)button.GetValue(dialog)).PerformClick();
            });
        }

        static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        static ToolStripItem MenuItem(PlugInConsole console, string name)
        {
            return console.Panel.Controls.OfType<MenuStrip>().Single().Items[name];
        }

        /// <summary>
        /// An internal class of the plug-in, created as its screens create it.
        /// </summary>
        static object Create(string typeName)
        {
            Assembly asm = Assembly.LoadFile(Path.Combine(Programs.BuildDir, "Addins", "VelleRia.dll"));
            return Activator.CreateInstance(asm.GetType(typeName, true), true);
        }

        static object Call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method).Invoke(target, args);
        }

        [Fact]
        public void ConsoleLoadsThePluginAndItsMenuOpensEachScreen()
        {
            PlugInConsole console = new PlugInConsole();
            LoadAddin(console);

            Assert.Equal("2", console.Tag);
            MenuStrip menu = console.Panel.Controls.OfType<MenuStrip>().Single();
            var screens = new Dictionary<string, string>
            {
                { "mnuReportOptions", "frmReportOptions" },
                { "mnuTrackingScheduler", "frmURLScheduler" },
                { "mnuUploadStatus", "frmUploadStatus" },
                { "mnuEmailConfiguration", "frmEmailConfiguration" },
                { "mnuCopySettings", "frmCopySettings" },
                { "mnuSetGrade", "frmsetGrade" },
            };
            foreach (var screen in screens)
            {
                Form form = OpenFromMenu(menu.Items[screen.Key]);
                Assert.True(form != null, screen.Key + " opened nothing: " + string.Join(" | ", console.Logs));
                Assert.Equal(screen.Value, form.GetType().Name);
            }
            // The toolstrip offers the same screens and the logo upload.
            Assert.Equal(screens.Count + 1, console.Strip.Items.Count);
        }
            static void ClickLink(LinkLabel link)
        {
            typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(null) });
        }

        [Fact]
        public void ReportOptionsOpensTheCategoryPickerAndTheGradeSetup()
        {
            PlugInConsole console = new PlugInConsole();
            LoadAddin(console);

            List<string> opened = new List<string>();
            OpenFromMenu(MenuItem(console, "mnuReportOptions"), f =>
            {
                // Category Drill Down: its specific categories are picked for the profile.
                Find<ComboBox>(f, "cboReportTypes").SelectedIndex = 16;
                WhenShown("frmSelectCategory", d => { opened.Add(d.Name); d.Dispose(); });
                ClickLink(Find<LinkLabel>(f, "linkLabel1"));
                WhenShown("frmsetGrade", d => { opened.Add(d.Name); d.Dispose(); });
                ClickLink(Find<LinkLabel>(f, "lnkCustomCat"));
            });

            Assert.Equal(new[] { "frmSelectCategory", "frmsetGrade" }, opened);
        }

        [Fact]
        public void CategoryPickerAddsACategoryToTheProfile()
        {
            foreach (object id in new[] { BelreRixConsole.Scalar("SELECT PROFILE_ID FROM REPORT_PROFILE_TABLE WHERE PROFILE_NAME = 'BR categories'") })
            {
                if (id != null)
                {
                    BelreRixConsole.Execute("DELETE FROM PROFILE_CATEGORY_TABLE WHERE PROFILE_ID = @p0", id);
                    BelreRixConsole.Execute("EXECUTE PROCEDURE PROFILE_REMOVE_BR @p0", id);
                }
            }
            int profileId = Convert.ToInt32(BelreRixConsole.Scalar("SELECT PROFILE_ID FROM PROFILE_PUT_BR('BR categories', 0)"));
            PlugInConsole console = new PlugInConsole();
            LoadAddin(console);

            string chosen = null;
            OpenFromMenu(MenuItem(console, "mnuReportOptions"), f =>
            {
                // The profile is chosen in the list, as the operator does.
                ComboBox cboProfiles = Find<ComboBox>(f, "cboProfiles");
                cboProfiles.SelectedValue = profileId;
                typeof(ComboBox).GetMethod("OnSelectionChangeCommitted", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(cboProfiles, new object[] { EventArgs.Empty });
                Find<ComboBox>(f, "cboReportTypes").SelectedIndex = 16;
                WhenShown("frmSelectCategory", d =>
                {
                    ListViewItem category = Find<ListView>(d, "lvwCategory").Items[0];
                    chosen = category.Text;
                    category.Selected = true;
                    Find<Button>(d, "btnMoveNext").PerformClick();
                    Find<Button>(d, "btnOk").PerformClick();
                });
                ClickLink(Find<LinkLabel>(f, "linkLabel1"));
            });

            Assert.NotNull(chosen);
            Assert.Equal(chosen, Convert.ToString(BelreRixConsole.Scalar(
                "SELECT CT.CUSTOM_NAME FROM PROFILE_CATEGORY_TABLE PCT JOIN CATEGORY_TABLE CT ON CT.CATEGORY_ID = PCT.CATEGORY_ID WHERE PCT.PROFILE_ID = @p0", profileId)).Trim());
        }

        [Fact]
        public void RenameCategoryGivesACategoryTheNameTheReportsShow()
        {
            BelreRixConsole.Execute("UPDATE CATEGORY_TABLE SET CUSTOM_NAME = CATEGORY_NAME WHERE CUSTOM_NAME = 'BR renamed'");
            PlugInConsole console = new PlugInConsole();
            LoadAddin(console);

            string category = null;
            OpenFromMenu(MenuItem(console, "mnuReportOptions"), f =>
            {
                WhenShown("frmRenamingCategory", d =>
                {
                    DataGridViewRow row = Find<DataGridView>(d, "dgvCategories").Rows[0];
                    category = Convert.ToString(row.Cells[0].Value);
                    row.Cells[1].Value = "BR renamed";
                    Find<Button>(d, "btnOK").PerformClick();
                });
                ClickLink(Find<LinkLabel>(f, "llRenameCategory"));
            });

            Assert.NotNull(category);
            Assert.Equal("BR renamed", Convert.ToString(BelreRixConsole.Scalar("SELECT CUSTOM_NAME FROM CATEGORY_TABLE WHERE CATEGORY_NAME = @p0", category)).Trim());
            BelreRixConsole.Execute("UPDATE CATEGORY_TABLE SET CUSTOM_NAME = CATEGORY_NAME WHERE CUSTOM_NAME = 'BR renamed'");
        }

        [Fact]
        public void TrackingSchedulerSavesTheGroupsScheduleAndTellsTheClients()
        {
            BelreRixConsole.Execute("DELETE FROM GROUP_TRACK_SCHEDULER_TABLE WHERE GROUP_ID = 1");
            BelreRixConsole.Execute("DELETE FROM REPORTER_TABLE WHERE OBJECT_ID = 1 AND OBJECT_TYPE = 0");
            BelreRixConsole.Execute("INSERT INTO REPORTER_TABLE (OBJECT_ID, OBJECT_TYPE, ENABLE_TRACK_SCH) VALUES (1, 0, 0)");
            PlugInConsole console = new PlugInConsole();
            LoadAddin(console);

            Form form = OpenFromMenu(MenuItem(console, "mnuTrackingScheduler"), f =>
            {
                Find<Button>(f, "btnAdd").PerformClick();
                Find<ComboBox>(f, "cboSchedule").SelectedIndex = 0;
                Find<RadioButton>(f, "rdbURL").Checked = true;
                Find<DateTimePicker>(f, "dtpStart").Value = DateTime.Today.AddHours(9);
                Find<DateTimePicker>(f, "dtpStop").Value = DateTime.Today.AddHours(17).AddMinutes(30);
                Find<Button>(f, "btnAddSchedule").PerformClick();
                Answer("Yes");
                Find<Button>(f, "btnEnable").PerformClick();
                Find<Button>(f, "btnApply").PerformClick();
            });

            Assert.Equal("frmURLScheduler", form.GetType().Name);
            Assert.Equal(1, Convert.ToInt32(BelreRixConsole.Scalar("SELECT COUNT(*) FROM GROUP_TRACK_SCHEDULER_TABLE WHERE GROUP_ID = 1 AND DAILY_WEEKLY_MONTHLY = 1 AND TRACKING_TYPE = 1")));
            Assert.StartsWith("09:00:00", Convert.ToString(BelreRixConsole.Scalar("SELECT CAST(SCH_START AS VARCHAR(20)) FROM GROUP_TRACK_SCHEDULER_TABLE WHERE GROUP_ID = 1")));
            Assert.StartsWith("17:30:00", Convert.ToString(BelreRixConsole.Scalar("SELECT CAST(SCH_STOP AS VARCHAR(20)) FROM GROUP_TRACK_SCHEDULER_TABLE WHERE GROUP_ID = 1")));
            Assert.Equal(1, Convert.ToInt32(BelreRixConsole.Scalar("SELECT ENABLE_TRACK_SCH FROM REPORTER_TABLE WHERE OBJECT_ID = 1 AND OBJECT_TYPE = 0")));
            // The clients of the group are told to fetch their schedules.
            Assert.Contains("\u000bGALTEREN\u000bTSH\u000b1\u000b0\u000b", console.Sent);
        }

        [Fact]
        public void CopySettingsCopiesTheTrackingScheduleToTheChosenGroup()
        {
            foreach (string sql in new[]
            {
                "DELETE FROM GROUP_TRACK_SCHEDULER_TABLE WHERE GROUP_ID IN (9101, 9102)",
                "DELETE FROM REPORTER_TABLE WHERE OBJECT_TYPE = 0 AND OBJECT_ID IN (9101, 9102)",
                "DELETE FROM GROUP_TABLE WHERE GROUP_ID IN (9101, 9102)",
                "INSERT INTO GROUP_TABLE (GROUP_ID, GROUP_NAME, GROUP_TYPE, PARENT_ID) VALUES (9101, 'BR-SOURCE', 0, 1)",
                "INSERT INTO GROUP_TABLE (GROUP_ID, GROUP_NAME, GROUP_TYPE, PARENT_ID) VALUES (9102, 'BR-DEST', 0, 1)",
                // A new group comes with its REPORTER_TABLE row (trigger INTERNET_PUT_GROUPTABLE).
                "UPDATE REPORTER_TABLE SET ENABLE_TRACK_SCH = 1 WHERE OBJECT_ID = 9101 AND OBJECT_TYPE = 0",
            })
            {
                BelreRixConsole.Execute(sql);
            }
            BelreRixConsole.Execute("INSERT INTO GROUP_TRACK_SCHEDULER_TABLE (GROUP_ID, DAILY_WEEKLY_MONTHLY, WEEKDAYS, MONTHS, SCH_START, SCH_STOP, TRACKING_TYPE) VALUES (9101, 1, 0, 0, @p0, @p1, 3)",
                new DateTime(1970, 1, 1, 8, 0, 0), new DateTime(1970, 1, 1, 12, 0, 0));
            PlugInConsole console = new PlugInConsole();
            LoadAddin(console);

            OpenFromMenu(MenuItem(console, "mnuCopySettings"), f =>
            {
                Find<ListView>(f, "lvwSource").Items.Cast<ListViewItem>().Single(i => Convert.ToInt32(i.Tag) == 9101).Selected = true;
                Find<ListView>(f, "lvwSetting").Items[0].Checked = true;
                Find<ListView>(f, "lvwDest").Items.Cast<ListViewItem>().Single(i => Convert.ToInt32(i.Tag) == 9102).Checked = true;
                Answer("OK");
                Find<Button>(f, "btnCopy").PerformClick();
            });

            Assert.Equal(1, Convert.ToInt32(BelreRixConsole.Scalar("SELECT COUNT(*) FROM GROUP_TRACK_SCHEDULER_TABLE WHERE GROUP_ID = 9102 AND TRACKING_TYPE = 3")));
            Assert.Equal(1, Convert.ToInt32(BelreRixConsole.Scalar("SELECT ENABLE_TRACK_SCH FROM REPORTER_TABLE WHERE OBJECT_ID = 9102 AND OBJECT_TYPE = 0")));
            // The clients of the destination group are told to fetch their schedules.
            Assert.Contains("\u000bGALTEREN\u000bTSH\u000b9102\u000b0\u000b", console.Sent);
        }

        [Fact]
        public void TrackingUploadAndProxySettingsAreStoredAndReadBack()
        {
            PlugInConsole console = new PlugInConsole();
            LoadAddin(console);
            object options = Create("CalreLix.clsReportOptions");

            Call(options, "UpdateProxySettings", 1, "127.0.0.1", "3128");
            Call(options, "UpdateUploadFrequency", 45);
            Call(options, "UpdateEnableURLTracking", 1);

            System.Data.DataTable proxy = (System.Data.DataTable)Call(options, "getProxySettings");
            Assert.Equal("127.0.0.1", Convert.ToString(proxy.Rows[0]["PROXY_IP"]).Trim());
            Assert.Equal("3128", Convert.ToString(proxy.Rows[0]["PROXY_PORT"]).Trim());
            Assert.Equal(45, (int)Call(options, "GetUploadFrequency"));
            Assert.True((bool)Call(options, "GetURLTrackingStatus"));

            Call(options, "UpdateEnableURLTracking", 0);
            Assert.False((bool)Call(options, "GetURLTrackingStatus"));
        }

        [Fact]
        public void EmailConfigurationStoresWhereTheReportsAreSaved()
        {
            string folder = Path.Combine(Path.GetTempPath(), "br-reports");
            Directory.CreateDirectory(folder);
            BelreRixConsole.Execute("UPDATE EMAIL_SETTINGS_TABLE SET ENABLE_SAVE = 0, SAVE_TO_PATH = NULL WHERE SETTINGS_ID = 1");
            PlugInConsole console = new PlugInConsole();
            LoadAddin(console);

            OpenFromMenu(MenuItem(console, "mnuEmailConfiguration"), f =>
            {
                Find<CheckBox>(f, "chkSaveEmail").Checked = true;
                Find<TextBox>(f, "txtSavePath").Text = folder;
                Find<Button>(f, "btnApply").PerformClick();
            });

            Assert.Equal(folder, Convert.ToString(BelreRixConsole.Scalar("SELECT SAVED_PATH FROM GET_EMAIL_CONFIGURATION(3, 0, 0, 0, '', 0, 0)")).Trim());
            Assert.Contains(console.Logs, l => l.Contains("Email configuration: Apply"));
        }

        [Fact]
        public void UploadStatusListsTheConnectedPCsBeingAskedForTheirData()
        {
            BelreRixConsole.Execute("DELETE FROM REPORTER_TABLE WHERE OBJECT_TYPE = 1 AND OBJECT_ID IN (9001, 9002)");
            BelreRixConsole.Execute("DELETE FROM COMPUTER_TABLE WHERE COMPUTER_ID IN (9001, 9002)");
            // A new PC comes with its REPORTER_TABLE row (trigger INTERNET_PUT_COMPUTERTABLE).
            BelreRixConsole.Execute("INSERT INTO COMPUTER_TABLE (COMPUTER_ID, COMPUTER_NAME, CONNECTION_STATUS) VALUES (9001, 'BR-ONLINE', 1)");
            BelreRixConsole.Execute("INSERT INTO COMPUTER_TABLE (COMPUTER_ID, COMPUTER_NAME, CONNECTION_STATUS) VALUES (9002, 'BR-OFFLINE', 0)");
            PlugInConsole console = new PlugInConsole();
            LoadAddin(console);

            List<string> listed = new List<string>();
            OpenFromMenu(MenuItem(console, "mnuUploadStatus"), f =>
            {
                foreach (ListViewItem item in Find<ListView>(f, "lvwComputers").Items)
                {
                    listed.Add(item.Text + "|" + item.SubItems[1].Text);
                }
            });

            Assert.Contains("BR-ONLINE|Requesting URL upload. Please wait....", listed);
            Assert.DoesNotContain(listed, l => l.StartsWith("BR-OFFLINE"));
            // The other consoles are told that this one's upload window is open.
            Assert.Contains("\u000bGALTEREN\u000bUOP\u000b", console.Sent);
        }

        [Fact]
        public void TheBrowseReporterTitleTellsAnUnregisteredInstallThatItHasExpired()
        {
            PlugInConsole console = new PlugInConsole();
            LoadAddin(console);
            LinkLabel title = console.Panel.Controls.OfType<LinkLabel>().Single();

            List<string> shown = new List<string>();
            Timer timer = new Timer();
            timer.Interval = 500;
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                {
                    shown.Add(f.Text);
                    f.Dispose();
                }
            };
            timer.Start();
            typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(title, new object[] { new LinkLabelLinkClickedEventArgs(null) });
            timer.Dispose();

            // No registration row: no days left, so the notice is shown.
            Assert.Equal(new[] { "BrowseReporter" }, shown);
            Assert.Contains("2", console.Messages);
        }

        /// <summary>
        /// A PC of the Everyone group with a user of the user group 2 who browsed two sites today:
        /// a search on one (its keyword) and a social media page (category 68) on the other; the
        /// PC's bandwidth on the first and an application it ran.
        /// </summary>
        static void AddBrowsingPC()
        {
            DropTestRows();
            if (Convert.ToInt32(BelreRixConsole.Scalar("SELECT COUNT(*) FROM GROUP_TABLE WHERE GROUP_ID = 1")) == 0)
            {
                BelreRixConsole.Execute("INSERT INTO GROUP_TABLE (GROUP_ID, GROUP_NAME, GROUP_TYPE, PARENT_ID) VALUES (1, 'Everyone', 0, 0)");
            }
            BelreRixConsole.Execute("INSERT INTO COMPUTER_TABLE (COMPUTER_ID, COMPUTER_NAME, CONNECTION_STATUS, GROUP_ID) VALUES (9004, 'BR-REPORT-PC', 1, 1)");
            BelreRixConsole.Execute("INSERT INTO USER_TABLE (USER_ID, USER_NAME, GROUP_ID) VALUES (9004, 'alice', 2)");
            BelreRixConsole.Execute("INSERT INTO COMPUTER_USER_TABLE (COMPUTER_USER_ID, COMPUTER_ID, USER_ID) VALUES (9004, 9004, 9004)");
            BelreRixConsole.Execute("INSERT INTO COMPUTER_FEATURES (COMPUTER_ID, EBR) VALUES (9004, 1)");
            BelreRixConsole.Execute("INSERT INTO URL_LOG_TABLE (COMPUTER_USER_ID, URL, DOMAIN_URL, VISITED_TIME, SESSION_PERIOD, ACTIVE_PERIOD, KEYWORD, SETFLAG) VALUES (9004, 'www.example.org', 'www.example.org', @p0, 120, 100, 'firebird', 1)", DateTime.Today.AddMinutes(20));
            BelreRixConsole.Execute("INSERT INTO URL_LOG_TABLE (COMPUTER_USER_ID, URL, DOMAIN_URL, VISITED_TIME, SESSION_PERIOD, ACTIVE_PERIOD, CATEGORY_IDS) VALUES (9004, 'news.example.org', 'news.example.org', @p0, 60, 50, '68')", DateTime.Today.AddMinutes(10));
            BelreRixConsole.Execute("INSERT INTO BW_LOG_TABLE (COMPUTER_USER_ID, URL, DOMAIN_URL, VISITED_TIME, SENT_BYTES, RECEIVED_BYTES, CATEGORY_IDS) VALUES (9004, 'www.example.org', 'www.example.org', @p0, 2048, 65536, '68')", DateTime.Today.AddMinutes(20));
            BelreRixConsole.Execute("INSERT INTO APP_LOG_TABLE (COMP_USER_ID, APP_NAME, APP_DESC, START_TIME, END_TIME, ACTIVE_PERIOD, TOTAL_TIME, APP_DATE, APP_HOUR) VALUES (9004, 'notepad.exe', 'Notepad', @p0, @p1, 300, 600, @p2, @p3)", DateTime.Today.AddMinutes(30), DateTime.Today.AddMinutes(40), DateTime.Today, TimeSpan.FromMinutes(30));
        }

        /// <summary>
        /// Runs the report of the given entry for the browsing PC over all dates, from the report
        /// options screen, into the viewer; returns the lines the viewer's report exports.
        /// </summary>
        static List<string> RunReport(int reportEntry, string choice = "optAll")
        {
            AddBrowsingPC();
            PlugInConsole console = new PlugInConsole();
            LoadAddin(console);

            List<string> rows = new List<string>();
            List<string> boxes = new List<string>();
            OpenFromMenu(MenuItem(console, "mnuReportOptions"), f =>
            {
                // A message box the report shows instead (no data, an error) is closed, so the
                // test fails with what it said and what the report logged.
                Timer closer = new Timer();
                closer.Interval = 500;
                closer.Tick += delegate
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(x => x.GetType().Name == "MessageBoxForm").ToList())
                    {
                        boxes.Add(Convert.ToString(box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box)));
                        box.Dispose();
                    }
                };
                closer.Start();
                RunForBrowsingPC(f, reportEntry, choice);
                closer.Dispose();

                // The report viewer window (the graph viewer for a graph) shows what the report
                // holds.
                Form viewer = Application.OpenForms.Cast<Form>().SingleOrDefault(x => x.Name == "frmCrystalReport" || x.Name == "frmCRGraph");
                if (viewer == null)
                {
                    return;
                }
                Control rptViewer = viewer.Controls.Find(viewer.Name == "frmCRGraph" ? "rptGraphVwr" : "rptViewer", true).Single();
                CrystalDecisions.CrystalReports.Engine.ReportDocument report = (CrystalDecisions.CrystalReports.Engine.ReportDocument)rptViewer.GetType().GetProperty("ReportSource").GetValue(rptViewer, null);
                string path = Path.Combine(Path.GetTempPath(), "br-report.xls");
                File.Delete(path);
                report.ExportToDisk(CrystalDecisions.Shared.ExportFormatType.Excel, path);
                rows.AddRange(File.ReadAllLines(path));
                viewer.Dispose();
            });
            Assert.True(rows.Count > 0, "no report shown: " + string.Join(" | ", boxes.Concat(console.Logs)));
            return rows;
        }

        /// <summary>
        /// Runs the report of the entry for all dates, or for the period or the mode (PCs/users)
        /// of the radio button named.
        /// </summary>
        static void RunForBrowsingPC(Form f, int reportEntry, string choice = "optAll")
        {
            Find<ComboBox>(f, "cboReportTypes").SelectedIndex = reportEntry;
            Find<RadioButton>(f, "optAll").Checked = true;
            Find<RadioButton>(f, choice).Checked = true;
            if (reportEntry == 16)
            {
                // The drill down is of the categories picked for it: the social media one.
                WhenShown("frmSelectCategory", d =>
                {
                    Find<ListView>(d, "lvwCategory").Items.Cast<ListViewItem>().Single(i => Convert.ToInt32(i.Tag) == 68).Selected = true;
                    Find<Button>(d, "btnMoveNext").PerformClick();
                    Find<Button>(d, "btnOk").PerformClick();
                });
                ClickLink(Find<LinkLabel>(f, "linkLabel1"));
            }
            // The PC, or its user for a report of users.
            ChoosePCsUsers(f, "BR-REPORT-PC", "alice");
            Find<Button>(f, "btnRunReport").PerformClick();
        }

        /// <summary>
        /// Checks the PCs/users of these names in the PC/User window of the report options.
        /// </summary>
        static void ChoosePCsUsers(Form f, params string[] names)
        {
            WhenShown("frmPCUser", d =>
            {
                foreach (ListViewItem item in Find<ListView>(d, "lvwPCUser").Items)
                {
                    item.Checked = names.Contains(item.Text);
                }
                Find<Button>(d, "btnOK").PerformClick();
            });
            Find<Button>(f, "btnPCUser").PerformClick();
        }

        /// <summary>
        /// Each report the report options list offers (its entry in cboReportTypes) runs for the
        /// browsing PC into the viewer (the graph viewer for a graph) and shows its data. The
        /// hourly graph is of one day, the weekly one of a week; both are of users. The top 10
        /// graph is of PCs or, in user mode, of users.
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
        [InlineData(14, "CategoryURLsPC.rpt", "news.example.org")]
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
            List<string> rows = RunReport(reportEntry, choice);

            Assert.Equal(report, rows[0]);
            Assert.Contains(rows, l => l.Contains(shown));
        }

        [Fact]
        public void ReportOptionsRunsSocialMediaActivitiesForTheChosenPC()
        {
            List<string> rows = RunReport(17);

            Assert.Equal("SpcSocialPC.rpt", rows[0]);
            Assert.Contains(rows, l => l.Contains("BR-REPORT-PC") && l.Contains("news.example.org"));
            Assert.DoesNotContain(rows, l => l.Contains("www.example.org"));
        }

        [Fact]
        public void ReportOptionsWritesSitesVisitedAsCsvWhereTheSaveDialogPoints()
        {
            AddBrowsingPC();
            string path = Path.Combine(Path.GetTempPath(), "br-sites.csv");
            File.Delete(path);
            PlugInConsole console = new PlugInConsole();
            LoadAddin(console);

            OpenFromMenu(MenuItem(console, "mnuReportOptions"), f =>
            {
                Find<ComboBox>(f, "cboOutput").SelectedIndex = 1;
                // The save dialog is answered with the path, then the message naming it.
                ChooseFile(path);
                RunForBrowsingPC(f, 2);
            });

            string[] lines = File.ReadAllLines(path);
            // The helper columns are dropped and the alias moved to the third place.
            Assert.DoesNotContain("GROUPPARENT", lines[0].Split(','));
            Assert.Equal("COMPUTER_ALIAS", lines[0].Split(',')[2]);
            Assert.Contains(lines, l => l.Contains("\"BR-REPORT-PC\"") && l.Contains("\"www.example.org\""));
        }

        [Fact]
        public void AddCustomLogoStoresThePictureTheReportsPrint()
        {
            // The logo is kept on the registration rows; an expired row of a solution number no
            // part uses holds it here (an unregistered install has none) and goes again.
            BelreRixConsole.Execute("DELETE FROM REGISTRATION_TABLE WHERE SOLUTION = 99");
            BelreRixConsole.Execute("INSERT INTO REGISTRATION_TABLE (SOLUTION, DAYS_MORE) VALUES (99, '0')");
            string path = Path.Combine(Path.GetTempPath(), "br-logo.png");
            using (System.Drawing.Bitmap logo = new System.Drawing.Bitmap(4, 2))
            {
                logo.Save(path, System.Drawing.Imaging.ImageFormat.Png);
            }
            PlugInConsole console = new PlugInConsole();
            LoadAddin(console);
            try
            {
                ChooseFile(path);
                MenuItem(console, "mnuCustomizedLogo").PerformClick();

                Assert.Equal(File.ReadAllBytes(path), (byte[])BelreRixConsole.Scalar("SELECT CLIENT_LOGO FROM REGISTRATION_TABLE WHERE SOLUTION = 99"));
            }
            finally
            {
                BelreRixConsole.Execute("DELETE FROM REGISTRATION_TABLE WHERE SOLUTION = 99");
            }
        }

        [Fact]
        public void GradeSetupAddsADomainAsProductive()
        {
            BelreRixConsole.Execute("DELETE FROM URL_SET_GRADE WHERE SET_URL = 'www.example.net'");
            PlugInConsole console = new PlugInConsole();
            LoadAddin(console);

            List<string> listed = new List<string>();
            OpenFromMenu(MenuItem(console, "mnuSetGrade"), f =>
            {
                Find<TextBox>(f, "txtURL").Text = "WWW.Example.net ";
                Find<Button>(f, "btnAdd").PerformClick();
                foreach (DataGridViewRow row in Find<DataGridView>(f, "dgvSetURL").Rows)
                {
                    listed.Add(Convert.ToString(row.Cells[0].Value));
                }
            });

            Assert.Contains("www.example.net", listed);
            // A new domain is graded productive (4).
            Assert.Equal(4, Convert.ToInt32(BelreRixConsole.Scalar("SELECT SET_GRADE FROM URL_SET_GRADE WHERE SET_URL = 'www.example.net'")));
        }

        /// <summary>
        /// The chosen PCs are saved under the console's group as a profile; choosing the profile
        /// again takes its group back with the key the group has in the console's tree
        /// (GROUP_GET_KEY), so a profile saved from it holds the group and its PCs again.
        /// </summary>
        [Fact]
        public void ReportOptionsSavesTheChosenPCsAsAProfileAndLoadsThemAgain()
        {
            BelreRixConsole.Execute("DELETE FROM REPORT_PROFILE_TABLE WHERE PROFILE_NAME IN ('BR weekly', 'BR weekly copy')");
            BelreRixConsole.Execute("DELETE FROM COMPUTER_TABLE WHERE COMPUTER_ID = 9003");
            BelreRixConsole.Execute("INSERT INTO COMPUTER_TABLE (COMPUTER_ID, COMPUTER_NAME, CONNECTION_STATUS) VALUES (9003, 'BR-PROFILE-PC', 1)");
            PlugInConsole console = new PlugInConsole();
            LoadAddin(console);

            List<string> profiles = new List<string>();
            OpenFromMenu(MenuItem(console, "mnuReportOptions"), f =>
            {
                Find<ComboBox>(f, "cboReportTypes").SelectedIndex = 2;
                ChoosePCsUsers(f, "BR-PROFILE-PC");
                SaveProfileAs(f, "BR weekly");
                ComboBox cboProfiles = Find<ComboBox>(f, "cboProfiles");
                foreach (object item in cboProfiles.Items)
                {
                    profiles.Add(cboProfiles.GetItemText(item));
                }

                // The profile is chosen again, as the operator does, and saved under a new name.
                cboProfiles.SelectedValue = BelreRixConsole.Scalar("SELECT PROFILE_ID FROM REPORT_PROFILE_TABLE WHERE PROFILE_NAME = 'BR weekly'");
                typeof(ComboBox).GetMethod("OnSelectionChangeCommitted", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(cboProfiles, new object[] { EventArgs.Empty });
                SaveProfileAs(f, "BR weekly copy");
            });

            Assert.Contains("BR weekly", profiles);
            Assert.DoesNotContain(console.Logs, l => l.Contains("getObjectType"));
            foreach (string name in new[] { "BR weekly", "BR weekly copy" })
            {
                // The console's group (1, the root: key type 0) with the chosen PC under it.
                Assert.Equal("0|1|9003", Convert.ToString(BelreRixConsole.Scalar(
                    "SELECT O.OBJECT_TYPE || '|' || O.OBJECT_ID || '|' || D.OBJECT_ID FROM REPORT_PROFILE_TABLE P JOIN PROFILE_OBJECT_TABLE O ON O.PROFILE_ID = P.PROFILE_ID JOIN PROFILE_OBJECT_DETAIL_TABLE D ON D.PROFILE_OBJECT_ID = O.PROFILE_OBJECT_ID WHERE P.PROFILE_NAME = @p0", name)));
            }
        }

        static void SaveProfileAs(Form f, string name)
        {
            WhenShown("frmProfile", d =>
            {
                Find<TextBox>(d, "txtProfileName").Text = name;
                Find<Button>(d, "btnOK").PerformClick();
            });
            Find<Button>(f, "btnSaveAs").PerformClick();
        }
    }
}
