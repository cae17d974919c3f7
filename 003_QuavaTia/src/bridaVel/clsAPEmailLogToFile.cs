using System;
using System.IO;
using System.Windows.Forms;

namespace QuavaTia.bridaVel
{
	/// <summary>
	/// The log of the e-mailed AccessPatrol reports (Log\CWSAPUPL.txt beside the program). Lines
	/// are written while the registry's APEmailTrace is "1"; the log starts afresh at each start.
	/// </summary>
	public class clsAPEmailLogToFile
	{
		public enum LOGTYPE
		{
			bridavelLogInfo = 0x00000004,
			bridavelLogError = 0x00000010,
			bridavelLogNoHeader = 0x00000040
		}

		private static string strLogFile
		{
			get { return Path.Combine(Path.Combine(Application.StartupPath, "Log"), "CWSAPUPL.txt"); }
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
			WriteFile("E-mail log opened.", LOGTYPE.bridavelLogInfo, true);
		}

		/// <summary>
		/// blnLogTime false writes the text alone, without time and type.
		/// </summary>
		public static void WriteFile(string strMessage, LOGTYPE logType, bool blnLogTime = true)
		{
			if (Config.g_strAPEmailTrace != "1")
			{
				return;
			}
			try
			{
				lock (typeof(clsAPEmailLogToFile))
				{
					Directory.CreateDirectory(Path.GetDirectoryName(strLogFile));
					File.AppendAllText(strLogFile, (blnLogTime ? DateTime.Now.ToString("MM/dd/yyyy hh:mm:ss tt") + " " + logType.ToString() + ": " : "") + strMessage + Environment.NewLine);
				}
			}
			catch (Exception) { }
		}
	}
}
