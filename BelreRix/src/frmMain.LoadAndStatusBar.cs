/*
 * Startup and status-bar logic for the main console form. On load it forces the form to the
 * foreground and then takes one of two paths. If the remote-server check is true, it sends a
 * version message over the console socket. Otherwise it may show a mode-change dialog, starts
 * background threads for the client-install, welcome and database-size messages, and enables or
 * disables the scheduler menus by database type. A checking-timer handler raises the license,
 * install, welcome and mode-change messages through `Config.g_frmMain.Invoke`. `StatusDetails` and
 * its static twin fill the status-bar panels from license totals that `getLicenceCount` decrypts,
 * and the tree searches report their match through the shared static `myCurnode`.
 */
using System;
using System.IO;
using System.Data;
using System.Drawing;
using System.Timers;
using System.Threading;
using System.Windows.Forms;
using System.Diagnostics;
using Microsoft.VisualBasic;
using System.ServiceProcess;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;

namespace BelreRix
{
	public partial class frmMain : System.Windows.Forms.Form
	{
        /// <summary>
        /// Show Database Size Exceed Msg on Load
        /// </summary>
        /// <remarks></remarks>
        private static void ShowDatabaseSizeExceedMsgonLoad()
        {
            // Runs on its own thread, started from `frmMain_Load` when the database file is too
            // large, so both the one-second pause and the cross-thread call happen off the UI
            // thread.
            try
            {
                // Gives the form one second after the thread starts before the message is raised.
                Thread.Sleep(1000);
                // The message is marshalled to the UI thread only when `InvokeRequired` is true.
                // If `g_frmMain` is null, or this code somehow runs on the UI thread, no message
                // is shown at all.
                if (Config.g_frmMain != null && Config.g_frmMain.InvokeRequired)
                    Config.g_frmMain.Invoke(new Config.SetMessagesCallback(SetMessages), new object[] { Convert.ToInt32(Config.enumMessage.MSG_DATABASE_SIZE_EXCEEDS) });
                
            }
            catch (Exception e)
            {
                // Errors, including a failed `Invoke` after the form is gone, are only logged. The
                // HRESULT of the exception prefixes the message and stack trace.
                clsLogToFile.WriteFile(Marshal.GetHRForException(e) + ": " + e.Message + Environment.NewLine + e.StackTrace, clsLogToFile.LOGTYPE.bcLogError);
            }
        }

