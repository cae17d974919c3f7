using System;
using System.IO;
using System.Windows.Forms;

namespace QuavaTia.galteRen
{
	/// <summary>
	/// The log of the e-mailed BrowseReporter reports (Log\CWSUPL.txt beside the program). Lines
	/// are written while the registry's EmailTrace is "1"; the log starts afresh at each start.
	/// </summary>
	public class clsEmailLogToFile
	{
		public enum LOGTYPE
		{
			galterenLogInfo = 0x00000004,
			galterenLogError = 0x00000010,
			galterenLogNoHeader = 0x00000040
		}

		private static string strLogFile
		{
			get { return Path.Combine(Path.Combine(Application.StartupPath, "Log"), "CWSUPL.txt"); }
		}

		public static void DeleteEmailLog()
		{
			try
			{
				if (File.Exists(strLogFile))
				{
					File.Delete(strLogFile);
				}
			}
			catch (Exception) { }
		}

		public static void EmailLogOpen()
		{
			WriteFile("E-mail log opened.", LOGTYPE.galterenLogInfo, true);
		}

		/// <summary>
		/// blnLogTime false writes the text alone, without time and type.
		/// </summary>
		public static void WriteFile(string strMessage, LOGTYPE logType, bool blnLogTime = true)
		{
			if (Config.g_strEmailTrace != "1")
			{
				return;
			}
			try
			{
				lock (typeof(clsEmailLogToFile))
				{
					Directory.CreateDirectory(Path.GetDirectoryName(strLogFile));
					File.AppendAllText(strLogFile, (blnLogTime ? DateTime.Now.ToString("MM/dd/yyyy hh:mm:ss tt") + " " + logType.ToString() + ": " : "") + strMessage + Environment.NewLine);
				}
			}
			catch (Exception) { }
		}
	}
}
