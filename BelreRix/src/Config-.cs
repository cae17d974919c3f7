/*
 * Holds the console's process-wide state as static members of Config, which forms and helpers read
 * and write directly. Static initializers set defaults, build the forbidden-character arrays,
 * create shared helper objects and bind a delegate the first time the type is touched. Form
 * references, sockets, threads and the local culture start null and are assigned outside this
 * class. The Mode and Operation enums give fixed integer codes. MyRenderer sits outside the
 * namespace and repaints menu item backgrounds.
 */
using System;
using System.Threading;
using Microsoft.Win32;
using System.Windows.Forms;
using System.Security.Cryptography.X509Certificates;
using System.Collections;
using System.Security.Principal;
using System.Resources;
using System.Globalization;


using System.Net.Sockets;


/// <summary>
/// Declared outside the BelreRix namespace, so other code refers to it by its bare name.
/// </summary>
public class MyRenderer : System.Windows.Forms.ToolStripProfessionalRenderer
{
	/// <summary>
	/// Replaces the professional renderer's menu item highlight; the base method is not called, so
	/// only the fill below is drawn over the item's background area.
	/// </summary>
	protected override void OnRenderMenuItemBackground(System.Windows.Forms.ToolStripItemRenderEventArgs e)
	{
		// The rectangle starts at the origin because the Graphics passed for an item uses that
		// item's own coordinates, and its size covers the whole item.
		System.Drawing.Rectangle rc = new System.Drawing.Rectangle(System.Drawing.Point.Empty, e.Item.Size);
		System.Drawing.Color c = e.Item.Selected ? System.Drawing.Color.Transparent : System.Drawing.Color.Transparent;
		// The using block disposes the GDI brush right after the single fill, so repeated repaints
		// do not leave brush handles behind.
		using (System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(c))
			e.Graphics.FillRectangle(brush, rc);
	}
}
namespace BelreRix
{
	public partial class Config
	{
		

		public static bool g_blCategoryLicense = false;
		public static bool g_blCategoryLicenseStatus = false;
        public static bool g_blnExit = false;
		public static string[] strArguments;
		public static string strRemoteRegister;

		public static int g_intLineCount = 500;
		public static bool g_CheckInstallClient = false;
		public static bool g_CheckInstallSolutions = false;

		public static int intMovepanel = 0;
		public static int g_intManged = 0;
		public static int intInstallMessage = 0;
		public static int intInstallSolution = 0;
		public static int intRegSuccess = 0;
		public static bool m_blnIsPCMode = true;
		public static int m_intSourceId = 0; /* Used to Save Source Node Values for DragDrop */
		public static int m_intDestinationId = 0; /* Used to Save Destination Node Values for DragDrop */
		public static int g_intAddinCount = 0;
        public static string g_Pluggin;
        public static int g_intBCPlugginStatus;
        public static int g_intBRPlugginStatus;
        /// <summary>
        /// ArrayList stores entries as object, so every reader must cast each entry back to its
        /// real type.
        /// </summary>
        public static ArrayList g_PlugginList = new ArrayList();
		public static frmGSI g_frmGetSystemInfo;
	
		public static frmAbout g_frmAbt;
		public static frmProperties g_frmProp;
	
		public static string g_strRegistryPath = "";
		public static string g_strServerName = "LOOPBACK";
		public static int g_intUserMode = 1;
 		public static int g_intPCMode = 0;
		public static int g_GroupType;
		public static System.Globalization.CultureInfo g_cLOCALCULTURE;			/* Gives Current System Culture */
		public static string g_strResponse;
		public static string g_strCustomHourFormat;
		public static string g_strCustomMessage;		
		public static string g_cSTRMSGTITLE = "BelreRix";
		/// <summary>
		/// Created once during type initialization, so code can format and parse with fixed en-US
		/// rules whatever the machine's culture is. g_cLOCALCULTURE, by contrast, is left null by
		/// this class.
		/// </summary>
		public static System.Globalization.CultureInfo g_cENGLISHCULTURE = new System.Globalization.CultureInfo("en-US"); /* Gives English United States Culture */	
		public static bool blnIsListviewReLoaded = false;
		
		 
		public static Thread g_threadConnect;
		public static Socket g_sktConsole;
		public static frmUsers g_frmUser;
		public static int g_intdataLength;
		public static int g_intCWformHeight;
		public static frmFind g_frmFind;
		public static frmGetClients frmClients;
		
