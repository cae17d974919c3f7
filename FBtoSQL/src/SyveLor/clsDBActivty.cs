/*
 * Checks and controls Windows services, probes the SQL Server and Firebird databases for data, and
 * prepares a migration run. Before each database probe it sets Config.g_isdbFBorSQL, because the
 * shared GeneralMethods helpers decide from that flag which database they target. It warns the
 * user with a time estimate based on the size of the old database file. It can also recreate the
 * SQL database by clearing a registry flag and launching CWSM.exe. Most methods log failures
 * through clsLogToFile and return a default result instead of throwing.
 */
using System;
using System.Windows.Forms;
using System.ServiceProcess;
using System.Data;
using Microsoft.Win32;
using System.IO;
using FirebirdSql.Data.FirebirdClient;
using FBtoSQL;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace SyveLor
{
    public class clsDBActivty
    {


        private System.Windows.Forms.Timer tmr_CheckSQL_DBStatus = new Timer();


        /********************************************************************************
        ** Function Name        : checkSQLDBExists
        ** Purpose              : To check whether the SQL database has been created or not
        ** Returns              : bool
        *********************************************************************************/

        public static bool checkSQLDBExists()
        {
            // Points the helpers at the configured database type for this probe only. The flag is
            // reset to 0 on every return, so callers must set it again before they query SQL
            // Server.
            Config.g_isdbFBorSQL = Config.g_intDataBaseType;
            GeneralMethods objDB = new GeneralMethods();
            GeneralMethods objGM = new GeneralMethods();
            bool blnSQLDBExists = false;

            try
            {
                // The result is whatever dbOpen reports. An exception from opening or closing is
                // logged and counts as the database not existing.
                blnSQLDBExists = objGM.dbOpen();
                objGM.dbClose();
            }
            catch (Exception ex)
            {
                blnSQLDBExists = false;
                clsLogToFile.WriteFile("Connection to database failed in SQL Server." + Environment.NewLine + ex.Message + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
            }

            Config.g_isdbFBorSQL = 0;
            return blnSQLDBExists;
        }




        /********************************************************************************
        ** Function Name        : CheckforServiceInstance
        ** Purpose              : To check whether the server is installed or not
        ** Returns              : bool
        *********************************************************************************/

        public static bool CheckforServiceInstance(string serviceName)
        {
            bool isExist = false;
            try
            {
                // Lists every service installed on the local machine. A matching name counts as
                // installed, whatever the service's state.
                ServiceController[] services = ServiceController.GetServices();
                foreach (ServiceController service in services)
                {
                    // Names are compared case-insensitively and ignoring surrounding spaces on
                    // both sides, so " MIRALIX" matches "miraLix". An enumeration failure is
                    // logged and reported as not installed.
                    if (service.ServiceName.ToLower().Trim() == serviceName.ToLower().Trim())
                    {
                        isExist = true;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                // Logs the HRESULT of the exception, then the message and stack trace. The method
                // then returns false.
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) +": "+ ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
            }

            return isExist;

        }


        /********************************************************************************
     ** Function Name        : CheckServiceStatus
     ** Purpose              : To check if thier is a service running
     ** Returns              : bool
     *********************************************************************************/

        public static bool CheckServiceStatus(string serviceName)
        {
            bool isExist = false;
            try
            {

                ServiceController[] services = ServiceController.GetServices();
                foreach (ServiceController service in services)
                {
                    // Only a Running status counts. A service that is installed but stopped,
                    // paused or still starting gives false, the same as a missing service or a
                    // failed enumeration.
                    if (service.ServiceName.ToLower().Trim() == serviceName.ToLower().Trim() && service.Status == ServiceControllerStatus.Running)
                    {
                        isExist = true;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
            }
            return isExist;

        }


        /********************************************************************************
* Function Name        : CloseThisWindow
* Purpose              : To close this application
* Returns              : N.A
*********************************************************************************/
        public static void CloseThisWindow(string strMessage)
        {
            // The message box is modal, so the log write and the exit happen only after the user
            // dismisses it.
            MessageBox.Show(strMessage, "BelreRix", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            clsLogToFile.WriteFile(strMessage, clsLogToFile.LOGTYPE.LogWarning, true);
            // Application.Exit asks the WinForms message loops to end. It does not stop the
            // calling code at once.
            Application.Exit();
        }

        /********************************************************************************
         * Function Name        : msgVersionConflict
         * Purpose              : To Display server version conflict related message
         * Returns              : N.A
        *********************************************************************************/

        public static void msgVersionConflict(string strTitle, string strBody, string strMessage)
        {
            // The button caption is a static member of frmShowMessage, so it must be set before
            // Show is called.
            CustomMessageBox.frmShowMessage.strFirstButtonText = "OK";
            CustomMessageBox.frmShowMessage.Show(strTitle, strBody, "BelreRix", CustomMessageBox.frmShowMessage.enumMessageIcon.Message, CustomMessageBox.frmShowMessage.enumMessageButton.OKOnly);
            clsLogToFile.WriteFile(strMessage, clsLogToFile.LOGTYPE.LogWarning, true);
            // Before exiting, the registry DBType is set back to 0 and CWSM is launched with the
            // argument "-invokeCWSM 3". Both calls catch and log their own errors, so a failure in
            // either one does not prevent the exit.
            clsDBActivty.modifyDBType(0);
            clsDBActivty.openCWSM(3);
            Application.Exit();
        }


        /********************************************************************************
        ** Function Name        : startService
        ** Purpose              : To start any service and wait until it is running.
        ** Returns              : void
        *********************************************************************************/
        public static void startService(string strServiceName)
        {
            try
            {
                ServiceController miraLix = new ServiceController(strServiceName);
                // Only a Stopped service is started. Any other state, such as StartPending or
                // Paused, is left alone and the method returns at once.
                if (miraLix.Status == ServiceControllerStatus.Stopped)
                {
                    miraLix.Start();
                    // 2,000,000 ms is about 33 minutes. If the service is not Running by then,
                    // WaitForStatus throws System.ServiceProcess.TimeoutException, which the catch
                    // below logs.
                    miraLix.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromMilliseconds(2000000));
                }
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
            }
        }
        /********************************************************************************
        ** Function Name        : stopService
        ** Purpose              : To stop any service, waiting one minute and then two more minutes.
        ** Returns              : void
        *********************************************************************************/
        public static void stopService(string strServiceName)
        {
            try
            {
                ServiceController miraLix = new ServiceController(strServiceName);
                // A null handle is treated as missing permission. The method logs a warning and
                // returns without touching the service.
                if (miraLix.ServiceHandle == null)
                {
                    clsLogToFile.WriteFile("User does not have permission to run this application.", clsLogToFile.LOGTYPE.LogWarning, true);
                    return;
                }
                else
                {
                    Config.g_cSTRTABLES = "Stopping belrerix service.";
                    // Stop is requested only when the service is Running, but the wait below runs
                    // in every state, so a service already in StopPending is still waited for.
                    if (miraLix.Status == ServiceControllerStatus.Running)
                    {
                        miraLix.Stop();
                    }
                    try
                    {
                        // The timeout exception is swallowed so that the status check below
                        // decides what happens next.
                        miraLix.WaitForStatus(ServiceControllerStatus.Stopped, new TimeSpan(0, 0, 60));
                    }
                    catch (System.ServiceProcess.TimeoutException)
                    {
                    }
                    if (miraLix.Status == ServiceControllerStatus.Stopped)
                    {

                        Config.g_cSTRTABLES = "Stopped belrerix service.";

                    }
                    else
                    {
                        // This second wait of 120 seconds brings the total to three minutes before
                        // the process is ended.
                        clsLogToFile.WriteFile("Server service not stopped after one minute. Increasing wait-time to 2 minutes for stopping.", clsLogToFile.LOGTYPE.LogInfo, true);
                        try
                        {
                            miraLix.WaitForStatus(ServiceControllerStatus.Stopped, new TimeSpan(0, 0, 120));
                        }
                        catch (System.ServiceProcess.TimeoutException)
                        {
                        }
                        if (miraLix.Status == ServiceControllerStatus.Stopped)
                        {

                            Config.g_cSTRTABLES = "Stopped belrerix service.";

                        }

                        else
                        {
                            clsLogToFile.WriteFile("Unable to stop miraLix services even after waiting for 3mins. ", clsLogToFile.LOGTYPE.LogInfo, true);
                            MessageBox.Show("Please stop server service using BelreRix Server Manager and retry again.", "BelreRix", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            // Environment.Exit ends the process at once, unlike Application.Exit,
                            // so nothing after this call runs.
                            Environment.Exit(0);
                        }
                    }
                }


            }


            catch (Exception ex)
            {
                // Other failures, such as an unknown service name, are logged and the method
                // returns normally. Callers can only see this because g_cSTRTABLES never changes
                // to the "Stopped" text.
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
            }
        }
        /********************************************************************************
        ** Function Name        : Drop_SQLDB
        ** Purpose              : To drop the SQL Database if it already created with data in it
        ** Returns              : bool 
        *********************************************************************************/

        public bool Drop_SQLDB()
        {
            // Selects SQL Server for the shared helpers and leaves the flag at 1 afterwards.
            Config.g_isdbFBorSQL = 1;
            GeneralMethods objGM = new GeneralMethods();
            bool blnSuccess = true;

            try
            {

                objGM.DropSQLDatabase();
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile("Drop_SQLDB: " +
                    ex.Message + Environment.NewLine + ", Source: " + ex.Source, clsLogToFile.LOGTYPE.LogError, true);
                // Any exception from DropSQLDatabase is logged and reported as false, never
                // thrown.
                blnSuccess = false;
            }
            return blnSuccess;
        }

        /// <summary>
        /// Reports whether the SQL Server database already holds data. It returns true as soon as
        /// COMPUTER_TABLE or USER_TABLE has a row, or GROUP_TABLE has more than two rows, checking
        /// in that order. Counts of 0, 0, 2 return false; counts of 0, 0, 3 return true. A failed
        /// query also returns true, so an unreadable database is treated as holding data.
        /// </summary>
        public bool CheckDataPresentInSQLDB()
        {
            string query;
            int count = 0;
            Config.g_isdbFBorSQL = 1;
            GeneralMethods objGM = new GeneralMethods();
            bool blnDB_Present = false;
            try
            {
                query = @"SELECT COUNT(*) FROM COMPUTER_TABLE";
                // Reads the first cell as text and converts it to an int. An empty result makes
                // Rows[0] throw, and the catch below then returns true.
                count = Convert.ToInt32(objGM.ExecuteQueryDataTable(query).Rows[0][0].ToString());
                if (count > 0)
                {
                    clsLogToFile.WriteFile("CheckDataPresentInSQLDB: This database contains computers " + count.ToString(), clsLogToFile.LOGTYPE.LogInfo, true);

                    blnDB_Present = true;
                    return blnDB_Present;
                }
                query = @"SELECT COUNT(*) FROM USER_TABLE";
                count = Convert.ToInt32(objGM.ExecuteQueryDataTable(query).Rows[0][0].ToString());
                if (count > 0)
                {
                    clsLogToFile.WriteFile("CheckDataPresentInSQLDB: This database contains users " + count.ToString(), clsLogToFile.LOGTYPE.LogInfo, true);
                    blnDB_Present = true;
                    return blnDB_Present;
                }
                query = @"SELECT COUNT(*) FROM GROUP_TABLE";
                count = Convert.ToInt32(objGM.ExecuteQueryDataTable(query).Rows[0][0].ToString());
                // The log text treats the first two groups as the computer and user groups, so
                // only a third group counts as data.
                if (count > 2)
                {
                    clsLogToFile.WriteFile("CheckDataPresentInSQLDB: This database contains groups other than computers and users " + count.ToString(), clsLogToFile.LOGTYPE.LogInfo, true);
                    blnDB_Present = true;
                    return blnDB_Present;
                }
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile("CheckDataPresentInSQLDB: " +
                    ex.Message + Environment.NewLine + ", StackTrace: " + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
                return true;
            }
            return blnDB_Present;
        }

        /// <summary>
        /// Checks the Firebird side, with the opposite sense. It returns false as soon as
        /// COMPUTER_TABLE or USER_TABLE is empty or GROUP_TABLE has fewer than two rows, and true
        /// only when all three checks pass. Counts of 5, 3, 2 return true; counts of 5, 0, 9 return
        /// false at the user check. Errors return false, so an unreadable source counts as having
        /// no data.
        /// </summary>
        public bool CheckDataPresentInFBDB()
        {
            string query;
            int count = -2;
            // Selects Firebird for the shared helpers and leaves the flag at 0.
            Config.g_isdbFBorSQL = 0;
            GeneralMethods objGM = new GeneralMethods();
            bool blnData_Present = true;
            try
            {
                query = @"SELECT COUNT(*) FROM COMPUTER_TABLE";
                count = Convert.ToInt32(objGM.ExecuteQueryDataTable(query).Rows[0][0].ToString());
                if (count == 0)
                {
                    // The "Transfer:" prefix makes clsLogToFile.WriteFile send this line to the
                    // Transfer log and remove the prefix. The error message in the catch has no
                    // prefix, so it goes to the main log.
                    clsLogToFile.WriteFile("Transfer: CheckDataPresentInFBDB: This database contains computers " + count.ToString(), clsLogToFile.LOGTYPE.LogInfo, true);

                    blnData_Present = false;
                    return blnData_Present;
                }
                query = @"SELECT COUNT(*) FROM USER_TABLE";
                count = Convert.ToInt32(objGM.ExecuteQueryDataTable(query).Rows[0][0].ToString());
                if (count == 0)
                {
                    clsLogToFile.WriteFile("Transfer: CheckDataPresentInFBDB: This database contains users " + count.ToString(), clsLogToFile.LOGTYPE.LogInfo, true);

                    blnData_Present = false;
                    return blnData_Present;
                }
                query = @"SELECT COUNT(*) FROM GROUP_TABLE";
                count = Convert.ToInt32(objGM.ExecuteQueryDataTable(query).Rows[0][0].ToString());
                if (count < 2)
                {
                    clsLogToFile.WriteFile("Transfer: CheckDataPresentInFBDB: This database contains groups other than computers and users " + count.ToString(), clsLogToFile.LOGTYPE.LogInfo, true);

                    blnData_Present = false;
                    return blnData_Present;
                }
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile("CheckDataPresentInFBDB: " +
                    ex.Message + Environment.NewLine + ", Source: " + ex.Source, clsLogToFile.LOGTYPE.LogError, true);
                return false;
            }
            return blnData_Present;
        }


        /************************************************************************
        ** Function Name        : GetSQLConnectionString
        ** Purpose              : To read the SQL connection string from the registry
        *************************************************************************/
        public void GetSQLConnectionString()
        {
            
            GeneralMethods objGM = new GeneralMethods();
            // Nothing is returned or stored here, so the whole effect lies in
            // GetSQLConnectionStringFromRegistry.
            objGM.GetSQLConnectionStringFromRegistry();
        }


        /********************************************************************************
        ** Function Name        : WarnDB_Migration
        ** Purpose              : To start migration if the user accepted to continue
        ** Returns              : bool
        *********************************************************************************/
        public bool WarnDB_Migration(bool IsTrackingDataChecked)
        {
            // Starts as true. Only a No answer in the dialog makes it false; an exception leaves
            // it true.
            bool blnMigrate = true;
            bool blnMigrationIntg = false;
            try
            {
                GeneralMethods objGM = new GeneralMethods();
                string strOldDBPath = objGM.getServerPath;
                // The database file the migration reads (its folder's CWNPFB.CWD, or the one the
                // Firebird alias names). If the file is missing, no estimate is shown and the
                // method returns true without asking the user.
                FileInfo fi = Config.g_fiOldDBFile;

                string strTimeMessage = "";
                // The tracking-data choice selects the longer estimates for buckets 0 to 6.
                // Buckets 7 to 10 ignore it.
                blnMigrationIntg = IsTrackingDataChecked ? true : false;
                if (fi.Exists)
                {

                    int intDBFileSize = 0;

                    // Maps the file size in bytes to an estimate bucket, testing the large ranges
                    // first. Sizes from 6,291,456 (6 MiB) up to 824,288,000 fall into buckets 7 to
                    // 10, and 824,288,000 exactly is bucket 10. A file of 6,291,456 bytes or less
                    // matches no range and keeps bucket 0. For example, 2,000,000,000 bytes is
                    // bucket 1: 20 minutes, or 1 hours with tracking data.
                    if (fi.Length > 824288000 && fi.Length <= 1048576000)
                    {
                        intDBFileSize = 0;
                    }
                    else if (fi.Length > 1048576000 && fi.Length <= 3048576000)
                    {
                        intDBFileSize = 1;
                    }
                    else if (fi.Length > 3048576000 && fi.Length <= 5048576000)
                    {
                        intDBFileSize = 2;
                    }
                    else if (fi.Length > 5048576000 && fi.Length <= 10048576000)
                    {
                        intDBFileSize = 3;
                    }
                    else if (fi.Length > 10048576000 && fi.Length <= 12048576000)
                    {
                        intDBFileSize = 4;
                    }
                    else if (fi.Length > 12048576000 && fi.Length <= 14048576000)
                    {
                        intDBFileSize = 5;
                    }
                    else if (fi.Length > 14048576000)
                    {
                        intDBFileSize = 6;
                    }
                    else if (fi.Length > 6291456 && fi.Length <= 52428800)
                    {
                        intDBFileSize = 7;
                    }
                    else if (fi.Length > 52428800 && fi.Length <= 124288000)
                    {
                        intDBFileSize = 8;
                    }
                    else if (fi.Length > 124288000 && fi.Length <= 324288000)
                    {
                        intDBFileSize = 9;
                    }
                    else if (fi.Length > 324288000 && fi.Length <= 824288000)
                    {
                        intDBFileSize = 10;
                    }
                    string strEstimatePrefix = "Data migration process may take upto";
                    string strEstimateSuffix = "to complete.";

                    switch (intDBFileSize)
                    {
                        case 0:
                            strTimeMessage = blnMigrationIntg ? " 40 minutes " : " 15 minutes ";
                            break;
                        case 1:
                            strTimeMessage = blnMigrationIntg ? " 1 hours " : " 20 minutes ";
                            break;
                        case 2:
                            strTimeMessage = blnMigrationIntg ? " 2 hours " : " 30 minutes ";
                            break;
                        case 3:
                            strTimeMessage = blnMigrationIntg ? " 3 hours " : " 30 minutes ";
                            break;
                        case 4:
                            strTimeMessage = blnMigrationIntg ? " 4 hours " : " 30 minutes ";
                            break;
                        case 5:
                            strTimeMessage = blnMigrationIntg ? " 5 hours " : " 30 minutes ";
                            break;
                        case 6:
                            strTimeMessage = blnMigrationIntg ? " 6 hours " : " 45 minutes ";
                            break;
                        case 7:
                            strTimeMessage = " 10 minutes ";
                            break;
                        case 8:
                            strTimeMessage = " 12 minutes ";
                            break;
                        case 9:
                            strTimeMessage = " 15 minutes ";
                            break;
                        case 10:
                            strTimeMessage = " 20 minutes ";
                            break;
                        default:
                            strTimeMessage = " 10 minutes ";
                            break;
                    }
                    // The estimate stays in g_cSTRTABLES as status text, for example "Data
                    // migration process may take upto 20 minutes to complete.". The spaces around
                    // the time come from the padded strTimeMessage values.
                    Config.g_cSTRTABLES = strEstimatePrefix +
                     strTimeMessage +
                     strEstimateSuffix;
                    // The dialog blocks until answered. Only No cancels; closing the box is not
                    // possible with YesNo buttons.
                    if (MessageBox.Show(Config.g_cSTRTABLES + Environment.NewLine + Environment.NewLine + "Are you sure you want to proceed?", "BelreRix", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No)
                    {
                        blnMigrate = false;

                    }
                }
            }

            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
            }
            return blnMigrate;
        }


        /// <summary>
        /// Makes sure no CWSM process is open, resets the SQLDBCreated registry flag to "0", then
        /// starts CWSM.exe with -CREATESQLDB and returns without waiting for it.
        /// </summary>
        public void Recreate_SQLDB()
        {
            Process proc = new Process();
            GeneralMethods objGM = new GeneralMethods();
            try
            {
                // If the user answers No, the method carries on with CWSM still open.
                if (cwsmOpened(false))
                {
                    if (MessageBox.Show("BelreRix Server Manager is opened. Would you like to close it and continue with migration?", "BelreRix", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // Passing true kills the first process named CWSM. If the kill throws, the
                        // catch below logs it and CWSM is not launched.
                        if (cwsmOpened(true))
                        {
                            MessageBox.Show("Unable to close BelreRix Server Manager, closing application.", "BelreRix", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            Environment.Exit(0);
                        }

                    }
                }

                // The flag is cleared before CWSM starts. If the registry write fails, CWSM is not
                // launched and only the log and g_cSTRTABLES record it.
                if (GeneralMethods.setRegistryEntry("SQLDBCreated", "0"))
                {
                    clsLogToFile.WriteFile("Calling CWSM for recreating SQL DB.", clsLogToFile.LOGTYPE.LogInfo, true);
                    // Here CWSM.exe is taken from this program's startup folder, whereas openCWSM
                    // finds its folder through the registry.
                    proc.StartInfo.FileName = Application.StartupPath + "\\CWSM.exe";
                    proc.StartInfo.Arguments = "-CREATESQLDB";
                    proc.Start();
                }
                else
                {
                    clsLogToFile.WriteFile("Unable to update registry.", clsLogToFile.LOGTYPE.LogInfo, true);
                    Config.g_cSTRTABLES = "Unable to update regisry.... ";
                }
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile("Recreate_SQLDB: " +
                    ex.Message + Environment.NewLine + ", Source: " + ex.Source, clsLogToFile.LOGTYPE.LogError, true);
            }
        }

        /// <summary>
        /// With false, reports whether any process named CWSM exists. With true, kills the first
        /// such process and returns false without waiting for it to exit. If no CWSM is running,
        /// indexing [0] throws IndexOutOfRangeException to the caller.
        /// </summary>
        private bool cwsmOpened(bool blnCloseWnd)
        {
            bool isOpened = false;
            if (!blnCloseWnd)
            {
                if (Process.GetProcessesByName("CWSM").Length > 0)
                {
                    isOpened = true;
                }
            }
            else if (blnCloseWnd == true)
            {
                Process proc = new Process();
                proc = Process.GetProcessesByName("CWSM")[0];
                proc.Kill();
                isOpened = false;
            }
            return isOpened;

        }


        public static void setDelayedStart(string CommandLine)
        {
            try
            {
                // Taking cmd.exe from the system folder means it is not looked up through PATH or
                // the working directory.
                string strWorkingDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.System);
                // Runs the given text as a command line through cmd.exe /C, hidden and elevated
                // with the runas verb. The runas verb is honoured only because UseShellExecute is
                // true. If the user refuses elevation, Process.Start throws a Win32Exception,
                // which is logged. The method does not wait for the command or check its exit
                // code.
                ProcessStartInfo procStartInfo = new ProcessStartInfo
                {
                    // Provide commands and any switches/options for cmd as /C (stop running)/k (keep running)
                    Arguments = "/C " + CommandLine,

                    UseShellExecute = true,
                    Verb = "runas",
                    WorkingDirectory = strWorkingDirectory,
                    WindowStyle = ProcessWindowStyle.Hidden,
                    CreateNoWindow = true,
                    // Always set the cmd path as the filename
                    FileName = strWorkingDirectory + "\\cmd.exe"
                };

                // Create a new process and start
                Process.Start(procStartInfo);

            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
            }
        }
        //invoke CWSM
        public static void openCWSM(int setPos)
        {
            try
            {
                // Verb is ignored when UseShellExecute is false, so CWSM starts with this
                // process's own rights; redirecting output requires UseShellExecute to be false.
                // If filepathCWSM returns null, the concatenation gives just "CWSM.exe" with no
                // folder. setPos is passed as text, so 3 becomes "-invokeCWSM 3".
                ProcessStartInfo pinfo = new ProcessStartInfo
                {
                    FileName = filepathCWSM() + "CWSM.exe",
                    Verb = "runas",
                    Arguments = "-invokeCWSM " + setPos,
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                    RedirectStandardError = true,
                };
                System.Diagnostics.Process.Start(pinfo);
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
            }
        }

        //get filepath of CWSM.exe
        public static string filepathCWSM()
        {
            RegistryKey rkey = null;
            string filepath = null;
            try
            {
                // Tries the 32-bit view under Wow6432Node first, then the native path. Both keys
                // are opened for writing, so a caller without write access to the key gets an
                // exception, which is logged, and null is returned.
                rkey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Wow6432Node\\BelreRix\\cwConsole", true);
                if (rkey == null)
                {
                    rkey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\BelreRix\\cwConsole", true);

                }

                // The server is assumed to sit beside the console, so every "cwConsole" in the
                // install path is replaced with "miraLix".
                filepath = ((string)rkey.GetValue("InstallPath")).Replace("cwConsole", "miraLix");
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
            }

            return filepath;
        }
        //modify dbType in registry

        public static void modifyDBType(int dbType)
        {
            RegistryKey rkey = null;
            try
            {

                // Same lookup order as filepathCWSM. If neither key exists, SetValue throws
                // NullReferenceException, which is logged, and nothing is written.
                rkey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Wow6432Node\\BelreRix\\miraLix", true);
                if (rkey == null)
                {
                    rkey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\BelreRix\\miraLix", true);
                }
                // The value is stored as a string, so 0 becomes "0".
                rkey.SetValue("DBType", dbType.ToString(), RegistryValueKind.String);
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
            }

        }

        /// <summary>
        /// Created once at type initialization, one for the server service and one each for the
        /// default Firebird Guardian and Server instances.
        /// </summary>
        static ServiceController m_ServiceController = new ServiceController("miraLix");
        static ServiceController m_FirebirdGuardianDefaultInstance = new ServiceController("FirebirdGuardianDefaultInstance");
        static ServiceController m_FirebirdServerDefaultInstance = new ServiceController("FirebirdServerDefaultInstance");

    }

}
