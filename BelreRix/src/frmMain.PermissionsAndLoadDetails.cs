/*
 * Enables and disables the main form's menus and toolbar buttons from operator permission flags
 * and the current selection, runs the start-up load of registration, plug-in, tree and list data,
 * shows modal notice dialogs, and handles the "remoteregister" command-line switch. LoadDetails is
 * the central path. It prepares registration, fills Config flags from the plug-in manager and the
 * content-filter check, and sets up the list views and trees. It then applies operator, registry
 * or default settings, starts a 3-second timer and loads the first tree node into its list.
 * ProcessCWPermissions reads OperatorConfig.CWOperations flags, where 0 means denied, along with
 * tabCW.SelectedIndex, ActiveControl and Config product flags, so its result depends on the state
 * LoadDetails and the selection left behind. The two static methods wait three seconds and then
 * marshal SetMessages onto the form's thread with codes 1 and 5.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Diagnostics;
using System.Threading;
using System.ServiceProcess;
using System.Media;
using System.Drawing;
using System.Management;
using Microsoft.VisualBasic;


namespace BelreRix
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Sets Enabled on menu, context-menu and toolbar items from the CW operation flags and
        /// from what has focus and is selected. Each flag value 0 denies and any other value
        /// grants. With a grant, the computer tab (index 0) and user tab (index 1) are handled
        /// separately, and each splits on whether the tree or the list view is the ActiveControl.
        /// Items a branch does not assign keep their previous state, so the outcome also depends on
        /// earlier calls. Any exception is logged and swallowed, which can leave items partly
        /// updated.
        /// </summary>
        private void ProcessCWPermissions()
        {
            try
            {
                // Without group-creation rights every add, rename and delete item is disabled,
                // whatever is selected; the log-view items are not touched in this case.
                if (OperatorConfig.CWOperations.intCreateGroup == 0)
                {
                    mnuManageNewGroup.Enabled = false;
                    mnuManageRename.Enabled = false;
                    mnuManageDelete.Enabled = false;
                    toolAddNew.Enabled = false;
                    toolRename.Enabled = false;
                    toolDelete.Enabled = false;
                    mnuAdd.Enabled = false;
                    mnuRename.Enabled = false;
                    mnuDelete.Enabled = false;
                }
                else
                {
                    // Tab 0 holds trePC and lvwPC, tab 1 holds treUser and lvwUser; any other tab
                    // index skips this whole block.
                    if (tabCW.SelectedIndex == 0)
                    {
                        // Focus is matched by comparing control names, so if focus is on any other
                        // control (a toolbar, a panel) nothing in this block changes.
                        if (ActiveControl != null)
                        { 
                            if (ActiveControl.Name == trePC.Name)
                            {
                                if (trePC != null && trePC.SelectedNode != null)
                                {
                                    // Selected nodes are split by image index: 3 allows rename and
                                    // the log views but no add or delete, while 4 allows rename
                                    // and delete but turns every log view off.
                                    if (trePC.SelectedNode.ImageIndex == 3 || trePC.SelectedNode.ImageIndex == 4)
                                    {
                                        if (trePC.SelectedNode.ImageIndex == 3)
                                        {
                                            mnuManageNewGroup.Enabled = false;
                                            mnuManageDelete.Enabled = false;
                                            toolAddNew.Enabled = false;
                                            toolDelete.Enabled = false;
                                            mnuAdd.Enabled = false;
                                            mnuDelete.Enabled = false;
                                            mnuManageRename.Enabled = true;
                                            mnuRename.Enabled = true;
                                            toolRename.Enabled = true;
                                            mnuViewClientLogs.Enabled = true;
                                            // These log items are only ever switched on here,
                                            // never off. For example, with Config.intBR equal to 0
                                            // the upload-log item keeps whatever state it already
                                            // had.
                                            if (Config.intBR == 1)
                                                mnuViewUploadLogs.Enabled = true;
                                            // The category log needs both the BC product flag and
                                            // g_blnContentFilter, which LoadDetails sets from the
                                            // registration days-left and active checks.
                                            if (Config.intBC == 1 && Config.g_blnContentFilter == true)
                                                mnuViewCategoryLog.Enabled = true;
                                            if (Config.intBC == 1)
                                                mnuViewBlockedURLLog.Enabled = true;
                                        }
                                        else if (trePC.SelectedNode.ImageIndex == 4)
                                        {
                                            mnuManageNewGroup.Enabled = false;
                                            mnuManageDelete.Enabled = true;
                                            toolAddNew.Enabled = false;
                                            toolDelete.Enabled = true;
                                            mnuAdd.Enabled = false;
                                            mnuManageRename.Enabled = true;
                                            mnuRename.Enabled = true;
                                            toolRename.Enabled = true;
                                            mnuDelete.Enabled = true;
                                            mnuViewClientLogs.Enabled = false;
                                            mnuViewUploadLogs.Enabled = false;
                                            mnuViewCategoryLog.Enabled = false;
                                            mnuViewBlockedURLLog.Enabled = false;
                                        }
                                    }
                                    else
                                    {
                                        // For every other index, 0 blocks delete but allows
                                        // rename, 5 and 6 change nothing at all, and any remaining
                                        // index enables delete.
                                        if (trePC.SelectedNode.ImageIndex == 0)
                                        {
                                            toolDelete.Enabled = false;
                                            mnuDelete.Enabled = false;
                                            mnuManageDelete.Enabled = false;
                                            mnuManageRename.Enabled = true;
                                            mnuRename.Enabled = true;
                                            toolRename.Enabled = true;
                                            mnuViewClientLogs.Enabled = false;
                                            mnuViewUploadLogs.Enabled = false;
                                            mnuViewCategoryLog.Enabled = false;
                                            mnuViewBlockedURLLog.Enabled = false;

                                        }
                                        else if (trePC.SelectedNode.ImageIndex == 5 || trePC.SelectedNode.ImageIndex == 6)
                                        {
                                        }
                                        else
                                        {
                                            toolDelete.Enabled = true;
                                            mnuDelete.Enabled = true;
                                            mnuManageDelete.Enabled = true;
                                        }
                                        // Shared tail for every index except 5 and 6. Index 0
                                        // therefore ends with add, new group and rename enabled
                                        // but delete disabled, and the log items keep their
                                        // earlier state for indexes other than 0.
                                        if (trePC.SelectedNode.ImageIndex != 5 && trePC.SelectedNode.ImageIndex != 6)
                                        {
                                            mnuAdd.Enabled = true;
                                            toolAddNew.Enabled = true;
                                            mnuManageNewGroup.Enabled = true;
                                            mnuManageRename.Enabled = true;
                                            toolRename.Enabled = true;
                                            mnuRename.Enabled = true;
                                        }
                                    }
                                }
                            }
                            else if (ActiveControl.Name == lvwPC.Name)
                            {
                                // A focused list item never allows adding or client settings.
                                // Indexes 3 and 4 then differ in refresh, delete and log views.
                                // Any other index changes only the six items disabled just below,
                                // and nothing changes when no item has focus.
                                if (lvwPC.FocusedItem != null)
                                {
                                    mnucClientSettings.Enabled = false;
                                    mnuclientSettings.Enabled = false;
                                    toolClientSettings.Enabled = false;
                                    mnuAdd.Enabled = false;
                                    mnuManageNewGroup.Enabled = false;
                                    toolAddNew.Enabled = false;
                                    // Index 3 enables refresh and rename, with the same
                                    // Config-dependent, enable-only rule for the log items as in
                                    // the tree branch.
                                    if (lvwPC.FocusedItem.ImageIndex == 3)
                                    {
                                        mnuRefresh.Enabled = true;
                                        mnuRefreshDataToClients.Enabled = true;
                                        toolRefreshDataToClient.Enabled = true;
                                        mnuManageDelete.Enabled = false;
                                        mnuManageRename.Enabled = true;
                                        mnuRename.Enabled = true;
                                        toolRename.Enabled = true;
                                        toolDelete.Enabled = false;
                                        mnuDelete.Enabled = false;
                                        mnuViewClientLogs.Enabled = true;
                                        if (Config.intBR == 1)
                                            mnuViewUploadLogs.Enabled = true;
                                        if (Config.intBC == 1 && Config.g_blnContentFilter == true)
                                            mnuViewCategoryLog.Enabled = true;
                                        if (Config.intBC == 1)
                                            mnuViewBlockedURLLog.Enabled = true;
                                    }
                                    else if (lvwPC.FocusedItem.ImageIndex == 4)
                                    {
                                        // Index 4 is the mirror image: no refresh, rename and
                                        // delete allowed, and every log view off.
                                        mnuRefresh.Enabled = false;
                                        mnuRefreshDataToClients.Enabled = false;
                                        toolRefreshDataToClient.Enabled = false;
                                        mnuManageRename.Enabled = true;
                                        mnuManageDelete.Enabled = true;
                                        toolRename.Enabled = true;
                                        toolDelete.Enabled = true;
                                        mnuRename.Enabled = true;
                                        mnuDelete.Enabled = true;
                                        mnuViewClientLogs.Enabled = false;
                                        mnuViewUploadLogs.Enabled = false;
                                        mnuViewCategoryLog.Enabled = false;
                                        mnuViewBlockedURLLog.Enabled = false;
                                    }
                                }
                            }
                        }
                    }
                    else if (tabCW.SelectedIndex == 1)
                    {
                        if (ActiveControl != null)
                        {
                            if (ActiveControl.Name == treUser.Name)
                            {
                                // On the user tab every log view is switched off for any selected
                                // node before the image index is examined.
                                if (treUser != null && treUser.SelectedNode != null)
                                {
                                    mnuViewClientLogs.Enabled = false;
                                    mnuViewUploadLogs.Enabled = false;
                                    mnuViewCategoryLog.Enabled = false;
                                    mnuViewBlockedURLLog.Enabled = false;
                                    // Unlike the computer tree, index 3 here disables rename too,
                                    // so nothing in this set is enabled, and index 4 allows only
                                    // delete.
                                    if (treUser.SelectedNode.ImageIndex == 3 || treUser.SelectedNode.ImageIndex == 4)
                                    {
                                        if (treUser.SelectedNode.ImageIndex == 3)
                                        {
                                            toolAddNew.Enabled = false;
                                            toolDelete.Enabled = false;
                                            mnuAdd.Enabled = false;
                                            mnuManageRename.Enabled = false;
                                            mnuManageDelete.Enabled = false;
                                            toolRename.Enabled = false;
                                            toolDelete.Enabled = false;
                                            mnuRename.Enabled = false;
                                            mnuDelete.Enabled = false;
                                        }
                                        else if (treUser.SelectedNode.ImageIndex == 4)
                                        {
                                            toolAddNew.Enabled = false;
                                            toolDelete.Enabled = false;
                                            mnuAdd.Enabled = false;
                                            mnuManageRename.Enabled = false;
                                            mnuManageDelete.Enabled = true;
                                            toolRename.Enabled = false;
                                            toolDelete.Enabled = true;
                                            mnuRename.Enabled = false;
                                            mnuDelete.Enabled = true;
                                        }
                                    }
                                    else
                                    {
                                        // Same delete rule as the computer tree: index 0 blocks
                                        // delete, 5 and 6 change nothing, and any other index
                                        // allows delete.
                                        if (treUser.SelectedNode.ImageIndex == 0)
                                        {
                                            toolDelete.Enabled = false;
                                            mnuManageDelete.Enabled = false;
                                            mnuDelete.Enabled = false;
                                        }
                                        else if (treUser.SelectedNode.ImageIndex == 5 || treUser.SelectedNode.ImageIndex == 6)
                                        {
                                        }
                                        else
                                        {
                                            toolDelete.Enabled = true;
                                            mnuManageDelete.Enabled = true;
                                            mnuDelete.Enabled = true;
                                        }
                                        // Same tail as the computer tree, except that
                                        // mnuManageNewGroup is not assigned here and keeps its
                                        // earlier state.
                                        if (treUser.SelectedNode.ImageIndex != 5 && treUser.SelectedNode.ImageIndex != 6)
                                        {
                                            toolAddNew.Enabled = true;
                                            mnuAdd.Enabled = true;
                                            mnuManageRename.Enabled = true;
                                            toolRename.Enabled = true;
                                            mnuRename.Enabled = true;
                                        }
                                    }
                                }
                            }
                            else if (ActiveControl.Name == lvwUser.Name)
                            {
                                // Matches the computer list branch, except that rename stays
                                // disabled for both index 3 and 4 and the log items are left as
                                // they were.
                                if (lvwUser.FocusedItem != null)
                                {
                                    mnucClientSettings.Enabled = false;
                                    mnuclientSettings.Enabled = false;
                                    toolClientSettings.Enabled = false;
                                    mnuAdd.Enabled = false;
                                    mnuManageNewGroup.Enabled = false;
                                    toolAddNew.Enabled = false;
                                    if (lvwUser.FocusedItem.ImageIndex == 3)
                                    {
                                        mnuRefresh.Enabled = true;
                                        mnuRefreshDataToClients.Enabled = true;
                                        toolRefreshDataToClient.Enabled = true;
                                        mnuManageRename.Enabled = false;
                                        mnuManageDelete.Enabled = false;
                                        toolRename.Enabled = false;
                                        toolDelete.Enabled = false;
                                        mnuRename.Enabled = false;
                                        mnuDelete.Enabled = false;
                                    }
                                    else if (lvwUser.FocusedItem.ImageIndex == 4)
                                    {
                                        mnuRefresh.Enabled = false;
                                        mnuRefreshDataToClients.Enabled = false;
                                        toolRefreshDataToClient.Enabled = false;
                                        mnuManageRename.Enabled = false;
                                        mnuManageDelete.Enabled = true;
                                        toolRename.Enabled = false;
                                        toolDelete.Enabled = true;
                                        mnuRename.Enabled = false;
                                        mnuDelete.Enabled = true;
                                    }
                                }
                            }
                        }
                    }
                }


                // The remaining flags are applied on every call, independently of the
                // group-creation result above, and each maps 0 to disabled.
                if (OperatorConfig.CWOperations.intMoveComputer == 0)
                {
                    mnuMoveComputersUsers.Enabled = false;
                }
                else
                {
                    mnuMoveComputersUsers.Enabled = true;
                }
                // Denied client operations disable the service, settings and troubleshooting
                // items; the stop and uninstall items are left as they were in this case.
                if (OperatorConfig.CWOperations.intClientOperations == 0)
                {
                    mnuclientService.Enabled = false;
                    mnuclientSettings.Enabled = false;
                    mnuCClientService.Enabled = false;
                    mnucClientSettings.Enabled = false;
                    mnuTroubleshooting.Enabled = false;
                }
                else
                {
                    mnuTroubleshooting.Enabled = true;
                    // On the user tab every client service, settings, stop and uninstall item is
                    // disabled, even though troubleshooting stays enabled.
                    if (tabCW.SelectedIndex == 1)
                    {
                        mnuclientService.Enabled = false;
                        mnuclientSettings.Enabled = false;
                        mnuCClientService.Enabled = false;
                        mnucClientSettings.Enabled = false;
                        mnuStop.Enabled = false;
                        mnuUninstall.Enabled = false;
                        mnuStopService.Enabled = false;
                        mnuUninstallService.Enabled = false;
                    }
                    else
                    {
                        // On the computer tab only a focused trePC with a selected node changes
                        // these items. Focus on lvwPC keeps the client-settings items that the
                        // group-creation block disabled for a focused list item.
                        if (ActiveControl != null)
                        { 
                            if (ActiveControl.Name == trePC.Name)
                            {
                                if (trePC.SelectedNode != null)
                                {
                                    // Settings need an index other than 3 and 4, while service,
                                    // stop and uninstall need any index except 4. For example, a
                                    // node with image 3 gets service enabled but settings
                                    // disabled.
                                    if (trePC.SelectedNode.ImageIndex != 3 && trePC.SelectedNode.ImageIndex != 4)
                                    {
                                        mnuclientSettings.Enabled = true;
                                        mnucClientSettings.Enabled = true;
                                    }
                                    else
                                    {
                                        mnuclientSettings.Enabled = false;
                                        mnucClientSettings.Enabled = false;
                                    }
                                    if (trePC.SelectedNode.ImageIndex != 4)
                                    {
                                        mnuclientService.Enabled = true;
                                        mnuCClientService.Enabled = true;
                                        mnuStop.Enabled = true;
                                        mnuUninstall.Enabled = true;
                                        mnuStopService.Enabled = true;
                                        mnuUninstallService.Enabled = true;
                                    }
                                    else if (trePC.SelectedNode.ImageIndex == 4)
                                    {
                                        mnuclientService.Enabled = false;
                                        mnuCClientService.Enabled = false;
                                        mnuStop.Enabled = false;
                                        mnuUninstall.Enabled = false;
                                        mnuStopService.Enabled = false;
                                        mnuUninstallService.Enabled = false;
                                    }


                                }
                            }
                        }
                    }
                }
                if (OperatorConfig.CWOperations.intRedirectClients == 0)
                {
                    RedirectClientsMenuItem.Enabled = false;
                }
                else
                {
                    RedirectClientsMenuItem.Enabled = true;
                }
                // Even with the import right granted, the item stays disabled on the computer tab
                // and is enabled only when another tab is selected.
                if (OperatorConfig.CWOperations.intImportUsers == 0)
                {
                    ImportUsersMenuItem.Enabled = false;
                }
                else
                {
                    if (tabCW.SelectedIndex == 0)
                    {
                        ImportUsersMenuItem.Enabled = false;
                    }
                    else
                    {
                        ImportUsersMenuItem.Enabled = true;
                    }
                }
                if (OperatorConfig.CWOperations.intRegistration == 0)
                {
                    mnuHelpLicense.Enabled = false;
                }
                else
                {
                    mnuHelpLicense.Enabled = true;
                }
                if (OperatorConfig.CWOperations.intTrackAssets == 0)
                {
                    mnuTrackAssets.Enabled = false;
                }
                else
                {
                    mnuTrackAssets.Enabled = true;
                }
                if (OperatorConfig.CWOperations.intAutoDeleteSchedule == 0)
                {
                    mnuAutoDeleteURLSch.Enabled = false;
                }
                else
                {
                    mnuAutoDeleteURLSch.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                // Logs the exception's HRESULT, message and stack trace as an error; the other
                // handlers in this class write the same line.
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }
        /// <summary>
        /// Shows up to two modal windows in sequence. The message dialog appears only when
        /// DisplayMessage returns true. After a 100 ms pause, a new maintenance window replaces
        /// Config.g_frmMaintenanceWnd and is shown only if ShowMaintenanceWnd returns true. Because
        /// ShowDialog blocks, the maintenance check does not run until the first dialog has closed.
        /// Errors are logged, not rethrown.
        /// </summary>
        public void DisplayLicenseInfo()
        {
            frmDisplayMessage frmDisplayMessageBox = null;
            try
            {
                clsLogToFile.WriteFile("Display licence info", clsLogToFile.LOGTYPE.bcLogInfo, true);
                // Lets pending paint and input messages run before a modal window opens.
                Application.DoEvents();
                if (DisplayMessage() == true)
                {
                    Application.DoEvents();
                    frmDisplayMessageBox = new frmDisplayMessage();
                    frmDisplayMessageBox.ShowDialog();
                }
                Thread.Sleep(100);
                // The new instance is stored in Config.g_frmMaintenanceWnd even when it is not
                // shown.
                Config.g_frmMaintenanceWnd = new frmMaintainencePeriod();
                if (Config.g_frmMaintenanceWnd.ShowMaintenanceWnd() == true)
                {
                    Config.g_frmMaintenanceWnd.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                frmDisplayMessageBox = null;
            }
        }
        /// <summary>
        /// Returns true only when the registry's welcome status reads 0. Any exception is swallowed
        /// and yields false, so a failed read suppresses the welcome screen.
        /// </summary>
        public bool DisplayWelcome()
        {
            bool blnWelcome = false;
            try
            {
                if (registry.WelcomeScreenStatus() == 0)
                {
                    blnWelcome = true;
                }
            }
            catch (Exception)
            {
            }
            return blnWelcome;
        }
        /// <summary>
        /// Shows the welcome screen modally and blocks the caller until it is closed; failures are
        /// logged only.
        /// </summary>
        public void DisplayWelcomeScreen()
        {
            frmWelcomeScreen frmWelcomeScreenbox = null;
            try
            {
                Application.DoEvents();
                frmWelcomeScreenbox = new frmWelcomeScreen();
                frmWelcomeScreenbox.ShowDialog();
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                frmWelcomeScreenbox = null;
            }
        }
        /// <summary>
        /// Pumps messages, then walks Application.OpenForms and sets isFormOpened when a form's
        /// Name equals "frmDuplicateComputerMsg"; the loop checks every open form rather than
        /// stopping at the first match.
        /// </summary>
        public void DisplayDuplicatePCMessage(object objComputerName)
        {
            bool isFormOpened = false;
            try
            {
                Application.DoEvents();
                FormCollection CollectedForms = Application.OpenForms;
                foreach (Form frm in CollectedForms)
                {
                    if (frm.Name == "frmDuplicateComputerMsg")
                        isFormOpened = true;
                }
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }
        /// <summary>
        /// Shows the size-exceeded form modally; the call blocks until the user closes it, and
        /// errors are logged only.
        /// </summary>
        public void DisplayDBSizeExceed()
        {
            frmSizeExceedMessage frmSizeExceedMsgbox = null;
            try
            {
                Application.DoEvents();
                frmSizeExceedMsgbox = new frmSizeExceedMessage();
                frmSizeExceedMsgbox.ShowDialog();
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                frmSizeExceedMsgbox = null;
            }
        }
        /// <summary>
        /// Shows a fixed information box owned by this form, using the shared Config title; errors
        /// are logged only.
        /// </summary>
        public void DisplayDuplicateComputerNameMessage()
        {
            try
            {
                Application.DoEvents();
                MessageBox.Show(this, "Two computers with same name try to connect to the Belrerix server." + System.Environment.NewLine + "Please rename one of the computer name.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }
        /// <summary>
        /// Builds the form's working state at start-up. It prepares registration and remote-server
        /// mode, sets the logout items, reads plug-in and content-filter state into Config,
        /// configures sorters, toolbar images and list columns, and loads both trees. It then
        /// applies settings, starts the checking timer and fills the first node's list. Order
        /// matters: Config product flags are written here before later permission and panel code
        /// reads them. Any exception is logged and also shown to the user.
        /// </summary>
        public void LoadDetails()
        {
            clsRegistration clsRegistrationbox = null;
            int intAPStatus = 0;
            try
            {
                Config.g_blnExit = false;
                clsRegistrationbox = new clsRegistration();
                // Solution table setup runs before any remote-server or registration query on the
                // same clsRegistration instance.
                clsRegistrationbox.AddSolutionTable();
                // On a remote server the Install menu is disabled and Config.isRemoteServer is set
                // to true; otherwise both are set the other way.
                if (clsRegistrationbox.CheckIsRemoteServer() == true)
                {
                    mnuInstall.Enabled = false;
                    Config.isRemoteServer = true;
                }
                else
                {
                    mnuInstall.Enabled = true;
                    Config.isRemoteServer = false;
                }
                // Both list-fill flags are reset to false before the trees and lists are rebuilt
                // below.
                blnFilllvwPC = false;
                blnFilllvwUser = false;
                clsRegistrationbox.SetSolutionUpgrade();
                clsUpgrade clsUpgradebox = new clsUpgrade();
                operations clsOperationsbox = new operations();
                // A nonzero operator ID enables Logout, and only operator type 1 also runs
                // ProcessCWPermissions. That call happens before the plug-in and content-filter
                // flags below are refreshed, so its log-menu checks see the Config values from
                // before this load.
                if (OperatorConfig.MainOperations.g_intOperatorID != 0)
                {
                    if (OperatorConfig.MainOperations.g_intOperatorType == 1)
                    {
                        ProcessCWPermissions();
                        mnuFileLogout.Enabled = true;
                        toolLogout.Enabled = true;
                    }
                    else
                    {
                        mnuFileLogout.Enabled = true;
                        toolLogout.Enabled = true;
                    }
                }
                else
                {
                    mnuFileLogout.Enabled = false;
                    toolLogout.Enabled = false;
                }
                //Culture
                socketConsole.getCultureInfo();
                // Registration is processed here, before plug-in data is read, and again after the
                // settings are applied further down.
                clsRegistrationbox.ProcessRegistration();
                // Plug-in count, list and BC/BR status are cached in Config for the rest of the
                // form.
                Config.g_intAddinCount = m_PluginManager.AddinCount();
                Config.g_PlugginList = m_PluginManager.PlugginArray();
                Config.g_intBCPlugginStatus = m_PluginManager.CheckBCPluggin();
                Config.g_intBRPlugginStatus = m_PluginManager.CheckBRPluggin();
                // Only a BC status of exactly 1 causes the "BC" data to be sent to the plug-ins.
                if (Config.g_intBCPlugginStatus == 1)
                {
                    m_PluginManager.SendPlugginDataToPlugins("BC");
                }

                // With no add-ins loaded, every product flag and its _Temp copy is zeroed. intBC
                // and intBR are then 0, so ProcessCWPermissions never enables the BC- and
                // BR-dependent log items.
                if (m_PluginManager.AddinCount() == 0)
                {
                    Config.intBC = 0;
                    Config.intAP = 0;
                    Config.intBR = 0;
                    Config.intPM = 0;
                    Config.intBC_Temp = 0;
                    Config.intAP_Temp = 0;
                    Config.intBR_Temp = 0;
                    Config.intPM_Temp = 0;
                }
                // The content filter counts as on only when days left is above 0 and GetCFActive
                // returns the string "1". It then sends "CFL"; every other case clears the flag
                // and sends "CFE". For example, 0 days left gives "CFE" whatever the active
                // setting.
                if (clsRegistrationbox.getContentFilterDaysLeft() > 0)
                {
                    if (clsRegistrationbox.GetCFActive() == Convert.ToString(1))
                    {
                        Config.g_blnContentFilter = true;
                        m_PluginManager.SendPlugginDataToPlugins("CFL");
                    }
                    else
                    {
                        Config.g_blnContentFilter = false;
                        m_PluginManager.SendPlugginDataToPlugins("CFE");
                    }
                }
                else
                {
                    Config.g_blnContentFilter = false;
                    m_PluginManager.SendPlugginDataToPlugins("CFE");
                }
                // Fresh sorters are attached to both list views on each load, so any earlier sort
                // column and order is reset.
                m_lvwColumnSorter = new ListViewColumnSorter();
                m_lvwUserColumnSorter = new ListViewColumnSorter();
                this.lvwPC.ListViewItemSorter = m_lvwColumnSorter;
                this.lvwUser.ListViewItemSorter = m_lvwUserColumnSorter;
                intStatus = 0;
                tabPolicies.TabPages[0].Text = "";
                btnMove.Image = BelreRix.Properties.Resources.open10;
                // Toolbar icons come from fixed positions 0, 19, 2 and 3 of ImgListCW, so
                // reordering that image list changes these buttons.
                toolAddNew.Image = ImgListCW.Images[0];
                toolRename.Image = ImgListCW.Images[19];
                toolDelete.Image = ImgListCW.Images[2];
                toolRefresh.Image = ImgListCW.Images[3];
                // Mode and Config.g_GroupType both follow the selected tab index at this moment,
                // before any later tab switch made by the BC-mode branch.
                SetModeGeneral(tabCW.SelectedIndex);
                Config.g_GroupType = tabCW.SelectedIndex;
                SetFlowPanel(0);

                // The computer list must already have at least four columns. The last one takes
                // the remaining width minus 5. For example, an 800-pixel list gives 800 − (150 +
                // 100 + 150) − 5 = 395.
                lvwPC.Columns[0].Text = "Computer";
                lvwPC.Columns[1].Text = "Client Version";
                lvwPC.Columns[2].Text = "IP Address";
                lvwPC.Columns[3].Text = "Status";
                lvwPC.Columns[0].Width = 150;
                lvwPC.Columns[1].Width = 100;
                lvwPC.Columns[2].Width = 150;
                lvwPC.Columns[3].Width = lvwPC.Width - (lvwPC.Columns[0].Width + lvwPC.Columns[1].Width + lvwPC.Columns[2].Width) - 5;


                // The user list must have at least three columns. The last one fills the rest: a
                // 600-pixel list gives 600 − (150 + 150) − 5 = 295.
                lvwUser.Columns[0].Text = "User";
                lvwUser.Columns[1].Text = "Computer";
                lvwUser.Columns[2].Text = "Status";
                lvwUser.Columns[0].Width = 150;
                lvwUser.Columns[1].Width = 150;
                lvwUser.Columns[2].Width = lvwUser.Width - (lvwUser.Columns[0].Width + lvwUser.Columns[1].Width) - 5;


                // Hides every tool strip whose Tag is not the string "5", and a null Tag counts as
                // different. Every control in the panel must be a ToolStrip with a string or null
                // Tag, or the cast throws.
                foreach (ToolStrip objTool in flpToolStripPanel.Controls)
                {
                    if ((string)objTool.Tag != "5")
                    {
                        objTool.Visible = false;
                    }
                }

                // Both trees are rebuilt sorted, the computer tree with type 0 and the user tree
                // with type 1.
                blnTreeSort = true;
                objNode.getTreeDetails(ref trePC, blnTreeSort, 0, -1);
                objNode.getTreeDetailsUser(ref treUser, blnTreeSort, 1, -1);
                // The top computer node is selected and passed to the plug-ins. A root node is
                // sent as its own group, while a child node sends its parent's Tag and Text as the
                // group. Tag must be non-null and convertible to Int32, and an empty Tag skips the
                // call.
                trePC.SelectedNode = trePC.TopNode;
                if (trePC.SelectedNode != null)
                {
                    if (trePC.SelectedNode.Parent == null)
                    {
                        if (trePC.SelectedNode.Tag.ToString() != "")
                        {
                            obj.SendtoPlugins(0, Convert.ToInt32(trePC.SelectedNode.Tag), Convert.ToInt32(trePC.SelectedNode.Tag),
                                                   trePC.SelectedNode.ImageIndex, trePC.SelectedNode.Text,
                                                   Convert.ToInt32(trePC.SelectedNode.Tag), trePC.SelectedNode.Text,
                                                   trePC, treUser, OperatorConfig.MainOperations.g_intOperatorID,
                                                   OperatorConfig.MainOperations.g_intOperatorType,
                                                   OperatorConfig.MainOperations.g_strBCPermissions,
                                                   OperatorConfig.MainOperations.g_strBRPermissions,
                                                   OperatorConfig.MainOperations.g_strAPPermissions,
                                                   OperatorConfig.MainOperations.g_strPMPermissions);
                        }
                    }
                    else
                    {
                        if (trePC.SelectedNode.Tag.ToString() != "")
                        {
                            obj.SendtoPlugins(0, Convert.ToInt32(trePC.SelectedNode.Tag), Convert.ToInt32(trePC.SelectedNode.Tag),
                                                   trePC.SelectedNode.ImageIndex, trePC.SelectedNode.Text,
                                                   Convert.ToInt32(trePC.SelectedNode.Parent.Tag), trePC.SelectedNode.Parent.Text,
                                                   trePC, treUser, OperatorConfig.MainOperations.g_intOperatorID,
                                                   OperatorConfig.MainOperations.g_intOperatorType,
                                                   OperatorConfig.MainOperations.g_strBCPermissions,
                                                   OperatorConfig.MainOperations.g_strBRPermissions,
                                                   OperatorConfig.MainOperations.g_strAPPermissions,
                                                   OperatorConfig.MainOperations.g_strPMPermissions);
                        }
                    }
                }
                // Delete in the Manage menu starts disabled after loading, whatever
                // ProcessCWPermissions set earlier.
                mnuManageDelete.Enabled = false;
                toolCW.BackColor = SystemColors.ControlLightLight;
                // Precedence for settings: a logged-in operator tries operator settings, then
                // registry settings, then defaults. Without an operator, BC mode from the registry
                // wins, then registry settings, then defaults. StatusDetails runs only when a
                // stored set was applied. If BC mode is found but ApplyBCRegistrySettings fails,
                // no fallback is applied.
                if (OperatorConfig.MainOperations.g_intOperatorID != 0)
                {
                    if (ApplyOperatorSettings() != true)
                    {
                        if (ApplyRegistrySettings() != true)
                        {
                            DefaultSettings();
                        }
                        else
                        {
                            StatusDetails(getSolution());
                        }
                    }
                    else
                    {
                        StatusDetails(getSolution());
                    }
                }
                else if (clsRegistrationbox.getBCModeFromRegistry(ref intAPStatus) == true)
                {
                    // The stored mode is written back as the app mode and picks the tab: 0 selects
                    // the computer tab, and any other value selects the user tab.
                    clsRegistrationbox.UpdateBCAppMode(Convert.ToInt16(intAPStatus));
                    if (intAPStatus == 0)
                    {
                        tabCW.SelectedIndex = 0;
                    }
                    else
                    {
                        tabCW.SelectedIndex = 1;
                    }
                    if (ApplyBCRegistrySettings(intAPStatus) == true)
                    {
                        StatusDetails(getSolution());
                    }
                }
                else if (ApplyRegistrySettings() != true)
                {
                    DefaultSettings();
                }
                else
                {
                    StatusDetails(getSolution());
                }
                // For type-1 operators this runs after the settings are applied, so
                // DisableMenuitems(5) has the final say on those items.
                if (OperatorConfig.MainOperations.g_intOperatorID != 0 && OperatorConfig.MainOperations.g_intOperatorType == 1)
                {
                    DisableMenuitems(5);
                }
                clsRegistrationbox.ProcessRegistration();
                // Both branches create the same timer. Without a SynchronizingObject, a
                // System.Timers.Timer raises Elapsed on a thread-pool thread, so
                // tmrCheckingTimer_Elapsed runs off the UI thread every 3000 ms.
                if (m_PluginManager.AddinCount() == 0)
                {
                    tmrCheckingTimer = new System.Timers.Timer();
                    tmrCheckingTimer.Interval = 3000;
                    tmrCheckingTimer.Enabled = true;
                    tmrCheckingTimer.Start();
                    tmrCheckingTimer.Elapsed += new System.Timers.ElapsedEventHandler(tmrCheckingTimer_Elapsed);
                }
                else
                {
                    tmrCheckingTimer = new System.Timers.Timer();
                    tmrCheckingTimer.Interval = 3000;
                    tmrCheckingTimer.Enabled = true;
                    tmrCheckingTimer.Start();
                    tmrCheckingTimer.Elapsed += new System.Timers.ElapsedEventHandler(tmrCheckingTimer_Elapsed);
                }
                Application.DoEvents();
                // Focuses the active tab's tree and selects its first root node. A node with image
                // 5 or 6 only fills the product panels and returns early, which skips the final
                // panel fill and CheckMultipleConsoleSolutions. Any other node fills the list from
                // its Tag.
                if (tabCW.SelectedIndex == 0)
                {
                    if (trePC != null && trePC.Nodes.Count > 0)
                    {
                        trePC.Focus();
                        trePC.SelectedNode = trePC.Nodes[0];
                        if (trePC.SelectedNode != null)
                        {
                            if (trePC.SelectedNode.ImageIndex == 5 || trePC.SelectedNode.ImageIndex == 6)
                            {
                                FillTempProductPanels();
                                // The temporary flow panel is set only when at least one product's
                                // _Exist flag is 1, using the solution number stored in the
                                // registry.
                                if (Config.intAP_Exist == 1 || Config.intBC_Exist == 1 || Config.intBR_Exist == 1 || Config.intPM_Exist == 1)
                                {
                                    SetTempFlowPanel(registry.intOpenedSolution());
                                }
                                return;
                            }
                            else
                            {
                                // The list is filled with the first node's Tag string and the
                                // current PC mode before the view is switched to that node.
                                objNode.FillList(lvwPC, trePC.Nodes[0].Tag.ToString(), Config.g_intPCMode);
                                selectedView(trePC.Nodes[0]);
                            }
                        }
                    }
                }
                else if (tabCW.SelectedIndex == 1)
                {
                    if (treUser != null && treUser.Nodes.Count > 0)
                    {
                        treUser.Focus();
                        treUser.SelectedNode = treUser.Nodes[0];
                        if (treUser.SelectedNode != null)
                        {
                            if (treUser.SelectedNode.ImageIndex == 5 || treUser.SelectedNode.ImageIndex == 6)
                            {
                                FillTempProductPanels();
                                if (Config.intAP_Exist == 1 || Config.intBC_Exist == 1 || Config.intBR_Exist == 1 || Config.intPM_Exist == 1)
                                {
                                    SetTempFlowPanel(registry.intOpenedSolution());
                                }
                                return;
                            }
                            else
                            {
                                // Same as the computer branch, but with the user list and
                                // Config.g_intUserMode.
                                objNode.FillList(lvwUser, treUser.Nodes[0].Tag.ToString(), Config.g_intUserMode);
                                selectedView(treUser.Nodes[0]);
                            }
                        }
                    }
                }
                // Reached when the first node is not 5 or 6, when the active tree has no nodes, or
                // when another tab is selected.
                Application.DoEvents();
                FillTempProductPanels();
                if (Config.intAP_Exist == 1 || Config.intBC_Exist == 1 || Config.intBR_Exist == 1 || Config.intPM_Exist == 1)
                {
                    SetTempFlowPanel(registry.intOpenedSolution());
                }
                // The multiple-console check runs only on this full path, never after the early
                // returns above.
                clsRegistrationbox.CheckMultipleConsoleSolutions();
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                // Unlike the other handlers here, a load failure is also shown to the user in an
                // error box.
                MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                clsRegistrationbox = null;
            }
        }
        /// <summary>
        /// Returns true when the arguments were handled here, including showing usage, and false
        /// otherwise. The first argument is compared as "remoteregister" after lower-casing and
        /// trimming. Two arguments whose second is exactly "1" or "0" store RemoteRegister in the
        /// registry and confirm. For example, "remoteregister 1" enables it and returns true,
        /// "RemoteRegister yes" shows usage and returns true, and "foo 1" returns false.
        /// </summary>
        public bool ExecuteCommandLine()
        {
            bool blnValidCommand = false;
            try
            {
                // Counts of three or more match no branch and return false. A null argument array
                // throws, is caught, and returns true.
                if (Config.strArguments.Length == 2)
                {
                    if (Config.strArguments[0].ToString().ToLower().Trim() == "remoteregister")
                    {
                        if (Config.strArguments[1].ToString() != "")
                        {
                            // The value is compared untrimmed but stored trimmed, so " 1" fails
                            // the check and shows the usage text.
                            if (Config.strArguments[1].ToString() == "1" || Config.strArguments[1].ToString() == "0")
                            {
                                registry.setRegistryEntry("RemoteRegister", Config.strArguments[1].ToString().Trim());
                                if (Config.strArguments[1].ToString() == "1")
                                {
                                    MessageBox.Show("BelreRix Console - Remote registration is enabled successfully.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                }
                                else if (Config.strArguments[1].ToString() == "0")
                                {
                                    MessageBox.Show("BelreRix Console - Remote registration is disabled successfully.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                }
                                blnValidCommand = true;
                            }
                            else
                            {
                                blnValidCommand = true;
                                MessageBox.Show("Invalid Command" + System.Environment.NewLine + "* remoteregister 1 will enable the Remote registration." + System.Environment.NewLine + "* remoteregister 0 will disable the Remote registration.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                        }
                        else
                        {
                            blnValidCommand = true;
                            MessageBox.Show("Invalid Command" + System.Environment.NewLine + "* remoteregister 1 will enable the Remote registration." + System.Environment.NewLine + "* remoteregister 0 will disable the Remote registration.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                    else
                    {
                        blnValidCommand = false;
                    }
                }
                else if (Config.strArguments.Length == 1)
                {
                    // A lone "remoteregister" with no value shows usage and counts as handled; any
                    // other single argument returns false.
                    if (Config.strArguments[0].ToString().ToLower().Trim() != "remoteregister")
                    {
                        blnValidCommand = false;
                    }
                    else
                    {
                        blnValidCommand = true;
                        MessageBox.Show("Invalid Command" + System.Environment.NewLine + "* remoteregister 1 will enable the Remote registration." + System.Environment.NewLine + "* remoteregister 0 will disable the Remote registration.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                else if (Config.strArguments.Length == 0)
                {
                    blnValidCommand = false;
                }
            }
            catch (Exception ex)
            {
                // An exception counts as handled, so the method returns true after logging.
                blnValidCommand = true;
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            return blnValidCommand;
        }

        #region show client install msg pop up
        /// <summary>
        /// Waits three seconds, then calls SetMessages with code 1 on the main form's thread via a
        /// blocking Invoke. It invokes only when Config.g_frmMain exists and InvokeRequired is
        /// true, so on the UI thread it just sleeps and does nothing else.
        /// </summary>
        static void ShowClientInstallMessageOnLoad()
        {
            try
            {
                Thread.Sleep(3000);
                if (Config.g_frmMain != null)
                {
                    if (Config.g_frmMain.InvokeRequired)
                    {
                        Config.g_frmMain.Invoke(SetMessages, Convert.ToInt32(1));
                    }
                }
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }
        #endregion
        #region show welcome screen pop up
        /// <summary>
        /// Same pattern as the client-install pop-up: it waits three seconds and, when called from
        /// another thread, invokes SetMessages with code 5 on the main form.
        /// </summary>
        static void ShowWelcomeScreenOnLoad()
        {
            try
            {
                Thread.Sleep(3000);
                if (Config.g_frmMain != null)
                {
                    if (Config.g_frmMain.InvokeRequired)
                    {
                        Config.g_frmMain.Invoke(SetMessages, Convert.ToInt32(5));
                    }
                }
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }
        #endregion
    }
}
