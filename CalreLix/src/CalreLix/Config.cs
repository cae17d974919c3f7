/*
 * Holds the program's shared state as static fields of Config. This includes report, mode and
 * connection flags, one reference per form, lookup hashtables, starting sort indices, and
 * character sets for checking names, URLs and application names, alongside enums for report
 * periods, report types and week days. Any class can read and overwrite these statics, so a value
 * set by one screen is what the next reader sees. Six report settings are instance fields instead
 * and live per Config object. clsTime turns an hour column index into time text: one overload
 * returns a 12-hour label for columns 0-24, and the other fills 24-hour start and stop strings for
 * columns 0-23 under a temporarily pinned en-US culture.
 */
using System;
using System.Collections;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using Microsoft.VisualBasic;
namespace CalreLix
{
	/// <summary>
	/// Every field here is static except the six report-setting fields near the top. The enums are
	/// nested, so they are reached as Config.ReportPeriod, Config.reportType and Config.weekDays.
	/// </summary>
	internal class Config
	{
		/// <summary>
		/// The values are explicit, from 0 to 5. Because g_intReportPeriod is a plain int, keeping
		/// these numbers stable keeps a stored int meaning the same period.
		/// </summary>
		public enum ReportPeriod
		{
			ALL = 0,
			TODAY = 1,
			YESTERDAY = 2,
			LAST7DAYS = 3,
			LASTMONTH = 4,
			CUSTOM = 5
		}
		
		/// <summary>
		/// The numbering is explicit and skips 1, 21 and 25. Casting an int with one of those
		/// values to this enum gives an unnamed value rather than an error, so a switch over the
		/// names will not match it.
		/// </summary>
		public enum reportType
		{
			
			SitesVisited = 2,
			DomainsVisited = 3,
			BrowsingActivityBySpecificURLs = 4,
			TopNDomainsbyHits = 5,
			TopNDomainsbyBrowsingTime = 6,
			DomainSummary = 7,
			TotalBrowsingTime = 8,
			URL_category = 9,
			URL_CategorySummary = 10,
			KeywordSearchReport = 11,
			KeywordsbyHits = 12,
			SocialNetworkActvityReport = 13,
			EmployeeProductivityReport = 14,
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
		/// Sunday is 0 through Saturday 6, the same numbering as System.DayOfWeek, so an int cast
		/// between the two enums lines up day for day.
		/// </summary>
		public enum weekDays
		{
			SUNDAY = 0,
			MONDAY = 1,
			TUESDAY = 2,
			WEDNESDAY = 3,
			THURSDAY = 4,
			FRIDAY = 5,
			SATURDAY = 6
		}
		/// <summary>
		/// These three fields start null and nothing in this class assigns them, so they must be
		/// set before any code dereferences them.
		/// </summary>
		public static CultureInfo g_cLOCALCULTURE;
		public static DateTimeFormatInfo dtFLocal;
		public static DateTimeFormatInfo dtFUS;
		public static string g_strCustomHourFormat;
		public static bool g_blnLoad = false;
		public static bool g_blnFill = false;
		public static int g_intLastNode = 0;
		/// <summary>
		/// These are named like constants but are ordinary mutable static fields, so any code can
		/// overwrite them.
		/// </summary>
		public static string g_cSTRDEFAULTDBCOMPUTER = "LOOPBACK";
		public static string g_cSTRMSGTITLE = "BrowseReporter";
		
		public static int g_cINTDEFAULTDATABASEPORT = 0;
		/// <summary>
		/// This culture is created once, when Config's statics initialize. clsTime.getTime(int,
		/// ref, ref) switches the thread to it so its AM/PM literals parse and format the same on
		/// every machine.
		/// </summary>
		public static CultureInfo g_cENGLISHCULTURE = new CultureInfo("en-US");
		/// <summary>
		/// A one-character string holding control character 11.
		/// </summary>
		public static string g_Chr = Convert.ToString((char)11);
		
		
        #region Report settings
        /// <summary>
        /// Unlike the statics around them, these six fields are per instance. Each new Config
        /// starts with g_intTopCount 10, g_intIdleTime 20 and zero for the rest, and a change on
        /// one Config object is not seen through another.
        /// </summary>
        public int g_intSortBy;
        public int g_intOrderType;
        public int g_intTopCount = 10;
        public int g_intReportPeriod;
        public int g_intIdleStatus;
        public int g_intIdleTime = 20;
        public static int g_intUserID;
        public static int g_rptStatus;

