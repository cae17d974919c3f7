/*
 * Appends lines to one text log in a Logs folder next to the startup folder, and rotates it into a
 * single backup file once it grows past 5 MB. WriteFile does all writing. On each call it makes
 * sure the folder exists, pulls a stray log out of the miraLix folder, rolls the file over if
 * needed, prefixes the line by LOGTYPE and appends it. logOpen and logClose write a session header
 * and footer through WriteFile, so one session is everything between the equals-sign rule and the
 * hash rule. Both paths are static fields, computed once when the class is first used.
 */
using System;

using System.IO;using System.Windows.Forms;

namespace CalnoRa
{
    /// <summary>
    /// ''' Class To Log To Text File
    /// ''' </summary>
    public class clsLogToFile
    {


        #region Location Of Log File In YourApp

        /// <summary>
        /// The log path is the startup folder with any "\miraLix" part removed, so a build running
        /// from a miraLix folder logs into the Logs folder next to it.
        /// </summary>
        private static string m_strFilePath = Application.StartupPath.Replace("\\miraLix", "").ToString() + "\\Logs\\BRATENO.log";
        /// <summary>
        /// This is the rollover target. When the live log passes the size limit it is copied here
        /// over any earlier backup, so at most one older generation is kept.
        /// </summary>
        private static string m_strBackupfilePath = Application.StartupPath.Replace("\\miraLix", "").ToString() + "\\Logs\\BRATENO.bak";//Backup file Path
        #endregion

        #region Flood Control

        /// <summary>
        /// ''' 5MB
        /// ''' </summary>
        private const long m_clngFiveMB = 5242880L;

        #endregion

        #region Enum LogType

        /// <summary>
        /// Chooses the prefix WriteFile puts before a line: LogInfo adds INF::, LogWarning adds
        /// WAR::, LogError adds ERR::, and LogNoHeader adds nothing, which the session rules
        /// written by logOpen and logClose depend on.
        /// </summary>
        public enum LOGTYPE : int
        {
            LogNoHeader = 0,
            LogInfo = 1,
            LogError = 2,
            LogWarning = 3
        }

        #endregion

        #region Write To File

        /// <summary>
        /// Appends strData as one line to the log, after doing the housekeeping on every call. When
        /// blnLogTime is set, the current time follows the text, e.g. ("disk full", LogError, true)
        /// writes "ERR::disk full: " followed by the time. Every exception is swallowed, so a
        /// logging failure never reaches the caller.
        /// </summary>
        public static void WriteFile(string strData, LOGTYPE intLogType, bool blnLogTime)
        {

            FileInfo objFileInfo;
            FileInfo objBkFileInfo;

            try
            {
                #region Create Logs If Does Not Exists
                // This has to run before any file under Logs is opened, because FileStream does
                // not create missing folders.
                if (!Directory.Exists(Application.StartupPath.Replace("\\miraLix","").ToString() + "\\Logs"))
                {
                    Directory.CreateDirectory(Application.StartupPath.Replace("\\miraLix","").ToString() + "\\Logs");
                }
                #endregion

                #region Move Log File From miraLix Folder To Logs Folder
                // A log found directly in the startup folder is moved into Logs.
                // MoveLogFileToLogsFolder works out its source path from the Logs path by
                // inserting miraLix.
                if (File.Exists(Application.StartupPath + "\\BRATENO.log"))
                {
                    MoveLogFileToLogsFolder(m_strFilePath);
                }
                #endregion            

                objFileInfo = new FileInfo(m_strFilePath);
                objBkFileInfo = new FileInfo(m_strBackupfilePath);

                FileStream fileStream = default(FileStream);
                StreamWriter streamWriter = default(StreamWriter);

                // Rotation happens here: 5242880 bytes is 5 × 1024 × 1024. The current log is
                // copied over the backup and then deleted, so the write below starts a fresh file.
                // A log that does not exist yet skips this step.
                if (objFileInfo.Exists && objFileInfo.Length > m_clngFiveMB)
                {
                    // When no backup exists, an empty backup file is created before the
                    // overwriting copy.
                    if (!objBkFileInfo.Exists)
                    {
                        fileStream = new FileStream(m_strBackupfilePath, FileMode.OpenOrCreate, FileAccess.ReadWrite);
                        streamWriter = new StreamWriter(fileStream);
                        streamWriter.Close();
                        fileStream.Close();
                        streamWriter = null;
                        fileStream = null;
                    }

                    objFileInfo.CopyTo(m_strBackupfilePath, true);

                    objFileInfo.Delete();
                }

                // LogNoHeader, or any value outside the three named prefix types, leaves strData
                // unprefixed.
                if (intLogType == LOGTYPE.LogInfo)
                {
                    strData = "INF::" + strData;
                }
                else if (intLogType == LOGTYPE.LogWarning)
                {
                    strData = "WAR::" + strData;
                }
                else if (intLogType == LOGTYPE.LogError)
                {
                    strData = "ERR::" + strData;
                }

                if (blnLogTime)
                {
                    strData = strData + ": " + DateTime.Now.ToString();
                }

                // OpenOrCreate followed by a seek to the end turns this into an append. The file
                // is opened and closed on each call, so no handle stays open between lines.
                fileStream = new FileStream(m_strFilePath, FileMode.OpenOrCreate, FileAccess.ReadWrite);
                streamWriter = new StreamWriter(fileStream);
                streamWriter.BaseStream.Seek(0, SeekOrigin.End);
                streamWriter.Write(strData + System.Environment.NewLine);
                streamWriter.Flush();
                streamWriter.Close();
                fileStream.Close();
                streamWriter = null;
                fileStream = null;
            }
            catch
            {
                // Clearing the local only throws the text away; the failed line is neither retried
                // nor reported.
                strData = "";
            }
            finally
            {
                objFileInfo = null;
                objBkFileInfo = null;
            }
        }

