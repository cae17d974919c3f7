/*
 * Holds report option enums and default scheduling values, and writes proxy settings, the URL
 * upload flag and a client logo image to the database. Each method creates a new
 * EvnoLor.ExecuteQueries in the shared objDB field. The two settings methods fill an obviTor
 * parameter table and run a named stored procedure. Failures are logged through
 * BRAddin.SendLogToConsole with the exception's HRESULT, message and stack trace, but each method
 * then handles the failure its own way.
 */
using System;
using System.Diagnostics;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing.Printing;


namespace CalreLix
{ 
    internal partial class clsReportOptions
    {

        /// <summary>
        /// Shared query object that each method replaces with a fresh instance. The two settings
        /// methods set it back to null in finally, but SaveImage leaves it assigned.
        /// </summary>
        private EvnoLor.ExecuteQueries objDB;

        public enum g_Period {ALL=0, TODAY=1, YESTERDAY=2, LASTNDAYS=3, LASTMONTH=4, CUSTOM=5 }
        /// <summary>
        /// Report kinds have explicit numeric codes with gaps (there is no 1, 21 or 25), so the
        /// values must not be treated as a contiguous range.
        /// </summary>
        public enum reportType
        {
            SitesVisited = 2,
            DomainsVisited =3,
            BrowsingActivityBySpecificURLs=4,
            TopNDomainsbyHits = 5,
            TopNDomainsbyBrowsingTime = 6,
            DomainSummary =7,
            TotalBrowsingTime = 8,
            URL_category = 9,
            URL_CategorySummary = 10,
            KeywordSearchReport = 11,
            KeywordsbyHits = 12,
            SocialNetworkActvityReport=13,
            EmployeeProductivityReport=14,
            Graph_HourlyBrowsing = 15,
            Graph_BrowsingbyDay = 16,
            Graph_Top10ComputersbyBrowsingTime = 17,
            Graph_Top10UsersbyBrowsingTime = 18,
            Graph_Top10DomainsbyHits = 19,
            Graph_Top10DomainsbyBrowsingTime = 20,
            BandwidthMonitoring = 22,
            BandwidthSummary = 23,
            BandwidthTotalSummary = 24,
            ApplicationTrackingSummary = 26,
            UsageActivityBySpecificApplication = 27,
            TopNapplicationbytime = 28,
            GraphApplicationbyHour = 29,
            SpecificCategoryReport = 30,
            GraphTopNDomainsbyBrowsingTime = 31,
            TopNCategorySummary = 32
        }

        /// <summary>
        /// Numbers Sunday as 0 through Saturday as 6, the same order as System.DayOfWeek.
        /// </summary>
        public enum weekDays { SUNDAY = 0, MONDAY = 1, TUESDAY = 2, WEDNESDAY = 3, THURSDAY = 4, FRIDAY = 5, SATURDAY = 6 }
        /// <summary>
        /// The default span is made up of nothing but '1' characters.
        /// </summary>
        public string g_strDefaultTimeSpan = "111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111"; 

        /// <summary>
        /// The per-day spans stay empty until something assigns them.
        /// </summary>
        public string g_strTimeSpanSun = ""; 
        public string g_strTimeSpanMon = ""; 
        public string g_strTimeSpanTue = ""; 
        public string g_strTimeSpanWed = ""; 
        public string g_strTimeSpanThu = ""; 
        public string g_strTimeSpanFri = ""; 
        public string g_strTimeSpanSat = "";
                
        /// <summary>
        /// Default top-N count of 10 and idle time of 20.
        /// </summary>
        public int g_intTopCount = 10; 
        public int g_intIdleTime = 20;

        /// <summary>
        /// The integer flag and both strings are converted to strings before they are passed as
        /// stored procedure parameters.
        /// </summary>
        public void UpdateProxySettings(int intEnableProxy, string strProxyIP, string strProxyPort)
        {
            obviTor param_table = null;
            try
            {
                objDB = new EvnoLor.ExecuteQueries();
                param_table = new obviTor();

                param_table.InsertParam("@ENABLE_PROXY", Convert.ToString(intEnableProxy));
                param_table.InsertParam("@PROXY_IP", Convert.ToString(strProxyIP));
                param_table.InsertParam("@PROXY_PORT", Convert.ToString(strProxyPort));

                objDB.ExecuteStoredProcedure("PROXY_SET_SETTINGS_BR", param_table);
            }
            catch (Exception ex)
            {
                // Logs the failure and then rethrows it, so the caller still sees the exception.
                // The finally block clears objDB either way.
                BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
                throw ex;
            }
            finally
            {
                objDB = null;
                param_table = null;
            }
        }

        /// <summary>
        /// Only a FormatException is caught and logged. Any other exception reaches the caller
        /// after finally has cleared objDB.
        /// </summary>
        public void UpdateURLUploadSettings(int enableUpload)
        {
            obviTor param_table = null;

            try
            {
                objDB = new EvnoLor.ExecuteQueries();
                param_table = new obviTor();

                param_table.InsertParam("@ENABLE_UPLOAD", Convert.ToString(enableUpload));

                objDB.ExecuteStoredProcedure("SETTINGS_SET_ENABLE_URL_UPLOAD", param_table);
            }
            catch (FormatException ex)
            {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
            }
            finally
            {
                objDB = null;
                param_table = null;
            }
        }

        /// <summary>
        /// Returns 1 once insertImage completes. Any exception is logged and turned into -1 instead
        /// of propagating.
        /// </summary>
        public int SaveImage(byte[] image)
        {
            objDB = new EvnoLor.ExecuteQueries();

            try
            {
                objDB.insertImage("CLIENT_LOGO_PUT", image);
                return 1;
            }
            catch (Exception ex)
            {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
                return -1;
            }
        }

    }
}