        #region  PC/User Mode
        /// <summary>
        /// Static form references like this one start null. The field never creates the form, so
        /// readers must check for null or assign it first.
        /// </summary>
        public static frmPCUser g_ObjfrmPCUser;
        /// <summary>
        /// Defaults to true. The two last-selected node fields below start null until something
        /// records a selection.
        /// </summary>
        public static bool g_blnModePC = true;

        public static TreeNode g_nodLastSelectedComp =null;
        public static TreeNode g_nodLastSelectedUser = null;

        #endregion

        #region 'urls
        public static frmSpecifiedUrls g_ObjfrmSpecifiedUrls;
        #endregion

        #region 'Advance Settings
        public static int g_intUserRole=1;       
        public static frmAdvTime g_objfrmAdvTime;
        #endregion
        public static string g_RegistryPath="";
        /// <summary>
        /// A single DataTable created with no columns. Every user reads and writes this same shared
        /// instance.
        /// </summary>
        public static DataTable dtPCUserMode = new DataTable();

        #region 'TreeView
        /// <summary>
        /// A non-generic ArrayList, so its items come back as object and must be cast by whoever
        /// reads them.
        /// </summary>
        public static ArrayList g_ArrayList = new ArrayList();
        #endregion

        /// <summary>
        /// Each field holds at most one shared form reference and starts null. Assigning a new form
        /// here replaces the reference without closing the previous one.
        /// </summary>
        public static frmURLExclusionList g_URLExclusionList;
        public static frmReportOptions g_frmReportOptions;
        public static frmEmailReport g_frmEmailReport;
        public static frmHelp g_frmHelp;
        public static frmUploadStatus g_frmUploadStatus;
        public static frmRemoteDesktop g_objFrmRemoteDesktop;
        public static frmCrystalReport g_frmCR;
        public static frmCRGraph g_frmCRGraph;
        public static frmMessageBox g_frmMessageBox;
        public static frmMessagebox_bandwidth g_frmMessagebox_bandwidth;
        public static frmMsgBox_Specific g_frmMsgBox_Specific;
        public static frmMessageBox_Settings g_frmMsgBox_settings;
        public static frmCopySettings g_frmC;
        public static bool isUploadWndOpen = false;
        public static string UploadWndStatusRequestMode = "NR";
        public static bool g_blnIPChangeChk = false;
        public static string Email_status = "";
        public static bool isCSVFileFormat = false;
        // E-mail configuration screen: notify by e-mail, send with credentials, e-mail disabled,
        // where reports are saved, and whether its settings were applied.
        public static int g_intNotifyByEmail = 0;
        public static int g_enableCredentials = 0;
        public static int g_disableEmail = 0;
        public static string g_fileSaveLocation = "";
        public static int g_madeChanges = 0;
        public static int g_helpMessage = 0;
        // The profile whose categories the category picker edits.
        public static int g_specificCategoryProfID = 0;

        /// <summary>
        /// Both objects are built during Config's static initialization. From then on every caller
        /// shares one clsReportOptions and one crypto instance until something replaces them.
        /// </summary>
        public static clsReportOptions g_ReportOptions = new clsReportOptions();
        public static crypto g_objCrypto = new crypto();

        #region 'message settings
        public static string g_strSunday = "";
        public static string g_strMonday = "";
        public static string g_strTuesday = "";
        public static string g_strWednesday = "";
        public static string g_strThursday = "";
        public static string g_strFriday = "";
        public static string g_strSaturday = "";
        public static string g_strDefaultTimeSpan = "111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111";
        #endregion

        #region 'Connection state
        public static int g_intReportType = 0;
        public static bool g_blnRegFlag = false;
        public static bool g_blnConsoleConnectFlag = false;
        public static bool g_blnConnectedCon = false;
        public static bool g_blnInformSend = false;
        public static bool g_blnData = true;
        public static bool g_blndisConnect = false;
        public static bool g_rebootAfterUNI = false;
        public static string g_strCompUserID = "";
        public static bool g_blnDeleteFromAppTable = false;
        #endregion

        #region 'Mode tables
        /// <summary>
        /// Eight independent Hashtables, all created empty: computer and user tables, a group
        /// variant of each, and Dft copies of all four. Hashtable keys and values are object, so
        /// reads need casts, and a missing key returns null instead of throwing.
        /// </summary>
        public static Hashtable g_hshCompMode = new Hashtable();
        public static Hashtable g_hshCompModeGroup = new Hashtable();
        public static Hashtable g_hshUserMode = new Hashtable();
        public static Hashtable g_hshUserModeGroup = new Hashtable();
        public static Hashtable g_hshDftCompMode = new Hashtable();
        public static Hashtable g_hshDftCompModeGroup = new Hashtable();
        public static Hashtable g_hshDftUserMode = new Hashtable();
        public static Hashtable g_hshDftUserModeGroup = new Hashtable();
        #endregion

