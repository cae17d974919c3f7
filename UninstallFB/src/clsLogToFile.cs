/*
 * Appends one line of text to a log file, optionally adding a level prefix and a timestamp. A
 * custom en-US culture fixes the date and time format, so timestamps look the same whatever the
 * machine's regional settings are. On any failure the message is printed to the console and the
 * method then waits for a line of console input before returning.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Globalization;

namespace UninstallFB
{
    public class clsLogToFile
    {
        private const long m_clngOneMB = 1048576L;

        /// <summary>
        /// strStartUp_Path is the full path of the log file, not a folder. The file is created if
        /// it does not exist.
        /// </summary>
        public static void WriteFile(string strData, LOGTYPE intLogType, bool blnLogTime, string strStartUp_Path)
        {
            CultureInfo myCulture = null;
            DateTime today;
            string strToday = "";
            DateTimeFormatInfo myDTFI = null;
            FileStream objFileStream = null;
            StreamWriter objStreamWrite = null;
            try
            {
                myCulture = new CultureInfo("en-US");
                myDTFI = new DateTimeFormatInfo();
                myDTFI.ShortDatePattern = "MM/dd/yyyy";
                myDTFI.LongTimePattern = "hh:mm:ss tt";
                myDTFI.ShortTimePattern = "hh:mm:ss tt";
                myDTFI.DateSeparator = "/";
                myDTFI.TimeSeparator = ":";
                myCulture.DateTimeFormat = myDTFI;

                String strLogPath = strStartUp_Path;
                FileInfo objFileInfo = new FileInfo(strLogPath);

                // bcLogNoHeader, or any other value, matches none of these branches, and the text
                // is written without a prefix.
                if (intLogType == LOGTYPE.bcLogInfo)
                {
                    strData = ("INF::" + strData);
                }
                else if (intLogType == LOGTYPE.bcLogWarning)
                {
                    strData = ("WAR::" + strData);
                }
                else if (intLogType == LOGTYPE.bcLogError)
                {
                    strData = ("ERR::" + strData);
                }

                today = DateTime.Parse(DateTime.Now.ToString(), System.Globalization.CultureInfo.CurrentCulture);
                // Format "g" combines ShortDatePattern and ShortTimePattern. It gives a
                // month/day/year date followed by a 12-hour time with seconds and AM or PM.
                strToday = today.ToString("g", myCulture);

                if (blnLogTime == true)
                {
                    // The timestamp is placed after the message, as in "INF::Started: " followed
                    // by the formatted time.
                    strData = (strData + ": " + strToday);
                }

                objFileStream = new FileStream(strLogPath, FileMode.OpenOrCreate, FileAccess.ReadWrite);
                objStreamWrite = new StreamWriter(objFileStream);
                // A stream opened with OpenOrCreate starts at position 0. Seeking to the end makes
                // the write append to the file instead of overwriting its existing content.
                objStreamWrite.BaseStream.Seek(0, SeekOrigin.End);
                objStreamWrite.Write(strData + Environment.NewLine);
                objStreamWrite.Flush();
                objStreamWrite.Close();
                objFileStream.Close();

                objStreamWrite = null;
                objFileStream = null;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                Console.ReadLine();
                strData = "";
            }
            finally
            {
                myCulture = null;
                myDTFI = null;
                objFileStream = null;
                objStreamWrite = null;
            }
        }

        /// <summary>
        /// Loại dữ liệu log
        /// </summary>
        public enum LOGTYPE
        {
            bcLogNoHeader = 0,
            bcLogInfo = 1,
            bcLogError = 2,
            bcLogWarning = 3
        }
    }
}
