/*
 * Gathers the helper service's operating-system tasks: restarting a named service (through
 * ServiceController on Windows, through EvnoLor.clsServiceControl on Unix), checking whether the
 * server process runs, reading and writing registry values, appending to and rolling over the log
 * file, and deleting leftover .tmp files. Settings pass through the static Config class:
 * registryValue(0) loads the database type, login mode, decrypted connection string and database
 * name that DatabaseAccess reads later. setRegistryPath should run before setRegistryValue and
 * getRegistryValue, which use Config.g_strRegistryPath, an empty string until then. Every method
 * except deleteLogfile catches its own exceptions.
 */
using System;
using System.IO;
using Microsoft.VisualBasic;
using System.ServiceProcess;
using CWHelperService;

namespace CWHelperService
{
    class cwProcess
    {
        //Restart CW Server service function 
        public string[] files;

        /// <summary>
        /// Starts strServiceName if it is stopped, or stops and then starts it if it is running,
        /// and returns false if any step throws. On Windows a running service has up to 1,200,000
        /// ms (20 minutes) to stop. If it has not stopped by then, WaitForStatus throws, Start is
        /// never reached, and the method returns false.
        /// </summary>
        public bool RestartServer(string strServiceName)
        {
            // Mono has no service control manager: there the service is stopped and started as
            // the Server Manager does, through the command its registry ImagePath names and the
            // process id its lock file holds (EvnoLor.clsServiceControl).
            if (Environment.OSVersion.Platform == PlatformID.Unix)
            {
                return RestartProcess(strServiceName);
            }
            bool retVal = true;
            ServiceController svcCtrl = new ServiceController(strServiceName);
            string svcdisplayname = "";
            try
            {
                if ((svcCtrl != null))
                {
                    // Chooses the label for log lines by comparing strServiceName with one fixed
                    // service name; any other name is logged as "Firebird service".
                    svcdisplayname = (strServiceName == ("c" + "w" + "S" + "er" + "ve" + "r") ? "BelreRix Server" : "Firebird service");
                    try
                    {
                        /* Restart CW Server Serivice */
                        createReport("Initiating " + strServiceName + " restart.", CWHelperService.Config.logFilePath, (int)cwEnum.logSource.INF);
                        if (svcCtrl == null)
                        {
                            svcCtrl = new ServiceController(strServiceName);
                        }
                        // Stopped gets only a start, and Running gets a stop, a wait and a start.
                        // Any other status logs a retry: StopPending waits for Stopped and then
                        // starts, and the remaining pending states start nothing here.
                        switch (svcCtrl.Status)
                        {

                            case ServiceControllerStatus.Stopped:
                                svcCtrl.Start();
                                svcCtrl.Refresh();
                                createReport("Started " + svcdisplayname + ".", Config.logFilePath, (int)cwEnum.logSource.INF);
                                break;

                            case ServiceControllerStatus.Running:
                                svcCtrl.Stop();
                                svcCtrl.WaitForStatus(ServiceControllerStatus.Stopped, TimeSpan.FromMilliseconds(1200000));
                                svcCtrl.Start();
                                createReport("Restarted " + svcdisplayname + ".", Config.logFilePath, (int)cwEnum.logSource.INF);
                                break;

                            default:
                                createReport("Retrying " + svcdisplayname + " restart.", Config.logFilePath, (int)cwEnum.logSource.INF);
                                if (svcCtrl.Status == ServiceControllerStatus.StopPending)
                                {
                                    svcCtrl.WaitForStatus(ServiceControllerStatus.Stopped, TimeSpan.FromMilliseconds(1200000));
                                    svcCtrl.Start();
                                    svcCtrl.Refresh();
                                }
                                else if (svcCtrl.Status == ServiceControllerStatus.Stopped)
                                {
                                    svcCtrl.Start();
                                    svcCtrl.Refresh();
                                }
                                createReport("Restarted " + svcdisplayname + ".", Config.logFilePath, (int)cwEnum.logSource.INF);
                                break;
                        }

                    }
                    catch (Exception ex)
                    {
                        retVal = false;
                        createReport(ex.Message, CWHelperService.Config.logFilePath, (int)cwEnum.logSource.ERR);
                    }
                }
            }
            catch (Exception)
            {
                retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// Unix form of RestartServer. Returns true only if both the stop and the start report
        /// success; because of the short-circuit &amp;&amp;, Start is not called when Stop fails.
        /// </summary>
        private bool RestartProcess(string strServiceName)
        {
            bool retVal = true;
            try
            {
                createReport("Initiating " + strServiceName + " restart.", Config.logFilePath, (int)cwEnum.logSource.INF);
                // Up to 20 minutes for the stop, as on Windows; the start is awaited until the
                // service has written its lock file.
                retVal = EvnoLor.clsServiceControl.Stop(strServiceName, TimeSpan.FromMilliseconds(1200000)) && EvnoLor.clsServiceControl.Start(strServiceName, TimeSpan.FromSeconds(60));
                createReport((retVal ? "Restarted " : "Failed to restart ") + strServiceName + ".", Config.logFilePath, retVal ? (int)cwEnum.logSource.INF : (int)cwEnum.logSource.ERR);
            }
            catch (Exception ex)
            {
                retVal = false;
                createReport(ex.Message, Config.logFilePath, (int)cwEnum.logSource.ERR);
            }
            return retVal;
        }

        /// <summary>
        /// Reads or writes one setting under the product key, chosen by cntr. 0 loads the database
        /// settings into Config, WRITE_SERVERSTATUS stores the string "1", and READ_SERVERSTATUS
        /// and 3 each return a value with a fixed name. When the process is 64-bit (IntPtr.Size 8)
        /// the Wow6432Node key is opened. The return value starts at 1 and stays 1 when the key is
        /// missing, the read fails, or the chosen case returns nothing.
        /// </summary>
        public object registryValue(int cntr)
        {
            String strDBType = null, strAuthType = null;
            Encrypt.crypto objcrypto = new Encrypt.crypto();
            Microsoft.Win32.RegistryKey rkey_HKeyLocalMachine;
            object registyVal = 1;
            try
            {

                rkey_HKeyLocalMachine = IntPtr.Size == 8 ? Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Wow6432Node\BelreRix\miraLix", true) : Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\BelreRix\miraLix", true);
                if ((rkey_HKeyLocalMachine != null))
                {
                    if ((rkey_HKeyLocalMachine.Name.Length > 0))
                    {
                        try
                        {
                            switch (cntr)
                            {
                                case 0:
                                    // A missing DBType converts to 0, which DatabaseAccess treats
                                    // as Firebird; the SQL Server settings below are loaded only
                                    // when the value is 1.
                                    CWHelperService.Config.dbType = Convert.ToInt16(rkey_HKeyLocalMachine.GetValue("DBType"));
                                    if (CWHelperService.Config.dbType == 1)
                                    {
                                        CWHelperService.Config._sqlAuth = Convert.ToInt16(rkey_HKeyLocalMachine.GetValue("SQLAuthentication"));
                                        // The name of the registry value that holds the encrypted
                                        // connection string depends on the login mode: one fixed
                                        // name for SQLAuthentication 1, another for anything else.
                                        strAuthType = (CWHelperService.Config._sqlAuth == 1 ? ("c" + "w" + "S" + "Q" + "L" + "S" + "e" + "r" + "v" + "e" + "r") : ("c" + "w" + "S" + "Q" + "L" + "W" + "i" + "n" + "d" + "o" + "w"));
                                        // The decrypted text is the pipe-separated string that
                                        // DatabaseAccess.Get_ConnectionString splits, with the
                                        // server in field 1.
                                        CWHelperService.Config.connectionString = objcrypto.DecryptString(Convert.ToString(rkey_HKeyLocalMachine.GetValue("" + strAuthType + "")));
                                        CWHelperService.Config.dbName = Convert.ToString(rkey_HKeyLocalMachine.GetValue("SQLDBName")).Trim();
                                    }
                                    break;
                                case (int)cwEnum.regValue.READ_SERVERSTATUS:
                                    registyVal = rkey_HKeyLocalMachine.GetValue("c" + "w" + "S" + "e" + "r" + "v" + "e" + "r" + "S" + "t" + "a" + "t" + "u" + "s");
                                    break;
                                case (int)cwEnum.regValue.WRITE_SERVERSTATUS:
                                    rkey_HKeyLocalMachine.SetValue("c" + "w" + "S" + "e" + "r" + "v" + "e" + "r" + "S" + "t" + "a" + "t" + "u" + "s", "1", Microsoft.Win32.RegistryValueKind.String);
                                    break;
                                case 3:
                                    registyVal = rkey_HKeyLocalMachine.GetValue("I" + "n" + "s" + "t" + "a" + "l" + "l" + "P" + "a" + "t" + "h");
                                    break;
                            }
                        }
                        catch (Exception ex)
                        {
                            createReport(ex.Message, CWHelperService.Config.logFilePath, (int)cwEnum.logSource.ERR);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            return registyVal;
        }

        //Function to create & delete log reports
        public bool createReport(String strReport, String filePath, int strSource)
        {
            bool retVal = false;
            StreamWriter file = null;
            String level = null;

            // An unknown strSource leaves level as null, so the line starts with a space only.
            switch (strSource)
            {
                case (int)cwEnum.logSource.INF:
                    {
                        level = "INF::"; break;
                    }
                case (int)cwEnum.logSource.WAR:
                    {
                        level = "WAR::"; break;
                    }
                case (int)cwEnum.logSource.ERR:
                    {
                        level = "ERR::"; break;
                    }
                default:
                    {
                        break;
                    }
            }
            strReport = level + " " + strReport + " " + DateTime.Now.ToString();
            try
            {
                // The log folder comes from replacing the "miraLix\" part of filePath with
                // "Logs", so filePath must contain that text.
                if (!Directory.Exists(Config.filePath.Replace("miraLix" + Path.DirectorySeparatorChar, "Logs")))
                {
                    Directory.CreateDirectory(Config.filePath.Replace("miraLix" + Path.DirectorySeparatorChar, "Logs"));
                }

                // Both branches append: a missing file is created through OpenOrCreate, and an
                // existing one is opened with append set to true.
                if (!File.Exists(filePath))
                {
                    file = new StreamWriter(new FileStream(filePath, FileMode.OpenOrCreate, FileAccess.ReadWrite));
                    file.WriteLine(strReport);
                    retVal = true;
                }
                else
                {
                    file = new StreamWriter(filePath, true);
                    file.WriteLine(strReport);
                    retVal = true;
                }
                Config.g_lineCount += 1;
            }
            catch (Exception)
            {
                /* Do not report when permission denied access to folder */
                retVal = false;
            }
            finally
            {
                // Flushing and closing in finally releases the file handle even when the write
                // fails.
                if ((file != null))
                {
                    file.Flush();
                    file.Close();
                }
            }
            return retVal;
        }
        //Check whether Server is running
        public bool checkmiraLix()
        {
            // Returns true if any process named miraLix is running (on Linux: the miraLix service
            // its lock file names, as the Server Manager sees it), and false when the check itself
            // fails.
            bool miraLixExits = true;
            try
            {
                miraLixExits = Environment.OSVersion.Platform == PlatformID.Unix ? EvnoLor.clsServiceControl.IsRunning("miraLix") : (System.Diagnostics.Process.GetProcessesByName("miraLix").Length > 0);
            }
            catch (Exception ex)
            {
                createReport(ex.Message, CWHelperService.Config.logFilePath, (int)cwEnum.logSource.ERR);
                miraLixExits = false;
            }
            return miraLixExits;
        }
        /// <summary>
        /// Rolls the log over once it reaches 1 MiB. The integer division by 1,048,576 is 1 for
        /// 1,500,000 bytes, so the file is rolled, and 0 for 900,000 bytes, so it is kept. The file
        /// is copied to a Logs-folder name built from Config.filePath and a "dd-MMM-yyyy hh_mm_ss
        /// tt" timestamp, with colons replaced because Windows file names cannot hold them. The
        /// original is then deleted, so the next createReport starts a new file. Exceptions here
        /// reach the caller.
        /// </summary>
        public void deleteLogfile()
        {
            string bkupLogFilePath = CWHelperService.Config.filePath.Replace("miraLix" + Path.DirectorySeparatorChar, "Logs" + Path.DirectorySeparatorChar + "CWHelperService_") + Strings.Format(DateTime.Now, "dd-MMM-yyyy hh:mm:ss tt").Replace(":", "_") + ".log";
            if ((File.Exists(CWHelperService.Config.logFilePath) && ((int)(new System.IO.FileInfo(CWHelperService.Config.logFilePath).Length / 1048576) >= 1)))
            {
                //Demand permission
                System.Security.Permissions.FileIOPermission fi = new System.Security.Permissions.FileIOPermission(System.Security.Permissions.FileIOPermissionAccess.AllAccess, bkupLogFilePath);
                fi.Demand();
                File.Copy(CWHelperService.Config.logFilePath, bkupLogFilePath);
                File.Delete(CWHelperService.Config.logFilePath);
            }
        }
        /// <summary>
        /// Deletes the .tmp files in a folder whose path comes from Config.filePath by swapping one
        /// fixed folder name for another. Call it with 0 to list the files into the field files.
        /// When a delete throws, it calls itself with the next index, so a locked file is skipped
        /// and the rest of the same list is still tried. With 5 files and index 2 locked, it
        /// deletes 0 and 1, then recurses at 3 and deletes 3 and 4.
        /// </summary>
        public void removeTmpFiles(int setVal)
        {
            int delnum = 0;
            string path = Config.filePath.Replace("" + ("c" + "w" + "S" + "e" + "r" + "v" + "e" + "r") + "" + Path.DirectorySeparatorChar + "", "" + ("c" + "w" + "S" + "e" + "r" + "v" + "e" + "r" + "H" + "e" + "l" + "p" + "e" + "r") + "" + Path.DirectorySeparatorChar + "");
            try
            {
                if (Directory.Exists(path))
                {
                    if (setVal == 0)
                    {
                        files = Directory.GetFiles(path, "*.tmp");

                    }
                    for (int i = setVal; i < files.Length; i++)
                    {
                        delnum = i;
                        File.Delete(files[i]);
                    }
                }
            }
            catch (Exception)
            {
                // If the failure happened before files was filled, files is null and no retry is
                // made.
                if (files != null)
                    removeTmpFiles(delnum + 1);
            }
        }
        /// <summary>
        /// Returns true if an installed service's ServiceName equals strServiceName exactly
        /// (case-sensitive, DisplayName not compared); returns false also when listing services
        /// throws.
        /// </summary>
        public bool CheckServiceExistsOrNot(String strServiceName)
        {
            bool serviceExistsFlag = false;
            try
            {
                ServiceController[] arrSvcCtrl = ServiceController.GetServices();
                foreach (ServiceController s in arrSvcCtrl)
                {
                    if (s.ServiceName == strServiceName)
                    {
                        serviceExistsFlag = true;
                    }
                }
            }
            catch (Exception)
            {
                serviceExistsFlag = false;
            }
            return serviceExistsFlag;
        }

        //setting Registry Path
        public void setRegistryPath()
        {
            string strLocalMachine = @"SOFTWARE\Wow6432Node\BelreRix\miraLix";
            string strLocalMachine_32 = @"SOFTWARE\BelreRix\miraLix";
            cwProcess objProcess = new cwProcess();

            try
            {
                // The path without Wow6432Node is assigned first so it stays in place if the
                // lookup below finds nothing or throws.
                CWHelperService.Config.g_strRegistryPath = strLocalMachine_32;
                using (Microsoft.Win32.RegistryKey rkey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(strLocalMachine))
                {
                    if (rkey != null && rkey.GetValue("Product_Version") != null)
                    {
                        CWHelperService.Config.g_strRegistryPath = strLocalMachine;
                    }
                }
                objProcess.createReport("RegistryPath set to " + CWHelperService.Config.g_strRegistryPath, CWHelperService.Config.logFilePath, (int)cwEnum.logSource.INF);
            }
            catch (Exception ex)
            {
                objProcess.createReport(ex.Message, Config.logFilePath, (int)cwEnum.logSource.ERR);
            }
        }
        //settging Registry value
        public void setRegistryValue(string strKey, string strValue)
        {
            Microsoft.Win32.RegistryKey rkey = null;
            cwProcess objProcess = new cwProcess();

            try
            {
                rkey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(CWHelperService.Config.g_strRegistryPath, true);
                if (rkey == null)
                    rkey = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(CWHelperService.Config.g_strRegistryPath);
                rkey.SetValue(strKey, strValue);
            }
            catch (Exception ex)
            {
                objProcess.createReport(ex.Message, Config.logFilePath, (int)cwEnum.logSource.ERR);
            }
        }
        //getting Registry value
        public string getRegistryValue(string strKey)
        {
            string strValue = "";
            Microsoft.Win32.RegistryKey rkey;
            cwProcess objProcess = new cwProcess();

            try
            {
                rkey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(CWHelperService.Config.g_strRegistryPath);
                if (rkey != null)
                {
                    strValue = rkey.GetValue(strKey).ToString();
                }
            }
            catch (Exception ex)
            {
                objProcess.createReport(ex.Message, Config.logFilePath, (int)cwEnum.logSource.ERR);
            }
            return strValue;
        }

    }

}