        #endregion

        #region Log Opening

        /// <summary>
        /// Writes a session header: a rule of equals signs with no prefix, then INF:: lines for the
        /// start message, start time, executable path, product version with process id, and OS
        /// details. Each line is a separate WriteFile call, and each call runs its own rotation
        /// check.
        /// </summary>
        public static void logOpen()
        {
            string strData;
            string spVal = "";
            try
            {
                //Check IF ServicePack Empty
                if (Environment.OSVersion.ServicePack.ToString() == "")
                {
                    // An empty service-pack string is logged as SP-0, so the OS line always has a
                    // value in that slot.
                    spVal = "0";
                }
                else
                {
                    spVal = Environment.OSVersion.ServicePack.ToString();
                }
                //Begin Obtaining PCInfo Here

                strData = "===========================================================================";
                clsLogToFile.WriteFile(strData, LOGTYPE.LogNoHeader, false);
                strData = "";

                strData = "BelreRix Server Manager Starting";
                clsLogToFile.WriteFile(strData, LOGTYPE.LogInfo, false);
                strData = "";

                //Date And Time When Client System Started
                strData = ("StartingTime=" + System.DateTime.Now.ToString());
                clsLogToFile.WriteFile(strData, LOGTYPE.LogInfo, false);
                strData = "";

                //Location Of The Client
                strData = ("AppPath=" + System.Windows.Forms.Application.ExecutablePath + ": " + System.DateTime.Now.ToString());
                clsLogToFile.WriteFile(strData, LOGTYPE.LogInfo, false);
                strData = "";

                //Build The Version String Using The APplication Product Version, ProcessID Of The Application And Date And Time When Client System Started
                strData = ("AppVersion=" + System.Windows.Forms.Application.ProductVersion + ": ProcessID=" + System.Diagnostics.Process.GetCurrentProcess().Id.ToString() + ": " + System.DateTime.Now.ToString());
                clsLogToFile.WriteFile(strData, LOGTYPE.LogInfo, false);
                strData = "";

                //Build The OS Versions String Using The Major, Minor, ServicePack, CurrentLocale And Date And Time When Client System Started
                strData = ("OS Details=Major-" + Environment.OSVersion.Version.Major.ToString() + ", Minor-" + Environment.OSVersion.Version.Minor.ToString() + ", SP-" + spVal + ", Locale-" + System.Windows.Forms.Application.CurrentCulture.LCID.ToString() + ": " + System.DateTime.Now.ToString());
                clsLogToFile.WriteFile(strData, LOGTYPE.LogInfo, false);
                strData = "";
            }
            catch (Exception ex)
            {
                // A failure while gathering the details is logged as a timed ERR:: line, and the
                // rest of the header is skipped.
                clsLogToFile.WriteFile(ex.Message, LOGTYPE.LogError, true);
            }
        } //End Log

        #endregion

        #region Log Closing

        /// <summary>
        /// Writes the session footer: process id, stopping time, then a hash rule. The rule carries
        /// an extra newline, so consecutive sessions are separated by a blank line.
        /// </summary>
        public static void logClose()
        {
            string strData;

            try
            {
                //Date And Time When Client System Stopped
                strData = ("ProcessID=" + System.Diagnostics.Process.GetCurrentProcess().Id.ToString() + ": " + System.DateTime.Now.ToString());
                clsLogToFile.WriteFile(strData, LOGTYPE.LogInfo, false);
                strData = ("StoppingTime=" + DateTime.Now.ToString());
                clsLogToFile.WriteFile(strData, LOGTYPE.LogInfo, false);
                strData = "";

                strData = "##########################################################################" + System.Environment.NewLine;
                clsLogToFile.WriteFile(strData, LOGTYPE.LogNoHeader, false);
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(ex.Message, LOGTYPE.LogError, true);
            }
        }

        #endregion

        #region Move BRATENO.log File From "miraLix" Folder To "Logs" Folder

        /// <summary>
        /// ''' Method To Move BRATENO.log File From "miraLix" Folder To "Logs" Folder
        /// ''' </summary>
        public static void MoveLogFileToLogsFolder(string strFilePath)
        {
            // Errors are discarded here. Examples are a path with no \Logs part, where IndexOf
            // returns -1 and Insert throws, or a destination that already exists.
            try
            {
                // The source path comes from the Logs path. For C:\App\Logs\BRATENO.log, inserting
                // \miraLix before \Logs gives C:\App\miraLix\Logs\BRATENO.log, and removing \Logs
                // gives C:\App\miraLix\BRATENO.log. That file is then moved to the given path.
                if (File.Exists(strFilePath.Insert(strFilePath.IndexOf("\\Logs"), "\\miraLix").Replace("\\Logs", "").Trim()))
                {
                    File.Move(strFilePath.Insert(strFilePath.IndexOf("\\Logs"), "\\miraLix").Replace("\\Logs", "").Trim(), strFilePath);
                }
            }
            catch
            { }
        }
        #endregion
    }
}