        #region 'Global variables

        /// <summary>
        /// C# runs static field initializers in textual order. Each private string must therefore
        /// stay above the array built from it; if the two were swapped, ToCharArray would run on a
        /// null string and Config's type initialization would fail.
        /// </summary>
        private static string strNonCharName = "`~!@#$%^&*()=+[]©{}®\\|;:'<>/?,_\"";
        /// <summary>
        /// These characters are stored as a char[], the form String.IndexOfAny takes, so a single
        /// call can find any of them in a name.
        /// </summary>
        public static char[] g_anyOfName = strNonCharName.ToCharArray();

        private static string strURL = "`~!#$%^&*()=+[]©{}®|;:'<>?,_\"";
        /// <summary>
        /// Compared with the name set, the URL set leaves out '@', '\\' and '/', so those
        /// characters are not flagged in a URL.
        /// </summary>
        public static char[] g_anyOfURL = strURL.ToCharArray();

        private static string strInvalidChars = "`~!%^*()+=|\\{}[]%;,?<>\'\"";
        /// <summary>
        /// The application-name set differs from the name set: it leaves out '@', '#', '$',
        /// '&amp;', ':', '/', '_', '©' and '®'. It also lists '%' twice, which changes nothing for
        /// a set-of-characters match.
        /// </summary>
        public static char[] g_anyOfApplicationName = strInvalidChars.ToCharArray();

        #endregion

        #region 'Sorting Index

        /// <summary>
        /// These are starting index values only. The Cat pair starts at 0 for both sort and order,
        /// while the User and Det order values start at 1.
        /// </summary>
        public static int cboSelectedIndex = 0;

        public static int customCboSortCat = 0;
        public static int customCboSortUser = 0;
        public static int customCboSortDet = 0;

        public static int customCboOrderCat = 0;
        public static int customCboOrderUser = 1;
        public static int customCboOrderDet = 1;

        public static int cboSortIndex = 1;
        public static int cboOrderIndex = 1;
        public static int cboSortSubRptIndex = 2;
        public static int cboOrderSubRptIndex = 1;

        public static bool objchkTopNGraph = false;

        #endregion

