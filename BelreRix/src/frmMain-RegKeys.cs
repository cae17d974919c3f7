/*
 * Registry checks and event handlers for the main console form. The registry methods open the base
 * key named by strRegistryPath under HKEY_LOCAL_MACHINE, then the subkey for one add-in, and read
 * values such as Installed, SolutionUpgrade or a per-add-in display-message flag; writes go
 * through the registry helper object by path. The tree, list and menu handlers read the image
 * index of the clicked node or focused item to tell online entries from offline ones. They use it
 * to show, hide, enable or disable context-menu and toolbar items, and they gate those items
 * further by the operator ID, operator type and permission values held in OperatorConfig. Every
 * method that does work wraps it in try/catch and writes the HRESULT, message and stack trace to
 * the log file instead of rethrowing, so callers get the method's default result on failure.
 */
using System;
using System.Windows.Forms;

using System.Runtime.InteropServices;

using Microsoft.Win32;

namespace BelreRix
{
    public partial class frmMain : System.Windows.Forms.Form
    {
        /// <summary>
        /// Counts an add-in as present only when its subkey exists, has an Installed value and
        /// intSolutionUpgrade reports NotUpgraded. When the upgrade state is BuyUpdate, it lowers
        /// the shared Config.g_intAddinCount by one and writes "0" to SolutionUpgrade, but still
        /// returns false. Because of that side effect, a caller that loops over add-ins changes the
        /// global count as it goes. Example: a count of 3 and one add-in in BuyUpdate leaves a
        /// count of 2 and a false result for that add-in.
        /// </summary>
        public bool CheckSolutionInRegistryForCount(int intSolution)
        {
            // Starts false, so every path that does not reach a NotUpgraded add-in returns false.
            // This includes a missing base key, an unlisted solution value and any exception
            // caught below.
            bool blnSolutionPresent = false;
            Microsoft.Win32.RegistryKey cwkey;
            Microsoft.Win32.RegistryKey bckey;
            try
            {
                // OpenSubKey with only a path opens the key read-only and returns null when it
                // does not exist. In that case the switch is skipped and the method returns false.
                cwkey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(strRegistryPath);
                if (cwkey != null)
                {
                    String[] s = cwkey.GetSubKeyNames();

                    // Only the four add-ins listed below are handled here. Any other value, such
                    // as ContentFilter, matches no case and leaves the result false.
                    switch (intSolution)
                    {
                        case (int)Config.AddinsListing.AccessPatrol:

                            // The add-in's subkey path is the base path, a backslash and the
                            // add-in's folder name. A null key means the add-in was never
                            // registered on this machine.
                            bckey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(strRegistryPath + "\\AccessPatrol");
                            if (bckey != null)
                            {
                                // Only the presence of the Installed value is tested, not its
                                // data. An empty string or a zero still counts as installed.
                                if (bckey.GetValue("Installed") != null)
                                {
                                    // The upgrade state is read through the registry helper by
                                    // path rather than from bckey. Values other than NotUpgraded
                                    // and BuyUpdate fall through both branches and give false
                                    // without side effects.
                                    if (registry.intSolutionUpgrade(strRegistryPath + "\\AccessPatrol") == (int)Config.SolutionUpgrade.NotUpgraded)
                                    {
                                        blnSolutionPresent = true;
                                    }
                                    else if (registry.intSolutionUpgrade(strRegistryPath + "\\AccessPatrol") == (int)Config.SolutionUpgrade.BuyUpdate)
                                    {
                                        // The guard stops a count of zero from being lowered: 0
                                        // stays 0, while 3 becomes 2. A negative count is not
                                        // caught by this test.
                                        if (Config.g_intAddinCount != 0)
                                            Config.g_intAddinCount -= 1;
                                        // Writes the string "0" into SolutionUpgrade under the
                                        // same add-in subkey right after the count is lowered. The
                                        // write goes through the helper because bckey was opened
                                        // read-only.
                                        registry.setRegistryKeyValue(strRegistryPath + "\\AccessPatrol", "SolutionUpgrade", "0");
                                    }
                                }
                                else
                                {
                                    // Subkey present but no Installed value: the add-in is treated
                                    // as absent.
                                    blnSolutionPresent = false;
                                }
                            }
                            else
                            {
                                blnSolutionPresent = false;
                            }
                            // Leaves the switch; the result, possibly still false, is returned
                            // after the finally block runs.
                            break;

                        case (int)Config.AddinsListing.BrowseControl:

                            // Same three-step test as the case above (subkey, Installed value,
                            // upgrade state), applied to this add-in's own subkey. The BuyUpdate
                            // side effects act on the same shared count.
                            bckey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(strRegistryPath + "\\BrowseControl");
                            if (bckey != null)
                            {
                                if (bckey.GetValue("Installed") != null)
                                {
                                    if (registry.intSolutionUpgrade(strRegistryPath + "\\BrowseControl") == (int)Config.SolutionUpgrade.NotUpgraded)
                                    {
                                        blnSolutionPresent = true;
                                    }
                                    else if (registry.intSolutionUpgrade(strRegistryPath + "\\BrowseControl") == (int)Config.SolutionUpgrade.BuyUpdate)
                                    {
                                        if (Config.g_intAddinCount != 0)
                                            Config.g_intAddinCount -= 1;
                                        registry.setRegistryKeyValue(strRegistryPath + "\\BrowseControl", "SolutionUpgrade", "0");
                                    }
                                }
                                else
                                {
                                    blnSolutionPresent = false;
                                }
                            }
                            else
                            {
                                blnSolutionPresent = false;
                            }
                            break;

                        case (int)Config.AddinsListing.BrowseReporter:

                            // Same test again for this add-in. Each case reopens its own subkey
                            // from the base path instead of using cwkey, so the base-key check
                            // above only decides whether any case runs at all.
                            bckey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(strRegistryPath + "\\BrowseReporter");
                            if (bckey != null)
                            {
                                if (bckey.GetValue("Installed") != null)
                                {
                                    if (registry.intSolutionUpgrade(strRegistryPath + "\\BrowseReporter") == (int)Config.SolutionUpgrade.NotUpgraded)
                                    {
                                        blnSolutionPresent = true;
                                    }
                                    else if (registry.intSolutionUpgrade(strRegistryPath + "\\BrowseReporter") == (int)Config.SolutionUpgrade.BuyUpdate)
                                    {
                                        if (Config.g_intAddinCount != 0)
                                            Config.g_intAddinCount -= 1;
                                        registry.setRegistryKeyValue(strRegistryPath + "\\BrowseReporter", "SolutionUpgrade", "0");
                                    }
                                }
                                else
                                {
                                    blnSolutionPresent = false;
                                }
                            }
                            else
                            {
                                blnSolutionPresent = false;
                            }
                            break;
                        case (int)Config.AddinsListing.enPowerManager:

                            // Last handled add-in, with the same rules as the other cases: present
                            // only when NotUpgraded, and the count is lowered on BuyUpdate.
                            bckey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(strRegistryPath + "\\enPowerManager");
                            if (bckey != null)
                            {
                                if (bckey.GetValue("Installed") != null)
                                {
                                    if (registry.intSolutionUpgrade(strRegistryPath + "\\enPowerManager") == (int)Config.SolutionUpgrade.NotUpgraded)
                                    {
                                        blnSolutionPresent = true;
                                    }
                                    else if (registry.intSolutionUpgrade(strRegistryPath + "\\enPowerManager") == (int)Config.SolutionUpgrade.BuyUpdate)
                                    {
                                        if (Config.g_intAddinCount != 0)
                                            Config.g_intAddinCount -= 1;
                                        registry.setRegistryKeyValue(strRegistryPath + "\\enPowerManager", "SolutionUpgrade", "0");
                                    }
                                }
                                else
                                {
                                    blnSolutionPresent = false;
                                }
                            }
                            else
                            {
                                blnSolutionPresent = false;
                            }
                            break;
                    }
                }
            }
            catch (System.Exception ErrorObj)
            {
                // Registry access errors, such as a security exception on a protected key, end up
                // here. They are logged with their HRESULT, and the method then returns whatever
                // the flag held at that point, normally false.
                clsLogToFile.WriteFile(Marshal.GetHRForException(ErrorObj) + ": " + ErrorObj.Message + Environment.NewLine + ErrorObj.StackTrace,
                                                       clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                // Clears the local key references in every exit path; the method's result is
                // unaffected.
                cwkey = null;
                bckey = null;
            }
            return blnSolutionPresent;
        }

        /// <summary>
        /// Presence-only variant of the check above. It returns true as soon as the add-in's subkey
        /// can be opened, whatever its Installed or SolutionUpgrade values are. It never changes
        /// Config.g_intAddinCount or writes to the registry, so it can be called repeatedly without
        /// side effects.
        /// </summary>
        public bool CheckSolutionInRegistry(int intSolution)
        {
            bool blnSolutionPresent = false;
            Microsoft.Win32.RegistryKey cwkey;
            Microsoft.Win32.RegistryKey bckey;
            try
            {
                // If the base key is missing, no add-in subkey is tried and the result is false.
                cwkey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(strRegistryPath);
                if (cwkey != null)
                {
                    String[] s = cwkey.GetSubKeyNames();

                    // The same four add-ins as in CheckSolutionInRegistryForCount are recognised
                    // here; any other value returns false.
                    switch (intSolution)
                    {
                        case (int)Config.AddinsListing.AccessPatrol:

                            // A subkey that exists but is empty still yields true here, whereas
                            // the counting variant would return false for it.
                            bckey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(strRegistryPath + "\\AccessPatrol");
                            if (bckey != null)
                            {
                                blnSolutionPresent = true;
                            }
                            else
                            {
                                blnSolutionPresent = false;
                            }
                            break;

                        case (int)Config.AddinsListing.BrowseControl:

                            bckey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(strRegistryPath + "\\BrowseControl");
                            if (bckey != null)
                            {
                                blnSolutionPresent = true;
                            }
                            else
                            {
                                blnSolutionPresent = false;
                            }
                            break;

                        case (int)Config.AddinsListing.BrowseReporter:

                            bckey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(strRegistryPath + "\\BrowseReporter");
                            if (bckey != null)
                            {
                                blnSolutionPresent = true;
                            }
                            else
                            {
                                blnSolutionPresent = false;
                            }
                            break;
                        case (int)Config.AddinsListing.enPowerManager:

                            // Last handled add-in; like the other cases, only the existence of the
                            // subkey matters.
                            bckey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(strRegistryPath + "\\enPowerManager");
                            if (bckey != null)
                            {
                                blnSolutionPresent = true;
                            }
                            else
                            {
                                blnSolutionPresent = false;
                            }
                            break;

                    }
                }
            }
            catch (System.Exception ErrorObj)
            {
                // Failures are logged and the method falls back to false, so an unreadable
                // registry looks the same to callers as a missing add-in.
                clsLogToFile.WriteFile(Marshal.GetHRForException(ErrorObj) + ": " + ErrorObj.Message + Environment.NewLine + ErrorObj.StackTrace,
                                                       clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                cwkey = null;
                // Local references are cleared in every exit path, including after an exception.
                bckey = null;
            }
            return blnSolutionPresent;
        }
        
        #region Menu Click Events
        /// <summary>
        /// Clicking the connected-clients status item has no effect.
        /// </summary>
        private void statusConnectedClients_Click(object sender, EventArgs e)
        {
            return;
        }

        /// <summary>
        /// Builds a new computer-management dialog on each click and shows it modally. The
        /// reference is held in Config only while the dialog is open.
        /// </summary>
        private void mnuManageComputers_Click(object sender, EventArgs e)
        {
            try
            {
                Config.frmManageComputers = new frmManageComputers();
                // ShowDialog blocks this handler until the user closes the dialog. The finally
                // block below therefore runs only after the dialog is gone.
                Config.frmManageComputers.ShowDialog();
            }
            catch (System.Exception ErrorObj)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ErrorObj) + ": " + ErrorObj.Message + Environment.NewLine + ErrorObj.StackTrace,
                                                       clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                // Cleared after a normal close and after an exception alike, so Config never keeps
                // a stale dialog reference between clicks.
                Config.frmManageComputers = null;
            }
        }
        #endregion
        /// <summary>
        /// Double-clicking an offline computer or user node in the computer tree returns at once.
        /// For other nodes this handler takes no further action.
        /// </summary>
        private void trePC_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                if (trePC.SelectedNode.ImageIndex == (int)Config.TreeImages.imgComputerOffline || trePC.SelectedNode.ImageIndex == (int)Config.TreeImages.imgUserOffline)
                {
                    return;
                }
            }
            catch (System.Exception ErrorObj)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ErrorObj) + ": " + ErrorObj.Message + Environment.NewLine + ErrorObj.StackTrace,
                                                        clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }

        private void trePC_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
        }
        #region Menu Click Events
        private void mnuCClientService_Click(object sender, EventArgs e)
        {
        }
        #endregion
        /// <summary>
        /// Updates the context menu for the node under the mouse in the computer tree. mnuName and
        /// its separator are shown only for online computers. Expand and Collapse are enabled from
        /// the node's child count and expanded state. Offline nodes leave the menu exactly as the
        /// previous click set it.
        /// </summary>
        private void trePC_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {          
            try
            {
                // Uses the clicked node from the event arguments, which can differ from
                // trePC.SelectedNode at the time of a click.
                if (e.Node != null)
                {
                    if (e.Node.ImageIndex == (int)Config.TreeImages.imgComputerOffline || e.Node.ImageIndex == (int)Config.TreeImages.imgUserOffline)
                    {
                        // Returns before any menu item is touched, so an offline entry keeps
                        // whatever visibility and enabled states were left from earlier.
                        return;
                    }
                }
                
                // Any image other than the online computer, for example a group, hides the name
                // item and its separator.
                if (e.Node.ImageIndex == (int)Config.TreeImages.imgComputerOnline)
                {
                    mnuName.Visible = true;
                    toolStripSeparator31.Visible = true;
                }
                else
                {
                    mnuName.Visible = false;
                    toolStripSeparator31.Visible = false;
                }

                // Leaf node: there is nothing to expand or collapse, so both items are disabled.
                if (e.Node.Nodes.Count == 0)
                {
                    mnuExpand.Enabled = false;
                    mnuCollapse.Enabled = false;
                }
                else if (e.Node != trePC.TopNode)
                {
                    // For a node with children that is not TopNode, only the action that changes
                    // its state is offered: an expanded node gets Collapse, a collapsed node gets
                    // Expand.
                    if (e.Node.IsExpanded)
                    {
                        mnuExpand.Enabled = false;
                        mnuCollapse.Enabled = true;
                    }
                    else
                    {
                        mnuCollapse.Enabled = false;
                        mnuExpand.Enabled = true;
                    }
                }
                else
                {
                    // Reached for the tree's TopNode (the first fully visible node, not
                    // necessarily the root) when it has children. Both actions are enabled
                    // whatever its current state.
                    mnuExpand.Enabled = true;
                    mnuCollapse.Enabled = true;
                }
            }
            catch (System.Exception ErrorObj)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ErrorObj) + ": " + ErrorObj.Message + Environment.NewLine + ErrorObj.StackTrace,
                                                        clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }

        /// <summary>
        /// Uses the tree's selected node rather than the node in the event arguments. Offline
        /// computers and users return early, and other nodes get no further handling here.
        /// </summary>
        private void trePC_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            try
            {
                if (trePC.SelectedNode != null)
                {
                    if (trePC.SelectedNode.ImageIndex == (int)Config.TreeImages.imgComputerOffline || trePC.SelectedNode.ImageIndex == (int)Config.TreeImages.imgUserOffline)
                    {
                        return;
                    }
                }
            }
            catch (System.Exception ErrorObj)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ErrorObj) + ": " + ErrorObj.Message + Environment.NewLine + ErrorObj.StackTrace,
                                                        clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }

        /// <summary>
        /// User-tree counterpart of trePC_NodeMouseClick, with one extra rule for nodes drawn with
        /// image index 3 or 4. Expand/Collapse decisions compare against treUser.TopNode rather
        /// than the computer tree's.
        /// </summary>
        private void treUser_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {            
            try
            {
                // This handler checks the clicked node from the event arguments, not the tree's
                // current selection. The two can differ because the click is raised before the
                // selection changes.
                if (e.Node != null)
                {
                    // For image index 3 or 4, any label edit in progress is ended with cancel set
                    // to true, which discards the edited text. Expand and Collapse are then
                    // disabled and the handler returns before mnuName is touched.
                    if (e.Node.ImageIndex == 3 || e.Node.ImageIndex == 4)
                    {
                        e.Node.EndEdit(true);
                        mnuExpand.Enabled = false;
                        mnuCollapse.Enabled = false;
                        return;
                    }
                    else if (e.Node.ImageIndex == (int)Config.TreeImages.imgComputerOffline || e.Node.ImageIndex == (int)Config.TreeImages.imgUserOffline)
                    {
                        // Offline entries return without changing any menu state, as in the
                        // computer tree.
                        return;
                    }
                }

                if (e.Node.ImageIndex == (int)Config.TreeImages.imgComputerOnline)
                {
                    // The name item is shown only for online computers found in the user tree;
                    // every other image hides it.
                    mnuName.Visible = true;
                    toolStripSeparator31.Visible = true;
                }
                else
                {
                    mnuName.Visible = false;
                    toolStripSeparator31.Visible = false;
                }

                // Same rules as in the computer tree: a leaf disables both items, a non-top node
                // offers only the opposite of its current state, and the top node gets both.
                if (e.Node.Nodes.Count == 0)
                {
                    mnuExpand.Enabled = false;
                    mnuCollapse.Enabled = false;
                }
                else if (e.Node != treUser.TopNode)
                {
                    if (e.Node.IsExpanded)
                    {
                        mnuExpand.Enabled = false;
                        mnuCollapse.Enabled = true;
                    }
                    else
                    {
                        mnuCollapse.Enabled = false;
                        mnuExpand.Enabled = true;
                    }
                }
                else
                {
                    // TopNode with children: Expand and Collapse are both enabled.
                    mnuExpand.Enabled = true;
                    mnuCollapse.Enabled = true;
                }
            }
            catch (System.Exception ErrorObj)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ErrorObj) + ": " + ErrorObj.Message + Environment.NewLine + ErrorObj.StackTrace,
                                                        clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }

        /// <summary>
        /// Checks the user tree's selected node; offline computers and users return at once and no
        /// other case is handled.
        /// </summary>
        private void treUser_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            try
            {
                if (treUser.SelectedNode != null)
                {
                    if (treUser.SelectedNode.ImageIndex == (int)Config.TreeImages.imgComputerOffline || treUser.SelectedNode.ImageIndex == (int)Config.TreeImages.imgUserOffline)
                    {
                        return;
                    }
                }
            }
            catch (System.Exception ErrorObj)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ErrorObj) + ": " + ErrorObj.Message + Environment.NewLine + ErrorObj.StackTrace,
                                                        clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }
        #region " CW Operator "
        /// <summary>
        /// Restricts menus and toolbar buttons for a logged-in operator of the NormalUsers group. A
        /// fixed set of add, rename, delete, client and log items is disabled first. Items tied to
        /// a CWOperations permission are then set again from that value: 0 disables the item and
        /// any other value enables it. An operator ID of 0 leaves every item untouched, and any
        /// other operator type only has the license item enabled.
        /// </summary>
        private void DisableCWOperatorMenus()

        {
            try
            {
                // An operator ID of 0 skips all changes, so menus keep whatever state they already
                // had.
                if (OperatorConfig.MainOperations.g_intOperatorID != 0)
                {
                    if (OperatorConfig.MainOperations.g_intOperatorType == (int)OperatorConfig.enumOperatorGroup.NormalUsers)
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

                        // Some items in this block are set to false twice. The repeats do not
                        // change the outcome.
                        mnuclientService.Enabled = false;
                        mnuclientSettings.Enabled = false;

                        mnuCClientService.Enabled = false;
                        mnucClientSettings.Enabled = false;

                        mnuManageNewGroup.Enabled = false;

                        mnuclientService.Enabled = false;
                        mnuViewClientLogs.Enabled = false;
                        mnuViewUploadLogs.Enabled = false;
                        mnuViewCategoryLog.Enabled = false;
                        mnuViewBlockedURLLog.Enabled = false;
                        // mnuAutoDeleteURLSch is disabled here but assigned again below from
                        // intAutoDeleteSchedule, and that later assignment decides its final
                        // state.
                        mnuAutoDeleteURLSch.Enabled = false;

                        // Permission values are compared only with 0. Example: intMoveComputer of
                        // 1 or 2 both enable the move item.
                        if (OperatorConfig.CWOperations.intMoveComputer == 0)
                        {
                            mnuMoveComputersUsers.Enabled = false;
                        }
                        else
                        {
                            mnuMoveComputersUsers.Enabled = true;
                        }

                        if (OperatorConfig.CWOperations.intRedirectClients == 0)
                        {
                            RedirectClientsMenuItem.Enabled = false;
                        }
                        else
                        {
                            RedirectClientsMenuItem.Enabled = true;
                        }

                        // Import users needs both the permission and a tab other than the first.
                        // Example: permission 1 with tab 0 disables it, while permission 1 with
                        // tab 1 enables it.
                        if (OperatorConfig.CWOperations.intImportUsers == 0)
                        {
                            ImportUsersMenuItem.Enabled = false;
                        }
                        else if (tabCW.SelectedIndex == 0)
                        {
                            ImportUsersMenuItem.Enabled = false;
                        }
                        else
                        {
                            ImportUsersMenuItem.Enabled = true;
                        }

                        if (OperatorConfig.CWOperations.intRegistration == 0)
                        {
                            mnuHelpLicense.Enabled = false;
                        }
                        else
                        {
                            mnuHelpLicense.Enabled = true;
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
                    else
                    {
                        // Operators of any group other than NormalUsers get only the license item
                        // enabled here; other items are not changed by this method.
                        mnuHelpLicense.Enabled = true;
                    }
                }
            }
            catch (System.Exception e)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(e) + ": " + e.Message + Environment.NewLine + e.StackTrace,
                                                       clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }
        #endregion

        #region " Refresh View "
        private void toolLogout_Click(object sender, EventArgs e)
        {
            try
            {
                // Logout errors are logged and also shown to the user in a message box, unlike
                // most handlers here, which only log.
                getLogout();
            }
            catch (System.Exception ErrorObj)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ErrorObj) + ": " + ErrorObj.Message + Environment.NewLine + ErrorObj.StackTrace,
                                                       clsLogToFile.LOGTYPE.bcLogError, true);
                MessageBox.Show(ErrorObj.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
        private void mnuFAQ_Click(object sender, EventArgs e)
        {
            try
            {
                // Process.Start given a web address opens it with the system's default handler. If
                // that fails, for example because no handler is registered, the error is logged
                // and the user sees nothing.
                System.Diagnostics.Process.Start("http://www.vendor.example/faqs/");
            }
            catch (System.Exception ErrorObj)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ErrorObj) + ": " + ErrorObj.Message + Environment.NewLine + ErrorObj.StackTrace,
                                                        clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }
        #endregion

        private void mnuViewClientLogs_Click(object sender, EventArgs e)
        {
            try
            {
                // The dialog is kept in Config so the socket reply can fill it: it and its window
                // are made before the request goes out, so a quick reply finds them.
                Config.g_ViewClientLog = new frmViewClientLog();
                // Reading Handle forces the dialog's window to be created now, before any request
                // is sent, so the window exists when the socket reply arrives.
                IntPtr hWndLog = Config.g_ViewClientLog.Handle;
                // A log request is sent only while the first tab is selected. On other tabs the
                // dialog still opens, but nothing is requested for it.
                if (tabCW.SelectedIndex == 0)
                {
                    // The focused control decides where the client comes from: the list view's
                    // focused item or the tree's selected node. Focus anywhere else sends no
                    // request.
                    if (this.ActiveControl.Name == "lvwPC")
                    {
                        if (lvwPC.FocusedItem != null)
                        {
                            // Only online computers are queried. The request carries the item's
                            // Tag as a string, the fixed argument 1 and the configured line count.
                            if (lvwPC.FocusedItem.ImageIndex == (int)Config.TreeImages.imgComputerOnline)
                            {
                                // AvoidListMultipleSelection runs before the request is built, so
                                // it runs before the focused item's Tag is read.
                                AvoidListMultipleSelection();
                                socketConsole.Send(Config.g_sktConsole, socketConsole.getViewLogData(lvwPC.FocusedItem.Tag.ToString(), 1, Config.g_intLineCount));
                            }
                        }
                    }
                    else if (this.ActiveControl.Name == "trePC")
                    {
                        if (trePC.SelectedNode != null)
                        {
                            if (trePC.SelectedNode.ImageIndex == (int)Config.TreeImages.imgComputerOnline)
                            {
                                socketConsole.Send(Config.g_sktConsole, socketConsole.getViewLogData(trePC.SelectedNode.Tag.ToString(), 1, Config.g_intLineCount));
                            }
                        }
                    }
                }

                // Shown modally whether or not a request went out. The handler stays blocked here
                // until the user closes the log dialog.
                Config.g_ViewClientLog.ShowDialog();
            }
            catch (System.Exception ErrorObj)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ErrorObj) + ": " + ErrorObj.Message + Environment.NewLine + ErrorObj.StackTrace,
                                                        clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }

        /// <summary>
        /// When the focused list item changes, this finds the group selected in the computer tree,
        /// forwards the item and operator details to the plugins, then updates menus and the tick
        /// image for that item. If no tree node is selected, the client ID is 0 and the group name
        /// is empty.
        /// </summary>
        private void lvwPC_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            int intClientID = 0;
            string strSelectedGroup = "";
            try
            {
                if (trePC.SelectedNode != null)
                {
                    // For nodes with image index 3 or 4, the parent node supplies the ID and group
                    // name; for other nodes, the node itself does. Convert.ToInt32 turns a null
                    // Tag into 0 and throws on non-numeric text, which is then logged.
                    if (trePC.SelectedNode.ImageIndex == 3 || trePC.SelectedNode.ImageIndex == 4)
                    {
                        intClientID = Convert.ToInt32(trePC.SelectedNode.Parent.Tag);
                        strSelectedGroup = trePC.SelectedNode.Parent.Text;
                    }
                    else
                    {
                        intClientID = Convert.ToInt32(trePC.SelectedNode.Tag);
                        strSelectedGroup = trePC.SelectedNode.Text;
                    }
                }

                // The event fires on both selection and deselection. The work below depends on the
                // focused item, not the item in the event arguments.
                if (lvwPC.FocusedItem != null)
                {
                    // intClientID is passed in two argument positions, and the list item's Tag is
                    // passed as a separate ID. The two tree controls, the operator identity and
                    // the four permission strings go along unchanged.
                    obj.SendtoPlugins((int)Config.g_refresh.OTHERS, Convert.ToInt32(intClientID), Convert.ToInt32(lvwPC.FocusedItem.Tag)
                                            , lvwPC.FocusedItem.ImageIndex, lvwPC.FocusedItem.Text, Convert.ToInt32(intClientID), strSelectedGroup
                                            , trePC, treUser, OperatorConfig.MainOperations.g_intOperatorID
                                            , OperatorConfig.MainOperations.g_intOperatorType, OperatorConfig.MainOperations.g_strBCPermissions
                                            , OperatorConfig.MainOperations.g_strBRPermissions, OperatorConfig.MainOperations.g_strAPPermissions
                                            , OperatorConfig.MainOperations.g_strPMPermissions);

                    // Menus are adjusted from the focused item's image index after the plugins
                    // have been notified.
                    DisableMenuitems(lvwPC.FocusedItem.ImageIndex);

                    // The focused item's Tag is converted and passed twice, with 0 as the fourth
                    // argument. The main panel is passed by reference.
                    SetTickImage(Convert.ToInt32(lvwPC.FocusedItem.Tag), Convert.ToInt32(lvwPC.FocusedItem.Tag), lvwPC.FocusedItem.ImageIndex, 0, ref flpMainPanel);
                }
            }
            catch (System.Exception ErrorObj)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ErrorObj) + ": " + ErrorObj.Message + Environment.NewLine + ErrorObj.StackTrace,
                                                        clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }

        /// <summary>
        /// Disables the menu and toolbar items that act on a single entry, plus the main panel,
        /// when more than one entry is selected. EnableMenuItems_MultiSelect undoes this, subject
        /// to permissions.
        /// </summary>
        private void DisableMenuItems_MultiSelect()
        {
            try
            {
                mnuName.Enabled = false;
                mnuAdd.Enabled = false;
                mnuRename.Enabled = false;
                mnuRefresh.Enabled = false;
                mnuclientService.Enabled = false;
                mnuCClientService.Enabled = false;
                mnuclientSettings.Enabled = false;
                mnucClientSettings.Enabled = false;
                mnuProperties.Enabled = false;
                toolAddNew.Enabled = false;
                toolRename.Enabled = false;
                toolRefresh.Enabled = false;
                toolClientSettings.Enabled = false;
                toolRefreshDataToClient.Enabled = false;
                toolProperties.Enabled = false;
                mnuViewClientLogs.Enabled = false;
                mnuViewUploadLogs.Enabled = false;
                mnuViewCategoryLog.Enabled = false;
                mnuViewBlockedURLLog.Enabled = false;
                mnuManageNewGroup.Enabled = false;
                mnuManageRename.Enabled = false;
                mnuRefreshDataToClients.Enabled = false;
                mnuManageProperties.Enabled = false;
                // Disabling the panel also blocks input to every control it contains.
                flpMainPanel.Enabled = false;
            }
            catch (System.Exception e)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(e) + ": " + e.Message + Environment.NewLine + e.StackTrace,
                                                        clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }

        /// <summary>
        /// Re-enables the items that DisableMenuItems_MultiSelect turned off. It uses three
        /// branches: a logged-in NormalUsers operator, any other logged-in operator, and operator
        /// ID 0. Items this method does not set to true stay disabled. Example: a NormalUsers
        /// operator with intCreateGroup 0 keeps add and rename disabled after a multi-selection
        /// ends.
        /// </summary>
        private void EnableMenuItems_MultiSelect()
        {
            try
            {
                if (OperatorConfig.MainOperations.g_intOperatorID != 0)
                {
                    if (OperatorConfig.MainOperations.g_intOperatorType == (int)OperatorConfig.enumOperatorGroup.NormalUsers)
                    {
                        // Group add and rename items come back only when intCreateGroup is exactly
                        // 1; any other value leaves them off.
                        if (OperatorConfig.CWOperations.intCreateGroup == 1)
                        {
                            mnuAdd.Enabled = true;
                            mnuRename.Enabled = true;

                            toolAddNew.Enabled = true;
                            toolRename.Enabled = true;

                            mnuManageNewGroup.Enabled = true;
                            mnuManageRename.Enabled = true;
                        }

                        mnuName.Enabled = true;
                        mnuRefresh.Enabled = true;

                        // Client service and settings items are considered only when the first tab
                        // is active and the computer list has focus. Otherwise they stay disabled.
                        if (tabCW.SelectedIndex == 0 && this.ActiveControl.Name == "lvwPC")
                        {
                            if (lvwPC.FocusedItem != null)
                            {
                                // Client service needs an online computer, and for this operator
                                // group also an intClientOperations value of exactly 1.
                                if (lvwPC.FocusedItem.ImageIndex == (int)Config.TreeImages.imgComputerOnline)
                                {
                                    if (OperatorConfig.CWOperations.intClientOperations == 1)
                                    {
                                        mnuclientService.Enabled = true;
                                        mnuCClientService.Enabled = true;
                                    }
                                }

                                // Client settings return for items with image index 1 or 2 when
                                // intClientOperations is 1.
                                if (lvwPC.FocusedItem.ImageIndex == 1 || lvwPC.FocusedItem.ImageIndex == 2)
                                {
                                    if (OperatorConfig.CWOperations.intClientOperations == 1)
                                    {
                                        mnuclientSettings.Enabled = true;
                                        mnucClientSettings.Enabled = true;
                                        toolClientSettings.Enabled = true;
                                    }
                                }
                            }
                        }

                        mnuProperties.Enabled = true;
                        toolProperties.Enabled = true;

                        mnuManageProperties.Enabled = true;

                        toolRefresh.Enabled = true;
                        toolRefreshDataToClient.Enabled = true;

                        // Log viewers need the first tab. The upload log also needs Config.intBR
                        // set to 1. The blocked URL log needs Config.intBC set to 1, and the
                        // category log needs that plus the content-filter flag.
                        if (tabCW.SelectedIndex == 0)
                        {
                            mnuViewClientLogs.Enabled = true;
                            if (Config.intBR == 1)
                            {
                                mnuViewUploadLogs.Enabled = true;
                            }
                            if (Config.intBC == 1 && Config.g_blnContentFilter)
                            {
                                mnuViewCategoryLog.Enabled = true;
                            }
                            if (Config.intBC == 1)
                            {
                                mnuViewBlockedURLLog.Enabled = true;
                            }
                        }

                        mnuRefreshDataToClients.Enabled = true;

                        // Re-enabling the main panel restores input to the controls it contains.
                        flpMainPanel.Enabled = true;
                    }
                    else
                    {
                        // Logged-in operators outside NormalUsers get the add, rename and group
                        // items back without any permission check. Client and log items still
                        // depend on focus, image index, tab and add-in flags.
                        mnuName.Enabled = true;
                        mnuAdd.Enabled = true;
                        mnuRename.Enabled = true;

                        mnuRefresh.Enabled = true;

                        if (tabCW.SelectedIndex == 0 && this.ActiveControl.Name == "lvwPC")
                        {
                            if (lvwPC.FocusedItem != null)
                            {
                                if (lvwPC.FocusedItem.ImageIndex == (int)Config.TreeImages.imgComputerOnline)
                                {
                                    mnuclientService.Enabled = true;
                                    mnuCClientService.Enabled = true;
                                }

                                if (lvwPC.FocusedItem.ImageIndex == 1 || lvwPC.FocusedItem.ImageIndex == 2)
                                {
                                    mnuclientSettings.Enabled = true;
                                    mnucClientSettings.Enabled = true;
                                    toolClientSettings.Enabled = true;
                                }
                            }
                        }

                        mnuProperties.Enabled = true;
                        toolProperties.Enabled = true;

                        mnuManageProperties.Enabled = true;

                        toolAddNew.Enabled = true;
                        toolRename.Enabled = true;

                        toolRefresh.Enabled = true;
                        toolRefreshDataToClient.Enabled = true;

                        if (tabCW.SelectedIndex == 0)
                        {
                            mnuViewClientLogs.Enabled = true;
                            if (Config.intBR == 1)
                            {
                                mnuViewUploadLogs.Enabled = true;
                            }
                            if (Config.intBC == 1 && Config.g_blnContentFilter)
                            {
                                mnuViewCategoryLog.Enabled = true;
                            }

                            if (Config.intBC == 1)
                            {
                                mnuViewBlockedURLLog.Enabled = true;
                            }
                        }

                        mnuManageNewGroup.Enabled = true;
                        mnuManageRename.Enabled = true;

                        mnuRefreshDataToClients.Enabled = true;

                        flpMainPanel.Enabled = true;
                    }
                }
                else
                {
                    // With operator ID 0, items come back exactly as in the unrestricted branch
                    // above.
                    mnuName.Enabled = true;
                    mnuAdd.Enabled = true;
                    mnuRename.Enabled = true;

                    mnuRefresh.Enabled = true;

                    if (tabCW.SelectedIndex == 0 && this.ActiveControl.Name == "lvwPC")
                    {
                        if (lvwPC.FocusedItem != null)
                        {
                            if (lvwPC.FocusedItem.ImageIndex == (int)Config.TreeImages.imgComputerOnline)
                            {
                                mnuclientService.Enabled = true;
                                mnuCClientService.Enabled = true;
                            }

                            // Image index 1 or 2 enables client settings, the same as in the other
                            // branches.
                            if (lvwPC.FocusedItem.ImageIndex == 1 || lvwPC.FocusedItem.ImageIndex == 2)
                            {
                                mnuclientSettings.Enabled = true;
                                mnucClientSettings.Enabled = true;
                                toolClientSettings.Enabled = true;
                            }
                        }
                    }

                    mnuProperties.Enabled = true;
                    toolProperties.Enabled = true;

                    mnuManageProperties.Enabled = true;

                    toolAddNew.Enabled = true;
                    toolRename.Enabled = true;

                    toolRefresh.Enabled = true;
                    toolRefreshDataToClient.Enabled = true;

                    if (tabCW.SelectedIndex == 0)
                    {
                        mnuViewClientLogs.Enabled = true;
                        if (Config.intBR == 1)
                        {
                            mnuViewUploadLogs.Enabled = true;
                        }
                        // The category log needs both Config.intBC equal to 1 and the
                        // content-filter flag. For example, intBC 1 with the flag false enables
                        // only the blocked URL log.
                        if (Config.intBC == 1 && Config.g_blnContentFilter)
                        {
                            mnuViewCategoryLog.Enabled = true;
                        }
                        if (Config.intBC == 1)
                        {
                            mnuViewBlockedURLLog.Enabled = true;
                        }
                    }

                    mnuManageNewGroup.Enabled = true;
                    mnuManageRename.Enabled = true;

                    mnuRefreshDataToClients.Enabled = true;

                    flpMainPanel.Enabled = true;
                }
            }
            catch (System.Exception e)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(e) + ": " + e.Message + Environment.NewLine + e.StackTrace,
                                                        clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }

        /// <summary>
        /// Registry Methods Region
        /// </summary>
        #region Registry Methods

        /// <summary>
        /// Method used to get the DisplayMessage key value in registry for BC, BR or AP.
        /// </summary>
        /// <param name="intSolution">Integer variable indicating the solution.</param>
        /// <returns>Value is returned as 1 or 0.</returns>
        public int GetRegDisplayMessage(int intSolution)
        {
            // Defaults to 0. It stays 0 when the base key or add-in subkey is missing, the value
            // is absent or empty, the solution is not listed, or conversion fails. A
            // FormatException from non-numeric text is caught and logged before 0 is returned.
            int intDisplay = 0;
            Microsoft.Win32.RegistryKey cwkey;
            Microsoft.Win32.RegistryKey bckey;
            try
            {
                // The base key has to exist before any add-in subkey is tried, even though each
                // case reopens its own path from the base.
                cwkey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(strRegistryPath);
                if (cwkey != null)
                {
                    String[] s = cwkey.GetSubKeyNames();
                    switch (intSolution)
                    {
                        case (int)Config.AddinsListing.AccessPatrol:
                            // Each add-in keeps its flag under its own value name in its own
                            // subkey: APDM here, and BCDM, BRDM and PMDM below.
                            bckey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(strRegistryPath + "\\AccessPatrol");
                            if (bckey != null)
                            {
                                // Missing and empty values are both treated as 0. A value such as
                                // "1" converts to 1, and a DWORD value converts to its number
                                // directly.
                                if (bckey.GetValue("APDM") != null && bckey.GetValue("APDM").ToString() != "")
                                {
                                    intDisplay = Convert.ToInt32(bckey.GetValue("APDM"));
                                }
                                else
                                {
                                    intDisplay = 0;
                                }
                            }
                            break;

                        case (int)Config.AddinsListing.BrowseControl:
                            bckey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(strRegistryPath + "\\BrowseControl");
                            if (bckey != null)
                            {
                                if (bckey.GetValue("BCDM") != null && bckey.GetValue("BCDM").ToString() != "")
                                {
                                    intDisplay = Convert.ToInt32(bckey.GetValue("BCDM"));
                                }
                                else
                                {
                                    intDisplay = 0;
                                }
                            }
                            break;

                        case (int)Config.AddinsListing.BrowseReporter:
                            bckey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(strRegistryPath + "\\BrowseReporter");
                            if (bckey != null)
                            {
                                if (bckey.GetValue("BRDM") != null && bckey.GetValue("BRDM").ToString() != "")
                                {
                                    intDisplay = Convert.ToInt32(bckey.GetValue("BRDM"));
                                }
                                else
                                {
                                    intDisplay = 0;
                                }
                            }
                            break;
                        case (int)Config.AddinsListing.enPowerManager:
                            bckey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(strRegistryPath + "\\enPowerManager");
                            if (bckey != null)
                            {
                                if (bckey.GetValue("PMDM") != null && bckey.GetValue("PMDM").ToString() != "")
                                {
                                    intDisplay = Convert.ToInt32(bckey.GetValue("PMDM"));
                                }
                                else
                                {
                                    intDisplay = 0;
                                }
                            }
                            break;

                        // ContentFilter has no subkey of its own: its flag is read from the CFDM
                        // value under the BrowseControl subkey.
                        case (int)Config.AddinsListing.ContentFilter:
                            bckey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(strRegistryPath + "\\BrowseControl");
                            if (bckey != null)
                            {
                                if (bckey.GetValue("CFDM") != null && bckey.GetValue("CFDM").ToString() != "")
                                {
                                    intDisplay = Convert.ToInt32(bckey.GetValue("CFDM"));
                                }
                                else
                                {
                                    intDisplay = 0;
                                }
                            }
                            break;
                    }
                }
            }
            catch (System.Exception ErrorObj)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ErrorObj) + ": " + ErrorObj.Message + Environment.NewLine + ErrorObj.StackTrace,
                                                       clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                cwkey = null;
                bckey = null;
            }
            return intDisplay;
        }

        /// <summary>
        /// Method used to set the DisplayMessage key value in registry for BC, BR or AP.
        /// </summary>
        /// <param name="intSolution">Integer variable indicating the solution.</param>
        /// <param name="intDisplay">Value is either 1 or 0.</param>
        public void SetRegDisplayMessage(int intSolution, int intDisplay)
        {
            // SetRegDisplayMessage writes the flag only when the add-in's subkey already exists; a
            // missing subkey is skipped silently. Any integer is stored as text, so 5 is written
            // as "5". Unlike the getter, the base key is not checked first.
            Microsoft.Win32.RegistryKey bckey;
            try
            {
                // Converting an int with Convert.ToInt32 returns it unchanged. Values that match
                // no case write nothing.
                switch (Convert.ToInt32(intSolution))
                {
                    case (int)Config.AddinsListing.AccessPatrol:
                        bckey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(strRegistryPath + "\\AccessPatrol");
                        if (bckey != null)
                        {
                            // The key opened above with OpenSubKey is read-only, so it serves only
                            // as an existence check. The value itself is written by the registry
                            // helper using the full path.
                            registry.setRegistryKeyValue(strRegistryPath + "\\AccessPatrol", "APDM", intDisplay.ToString());
                        }
                        bckey = null;
                        break;
                    case (int)Config.AddinsListing.BrowseControl:
                        bckey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(strRegistryPath + "\\BrowseControl");
                        if (bckey != null)
                        {
                            registry.setRegistryKeyValue(strRegistryPath + "\\BrowseControl", "BCDM", intDisplay.ToString());
                        }
                        bckey = null;
                        break;
                    case (int)Config.AddinsListing.BrowseReporter:
                        bckey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(strRegistryPath + "\\BrowseReporter");
                        if (bckey != null)
                        {
                            registry.setRegistryKeyValue(strRegistryPath + "\\BrowseReporter", "BRDM", intDisplay.ToString());
                        }
                        bckey = null;
                        break;
                    case (int)Config.AddinsListing.enPowerManager:
                        bckey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(strRegistryPath + "\\enPowerManager");
                        if (bckey != null)
                        {
                            registry.setRegistryKeyValue(strRegistryPath + "\\enPowerManager", "PMDM", intDisplay.ToString());
                        }
                        bckey = null;
                        break;

                    // Writes CFDM into the BrowseControl subkey, matching where
                    // GetRegDisplayMessage reads it. Content-filter writing therefore depends on
                    // that subkey existing.
                    case (int)Config.AddinsListing.ContentFilter:
                        bckey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(strRegistryPath + "\\BrowseControl");
                        if (bckey != null)
                        {
                            registry.setRegistryKeyValue(strRegistryPath + "\\BrowseControl", "CFDM", intDisplay.ToString());
                        }
                        bckey = null;
                        break;
                }
            }
            catch (System.Exception ErrorObj)
            {
                // A failed write is only logged; the caller gets no signal that the flag was not
                // stored.
                clsLogToFile.WriteFile(Marshal.GetHRForException(ErrorObj) + ": " + ErrorObj.Message + Environment.NewLine + ErrorObj.StackTrace,
                                                       clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                // Clears the reference in every exit path, including after an exception raised
                // before a case finished.
                bckey = null;
            }
        }

        #endregion
    }
}
