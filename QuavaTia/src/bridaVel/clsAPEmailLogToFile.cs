using QuavaTia.galteRen;

namespace QuavaTia.bridaVel
{
	/// <summary>
	/// The log of the e-mailed AccessPatrol reports (Log\CWSAPUPL.txt, while the registry's
	/// APEmailTrace is "1"), kept by galteRen.clsEmailLogToFile.
	/// </summary>
	public class clsAPEmailLogToFile
	{
		public enum LOGTYPE
		{
			bridavelLogInfo = 0x00000004,
			bridavelLogError = 0x00000010,
			bridavelLogNoHeader = 0x00000040
		}

		private const string m_cSTRLOGFILE = "CWSAPUPL.txt";

		public static void DeleteEmailLog()
		{
			clsEmailLogToFile.DeleteLog(m_cSTRLOGFILE);
		}

		public static void EmailLogOpen()
		{
			WriteFile("E-mail log opened.", LOGTYPE.bridavelLogInfo, true);
		}

		public static void WriteFile(string strMessage, LOGTYPE logType, bool blnLogTime = true)
		{
			clsEmailLogToFile.WriteLog(m_cSTRLOGFILE, Config.g_strAPEmailTrace, logType.ToString(), strMessage, blnLogTime);
		}
	}
}