        public static string g_RegistryPathfb = "";
        #endregion

    }
    public static class clsTime
    {
        /// <summary>
        /// Maps an hour column to a 12-hour label. Columns 0-23 give the start of that hour, so 0
        /// gives "12:00:00 AM", 12 gives "12:00:00 PM" and 13 gives "1:00:00 PM". Column 24 gives
        /// the last second of the day.
        /// </summary>
        public static string getTime(int intCol)
        {
            // Because xCol starts empty, any intCol outside 0-24, including negatives, returns an
            // empty string.
            string xCol = "";
            try
            {
                if (intCol == 0)
                {
                    xCol = "12:00:00 AM";
                }
                else if (intCol == 1)
                {
                    xCol = "1:00:00 AM";
                }
                else if (intCol == 2)
                {
                    xCol = "2:00:00 AM";
                }
                else if (intCol == 3)
                {
                    xCol = "3:00:00 AM";
                }
               
                else if (intCol == 4)
                {
                    xCol = "4:00:00 AM";
                }
                else if (intCol == 5)
                {
                    xCol = "5:00:00 AM";
                }
                else if (intCol == 6)
                {
                    xCol = "6:00:00 AM";
                }
                else if (intCol == 7)
                {
                    xCol = "7:00:00 AM";
                }
                else if (intCol == 8)
                {
                    xCol = "8:00:00 AM";
                }
                else if (intCol == 9)
                {
                    xCol = "9:00:00 AM";
                }
                else if (intCol == 10)
                {
                    xCol = "10:00:00 AM";
                }
                else if (intCol == 11)
                {
                    xCol = "11:00:00 AM";
                }
                else if (intCol == 12)
                {
                    xCol = "12:00:00 PM";
                }
                else if (intCol == 13)
                {
                    xCol = "1:00:00 PM";
                }
                else if (intCol == 14)
                {
                    xCol = "2:00:00 PM";
                }
                else if (intCol == 15)
                {
                    xCol = "3:00:00 PM";
                }
                else if (intCol == 16)
                {
                    xCol = "4:00:00 PM";
                }
                else if (intCol == 17)
                {
                    xCol = "5:00:00 PM";
                }
                else if (intCol == 18)
                {
                    xCol = "6:00:00 PM";
                }
                else if (intCol == 19)
                {
                    xCol = "7:00:00 PM";
                }
                else if (intCol == 20)
                {
                    xCol = "8:00:00 PM";
                }
                else if (intCol == 21)
                {
                    xCol = "9:00:00 PM";
                }
                else if (intCol == 22)
                {
                    xCol = "10:00:00 PM";
                }
                else if (intCol == 23)
                {
                    xCol = "11:00:00 PM";
                }
                else if (intCol == 24)
                {
                    // Column 24 maps to one second before midnight instead of wrapping to
                    // "12:00:00 AM" as column 0 does.
                    xCol = "11:59:59 PM";
                }
            }
            catch (FormatException ex)
            {
                // The exception's HRESULT, message and stack trace are logged through
                // BRAddin.SendLogToConsole. The method then falls through and returns whatever
                // xCol holds.
                BRAddin.SendLogToConsole(Convert.ToString(System.Runtime.InteropServices.Marshal.GetHRForException(ex)) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
            }
            return xCol;
        }

        /// <summary>
        /// Fills strStart and strStop with the start and end of hour column intCol as 24-hour
        /// "HH:mm:ss" text. For example, intCol 13 parses "1:00:00 PM" and "2:00:00 PM" and writes
        /// "13:00:00" and "14:00:00". Only 0-23 have branches: for 24 or any other value both ref
        /// arguments keep what the caller passed in.
        /// </summary>
        public static void getTime(int intCol, ref string strStart, ref string strStop)
        {
            // The caller's culture is saved so the finally block can restore it whatever happens
            // inside the try, including exceptions other than FormatException.
            CultureInfo culPrevious = System.Threading.Thread.CurrentThread.CurrentCulture;
            try
            {
                // Pinning en-US also fixes the ':' time separator that the "HH:mm:ss" pattern
                // writes, so the output text does not vary with the machine's culture.
                System.Threading.Thread.CurrentThread.CurrentCulture = Config.g_cENGLISHCULTURE;
                if (intCol == 0)
                {
                    // Convert.ToDateTime parses with the current culture, set to en-US above. If it throws
                    // FormatException, the error is logged, and strStart may already have been
                    // updated while strStop has not.
                    strStart = Strings.Format(Convert.ToDateTime("12:00:00 AM"), "HH:mm:ss");
                    strStop = Strings.Format(Convert.ToDateTime("1:00:00 AM"), "HH:mm:ss");
                }
                else if (intCol == 1)
                {
                    strStart = Strings.Format(Convert.ToDateTime("1:00:00 AM"), "HH:mm:ss");
                    strStop = Strings.Format(Convert.ToDateTime("2:00:00 AM"), "HH:mm:ss");
                }
                else if (intCol == 2)
                {
                    strStart = Strings.Format(Convert.ToDateTime("2:00:00 AM"), "HH:mm:ss");
                    strStop = Strings.Format(Convert.ToDateTime("3:00:00 AM"), "HH:mm:ss");
                }
                else if (intCol == 3)
                {
                    strStart = Strings.Format(Convert.ToDateTime("3:00:00 AM"), "HH:mm:ss");
                    strStop = Strings.Format(Convert.ToDateTime("4:00:00 AM"), "HH:mm:ss");
                }
               
                else if (intCol == 4)
                {
                    strStart = Strings.Format(Convert.ToDateTime("4:00:00 AM"), "HH:mm:ss");
                    strStop = Strings.Format(Convert.ToDateTime("5:00:00 AM"), "HH:mm:ss");
                }
                else if (intCol == 5)
                {
                    strStart = Strings.Format(Convert.ToDateTime("5:00:00 AM"), "HH:mm:ss");
                    strStop = Strings.Format(Convert.ToDateTime("6:00:00 AM"), "HH:mm:ss");
                }
                else if (intCol == 6)
                {
                    strStart = Strings.Format(Convert.ToDateTime("6:00:00 AM"), "HH:mm:ss");
                    strStop = Strings.Format(Convert.ToDateTime("7:00:00 AM"), "HH:mm:ss");
                }
                else if (intCol == 7)
                {
                    strStart = Strings.Format(Convert.ToDateTime("7:00:00 AM"), "HH:mm:ss");
                    strStop = Strings.Format(Convert.ToDateTime("8:00:00 AM"), "HH:mm:ss");
                }
                else if (intCol == 8)
                {
                    strStart = Strings.Format(Convert.ToDateTime("8:00:00 AM"), "HH:mm:ss");
                    strStop = Strings.Format(Convert.ToDateTime("9:00:00 AM"), "HH:mm:ss");
                }
                else if (intCol == 9)
                {
                    strStart = Strings.Format(Convert.ToDateTime("9:00:00 AM"), "HH:mm:ss");
                    strStop = Strings.Format(Convert.ToDateTime("10:00:00 AM"), "HH:mm:ss");
                }
                else if (intCol == 10)
                {
                    strStart = Strings.Format(Convert.ToDateTime("10:00:00 AM"), "HH:mm:ss");
                    strStop = Strings.Format(Convert.ToDateTime("11:00:00 AM"), "HH:mm:ss");
                }
                else if (intCol == 11)
                {
                    strStart = Strings.Format(Convert.ToDateTime("11:00:00 AM"), "HH:mm:ss");
                    strStop = Strings.Format(Convert.ToDateTime("12:00:00 PM"), "HH:mm:ss");
                }
                else if (intCol == 12)
                {
                    strStart = Strings.Format(Convert.ToDateTime("12:00:00 PM"), "HH:mm:ss");
                    strStop = Strings.Format(Convert.ToDateTime("1:00:00 PM"), "HH:mm:ss");
                }
                else if (intCol == 13)
                {
                    strStart = Strings.Format(Convert.ToDateTime("1:00:00 PM"), "HH:mm:ss");
                    strStop = Strings.Format(Convert.ToDateTime("2:00:00 PM"), "HH:mm:ss");
                }
                else if (intCol == 14)
                {
                    strStart = Strings.Format(Convert.ToDateTime("2:00:00 PM"), "HH:mm:ss");
                    strStop = Strings.Format(Convert.ToDateTime("3:00:00 PM"), "HH:mm:ss");
                }
                else if (intCol == 15)
                {
                    strStart = Strings.Format(Convert.ToDateTime("3:00:00 PM"), "HH:mm:ss");
                    strStop = Strings.Format(Convert.ToDateTime("4:00:00 PM"), "HH:mm:ss");
                }
                else if (intCol == 16)
                {
                    strStart = Strings.Format(Convert.ToDateTime("4:00:00 PM"), "HH:mm:ss");
                    strStop = Strings.Format(Convert.ToDateTime("5:00:00 PM"), "HH:mm:ss");
                }
                else if (intCol == 17)
                {
                    strStart = Strings.Format(Convert.ToDateTime("5:00:00 PM"), "HH:mm:ss");
                    strStop = Strings.Format(Convert.ToDateTime("6:00:00 PM"), "HH:mm:ss");
                }
                else if (intCol == 18)
                {
                    strStart = Strings.Format(Convert.ToDateTime("6:00:00 PM"), "HH:mm:ss");
                    strStop = Strings.Format(Convert.ToDateTime("7:00:00 PM"), "HH:mm:ss");
                }
                else if (intCol == 19)
                {
                    strStart = Strings.Format(Convert.ToDateTime("7:00:00 PM"), "HH:mm:ss");
                    strStop = Strings.Format(Convert.ToDateTime("8:00:00 PM"), "HH:mm:ss");
                }
                else if (intCol == 20)
                {
                    strStart = Strings.Format(Convert.ToDateTime("8:00:00 PM"), "HH:mm:ss");
                    strStop = Strings.Format(Convert.ToDateTime("9:00:00 PM"), "HH:mm:ss");
                }
                else if (intCol == 21)
                {
                    strStart = Strings.Format(Convert.ToDateTime("9:00:00 PM"), "HH:mm:ss");
                    strStop = Strings.Format(Convert.ToDateTime("10:00:00 PM"), "HH:mm:ss");
                }
                else if (intCol == 22)
                {
                    strStart = Strings.Format(Convert.ToDateTime("10:00:00 PM"), "HH:mm:ss");
                    strStop = Strings.Format(Convert.ToDateTime("11:00:00 PM"), "HH:mm:ss");
                }
                else if (intCol == 23)
                {
                    strStart = Strings.Format(Convert.ToDateTime("11:00:00 PM"), "HH:mm:ss");
                    // For the last column the stop time wraps to "00:00:00" rather than
                    // "24:00:00", so here strStop compares lower than strStart ("23:00:00") as a
                    // string or a time of day.
                    strStop = Strings.Format(Convert.ToDateTime("12:00:00 AM"), "HH:mm:ss");
                }
            }
            catch (FormatException ex)
            {
                BRAddin.SendLogToConsole(Convert.ToString(System.Runtime.InteropServices.Marshal.GetHRForException(ex)) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
            }
            finally
            {
                // Restoring here means the en-US switch never leaks out to the calling thread,
                // even when an exception propagates.
                System.Threading.Thread.CurrentThread.CurrentCulture = culPrevious;
            }
        }
    }

}