        /// <summary>
        /// Load handler: foregrounds the window, then either notifies the console (remote server)
        /// or runs the plugin-dependent startup checks, and finally may start an update check. Any
        /// exception is logged and skips the remaining steps, but the `finally` block still runs.
        /// </summary>
        private void frmMain_Load(object sender, System.EventArgs e)
        {
            // Number of known computers; zero selects the client-install message, any other count
            // selects the welcome-screen check.
            int countComputers = 0;
            
            // Thread ids for this UI thread and for the thread owning the current foreground
            // window, used to share input state briefly.
            uint currentThreadId;
            uint hwndThreadId;

            // Socket payload, only built in the remote-server branch.
            string sndDt = "";
            frmBCModeChange objModeForm = null;
            clsRegistration objRegistration = null;
            CWPluginManager  oCWPluginManager =null;
            Thread MsgThread = null;
            // Starts true and is cleared only by the remote-server branch, so a remote server
            // skips the dialog, the messages and the menu toggling below.
            bool blnDoCheckIsInstallPlugin = true;
            // Welcome-screen setting read from options and compared against
            // `WelcomeScreenStatus.ENABLE`.
            int showWelStatus = 0;
            // Describes the database file whose size decides the size warning.
            FileInfo DatabaseInfo = null;

            try
            {
                // These three helpers are created up front; an exception in any constructor jumps
                // straight to the logging catch.
                objRegistration = new clsRegistration();
                objModeForm = new frmBCModeChange();
                oCWPluginManager = new CWPluginManager();
                currentThreadId = 0;
                hwndThreadId = 0;

                // Windows limits `SetForegroundWindow` for a thread that does not own the
                // foreground window. Attaching this thread's input to the foreground window's
                // thread lets the call take effect.
                currentThreadId = GetCurrentThreadId();
                hwndThreadId = GetWindowThreadProcessId(GetForegroundWindow(), IntPtr.Zero);

                // Attach, set foreground, then detach: the detach must follow, or the two threads
                // keep sharing input state after load.
                AttachThreadInput(currentThreadId, hwndThreadId, true);
                SetForegroundWindow(this.Handle);

                // Undo the attachment made above, using the same pair of thread ids.
                AttachThreadInput(currentThreadId, hwndThreadId, false);

                // Activates the form after it has been brought to the front.
                this.Activate();

                // Remote-server mode sends the console a message and suppresses all later startup
                // checks in this handler.
                if (objRegistration.CheckIsRemoteServer() == true)
                {
                    blnDoCheckIsInstallPlugin = false;
                    // The message is fields separated by character 11, with a leading and trailing
                    // separator. Fields in order: "CWRE", "PAC", then the console version read
                    // from the registry.
                    sndDt = Strings.Chr(11) + "CWRE" + Strings.Chr(11) +
                             "PAC" + Strings.Chr(11) + registry.getConsoleVersionFromReg + Strings.Chr(11);
                    // Sent on the shared console socket held in `Config.g_sktConsole`.
                    BelreRix.socketConsole.Send(Config.g_sktConsole, sndDt);
                }

                // Every step inside this block depends on the plugin check, so none of it runs for
                // a remote server.
                if (blnDoCheckIsInstallPlugin == true)
                {
                    // The mode dialog path needs both values: `CheckBCPlugginInstalled` returning
                    // 1 and the initialize flag from the registry being 0. Any other combination
                    // leaves the checking timer untouched.
                    if (oCWPluginManager.CheckBCPlugginInstalled() == 1 && objRegistration.getBCIntializeFromRegistry() == 0)
                    {
                        //If BC is showing the mode Changer form, stop the timer.  it gets enabled from within.
                        if (Config.g_frmMain != null)
                            Config.g_frmMain.tmrCheckingTimer.Enabled = false;

                        // The remote-server state is queried again here before the modal dialog is
                        // shown; `ShowDialog` blocks the rest of the load until the dialog closes.
                        if (objRegistration.CheckIsRemoteServer() == false)
                        {
                            objModeForm.ShowDialog();
                        }
                    }

                    //Display Client Installation message
                    if (m_PluginManager.AddinCount() != 0 && Config.g_blnDisplayClientInstall == false)
                    {
                        // Only reached when at least one add-in exists and the install message has
                        // not been flagged as shown.
                        countComputers = objNode.getComputerCount();

                        // With no computers the install message is chosen. Otherwise the welcome
                        // screen is chosen, subject to its option.
                        if (countComputers == 0)
                        {
                            // Setting `g_blnDisplayClientInstall` before the thread starts is what
                            // stops the checking timer from raising the same message a second
                            // time.
                            if (Config.g_frmMain != null && Config.g_blnDisplayClientInstall == false)
                            {
                                Config.g_blnDisplayClientInstall = true;
                                // Each message runs on a separate thread so the load handler
                                // returns without waiting. `MsgThread` is reused for whichever
                                // message thread starts last.
                                MsgThread = new Thread(new ThreadStart(ShowClientInstallMessageOnLoad));
                                MsgThread.Start();
                            }
                        }
                        else
                        {
                            //Get welcome screen status
                            showWelStatus = Config.g_objOptions.GetWelcomeScreenStatus();

                            // The welcome screen is shown only when the stored status equals
                            // `ENABLE`; any other value shows nothing.
                            if (showWelStatus == Convert.ToInt32(WelcomeScreenStatus.ENABLE))
                            {
                                // Started only when computers exist and the welcome option is
                                // enabled.
                                MsgThread = new Thread(new ThreadStart(ShowWelcomeScreenOnLoad));
                                MsgThread.Start();
                            }
                        }
                    }//end of display client install message

                    //***Warn User if the Database is greater than 1 GB
                    DatabaseInfo = new FileInfo(Application.StartupPath.Substring(0, Application.StartupPath.LastIndexOf(Path.DirectorySeparatorChar)) + "\\miraLix\\CWNPFB.CWD");
                    // The path is the parent of the startup folder plus "\miraLix\CWNPFB.CWD". For
                    // example, a startup path of C:\App\Console gives C:\App\miraLix\CWNPFB.CWD. A
                    // startup path with no separator makes `Substring` throw, which the general
                    // catch logs.
                    if (DatabaseInfo.Exists == true)
                    {
                        // 1048576000 is 1000 × 1048576 bytes. A file of exactly 1000 MiB shows no
                        // warning; one more byte does.
                        if (DatabaseInfo.Length > 1048576000)//File size exceeds 1 GB
                        {
                            // The warning thread sleeps a second and then marshals the message
                            // itself.
                            MsgThread = new Thread(new ThreadStart(ShowDatabaseSizeExceedMsgonLoad));
                            MsgThread.Start();
                        }
                    }
                    //***END warn User if database is greater than 1 GB

                    //Disable backup scheduler and auto delete URL when using SQL 
                    if (EvnoLor.gwConfig.g_chkdbFBorSQL == 1)
                    {
                        // A value of 1 disables both scheduler menus; any other value enables
                        // them, so the menu state is rewritten on every load.
                        mnuBackupScheduler.Enabled = false;
                        mnuAutoDeleteURLSch.Enabled = false;
                    }
                    else
                    {
                        // Re-enable both menus for any database setting other than 1.
                        mnuBackupScheduler.Enabled = true;
                        mnuAutoDeleteURLSch.Enabled = true;
                    }
                }//end of CheckIsInstallPlugin

                //Run thread to check for updates
                if (registry.LastUpdateCheckedOnDate() == 1 && Config.g_objOptions.getCheckUpdateStatus() == 1)
                {
                    // The update check runs only when both the registry date check and the option
                    // return 1. It runs outside the plugin block, so a remote server can also
                    // start it.
                    System.Threading.Thread CheckThread = new Thread(new ThreadStart(checkForUpdates));
                    CheckThread.Start();
                }
            }
            catch (ThreadStateException threadS)
            {
                // A thread-start failure from any of the message threads lands here and is logged
                // with a distinct prefix.
                clsLogToFile.WriteFile("Thread State Exception: " + Marshal.GetHRForException(threadS) + ": " + threadS.Message + Environment.NewLine + threadS.StackTrace, clsLogToFile.LOGTYPE.bcLogError);
            }
            catch (ThreadAbortException ex)
            {
                // The runtime re-raises a `ThreadAbortException` at the end of this catch, so
                // logging is all this branch can do.
                clsLogToFile.WriteFile("Thread Abort Exception: " + Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError);
            }
            catch (System.Exception ex)
            {
                // Any other failure is logged; the steps after the failing one are skipped.
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError);
            }
            finally
            {
                //Passed from clsBrowse.ShowBrowseLogForm
                blnFilllvwPC = true;
                // Both fill flags are set in `finally`, so they become true even when load failed
                // partway.
                blnFilllvwUser = true;      

                // Drops the local references; the message threads already started keep running.
                objModeForm = null;
                objRegistration = null;
                oCWPluginManager = null;
                MsgThread = null;
                DatabaseInfo = null;
            }
        }

