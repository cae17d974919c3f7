/*
 * Appends tagged, optionally timestamped lines to one shared log file, with a single backup file
 * for rollover, in a Logs folder under the startup path after one folder segment is removed from
 * that path. WriteFile is the entry point. It makes sure the Logs folder exists and moves any log
 * and backup still in the startup folder into Logs. It then calls writeDataToLogFile, which rolls
 * the log over when it has grown past the size limit and appends the line. The paths are static
 * and fixed when the class is first used, so every caller writes to the same pair of files.
 */
using System;
using DBCompression;
using System.Windows.Forms;

namespace DBCompression
{
    public class clsLogToFile
    {
        /// <summary>
        /// Rollover threshold in bytes. It is checked before each write, so the log rolls over only
        /// once its length exceeds 3242880 and can end a little above it.
        /// </summary>
        private const long m_clngFiveMB = 3242880;

        /// <summary>
        /// Both paths remove the segment from the startup path, so a startup path P plus that
        /// segment logs to P\Logs\CWS.log.
        /// </summary>
        private static string m_strFilePath = Application.StartupPath.Replace("\\miraLix", "").ToString() + @"\Logs\CWS.log";
        private static string m_strBackupfilePath = Application.StartupPath.Replace("\\miraLix", "").ToString() + @"\Logs\CWS.bak";
        static public bool isDebugMode = false;
             
        /// <summary>
        /// Chooses the prefix that writeDataToLogFile puts on the line: INF::, ERR:: or WAR::, and
        /// no prefix for bcLogNoHeader.
        /// </summary>
        public enum LOGTYPE : int
        {
            bcLogNoHeader = 0,
            bcLogInfo = 1,
            bcLogError = 2,
            bcLogWarning = 3
        }

        public static void WriteFile(string strData, LOGTYPE intLogType, bool blnLogTime)
        {
            string strLine = strData.Trim();

            try
            {
                if (!System.IO.Directory.Exists(Application.StartupPath.Replace("\\miraLix", "").ToString() + @"\Logs"))
                {
                    System.IO.Directory.CreateDirectory(Application.StartupPath.Replace("\\miraLix", "").ToString() + @"\Logs");
                }

                // A CWS.log directly in the startup folder means the older layout is in use, so
                // both the log and the backup are moved from there into Logs. Any failure in this
                // method is swallowed, so WriteFile never throws to its callers.
                if (System.IO.File.Exists(Application.StartupPath + @"\CWS.log"))
                {
                    MoveLogFileToLogsFolder(m_strFilePath);
                    MoveLogFileToLogsFolder(m_strBackupfilePath);
                }  
           
                writeDataToLogFile(m_strFilePath, m_strBackupfilePath, strLine, intLogType, blnLogTime);
            }
            catch (Exception ex)
            {
                strData = "";
            }
        }

        public static void MoveLogFileToLogsFolder(string strFilePath)
        {
            try
            {
                // Rebuilds the old location from the new path. P\Logs\CWS.log becomes
                // P\seg\Logs\CWS.log, where seg is the removed folder segment, and then every
                // \Logs is removed, giving P\seg\CWS.log. File.Move fails if the target already
                // exists, and that failure is ignored.
                if (System.IO.File.Exists(strFilePath.Insert(strFilePath.IndexOf(@"\Logs"), @"\miraLix").Replace(@"\Logs", @"").Trim()))
                { System.IO.File.Move(strFilePath.Insert(strFilePath.IndexOf(@"\Logs"), @"\miraLix").Replace(@"\Logs", @"").Trim(), strFilePath); }
            }
            catch { } 
        }
        public static void writeDataToLogFile(string strLogFilePath, string strBackPath, string strData,
           LOGTYPE intLogType, bool blnLogTime)
        {

			System.IO.FileInfo objFile = new System.IO.FileInfo(strLogFilePath);
            System.IO.FileInfo objbFile = new System.IO.FileInfo(strBackPath);
             
            try
            {
                // Rollover creates an empty backup if there is none, overwrites the backup with
                // the log and deletes the log. Only one generation is kept, and the next write
                // starts a fresh log.
                if (objFile.Exists && objFile.Length > m_clngFiveMB)
                {
                     if (!objbFile.Exists)
                    {
                        System.IO.FileStream objsFS1 = new System.IO.FileStream(strBackPath.ToString(), System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.ReadWrite);
                        System.IO.StreamWriter objsSW1 = new System.IO.StreamWriter(objsFS1);
                        objsSW1.Close();
                        objsFS1.Close();
                    }
                    objFile.CopyTo(strBackPath, true);
                    objFile.Delete();
                }
          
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

                // The timestamp goes after the text in the current culture's date format, so a
                // line reads "ERR::disk full: " followed by the date.
                if (blnLogTime)
                {
                    strData = strData + ": " + DateTime.Now.ToString();
                }

                // OpenOrCreate followed by a seek to the end appends to the file without
                // truncating what is already there.
                System.IO.FileStream objFS = new System.IO.FileStream(strLogFilePath, System.IO.FileMode.OpenOrCreate,
                    System.IO.FileAccess.ReadWrite);
                System.IO.StreamWriter objSW = new System.IO.StreamWriter(objFS);

                objSW.BaseStream.Seek(0, System.IO.SeekOrigin.End);
                objSW.Write(strData + Environment.NewLine);

                objSW.Flush();
                objSW.Close();
                objFS.Close();

                return;
            }
            catch (Exception ex)
            {
                 // Write failures are shown in a message box instead of being thrown to the
                 // caller.
                 System.Windows.Forms.MessageBox.Show(ex.Message.ToString());
            }
            finally
            {
                objFile = null;
                objbFile = null;
            }
        }
    }
}
