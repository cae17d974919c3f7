using System;
using System.IO;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The web service's jobs, called through the endpoint the running helper service hosts.
    /// </summary>
    [Collection("CWHelperService")]
    public class GarmeZoTests
    {
        const int Group = 9012;
        const string Computer = "GZ-PC";
        const string User = "gzuser";

        public GarmeZoTests()
        {
            CwDb.Execute("UPDATE OR INSERT INTO COMPUTER_TABLE (COMPUTER_ID, GROUP_ID, COMPUTER_NAME, MAC_ADDRESS) VALUES (9012, @p0, @p1, '00-11-22-33-44-55') MATCHING (COMPUTER_ID)", Group, Computer);
            CwDb.Execute("UPDATE OR INSERT INTO USER_TABLE (USER_ID, GROUP_ID, USER_NAME) VALUES (9012, @p0, @p1) MATCHING (USER_ID)", Group, User);
            CwDb.Execute("UPDATE OR INSERT INTO COMPUTER_USER_TABLE (COMPUTER_USER_ID, COMPUTER_ID, USER_ID) VALUES (9012, 9012, 9012) MATCHING (COMPUTER_USER_ID)");
            string[] urls = { "black-one.example", "black-two.example", "white-one.example" };
            for (int i = 0; i < urls.Length; i++)
            {
                CwDb.Execute("UPDATE OR INSERT INTO URL_TABLE (URL_ID, URL) VALUES (@p0, @p1) MATCHING (URL_ID)", 901201 + i, urls[i]);
            }
            CwDb.Execute("DELETE FROM GROUP_BLACKLIST_TABLE WHERE GROUP_ID = @p0", Group);
            CwDb.Execute("DELETE FROM GROUP_WHITELIST_TABLE WHERE GROUP_ID = @p0", Group);
            CwDb.Execute("INSERT INTO GROUP_BLACKLIST_TABLE (GROUP_ID, URL_ID) VALUES (@p0, 901201)", Group);
            CwDb.Execute("INSERT INTO GROUP_BLACKLIST_TABLE (GROUP_ID, URL_ID) VALUES (@p0, 901202)", Group);
            CwDb.Execute("INSERT INTO GROUP_WHITELIST_TABLE (GROUP_ID, URL_ID) VALUES (@p0, 901203)", Group);
        }

        static GarmeZo.IService1 Service()
        {
            return HelperServiceFixture.Client();
        }

        /// <summary>
        /// An agent's upload: MAC, message, user, computer, type, pending, count, time, first and
        /// last record id, then the records' fields.
        /// </summary>
        static string Upload(string message, int type, int count, params string[] fields)
        {
            return string.Join("»", new[] { "00-11-22-33-44-55", message, User, Computer, type.ToString(), "4", count.ToString(), "2026-12-13 10:00:00", "71", (70 + count).ToString() }) + "»" + string.Join("»", fields);
        }

        [Fact]
        public void GetData_ListsTheFirstAndLastIdOfAGroupsList()
        {
            Assert.Equal("901201+901202", Service().GetData(Group + "-1"));
            Assert.Equal("901203+901203", Service().GetData(Group + "-0"));
        }

        [Fact]
        public void GetBlackWhite_Bulk_GivesTheGroupsUrlsWholeOrByRange()
        {
            string[] all = Service().GetBlackWhite_Bulk("0", 1, Group);
            Assert.Equal(new[] { "black-one.example", "black-two.example" }, new[] { all[0], all[1] });
            Assert.Null(all[2]);

            string[] range = Service().GetBlackWhite_Bulk("901202+901202", 1, Group);
            Assert.Equal("black-two.example", range[0]);
            Assert.Null(range[1]);

            Assert.Equal("white-one.example", Service().GetBlackWhite_Bulk("0", 0, Group)[0]);
        }

        [Fact]
        public void GetBlackWhite_Bulk_GivesTheHttpsExclusionListWhole()
        {
            CwDb.Execute("UPDATE OR INSERT INTO HTTPS_EXCLUSION_LIST_BC (ID, EXCLUSION_LIST) VALUES (901201, 'excluded.example') MATCHING (ID)");
            string[] all = Service().GetBlackWhite_Bulk("0", 2, Group);
            Assert.Contains("excluded.example", all);
            Assert.DoesNotContain("white-one.example", all);
        }

        [Fact]
        public void ProcessUpload_SavesBandwidthTracking()
        {
            CwDb.Execute("DELETE FROM BW_LOG_TABLE WHERE COMPUTER_USER_ID = 9012");
            string answer = Service().ProcessUpload(Upload("UPL", 1, 2,
                "bw-one.example", "100", "2000", "2026-12-13 09:00:00", "2026-12-13 09:30:00", "4",
                "bw-two.example", "50", "500", "2026-12-13 09:40:00", "2026-12-13 09:45:00", "4"));

            Assert.Equal("Process_Upload_Success", answer);
            Assert.Equal(2000L, Convert.ToInt64(CwDb.Scalar("SELECT RECEIVED_BYTES FROM BW_LOG_TABLE WHERE COMPUTER_USER_ID = 9012 AND URL = 'bw-one.example'")));
            Assert.Equal(50L, Convert.ToInt64(CwDb.Scalar("SELECT SENT_BYTES FROM BW_LOG_TABLE WHERE COMPUTER_USER_ID = 9012 AND URL = 'bw-two.example'")));
        }

        [Fact]
        public void ProcessUpload_SavesApplicationTracking()
        {
            CwDb.Execute("DELETE FROM APP_LOG_TABLE WHERE COMP_USER_ID = 9012");
            string answer = Service().ProcessUpload(Upload("UPL", 3, 2,
                "editor.exe", "Editor", "2026-12-13", "09:00:00", "300", "0", "1",
                "editor.exe", "Editor", "2026-12-13", "09:00:00", "120", "0", "1"));

            Assert.Equal("Process_Upload_Success", answer);
            // One row an application and hour: the active times add up.
            Assert.Equal(420, Convert.ToInt32(CwDb.Scalar("SELECT ACTIVE_PERIOD FROM APP_LOG_TABLE WHERE COMP_USER_ID = 9012 AND APP_NAME = 'editor.exe'")));
        }

        [Fact]
        public void ProcessUpload_SavesUsbTracking()
        {
            CwDb.Execute("DELETE FROM USB_FILE_TABLE WHERE COMPUTER_USER_ID = 9012");
            string answer = Service().ProcessUpload(Upload("BRIDAVEL", 0, 1,
                "E:", "report.doc", "2", "2026-12-13 09:10:00", "2048", "", "1", @"E:\docs", "doc", "USB-9012", @"C:\Users\gzuser"));

            Assert.Equal("Process_Upload_Success", answer);
            Assert.Equal(2, Convert.ToInt32(CwDb.Scalar("SELECT FILE_OPERATION FROM USB_FILE_TABLE WHERE COMPUTER_USER_ID = 9012 AND FILE_NAME = 'report.doc'")));
        }

        [Fact]
        public void ProcessUpload_AnswersNaWithoutAType_AndAnExceptionForAShortUpload()
        {
            Assert.Equal("NA", Service().ProcessUpload(Upload("UPL", 1, 0).Replace("»" + Computer + "»1»", "»" + Computer + "»»")));
            Assert.Equal("Process_Upload_Init Exception", Service().ProcessUpload("00-11-22-33-44-55»UPL»" + User + "»" + Computer + "»1"));
        }

        [Fact]
        public void GetComputerDetails_ReportsTheUploadCountsOfEachComputer()
        {
            File.Delete(Path.Combine(Programs.BuildDir, "UploadStatus.xml"));
            Service().ProcessUpload(Upload("UPL", 1, 1, "bw-three.example", "1", "2", "2026-12-13 09:00:00", "2026-12-13 09:00:00", "4"));

            // Computer, then URL, bandwidth and application total, current and pending.
            Assert.Equal(Computer + "»0»0»-1»1»1»4»0»0»-1»", Service().GetComputerDetails("9012"));
        }

        [Fact]
        public void AddInfo_AnswersAsTheGuidAndCustomerOperationsDecide()
        {
            Assert.Equal("Fail 1", Service().AddInfo("guid", 1));
            Assert.Equal("Fail 2", Service().AddInfo("customer", 2));
            Assert.Equal("other", Service().AddInfo("other", 3));
        }
    }
}