		/// <summary>
		/// Starts unsignaled. As a manual-reset event it stays signaled after Set until Reset is
		/// called, so a late waiter still passes, and a later wait returns at once unless the event
		/// is reset first.
		/// </summary>
		public static ManualResetEvent g_evtConnectDone = new ManualResetEvent(false);
       
		public static byte[] g_byteData;
		public static System.Globalization.DateTimeFormatInfo dtFUS;
		public static DateTimeFormatInfo dtFLocal;
		public static frmViewClientLog g_ViewClientLog;
		public static frmViewBlockedURLLog g_ViewBlockedURLLog;

		public static frmViewUploadLog g_ViewUploadLog;
		public static frmViewCategoryLog g_ViewCategoryLog;
		public static frmMoveComputers g_frmMoveComp;
		public static frmRegistration g_frmRegistration;
		public static frmOptions g_frmOption;
		public static frmMain g_frmMain;
		public static frmManageComputers frmManageComputers;
		public static frmServerConnect g_frmConsole;
		public static frmDomainUsers g_frmDomain;
		public static frmDomainOperators g_frmDomainOp;
		public static frmConnecting g_frmCon;
		public static frmMaintainencePeriod g_frmMaintenanceWnd;
		public static frmHelp g_frmHelpform;
		public static string g_Chr = null;
		public static int g_intNMin = 0;
		public static int g_intNSec = 0;
		
		  
		
		/*Shutdown Flags*/
		public static int g_cINTSHUTDOWN = 1;
		public static int g_cINTRESTART = 2;

		/* Console Window state*/
		public static int intWndstate = 0;

		public static int g_INTOPERATOR = 0;
		public static int g_INTUSERROLE = 0;
		public static short g_INTBCMODE = 0;

		/// <summary>
		/// Has only static fields, so the struct serves as a container for default console layout:
		/// a 1160 by 650 window at the origin, starting minimized, with every flag at 0.
		/// </summary>
		public struct ConsoleDefaultSettings
		{
			public static int intX = 0;
			public static int intY = 0;
			public static int intHeight = 650;
			public static int intWidth = 1160;
			/// <summary>
			/// Stored as the integer value of FormWindowState so it sits alongside the other int
			/// settings. It must be cast back to FormWindowState before being applied to a form.
			/// </summary>
			public static int intWindowState = (int)FormWindowState.Minimized;
			public static int intPCUserMode = 0; /* values 0 for pc mode and 1 for user mode*/
			public static int intPanel = 0; /* values 0 for bottom panel and 1 for right panel */
			public static int intPlugin = 0; /* values 0 for hide plugin and 1 for display plugin */
		}

		/* ListView defaults */
		public static int g_cINTTREEVIEWWIDTH = 200;
		public static int g_cINTALIASWIDTH = 100;
		public static int g_cINTCOMPUTERWIDTH = 100;
		public static int g_cINTGROUPWIDTH = 100;
		public static int g_cINTIPWIDTH = 100;
		public static int g_cINTCONNECTIONWIDTH = 100;
		public static int g_cINTSTATUSWIDTH = 200;

		public static int intConClient = 0;
		public static int intDisConClient = 0;
		public static int intBC = 0;
		public static int intBR = 0;
		public static int intPM = 0;
		public static int intAP = 0;
		public static int intBC_Temp = 0;
		public static int intBR_Temp = 0;
		public static int intPM_Temp = 0;
		public static int intAP_Temp = 0;
		public static int intBC_Exist = 0;
		public static int intBR_Exist = 0;
		public static int intPM_Exist = 0;
		public static int intAP_Exist = 0;
		public static bool blnTempPanelExpand = false;

		/// <summary>
		/// Like g_PlugginList, this is untyped, so entries come back as object and need a cast.
		/// </summary>
		public static ArrayList g_alSolutionList = new ArrayList();

