/*
 * Writes timestamped text lines into log files under a Logs folder beside the application. There
 * are three logs: the main console log, a user activity log and a category lookup log. WriteFile
 * is the single writer. It picks the target file from markers in the text, moves the file to a
 * .bak copy once it passes one megabyte, adds a severity prefix and appends the line. logOpen,
 * logClose, WriteSolutionInfoLog and WriteIntoLogFile build startup, shutdown and solution summary
 * lines and hand them to WriteFile. CheckDebugMode and checkUserActivityMode read registry
 * switches that decide whether debug and user activity lines are written at all.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Win32;
using System.Windows.Forms;
using System.Data.Odbc;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Data;
using System.Runtime.InteropServices;

namespace BelreRix
{
    /// <summary>
    /// Holds only static members, so every caller in the process shares the same target paths and
    /// debug flag.
    /// </summary>
    public class clsLogToFile
    {
        /// <summary>
        /// Set by CheckDebugMode and read by WriteFile. When the registry read fails it keeps
        /// whatever value it had before.
        /// </summary>
        public static bool isDebugMode = false;
        /// <summary>
        /// Rotation threshold in bytes (1024 * 1024). A log is moved to its backup only once its
        /// length is strictly greater than this.
        /// </summary>
        private const long m_clngOneMB = 1048576;
        /// <summary>
        /// These two paths are overwritten on every WriteFile call. The static initial value is
        /// never used for writing.
        /// </summary>
        private static string m_strFilePath = "";
        private static string m_strBackupfilePath = "";
        /// <summary>
        /// Removing "\cwConsole" from the startup folder places the logs in the parent's Logs
        /// folder: a startup path of X\cwConsole gives X\Logs\CWUserActivity.log. Every occurrence
        /// of that segment is removed.
        /// </summary>
        private static string m_strUserAtyFilePath = Application.StartupPath.Replace("\\cwConsole", "").ToString() + "\\Logs\\CWUserActivity.log";
        private static string m_struserAtyBackupPath = Application.StartupPath.Replace("\\cwConsole", "").ToString() + "\\Logs\\CWUserActivity.bak";
        private static string m_komodialookupPath = Application.StartupPath.Replace("\\cwConsole", "").ToString() + "\\Logs\\CWKomodiaLookUp.log";
        private static string m_komodialookupBackupPath = Application.StartupPath.Replace("\\cwConsole", "").ToString() + "\\Logs\\CWKomodiaLookUp.bak";

        /// <summary>
        /// Severity chosen by the caller. WriteFile turns Info, Error and Warning into an INF::,
        /// ERR:: or WAR:: prefix, and bcLogNoHeader adds no prefix.
        /// </summary>
        public enum LOGTYPE
        {
            bcLogNoHeader = 0,
            bcLogInfo = 1,
            bcLogError = 2,
            bcLogWarning = 3
        }

        //===============================================================================
        //' METHOD:           WriteFile()
        //'PURPOSE:
        //'************************************************************************************
        //'DESCRIPTION:
        //'This function writes a line into CWCon.log, the user activity log or the
        //'category lookup log, moving the file to its backup when it grows too large
        //'PARAMETERS:    
        //'************************************************************************************
        //'RETURN VALUE:
        //'                     
        //===============================================================================
        /// <summary>
        /// The two-argument form the callers use: the entry carries its time.
        /// </summary>
        public static void WriteFile(string strData, LOGTYPE intLogType)
        {
            // Passes true so the formatted current time is appended, for example "INF::text:
            // MM/dd/yyyy hh:mm:ss tt".
            WriteFile(strData, intLogType, true);
        }

        /// <summary>
        /// Never throws. Any failure is caught and swallowed, so a line that cannot be written is
        /// silently lost.
        /// </summary>
        public static void WriteFile(string strData, LOGTYPE intLogType, bool blnLogTime)
        {
            System.IO.FileInfo objFile = null;
            System.IO.FileInfo objBackupFile = null;
            System.Globalization.CultureInfo objCultureInfo = null;
            DateTime dtDate;
            string strTime = "";
            System.Globalization.DateTimeFormatInfo objDateTimeFormatInfo = null;

            System.IO.FileStream objStream = null;
            System.IO.StreamWriter objWriter = null;

            try
            {
                // Resets the shared target to CWCon.log on each call, because an earlier user
                // activity or CATLOOKUP line may have left the static fields pointing elsewhere.
                m_strFilePath = Application.StartupPath.Replace("\\cwConsole", "").ToString() + "\\Logs\\CWCon.log";
                m_strBackupfilePath = Application.StartupPath.Replace("\\cwConsole", "").ToString() + "\\Logs\\CWCon.bak";

                // The en-US culture gets a custom short date and time pattern, so the "g" format
                // below yields a fixed MM/dd/yyyy hh:mm:ss tt shape whatever the machine's locale.
                objCultureInfo = new System.Globalization.CultureInfo("en-US");
                objDateTimeFormatInfo = new System.Globalization.DateTimeFormatInfo();
                objDateTimeFormatInfo.ShortDatePattern = "MM/dd/yyyy";
                objDateTimeFormatInfo.LongTimePattern = "hh:mm:ss tt";
                objDateTimeFormatInfo.ShortTimePattern = "hh:mm:ss tt";
                objDateTimeFormatInfo.DateSeparator = "/";
                objDateTimeFormatInfo.TimeSeparator = ":";
                objCultureInfo.DateTimeFormat = objDateTimeFormatInfo;

                // Creates the Logs folder on first use so that the FileStream below can create the
                // log file.
                if ((System.IO.Directory.Exists(Application.StartupPath.Replace("\\cwConsole", "").ToString() + "\\Logs")) == false)
                {
                    System.IO.Directory.CreateDirectory(Application.StartupPath.Replace("\\cwConsole", "").ToString() + "\\Logs");
                }

                // Any text containing "debug" in any letter case counts as a debug line. It
                // re-reads the registry Trace switch on every such call and is dropped unless that
                // switch is on.
                if (strData.ToUpper().Contains("DEBUG") == true)
                {
                    CheckDebugMode();
                    //CHECK DEBUG MODE Value in Registry
                    if (isDebugMode == false)
                    {
                        return;
                    }
                }

                // A case-insensitive match on "UTY" anywhere in the text routes the line to the
                // user activity log. If that log is disabled in the registry, the line is dropped
                // entirely rather than falling back to CWCon.log.
                if (strData.ToUpper().Contains("UTY") == true)
                {
                    if (checkUserActivityMode() == false)
                    {
                        return;
                    }
                    m_strFilePath = m_strUserAtyFilePath;
                    m_strBackupfilePath = m_struserAtyBackupPath;
                }
                // Checked after the UTY test, so text that matches both markers ends up in the
                // CATLOOKUP log.
                if (strData.ToUpper().Contains("CATLOOKUP::") == true)
                {
                    m_strFilePath = m_komodialookupPath;
                    m_strBackupfilePath = m_komodialookupBackupPath;
                }

                // All marker checks run on the caller's raw text before the severity prefix is
                // added, so the prefix cannot affect routing.
                objFile = new System.IO.FileInfo(m_strFilePath);
                objBackupFile = new System.IO.FileInfo(m_strBackupfilePath);

                // Rotation happens before the write. A file of 1048577 bytes is copied over the
                // .bak file and deleted, and the new line then starts a fresh log. Only one
                // generation of backup is kept.
                if ((objFile.Exists == true && objFile.Length > m_clngOneMB))
                {
                    // Creates an empty backup file if none exists yet. The CopyTo below then
                    // overwrites it because overwrite is true.
                    if ((objBackupFile.Exists == false))
                    {
                        System.IO.FileStream objBackupStream = new System.IO.FileStream(m_strBackupfilePath, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.ReadWrite);
                        System.IO.StreamWriter objBackupWriter = new System.IO.StreamWriter(objBackupStream);
                        objBackupWriter.Close();
                        objBackupStream.Close();
                        objBackupWriter = null;
                        objBackupStream = null;
                    }
                    objFile.CopyTo(m_strBackupfilePath, true);
                    objFile.Delete();
                }

                // Values other than Info, Warning and Error, including bcLogNoHeader, leave the
                // text unprefixed.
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

                // Round-trips the current time through its own current-culture string. This drops
                // the fractional seconds before it is reformatted.
                dtDate = DateTime.Parse(DateTime.Now.ToString(), System.Globalization.CultureInfo.CurrentCulture);
                
                // "g" combines ShortDatePattern and ShortTimePattern from the custom format,
                // giving a value such as "MM/dd/yyyy hh:mm:ss tt" with a 12-hour clock.
                strTime = dtDate.ToString("g", objCultureInfo);

                // Callers that already embed the time in the text pass false to avoid a second
                // timestamp.
                if (blnLogTime == true)
                {
                    strData = strData + ": " + strTime;
                }

                // OpenOrCreate followed by a seek to the end gives append behaviour. Without the
                // seek, the text would overwrite the start of an existing file.
                objStream = new System.IO.FileStream(m_strFilePath, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.ReadWrite);
                objWriter = new System.IO.StreamWriter(objStream);
                objWriter.BaseStream.Seek(0, System.IO.SeekOrigin.End);
                objWriter.Write(strData + Environment.NewLine);
                objWriter.Flush();
                objWriter.Close();
                objStream.Close();
                objWriter = null;
                objStream = null;
            }
            catch
            {
                // Swallows the error. The caller gets no signal that the line was not written.
                strData = "";
            }
            finally
            {
                objFile = null;
                objBackupFile = null;
                objCultureInfo = null;
                objDateTimeFormatInfo = null;
                objStream = null;
                objWriter = null;
            }
        }

        //===============================================================================
        //' METHOD:           checkUserActivityMode()
        //'PURPOSE:
        //'************************************************************************************
        //'DESCRIPTION:
        //'Identifies whether the user activity logger is enabled in the registry
        //'PARAMETERS:    
        //'************************************************************************************
        //'RETURN VALUE:
        //'                     
        //===============================================================================

        private static bool checkUserActivityMode()
        {
            // Returns true only when the UserActivityTrace registry value reads exactly "1". A
            // missing key, a different value or any exception all give false.
            string strValue = null;
            RegistryKey objreg;
            bool isEnabled = false;
            try
            {
                
                {
                    // The registry key is Config.g_strRegistryPath with "cwConsole" replaced by
                    // "miraLix". CheckDebugMode uses the same key.
                    objreg = Registry.LocalMachine.OpenSubKey(Config.g_strRegistryPath.Replace("cwConsole", "miraLix"));
                    strValue = objreg.GetValue("UserActivityTrace").ToString();
                    
                        // Only the exact string "1" enables logging, so values such as "true" or "
                        // 1" count as disabled.
                        if ((strValue != null))
                        {
                            if ((strValue == "1"))
                            {
                                isEnabled = true;
                            }
                            else
                            {
                                isEnabled = false;
                            }
                        }
                        else
                        {
                            // This branch tries to seed UserActivityTrace with "0" so that the
                            // value exists afterwards.
                            objreg = Registry.LocalMachine.OpenSubKey(Config.g_strRegistryPath.Replace("cwConsole", "miraLix"));
                            objreg.SetValue("UserActivityTrace", "0");
                            objreg.Close();
                        }
                    
                }
            }
            catch (Exception)
            {
                // Errors are ignored here, which leaves isEnabled at its initial false.
                strValue = "";
            }
            finally
            {
                objreg = null;
            }
            return isEnabled;
        }

        //===============================================================================
        //' METHOD:           logOpen()
        //'PURPOSE:
        //'************************************************************************************
        //'DESCRIPTION:
        //'This function writes the start up details into CWCon.log file
        //'PARAMETERS:    
        //'************************************************************************************
        //'RETURN VALUE:
        //'                     
        //===============================================================================
        public static void logOpen()
        {
            string strData;
            string strServicePack = "";
            System.Globalization.CultureInfo objCultureInfo = null;
            DateTime dtDate;
            string strTime = "";
            System.Globalization.DateTimeFormatInfo objDateTimeFormatInfo = null;
            System.Net.IPHostEntry ips = null;
            System.Net.IPAddress ipv4 = null;

            try
            {
                // Builds one timestamp up front, and every startup line below embeds that same
                // time.
                objCultureInfo = new System.Globalization.CultureInfo("en-US");
                objDateTimeFormatInfo = new System.Globalization.DateTimeFormatInfo();
                objDateTimeFormatInfo.ShortDatePattern = "MM/dd/yyyy";
                objDateTimeFormatInfo.LongTimePattern = "hh:mm:ss tt";
                objDateTimeFormatInfo.ShortTimePattern = "hh:mm:ss tt";
                objDateTimeFormatInfo.DateSeparator = "/";
                objDateTimeFormatInfo.TimeSeparator = ":";
                objCultureInfo.DateTimeFormat = objDateTimeFormatInfo;

                var dateTimeNow = DateTime.Now;

                // The same parse-and-reformat step as in WriteFile: it drops sub-second precision
                // before formatting with the en-US pattern.
                dtDate = DateTime.Parse(dateTimeNow.ToString(), System.Globalization.CultureInfo.CurrentCulture);
                strTime = dtDate.ToString("g", objCultureInfo);
                // Resolves this machine's host entry so that an IPv4 address can be picked for the
                // "Computer Name" line.
                ips = System.Net.Dns.GetHostEntry(System.Environment.MachineName);
                ipv4 = socketConsole.getIPv4(ips);

                // An empty service pack string is logged as "0", so the OS details line always has
                // a value after "SP-".
                if (Environment.OSVersion.ServicePack.ToString() == "")
                {
                    strServicePack = "0";
                }
                else
                {
                    strServicePack = Environment.OSVersion.ServicePack.ToString();
                }

                // The separator is written without a prefix or time to mark the start of a session
                // block in CWCon.log.
                strData = "===========================================================================";
                WriteFile(strData, LOGTYPE.bcLogNoHeader, false);

                strData = "";

                strData = "";
                // Info lines are written with blnLogTime false because each already carries
                // strTime. They come out as "INF::StartingTime=<time>" and so on.
                strData = "StartingTime=" + strTime;
                WriteFile(strData, LOGTYPE.bcLogInfo, false);

                strData = "";
                strData = "AppPath=" + Application.ExecutablePath + ": " + strTime;
                WriteFile(strData, LOGTYPE.bcLogInfo, false);


                strData = "Computer Name=" + System.Environment.MachineName + "  IP=" + ipv4.ToString() + ": " + strTime;
                WriteFile(strData, LOGTYPE.bcLogInfo, false);

                strData = "";
                // Includes the process ID so that this session's lines can be matched with the
                // ProcessID line that logClose writes.
                strData = "AppVersion=" + Application.ProductVersion + "  Console Version=" + registry.getConsoleVersionFromReg + ": ProcessID=" + Process.GetCurrentProcess().Id + ": " + strTime ;
                WriteFile(strData, LOGTYPE.bcLogInfo, false);

                strData = "";
                strData = "OS Details=Major-" + Environment.OSVersion.Version.Major + ", Minor-" + Environment.OSVersion.Version.Minor + ", SP-" + strServicePack + ", Locale-" + Application.CurrentCulture.LCID.ToString() + ": " + strTime;
                WriteFile(strData, LOGTYPE.bcLogInfo, false);

                strData = "";


            }
            catch (Exception exp)
            {
                // If any step fails, the lines already written stay in the log, and the error
                // message is logged with the current time.
                WriteFile(exp.Message, LOGTYPE.bcLogError, true);
            }
            finally
            {
                objDateTimeFormatInfo = null;
                objCultureInfo = null;
                ips = null;
                ipv4 = null;
            }
        }

        //===============================================================================
        //' METHOD:           SolutionInfo()
        //'PURPOSE:
        //'************************************************************************************
        //'DESCRIPTION:
        //'This function builds the list of registered solutions with their file versions
        //'PARAMETERS:    
        //'************************************************************************************
        //'RETURN VALUE:
        //'                     
        //===============================================================================
        public static string SolutionInfo()
        {
            // Builds a comma-separated summary of registered solutions with their file versions,
            // for example "AP-1(ver), BR-1(ver)", or "No Solutions" when none is registered.
            string strSolutionInfo = "";
            registration objreg = null;
            CWPluginManager objCWPluginManager = null;
            BelreRix.Options objoptions = null;
            string mode = "";
            int count = 0;
            try
            {
                // Solution indexes 0 to 3 are passed to both RegistrationCheck and
                // GetSolutionFileVersion. A solution is listed only when RegistrationCheck returns
                // exactly 1.
                objreg = new registration();
                objCWPluginManager = new BelreRix.CWPluginManager();
                objoptions = new Options();

                var apIndex = 0;
                var bcBaseIndex = 1;


                //AP
                if (objreg.RegistrationCheck(apIndex) == 1)
                {
                    // Every entry is added with a trailing ", ". The ternary gives the same text
                    // whether or not the string is empty, and the tail is trimmed or followed by
                    // the mode at the end.
                    strSolutionInfo = strSolutionInfo == "" ? "AP-1(" + objCWPluginManager.GetSolutionFileVersion(apIndex) + "), " : strSolutionInfo + "AP-1(" + objCWPluginManager.GetSolutionFileVersion(apIndex) + "), ";
                    count = count + 1;
                }

                //BC
                if (objreg.RegistrationCheck(bcBaseIndex) == 1)
                {
                    strSolutionInfo = strSolutionInfo == "" ? "BC-1(" + objCWPluginManager.GetSolutionFileVersion(bcBaseIndex) + "), " : strSolutionInfo + "BC-1(" + objCWPluginManager.GetSolutionFileVersion(bcBaseIndex) + "), ";
                    // Records the mode text only when BC is registered. An app mode of 0 means PC,
                    // and any other value means User.
                    if (objoptions.getAppMode() == 0)
                    {
                        mode = "BC Mode-PC";
                    }
                    else
                    {
                        mode = "BC Mode-User";
                    }
                    count = count + 1;
                    //Log CloudFilter if BC is registered and category subscription exist
                    if (objreg.CheckCategorySubscriptionExist())
                    {
                        strSolutionInfo = strSolutionInfo == "" ? "CF-1(" + objCWPluginManager.GetSolutionFileVersion(bcBaseIndex) + "), " : strSolutionInfo + "CF-1(" + objCWPluginManager.GetSolutionFileVersion(bcBaseIndex) + "), ";
                        count = count + 1;
                    }
                }

                //BR
                if (objreg.RegistrationCheck(2) == 1)
                {

                    // BR and PM are written with the literal indexes 2 and 3.
                    strSolutionInfo = strSolutionInfo == "" ? "BR-1(" + objCWPluginManager.GetSolutionFileVersion(2) + "), " : strSolutionInfo + "BR-1(" + objCWPluginManager.GetSolutionFileVersion(2) + "), ";
                    count = count + 1;
                }

                //PM
                if (objreg.RegistrationCheck(3) == 1)
                {
                    strSolutionInfo = strSolutionInfo == "" ? "PM-1(" + objCWPluginManager.GetSolutionFileVersion(3) + "), " : strSolutionInfo + "PM-1(" + objCWPluginManager.GetSolutionFileVersion(3) + "), ";
                    count = count + 1;
                }

                // count is 0 only when nothing was registered, so the string is still empty and
                // gets replaced.
                if (count == 0)
                {
                    strSolutionInfo = "No Solutions";
                }
                else if (mode != "")
                {
                    // When BC was registered, the mode follows the trailing ", ", as in "AP-1(x),
                    // BC-1(y), BC Mode-PC", so no trimming is needed.
                    strSolutionInfo = strSolutionInfo + mode;
                }
                else if (strSolutionInfo.Length > 3)
                {
                    // Without a mode, the last ", " is removed. "PM-1(z), " has length 9, so 2
                    // characters are cut from index 7, leaving "PM-1(z)".
                    strSolutionInfo = strSolutionInfo.Remove(strSolutionInfo.Length - 2, 2);
                }
            }
            catch (Exception exp)
            {
                // Logs the HRESULT and message and then still returns whatever was built before
                // the failure, possibly an untrimmed or empty string.
                WriteFile(Marshal.GetHRForException(exp) + ": " + exp.Message, LOGTYPE.bcLogError, true);
            }
            finally
            {
                objreg = null;
                objCWPluginManager = null;

                objoptions = null;
            }
            return strSolutionInfo;
        }

        //===============================================================================
        //' METHOD:           logClose()
        //'PURPOSE:
        //'************************************************************************************
        //'DESCRIPTION:
        //'This function writes the closing details into CWCon.log file
        //'PARAMETERS:    
        //'************************************************************************************
        //'RETURN VALUE:
        //'                     
        //===============================================================================       
        public static void logClose()
        {
            string strData;
            System.Globalization.CultureInfo objCultureInfo = null;
            DateTime dtDate;
            string strTime = "";
            System.Globalization.DateTimeFormatInfo objDateTimeFormatInfo = null;

            try
            {
                objCultureInfo = new System.Globalization.CultureInfo("en-US");
                objDateTimeFormatInfo = new System.Globalization.DateTimeFormatInfo();
                objDateTimeFormatInfo.ShortDatePattern = "MM/dd/yyyy";
                objDateTimeFormatInfo.LongTimePattern = "hh:mm:ss tt";
                objDateTimeFormatInfo.ShortTimePattern = "hh:mm:ss tt";
                objDateTimeFormatInfo.DateSeparator = "/";
                objDateTimeFormatInfo.TimeSeparator = ":";
                objCultureInfo.DateTimeFormat = objDateTimeFormatInfo;

                // One timestamp is shared by both closing lines.
                dtDate = DateTime.Parse(DateTime.Now.ToString(), System.Globalization.CultureInfo.CurrentCulture);
                strTime = dtDate.ToString("g", objCultureInfo);

                strData = "";
                strData = "ProcessID=" + Process.GetCurrentProcess().Id + ": " + strTime;
                WriteFile(strData, LOGTYPE.bcLogInfo, false);

                strData = "";
                strData = "StoppingTime=" + strTime;
                WriteFile(strData, LOGTYPE.bcLogInfo, false);

                strData = "";
                // The extra newline after the closing separator leaves a blank line between one
                // session block and the next.
                strData = "##########################################################################" + System.Environment.NewLine;
                WriteFile(strData, LOGTYPE.bcLogNoHeader, false);
            }
            catch(Exception ex)
            {
                WriteFile(ex.Message, LOGTYPE.bcLogError, true);
                // Unlike the other helpers, this method logs the error and then rethrows it to the
                // caller.
                throw ex;
            }
            finally
            {
                objCultureInfo = null;
                objDateTimeFormatInfo = null;
            }
        }
     

        /// <summary>
        /// Writes one "INF::Solution Info=&lt;summary&gt;: &lt;time&gt;" line. SolutionInfo handles
        /// its own errors, so a failure there still produces a line with whatever summary was
        /// built.
        /// </summary>
        public static void WriteSolutionInfoLog()
        {
            string strData = null;
            System.Globalization.CultureInfo objCultureInfo = null;
            DateTime dtDate;
            string strTime = "";
            System.Globalization.DateTimeFormatInfo objDateTimeFormatInfo = null;
            try
            {
                objCultureInfo = new System.Globalization.CultureInfo("en-US");
                objDateTimeFormatInfo = new System.Globalization.DateTimeFormatInfo();
                objDateTimeFormatInfo.ShortDatePattern = "MM/dd/yyyy";
                objDateTimeFormatInfo.LongTimePattern = "hh:mm:ss tt";
                objDateTimeFormatInfo.ShortTimePattern = "hh:mm:ss tt";
                objDateTimeFormatInfo.DateSeparator = "/";
                objDateTimeFormatInfo.TimeSeparator = ":";
                objCultureInfo.DateTimeFormat = objDateTimeFormatInfo;

                dtDate = DateTime.Parse(DateTime.Now.ToString(), System.Globalization.CultureInfo.CurrentCulture);
                strTime = dtDate.ToString("g", objCultureInfo);

                // The time is embedded in the text here, so WriteFile is asked not to add another
                // one.
                strData = "Solution Info=" + clsLogToFile.SolutionInfo() + ": " + strTime;
                WriteFile(strData, LOGTYPE.bcLogInfo, false);

                strData = "";
            }
            catch (Exception exp)
            {
                WriteFile(Marshal.GetHRForException(exp) + ": " + exp.Message, LOGTYPE.bcLogError, true);
            }
            finally
            {
                objCultureInfo = null;
                objDateTimeFormatInfo = null;
            }
        }

        //===============================================================================
        //' METHOD:           WriteIntoLogFile()
        //'PURPOSE:
        //'************************************************************************************
        //'DESCRIPTION:
        //'This function constructs the string which has to be logged into logPath
        //'PARAMETERS:    
        //' strValue: string value which has to logged with Date and Time
        //'************************************************************************************
        //'RETURN VALUE:
        //'                     
        //===============================================================================     
        public static void WriteIntoLogFile(string strValue)
        {
            string strData = null;
            System.Globalization.CultureInfo objCultureInfo = null;
            DateTime dtDate;
            string strTime = "";
            System.Globalization.DateTimeFormatInfo objDateTimeFormatInfo = null;
            try
            {
                objCultureInfo = new System.Globalization.CultureInfo("en-US");
                objDateTimeFormatInfo = new System.Globalization.DateTimeFormatInfo();
                objDateTimeFormatInfo.ShortDatePattern = "MM/dd/yyyy";
                objDateTimeFormatInfo.LongTimePattern = "hh:mm:ss tt";
                objDateTimeFormatInfo.ShortTimePattern = "hh:mm:ss tt";
                objDateTimeFormatInfo.DateSeparator = "/";
                objDateTimeFormatInfo.TimeSeparator = ":";
                objCultureInfo.DateTimeFormat = objDateTimeFormatInfo;

                dtDate = DateTime.Parse(DateTime.Now.ToString(), System.Globalization.CultureInfo.CurrentCulture);
                strTime = dtDate.ToString("g", objCultureInfo);

                // Appends the current time to the caller's text and logs it as Info. A value
                // containing "debug" or "UTY" is still filtered or rerouted by WriteFile.
                strData = strValue + ": " + strTime;
                WriteFile(strData, LOGTYPE.bcLogInfo, false);

                strData = "";
            }
            catch (Exception exp)
            {
                // The error is logged with its HRESULT and is not rethrown.
                WriteFile(Marshal.GetHRForException(exp) + ": " + exp.Message, LOGTYPE.bcLogError, true);
            }
            finally
            {
                objCultureInfo = null;
                objDateTimeFormatInfo = null;
            }
        }

        //===============================================================================
        //' METHOD:           CheckDebugMode()
        //'PURPOSE:
        //'************************************************************************************
        //'DESCRIPTION:
        //'Reads the Trace value from the registry and sets isDebugMode accordingly
        //'PARAMETERS:    
        //'************************************************************************************
        //'RETURN VALUE:
        //'                     
        //==============================================================================     
        public static void CheckDebugMode()
        {
            string strValue = null;
            RegistryKey objreg;
            try
            {
                // Reads the Trace value from the same registry key as checkUserActivityMode. Every
                // exception is caught below, leaving isDebugMode unchanged.
                objreg = Registry.LocalMachine.OpenSubKey(Config.g_strRegistryPath.Replace("cwConsole", "miraLix"));
                strValue = objreg.GetValue("Trace").ToString();

                // Only the exact string "1" turns debug logging on. Any other value turns it off.
                if ((strValue != null))
                {
                    if ((strValue == "1"))
                    {
                        isDebugMode = true;
                    }
                    else
                    {
                        isDebugMode = false;
                    }
                }
                else
                {
                    // This branch tries to seed the Trace value with "0".
                    objreg = Registry.LocalMachine.OpenSubKey(Config.g_strRegistryPath.Replace("cwConsole", "miraLix"));
                    objreg.SetValue("Trace", "0");
                    objreg.Close();
                }
            }
            catch (Exception)
            {
                // A missing key or value ends up here, so isDebugMode keeps its previous value,
                // which starts as false.
                strValue = "";
            }
            finally
            {
                objreg = null;
            }
        }


    }
}
