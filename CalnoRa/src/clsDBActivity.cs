/*
 * Runs Firebird maintenance by starting the gbak or gfix program with switch strings, copies
 * chosen database files into the application folder or a target folder, and sends SQL Server work
 * to clsSQLExecuteScript. Callers set strSourceDBPath and strDestinationDBPath before each call.
 * Config.g_strFBPath decides which program executeCommand starts, and PerformGFix switches it to
 * gfix and back to gbak. Progress text and values go into Config globals, and UpdateCWSMUI passes
 * them to every open frmServerManager. clsSQLDBattach moves an .mdf file to a SQL Server in four
 * steps: it loads the file into a table, has the server write it to disk, then attaches it.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using System.Security.Principal;
using System.Security.Permissions;
using System.Runtime.InteropServices;
using Microsoft.VisualBasic;
using System.Data.SqlClient;
using System.Data;
using FirebirdSql.Data.FirebirdClient;
namespace CalnoRa
{
    /// <summary>
    /// The methods take no paths as parameters. They read strSourceDBPath and strDestinationDBPath,
    /// so a caller must set both first. CompressDatabase sets them itself and swaps them between
    /// the backup step and the restore step.
    /// </summary>
    public class clsDBActivity
    {
        #region "Variables"
        /// <summary>
        /// Holds the command line for the next executeCommand call. Each method rebuilds it from
        /// scratch, so after a call it still holds the switches of the last command that ran.
        /// </summary>
        private string strArguments = "";
        /// <summary>
        /// Helper for the SQL Server paths in CopyBackUpDBFileToDestinationPathSql,
        /// CompressDatabase and GetDBPath. Its integer first argument picks the operation.
        /// </summary>
        private clsSQLExecuteScript objclsSQLExecuteScript = new clsSQLExecuteScript();
        #endregion
        #region "Properties"

        /// <summary>
        /// The input of each operation: the database to back up or repair, the backup file to
        /// restore, or the file to copy or delete.
        /// </summary>
        public string strSourceDBPath { get; set; }
        /// <summary>
        /// The output file for gbak, or the target folder for the copy methods.
        /// CopyBackUpDBFileToActiveDirectory overwrites it with the startup folder plus a trailing
        /// backslash.
        /// </summary>
        public string strDestinationDBPath { get; set; }
        /// <summary>
        /// Read only by CopyBackUpDBFileToDestinationPath, as the file name inside
        /// strDestinationDBPath. When it is null, Path.Combine throws, and that method returns
        /// false.
        /// </summary>
        public string newFileName { get; set; }
        #endregion
        #region "Methods"
        /// <summary>
        /// Function takes backup of Source database to Destination path
        /// </summary>
        /// <returns></returns>
        public bool TakeBackup()
        {
            // Runs the program in Config.g_strFBPath with gbak switches: -b makes a backup and -G
            // skips garbage collection. The method relies on that path pointing at gbak. Source
            // and destination are quoted so spaces survive. For example, "C:\App\CWNPFB.CWD" and
            // "C:\App\CWNPFB.bak" become ... -b "C:\App\CWNPFB.CWD" "C:\App\CWNPFB.bak". Only exit
            // code 0 counts as success.
            bool blnSucessStatus = false;
            try
            {
                Config.g_lblProgress_Text ="Taking backup of selected database....";
                UpdateCWSMUI("Upgrade");
                strArguments = " -USER SYSDBA -PAS SYSDBA_PASSWORD -G -b ";
                strArguments = strArguments + "\"" + strSourceDBPath + "\" \"" + strDestinationDBPath + "\"";
                blnSucessStatus = executeCommand(strArguments);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                blnSucessStatus = false;
            }
            return blnSucessStatus;
        }
        /// <summary>
        /// Function takes restore of database which is backup
        /// </summary>
        /// <returns></returns>
        public bool Restorebackup()
        {
            // Source is the backup file and destination is the database file. -REP lets gbak
            // replace a database that already exists at the destination, which is what
            // CompressDatabase needs when it restores over the live file.
            bool blnSucessStatus = false;
            try
            {
                Config.g_lblProgress_Text = "Restoring backup of selected database....";
                clsLogToFile.WriteFile("Manual Upgrade: Restoring backup of selected database from sourcePath: " + strSourceDBPath+" to destinationPath: "+ strDestinationDBPath, clsLogToFile.LOGTYPE.LogInfo, true);
                strArguments = " -USER SYSDBA -PAS SYSDBA_PASSWORD -REP ";
                strArguments = strArguments + "\"" + strSourceDBPath + "\" \"" + strDestinationDBPath + "\"";
                blnSucessStatus = executeCommand(strArguments);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                blnSucessStatus = false;
            }
            return blnSucessStatus;
        }
        /// <summary>
        /// Function is used to repair DB using gfix.exe
        /// </summary>
        /// <returns></returns>
        public bool PerformGFix()
        {
            // The helper service and the server are stopped first so that gfix has the file to
            // itself. The server is restarted after the finally block, so a thrown exception still
            // ends with a restart.
            bool blnSucessStatus = false;

            try
            {
                clsLogToFile.WriteFile("RepairDB: Starting repairing of DB.", clsLogToFile.LOGTYPE.LogInfo, true);
                Config.g_frmServerManager.StopcwHelperService();
                Config.g_frmServerManager.StopMiraLix();
                // The executable is switched to gfix only for this method. The finally block
                // switches it back to gbak, because TakeBackup and Restorebackup never set it
                // themselves.
                Config.g_strFBPath = frmServerManager.FirebirdPath() + @"bin\gfix.exe";
                Config.g_lblProgress_Text = "Validating database before recovering....";
                Config.g_intProgressBarValue = 25;
                clsLogToFile.WriteFile("RepairDB: " + Config.g_lblProgress_Text, clsLogToFile.LOGTYPE.LogInfo, true);
                UpdateCWSMUI("Repair");
                // Full validation with -v -full. If it exits non-zero, it is run again with -i,
                // which ignores checksum errors. Either way the -mend step below runs.
                strArguments = " -USER SYSDBA -PAS SYSDBA_PASSWORD -v -full ";
                strArguments = strArguments + " \"" + strSourceDBPath + "\"";
                blnSucessStatus = executeCommand(strArguments);
                if (!blnSucessStatus)
                {
                    Config.g_lblProgress_Text = "Ignoring checksum errors in database....";
                    Config.g_intProgressBarValue = 45;
                    clsLogToFile.WriteFile("RepairDB: " + Config.g_lblProgress_Text, clsLogToFile.LOGTYPE.LogInfo, true);
                    UpdateCWSMUI("Repair");
                    strArguments = " -USER SYSDBA -PAS SYSDBA_PASSWORD -v -full -i ";
                    strArguments = strArguments + " \"" + strSourceDBPath + "\"";
                    blnSucessStatus = executeCommand(strArguments);
                }
                Config.g_lblProgress_Text = "Recovering database....";
                Config.g_intProgressBarValue = 75;
                clsLogToFile.WriteFile("RepairDB: " + Config.g_lblProgress_Text, clsLogToFile.LOGTYPE.LogInfo, true);
                UpdateCWSMUI("Repair");
                // Only the exit code of -mend sets the return value. The validation results only
                // decide whether the -i pass runs. The progress bar ends at 100 on success or 0 on
                // failure.
                strArguments = " -USER SYSDBA -PAS SYSDBA_PASSWORD -mend ";
                strArguments = strArguments + "\"" + strSourceDBPath + "\"";
                blnSucessStatus = executeCommand(strArguments);
                if (blnSucessStatus)
                {
                    Config.g_lblProgress_Text = "Database repaired successfully.";
                    Config.g_intProgressBarValue = 100;
                }
                else
                {
                    Config.g_lblProgress_Text = "Unable to repair database.....";
                    Config.g_intProgressBarValue = 0;
                }
                UpdateCWSMUI("Repair");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                blnSucessStatus = false;
            }
            finally
            {
                Config.g_strFBPath = frmServerManager.FirebirdPath() + @"bin\gbak.exe";
            }
            Config.g_frmServerManager.RestartServer();

            return blnSucessStatus;

        }

        /// <summary>
        /// This function copy DB file to Active program directory
        /// </summary>
        /// <returns></returns>
        public bool CopyBackUpDBFileToActiveDirectory()
        {
            string _DBName = "";
            bool blnSucessStatus = false;
            try
            {
                // From here on the destination is the startup folder with a trailing backslash.
                // This is why the concatenation in File.Move below needs no separator of its own.
                strDestinationDBPath = Application.StartupPath + "\\";
                _DBName = Path.GetFileNameWithoutExtension(strSourceDBPath);
                // When a file is found at the path built from the folder, name and ".bak", nothing
                // is copied, the user is told, and the method returns false.
                if (File.Exists(strDestinationDBPath + "\\" + _DBName + "\\" + ".bak"))
                {
                    MessageBox.Show("Backup file with same file name already exists in folder. ");
                    clsLogToFile.WriteFile("Manual Upgrade: Backup file with same file name already exists in folder. ", clsLogToFile.LOGTYPE.LogInfo, true);
                    blnSucessStatus = false;
                }
                else
                {
                    // When the active database itself is selected, nothing is copied and the call
                    // counts as success. The chosen path is built as the active one is (folder,
                    // "\\", name), so a dialog's "/" path matches it under Mono.
                    if (Path.GetDirectoryName(strSourceDBPath) + "\\" + Path.GetFileName(strSourceDBPath) != Application.StartupPath + "\\CWNPFB.CWD")
                    {
                        Config.g_lblProgress_Text = "Copying selected backup file to miraLix folder....";
                        clsLogToFile.WriteFile("Manual Upgrade: " + Config.g_lblProgress_Text, clsLogToFile.LOGTYPE.LogInfo, true);
                        _DBName = Path.GetFileNameWithoutExtension(strSourceDBPath);
                        // The copy first lands as a file with no extension and is then renamed to
                        // .CWD. For example, "D:\Old\CWNPFB.CWD" is copied to "<startup>\CWNPFB"
                        // and then moved to "<startup>\CWNPFB.CWD". An older copy with the same
                        // bare name is overwritten.
                        File.Copy(strSourceDBPath, Path.Combine(strDestinationDBPath, _DBName), true);
                        string newCWDPath = Application.StartupPath + "\\" + _DBName + ".CWD";
                        Config.g_lblProgress_Text = "Renaming selected backup file....";
                        clsLogToFile.WriteFile("Manual Upgrade: " + Config.g_lblProgress_Text, clsLogToFile.LOGTYPE.LogInfo, true);
                        // File.Move throws when the target exists, so an existing .CWD must be
                        // deleted before the move. If the user answers No, the method returns
                        // false straight away and the rename does not happen.
                        if (File.Exists(newCWDPath))
                        {
                            DialogResult msgResult = MessageBox.Show("Existing backup DB with same name found. Do you want to delete the existing backup?", "Belrerix ServerManager", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                            if (msgResult == DialogResult.Yes)
                                File.Delete(newCWDPath);
                            else
                            {
                                Config.g_lblProgress_Text = "Upgrade process cancelled by user.";
                                clsLogToFile.WriteFile("Manual Upgrade: " + Config.g_lblProgress_Text, clsLogToFile.LOGTYPE.LogInfo, true);
                                return false;
                            }
                        }
                        File.Move(strDestinationDBPath + _DBName, newCWDPath);
                        blnSucessStatus = true;
                        Config.g_lblProgress_Text = "Copied selected backup file to miraLix folder....";
                        clsLogToFile.WriteFile("Manual Upgrade: " + Config.g_lblProgress_Text, clsLogToFile.LOGTYPE.LogInfo, true);
                    }
                    else
                    {
                        blnSucessStatus = true;
                        Config.g_lblProgress_Text = "Active database selected....";
                        clsLogToFile.WriteFile("Manual Upgrade: " + Config.g_lblProgress_Text, clsLogToFile.LOGTYPE.LogInfo, true);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                clsLogToFile.WriteFile("Manual Upgrade: Unable to copy file : " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
                blnSucessStatus = false;
            }
            return blnSucessStatus;
        }
        /// <summary>
        /// Copies strSourceDBPath to strDestinationDBPath\newFileName and overwrites any file of
        /// that name. The progress title shows the target folder, and UpdateCWSMUI pushes it out
        /// before and after the copy.
        /// </summary>
        public bool CopyBackUpDBFileToDestinationPath()
        {
            bool blnSucessStatus = false;
            string _BackUpDBCWD = "CWNPFBCWD" + "(" + DateTime.Now.ToUniversalTime().ToString().Replace(':', '_').Replace(' ', '_') + ")" + ".BAK";
            string _DBName = "";
            FileIOPermission _fileIOPermission;
            try
            {
                _DBName = Path.GetFileNameWithoutExtension(strSourceDBPath);
                Config.g_lblProgress_Title = "Copying selected backup file to " + strDestinationDBPath + " folder....";
                clsLogToFile.WriteFile("Manual Upgrade: " + Config.g_lblProgress_Text, clsLogToFile.LOGTYPE.LogInfo, true);
                UpdateCWSMUI("Upgrade");
                // CreateDirectory also creates any missing parent folders, so a deep target path
                // works on first use.
                if (!Directory.Exists(strDestinationDBPath)) 
                {
                    Directory.CreateDirectory(strDestinationDBPath);
                }
                // Demands full file access to the target folder before copying. If the demand is
                // refused, a SecurityException goes to the catch block and the method returns
                // false.
                _fileIOPermission = new FileIOPermission(FileIOPermissionAccess.AllAccess, strDestinationDBPath);
                _fileIOPermission.Demand();
                File.Copy(strSourceDBPath, Path.Combine(strDestinationDBPath, newFileName), true);
                Config.g_lblProgress_Title = "Copied selected backup file to " + strDestinationDBPath + " folder....";
                UpdateCWSMUI("Upgrade");
                clsLogToFile.WriteFile("Manual Upgrade: " + Config.g_lblProgress_Text, clsLogToFile.LOGTYPE.LogInfo, true);
                blnSucessStatus = true;
                clsLogToFile.WriteFile("Manual Upgrade: " + Config.g_lblProgress_Text, clsLogToFile.LOGTYPE.LogInfo, true);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                clsLogToFile.WriteFile("Manual Upgrade: Unable to copy file : " + ex.Message + Environment.NewLine + ex.StackTrace + Environment.NewLine + (ex.Source) + Environment.NewLine + (ex.InnerException), clsLogToFile.LOGTYPE.LogError, true);
                blnSucessStatus = false;
            }
            return blnSucessStatus;
        }
        public bool CopyBackUpDBFileToDestinationPathSql()
        {
            string _DBName = "";
            try
            {
                _DBName = Path.GetFileNameWithoutExtension(strSourceDBPath);
                Config.g_lblProgress_Text = "Copying selected backup file to " + strDestinationDBPath + " folder....";
                
                clsLogToFile.WriteFile("Manual Upgrade: " + Config.g_lblProgress_Text, clsLogToFile.LOGTYPE.LogInfo, true);


                if (Config.g_strVersion != "5.3.0.0")
                {
                    objclsSQLExecuteScript.getsqlDatabaseDetails(0, "", Config.g_sqlDBName);
                }
                else
                {
                    objclsSQLExecuteScript.sqlDBlocation(0, "");
                }
                Config.g_lblProgress_Text = "Copied selected backup file to " + strDestinationDBPath + " folder....";
                UpdateCWSMUI("Upgrade");
                clsLogToFile.WriteFile("Manual Upgrade: " + Config.g_lblProgress_Text, clsLogToFile.LOGTYPE.LogInfo, true);
                
                bool blnSucessStatus = true;
                clsLogToFile.WriteFile("Manual Upgrade: " + Config.g_lblProgress_Text, clsLogToFile.LOGTYPE.LogInfo, true);
                return blnSucessStatus;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                clsLogToFile.WriteFile("Manual Upgrade: Unable to copy file : " + ex.Message + Environment.NewLine + ex.StackTrace + Environment.NewLine + (ex.Source) + Environment.NewLine + (ex.InnerException), clsLogToFile.LOGTYPE.LogError, true);
                bool   blnSucessStatus = false;
                return blnSucessStatus;
            }

        }
        /// <summary>
        /// Starts Config.g_strFBPath with the given switches and waits for it. The result is true
        /// only for exit code 0. If the program cannot be started, for example because the path
        /// does not exist, Start throws, a message box shows the error, and the result is false.
        /// </summary>
        public bool executeCommand(string strArguments)
        {
            bool blnSucessStatus = false;
            Process objProcess = new Process();
            try
            {
                objProcess.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                objProcess.StartInfo.FileName = Config.g_strFBPath;
                // The paths in the arguments are written with backslashes; gbak and gfix outside
                // Windows take them with the platform's separator.
                objProcess.StartInfo.Arguments = strArguments.Replace('\\', Path.DirectorySeparatorChar);
                objProcess.Start();
                // Polls every 10 ms until the program exits. This blocks the calling thread for
                // the whole gbak or gfix run, and no window messages are pumped meanwhile.
                while (!objProcess.HasExited)
                {
                    System.Threading.Thread.Sleep(10);
                }
                blnSucessStatus = (objProcess.ExitCode == 0 ? true : false);
                if (objProcess.ExitCode != 0)
                {
                    // The password token after -PAS is masked before logging. For example, "-USER
                    // SYSDBA -PAS abc -b" is logged as "-USER SYSDBA -PAS **** -b". Only failed
                    // runs are logged.
                    string strLogArguments = System.Text.RegularExpressions.Regex.Replace(strArguments ?? "", @"-PAS\s+\S+", "-PAS ****");
                    clsLogToFile.WriteFile("Process exitcode > " + objProcess.ExitCode.ToString() + ", Arguments:" + strLogArguments + ", FBPath: " + Config.g_strFBPath, clsLogToFile.LOGTYPE.LogInfo, true);
                }
                if (!blnSucessStatus)
                    return false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                blnSucessStatus = false;
            }
            finally
            {
                // Runs on every exit, including the early return false above, so the Process
                // handle is always released.
                if (objProcess != null)
                {
                    objProcess.Close();
                    objProcess.Dispose();
                    objProcess = null;
                }
            }
            return blnSucessStatus;

        }
        /// <summary>
        /// Function to comnpress the Belrerix database
        /// </summary>
        /// <returns>Success(=1), Failed(=-1, -2, -3)</returns>
        public int CompressDatabase()
        {
            // Return codes: 1 on success. -1 when the user keeps the console open, the server will
            // not stop, backup, restore or SQL work fails, or an exception occurs. -2 when the
            // gbak path is missing, and -3 when the database file is missing.
            string _DBPath = "";
            string newName = "";
            string _DBName = "";
            int _finalpath = 0;
            int blnSucessStatus = -1;
            bool blnServiceRestart = true;
            bool blnCompressDone = true;
            // A new frmServerManager instance, not the open window, does the service control.
            // UpdateCWSMUI still updates the open windows.
            frmServerManager _frm = new frmServerManager();
            object _service = false;         
            try
            {   // this will handle sql database also
                cwDB _cwdb = new cwDB();
                Config.g_lblProgress_Title = "Checking console status, stopping BelreRix server service...";
                UpdateCWSMUI("Compress");
                // CheckIsConsoleOpen returns true only when the user declines to close the
                // console. The method then ends before any service is touched.
                if (CheckIsConsoleOpen())
                {
                    return -1;
                }
                if (!_frm.StopMiraLix())
                    return -1;

                // Value 0 takes the Firebird branch (gbak backup and restore). Any other value
                // takes the SQL Server branch below, which runs operation 2.
                if (Config.g_dbType == 0)
                {
                    Config.g_lblProgress_Title = "Restarting the Firebird services...";
                    UpdateCWSMUI("Compress");
                    _frm.RestartFireBird(_service);
                    Config.g_intProgressBarValue = 7;
                    // A 600 ms pause follows the Firebird restart before the helper service and
                    // server are stopped again.
                    System.Threading.Thread.Sleep(600);
                    _frm.StopcwHelperService();
                    _frm.StopMiraLix();
                    _frm.DisableDBMaintenanceControls();

                    //Check if firebird utility(gbak.exe) exists in the firebird installed location
                    if (!File.Exists(Config.g_strFBPath))
                    {
                        Config.g_lblProgress_Title = "Unable to attach the Firebird compression utility ...!";
                        UpdateCWSMUI("Compress");
                        Interaction.MsgBox("Unable to attach the Firebird compression utility ...!", MsgBoxStyle.Exclamation, Config.g_cSTRMSGTITLE);
                        return -2;
                    }
                    _DBPath = Application.StartupPath + "\\CWNPFB.CWD";
                    if (!File.Exists(_DBPath))
                    {
                        Config.g_lblProgress_Title = "The database file does not exists ...!";
                        UpdateCWSMUI("Compress");
                        Interaction.MsgBox("The database file does not exists ...!", MsgBoxStyle.Exclamation, Config.g_cSTRMSGTITLE);
                        return -3;
                    }
                    Config.g_intProgressBarValue = 14;


                    // Derives the backup name by dropping the folder and the 4-character
                    // extension. For "C:\App\CWNPFB.CWD" (length 17, last backslash at 6),
                    // Substring(7, 17-5-6=6) gives "CWNPFB", and the backup path is
                    // "C:\App\CWNPFB.bak".
                    _finalpath = _DBPath.LastIndexOf(@"\");
                    _DBName = _DBPath.Substring(_finalpath + 1, _DBPath.Length - 5 - _finalpath);
                    newName = _DBPath.Substring(0, _finalpath);
                    newName = newName + @"\" + _DBName + ".bak";

                    strSourceDBPath = _DBPath;
                    strDestinationDBPath = newName;

                    Config.g_intProgressBarValue = 20;
                    Config.g_lblProgress_Title = "Taking backup.....";
                    UpdateCWSMUI("Compress");

                    // A gbak backup followed by a restore over the live file rewrites the database
                    // as a fresh file. That rewrite is the compression. The paths are swapped
                    // between the two calls, so the .bak becomes the source and the live file
                    // becomes the destination.
                    if (TakeBackup() == true)
                    {
                        Config.g_intProgressBarValue = 50;
                        strSourceDBPath = newName;
                        strDestinationDBPath = _DBPath;
                        Config.g_lblProgress_Title = "Restoring backup.....";
                        UpdateCWSMUI("Compress");
                        if (Restorebackup() == true)
                        {
                            Config.g_intProgressBarValue = 80;
                            // The .bak file is deleted only after a successful restore. If the
                            // restore fails, it stays on disk next to the database.
                            File.Delete(newName);
                            Config.g_intProgressBarValue = 90;
                        }
                        else
                        {
                            clsLogToFile.WriteFile("Unable to restore database.....", clsLogToFile.LOGTYPE.LogInfo, true);
                            blnCompressDone = false;
                        }
                    }
                    else
                    {
                        clsLogToFile.WriteFile("Unable to take backup of database.....", clsLogToFile.LOGTYPE.LogInfo, true);
                        blnCompressDone = false;
                    }
                }
                else
                {
                    Config.g_intProgressBarValue = 7;
                    System.Threading.Thread.Sleep(600);
                    _frm.StopcwHelperService();
                    _frm.StopMiraLix();
                    _frm.DisableDBMaintenanceControls();
                    Config.g_lblProgress_Title = "Compressing database.....";
                    UpdateCWSMUI("Compress");
                    Config.g_intProgressBarValue = 50;
                    objclsSQLExecuteScript.getsqlDatabaseDetails(2, "", Config.g_sqlDBName);
                    Config.g_intProgressBarValue = 90;
                }
                // This flag is never set to false, so the server is restarted after either branch,
                // whether or not the backup or restore succeeded.
                if (blnServiceRestart)
                {
                    Config.g_lblProgress_Title = "Starting the BelreRix server service...";
                    UpdateCWSMUI("Compress");
                    _frm.RestartServer();
                    Config.g_intProgressBarValue = 100;
                    UpdateCWSMUI("Compress");
                }
                blnSucessStatus = blnCompressDone ? 1 : -1;
                return blnSucessStatus;
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
                Config.g_lblProgress_Title = "Failed in compressing the database...!";
                UpdateCWSMUI("Compress");
                // One HRESULT gets the message that the file is in use and asks the user to stop
                // the service. Every other exception shows its own message. Both cases return -1.
                if (Marshal.GetHRForException(ex) == -2146233079)
                {
                    Interaction.MsgBox("The database file is in use. Please shutdown the 'BelreRix Server' service and try again with the database compression.", MsgBoxStyle.Exclamation, Config.g_cSTRMSGTITLE);
                }
                else
                {
                    Interaction.MsgBox("Error:" + ex.Message, MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
                }
                blnSucessStatus = -1;
            }
            finally
            {
                // Runs on every exit, including the early returns, so pending window messages such
                // as the last progress updates are handled.
                Application.DoEvents();
            }
            return blnSucessStatus;
        }
        /// <summary>
        /// Function closes if  Console is already open
        /// </summary>
        /// <returns></returns>
        private bool CheckIsConsoleOpen()
        {
            // Returns false when no cwConsole process runs or when the user agrees to stop it. In
            // that case every process with that name is killed. Returns true only when the user
            // answers No, which also clears the progress text.
            bool blnReturnValue = false;
            System.Windows.Forms.DialogResult result = System.Windows.Forms.DialogResult.None;
            if (Process.GetProcessesByName("cwConsole").Length > 0)
            {
                result = MessageBox.Show("The BelreRix Console is currently running. The database compression needs to stop the console in order to continue." + Environment.NewLine + Environment.NewLine + "Do you want to stop the BelreRix Console and proceed with the database compression?", Config.g_cSTRMSGTITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result == DialogResult.No)
                {
                    Config.g_lblProgress_Text = "";
                    blnReturnValue = true;
                }
                else
                {
                    foreach (Process p in Process.GetProcessesByName("cwConsole"))
                    {
                        p.Kill();
                        blnReturnValue = false;
                    }
                }
            }
            return blnReturnValue;

        }
        /// <summary>
        /// Function to get filename from path
        /// </summary>
        /// <param name="strSourceDBPath"></param>
        /// <param name="getFileExtension"></param>
        /// <returns></returns>
        public string GetFileNameFromPath(string strSourceDBPath, bool getFileExtension)
        {
            // The result comes from Path.GetFileNameWithoutExtension, so it has no extension:
            // "D:\Data\CWNPFB.CWD" gives "CWNPFB". getFileExtension is not read. A null path
            // throws in Split, and the method returns an empty string after a message box and a
            // log entry.
            string fileName = "";
            try
            {
                string[] textData = strSourceDBPath.Split('\\');
                int strIndex = textData.Length;
                fileName = textData[strIndex - 1];
                fileName = Path.GetFileNameWithoutExtension(strSourceDBPath);
            }
            catch (Exception ex)
            {
                fileName = "";
                MessageBox.Show(ex.Message);
                clsLogToFile.WriteFile("Unable to get file name : " + strSourceDBPath + "ErrorMessage:" + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
            }
            return fileName;
        }
        /// <summary>
        /// Function to delete source file to upgrade
        /// </summary>
        /// <param name="blnDelCWD_DB"></param>
        /// <returns></returns>
        public bool DeleteFile(bool blnDelCWD_DB)
        {
            // Deletes strSourceDBPath only when blnDelCWD_DB is true and the path differs from
            // "<startup>\<name>.CWD". The comparison is an ordinal, case-sensitive string compare.
            // For example, "D:\Old\CWNPFB.CWD" is deleted, while the file of the same name in the
            // startup folder is kept. A missing file is only logged and still counts as success.
            bool blnSucessStatus = false;
            string _DBName = "";
            try
            {
                _DBName = Path.GetFileNameWithoutExtension(strSourceDBPath);
                if (File.Exists(strSourceDBPath))
                {
                    string newCWDPath = Application.StartupPath + "\\" + _DBName + ".CWD";
                    if (blnDelCWD_DB && strSourceDBPath != newCWDPath)
                    {
                        File.Delete(strSourceDBPath);
                        clsLogToFile.WriteFile("Deleted file " + strSourceDBPath + " successfully.", clsLogToFile.LOGTYPE.LogInfo, true);
                    }

                }
                else
                {
                    clsLogToFile.WriteFile("File not found for deletion path: " + strSourceDBPath.ToString(), clsLogToFile.LOGTYPE.LogInfo, true);
                }
                blnSucessStatus = true;
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile("Unable to delete file : " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
                blnSucessStatus = false;
            }
            return blnSucessStatus;
            
        }

        /// <summary>
        /// Calls UpdateUI on each open frmServerManager with the operation name ("Upgrade",
        /// "Repair" or "Compress" in this file). UpdateUI reads the Config progress globals set
        /// just before. With no such window open, nothing happens.
        /// </summary>
        public void UpdateCWSMUI(string _Type)
        {
            foreach (Form _frmOpen in Application.OpenForms)
            {
                if (_frmOpen.GetType() == (typeof(frmServerManager)))
                {
                    frmServerManager _frmServerManager = (frmServerManager)_frmOpen;
                    _frmServerManager.UpdateUI(_Type);
                }
            }
        }

        /// <summary>
        /// Returns the file path of the active database. For Firebird it is the fixed .CWD name in
        /// the startup folder. For SQL Server it takes a folder from the first result row, adds
        /// "&lt;name&gt;.mdf" and replaces every "Backup" with "DATA". For example, "C:\SQL\Backup"
        /// becomes "C:\SQL\DATA\Belr.mdf" for a database named Belr. Any error is logged, and an
        /// empty string is returned.
        /// </summary>
        public string GetDBPath()
        {
            string _NewDBPath = "";
            try
            {
                if (Convert.ToInt32(registry.isdbFBorSQL("",2,1)) == 0)
                {
                    _NewDBPath = Application.StartupPath + "\\CWNPFB.CWD";
                }
                else
                {
                    if (Config.g_strVersion == "5.3.0.0" || Config.g_strVersion == "5.3.1.0")
                    {
                        _NewDBPath = Path.Combine(objclsSQLExecuteScript.sqlDBlocation(1, "").Rows[0]["DEFAULT_PATH"].ToString(), Config.g_sqlDBName + ".mdf").Replace("Backup", "DATA");
                    }
                    else
                    {
                        _NewDBPath = Path.Combine(objclsSQLExecuteScript.getsqlDatabaseDetails(4, "", Config.g_sqlDBName).Rows[0]["FILEPATH"].ToString(), Config.g_sqlDBName + ".mdf").Replace("Backup", "DATA");
                    }
                }
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
            }
            return _NewDBPath;
        }
        #endregion
    }

    /// <summary>
    /// Checks a Windows user name, domain and password with LogonUser. The token written into INT
    /// is not passed on, so the identity of the calling thread stays the same.
    /// </summary>
    class clsImpersonateUser
    {
        #region API
        /// <summary>
        /// SetLastError keeps the Win32 error code after a false result, so
        /// Marshal.GetLastWin32Error can read it.
        /// </summary>
        [DllImport("advapi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern bool LogonUser(string strName, string strDomain, string strPassword, int logType, int logPv, ref IntPtr _intPtr);
        #endregion

        #region "Function"
        public static bool impersonate_User(string strName, string strDomain, string strPassword)
        {
            bool blnValue = false;
            try
            {
                IntPtr INT = System.IntPtr.Zero;
                if (LogonUser(strName, strDomain, strPassword, 2, 0, ref INT))
                {
                    blnValue = true;
                }
                else
                {
                    blnValue = false;
                }
            }
            catch (Exception ex)
            {
                blnValue = false;
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
            }
            return blnValue;
        }
        #endregion
    }

   /// <summary>
   /// Moves a local .mdf file to a SQL Server and attaches it there. The file's bytes are sent
   /// through a varbinary table, so the client needs no file share on the server. The server writes
   /// the file under its own installation folder.
   /// </summary>
   class clsSQLDBattach
   {
       
       /// <summary>
       /// Runs the steps in order: create the table, insert the file, extract it on the server,
       /// attach it. A step that fails returns false, and the later steps are skipped.
       /// frmSQLinstallMessage.dbAttach is set only once extraction succeeds, so an earlier failure
       /// leaves it unchanged. The connection is opened if closed and is closed at the end, even if
       /// the caller had opened it.
       /// </summary>
       public void attachDBRemote(SqlConnection connection, string mdf)
       {
           try
           {
               if (connection.State == ConnectionState.Closed)
               {
                   connection.Open();
               }
               if (createTempTable(connection) == true)
               {
                   if (insertDatabase(connection, mdf) == true)
                   {
                       if (extractDatabase(connection))
                       {
                           if (attachSQLDB(connection, getremoteDirPath(connection)))
                           {
                               frmSQLinstallMessage.dbAttach = true;
                           }
                           else
                           {
                               frmSQLinstallMessage.dbAttach = false;
                           }
                       }
                   }
               }
           }
           catch (Exception ex)
           {
               clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
           }
           finally
           {
               if (connection.State == ConnectionState.Open)
               {
                   connection.Close();
               }
           }

       }

       /// <summary>
       /// Creates BELRERIXSQLDB with one varbinary(max) column only when the table is missing, so
       /// repeated calls succeed without error.
       /// </summary>
       public bool createTempTable(SqlConnection connection)
       {
           bool _Stable = false;
           try
           {
               string tableIfNot = "IF NOT EXISTS(select NULL from INFORMATION_SCHEMA.TABLES where TABLE_NAME= 'BELRERIXSQLDB') " +
               " BEGIN  CREATE TABLE [dbo].[BELRERIXSQLDB](  [MDF] [varbinary](max) NULL ) ON [PRIMARY] TEXTIMAGE_ON [PRIMARY]END";
               using (SqlCommand cmd_Table = new SqlCommand(tableIfNot, connection))
               {
                   cmd_Table.ExecuteNonQuery();
               }
               _Stable = true;
           }
           catch (Exception ex)
           {
               _Stable = false;
               clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
           }
           return _Stable;


       }

       /// <summary>
       /// Reads the whole file into memory and inserts it as one row. The length is cast to int for
       /// ReadBytes, so the file must be smaller than 2 GB. The parameter is sized to the byte
       /// count.
       /// </summary>
       public bool insertDatabase(SqlConnection connection, string mdf)
       {
           bool _SInsert = false;
           try
           {
               byte[] file = null;
               using (FileStream fs = new FileStream(mdf, FileMode.Open, FileAccess.Read))
               {
                   using (BinaryReader br = new BinaryReader(fs))
                   {
                       file = br.ReadBytes((int)fs.Length);
                   }
               }
               using (SqlCommand cmd_insert = new SqlCommand("INSERT INTO BELRERIXSQLDB  Values(@MDF)", connection))
               {
                   cmd_insert.Parameters.Add("@MDF", SqlDbType.VarBinary, file.Length).Value = file;
                   cmd_insert.ExecuteNonQuery();
               }
               _SInsert = true;

           }
           catch (Exception ex)
           {
               _SInsert = false;
               clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
           }
           return _SInsert;

       }
       /// <summary>
       /// Runs a single batch on the server. It turns on advanced options and 'Ole Automation
       /// Procedures' server-wide and leaves them on. It reads SQLPath from the server's registry
       /// and writes each stored row through ADODB.Stream to &lt;SQLPath&gt;\DATA\&lt;name&gt;.mdf.
       /// SaveToFile mode 2 overwrites an existing file. All rows are then deleted. Every row
       /// writes the same path, so with several rows the last one wins.
       /// </summary>
       public bool extractDatabase(SqlConnection connection)
       {
           bool _SExtract = false;
           try
           {
               string _Ext = "" +
                       " DECLARE @MDF_PATH VARBINARY(MAX), " + Environment.NewLine +
                       "      @MDFLOCATION VARCHAR(MAX), " + Environment.NewLine +

                       "      @OBJECTTOKEN INT, " + Environment.NewLine +
                       " \t   @ROOTDIR NVARCHAR(500) " + Environment.NewLine +
                       " \t   SET NOCOUNT ON; " + Environment.NewLine +

                       "     EXEC sp_configure 'show advanced options', 1 " + Environment.NewLine +
                       "     RECONFIGURE " + Environment.NewLine +
                       "     EXEC sp_configure 'Ole Automation Procedures', 1 " + Environment.NewLine +
                       "     RECONFIGURE " + Environment.NewLine;
               _Ext = _Ext +
                       " EXEC MASTER.dbo.xp_instance_regread " + Environment.NewLine +
                       " N'HKEY_LOCAL_MACHINE', " + Environment.NewLine +
                       " N'SOFTWARE\\Microsoft\\MSSQLServer\\Setup', " + Environment.NewLine +
                       " N'SQLPath', @ROOTDIR OUTPUT " + Environment.NewLine;

               _Ext = _Ext +
                       " DECLARE IMGPATH CURSOR FOR  " + Environment.NewLine +
                       "         SELECT MDF FROM BELRERIXSQLDB " + Environment.NewLine +
                       " OPEN IMGPATH  " + Environment.NewLine +
                       " FETCH NEXT FROM IMGPATH INTO @MDF_PATH  " + Environment.NewLine +
                       " WHILE @@FETCH_STATUS = 0 " + Environment.NewLine +

                       "     BEGIN " + Environment.NewLine +
                       "         SET @MDFLOCATION= @ROOTDIR +'\\DATA\\" + (Config.g_sqlDBName ?? "").Replace("'", "''") + ".mdf'; " + Environment.NewLine +

                       "         EXEC sp_OACreate 'ADODB.Stream', @ObjectToken OUTPUT " + Environment.NewLine +
                       "         EXEC sp_OASetProperty @OBJECTTOKEN, 'Type', 1 " + Environment.NewLine +
                       "         EXEC sp_OAMethod @OBJECTTOKEN, 'Open' " + Environment.NewLine +
                       "         EXEC sp_OAMethod @OBJECTTOKEN, 'Write', NULL, @MDF_PATH\t " + Environment.NewLine +
                       "         EXEC sp_OAMethod @OBJECTTOKEN, 'SaveToFile', NULL, @MDFLOCATION, 2\t " + Environment.NewLine +
                       "         EXEC sp_OAMethod @OBJECTTOKEN, 'Close' " + Environment.NewLine +
                       "         EXEC sp_OADestroy @OBJECTTOKEN " + Environment.NewLine +
                       "         FETCH NEXT FROM IMGPATH INTO @MDF_PATH " + Environment.NewLine +
                       "     END  " + Environment.NewLine +
                       " CLOSE IMGPATH " + Environment.NewLine +
                       " DEALLOCATE IMGPATH " + Environment.NewLine +
                       " DELETE FROM BELRERIXSQLDB; ";


               using (SqlCommand cmd_Ext = new SqlCommand(_Ext, connection))
               {
                   cmd_Ext.ExecuteNonQuery();
               }
               _SExtract = true;
           }
           catch (Exception ex)
           {
               _SExtract = false;
               clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
           }
           return _SExtract;

       }
       /// <summary>
       /// Reads the SQL Server root directory of the connected server
       /// </summary>
       /// <param name="connection"></param>
       /// <returns></returns>
       public string getremoteDirPath(SqlConnection connection)
       {
           // Reads the same SQLPath registry value as extractDatabase, so attachSQLDB looks
           // exactly where the file was written. On an error it logs and returns null.
           string _tempDtab = null;
           try
           {
               string remoteDirPath = " DECLARE  @ROOTDIR NVARCHAR(500) " + Environment.NewLine +
               " EXEC MASTER.dbo.xp_instance_regread " + Environment.NewLine +
               " N'HKEY_LOCAL_MACHINE', " + Environment.NewLine +
               " N'SOFTWARE\\Microsoft\\MSSQLServer\\Setup', " + Environment.NewLine +
               " N'SQLPath', @ROOTDIR OUTPUT " + Environment.NewLine +
               " SELECT @ROOTDIR as 'RootDirectoryPath' ";
               using (SqlCommand cmd_Locpath = new SqlCommand(remoteDirPath, connection))
               {
                   _tempDtab = cmd_Locpath.ExecuteScalar().ToString();
               }
           }
           catch (Exception ex)
           {
               clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
           }
           return _tempDtab;
       }

       /// <summary>
       /// Adds "\DATA\&lt;name&gt;.mdf" to the root folder and runs sp_attach_db under
       /// Config.g_sqlDBName with only the data file. Any SQL error is logged and returns false.
       /// </summary>
       private bool attachSQLDB(SqlConnection con, string filePath)
       {
           bool _DBattach = false;
           try
           {
               filePath = filePath + "\\DATA\\" + Config.g_sqlDBName + ".mdf";
               SqlCommand cmdZ = new SqlCommand("sp_attach_db");
               cmdZ.Connection = con;
               cmdZ.CommandType = CommandType.StoredProcedure;
               cmdZ.Parameters.AddWithValue("@dbname", Config.g_sqlDBName);

               cmdZ.Parameters.AddWithValue("@filename1", filePath);
               cmdZ.ExecuteNonQuery();
               _DBattach = true;
           }
           catch (Exception ex)
           {
               _DBattach = false;
               clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
           }
           return _DBattach;
       }
   }
}