		public static int g_intLoginCount = 0;
		/// <summary>
		/// These helper objects are constructed when Config is first accessed. If any constructor
		/// throws, the runtime wraps the error in a TypeInitializationException, and every later
		/// use of Config fails for the rest of the process.
		/// </summary>
		public static registration g_objReg = new registration(); /* Instantiation of Registration Object*/
		public static user g_objUser = new user();
		public static Options g_objOptions = new Options();
		public static crypto g_objCrypto = new crypto();
		public static CWPluginManager g_PluginManager = new CWPluginManager();

		public static bool g_blnRegFlag = false;
		public static bool g_blnConsoleConnectFlag = false;
		public static bool g_blnConnectedCon = false;
		public static bool g_blnInformSend = false;
		public static bool g_blnData = true;
		public static bool g_blndisConnect = false;
		public static bool g_rebootAfterUNI = false;
		/* Added var to display client msg for uninstall client*/
		public static bool g_blnDisplayClientInstall = false;
		
		public static frmLogin g_frmLog = null;
		public static frmChangePassword g_frmChangePassword = null;
		public static frmOperations g_frmOp = null;


		
		public static string g_AdvancedLogs = "";

		public static string g_cSTRBCUSER = "Dorvavik";
		public static string g_strVer = "3.3.1100";
		public static long g_cLNGVAL = -1073741822L;
		public static bool g_blnContentFilter = false;

		/// <summary>
		/// Static initializers run in textual order, so each character string must stay above the
		/// array built from it. Moving an array first would call ToCharArray on null during type
		/// initialization and fail.
		/// </summary>
		private static string strNonCharName = "`~!@#$%^&*()=+[]©{}®\\|;:'<>/?,_\""; /* Characters not	allowed */

		/// <summary>
		/// Kept as char arrays in the shape String.IndexOfAny takes, so one call can find the first
		/// forbidden character in an input.
		/// </summary>
		public static char[] g_anyOfName = strNonCharName.ToCharArray();
		/// <summary>
		/// This is the same set as the name list except for the underscore, so system names may
		/// contain underscores.
		/// </summary>
		private static string strNonCharSystemName = "`~!@#$%^&*()=+[]©{}®\\|;:'<>/?,\""; /* Characters not allowed */

		public static char[] g_anyOfSystemName = strNonCharSystemName.ToCharArray();
		/// <summary>
		/// Group names may use #, $, parentheses, =, +, brackets, braces and the underscore. They
		/// may not use the dot, which the other sets allow.
		/// </summary>
		public static string strNonCharGroup = "`~!@%^&*©®\\|;:'<.>/?,\""; /* Characters not allowed */

		public static char[] g_anyOfGroup = strNonCharGroup.ToCharArray();
		/// <summary>
		/// Organisation names additionally allow &amp; and /, as well as the underscore.
		/// </summary>
		private static string strNonCharOrg = "`~!@#$%^*()=+[]©{}®\\|;:'<>?,\"";

		public static char[] g_anyOfOrg = strNonCharOrg.ToCharArray();
		/// <summary>
		/// The password set is the name set plus the hyphen and the space.
		/// </summary>
		private static string strNonCharPassword = "`~!@#$%^&*()=+[]©{}®\\|;:'<>/?,_-\" "; /* Characters not	allowed */

		public static char[] g_anyOfpassword = strNonCharPassword.ToCharArray();
		/// <summary>
		/// The newer password rule forbids only the double quote and the space.
		/// </summary>
		private static string strNewNonCharPassword = "\" "; /* Characters not	allowed */

		public static char[] g_anyOfNewpassword = strNewNonCharPassword.ToCharArray();
		public static bool g_blnClientFreshInstall = true;
		public static int g_intRestartDelay = 0;
		/* manage searchByName Globals Start**/
		public static int g_intselectedSoftwareIndex = 0;
		
		/* manage searchByName Globals End **/
		public static string g_strServer = null;
		public static string g_strPass = null;
		public static string g_strOldClientPass = null;
		/* variable to store default databse name */
		public static string g_cSTRDEFAULTDBCOMPUTER = "LOOPBACK";