        /// <summary>
        /// remove registration
        /// </summary>
        /// <param name="intSolution"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        private int RemoveRegistration(int intSolution)
        {
            // Removes stored registration for one solution through the `REGISTRATION_REMOVE`
            // procedure. Returns the procedure's scalar as an int, and 0 when any step throws.
            EvnoLor.ExecuteQueries objQueries = null;
            obviTor tblData = null;

            // Stays 0 unless the scalar converts. `Convert.ToInt32` of a null object gives 0,
            // while a value that cannot be converted throws and is logged.
            int intReturnValue = 0;
            try
            {
                objQueries = new EvnoLor.ExecuteQueries();
                tblData = new obviTor();

                // The solution number is passed as text in the `@SOLUTION` parameter; the same
                // numbering (0 to 3) is used by `UpdateRegistration` and the status-bar switch.
                tblData.InsertParam("@SOLUTION", Convert.ToString(intSolution));

                // `UpdateRegistration` treats a result of 1 as "registration data existed and was
                // removed".
                intReturnValue = Convert.ToInt32(objQueries.ExecuteStoredProcedureScalar("REGISTRATION_REMOVE", tblData));
            }
            catch (System.Exception e)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(e) + ": " + e.Message + Environment.NewLine + e.StackTrace, clsLogToFile.LOGTYPE.bcLogError);
            }
            finally
            {
                objQueries = null;
                tblData = null;
            }
            // Returned after `finally`, so a failure still yields 0.
            return intReturnValue;
        }

        /// <summary>
        /// Update Registration
        /// </summary>
        /// <remarks></remarks>
        private void UpdateRegistration()
        {
            // For each of the four plugins whose check returns 0, it removes that solution's
            // registration. It notifies the console once if any removal returned 1.
            string sndDt = "";
            // Set by any successful removal and never cleared, so one hit among the four is
            // enough. For example, AP removal returns 1 and BC returns 0: one message is still
            // sent.
            bool blnRegisDataExists = false;
            try
            {
                // Solution 0 pairs with `CheckAPPluggin`; the checks are independent and all four
                // are always evaluated.
                if (m_PluginManager.CheckAPPluggin() == 0)
                {
                    if (RemoveRegistration(0) == 1)
                    {
                        blnRegisDataExists = true;
                    }
                }
                // Solution 1 pairs with `CheckBCPluggin`.
                if (m_PluginManager.CheckBCPluggin() == 0)
                {
                    if (RemoveRegistration(1) == 1)
                    {
                        blnRegisDataExists = true;
                    }
                }
                // Solution 2 pairs with `CheckBRPluggin`.
                if (m_PluginManager.CheckBRPluggin() == 0)
                {
                    if (RemoveRegistration(2) == 1)
                    {
                        blnRegisDataExists = true;
                    }
                }
                // Solution 3 pairs with `CheckPMPluggin`.
                if (m_PluginManager.CheckPMPluggin() == 0)
                {
                    if (RemoveRegistration(3) == 1)
                    {
                        blnRegisDataExists = true;
                    }
                }

                // The console is told at most once per call, however many solutions were removed.
                if (blnRegisDataExists == true)
                {
                    // Character 11 separates "CWRE" and "LCM", and `Config.g_Chr` ends the
                    // message.
                    sndDt = Strings.Chr(11) + "CWRE" + Strings.Chr(11) + "LCM" + Config.g_Chr;
                    BelreRix.socketConsole.Send(Config.g_sktConsole, sndDt);
                }
            }
            catch (System.Exception e)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(e) + ": " + e.Message + Environment.NewLine + e.StackTrace, clsLogToFile.LOGTYPE.bcLogError);
            }
        }

        /// <summary>
        /// This procedure refreshes the clients/tree view for check computers available
        /// </summary>
        /// <remarks></remarks>
        private void tmrCheckingTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Timer handler: may raise the license-expired message plus an install or welcome
            // message, then scans every computer's feature rows. At most one mode-change message
            // is raised per run.
            int countComputers = 0, showWelStatus = 0;
            cwGroup objgroup = null;
            DataTable dtComputers = new DataTable();
            DataTable dtFeature = new DataTable();
            cwLicenceComputers objComputers = null;
            clsUpgrade objUpgrade = null;
            // Becomes 1 after the first mode-change message, so later rows are still iterated but
            // never tested again.
            int flag = 0;
            try
            {
                objComputers = new cwLicenceComputers();
                objgroup = new cwGroup();
                objUpgrade = new clsUpgrade();

                // The timer is stopped at entry and this handler never restarts it, so each run
                // needs the timer to be enabled again elsewhere.
                tmrCheckingTimer.Enabled = false;
                countComputers = objNode.getComputerCount();
                // `Stop` after `Enabled = false` leaves the timer stopped either way. The computer
                // count read just above is read again inside the no-add-in branch before use.
                tmrCheckingTimer.Stop();

                //Get the Clients from Client data and display them in the Clients Tab
                if (m_PluginManager.AddinCount() == 0)
                {
                    // With no add-ins, messages are raised only if `Elapsed` fires off the UI
                    // thread. With a synchronizing object set, `InvokeRequired` is false and this
                    // whole block is skipped.
                    if (Config.g_frmMain != null && Config.g_frmMain.InvokeRequired)
                    {
                        // The license-expired message always precedes the install or welcome
                        // message in this branch.
                        Config.g_frmMain.Invoke(new Config.SetMessagesCallback(SetMessages), new object[] { Convert.ToInt32(Config.enumMessage.MSG_LICENSE_EXPIRED) });

                        //Display Client Installation message
                        countComputers = objNode.getComputerCount();

                        // Zero computers selects the install message, subject to the shared
                        // shown-once flag; any other count selects the welcome check.
                        if (countComputers == 0)
                        { 
                        //to avoid first time clienet installation message is showing twice
                            if (Config.g_frmMain != null && Config.g_blnDisplayClientInstall == false)
                            {
                                // Sharing `g_blnDisplayClientInstall` with `frmMain_Load` means
                                // whichever path runs first shows the install message and the
                                // other skips it.
                                Config.g_blnDisplayClientInstall = true;
                                // Three-second pause on the timer thread so the second message
                                // does not appear on top of the license message.
                                Thread.Sleep(3000);
                                Config.g_frmMain.Invoke(new Config.SetMessagesCallback(SetMessages), new object[] { Convert.ToInt32(Config.enumMessage.MSG_CLIENT_INSTALLATION) });
                            }
                        }
                        else 
                        { 
                                //Get welcome screen status
                            showWelStatus=Config.g_objOptions.GetWelcomeScreenStatus();

                            // The welcome message also waits three seconds and appears only when
                            // the option equals `ENABLE`.
                            if (showWelStatus == Convert.ToInt32(WelcomeScreenStatus.ENABLE))
                            {
                                Thread.Sleep(3000);
                                Config.g_frmMain.Invoke(new Config.SetMessagesCallback(SetMessages), new object[] { Convert.ToInt32(Config.enumMessage.MSG_WELCOME_SCREEN) });
                            }
                        }
                    }
                }

                // This scan runs whether or not add-ins exist; a null table skips it.
                dtComputers = objgroup.getAllComputersIDs();

                // A null computer table means there is nothing to scan.
                if (dtComputers != null)
                {
                    for (int i = 0; i <= dtComputers.Rows.Count - 1; i++)
                    {
                        // Feature rows are looked up by the `COMPUTER_ID` text of each computer
                        // row.
                        dtFeature = objComputers.getComputerFeatures(dtComputers.Rows[i]["COMPUTER_ID"].ToString());
                        if (dtFeature != null)
                        {
                            for (int j = 0; j <= dtFeature.Rows.Count - 1; j++)
                            {
                                // Once a message has been raised, the remaining rows are still
                                // looped over but skip this check.
                                if (flag == 0)
                                {
                                    // No check happens while `m_blnDisplayMessage` is set or the
                                    // license screen is showing.
                                    if (!m_blnDisplayMessage && !Config.g_ShowLicenseScreen)
                                    {
                                        // Each AP/BC/BR/PM cell is converted through its text. A
                                        // null cell gives empty text, `Convert.ToInt32` throws a
                                        // `FormatException`, and the catch logs it and ends the
                                        // scan.
                                        if (DisplayMessage(Convert.ToInt32(dtFeature.Rows[j]["AP"].ToString()), Convert.ToInt32(dtFeature.Rows[j]["BC"].ToString()), Convert.ToInt32(dtFeature.Rows[j]["BR"].ToString()), Convert.ToInt32(dtFeature.Rows[j]["PM"].ToString()), Convert.ToInt32(dtComputers.Rows[i]["COMPUTER_ID"].ToString()), 0))
                                        {
                                            if (Config.g_frmMain != null && Config.g_frmMain.InvokeRequired)
                                                Config.g_frmMain.Invoke(new Config.SetMessagesCallback(SetMessages), new object[] { Convert.ToInt32(Config.enumMessage.MSG_MODE_CHANGE) });



                                            // Marks the run as done, even when `InvokeRequired`
                                            // was false and nothing was shown.
                                            flag = 1;//to stop checking further
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError);
            }
            finally
            {
                objgroup = null;
                objComputers = null;
                objUpgrade = null;
            }
        }

        /// <summary>
        /// Fills this form's status-bar panels for one solution (0 to 3). It shows the name, the
        /// total licenses, the used licenses counted by license mode, and the registration or days
        /// left, then resizes the panels and starts the status timer.
        /// </summary>
        public void StatusDetails(int intSolution)
        {
            int count = 0;
            clsRegistration objRegistration = null;
            cwLicenceComputers objLicComputer = null;
            string solVerion = "";
            int licanCount = 0;
            // All four totals and modes are read on every call, even though only the one matching
            // `intSolution` is shown.
            int intlicBC = 0, intlicBR = 0, intlicPM = 0;
            int modelicAP = 0, modelicBC = 0, modelicBR = 0, modelicPM = 0;
            int DaysLeft = 0;

            try
            {
                objRegistration = new clsRegistration();
                objLicComputer = new cwLicenceComputers();

                //Get addin count
                if (m_PluginManager.AddinCount() == 0)
                {
                    // With no add-ins, the four shared solution flags in `Config` are reset to 0
                    // before anything else.
                    Config.intBC = 0;
                    Config.intAP = 0;
                    Config.intBR = 0;
                    Config.intPM = 0;
                }

                // The version panel's tooltip copies its text, so both show "Ver. " followed by
                // the registry version.
                statusBuild.Text = "Ver. " + registry.getConsoleVersionFromReg;
                statusBuild.ToolTipText = statusBuild.Text;
                // The status strip is stretched to the form's width before the panel widths are
                // recomputed below.
                statusCW.Width = this.Width;

                //Get the total number of licences
                licanCount = getLicenceCount(Convert.ToInt32(SolutionType.AP));
                // The AP total was read just above into `licanCount`; these are the other three
                // totals, each through `getLicenceCount`, which gives 0 on failure.
                intlicBC = getLicenceCount(Convert.ToInt32(SolutionType.BC));
                intlicBR = getLicenceCount(Convert.ToInt32(SolutionType.BR));
                intlicPM = getLicenceCount(Convert.ToInt32(SolutionType.PM));


                //Get the licence modes
                modelicAP = Convert.ToInt32(objLicComputer.GetModeOfLicence(Convert.ToInt32(SolutionType.AP)));
                // The mode decides which used-license count is shown: the per-computer count when
                // it equals `PERCOMPUTER`, otherwise `GetUsedTerminalLicCount`.
                modelicBC = Convert.ToInt32(objLicComputer.GetModeOfLicence(Convert.ToInt32(SolutionType.BC)));
                modelicBR = Convert.ToInt32(objLicComputer.GetModeOfLicence(Convert.ToInt32(SolutionType.BR)));
                modelicPM = Convert.ToInt32(objLicComputer.GetModeOfLicence(Convert.ToInt32(SolutionType.PM)));

                //select Case for solutions
                switch (intSolution)
                {
                    // Each case sets `solVerion`, which is reused in the registration text at the
                    // end; the used-count query runs twice per case, once for the text and once
                    // for the tooltip.
                    case 0:
                        solVerion = "AccessPatrol";
                        SolutionVersion.Text = "AccessPatrol";
                        SolutionVersion.ToolTipText = "AccessPatrol";
                        TotalLicense.Text = "No.of Licenses: " + licanCount.ToString();
                        TotalLicense.ToolTipText = "No.of Licenses: " + licanCount.ToString();
                        if (modelicAP == Convert.ToInt32(NewLicenceMode.PERCOMPUTER))
                        {
                            UsedLicence.Text = "Used License: " + objLicComputer.GetUsedLicenceCount(Convert.ToInt32(SolutionType.AP));
                            UsedLicence.ToolTipText = "Used Licenses: " + objLicComputer.GetUsedLicenceCount(Convert.ToInt32(SolutionType.AP));
                        }
                        else
                        {
                            UsedLicence.Text = "Used License: " + objLicComputer.GetUsedTerminalLicCount(Convert.ToInt32(SolutionType.AP));
                            UsedLicence.ToolTipText = "Used Licenses: " + objLicComputer.GetUsedTerminalLicCount(Convert.ToInt32(SolutionType.AP));
                        }
                        break;
                    case 1:
                        solVerion = "BrowseControl";
                        SolutionVersion.Text = "BrowseControl";
                        SolutionVersion.ToolTipText = "BrowseControl";
                        TotalLicense.Text = "No.of Licenses: " + intlicBC.ToString();
                        TotalLicense.ToolTipText = "No.of Licenses: " + intlicBC.ToString();
                        if (modelicBC == Convert.ToInt32(NewLicenceMode.PERCOMPUTER))
                        {
                            UsedLicence.Text = "Used Licenses: " + objLicComputer.GetUsedLicenceCount(Convert.ToInt32(SolutionType.BC));
                            UsedLicence.ToolTipText = "Used Licenses: " + objLicComputer.GetUsedLicenceCount(Convert.ToInt32(SolutionType.BC));
                        }
                        else
                        {
                            UsedLicence.Text = "Used Licenses: " + objLicComputer.GetUsedTerminalLicCount(Convert.ToInt32(SolutionType.BC));
                            UsedLicence.ToolTipText = "Used Licenses: " + objLicComputer.GetUsedTerminalLicCount(Convert.ToInt32(SolutionType.BC));
                        }
                        break;
                    case 2:
                        solVerion = "BrowseReporter";
                        SolutionVersion.Text = "BrowseReporter";
                        SolutionVersion.ToolTipText = "BrowseReporter";
                        TotalLicense.Text = "No.of Licenses: " + intlicBR.ToString();
                        TotalLicense.ToolTipText = "No.of Licenses: " + intlicBR.ToString();
                        if (modelicBR == Convert.ToInt32(NewLicenceMode.PERCOMPUTER))
                        {
                            UsedLicence.Text = "Used Licenses: " + objLicComputer.GetUsedLicenceCount(Convert.ToInt32(SolutionType.BR));
                            UsedLicence.ToolTipText = "Used Licenses: " + objLicComputer.GetUsedLicenceCount(Convert.ToInt32(SolutionType.BR));
                        }
                        else
                        {
                            UsedLicence.Text = "Used Licenses: " + objLicComputer.GetUsedTerminalLicCount(Convert.ToInt32(SolutionType.BR));
                            UsedLicence.ToolTipText = "Used Licenses: " + objLicComputer.GetUsedTerminalLicCount(Convert.ToInt32(SolutionType.BR));
                        }
                        break;
                    case 3:
                        solVerion = "enPowerManager";
                        SolutionVersion.Text = "enPowerManager";
                        SolutionVersion.ToolTipText = "enPowerManager";
                        TotalLicense.Text = "No.of Licenses: " + intlicPM.ToString();
                        TotalLicense.ToolTipText = "No.of Licenses: " + intlicPM.ToString();
                        if (modelicPM == Convert.ToInt32(NewLicenceMode.PERCOMPUTER))
                        {
                            UsedLicence.Text = "Used Licenses: " + objLicComputer.GetUsedLicenceCount(Convert.ToInt32(SolutionType.PM));
                            UsedLicence.ToolTipText = "Used Licenses: " + objLicComputer.GetUsedLicenceCount(Convert.ToInt32(SolutionType.PM));
                        }
                        else
                        {
                            UsedLicence.Text = "Used Licenses: " + objLicComputer.GetUsedTerminalLicCount(Convert.ToInt32(SolutionType.PM));
                            UsedLicence.ToolTipText = "Used Licenses: " + objLicComputer.GetUsedTerminalLicCount(Convert.ToInt32(SolutionType.PM));
                        }
                        break;
                    // Any other value clears the three panels and leaves `solVerion` empty, so the
                    // days-left text below would start with blank space.
                    default:
                        SolutionVersion.Text = "";
                        SolutionVersion.ToolTipText = "";
                        TotalLicense.Text = "";
                        TotalLicense.ToolTipText = "";
                        UsedLicence.Text = "";
                        UsedLicence.ToolTipText = "";//No Solution
                        break;
                }

                //Set width + position of solution versions
                for (count = 0; count <= 6; count++)
                {
                    // Panels 0, 1, 2, 3, 5 and 6 get an eighth of the form width; panel 4 is sized
                    // separately. The strip needs at least seven items, or the indexer throws and
                    // the rest is skipped.
                    if (count != 4)
                        statusCW.Items[count].Width = this.Width / 8;
                }
                // Panel 3 is widened by 30 after the loop, so it must come after the loop to keep
                // the extra width.
                statusCW.Items[3].Width = statusCW.Items[3].Width + 30;
                // For a width of 800: 800/7 is 114 in integer division, so the panel is 800 − 684
                // + 50 = 166, while the others are 100 and panel 3 is 130.
                statusCW.Items[4].Width = this.Width - (this.Width / 7) * 6 + 50;//adjustment

                //Update the number of computers
                setStatusBarClientCounts();

                // Tab 1 takes the connected and disconnected icons from the user image list; any
                // other tab uses the computer list. Both use images 3 and 4.
                if (tabCW.SelectedIndex == 1)
                {
                    //conn computer registered
                    statusConnectedClients.Image = ilsUserSmall.Images[3];
                    //conn computer un-registered
                    statusDisconnectedClients.Image = ilsUserSmall.Images[4];
                }
                else
                {
                    //conn computer registered
                    statusConnectedClients.Image = ilsLvwSmall.Images[3];
                    //conn computer un-registered
                    statusDisconnectedClients.Image = ilsLvwSmall.Images[4];
                }

                // The status timer is both enabled and started on every call.
                tmrStatus.Enabled = true;
                tmrStatus.Start();

                // The two sentinel values are checked before any registration lookup, so they
                // never reach `getDaysLeft`.
                if (intSolution == Solutions.NO_SOLUTION_OPENED)
                {
                    statusUnreg.Text = "No solutions opened";
                    statusUnreg.ToolTipText = "No solutions opened";
                }
                else if (intSolution == Solutions.NO_SOLUTIONS_AVAILABLE)
                {
                    statusUnreg.Text = "No solutions installed";
                    statusUnreg.ToolTipText = "No solutions installed";
                }
                else
                {
                    // The registered sentinel is tested first, then any positive value is shown as
                    // days left.
                    DaysLeft = objRegistration.getDaysLeft(intSolution);

                    // A match on the sentinel shows "(Registered)" after the solution name.
                    if (DaysLeft == Solutions.SOLUTION_REGISTERED)
                    {
                        statusUnreg.Text = solVerion + "  (Registered)";
                        statusUnreg.ToolTipText = solVerion + "  (Registered)";
                    }
                    else if (DaysLeft > 0)
                    {
                        statusUnreg.Text = solVerion + "  (" + DaysLeft + " Days Left)";
                        statusUnreg.ToolTipText = solVerion + "  (" + DaysLeft + " Days Left)";
                    }
                    else
                    {
                        // Zero and negative results are clamped, so −5 shows as "BrowseControl  (0
                        // Days Left)".
                        DaysLeft = 0;
                        statusUnreg.Text = solVerion + "  (" + DaysLeft + " Days Left)";
                        statusUnreg.ToolTipText = solVerion + "  (" + DaysLeft + " Days Left)";
                    }
                }

            }
            catch (System.Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError);
            }
            finally
            {
                objRegistration = null;
                objLicComputer = null;
            }

        }

        /// <summary>
        /// Status Bar details for Common Usage
        /// </summary>
        /// <param name="intSolution"></param>
        /// <remarks></remarks>
        public static void StatusbarDetails(int intSolution)
        {
            // Static copy of `StatusDetails` that writes the panels through `Config.g_frmMain`. If
            // that is null, the first access throws and the failure is only logged. Controls are
            // set directly, so callers must already be on the UI thread.
            int count = 0;
            clsRegistration objRegistration = null;
            cwLicenceComputers objLicComputer = null;
            string solVerion = "";
            int licanCount = 0;
            int intlicBC = 0, intlicBR = 0, intlicPM = 0;
            int modelicAP = 0, modelicBC = 0, modelicBR = 0, modelicPM = 0;
            int DaysLeft = 0;
            // A fresh plugin manager is used here instead of the form's `m_PluginManager`, because
            // this method is static.
            CWPluginManager objCWPluginManager = null;
            try
            {
                objRegistration = new clsRegistration();
                objLicComputer = new cwLicenceComputers();
                // Any constructor failure skips every status update and is logged.
                objCWPluginManager = new CWPluginManager();

                //Get addin count
                if (objCWPluginManager.AddinCount() == 0)
                {
                    Config.intBC = 0;
                    Config.intAP = 0;
                    Config.intBR = 0;
                    Config.intPM = 0;
                }

                // Same version text as the instance method, written to the shared form.
                Config.g_frmMain.statusBuild.Text = "Ver. " + registry.getConsoleVersionFromReg;
                Config.g_frmMain.statusBuild.ToolTipText = Config.g_frmMain.statusBuild.Text;
                // Width comes from the shared form, so the layout math below matches the instance
                // method for the same form width.
                Config.g_frmMain.statusCW.Width = Config.g_frmMain.Width;

                //Get the total number of licences
                licanCount = Config.g_frmMain.getLicenceCount(Convert.ToInt32(SolutionType.AP));
                // License totals come from the shared form's instance method and read 0 when the
                // lookup fails.
                intlicBC = Config.g_frmMain.getLicenceCount(Convert.ToInt32(SolutionType.BC));
                intlicBR = Config.g_frmMain.getLicenceCount(Convert.ToInt32(SolutionType.BR));
                intlicPM = Config.g_frmMain.getLicenceCount(Convert.ToInt32(SolutionType.PM));


                //Get the licence modes
                modelicAP = Convert.ToInt32(objLicComputer.GetModeOfLicence(Convert.ToInt32(SolutionType.AP)));
                modelicBC = Convert.ToInt32(objLicComputer.GetModeOfLicence(Convert.ToInt32(SolutionType.BC)));
                modelicBR = Convert.ToInt32(objLicComputer.GetModeOfLicence(Convert.ToInt32(SolutionType.BR)));
                modelicPM = Convert.ToInt32(objLicComputer.GetModeOfLicence(Convert.ToInt32(SolutionType.PM)));

                //select Case for solutions
                switch (intSolution)
                {
                    case 0:
                        solVerion = "AccessPatrol";
                        Config.g_frmMain.SolutionVersion.Text = "AccessPatrol";
                        Config.g_frmMain.SolutionVersion.ToolTipText = "AccessPatrol";
                        Config.g_frmMain.TotalLicense.Text = "No.of Licenses: " + licanCount.ToString();
                        Config.g_frmMain.TotalLicense.ToolTipText = "No.of Licenses: " + licanCount.ToString();
                        if (modelicAP == Convert.ToInt32(NewLicenceMode.PERCOMPUTER))
                        {
                            Config.g_frmMain.UsedLicence.Text = "Used Licenses: " + objLicComputer.GetUsedLicenceCount(Convert.ToInt32(SolutionType.AP)).ToString();
                            Config.g_frmMain.UsedLicence.ToolTipText = "Used Licenses: " + objLicComputer.GetUsedLicenceCount(Convert.ToInt32(SolutionType.AP)).ToString();
                        }
                        else
                        {
                            Config.g_frmMain.UsedLicence.Text = "Used Licenses: " + objLicComputer.GetUsedTerminalLicCount(Convert.ToInt32(SolutionType.AP)).ToString();
                            Config.g_frmMain.UsedLicence.ToolTipText = "Used Licenses: " + objLicComputer.GetUsedTerminalLicCount(Convert.ToInt32(SolutionType.AP)).ToString();
                        }
                        break;
                    case 1:
                        solVerion = "BrowseControl";
                        Config.g_frmMain.SolutionVersion.Text = "BrowseControl";
                        Config.g_frmMain.SolutionVersion.ToolTipText = "BrowseControl";
                        Config.g_frmMain.TotalLicense.Text = "No.of Licenses: " + intlicBC.ToString();
                        Config.g_frmMain.TotalLicense.ToolTipText = "No.of Licenses: " + intlicBC.ToString();
                        if (modelicBC == Convert.ToInt32(NewLicenceMode.PERCOMPUTER))
                        {
                            Config.g_frmMain.UsedLicence.Text = "Used Licenses: " + objLicComputer.GetUsedLicenceCount(Convert.ToInt32(SolutionType.BC)).ToString();
                            Config.g_frmMain.UsedLicence.ToolTipText = "Used Licenses: " + objLicComputer.GetUsedLicenceCount(Convert.ToInt32(SolutionType.BC)).ToString();
                        }
                        else
                        {
                            Config.g_frmMain.UsedLicence.Text = "Used Licenses: " + objLicComputer.GetUsedTerminalLicCount(Convert.ToInt32(SolutionType.BC)).ToString();
                            Config.g_frmMain.UsedLicence.ToolTipText = "Used Licenses: " + objLicComputer.GetUsedTerminalLicCount(Convert.ToInt32(SolutionType.BC)).ToString();
                        }
                        break;
                    case 2:
                        solVerion = "BrowseReporter";
                        Config.g_frmMain.SolutionVersion.Text = "BrowseReporter";
                        Config.g_frmMain.SolutionVersion.ToolTipText = "BrowseReporter";
                        Config.g_frmMain.TotalLicense.Text = "No.of Licenses: " + intlicBR.ToString();
                        Config.g_frmMain.TotalLicense.ToolTipText = "No.of Licenses: " + intlicBR.ToString();
                        if (modelicBR == Convert.ToInt32(NewLicenceMode.PERCOMPUTER))
                        {
                            Config.g_frmMain.UsedLicence.Text = "Used Licenses: " + objLicComputer.GetUsedLicenceCount(Convert.ToInt32(SolutionType.BR)).ToString();
                            Config.g_frmMain.UsedLicence.ToolTipText = "Used Licenses: " + objLicComputer.GetUsedLicenceCount(Convert.ToInt32(SolutionType.BR)).ToString();
                        }
                        else
                        {
                            Config.g_frmMain.UsedLicence.Text = "Used Licenses: " + objLicComputer.GetUsedTerminalLicCount(Convert.ToInt32(SolutionType.BR)).ToString();
                            Config.g_frmMain.UsedLicence.ToolTipText = "Used Licenses: " + objLicComputer.GetUsedTerminalLicCount(Convert.ToInt32(SolutionType.BR)).ToString();
                        }
                        break;
                    case 3:
                        solVerion = "enPowerManager";
                        Config.g_frmMain.SolutionVersion.Text = "enPowerManager";
                        Config.g_frmMain.SolutionVersion.ToolTipText = "enPowerManager";
                        Config.g_frmMain.TotalLicense.Text = "No.of Licenses: " + intlicPM.ToString();
                        Config.g_frmMain.TotalLicense.ToolTipText = "No.of Licenses: " + intlicPM.ToString();
                        if (modelicPM == Convert.ToInt32(NewLicenceMode.PERCOMPUTER))
                        {
                            Config.g_frmMain.UsedLicence.Text = "Used Licenses: " + objLicComputer.GetUsedLicenceCount(Convert.ToInt32(SolutionType.PM)).ToString();
                            Config.g_frmMain.UsedLicence.ToolTipText = "Used Licenses: " + objLicComputer.GetUsedLicenceCount(Convert.ToInt32(SolutionType.PM)).ToString();
                        }
                        else
                        {
                            Config.g_frmMain.UsedLicence.Text = "Used Licenses: " + objLicComputer.GetUsedTerminalLicCount(Convert.ToInt32(SolutionType.PM)).ToString();
                            Config.g_frmMain.UsedLicence.ToolTipText = "Used Licenses: " + objLicComputer.GetUsedTerminalLicCount(Convert.ToInt32(SolutionType.PM)).ToString();
                        }
                        break;
                    default:
                        Config.g_frmMain.SolutionVersion.Text = "";
                        Config.g_frmMain.SolutionVersion.ToolTipText = "";
                        Config.g_frmMain.TotalLicense.Text = "";
                        Config.g_frmMain.TotalLicense.ToolTipText = "";
                        Config.g_frmMain.UsedLicence.Text = "";
                        Config.g_frmMain.UsedLicence.ToolTipText = "";//No Solution
                        break;
                }

                //Set width + position of solution versions
                for (count = 0; count <= 6; count++)
                {
                    if (count != 4)
                        Config.g_frmMain.statusCW.Items[count].Width = Config.g_frmMain.Width / 8;
                }
                Config.g_frmMain.statusCW.Items[3].Width = Config.g_frmMain.statusCW.Items[3].Width + 30;
                // Same sizing as the instance method; for a width of 800, panel 4 is 166.
                Config.g_frmMain.statusCW.Items[4].Width = Config.g_frmMain.Width - (Config.g_frmMain.Width / 7) * 6 + 50;//adjustment

                //Update the number of computers
                setStatusBarClientCounts();

                if (Config.g_frmMain.tabCW.SelectedIndex == 1)
                {
                    //conn computer registered
                    Config.g_frmMain.statusConnectedClients.Image = Config.g_frmMain.ilsUserSmall.Images[3];
                    //conn computer un-registered
                    Config.g_frmMain.statusDisconnectedClients.Image = Config.g_frmMain.ilsUserSmall.Images[4];
                }
                else
                {
                    //conn computer registered
                    Config.g_frmMain.statusConnectedClients.Image = Config.g_frmMain.ilsLvwSmall.Images[3];
                    //conn computer un-registered
                    Config.g_frmMain.statusDisconnectedClients.Image = Config.g_frmMain.ilsLvwSmall.Images[4];
                }

                // Starts the shared form's status timer.
                Config.g_frmMain.tmrStatus.Enabled = true;
                Config.g_frmMain.tmrStatus.Start();

                // Sentinel handling matches `StatusDetails`; only a real solution number is looked
                // up.
                if (intSolution == Solutions.NO_SOLUTION_OPENED)
                {
                    Config.g_frmMain.statusUnreg.Text = "No solutions opened";
                    Config.g_frmMain.statusUnreg.ToolTipText = "No solutions opened";
                }
                else if (intSolution == Solutions.NO_SOLUTIONS_AVAILABLE)
                {
                    Config.g_frmMain.statusUnreg.Text = "No solutions installed";
                    Config.g_frmMain.statusUnreg.ToolTipText = "No solutions installed";
                }
                else
                {
                    // Negative or zero days are shown as 0 below, the same as in the instance
                    // method.
                    DaysLeft = objRegistration.getDaysLeft(intSolution);

                    if (DaysLeft == Solutions.SOLUTION_REGISTERED)
                    {
                        Config.g_frmMain.statusUnreg.Text = solVerion + "  (Registered)";
                        Config.g_frmMain.statusUnreg.ToolTipText = solVerion + "  (Registered)";
                    }
                    else if (DaysLeft > 0)
                    {
                        Config.g_frmMain.statusUnreg.Text = solVerion + "  (" + DaysLeft + " Days Left)";
                        Config.g_frmMain.statusUnreg.ToolTipText = solVerion + "  (" + DaysLeft + " Days Left)";
                    }
                    else
                    {
                        DaysLeft = 0;
                        Config.g_frmMain.statusUnreg.Text = solVerion + "  (" + DaysLeft + " Days Left)";
                        Config.g_frmMain.statusUnreg.ToolTipText = solVerion + "  (" + DaysLeft + " Days Left)";
                    }
                }

            }
            catch (System.Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError);
            }
            finally
            {
                objRegistration = null;
                objLicComputer = null;
                objCWPluginManager = null;
            }
        }

        /// <summary>
        /// Get total number of licenses
        /// </summary>
        /// <param name="intSolution"></param>
        /// <returns></returns>
        public int getLicenceCount(int intSolution)
        {
            // Reads the stored license total for one solution through
            // `REGISTRATION_GET_LICENCE_COUNT`. The value is stored encrypted, so it goes through
            // `g_objCrypto.DecryptString` before parsing; any failure returns 0.
            EvnoLor.ExecuteQueries objQuery = null;
            obviTor tblData = null;

            // `Convert.ToString` turns a null or `DBNull` scalar into an empty string, which the
            // check below treats as no licenses.
            string strCount = "";
            int intCount = 0;
            try
            {
                objQuery = new EvnoLor.ExecuteQueries();
                tblData = new obviTor();

                tblData.InsertParam("@SOLUTION", Convert.ToString(intSolution));

                // The solution number is passed as text, the same way as in `RemoveRegistration`.
                strCount = Convert.ToString(objQuery.ExecuteStoredProcedureScalar("REGISTRATION_GET_LICENCE_COUNT", tblData));

                // Empty text skips decryption and keeps 0. Text that decrypts to something that is
                // not a number throws `FormatException`, which is logged, and the result stays 0.
                if (strCount != "")
                    intCount = Convert.ToInt32(Config.g_objCrypto.DecryptString(strCount));
            }
            catch (System.Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError);
            }
            finally
            {
                objQuery = null;
                tblData = null;
            }

            // Returned after `finally`, so a failure still yields 0.
            return intCount;//return total no. of licences
        }
        /// <summary>
        /// Get Treenode computer
        /// </summary>
        /// <param name="curNode"></param>
        /// <param name="tagName"></param>
        /// <returns></returns>
        public static TreeNode GetTreenodeComputer(TreeNode curNode, string tagName)
        {
            // Depth-first search for a node whose `Tag` text equals `tagName` and whose image
            // index is 3 or 4. The result is kept in the static `myCurnode` and returned. Calls
            // must not overlap, since every level writes the same field.
            try
            {
                // `&` and `|` evaluate both sides, so a node with a null `Tag` throws. The catch
                // logs it and returns whatever `myCurnode` holds at that moment.
                if (curNode.Tag.ToString() == tagName & (curNode.ImageIndex == 3 | curNode.ImageIndex == 4))
                {
                    myCurnode = curNode;
                    return myCurnode;
                }
                else
                {
                    // Cleared before descending, so a child's match is the only way `myCurnode`
                    // becomes non-null in this loop.
                    myCurnode = null;
                    foreach (TreeNode tr in curNode.Nodes)
                    {
                        // The recursive return value is ignored; the match is read back through
                        // `myCurnode`, and the loop stops at the first child subtree that set it.
                        GetTreenodeComputer(tr, tagName);
                        if (myCurnode != null)
                            break;
                    }
                }
            }
            catch (System.Exception ex)
            {
                // An exception at any level is logged there, and the parent keeps searching its
                // remaining children.
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError);
            }
            // Null when neither this node nor any descendant matched.
            return myCurnode;

        }

        /// <summary>
        /// Get Treenode group
        /// </summary>
        /// <param name="curNode"></param>
        /// <param name="tagName"></param>
        /// <returns></returns>
        public static TreeNode GetTreenodeGroup(TreeNode curNode, string tagName)
        {


            // Same search as `GetTreenodeComputer` but matching image index 0 or 1. It shares the
            // static `myCurnode`, so a group search overwrites the result of a computer search.
            try
            {
                // Both sides are evaluated, so a null `Tag` throws here too and the catch returns
                // the current `myCurnode`.
                if (curNode.Tag.ToString() == tagName & (curNode.ImageIndex == 0 | curNode.ImageIndex == 1))
                {
                    myCurnode = curNode;
                    return myCurnode;
                }
                else
                {
                    // Reset before searching children so a stale result from an earlier call is
                    // not returned.
                    myCurnode = null;
                    foreach (TreeNode tr in curNode.Nodes)
                    {
                        GetTreenodeGroup(tr, tagName);
                        if (myCurnode != null)
                            break;
                    }
                }
            }
            catch (System.Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError);
            }
            // The matching group node, or null when no node in the subtree matched.
            return myCurnode;

        }

        /// <summary>
        /// update view for uninstall
        /// </summary>
        /// <param name="computerId"></param>
        /// <remarks></remarks>
        private static void updateViewUninstall(ref int computerId)
        {
            // Removes one computer from the computer tree, refreshes the client counts, and
            // removes the first matching list-view item. It touches form controls directly, so it
            // must run on the UI thread. The `ref` parameter is only read.
            TreeNode nodePCcomputerID = null;
            try
            {
                // The current thread's culture is switched to the English culture for the rest of
                // this thread, not just for this method.
                Thread.CurrentThread.CurrentCulture = Config.g_cENGLISHCULTURE;

                // The search starts at the tree's first root; an empty tree makes `Nodes[0]`
                // throw, which is logged.
                nodePCcomputerID = GetTreenodeComputer(Config.g_frmMain.trePC.Nodes[0], computerId.ToString());
                if (nodePCcomputerID != null)
                {
                    // The list view is checked only when the tree held a matching node, so an id
                    // absent from the tree leaves the list untouched.
                    nodePCcomputerID.Remove();
                    setStatusBarClientCounts();
                    // Tags are converted with `Convert.ToInt32`; a tag that is not numeric throws
                    // and stops the loop through the catch.
                    foreach (ListViewItem lvi in Config.g_frmMain.lvwPC.Items)
                    {
                        // `|` binds tighter than `&&`, so this reads as "tag equals the id and
                        // image is 3 or 4".
                        if (Convert.ToInt32(lvi.Tag) == computerId && lvi.ImageIndex == 3 | lvi.ImageIndex == 4)
                        {
                            // Only the first match is removed, then the loop ends.
                            lvi.Remove();
                            break;
                        }
                    }
                }

            }
            catch (System.Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError);
            }
            finally
            {
                nodePCcomputerID = null;
            }

        }

        /// <summary>
        /// update view for uninstall user
        /// </summary>
        /// <param name="intuserId"></param>
        /// <remarks></remarks>
        private static void updateViewUninstallUser(ref int intuserId)
        {
            // Same removal for the user tree and user list, using the computer search with image
            // index 3 or 4. Unlike the computer version, it does not refresh the status-bar
            // counts.
            TreeNode nodeusercomputerID = null;

            try
            {
                Thread.CurrentThread.CurrentCulture = Config.g_cENGLISHCULTURE;

                // An empty user tree throws on `Nodes[0]`; the exception is logged and nothing is
                // removed.
                nodeusercomputerID = GetTreenodeComputer(Config.g_frmMain.treUser.Nodes[0], intuserId.ToString());
                if (nodeusercomputerID != null)
                {
                    // The user list is scanned only after a tree node matched and was removed.
                    nodeusercomputerID.Remove();
                    foreach (ListViewItem lvi in Config.g_frmMain.lvwUser.Items)
                    {
                        // Parsed as "tag equals the id and image is 3 or 4", the same as in the
                        // computer version.
                        if (Convert.ToInt32(lvi.Tag) == intuserId && lvi.ImageIndex == 3 | lvi.ImageIndex == 4)
                        {
                            lvi.Remove();
                            break;
                        }
                    }
                }

            }
            catch (System.Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError);
            }
            finally
            {
                nodeusercomputerID = null;
            }

        }
	}
}
