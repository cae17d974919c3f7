/*
 * Appends lines tagged with their type to one of two log files in a Logs folder beside the install
 * folder, using the Transfer log when the message contains "Transfer:". Each WriteFile call makes
 * sure the folder exists and moves a log left in the old place. It then rotates a file over 5 MB
 * into a single .bak, and finally opens, appends and closes the file, so no handle stays open
 * between calls. logOpen and logClose mark the start and end of a run. WriteFile swallows its own
 * failures, so logging errors do not reach callers.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;

namespace FBtoSQL
{
    public class clsLogToFile
    {

        /// <summary>
        /// Log Message Types
        /// </summary>
        public enum LOGTYPE
        {
            /// <summary>
            /// No prefix is added for this type; the others get INF::, ERR:: or WAR::.
            /// </summary>
            LogNoHeader,
            LogInfo,
            LogError,
            LogWarning
        }

        /// <summary>
        /// Stripping "\miraLix" puts Logs next to the install folder instead of inside it, e.g.
        /// C:\App\miraLix becomes C:\App\Logs\Migrate_FB_To_SQL.log.
        /// </summary>
        private static string m_strFilePath = Application.StartupPath.Replace("\\miraLix", "").ToString()+@"\Logs\Migrate_FB_To_SQL.log";

        private static string m_strBackupfilePath = Application.StartupPath.Replace("\\miraLix", "").ToString() + @"\Logs\Migrate_FB_To_SQL.bak";

        /// <summary>
        /// The rotation threshold: 5,242,880 is 5 × 1,048,576 bytes.
        /// </summary>
        private const long m_clngFiveMB = 5242880; //this is in bytes.

        /// <summary>
        /// The separate log for messages tagged "Transfer:", with its own .bak for rotation.
        /// </summary>
        private static string m_strFilePath_Transfer = Application.StartupPath.Replace("\\miraLix", "").ToString()+@"\Logs\Transfer_FB_To_SQL.log";

        private static string m_strBackupfilePath_Transfer = Application.StartupPath.Replace("\\miraLix", "").ToString() + @"\Logs\Transfer_FB_To_SQL.bak";

        /// <summary>
        /// Writes data to Log file
        /// </summary>
        /// <param name="strData">Message</param>
        /// <param name="intLogType">LogType(Error, Warning, Information)</param>
        /// <param name="blnLogTime">Log current Time</param>
        public static void WriteFile(string strData, LOGTYPE intLogType, bool blnLogTime)
        {
            FileInfo ofileInfo;
            FileInfo ofileInfo_oldLogFile;
            FileStream ofileStream;
            StreamWriter ostreamWriter;
            try
            {
                if (!Directory.Exists(Application.StartupPath.Replace("\\miraLix","").ToString() + "\\Logs"))
                {
                    Directory.CreateDirectory(Application.StartupPath.Replace("\\miraLix", "").ToString() + "\\Logs");
                }
                // A log left at the old place inside miraLix is moved into Logs once, before
                // anything is written.
                if (File.Exists(Application.StartupPath +"\\Migrate_FB_To_SQL.log")) //to support to move the previous log folder of miraLix to Logs
                {
                    // The check looks in the startup folder directly, while
                    // MoveLogFileToLogsFolder rebuilds the source by inserting "\miraLix". The two
                    // paths agree only when the startup folder ends in "\miraLix". Only the main
                    // Migrate log is moved.
                    MoveLogFileToLogsFolder(m_strFilePath);
                }

                // The test ignores case, but Replace removes only the exact spelling "Transfer:".
                // So "TRANSFER:" still selects the Transfer log but keeps its prefix in the text.
                if (strData.ToUpper().Contains("TRANSFER:"))
                {
                    strData = strData.Replace("Transfer:", "");
                    ofileInfo = new FileInfo(m_strFilePath_Transfer);
                    ofileInfo_oldLogFile = new FileInfo(m_strBackupfilePath_Transfer);
                }
                else
                {
                    ofileInfo = new FileInfo(m_strFilePath);
                    ofileInfo_oldLogFile = new FileInfo(m_strBackupfilePath);
                }
                // Once the live file is over 5 MB, it overwrites the single .bak and is deleted,
                // so each log keeps roughly 10 MB of history. The current message then starts a
                // fresh file.
                if (ofileInfo.Exists && ofileInfo.Length > m_clngFiveMB)
                {
                    if (!ofileInfo_oldLogFile.Exists)
                    {
                        ofileStream = new FileStream(ofileInfo_oldLogFile.FullName, FileMode.OpenOrCreate, FileAccess.ReadWrite);

                        ostreamWriter = new StreamWriter(ofileStream);

                        ostreamWriter.Close();

                        ofileStream.Close();

                        ostreamWriter = null;

                        ofileStream = null;
                    }
                    ofileInfo.CopyTo(ofileInfo_oldLogFile.FullName, true);
                    ofileInfo.Delete();
                }



                //Setting the datatype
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

                //Including the current time
                if (blnLogTime == true)
                {
                    // The time is appended after ": " in the current culture's format, for example
                    // "ERR::Drop_SQLDB: ...: <date time>".
                    strData = strData + ": " + DateTime.Now.ToString();
                }

                //Writing the message
                ofileStream = new FileStream(ofileInfo.FullName, FileMode.OpenOrCreate, FileAccess.ReadWrite);

                ostreamWriter = new StreamWriter(ofileStream);

                ostreamWriter.BaseStream.Seek(0, SeekOrigin.End);



                ostreamWriter.Write(strData + Environment.NewLine);

                ostreamWriter.Flush();

                ostreamWriter.Close();

                ofileStream.Close();


                ostreamWriter = null;

                ofileStream = null;
            }
            catch
            {
                // Any failure drops the message silently, including a null strData, which throws
                // at ToUpper inside the try.
                strData = "";

            }

            finally
            {
                ofileInfo = null;
                ofileInfo_oldLogFile = null;
            }
        }

        /// <summary>
        /// Writes the startup details to the log file.
        /// </summary>
        public static void logOpen()
        {
            string strlogdata;
            string strServicePackDetails = "";


            try
            {

                // An empty service pack string is logged as "0".
                if (System.Environment.OSVersion.ServicePack.ToString() == "")
                { strServicePackDetails = "0"; }
                else
                { strServicePackDetails = System.Environment.OSVersion.ServicePack.ToString(); }

                strlogdata = "===========================================================================";
                // LogNoHeader writes the separator line with no type prefix and no time.
                WriteFile(strlogdata, LOGTYPE.LogNoHeader, false);
                strlogdata = "";
                strlogdata = "Firebird to SQL migration Starting";
                // These lines pass false for blnLogTime, and some of them build their own
                // timestamps into the text.
                WriteFile(strlogdata, LOGTYPE.LogInfo, false);
                strlogdata = "";
                strlogdata = "StartingTime=" + DateTime.Now.ToString();
                WriteFile(strlogdata, LOGTYPE.LogInfo, false);
                strlogdata = "";
                strlogdata = "AppPath=" + Application.ExecutablePath + ": " + DateTime.Now.ToString();
                WriteFile(strlogdata, LOGTYPE.LogInfo, false);
                strlogdata = "";
                strlogdata = "AppVersion=" +
                     Application.ProductVersion + ": ProcessID=" +
                     System.Diagnostics.Process.GetCurrentProcess().Id +
                     ": " + DateTime.Now.ToString();
                WriteFile(strlogdata, LOGTYPE.LogInfo, false);
                strlogdata = "";
                strlogdata = "OS Details=Major-" +
                    System.Environment.OSVersion.Version.Major.ToString() +
                    ", Minor-" + System.Environment.OSVersion.Version.Minor.ToString() +
                    ", SP-" +
                    strServicePackDetails +
                    ", Locale-" +
                    System.Windows.Forms.Application.CurrentCulture.LCID.ToString() +
                    ": " + DateTime.Now.ToString();
                WriteFile(strlogdata, LOGTYPE.LogInfo, false);
                strlogdata = "";
                
            }

            catch (Exception ex)
            {

                WriteFile(ex.Message, LOGTYPE.LogError, true);

            }
        }
        /// <summary>
        /// To log the stoptime(Ending tiem)
        /// </summary>
        public static void logClose()
        {
            string strData;
            try
            {
                strData = "ProcessID=" + System.Diagnostics.Process.GetCurrentProcess().Id + ": " + DateTime.Now.ToString();
                WriteFile(strData, LOGTYPE.LogInfo, false);
                strData = "StoppingTime=" + DateTime.Now.ToString();
                WriteFile(strData, LOGTYPE.LogInfo, false);
                strData = "";
                // The NewLine added here, plus the one WriteFile appends, leaves a blank line
                // after each run's footer.
                strData = "##########################################################################" + Environment.NewLine;

                WriteFile(strData, LOGTYPE.LogNoHeader, false);

            }
            catch (Exception ex)
            {
                WriteFile(ex.Message, LOGTYPE.LogError, true);
            }
        }
        //to support the code to move the log file
        public static void MoveLogFileToLogsFolder(string strFilePath)
        {
            try
            {
                // Rebuilds the old path by putting "\miraLix" in front of "\Logs" and then
                // removing "\Logs"; for example C:\App\Logs\x.log becomes C:\App\miraLix\x.log. A
                // path with no "\Logs" makes IndexOf return -1 and Insert throw, and that is
                // swallowed.
                if (File.Exists(strFilePath.Insert(strFilePath.IndexOf("\\Logs"),"\\miraLix").Replace("\\Logs", "").Trim()))
                { File.Move(strFilePath.Insert(strFilePath.IndexOf("\\Logs"), "\\miraLix").Replace("\\Logs", "").Trim(), strFilePath); }
            }
            catch { }
        }
    }
}
