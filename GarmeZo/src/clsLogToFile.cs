/*
 * Appends text lines to two log files in a Logs folder beside the executable: one for general
 * messages and one for exceptions. WriteFile and WriteFileException first move any log left at an
 * older location into that folder through MoveLogFileToLogsFolder. Each then passes its log and
 * backup paths to writeDataToLogFile. That method rolls the log over to a single .bak file once it
 * passes a size threshold. It then adds a severity tag and an optional timestamp and appends the
 * line. Errors inside the file operations are caught and not passed to the caller.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;

namespace GarmeZo
{
    public class clsLogToFile
    {
        #region "Enums"

        /// <summary>
        /// Severity passed to writeDataToLogFile, where it picks the line prefix; bcLogNoHeader
        /// adds none.
        /// </summary>
        public enum LOGTYPE
        {
            bcLogNoHeader = 0,
            bcLogInfo = 1,
            bcLogError = 2,
            bcLogWarning = 3
        }

        /// <summary>
        /// The kind of an agent's upload (ProcessUpload) and of a URL list (GetData,
        /// GetBlackWhite_Bulk: 1 black, 0 white).
        /// </summary>
        public enum uploadDataType
        {
            WHITE = 0,
            BLACK = 1,
            EXCLUSION_LIST = 2,
            /// <summary>
            /// BW has the same value as BLACK, and URL the same as EXCLUSION_LIST, so each pair
            /// compares equal and converting either value to a name can yield either one.
            /// </summary>
            BW = 1,
            URL = 2,
            APPLICATION = 3
        }

        /// <summary>
        /// The kind of data AddInfo receives from the KG server: 1 Guid, 2 License.
        /// </summary>
        public enum el_Type
        {
            GuidOp = 1,
            CustomerOp = 2
        }
        #endregion

        #region "Constants and Variables"

        /// <summary>
        /// Rollover threshold in bytes: a log longer than 3,242,880 bytes is moved to its backup
        /// before the next line is written.
        /// </summary>
        private  const  long m_clngFiveMB = 3242880;

        /// <summary>
        /// Logs go to the Logs folder under the startup path with any \miraLix segment removed.
        /// </summary>
        private static string m_strFilePath =
            Application.StartupPath.Replace("\\miraLix", "").ToString() + @"\Logs\" + "cwWebService.log";
        private static string m_strBackupfilePath =
            Application.StartupPath.Replace("\\miraLix", "").ToString() + @"\Logs\" + "cwWebService.bak";
        private static string m_strEXCFilePath =
            Application.StartupPath.Replace("\\miraLix", "").ToString() + @"\Logs\" + "cwWebServiceError.log";
        private static string m_strEXCBackupfilePath =
            Application.StartupPath.Replace("\\miraLix", "").ToString() + @"\Logs\" + "cwWebServiceError.bak";

        public static bool isDebugMode = false;
        #endregion



        /******************************************************************
         * PROCEDURE  : WriteFile
         * 
         * DESCRIPTION: This proc used to log the string to a
         *              Log file
         * 
         * INPUTS     : any string
         * ******************************************************************/
        public static void WriteFile(string strData, LOGTYPE intLogType, bool blnLogTime)
        {
            string strDataString = strData.Trim();
            try
            {

                // With a startup path of C:\App\miraLix, this finds
                // C:\App\miraLix\cwWebService.log, which is the same legacy path
                // MoveLogFileToLogsFolder derives from C:\App\Logs\cwWebService.log.
                if (System.IO.File.Exists(Application.StartupPath + @"\cwWebService.log"))
                {
                    MoveLogFileToLogsFolder(m_strFilePath);
                    // The backup is passed too, and MoveLogFileToLogsFolder checks on its own
                    // whether that legacy file exists.
                    MoveLogFileToLogsFolder(m_strBackupfilePath);
                }

                writeDataToLogFile(m_strFilePath, m_strBackupfilePath, strDataString, intLogType, blnLogTime);
            }
            catch (Exception ow)
            {
                strData = "";

            }
        }
        /// <summary>
        /// Same flow as WriteFile, but using the cwWebServiceError log and backup pair.
        /// </summary>
        public static void WriteFileException(string strData, LOGTYPE intLogType, bool blnLogTime)
        {
            string strDataString = strData.Trim();
            try
            {

                if (System.IO.File.Exists(Application.StartupPath + @"\cwWebServiceError.log"))
                {
                    MoveLogFileToLogsFolder(m_strEXCFilePath);
                    MoveLogFileToLogsFolder(m_strEXCBackupfilePath);
                }

                writeDataToLogFile(m_strEXCFilePath, m_strEXCBackupfilePath, strDataString, intLogType, blnLogTime);
            }
            catch (Exception ow)
            {
                strData = "";

            }
        }
        public static void MoveLogFileToLogsFolder(string strFilePath)
        {
            try
            {
                // The legacy path is derived by putting \miraLix in front of \Logs and dropping
                // \Logs, so the path must contain \Logs or IndexOf returns -1 and Insert throws.
                if (System.IO.File.Exists(strFilePath.Insert(strFilePath.IndexOf("\\Logs"), "\\miraLix").Replace("\\Logs", "").Trim()) == true)
                {
                    // File.Move throws if the target in Logs already exists; the catch then leaves
                    // both files where they are.
                    System.IO.File.Move(strFilePath.Insert(strFilePath.IndexOf("\\Logs"), "\\miraLix").Replace("\\Logs", "").Trim(), strFilePath);
                }
            }
            catch (Exception ex)
            {
                //do not log for this momemnt
            }
        }

        /// <summary>
        /// Opens and closes its own FileStream on each call, so no file handle is held between
        /// writes.
        /// </summary>
        public static void writeDataToLogFile(string strLogFilePath, string strBackPath, string strData,
        LOGTYPE intLogType, bool blnLogTime)
        {
            System.IO.FileInfo fNetwork = new FileInfo(strLogFilePath);
            System.IO.FileInfo fBackup = new FileInfo(strBackPath);
            System.IO.FileStream fslogMsg = null;

            try
            {
                // For example, with a 4,000,000-byte log, the log is copied over the backup and
                // then deleted. Only one backup generation is kept, and this call's line starts a
                // new file.
                if (fNetwork.Exists && fNetwork.Length > m_clngFiveMB)
                {
                    if (!fBackup.Exists)
                    {
                        System.IO.FileStream fbackup = new System.IO.FileStream(strBackPath.ToString(),
                        System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.ReadWrite);
                        System.IO.StreamWriter datafile = new System.IO.StreamWriter(fbackup);
                        datafile.Close();
                        fbackup.Close();

                        datafile = null;
                        fbackup = null;
                    }

                    fNetwork.CopyTo(strBackPath, true);
                    fNetwork.Delete();
                }

                // Any other value, including bcLogNoHeader, adds no prefix; for example, an info
                // message "started" becomes "INF::started".
                if (intLogType == LOGTYPE.bcLogInfo)
                    strData = "INF::" + strData;
                else if (intLogType == LOGTYPE.bcLogWarning)
                    strData = "WAR::" + strData;
                else if (intLogType == LOGTYPE.bcLogError)
                    strData = "ERR::" + strData;

                // The timestamp goes after the message, in the current culture's DateTime format,
                // as in "INF::started: <date time>".
                if (blnLogTime == true)
                    strData = strData + ": " + System.DateTime.Now.ToString();

                fslogMsg = new System.IO.FileStream(strLogFilePath,
                        System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.ReadWrite);

                System.IO.StreamWriter datafileFirst = new System.IO.StreamWriter(fslogMsg);
                // OpenOrCreate does not truncate an existing file, so this seek to the end is what
                // makes the write an append; without it, the text would overwrite the file from
                // offset 0.
                datafileFirst.BaseStream.Seek(0, System.IO.SeekOrigin.End);
                datafileFirst.Write(strData + System.Environment.NewLine);
                datafileFirst.Flush();
                datafileFirst.Close();
                fslogMsg.Close();

                datafileFirst = null;
                fslogMsg = null;
            }
            catch (Exception w)
            {                
                // Write failures go only to Trace listeners, prefixed "WS ".
                Trace.WriteLine("WS " + w.Message.ToString());
            }
            finally
            {
                fNetwork = null;
                fBackup = null;
            }
        }
    }
}