		/* variable to store default databse port */
		public static int g_cINTDEFAULTDBPORT = 3050;

		/* variable to store default days remaining in license*/
		public static int g_cINTDEFAULTDAYSREMAINING = 30;
		public static string g_strRegistryPathfb = "";
		public static ListView.CheckedListViewItemCollection g_chkdItems;
		public static ListView.ListViewItemCollection g_Items;
		public static Thread g_installThread;
		public static Thread g_StartThread;
		public static frmInstSecond g_frmSecond;
		public static frmInstThird g_frmThird;
		public static frmRemoteFirst g_frmFirst;
		public static frmInstLast g_frmLast;
		
		public static string g_strLocalFile;
		public static string g_strShutdownPath;
		public static ListView.ListViewItemCollection g_lvwCollection;
		
		/*Variable to hold client setting*/
		public static frmClient g_frmClientSettings;
		public static bool g_ShowLicenseScreen = false;//true variable to show license
		public static bool g_ShowLastInstallScreen = false;//true variable to show Install screen
		public static bool g_InstallScreen = false;//true variable to show Install screen
		public static bool g_blnReboot = true;
		/*Manage Remote Client Password*/
		/*will be true when Change password in Edit mode*/
		public static bool g_blnChangeClientPwd = false;
		public static bool g_blnSelectAll = false;

		public static string g_strPackname = "cwclient.exe";
		public static string g_strPackname64 = "cwclient64.msi";
		public static string g_clientPath = null;
		public static string g_strCommand;
		public static string g_strCWmsg = "CWRE";
		public static string g_strBCmsg = "CWBC";
		public static string g_strBRmsg = "GALTEREN";
		public static string g_strAPmsg = "BRIDAVEL";
		public static string g_strPMmsg = "CWPM";

		/* Remote Installer Code **/
		public static frmClientInstallMessage g_frmClientInstallMessage;
		public static frmMessageBoxService objmsgService;
		public static frmMessageInstalltion objMessageBoxInstallation;
		/// <summary>
		/// Bound to socketConsole.showGSI during type initialization. That method must match
		/// showGSIdelegate's signature, and because it takes the form by ref it can replace the
		/// caller's reference.
		/// </summary>
		public static showGSIdelegate g_showGSIdel = new showGSIdelegate(socketConsole.showGSI);
		public static bool isRemoteServer = false;
		public static string Search_keyword = "";

		/// <summary>
		/// The constructor is empty because every member is static, so instances carry no state.
		/// </summary>
		public Config()
		{
		}

		/// <summary>
		/// The explicit values let the mode be stored as an int. Computer 0 and User 1 match
		/// intPCUserMode in ConsoleDefaultSettings.
		/// </summary>
		public enum Mode : int
		{
			Computer = 0,
			User = 1,
		}

		/// <summary>
		/// Every member carries an explicit integer, so any code that stores or sends an operation
		/// as a number relies on these exact values rather than on declaration order. Changing a
		/// value changes what the stored numbers mean.
		/// </summary>
		public enum Operation : int
		{
			AddEditDelete0 = 0,
			Service1 = 1,
			DragDrop2 = 2,
			Internet3 = 3,
			StartShutdown4 = 4,
			Lock5 = 5,
			Root6 = 6,
			General7 = 7,
			Registration8 = 8,
			Users9 = 9,
			URLfilter10 = 10,
			URLAdd11 = 11,
			URLRemove12 = 12,
			URLImport13 = 13,
			URLExport14 = 14,
			URLCategory15 = 15,
			AppBlocker16 = 16,
			AppAdd17 = 17,
			AppRemove18 = 18,
			AppImport18 = 19,
			AppExport20 = 20,
			AppCategory21 = 21,
			AppScheduler22 = 22,
			GroupSettings24 = 23,
			ClientSettings24 = 24,
			CopySettings25 = 25,
			ImportUsers27 = 27,
			RemoteInstallClients28 = 28,
			RedirectClients29 = 29,
			ChangePassword30 = 30,
			ShutdownScheduler31 = 31,
		}

		public delegate void showGSIdelegate(ref Form frm);
		public delegate void stopDelegate();
	}
}
