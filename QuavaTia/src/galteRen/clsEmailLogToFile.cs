using System;
using System.IO;
using System.Windows.Forms;

namespace QuavaTia.galteRen
{
	/// <summary>
	/// The logs of the e-mailed reports beside the program: Log\CWSUPL.txt of the BrowseReporter
	/// reports, written while the registry's EmailTrace is "1", and (for
	/// bridaVel.clsAPEmailLogToFile) Log\CWSAPUPL.txt of the AccessPatrol reports, while
	/// APEmailTrace is "1". Each log starts afresh at each start.
	/// </summary>
	public class clsEmailLogToFile
	{
		public enum LOGTYPE
		{
			galterenLogInfo = 0x00000004,
			galterenLogError = 0x00000010,
			galterenLogNoHeader = 0x00000040
		}

		private const string m_cSTRLOGFILE = "CWSUPL.txt";

		public static void DeleteEmailLog()
		{
			DeleteLog(m_cSTRLOGFILE);
		}

		public static void EmailLogOpen()
		{
			WriteFile("E-mail log opened.", LOGTYPE.galterenLogInfo, true);
		}

		public static void WriteFile(string strMessage, LOGTYPE logType, bool blnLogTime = true)
		{
			WriteLog(m_cSTRLOGFILE, Config.g_strEmailTrace, logType.ToString(), strMessage, blnLogTime);
		}

		private static string getLogPath(string strLogFile)
		{
			return Path.Combine(Path.Combine(Application.StartupPath, "Log"), strLogFile);
		}

		internal static void DeleteLog(string strLogFile)
		{
			try
			{
				if (File.Exists(getLogPath(strLogFile)))
				{
					File.Delete(getLogPath(strLogFile));
				}
			}
			catch (Exception) { }
		}

		/// <summary>
		/// Nothing is written unless strTrace is "1"; blnLogTime false writes the text alone,
		/// without time and type.
		/// </summary>
		internal static void WriteLog(string strLogFile, string strTrace, string strType, string strMessage, bool blnLogTime)
		{
			if (strTrace != "1")
			{
				return;
			}
			try
			{
				lock (typeof(clsEmailLogToFile))
				{
					Directory.CreateDirectory(Path.GetDirectoryName(getLogPath(strLogFile)));
					File.AppendAllText(getLogPath(strLogFile), (blnLogTime ? DateTime.Now.ToString("MM/dd/yyyy hh:mm:ss tt") + " " + strType + ": " : "") + strMessage + Environment.NewLine);
				}
			}
			catch (Exception) { }
		}
	}
}
