using System;
using System.Collections;
using System.Data;
using System.Globalization;
using System.Threading;
using Microsoft.VisualBasic;

namespace QuavaTia
{
	/// <summary>
	/// Shared state of the server: the listener threads and sockets, the connected clients, the
	/// schedule times of the timers and the settings read at start.
	/// </summary>
	public static class Config
	{
		public enum Mode
		{
			Computer = 0,
			User = 1
		}

		#region Message tags and separators
		public const string g_strCWmsg = "CWRE";
		public const string g_strBCmsg = "CWBC";
		public const string g_strBRmsg = "GALTEREN";
		public const string g_strAPmsg = "BRIDAVEL";
		public const string g_strPMmsg = "CWPM";
		public static string g_char = Convert.ToString(Strings.Chr(11));
		#endregion

		#region Cultures
		public static CultureInfo g_englishCulture = new CultureInfo("en-US");
		public static CultureInfo g_cLOCALCULTURE = CultureInfo.CurrentCulture;
		public static string g_strLocaleID = Convert.ToString(CultureInfo.CurrentCulture.LCID);
		#endregion

		#region Shared objects
		public static crypto g_objCrypto = new crypto();
		public static DTServer g_dTS = new DTServer();
		public static DataProcess g_objData = new DataProcess();
		public static General g_objGeneral = new General();
		public static compUser g_objCompUser = new compUser();
		public static cwRE.clsRegistry g_objRegistry = new cwRE.clsRegistry();
		#endregion

		#region Listeners and connections
		public static Thread g_threadListenClient;
		public static Thread g_threadListenConsole;
		public static Thread g_threadListenClientURL;
		public static int g_intListenerConsolePort = 8990;
		public static int g_intListenerClientPort = 8991;
		public static int g_intListenerUploadPort = 8992;
		// Clients by computer name (Clt); the VB collection is 1-based, as the TST loops expect.
		public static Collection g_clientCollection = new Collection();
		public static Collection g_clientUploadCollection = new Collection();
		// Consoles by console name (Clt).
		public static Collection g_consoleCollection = new Collection();
		// Sockets by the Ticks of their connect time, closed by TmrInvalidSktChk after a minute.
		public static Hashtable g_Htable = Hashtable.Synchronized(new Hashtable());
		public static Hashtable g_UPLHtable = Hashtable.Synchronized(new Hashtable());
		public static DataTable g_dtComputerUser;
		#endregion

		#region Database and registry
		public static int g_isdbFBorSQL = 0;
		public static string g_sqlConnectionString = "";
		public static int g_cINTDEFAULTDBPORT = 3050;
		public static string g_strRegistryPath = "";
		public static string g_strPluginRegPath = "";
		public static string db_backup_path = "";
		#endregion

		#region Schedules
		public static DateTime g_TimeSet;
		public static DateTime g_TimeSet_AP;
		public static DateTime g_shtTimeSet;
		public static DateTime g_BackupSCH_Time;
		public static DateTime dtCurrDate;
		public static DateTime g_CurrentDateTimeFromInternetServer;
		public static bool g_blnCheckAlert = false;
		#endregion

		#region Browse control and category filter
		public static int g_INTBCMODE = 0;
		public static int g_intCategoryGeneralCount = 0;
		public static DataSet g_dsCategoryGeneralList;
		public static string g_strCategoryType = "";
		public static string g_strCategoryKey = "";
		#endregion

		#region Reports and e-mail
		public static string g_strEmailTrace = "";
		public static string g_strAPEmailTrace = "";
		public static string g_strEmailAlertTrace = "";
		public static int g_formatStatus = 0;
		public static string g_strCompUserID = "";
		public static string g_strRptTrackingType = "";
		public static bool mail_send = false;
		public static string email_body = "";
		public static string strOrderBy_AP = "";
		#endregion
	}
}
