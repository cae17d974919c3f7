using System;
using System.IO;
using System.Windows.Forms;

namespace EvnoLor
{
    /// <summary>
    /// Appends the library's messages to Logs\CWCon.log beside the program that loads it.
    /// </summary>
    public class clsLogToFile
    {
        public enum LOGTYPE
        {
            bcLogNoHeader = 0,
            bcLogInfo = 1,
            bcLogError = 2,
            bcLogWarning = 3,
            INFO = bcLogInfo,
            LOGERROR = bcLogError,
            LOGWARNING = bcLogWarning,
            LOG_ALL = 4
        }

        public static void WriteFile(string strData, LOGTYPE intLogType)
        {
            WriteFile(strData, intLogType, false);
        }

        public static void WriteFile(string strData, LOGTYPE intLogType, bool blnLogTime)
        {
            try
            {
                string strDir = Path.Combine(Application.StartupPath, "Logs");
                Directory.CreateDirectory(strDir);

                if (intLogType == LOGTYPE.bcLogInfo)
                {
                    strData = "INF::" + strData;
                }
                else if (intLogType == LOGTYPE.bcLogWarning)
                {
                    strData = "WAR::" + strData;
                }
                else if (intLogType == LOGTYPE.bcLogError)
                {
                    strData = "ERR::" + strData;
                }

                if (blnLogTime)
                {
                    strData = strData + ": " + DateTime.Now.ToString("MM/dd/yyyy hh:mm:ss tt", System.Globalization.CultureInfo.InvariantCulture);
                }

                File.AppendAllText(Path.Combine(strDir, "CWCon.log"), strData + Environment.NewLine);
            }
            catch (Exception)
            {
                // A log that cannot be written must not stop the caller.
            }
        }
    }
}
