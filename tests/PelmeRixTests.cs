using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using BelreRix;
using FirebirdSql.Data.FirebirdClient;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The AccessPatrol plug-in (Addins\CalsaRix.dll) in the console as CWPluginManager loads it
    /// (PlugInServer), with the PC group "Group 006" (id 6001) selected in the console's tree.
    /// </summary>
    public class PelmeRixAddin : PlugInServer
    {
        public const int GroupId = 6001;
        public const string GroupName = "Group 006";
        // Put into CWNPFB before the console reads its tree.
        private readonly bool group = AddGroups(RemoveGroup, new object[] { GroupId, GroupName });

        public PelmeRixAddin()
        {
            Select(GroupId);
        }

        public const int PCId = 6002;
        public const string PCName = "AP-REPORT-PC";
        public const string UserName = "ap-user";
        public const int ProfileId = 6004;
        public const string Model = "VID_0781&PID_5567";

        /// <summary>
        /// A PC of the group (AccessPatrol on for it and its user) whose user used a USB drive an
        /// hour ago.
        /// </summary>
        public void AddPCWithDeviceLog()
        {
            RemovePC();
            foreach (string sql in new[]
            {
                "INSERT INTO COMPUTER_TABLE (COMPUTER_ID, COMPUTER_NAME, CONNECTION_STATUS, GROUP_ID) VALUES (@p0, @p1, 1, @p2)",
                "INSERT INTO USER_TABLE (USER_ID, USER_NAME, GROUP_ID) VALUES (@p0 + 1, @p3, @p2)",
                "INSERT INTO USER_FEATURES (USER_ID, EAP) VALUES (@p0 + 1, 1)",
                "INSERT INTO COMPUTER_USER_TABLE (COMPUTER_USER_ID, COMPUTER_ID, USER_ID) VALUES (@p0, @p0, @p0 + 1)",
                "INSERT INTO COMPUTER_FEATURES (COMPUTER_ID, EAP) VALUES (@p0, 1)",
                "INSERT INTO DEVICE_LOG_TABLE (DEVICE_SNO, DEVICE_TYPE, DEVICE_CATEGORY, DEVICE_NAME, ACCESS_TIME, DEVICE_PERMISSION, COMPUTER_USER_ID) VALUES (@p0, 'USB', 'Mass Storage', 'Sandisk Cruzer', DATEADD(-1 HOUR TO CURRENT_TIMESTAMP), 0, @p0)",
            })
            {
                BelreRixConsole.Execute(sql, PCId, PCName, GroupId, UserName);
            }
        }

        /// <summary>
        /// Two drives of one model (Model(serial)) that the PC reported.
        /// </summary>
        public void AddPCWithDevices()
        {
            AddPCWithDeviceLog();
            foreach (string serial in new[] { "4C530001", "4C530002" })
                BelreRixConsole.Execute("INSERT INTO DEVICELIST_TABLE (COMPUTER_ID, PRODUCT_ID, PRODUCT_DESC, DEVICE_TYPE, LAST_CONNECTED) VALUES (@p0, @p1, 'Cruzer Blade', 1, CURRENT_TIMESTAMP)", PCId, Model + "(" + serial + ")");
        }

        private static void RemovePC()
        {
            BelreRixConsole.Execute("DELETE FROM DEVICE_ALLOWEDLIST_TABLE WHERE GROUP_ID = @p0", GroupId);
            BelreRixConsole.Execute("DELETE FROM DEVICELIST_TABLE WHERE PRODUCT_ID STARTING WITH @p0", Model);
            foreach (string sql in new[] { "DELETE FROM DEVICE_LOG_TABLE WHERE COMPUTER_USER_ID = @p0", "DELETE FROM COMPUTER_USER_TABLE WHERE COMPUTER_USER_ID = @p0", "DELETE FROM COMPUTER_FEATURES WHERE COMPUTER_ID = @p0", "DELETE FROM USER_FEATURES WHERE USER_ID = @p0 + 1", "DELETE FROM USER_TABLE WHERE USER_ID = @p0 + 1", "DELETE FROM COMPUTER_TABLE WHERE COMPUTER_ID = @p0" })
                BelreRixConsole.Execute(sql, PCId);
        }

        public ToolStripItem Menu(string name)
        {
            return BelreRixPluginTests.Item(Panel("3"), name);
        }

        private static void RemoveGroup()
        {
            RemovePC();
            foreach (string sql in new[] { "DELETE FROM EMAIL_SCHEDULER_TABLE_AP WHERE PROFILE_ID = @p0", "DELETE FROM PROFILE_DETAILS_TABLE_AP WHERE PROFILE_ID = @p0" })
                Execute(sql, ProfileId);
            Execute("DELETE FROM REPORT_PROFILE_TABLE_AP WHERE PROFILE_NAME STARTING WITH @p0", "Profile 006");
            foreach (string sql in new[] { "DELETE FROM BLOCK_TABLE WHERE OBJECT_ID = @p0", "DELETE FROM GROUP_DEVICE_SCHEDULER_TABLE WHERE GROUP_ID = @p0", "DELETE FROM GROUP_SETTINGS_TABLE WHERE GROUP_ID = @p0", "DELETE FROM GROUP_TABLE WHERE GROUP_ID = @p0" })
                Execute(sql, GroupId);
        }

        public override void Dispose()
        {
            base.Dispose();
            RemoveGroup();
        }
    }

    public class PelmeRixTests : IClassFixture<PelmeRixAddin>
    {
        private readonly PelmeRixAddin ap;

        public PelmeRixTests(PelmeRixAddin addin)
        {
            ap = addin;
        }

        private static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// The step that closes the named dialog once it is the one shown.
        /// </summary>
        private static Func<Form, bool> Closing(string name)
        {
            return f =>
            {
                if (f.Name != name)
                    return false;
                f.Close();
                return true;
            };
        }

        private static object Value(string sql)
        {
            return BelreRixConsole.Scalar(sql, PelmeRixAddin.GroupId);
        }

        [Fact]
        public void DevicePermissionsAreStoredPerDeviceType()
        {
            Dialogs.Run(() => ap.Menu("mnuDevicePermissions").PerformClick(), f =>
            {
                DataGridView grid = Find<DataGridView>(f, "dgvPermissions");
                Assert.Equal("USB", grid.Rows[0].Cells[0].Value);
                grid.Rows[0].Cells[1].Value = "No Access";
                grid.Rows[1].Cells[1].Value = "Read Only";
                Find<Button>(f, "btnApply").PerformClick();
                f.Close();
                return true;
            });
            Assert.Equal("-1", Convert.ToString(Value("SELECT USB FROM BLOCK_TABLE WHERE OBJECT_ID = @p0 AND OBJECT_TYPE = 0")).Trim());
            Assert.Equal("1", Convert.ToString(Value("SELECT CD FROM BLOCK_TABLE WHERE OBJECT_ID = @p0 AND OBJECT_TYPE = 0")).Trim());
            // Shown again as stored.
            Dialogs.Run(() => ap.Menu("mnuDevicePermissions").PerformClick(), f =>
            {
                Assert.Equal("No Access", Find<DataGridView>(f, "dgvPermissions").Rows[0].Cells[1].Value);
                f.Close();
                return true;
            });
        }

        [Fact]
        public void DeviceSchedulerStoresAScheduleAndItsSwitch()
        {
            Dialogs.Run(() => ap.Menu("mnuDeviceScheduler").PerformClick(), f =>
            {
                Find<CheckBox>(f, "chkEnable").Checked = true;
                Find<ComboBox>(f, "cboDeviceType").SelectedIndex = 1;
                Find<DateTimePicker>(f, "dtpStart").Value = DateTime.Today.AddHours(9);
                Find<DateTimePicker>(f, "dtpStop").Value = DateTime.Today.AddHours(17);
                Find<Button>(f, "btnAdd").PerformClick();
                f.Close();
                return true;
            });
            Assert.Equal(1, Convert.ToInt32(Value("SELECT COUNT(*) FROM GROUP_DEVICE_SCHEDULER_TABLE WHERE GROUP_ID = @p0 AND DEVICE_TYPE = 2 AND BLOCK_TYPE = 0 AND WEEKDAYS = 127")));
            Assert.Equal("09:00", Convert.ToString(Value("SELECT CAST(CAST(START_TIME AS TIME) AS VARCHAR(13)) FROM GROUP_DEVICE_SCHEDULER_TABLE WHERE GROUP_ID = @p0")).Substring(0, 5));
            Assert.True("1" == Convert.ToString(Value("SELECT ENABLE_DEVICE_SCH FROM GROUP_SETTINGS_TABLE WHERE GROUP_ID = @p0")), PlugInServer.Log);
            // Shown again as stored.
            Dialogs.Run(() => ap.Menu("mnuDeviceScheduler").PerformClick(), f =>
            {
                Assert.True(Find<CheckBox>(f, "chkEnable").Checked, PlugInServer.Log);
                ListViewItem schedule = Find<ListView>(f, "lvwSchedules").Items.Cast<ListViewItem>().Single();
                Assert.Equal("Block", schedule.SubItems[1].Text);
                Assert.Contains("09:00", schedule.SubItems[2].Text);
                f.Close();
                return true;
            });
        }

        /// <summary>
        /// The allowed list switched on after asking; Apply sends it (DAL) through the server to
        /// the group's computers.
        /// </summary>
        [Fact]
        public void AllowedListIsSwitchedOnAfterAsking()
        {
            BelreRixConsole.Execute("UPDATE GROUP_SETTINGS_TABLE SET ENABLE_ALLOWED_LIST = 0 WHERE GROUP_ID = @p0", PelmeRixAddin.GroupId);
            MethodInfo click = typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance);
            List<string> asked;
            string[] sent;
            using (Peer client = ap.Client("PC-006-DAL", "00-11-22-33-44-06", PelmeRixAddin.GroupId))
            {
                asked = Dialogs.Run(() => ap.Menu("mnuAllowedList").PerformClick(), f =>
                {
                    CheckBox enable = Find<CheckBox>(f, "chkEnableAllowedList");
                    Assert.False(enable.Checked);
                    click.Invoke(enable, new object[] { EventArgs.Empty });
                    Dialogs.Click(f, "btnApply");
                    f.Close();
                    return true;
                });
                sent = client.Expect("BRIDAVEL", "DAL");
            }
            BelreRixConsole.Execute("DELETE FROM COMPUTER_TABLE WHERE COMPUTER_NAME = 'PC-006-DAL'");
            Assert.Single(asked);
            Assert.Equal(PelmeRixAddin.GroupId.ToString(), sent?[3]);
            Dialogs.Run(() => ap.Menu("mnuAllowedList").PerformClick(), f =>
            {
                Assert.True(Find<CheckBox>(f, "chkEnableAllowedList").Checked, PlugInServer.Log);
                f.Close();
                return true;
            });
        }

        /// <summary>
        /// A drive on the group's allowed list by serial number is deleted from it after asking.
        /// </summary>
        [Fact]
        public void AllowedListDeletesAnEntry()
        {
            ap.AddPCWithDevices();
            string drive = PelmeRixAddin.Model + "(4C530001)";
            BelreRixConsole.Execute("INSERT INTO DEVICE_ALLOWEDLIST_TABLE (DEVICELIST_ID, GROUP_ID, ACTIVE_STATUS, FILTER_STATUS) SELECT DEVICELIST_ID, @p0, 1, 0 FROM DEVICELIST_TABLE WHERE PRODUCT_ID = @p1", PelmeRixAddin.GroupId, drive);
            List<string> asked = Dialogs.Run(() => ap.Menu("mnuAllowedList").PerformClick(), f =>
            {
                ListView entries = Find<ListView>(f, "lvwAllowedList");
                Assert.True(entries.Items.Count == 1, PlugInServer.Log);
                Assert.Equal(drive, entries.Items[0].Text);
                entries.Items[0].Selected = true;
                Find<Button>(f, "btnDelete").PerformClick();
                f.Close();
                return true;
            });
            Assert.Single(asked);
            Assert.Equal(0, Convert.ToInt32(Value("SELECT COUNT(*) FROM DEVICE_ALLOWEDLIST_TABLE WHERE GROUP_ID = @p0")));
        }

        /// <summary>
        /// Available Devices opened from the allowed list (whose view it adds to), as the operator
        /// does; the steps work on it and close it.
        /// </summary>
        private List<string> OnAvailableDevices(params Func<Form, bool>[] steps)
        {
            var all = new List<Func<Form, bool>> { f =>
            {
                f.BeginInvoke((Action)(() => Find<Button>(f, "btnAddFromAvailable").PerformClick()));
                return true;
            } };
            all.AddRange(steps);
            all.Add(Closing("frmAllowedList"));
            return Dialogs.Run(() => ap.Menu("mnuAllowedList").PerformClick(), all.ToArray());
        }

        /// <summary>
        /// The model of the PC's drives chosen in Available Devices, by serial number or as a whole.
        /// </summary>
        private static ListView ChooseModel(Form f, bool bySerialNumber)
        {
            Find<ComboBox>(f, "cboDeviceName").SelectedItem = PelmeRixAddin.Model;
            Find<RadioButton>(f, bySerialNumber ? "rbSerialNumber" : "rbProductID").Checked = true;
            return Find<ListView>(f, "lvwDevices");
        }

        /// <summary>
        /// A device-list file is imported in Available Devices for a PC of the group; a line whose
        /// product id is longer than 50 characters is passed over.
        /// </summary>
        [Fact]
        public void AvailableDevicesImportsADeviceListFile()
        {
            ap.AddPCWithDeviceLog();
            string path = Path.Combine(Path.GetTempPath(), "ap-device-list.txt");
            File.WriteAllLines(path, new[] { PelmeRixAddin.Model + "(4C530001),Cruzer Blade", PelmeRixAddin.Model + new string('X', 50) });
            List<string> told = OnAvailableDevices(f =>
            {
                if (f.Name != "frmAvailableDeviceList")
                    return false;
                // What the import button does with the file its dialog returns.
                f.GetType().GetMethod("FillList").Invoke(f, new object[] { path });
                f.Close();
                return true;
            });
            Assert.Single(told);
            Assert.Equal(PelmeRixAddin.Model + "(4C530001)|Cruzer Blade", BelreRixConsole.Scalar("SELECT LIST(PRODUCT_ID || '|' || PRODUCT_DESC) FROM DEVICELIST_TABLE WHERE COMPUTER_ID = @p0", PelmeRixAddin.PCId));
        }

        /// <summary>
        /// The drives of a model are exported by serial number to the file the save dialog is
        /// given, in the MODEL(SERIAL),description form the import reads.
        /// </summary>
        [Fact]
        public void AvailableDevicesExportsTheDrivesOfAModel()
        {
            ap.AddPCWithDevices();
            string path = Path.Combine(Path.GetTempPath(), "ap-device-export.txt");
            File.Delete(path);
            List<string> told = OnAvailableDevices(f =>
            {
                if (f.Name != "frmAvailableDeviceList")
                    return false;
                ChooseModel(f, true);
                f.BeginInvoke((Action)(() => Find<Button>(f, "btnExport").PerformClick()));
                return true;
            }, f => Dialogs.ChooseFile(f, path), Closing("frmAvailableDeviceList"));
            Assert.Single(told);
            string model = PelmeRixAddin.Model;
            Assert.Equal(new[] { model + "(4C530001),CRUZER BLADE", model + "(4C530002),CRUZER BLADE" }, File.ReadAllLines(path));
        }

        /// <summary>
        /// One drive of a model, chosen by serial number, is deleted from the device list after
        /// asking; the other stays.
        /// </summary>
        [Fact]
        public void AvailableDevicesDeleteADrive()
        {
            ap.AddPCWithDevices();
            List<string> asked = OnAvailableDevices(f =>
            {
                if (f.Name != "frmAvailableDeviceList")
                    return false;
                ChooseModel(f, true).Items.Cast<ListViewItem>().Single(i => i.Text == "4C530001").Checked = true;
                Find<Button>(f, "btnDelete").PerformClick();
                f.Close();
                return true;
            });
            Assert.Single(asked);
            Assert.Equal(PelmeRixAddin.Model + "(4C530002)", BelreRixConsole.Scalar("SELECT LIST(PRODUCT_ID) FROM DEVICELIST_TABLE WHERE COMPUTER_ID = @p0", PelmeRixAddin.PCId));
        }

        /// <summary>
        /// The whole model of the PC's drives is added to the group's allowed list: stored with
        /// the model filter, shown in the allowed list and no longer offered.
        /// </summary>
        [Fact]
        public void AvailableDevicesAddAModelToTheAllowedList()
        {
            ap.AddPCWithDevices();
            bool offered = true;
            List<string> told = OnAvailableDevices(f =>
            {
                if (f.Name != "frmAvailableDeviceList")
                    return false;
                Assert.True(ChooseModel(f, false).Items[0].Checked, PlugInServer.Log);
                Find<Button>(f, "btnAddToAllowedList").PerformClick();
                offered = Find<ComboBox>(f, "cboDeviceName").Items.Contains(PelmeRixAddin.Model);
                f.Close();
                return true;
            }, f =>
            {
                if (f.Name != "frmAllowedList")
                    return false;
                Assert.Contains(PelmeRixAddin.Model, Find<ListView>(f, "lvwAllowedList").Items.Cast<ListViewItem>().Select(i => i.Text));
                return true;
            });
            Assert.Single(told);
            Assert.False(offered);
            Assert.Equal("1", Convert.ToString(BelreRixConsole.Scalar("SELECT LIST(DAT.FILTER_STATUS) FROM DEVICE_ALLOWEDLIST_TABLE DAT JOIN DEVICELIST_TABLE DT ON DT.DEVICELIST_ID = DAT.DEVICELIST_ID WHERE DAT.GROUP_ID = @p0 AND DT.PRODUCT_ID STARTING WITH @p1", PelmeRixAddin.GroupId, PelmeRixAddin.Model)));
        }

        /// <summary>
        /// Another group allows the whole model of the PC's drives. This group adds a drive by
        /// serial number, or the whole model over a drive it already allows by serial number
        /// (overwriting it after asking): the other group's entries stay.
        /// </summary>
        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void AvailableDevicesAddToTheAllowedListKeepsAnotherGroupsEntries(bool bySerialNumber)
        {
            const int otherGroup = 940501;
            ap.AddPCWithDevices();
            BelreRixConsole.Execute("INSERT INTO DEVICE_ALLOWEDLIST_TABLE (DEVICELIST_ID, GROUP_ID, ACTIVE_STATUS, FILTER_STATUS) SELECT DEVICELIST_ID, @p0, 1, 1 FROM DEVICELIST_TABLE WHERE PRODUCT_ID STARTING WITH @p1", otherGroup, PelmeRixAddin.Model);
            if (!bySerialNumber)
                BelreRixConsole.Execute("INSERT INTO DEVICE_ALLOWEDLIST_TABLE (DEVICELIST_ID, GROUP_ID, ACTIVE_STATUS, FILTER_STATUS) SELECT DEVICELIST_ID, @p0, 1, 0 FROM DEVICELIST_TABLE WHERE PRODUCT_ID = @p1", PelmeRixAddin.GroupId, PelmeRixAddin.Model + "(4C530001)");
            try
            {
                OnAvailableDevices(f =>
                {
                    if (f.Name != "frmAvailableDeviceList")
                        return false;
                    ListView devices = ChooseModel(f, bySerialNumber);
                    if (bySerialNumber)
                        devices.Items.Cast<ListViewItem>().Single(i => i.Text == "4C530001").Checked = true;
                    Assert.True(devices.CheckedItems.Count == 1, PlugInServer.Log);
                    Find<Button>(f, "btnAddToAllowedList").PerformClick();
                    f.Close();
                    return true;
                });
                Assert.Equal(bySerialNumber ? "0" : "1", Convert.ToString(BelreRixConsole.Scalar("SELECT LIST(DISTINCT FILTER_STATUS) FROM DEVICE_ALLOWEDLIST_TABLE WHERE GROUP_ID = @p0", PelmeRixAddin.GroupId)));
                Assert.Equal(2, Convert.ToInt32(BelreRixConsole.Scalar("SELECT COUNT(*) FROM DEVICE_ALLOWEDLIST_TABLE WHERE GROUP_ID = @p0 AND FILTER_STATUS = 1", otherGroup)));
            }
            finally
            {
                BelreRixConsole.Execute("DELETE FROM DEVICE_ALLOWEDLIST_TABLE WHERE GROUP_ID = @p0", otherGroup);
            }
        }

        /// <summary>
        /// The whole model of the PC's drives is deleted from the device list after asking; a
        /// device of another type whose product id starts with the model stays.
        /// </summary>
        [Fact]
        public void AvailableDevicesDeleteAModelKeepsOtherDeviceTypes()
        {
            ap.AddPCWithDevices();
            BelreRixConsole.Execute("INSERT INTO DEVICELIST_TABLE (COMPUTER_ID, PRODUCT_ID, PRODUCT_DESC, DEVICE_TYPE, LAST_CONNECTED) VALUES (@p0, @p1, 'DVD drive', 2, CURRENT_TIMESTAMP)", PelmeRixAddin.PCId, PelmeRixAddin.Model + "(DVD0001)");
            List<string> asked = OnAvailableDevices(f =>
            {
                if (f.Name != "frmAvailableDeviceList")
                    return false;
                Assert.True(ChooseModel(f, false).Items[0].Checked, PlugInServer.Log);
                Find<Button>(f, "btnDelete").PerformClick();
                f.Close();
                return true;
            });
            Assert.Single(asked);
            Assert.Equal(PelmeRixAddin.Model + "(DVD0001)", BelreRixConsole.Scalar("SELECT LIST(PRODUCT_ID) FROM DEVICELIST_TABLE WHERE COMPUTER_ID = @p0", PelmeRixAddin.PCId));
        }

        /// <summary>
        /// Two profiles are saved under the names asked; one chosen from the list is loaded; the
        /// first one listed is never deletable, the second is deleted after asking.
        /// </summary>
        [Fact]
        public void ReportProfilesAreSavedListedAndDeleted()
        {
            Func<ComboBox, List<string>> names = c => c.Items.Cast<object>().Select(i => c.GetItemText(i)).ToList();
            // Choosing from the list, as the operator does.
            MethodInfo commit = typeof(ComboBox).GetMethod("OnSelectionChangeCommitted", BindingFlags.NonPublic | BindingFlags.Instance);
            var steps = new List<Func<Form, bool>>();
            foreach (string name in new[] { "Profile 006 A", "Profile 006 B" })
            {
                steps.Add(f =>
                {
                    if (f.Name != "frmAPReportOptions")
                        return false;
                    // Top N active machines: a report that needs no PC/user selection to be saved.
                    Find<ComboBox>(f, "cboReportTypes").SelectedIndex = 5;
                    f.BeginInvoke((Action)(() => Find<Button>(f, "btnSaveAs").PerformClick()));
                    return true;
                });
                steps.Add(f =>
                {
                    if (f.Name != "frmAPProfile")
                        return false;
                    Find<TextBox>(f, "txtProfileName").Text = name;
                    Find<Button>(f, "btnOk").PerformClick();
                    return true;
                });
            }
            steps.Add(f =>
            {
                if (f.Name != "frmAPReportOptions")
                    return false;
                ComboBox profiles = Find<ComboBox>(f, "cboProfiles");
                Assert.Equal(new[] { "Profile 006 A", "Profile 006 B" }, names(profiles).Where(n => n.StartsWith("Profile 006")).OrderBy(n => n));
                // A profile chosen from the list is loaded: its report type comes back.
                Find<ComboBox>(f, "cboReportTypes").SelectedIndex = 1;
                profiles.SelectedIndex = names(profiles).IndexOf("Profile 006 A");
                commit.Invoke(profiles, new object[] { EventArgs.Empty });
                Assert.Equal(5, Find<ComboBox>(f, "cboReportTypes").SelectedIndex);
                profiles.SelectedIndex = 0;
                commit.Invoke(profiles, new object[] { EventArgs.Empty });
                Assert.False(Find<Button>(f, "btnDelete").Enabled);
                profiles.SelectedIndex = names(profiles).IndexOf("Profile 006 B");
                Assert.True(profiles.SelectedIndex > 0);
                commit.Invoke(profiles, new object[] { EventArgs.Empty });
                Assert.True(Find<Button>(f, "btnDelete").Enabled);
                Find<Button>(f, "btnDelete").PerformClick();
                Assert.DoesNotContain("Profile 006 B", names(profiles));
                f.Close();
                return true;
            });
            List<string> asked = Dialogs.Run(() => ap.Menu("mnuReportOptions").PerformClick(), steps.ToArray());
            Assert.Single(asked);
        }

        /// <summary>
        /// Report Options for all time with the tests' user chosen in its PC/user picker (it lists
        /// the group's users in PC mode); the steps then work on the report options and close them.
        /// </summary>
        private List<string> ForTheUser(params Func<Form, bool>[] steps)
        {
            var all = new List<Func<Form, bool>> { f =>
            {
                // All Devices Accessed for all time: a report type that takes a PC/user selection
                // (the options show the type last run again).
                Find<ComboBox>(f, "cboReportTypes").SelectedIndex = 1;
                Find<RadioButton>(f, "optAll").Checked = true;
                f.BeginInvoke((Action)(() => Find<Button>(f, "btnPCUser").PerformClick()));
                return true;
            }, f =>
            {
                if (f.Name != "frmPCUser")
                    return false;
                foreach (ListViewItem item in Find<ListView>(f, "lvwPCUser").Items)
                    item.Checked = item.Text == PelmeRixAddin.UserName;
                ((Button)f.AcceptButton).PerformClick();
                return true;
            } };
            all.AddRange(steps);
            return Dialogs.Run(() => ap.Menu("mnuReportOptions").PerformClick(), all.ToArray());
        }

        /// <summary>
        /// A user of the group used two USB drives on a PC, one blocked, one allowed and written
        /// to: each report type the report options offer, run by PC for all time on that user
        /// (Top N on the group), shows its report with that access in the report viewer.
        /// </summary>
        [Theory]
        [InlineData(0, "rptUSBFileOperationsPC.rpt", "report-006.docx")]
        [InlineData(1, "rptAllDevicesAccessedPC.rpt", "Sandisk Cruzer")]
        [InlineData(2, "rptAllowedDevicesPC.rpt", "Kingston DataTraveler")]
        [InlineData(3, "rptBlockedDevicesPC.rpt", "Sandisk Cruzer")]
        [InlineData(4, "rptAllowedVsBlockedPC.rpt", PelmeRixAddin.PCName)]
        [InlineData(5, "rptTopNActiveMachines.rpt", PelmeRixAddin.PCName)]
        public void ReportOptionsRunEachReportTypeForAUserIntoTheViewer(int reportType, string report, string shown)
        {
            ap.AddPCWithDeviceLog();
            BelreRixConsole.Execute("INSERT INTO DEVICE_LOG_TABLE (DEVICE_SNO, DEVICE_TYPE, DEVICE_CATEGORY, DEVICE_NAME, ACCESS_TIME, DEVICE_PERMISSION, COMPUTER_USER_ID, DEVICE_APR_ID) VALUES (@p0 + 1, 'USB', 'Mass Storage', 'Kingston DataTraveler', DATEADD(-2 HOUR TO CURRENT_TIMESTAMP), 1, @p0, 'APR-006')", PelmeRixAddin.PCId);
            BelreRixConsole.Execute("INSERT INTO USB_FILE_TABLE (USB_DRIVE, COMPUTER_USER_ID, FILE_NAME, FILE_OPERATION, FILE_TIME, FILE_SIZE, FILE_TYPE, FILE_PATH, FILE_EXT, DEVICE_APR_ID) VALUES ('E:', @p0, 'report-006.docx', 0, DATEADD(-2 HOUR TO CURRENT_TIMESTAMP), '1024', 0, 'E:\\', 'docx', 'APR-006')", PelmeRixAddin.PCId);
            List<string> rows = new List<string>();
            ForTheUser(f =>
            {
                if (f.Name != "frmAPReportOptions")
                    return false;
                Find<ComboBox>(f, "cboReportTypes").SelectedIndex = reportType;
                Find<Button>(f, "btnRunReport").PerformClick();
                Form shownViewer = Application.OpenForms.Cast<Form>().SingleOrDefault(x => x.Name == "frmCrystalReport");
                Assert.True(shownViewer != null, PlugInServer.Log);
                using (Form viewer = shownViewer)
                {
                    object source = Find<Control>(viewer, "rptViewer").GetType().GetProperty("ReportSource").GetValue(Find<Control>(viewer, "rptViewer"), null);
                    string path = Path.Combine(Path.GetTempPath(), "ap-report.csv");
                    ((CrystalDecisions.CrystalReports.Engine.ReportDocument)source).ExportToDisk(CrystalDecisions.Shared.ExportFormatType.Excel, path);
                    rows.AddRange(File.ReadAllLines(path));
                }
                f.Close();
                return true;
            });
            Assert.True(rows.Count > 0, PlugInServer.Log);
            Assert.Equal(report, rows[0]);
            Assert.Contains(rows, l => l.Contains(PelmeRixAddin.PCName) && l.Contains(shown));
        }

        /// <summary>
        /// All Devices Accessed with CSV output is saved to the file its save dialog is given.
        /// </summary>
        [Fact]
        public void ReportOptionsSaveAllDevicesAccessedAsCsv()
        {
            ap.AddPCWithDeviceLog();
            string path = Path.Combine(Path.GetTempPath(), "ap-devices-accessed-report.csv");
            File.Delete(path);
            ForTheUser(f =>
            {
                if (f.Name != "frmAPReportOptions")
                    return false;
                Find<ComboBox>(f, "cboOutput").SelectedIndex = 1;
                f.BeginInvoke((Action)(() => Find<Button>(f, "btnRunReport").PerformClick()));
                return true;
            }, f => Dialogs.ChooseFile(f, path), Closing("frmAPReportOptions"));
            string[] lines = File.ReadAllLines(path);
            Assert.True(lines.Length == 2, PlugInServer.Log);
            Assert.Equal("COMPUTERGROUPNAME,COMPUTERNAME,COMPUTER_ALIAS,USERNAME,DEVICE_TYPE,DEVICE_CATEGORY,DEVICE_NAME,ACCESS_TIME", lines[0]);
            Assert.StartsWith("\"" + PelmeRixAddin.GroupName + "\",\"" + PelmeRixAddin.PCName + "\",", lines[1]);
            Assert.Contains("\"Sandisk Cruzer\"", lines[1]);
        }

        /// <summary>
        /// The device history of the user chosen in the report options is deleted for the days
        /// given; an access before them stays.
        /// </summary>
        [Fact]
        public void DeviceHistoryOfTheChosenUserIsDeletedForThePeriod()
        {
            ap.AddPCWithDeviceLog();
            BelreRixConsole.Execute("INSERT INTO DEVICE_LOG_TABLE (DEVICE_SNO, DEVICE_TYPE, DEVICE_CATEGORY, DEVICE_NAME, ACCESS_TIME, DEVICE_PERMISSION, COMPUTER_USER_ID) VALUES (@p0 + 1, 'CD', 'CD-ROM', 'Old Disc', DATEADD(-10 DAY TO CURRENT_TIMESTAMP), 0, @p0)", PelmeRixAddin.PCId);
            string result = null;
            ForTheUser(f =>
            {
                if (f.Name != "frmAPReportOptions")
                    return false;
                f.BeginInvoke((Action)(() => Find<Button>(f, "btnDeleteDeviceHistory").PerformClick()));
                return true;
            }, f =>
            {
                if (f.Name != "frmDeleteDeviceHistory")
                    return false;
                Find<DateTimePicker>(f, "dtpFrom").Value = DateTime.Today.AddDays(-2);
                Find<DateTimePicker>(f, "dtpTo").Value = DateTime.Today;
                Find<Button>(f, "btnDelete").PerformClick();
                result = Find<Label>(f, "lblResult").Text;
                f.Close();
                return true;
            }, Closing("frmAPReportOptions"));
            Assert.True("1 record(s) deleted." == result, result + ": " + PlugInServer.Log);
            Assert.Equal("Old Disc", BelreRixConsole.Scalar("SELECT LIST(DEVICE_NAME) FROM DEVICE_LOG_TABLE WHERE COMPUTER_USER_ID = @p0", PelmeRixAddin.PCId));
        }

        [Fact]
        public void TrackingOptionsOfTheReportsAreStored()
        {
            MethodInfo linkClicked = typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.NonPublic | BindingFlags.Instance);
            Dialogs.Run(() => ap.Menu("mnuReportOptions").PerformClick(), f =>
            {
                LinkLabel link = Find<LinkLabel>(f, "lnkTrackingOptions");
                f.BeginInvoke((Action)(() => linkClicked.Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links.Count > 0 ? link.Links[0] : null) })));
                return true;
            }, f =>
            {
                if (f.Name != "frmTrackingOptions")
                    return false;
                Find<CheckBox>(f, "chkDeviceReport").Checked = true;
                Find<CheckBox>(f, "chkUSBReport").Checked = true;
                Find<Button>(f, "btnOK").PerformClick();
                return true;
            }, Closing("frmAPReportOptions"));
            Assert.Equal("1", Convert.ToString(Value("SELECT ENABLE_USB_REPORT FROM GROUP_SETTINGS_TABLE WHERE GROUP_ID = @p0")));
            Assert.Equal("1", Convert.ToString(Value("SELECT ENABLE_DEVICE_REPORT FROM GROUP_SETTINGS_TABLE WHERE GROUP_ID = @p0")));
        }

        [Fact]
        public void ClientSettingsSwitchTheUserMode()
        {
            foreach (bool userMode in new[] { true, false })
            {
                Dialogs.Run(() => ap.Menu("mnuClientSettings").PerformClick(), f =>
                {
                    Find<CheckBox>(f, "chkUserMode").Checked = userMode;
                    Find<Button>(f, "btnOK").PerformClick();
                    return true;
                });
                Dialogs.Run(() => ap.Menu("mnuClientSettings").PerformClick(), f =>
                {
                    Assert.Equal(userMode, Find<CheckBox>(f, "chkUserMode").Checked);
                    f.Close();
                    return true;
                });
            }
        }

        /// <summary>
        /// A USB file transfer profile saved sorted by File Operation (SORT_BY 2) with CSV output
        /// loads with its CSV output.
        /// </summary>
        [Fact]
        public void ReportProfileSortedByFileOperationLoadsItsOutput()
        {
            const int profile = 6005;
            BelreRixConsole.Execute("DELETE FROM REPORT_PROFILE_TABLE_AP WHERE PROFILE_ID = @p0", profile);
            BelreRixConsole.Execute("INSERT INTO REPORT_PROFILE_TABLE_AP (PROFILE_ID, PROFILE_NAME, OPERATOR_ID) VALUES (@p0, @p1, 0)", profile, "Profile 006 USB");
            BelreRixConsole.Execute("INSERT INTO PROFILE_DETAILS_TABLE_AP (PROFILE_ID, REPORT_TYPE, TOP_COUNT, REPORT_MODE, SORT_BY, ORDER_TYPE, REPORT_PERIOD, TIMESPAN, NDAYS, FILE_OPERATIONS, OUTPUT_FORMAT) VALUES (@p0, 0, 10, 0, 2, 0, 0, @p1, 7, 'ALL', 1)", profile, new string('1', 168));
            MethodInfo commit = typeof(ComboBox).GetMethod("OnSelectionChangeCommitted", BindingFlags.NonPublic | BindingFlags.Instance);
            try
            {
                Dialogs.Run(() => ap.Menu("mnuReportOptions").PerformClick(), f =>
                {
                    if (f.Name != "frmAPReportOptions")
                        return false;
                    ComboBox profiles = Find<ComboBox>(f, "cboProfiles");
                    profiles.SelectedIndex = profiles.Items.Cast<object>().Select(i => profiles.GetItemText(i)).ToList().IndexOf("Profile 006 USB");
                    commit.Invoke(profiles, new object[] { EventArgs.Empty });
                    Assert.Equal(0, Find<ComboBox>(f, "cboReportTypes").SelectedIndex);
                    Assert.Equal(1, Find<ComboBox>(f, "cboOutput").SelectedIndex);
                    f.Close();
                    return true;
                });
            }
            finally
            {
                BelreRixConsole.Execute("DELETE FROM REPORT_PROFILE_TABLE_AP WHERE PROFILE_ID = @p0", profile);
            }
        }

        /// <summary>
        /// The e-mail report settings: the sender's account on an SMTP server on 127.0.0.1.
        /// </summary>
        private static void MailSettings(Form f, int port)
        {
            Find<TextBox>(f, "txtName").Text = "Reports";
            Find<TextBox>(f, "txtEmail").Text = "reports@example.com";
            foreach (string box in new[] { "txtPassword", "txtReTypePassword" })
            {
                Find<TextBox>(f, box).Text = "secret1";
                Find<TextBox>(f, box).Tag = "secret1";
            }
            Find<TextBox>(f, "txtOutgoingServer").Text = "127.0.0.1";
            Find<TextBox>(f, "txtPort").Text = port.ToString();
        }

        /// <summary>
        /// A daily XLS mail of a report profile at 10:30 is added, applied and listed again.
        /// </summary>
        [Fact]
        public void EmailScheduleOfAReportProfileIsStoredAndListed()
        {
            BelreRixConsole.Execute("INSERT INTO REPORT_PROFILE_TABLE_AP (PROFILE_ID, PROFILE_NAME, OPERATOR_ID) VALUES (@p0, @p1, 0)", PelmeRixAddin.ProfileId, "Profile 006 Mail");
            BelreRixConsole.Execute("INSERT INTO PROFILE_DETAILS_TABLE_AP (PROFILE_ID, REPORT_TYPE) VALUES (@p0, 1)", PelmeRixAddin.ProfileId);
            Dialogs.Run(() => ap.Menu("mnuEmailReports").PerformClick(), f =>
            {
                MailSettings(f, 25);
                Find<Button>(f, "btnCreate").PerformClick();
                Find<TextBox>(f, "txtEmailId").Text = "boss@example.com";
                ComboBox profiles = Find<ComboBox>(f, "cboProfiles");
                profiles.SelectedIndex = profiles.Items.Cast<object>().Select(i => profiles.GetItemText(i)).ToList().IndexOf("Profile 006 Mail");
                // CSV is taken off the formats once a profile is chosen.
                Find<ComboBox>(f, "cboFormat").SelectedIndex = 1;
                Find<ComboBox>(f, "cboSchedule").SelectedIndex = 0;
                Find<DateTimePicker>(f, "dtpTime").Value = DateTime.Today.AddHours(10.5);
                Find<Button>(f, "btnAddSchedule").PerformClick();
                Find<Button>(f, "btnApply").PerformClick();
                f.Close();
                return true;
            });
            Assert.True(1 == Convert.ToInt32(BelreRixConsole.Scalar("SELECT COUNT(*) FROM EMAIL_SCHEDULER_TABLE_AP WHERE PROFILE_ID = @p0 AND REPORT_FORMAT = 1 AND DAILY_WEEKLY_MONTHLY = 1 AND EMAIL_ADDRESSES = 'boss@example.com'", PelmeRixAddin.ProfileId)), PlugInServer.Log);
            Dialogs.Run(() => ap.Menu("mnuEmailReports").PerformClick(), f =>
            {
                ListViewItem schedule = Find<ListView>(f, "lvwSchedules").Items.Cast<ListViewItem>().Single(i => i.Text == "boss@example.com");
                Assert.Equal(new[] { "Profile 006 Mail", "XLS" }, new[] { schedule.SubItems[1].Text, schedule.SubItems[2].Text });
                Assert.Contains("10:30", schedule.SubItems[3].Text);
                f.Close();
                return true;
            });
        }

        /// <summary>
        /// A port typed as "25a" is refused with a message: the settings are not stored with
        /// another port.
        /// </summary>
        [Fact]
        public void EmailReportSettingsRefuseAPortThatIsNotANumber()
        {
            BelreRixConsole.Execute("UPDATE EMAIL_SETTINGS_TABLE_AP SET SMTP_SERVER = 'before.example.com', PORT = 26 WHERE SETTINGS_ID = 1");
            List<string> told = Dialogs.Run(() => ap.Menu("mnuEmailReports").PerformClick(), f =>
            {
                MailSettings(f, 25);
                Find<TextBox>(f, "txtPort").Text = "25a";
                Find<Button>(f, "btnApply").PerformClick();
                f.Close();
                return true;
            });
            Assert.Single(told);
            Assert.Equal("before.example.com|26", Convert.ToString(BelreRixConsole.Scalar("SELECT TRIM(SMTP_SERVER) || '|' || PORT FROM EMAIL_SETTINGS_TABLE_AP WHERE SETTINGS_ID = 1")));
        }

        [Fact]
        public void TestMailOfTheEmailReportSettingsReachesTheSmtpServer()
        {
            using (SmtpCatcher smtp = new SmtpCatcher())
            {
                Dialogs.Run(() => ap.Menu("mnuEmailReports").PerformClick(), f =>
                {
                    TabControl tabs = Find<TabControl>(f, "tabEmailReports");
                    tabs.SelectedTab = tabs.TabPages["tabSettings"];
                    MailSettings(f, smtp.Port);
                    // The test mail window is modal: it is opened after this step returns.
                    f.BeginInvoke((Action)(() => Find<Button>(f, "btnTest").PerformClick()));
                    return true;
                }, f =>
                {
                    if (f.Name != "frmTestMail")
                        return false;
                    Find<Button>(f, "btnSend").PerformClick();
                    Assert.Equal("The test mail was sent.", Find<Label>(f, "lblStatus").Text);
                    f.Close();
                    return true;
                }, f =>
                {
                    f.Close();
                    return true;
                });
                string mail = Assert.Single(smtp.Messages);
                Assert.Contains("Subject: AccessPatrol Test Mail", mail);
                Assert.Contains("reports@example.com", mail);
            }
        }
    }

    /// <summary>
    /// The plug-in's hour slots (clsTime in Addins\CalsaRix.dll, loaded as CWPluginManager loads
    /// it) as 24-hour text under a culture with other AM/PM designators and time separator (fi-FI:
    /// "ap." / "ip.", "."), as under en-US; the thread keeps its culture.
    /// </summary>
    public class PelmeRixTimeTests
    {
        [Fact]
        public void HourSlotTimes_AreTheSameUnderACultureWithOtherDesignators()
        {
            MethodInfo getTime = Assembly.LoadFile(Path.Combine(Programs.BuildDir, "Addins", "CalsaRix.dll")).GetType("PelmeRix.clsTime")
                .GetMethod("getTime", new[] { typeof(int), typeof(string).MakeByRefType(), typeof(string).MakeByRefType() });
            CultureInfo before = Thread.CurrentThread.CurrentCulture;
            try
            {
                Thread.CurrentThread.CurrentCulture = CultureInfo.GetCultureInfo("fi-FI");
                object[] args = { 13, "", "" };
                getTime.Invoke(null, args);
                Assert.Equal("13:00:00 14:00:00", args[1] + " " + args[2]);
                Assert.Equal("fi-FI", Thread.CurrentThread.CurrentCulture.Name);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = before;
            }
        }
    }
}
