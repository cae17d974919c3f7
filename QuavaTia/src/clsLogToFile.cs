/*
 * Writes log messages into per-day text files under g_LogFilePath. WriteFile builds a year\month
 * folder path and a day file name, has strLogFileCreate make any missing folders along that path,
 * then passes the message to strLogFileAppend. blnIsDebugMode, refreshed by CheckDebugMode through
 * PMLogLevelSet, decides whether bcLogDebug entries are kept.
 */
using System;
using System.Windows.Forms;
using System.Net.Mail;
using System.Net.Sockets;
using FirebirdSql.Data.FirebirdClient;
using System.Web;
using System.Security.Cryptography;
using Microsoft.VisualBasic;
public class clsLogToFile
{
	#region File Write

	public static bool blnIsDebugMode = false;
	public static LOGTYPE logLevel;
	public static String g_LogFilePath = "Log";
	public enum LOGTYPE
	{
		bcLogInfo = 0x00000004,
		bcLogWarning = 0x00000008,
		bcLogError = 0x00000010,
		bcLogDebug = 0x00000020,
		bcLogNoHeader = 0x00000040
	}

	/// <summary>
	/// Any exception from the lookup is swallowed, so blnIsDebugMode keeps its previous value.
	/// </summary>
	public static void CheckDebugMode()
	{
		try
		{
			PMLogLevelSet(false);
		}
		catch (Exception e) { }
	}

	/// <summary>
	/// Month and day come from int ToString, so month 3 gives folder \3 with no leading zero. Every
	/// exception is swallowed, so a logging failure never reaches the caller.
	/// </summary>
	public static void WriteFile(string strMessage, LOGTYPE logType, bool blnWrite = true)
	{
		string strFileName;
		string strLogMonth;

		if (blnIsDebugMode == false && logType == LOGTYPE.bcLogDebug)
			return;

		if (blnWrite == false)
			return;

		try
		{
			strFileName = g_LogFilePath + "\\" + DateTime.Now.Year.ToString();
			strLogMonth = strFileName + "\\" + DateTime.Now.Month.ToString();
			strFileName = strFileName + "\\" + DateTime.Now.Month.ToString() + "\\" + DateTime.Now.Day.ToString()
				+ "- " + "CW_ServerLog.txt";
			strLogFileCreate( ref strLogMonth );
			strLogFileAppend( ref strFileName, ref strMessage );
		}
		catch (Exception e) { }
	}


	/// <summary>
	/// Rebuilds str one backslash segment at a time, calling MkDir on each prefix that IsDir
	/// rejects; for "C:\Log\A", step 1 sees the colon and joins "C:\Log" without testing the drive
	/// root. str is passed by ref, so the caller's variable is overwritten.
	/// </summary>
	public static void strLogFileCreate(ref string str)
	{
		string[] arrDir;
		int i;
		int intDirNames;
		cwFile p;

		if (str.Length == 0)
			return;


		p = new cwFile();

		if (p.IsDir(str) == true)
			return;

		arrDir = Strings.Split(str, "\\");
		intDirNames = Information.UBound(arrDir);


		for (i = 0; i <= intDirNames; i += 1)
		{
			if (i == 0)
				str = @arrDir[0];
			else
			{
				if (i == 1 && Strings.InStr(str, ":") > 0)
				{
					str = @arrDir[0] + "\\" + @arrDir[1];
				}
				else
				{
					if (p.IsDir(str) == false)
						p.MkDir(@str);

					str = str + "\\" + arrDir[i];
				}
			}
		}

		p = null;
	}

	public static void strLogFileAppend(ref string strFileName, ref string strmessage)
	{
		cwFile p;

		p = new cwFile();

		p.LogWrite(@strFileName, @strmessage);

		p = null;
	}


	#endregion

	#region Function
	/// <summary>
	/// Unlisted values such as bcLogNoHeader fall to the bcLogInfo default and return "bcLogInfo".
	/// </summary>
	public static string PMLogLevelGet(LOGTYPE m_LOGTYPE)
	{
		LOGTYPE m_LogLev;

		m_LogLev = LOGTYPE.bcLogInfo;
		switch (m_LOGTYPE)
		{
			case LOGTYPE.bcLogWarning:
				m_LogLev = LOGTYPE.bcLogWarning;
				break;
			case LOGTYPE.bcLogError:
				m_LogLev = LOGTYPE.bcLogError;
				break;
			case LOGTYPE.bcLogInfo:
				m_LogLev = LOGTYPE.bcLogInfo;
				break;
			case LOGTYPE.bcLogDebug:
				m_LogLev = LOGTYPE.bcLogDebug;
				break;
		}
		return m_LogLev.ToString();
	}

	public static void PMLogLevelSet(bool blnFirst)
	{
		blnIsDebugMode = clsDebugMode.isDebugMode();
	}

	#endregion
}
