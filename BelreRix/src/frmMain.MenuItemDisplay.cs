/*
 * Sets the Enabled and Visible state of the main form's menu items and toolbar buttons. The state
 * depends on the selected tab of tabCW, on which of trePC, lvwPC, treUser or lvwUser has focus
 * (matched by its Name string), on the ImageIndex of the selected node or focused item, on how
 * many list items are selected, and on flags in Config. showMenuItems is the entry point. An
 * operator with a nonzero ID and type 1 gets its own narrower rules and then a final
 * ProcessCWPermissions pass. Every other case goes through DisplayMenuitems. Each branch assigns
 * only some items, so any item a path does not touch keeps whatever an earlier call left. The two
 * toolbar click handlers run an action and turn one specific HRESULT into a console refresh.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace BelreRix
{
    public partial class frmMain : System.Windows.Forms.Form
    {
        #region CODE added for permission checkings

        /// <summary>
        /// Recomputes menu and toolbar state from the current focus and selection. The order of
        /// assignments is part of the result, because later lines overwrite earlier ones. Tab-wide
        /// defaults come first, then the rules for the focused tree node or list item, and the
        /// multi-select override runs last. A path does not reset items it skips, so they keep
        /// values from previous calls. If no control has focus, nothing changes at all.
        /// </summary>
        private void DisplayMenuitems()
        {
            // Any exception is only written to the log file. Unlike showMenuItems, no message box
            // is shown, so a failure here leaves the menus half updated without telling the user.
            try
            {
                // The later rules read ActiveControl.Name, so this guard keeps them from
                // dereferencing null. With no focused control the method makes no changes.
                if (this.ActiveControl != null)
                {
                    // Tab index 0 first enables the service, properties, refresh and client-log
                    // items as defaults. The trePC and lvwPC blocks below then narrow these for
                    // the specific selection.
                    if (tabCW.SelectedIndex == 0)
                    {
                        mnuclientService.Enabled = true;
                        mnuCClientService.Enabled = true;
                        mnuStop.Enabled = true;
                        mnuUninstall.Enabled = true;
                        mnuStopService.Enabled = true;
                        mnuUninstallService.Enabled = true;
                        mnuManageProperties.Enabled = true;
                        toolProperties.Enabled = true;
                        mnuProperties.Enabled = true;
                        mnuRefresh.Enabled = true;
                        mnuRefreshDataToClients.Enabled = true;
                        toolRefreshDataToClient.Enabled = true;
                        mnuViewClientLogs.Enabled = true;

                        // The upload log item is enabled only when Config.intBR equals 1. For any
                        // other value this line is skipped and the item keeps its previous state,
                        // rather than being set to false.
                        if (Config.intBR == 1)
                        {
                            mnuViewUploadLogs.Enabled = true;
                        }

                        // The category log needs two conditions: Config.intBC must be 1 and
                        // g_blnContentFilter must be true. For example, intBC 1 with the filter
                        // off leaves this item untouched but still enables the blocked URL log
                        // below.
                        if (Config.intBC == 1 && Config.g_blnContentFilter == true)
                        {
                            mnuViewCategoryLog.Enabled = true;
                        }


                        // The blocked URL log depends only on Config.intBC, independent of the
                        // content filter flag checked just above.
                        if (Config.intBC == 1)
                        {
                            mnuViewBlockedURLLog.Enabled = true;
                        }

                        // Tree rules apply only when trePC itself has focus and has a selected
                        // node. The comparison is against the literal control name, so renaming
                        // the control would make this block never run.
                        if (this.ActiveControl.Name == "trePC" && trePC.SelectedNode != null)
                        {
                            // For a node with ImageIndex 0, delete is turned off and add, rename
                            // and client settings are turned on. All four log items are turned
                            // off, which overrides the tab defaults set a few lines earlier.
                            // mnuGSI is hidden, but its Enabled value is left as it was.
                            if (trePC.SelectedNode.ImageIndex == 0)
                            {
                                mnuDelete.Enabled = false;
                                mnuManageDelete.Enabled = false;
                                toolDelete.Enabled = false;
                                mnuStopService.Enabled = true;
                                mnuUninstallService.Enabled = true;
                                mnuStop.Enabled = true;
                                mnuUninstall.Enabled = true;
                                mnuAdd.Enabled = true;
                                mnuManageNewGroup.Enabled = true;
                                toolAddNew.Enabled = true;
                                mnuTreeAddNew.Enabled = true;
                                mnuRename.Enabled = true;
                                mnuManageRename.Enabled = true;
                                toolRename.Enabled = true;
                                mnucClientSettings.Enabled = true;
                                mnuclientSettings.Enabled = true;
                                toolClientSettings.Enabled = true;
                                mnuGSI.Visible = false;
                                mnuRefresh.Enabled = true;
                                mnuRefreshDataToClients.Enabled = true;
                                toolRefreshDataToClient.Enabled = true;
                                mnuViewClientLogs.Enabled = false;
                                mnuViewUploadLogs.Enabled = false;
                                mnuViewCategoryLog.Enabled = false;
                                mnuViewBlockedURLLog.Enabled = false;
                            }

                            // The ImageIndex 0 check above and this chain are separate ifs. A node
                            // with index 0 matches none of the branches below and keeps the values
                            // set by the previous block.
                            if (trePC.SelectedNode != null)
                            {
                                // Nodes with ImageIndex 1 or 2 enable client settings, delete,
                                // add, refresh and the service items, and hide and disable mnuGSI.
                                // All log items are switched off even if the Config flags enabled
                                // them earlier.
                                if (trePC.SelectedNode.ImageIndex == 1 || trePC.SelectedNode.ImageIndex == 2)
                                {
                                    mnucClientSettings.Enabled = true;
                                    mnuclientSettings.Enabled = true;
                                    toolClientSettings.Enabled = true;
                                    mnuDelete.Enabled = true;
                                    mnuManageDelete.Enabled = true;
                                    toolDelete.Enabled = true;
                                    mnuGSI.Enabled = false;
                                    mnuGSI.Visible = false;
                                    mnuAdd.Enabled = true;
                                    mnuManageNewGroup.Enabled = true;
                                    toolAddNew.Enabled = true;
                                    mnuTreeAddNew.Enabled = true;
                                    mnuRefresh.Enabled = true;
                                    mnuRefreshDataToClients.Enabled = true;
                                    toolRefreshDataToClient.Enabled = true;
                                    mnuStopService.Enabled = true;
                                    mnuUninstallService.Enabled = true;
                                    mnuStop.Enabled = true;
                                    mnuUninstall.Enabled = true;
                                    mnuViewClientLogs.Enabled = false;
                                    mnuViewUploadLogs.Enabled = false;
                                    mnuViewCategoryLog.Enabled = false;
                                    mnuViewBlockedURLLog.Enabled = false;
                                }
                                else if (trePC.SelectedNode.ImageIndex == 3 || trePC.SelectedNode.ImageIndex == 4)
                                {
                                    // Nodes with ImageIndex 3 and 4 both lose client settings.
                                    // Everything else is then decided separately for each index.
                                    mnucClientSettings.Enabled = false;
                                    mnuclientSettings.Enabled = false;
                                    toolClientSettings.Enabled = false;
                                    // ImageIndex 3 shows and enables mnuGSI and keeps the service
                                    // items on. It turns off add and delete. It re-enables the log
                                    // items under the same Config gates used for the tab defaults,
                                    // so those gates must be kept in step in both places.
                                    if (trePC.SelectedNode.ImageIndex == 3)
                                    {
                                        mnuGSI.Enabled = true;
                                        mnuGSI.Visible = true;
                                        mnuStopService.Enabled = true;
                                        mnuUninstallService.Enabled = true;
                                        mnuStop.Enabled = true;
                                        mnuUninstall.Enabled = true;
                                        mnuAdd.Enabled = false;
                                        mnuManageNewGroup.Enabled = false;
                                        toolAddNew.Enabled = false;
                                        mnuTreeAddNew.Enabled = false;
                                        mnuDelete.Enabled = false;
                                        mnuManageDelete.Enabled = false;
                                        toolDelete.Enabled = false;
                                        mnuCClientService.Enabled = true;
                                        mnuViewClientLogs.Enabled = true;

                                        if (Config.intBR == 1)
                                        {
                                            mnuViewUploadLogs.Enabled = true;
                                        }

                                        if (Config.intBC == 1 && Config.g_blnContentFilter == true)
                                        {
                                            mnuViewCategoryLog.Enabled = true;
                                        }

                                        if (Config.intBC == 1)
                                        {
                                            mnuViewBlockedURLLog.Enabled = true;
                                        }
                                    }
                                    else if (trePC.SelectedNode.ImageIndex == 4)
                                    {
                                        // ImageIndex 4 turns off nearly everything except delete.
                                        // Example: tab 0, trePC focused, node index 4 gives delete
                                        // on; refresh, service, add and all logs off; and mnuGSI
                                        // hidden.
                                        mnuGSI.Enabled = false;
                                        mnuGSI.Visible = false;
                                        mnuStopService.Enabled = false;
                                        mnuUninstallService.Enabled = false;
                                        mnuStop.Enabled = false;
                                        mnuUninstall.Enabled = false;
                                        mnuAdd.Enabled = false;
                                        mnuManageNewGroup.Enabled = false;
                                        toolAddNew.Enabled = false;
                                        mnuTreeAddNew.Enabled = false;
                                        mnuDelete.Enabled = true;
                                        mnuManageDelete.Enabled = true;
                                        toolDelete.Enabled = true;
                                        mnuRefresh.Enabled = false;
                                        mnuRefreshDataToClients.Enabled = false;
                                        toolRefreshDataToClient.Enabled = false;
                                        mnuclientService.Enabled = false;
                                        mnuCClientService.Enabled = false;
                                        mnuViewClientLogs.Enabled = false;

                                        mnuViewUploadLogs.Enabled = false;
                                        mnuViewCategoryLog.Enabled = false;
                                        mnuViewBlockedURLLog.Enabled = false;
                                    }
                                }
                            }
                        }

                        // When lvwPC has focus, the add actions start enabled, except
                        // mnuManageNewGroup, which starts disabled. The focused-item rules below
                        // may then switch these off again.
                        if (this.ActiveControl.Name == "lvwPC")
                        {
                            mnuAdd.Enabled = true;
                            mnuManageNewGroup.Enabled = false;
                            toolAddNew.Enabled = true;
                            mnuTreeAddNew.Enabled = true;

                            // With zero or one selected item, EnableMenuItems_MultiSelect runs
                            // before the focused-item rules, so those rules refine its result.
                            // With two or more, the call at the end of this block runs after them
                            // instead.
                            if (lvwPC.SelectedItems.Count <= 1)
                            {
                                EnableMenuItems_MultiSelect();
                            }

                            // The rules below key off the focused item only, not the whole
                            // selection. The selection size matters only through the two
                            // multi-select calls and the delete checks.
                            if (lvwPC.FocusedItem != null)
                            {
                                // For a focused item with ImageIndex 1 or 2, only delete is
                                // switched on here. Every other item keeps the tab defaults or its
                                // earlier state.
                                if (lvwPC.FocusedItem.ImageIndex == 1 || lvwPC.FocusedItem.ImageIndex == 2)
                                {
                                    mnuDelete.Enabled = true;
                                    mnuManageDelete.Enabled = true;
                                    toolDelete.Enabled = true;

                                }
                                else if (lvwPC.FocusedItem.ImageIndex == 3 || lvwPC.FocusedItem.ImageIndex == 4)
                                {
                                    
                                    // Items with ImageIndex 3 and 4 both lose client settings
                                    // before the per-index branches run.
                                    mnucClientSettings.Enabled = false;
                                    mnuclientSettings.Enabled = false;
                                    toolClientSettings.Enabled = false;
                                    // A focused item with ImageIndex 3 shows mnuGSI, enables the
                                    // service items and disables add. Its delete state depends on
                                    // the selection size, as decided next.
                                    if (lvwPC.FocusedItem.ImageIndex == 3)
                                    {
                                        mnuGSI.Enabled = true;
                                        mnuGSI.Visible = true;
                                        mnuStopService.Enabled = true;
                                        mnuUninstallService.Enabled = true;
                                        mnuStop.Enabled = true;
                                        mnuUninstall.Enabled = true;
                                        mnuAdd.Enabled = false;
                                        mnuManageNewGroup.Enabled = false;
                                        toolAddNew.Enabled = false;
                                        mnuTreeAddNew.Enabled = false;

                                        // Delete follows the selection count. With one or no
                                        // selected item it is off; with two or more it is on.
                                        // Example: three items selected with the focused one at
                                        // index 3 sets delete on here, then
                                        // DisableMenuItems_MultiSelect still runs afterward
                                        // because the count exceeds 1.
                                        if (lvwPC.SelectedItems.Count <= 1)
                                        {
                                            mnuDelete.Enabled = false;
                                            toolDelete.Enabled = false;
                                            mnuManageDelete.Enabled = false;
                                        }
                                        else
                                        {
                                            mnuDelete.Enabled = true;
                                            toolDelete.Enabled = true;
                                            mnuManageDelete.Enabled = true;
                                        }

                                        mnuclientSettings.Enabled = false;
                                        mnucClientSettings.Enabled = false;
                                        toolClientSettings.Enabled = false;
                                        mnuViewClientLogs.Enabled = true;

                                        // The log items are gated by the same Config checks as in
                                        // the tab-wide defaults above.
                                        if (Config.intBR == 1)
                                        {
                                            mnuViewUploadLogs.Enabled = true;
                                        }

                                        if (Config.intBC == 1 && Config.g_blnContentFilter == true)
                                        {
                                            mnuViewCategoryLog.Enabled = true;
                                        }

                                        if (Config.intBC == 1)
                                        {
                                            mnuViewBlockedURLLog.Enabled = true;
                                        }
                                    }
                                    else if (lvwPC.FocusedItem.ImageIndex == 4)
                                    {
                                        // A focused item with ImageIndex 4 leaves only delete
                                        // enabled. Service, settings, refresh and all log items
                                        // are switched off.
                                        mnuGSI.Enabled = false;
                                        mnuGSI.Visible = false;
                                        mnuStopService.Enabled = false;
                                        mnuUninstallService.Enabled = false;
                                        mnuStop.Enabled = false;
                                        mnuUninstall.Enabled = false;
                                        mnuAdd.Enabled = false;
                                        mnuManageNewGroup.Enabled = false;
                                        toolAddNew.Enabled = false;
                                        mnuTreeAddNew.Enabled = false;
                                        mnuDelete.Enabled = true;
                                        mnuManageDelete.Enabled = true;
                                        toolDelete.Enabled = true;
                                        mnuclientSettings.Enabled = false;
                                        mnucClientSettings.Enabled = false;
                                        toolClientSettings.Enabled = false;
                                        mnuclientService.Enabled = false;
                                        mnuCClientService.Enabled = false;
                                        mnuRefresh.Enabled = false;
                                        mnuRefreshDataToClients.Enabled = false;
                                        toolRefreshDataToClient.Enabled = false;
                                        mnuViewClientLogs.Enabled = false;
                                        
                                        mnuViewUploadLogs.Enabled = false;
                                        mnuViewCategoryLog.Enabled = false;

                                        mnuViewBlockedURLLog.Enabled = false;

                                    }
                                }
                            }
                            else
                            {
                                // With no focused item, most actions are disabled, including
                                // properties. mnuCClientService, the refresh items and
                                // toolProperties are not assigned here, so they keep their earlier
                                // values.
                                mnuGSI.Enabled = false;
                                mnuGSI.Visible = false;
                                mnuStopService.Enabled = false;
                                mnuUninstallService.Enabled = false;
                                mnuStop.Enabled = false;
                                mnuUninstall.Enabled = false;
                                mnuAdd.Enabled = false;
                                mnuManageNewGroup.Enabled = false;
                                toolAddNew.Enabled = false;
                                mnuTreeAddNew.Enabled = false;
                                mnuDelete.Enabled = false;
                                mnuManageDelete.Enabled = false;
                                toolDelete.Enabled = false;
                                mnuclientSettings.Enabled = false;
                                mnucClientSettings.Enabled = false;
                                toolClientSettings.Enabled = false;
                                mnuclientService.Enabled = false;
                                mnuManageProperties.Enabled = false;
                                mnuProperties.Enabled = false;
                                mnuViewClientLogs.Enabled = false;
                                mnuViewUploadLogs.Enabled = false;
                                mnuViewCategoryLog.Enabled = false;
                                mnuViewBlockedURLLog.Enabled = false;
                            }

                            // This runs last in the lvwPC block, so the multi-select state
                            // overrides whatever the focused-item rules decided.
                            if (lvwPC.SelectedItems.Count > 1)
                            {
                                DisableMenuItems_MultiSelect();
                            }

                        }
                    }
                    else if (tabCW.SelectedIndex == 1)
                    {
                        // Tab index 1 starts by disabling the client settings, service and
                        // stop/uninstall items and enabling refresh and properties. It also hides
                        // mnuName and toolStripSeparator31. No path in these methods makes those
                        // two visible again.
                        mnuclientSettings.Enabled = false;
                        mnucClientSettings.Enabled = false;
                        toolClientSettings.Enabled = false;
                        mnuclientService.Enabled = false;
                        mnuCClientService.Enabled = false;
                        mnuStopService.Enabled = false;
                        mnuUninstallService.Enabled = false;
                        mnuStop.Enabled = false;
                        mnuUninstall.Enabled = false;
                        mnuName.Visible = false;
                        toolStripSeparator31.Visible = false;
                        mnuRefresh.Enabled = true;
                        mnuRefreshDataToClients.Enabled = true;
                        toolRefreshDataToClient.Enabled = true;
                        mnuViewClientLogs.Enabled = false;
                  
                        mnuViewUploadLogs.Enabled = false;
                        mnuViewCategoryLog.Enabled = false;
                        mnuViewBlockedURLLog.Enabled = false;
                        mnuProperties.Enabled = true;
                        toolProperties.Enabled = true;
                        mnuManageProperties.Enabled = true;

                        // User-tree rules apply only when treUser has focus and a node is
                        // selected. As with trePC, the check uses the control's literal name.
                        if (this.ActiveControl.Name == "treUser" && treUser.SelectedNode != null)
                        {
                            // A node with ImageIndex 0 enables add and disables delete, settings
                            // and the service items. Because the next if is separate, index 0 gets
                            // no further changes.
                            if (treUser.SelectedNode.ImageIndex == 0)
                            {
                                mnuDelete.Enabled = false;
                                mnuManageDelete.Enabled = false;
                                toolDelete.Enabled = false;
                                mnuAdd.Enabled = true;
                                mnuManageNewGroup.Enabled = true;
                                toolAddNew.Enabled = true;
                                mnuTreeAddNew.Enabled = true;
                                mnuclientSettings.Enabled = false;
                                mnucClientSettings.Enabled = false;
                                toolClientSettings.Enabled = false;
                                mnuStopService.Enabled = false;
                                mnuUninstallService.Enabled = false;
                                mnuStop.Enabled = false;
                                mnuUninstall.Enabled = false;
                            }

                            // Nodes with ImageIndex 1 or 2 enable add, delete, rename and refresh.
                            // Client settings and mnuclientService stay off.
                            if (treUser.SelectedNode.ImageIndex == 1 || treUser.SelectedNode.ImageIndex == 2)
                            {
                                mnuAdd.Enabled = true;
                                mnuManageNewGroup.Enabled = true;
                                toolAddNew.Enabled = true;
                                mnuTreeAddNew.Enabled = true;
                                mnuDelete.Enabled = true;
                                mnuManageDelete.Enabled = true;
                                toolDelete.Enabled = true;
                                mnuRename.Enabled = true;
                                mnuManageRename.Enabled = true;
                                toolRename.Enabled = true;
                                mnuRefresh.Enabled = true;
                                mnuclientSettings.Enabled = false;
                                mnucClientSettings.Enabled = false;
                                toolClientSettings.Enabled = false;
                                mnuclientService.Enabled = false;
                            }
                            else if (treUser.SelectedNode.ImageIndex == 3 || treUser.SelectedNode.ImageIndex == 4)
                            {
                                // Nodes with ImageIndex 3 and 4 share disabling add before the
                                // per-index branches. The branches then set the same items again
                                // together with the rest.
                                mnuAdd.Enabled = false;
                                mnuManageNewGroup.Enabled = false;
                                toolAddNew.Enabled = false;

                                // A node with ImageIndex 3 shows mnuGSI and keeps refresh on. Add,
                                // delete, rename and settings are turned off.
                                if (treUser.SelectedNode.ImageIndex == 3)
                                {
                                    mnuGSI.Enabled = true;
                                    mnuGSI.Visible = true;
                                    mnuAdd.Enabled = false;
                                    mnuManageNewGroup.Enabled = false;
                                    toolAddNew.Enabled = false;
                                    mnuTreeAddNew.Enabled = false;
                                    mnuDelete.Enabled = false;
                                    mnuManageDelete.Enabled = false;
                                    toolDelete.Enabled = false;
                                    mnuRename.Enabled = false;
                                    mnuManageRename.Enabled = false;
                                    toolRename.Enabled = false;
                                    mnuRefresh.Enabled = true;
                                    mnuRefreshDataToClients.Enabled = true;
                                    toolRefreshDataToClient.Enabled = true;
                                    mnuclientSettings.Enabled = false;
                                    mnucClientSettings.Enabled = false;
                                    toolClientSettings.Enabled = false;
                                    mnuclientService.Enabled = false;
                                }
                                else if (treUser.SelectedNode.ImageIndex == 4)
                                {
                                    // A node with ImageIndex 4 leaves only delete enabled and
                                    // turns refresh off, matching the index 4 rules on the
                                    // computer tab.
                                    mnuGSI.Enabled = false;
                                    mnuGSI.Visible = false;
                                    mnuAdd.Enabled = false;
                                    mnuManageNewGroup.Enabled = false;
                                    toolAddNew.Enabled = false;
                                    mnuTreeAddNew.Enabled = false;
                                    mnuDelete.Enabled = true;
                                    mnuManageDelete.Enabled = true;
                                    toolDelete.Enabled = true;
                                    mnuRename.Enabled = false;
                                    mnuManageRename.Enabled = false;
                                    toolRename.Enabled = false;
                                    mnuRefresh.Enabled = false;
                                    mnuRefreshDataToClients.Enabled = false;
                                    toolRefreshDataToClient.Enabled = false;
                                    mnuclientSettings.Enabled = false;
                                    mnucClientSettings.Enabled = false;
                                    toolClientSettings.Enabled = false;
                                    mnuclientService.Enabled = false;
                                }
                            }

                        }

                        // When lvwUser has focus, all log and client service items are turned off
                        // first, whatever the focused item turns out to be.
                        if (this.ActiveControl.Name == "lvwUser")
                        {
                            mnuViewClientLogs.Enabled = false;
                            mnuViewUploadLogs.Enabled = false;
                            mnuViewCategoryLog.Enabled = false;
                            mnuViewBlockedURLLog.Enabled = false;
                            mnuclientService.Enabled = false;
                            mnuCClientService.Enabled = false;

                            // As with lvwPC, the enable call runs before the focused-item rules
                            // when at most one item is selected. The disable call at the end of
                            // this block covers larger selections.
                            if (lvwUser.SelectedItems.Count <= 1)
                            {
                                EnableMenuItems_MultiSelect();
                            }

                            // New-group and the toolbar/tree add actions start enabled. mnuAdd is
                            // not assigned here, unlike in the lvwPC block.
                            mnuManageNewGroup.Enabled = true;
                            toolAddNew.Enabled = true;
                            mnuTreeAddNew.Enabled = true;

                            if (lvwUser.FocusedItem != null)
                            {
                                // A focused item with ImageIndex 1 or 2 enables delete, rename and
                                // refresh and keeps client settings off.
                                if (lvwUser.FocusedItem.ImageIndex == 1 || lvwUser.FocusedItem.ImageIndex == 2)
                                {
                                    mnuDelete.Enabled = true;
                                    mnuManageDelete.Enabled = true;
                                    toolDelete.Enabled = true;
                                    mnuRename.Enabled = true;
                                    mnuManageRename.Enabled = true;
                                    toolRename.Enabled = true;
                                    mnuclientSettings.Enabled = false;
                                    mnucClientSettings.Enabled = false;
                                    toolClientSettings.Enabled = false;
                                    mnuRefresh.Enabled = true;
                                    mnuRefreshDataToClients.Enabled = true;
                                    toolRefreshDataToClient.Enabled = true;
                                }
                                else if (lvwUser.FocusedItem.ImageIndex == 3 || lvwUser.FocusedItem.ImageIndex == 4)
                                {
                                    // A focused item with ImageIndex 3 shows mnuGSI and disables
                                    // add and rename. Its delete state follows the selection size
                                    // below.
                                    if (lvwUser.FocusedItem.ImageIndex == 3)
                                    {
                                        mnuGSI.Enabled = true;
                                        mnuGSI.Visible = true;
                                        mnuAdd.Enabled = false;
                                        mnuManageNewGroup.Enabled = false;
                                        toolAddNew.Enabled = false;
                                        mnuTreeAddNew.Enabled = false;

                                        // Delete is off for a single selection and on once two or
                                        // more items are selected. Example: two selected items
                                        // give delete on here, and DisableMenuItems_MultiSelect
                                        // then runs last.
                                        if (lvwUser.SelectedItems.Count <= 1)
                                        {
                                            mnuDelete.Enabled = false;
                                            toolDelete.Enabled = false;
                                            mnuManageDelete.Enabled = false;
                                        }
                                        else
                                        {
                                            mnuDelete.Enabled = true;
                                            toolDelete.Enabled = true;
                                            mnuManageDelete.Enabled = true;
                                        }

                                        mnuRename.Enabled = false;
                                        mnuManageRename.Enabled = false;
                                        toolRename.Enabled = false;
                                        mnuRefresh.Enabled = true;
                                        mnuRefreshDataToClients.Enabled = true;
                                        toolRefreshDataToClient.Enabled = true;
                                        mnuclientSettings.Enabled = false;
                                        mnucClientSettings.Enabled = false;
                                        toolClientSettings.Enabled = false;
                                    }
                                    else if (lvwUser.FocusedItem.ImageIndex == 4)
                                    {
                                        // A focused item with ImageIndex 4 leaves delete as the
                                        // only action and disables refresh.
                                        mnuGSI.Enabled = false;
                                        mnuGSI.Visible = false;
                                        mnuAdd.Enabled = false;
                                        mnuManageNewGroup.Enabled = false;
                                        toolAddNew.Enabled = false;
                                        mnuTreeAddNew.Enabled = false;
                                        mnuDelete.Enabled = true;
                                        mnuManageDelete.Enabled = true;
                                        toolDelete.Enabled = true;
                                        mnuRename.Enabled = false;
                                        mnuManageRename.Enabled = false;
                                        toolRename.Enabled = false;
                                        mnuRefresh.Enabled = false;
                                        mnuRefreshDataToClients.Enabled = false;
                                        toolRefreshDataToClient.Enabled = false;
                                        mnuclientSettings.Enabled = false;
                                        mnucClientSettings.Enabled = false;
                                        toolClientSettings.Enabled = false;
                                    }
                                }
                            }
                            else
                            {
                                // With no focused item, nearly everything is disabled, including
                                // properties and refresh. The toolbar refresh button and
                                // toolProperties are not assigned here and keep their state.
                                mnuGSI.Enabled = false;
                                mnuGSI.Visible = false;
                                mnuAdd.Enabled = false;
                                mnuManageNewGroup.Enabled = false;
                                toolAddNew.Enabled = false;
                                mnuTreeAddNew.Enabled = false;
                                mnuDelete.Enabled = false;
                                mnuManageDelete.Enabled = false;
                                toolDelete.Enabled = false;
                                mnuRename.Enabled = false;
                                mnuManageRename.Enabled = false;
                                toolRename.Enabled = false;
                                mnuRefresh.Enabled = false;
                                mnuclientSettings.Enabled = false;
                                mnucClientSettings.Enabled = false;
                                toolClientSettings.Enabled = false;
                                mnuclientService.Enabled = false;
                                mnuManageProperties.Enabled = false;
                                mnuProperties.Enabled = false;
                            }

                            // This runs last, so a multi-item selection overrides the per-item
                            // rules above.
                            if (lvwUser.SelectedItems.Count > 1)
                            {
                                DisableMenuItems_MultiSelect();
                            }
                        }
                        
                        
                    }
                }
            }
            catch (Exception ex)
            {
                 // The log entry is the exception's HRESULT number, a colon, the message, a
                 // newline and then the stack trace.
                 clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }

        /// <summary>
        /// Entry point for menu state. An operator ID of 0, or an operator type other than 1, hands
        /// the whole job to DisplayMenuitems. For type 1 it applies a narrower baseline and the
        /// focused-control rules. It then runs ProcessCWPermissions last, except when the selected
        /// tree node has ImageIndex 5 or 6. Exceptions are logged and also shown to the user.
        /// </summary>
        private void showMenuItems()
        {
            try
            {
                // An operator ID of 0 skips the restricted path entirely and goes to
                // DisplayMenuitems in the else branch at the bottom.
                if (OperatorConfig.MainOperations.g_intOperatorID != 0)
                {
                    if (OperatorConfig.MainOperations.g_intOperatorType == 1)
                    {
                        // This is the baseline for operator type 1. Client settings, service, stop
                        // and uninstall are disabled, mnuName and its separator are hidden, and
                        // refresh is enabled. The rules below may override any of these.
                        mnuclientSettings.Enabled = false;
                        mnucClientSettings.Enabled = false;
                        toolClientSettings.Enabled = false;
                        mnuStopService.Enabled = false;
                        mnuUninstallService.Enabled = false;
                        mnuStop.Enabled = false;
                        mnuUninstall.Enabled = false;
                        mnuName.Visible = false;
                        toolStripSeparator31.Visible = false;
                        mnuclientSettings.Enabled = false;
                        mnuclientService.Enabled = false;
                        mnuRefresh.Enabled = true;
                        mnuRefreshDataToClients.Enabled = true;
                        toolRefreshDataToClient.Enabled = true;
                       
                        // Without a focused control, only the baseline above applies. The
                        // ProcessCWPermissions pass below also requires focus, so it is skipped in
                        // that case too.
                        if (this.ActiveControl != null)
                        {
                            // For tab 0 only trePC and lvwPC are handled. For any other tab index,
                            // the else-if branches test for treUser or lvwUser by name.
                            if (tabCW.SelectedIndex == 0)
                            {
                                if (this.ActiveControl.Name == "trePC")
                                {
                                    if (trePC.SelectedNode != null)
                                    {
                                        // Tree nodes with ImageIndex 3 or 4 lose client settings.
                                        // Index 4 then switches refresh and logs off, while index
                                        // 3 switches them on under the Config gates.
                                        if (trePC.SelectedNode.ImageIndex == 3 || trePC.SelectedNode.ImageIndex == 4)
                                        {
                                            mnucClientSettings.Enabled = false;
                                            mnuclientSettings.Enabled = false;
                                            toolClientSettings.Enabled = false;
                                            if (trePC.SelectedNode.ImageIndex == 4)
                                            {
                                                mnuRefresh.Enabled = false;
                                                mnuRefreshDataToClients.Enabled = false;
                                                toolRefreshDataToClient.Enabled = false;
                                                mnuViewClientLogs.Enabled = false;
                                               
                                                mnuViewUploadLogs.Enabled = false;
                                                mnuViewCategoryLog.Enabled = false;

                                                mnuViewBlockedURLLog.Enabled = false;
                                            }
                                            else
                                            {
                                                mnuRefresh.Enabled = true;
                                                mnuRefreshDataToClients.Enabled = true;
                                                toolRefreshDataToClient.Enabled = true;
                                                mnuViewClientLogs.Enabled = true;

                                                // These are the same Config gates DisplayMenuitems
                                                // uses for the log items.
                                                if (Config.intBR == 1)
                                                {
                                                    mnuViewUploadLogs.Enabled = true;
                                                }

                                                if (Config.intBC == 1 && Config.g_blnContentFilter == true)
                                                {
                                                    mnuViewCategoryLog.Enabled = true;
                                                }

                                                if (Config.intBC == 1)
                                                {
                                                    mnuViewBlockedURLLog.Enabled = true;
                                                }
                                            }
                                        }
                                        else if (trePC.SelectedNode.ImageIndex != 5 && trePC.SelectedNode.ImageIndex != 6)
                                        {
                                            // This covers nodes that are neither 3/4 nor 5/6, such
                                            // as index 0, 1 or 2. It enables client settings and
                                            // refresh and turns the logs off. For 5 or 6 nothing
                                            // in this chain changes, and ProcessCWPermissions is
                                            // skipped later.
                                            mnucClientSettings.Enabled = true;
                                            mnuclientSettings.Enabled = true;
                                            toolClientSettings.Enabled = true;
                                            mnuRefresh.Enabled = true;
                                            mnuRefreshDataToClients.Enabled = true;
                                            toolRefreshDataToClient.Enabled = true;
                                            mnuViewClientLogs.Enabled = false;

                                            mnuViewUploadLogs.Enabled = false;
                                            mnuViewCategoryLog.Enabled = false;

                                            mnuViewBlockedURLLog.Enabled = false;
                                        }
                                    }
                                }
                                else if (this.ActiveControl.Name == "lvwPC")
                                {
                                    // The multi-select enable call runs first when at most one
                                    // item is selected, so the focused-item rules below refine its
                                    // result.
                                    if (lvwPC.SelectedItems.Count <= 1)
                                    {
                                        EnableMenuItems_MultiSelect();
                                    }

                                    // Whenever an item is focused, client settings and add are
                                    // turned off whatever its ImageIndex. Only indexes 3 and 4
                                    // then adjust refresh and the logs.
                                    if (lvwPC.FocusedItem != null)
                                    {
                                        mnucClientSettings.Enabled = false;
                                        mnuclientSettings.Enabled = false;
                                        toolClientSettings.Enabled = false;
                                        mnuAdd.Enabled = false;
                                        mnuManageNewGroup.Enabled = false;
                                        toolAddNew.Enabled = false;

                                        if (lvwPC.FocusedItem.ImageIndex == 3)
                                        {
                                            mnuRefresh.Enabled = true;
                                            mnuRefreshDataToClients.Enabled = true;
                                            toolRefreshDataToClient.Enabled = true;
                                            mnuViewClientLogs.Enabled = true;

                                            // Upload, category and blocked URL logs follow the
                                            // same Config flags as the other log checks.
                                            if (Config.intBR == 1)
                                            {
                                                mnuViewUploadLogs.Enabled = true;
                                            }

                                            if (Config.intBC == 1 && Config.g_blnContentFilter == true)
                                            {
                                                mnuViewCategoryLog.Enabled = true;
                                            }

                                            if (Config.intBC == 1)
                                            {
                                                mnuViewBlockedURLLog.Enabled = true;
                                            }
                                        }
                                        else if (lvwPC.FocusedItem.ImageIndex == 4)
                                        {
                                            mnuRefresh.Enabled = false;
                                            mnuRefreshDataToClients.Enabled = false;
                                            toolRefreshDataToClient.Enabled = false;
                                            mnuViewClientLogs.Enabled = false;

                                            mnuViewUploadLogs.Enabled = false;
                                            mnuViewCategoryLog.Enabled = false;

                                            mnuViewBlockedURLLog.Enabled = false;
                                        }

                                        // This check sits inside the FocusedItem test. A
                                        // multi-selection with no focused item therefore skips
                                        // DisableMenuItems_MultiSelect on this path, unlike in
                                        // DisplayMenuitems.
                                        if (lvwPC.SelectedItems.Count > 1)
                                        {
                                            DisableMenuItems_MultiSelect();
                                        }
                                    }
                                }
                            }
                            else if(this.ActiveControl.Name == "treUser")
                            {
                                // For the user tree, the log items are always turned off once a
                                // node is selected. Refresh is then decided by the node's
                                // ImageIndex.
                                if (treUser.SelectedNode != null)
                                {
                                    mnuViewClientLogs.Enabled = false;
                                    mnuViewUploadLogs.Enabled = false;
                                    mnuViewCategoryLog.Enabled = false;
                                    mnuViewBlockedURLLog.Enabled = false;
                                    // Nodes with ImageIndex 3 or 4 lose add. Index 4 also loses
                                    // refresh, while index 3 keeps it on.
                                    if (treUser.SelectedNode.ImageIndex == 3 || treUser.SelectedNode.ImageIndex == 4)
                                    {
                                        mnuAdd.Enabled = false;
                                        mnuManageNewGroup.Enabled = false;
                                        toolAddNew.Enabled = false;
                                        if (treUser.SelectedNode.ImageIndex == 4)
                                        {
                                            mnuRefresh.Enabled = false;
                                            mnuRefreshDataToClients.Enabled = false;
                                            toolRefreshDataToClient.Enabled = false;
                                        }
                                        else
                                        {
                                            mnuRefresh.Enabled = true;
                                            mnuRefreshDataToClients.Enabled = true;
                                            toolRefreshDataToClient.Enabled = true;
                                        }
                                    }
                                    else if (treUser.SelectedNode.ImageIndex != 5 || treUser.SelectedNode.ImageIndex != 6)
                                    {
                                        // The remaining nodes get refresh enabled. For nodes with
                                        // index 5 or 6, the method still returns before
                                        // ProcessCWPermissions below.
                                        mnuRefresh.Enabled = true;
                                        mnuRefreshDataToClients.Enabled = true;
                                        toolRefreshDataToClient.Enabled = true;
                                    }
                                }
                            }
                            else if (this.ActiveControl.Name == "lvwUser")
                            {
                                // For lvwUser, the enable call again runs first when at most one
                                // item is selected.
                                if (lvwUser.SelectedItems.Count <= 1)
                                {
                                    EnableMenuItems_MultiSelect();
                                }
                                if (lvwUser.FocusedItem != null)
                                {
                                    mnuViewClientLogs.Enabled = false;
                                    mnuViewUploadLogs.Enabled = false;
                                    mnuViewCategoryLog.Enabled = false;
                                    mnuViewBlockedURLLog.Enabled = false;
                                    // A focused item with ImageIndex 3 enables add and refresh on
                                    // this restricted path, whereas DisplayMenuitems disables add
                                    // for the same index. A focused item with ImageIndex 4
                                    // disables both.
                                    if (lvwUser.FocusedItem.ImageIndex == 3)
                                    {
                                        mnuRefresh.Enabled = true;
                                        mnuRefreshDataToClients.Enabled = true;
                                        toolRefreshDataToClient.Enabled = true;
                                        mnuAdd.Enabled = true;
                                        mnuManageNewGroup.Enabled = true;
                                        toolAddNew.Enabled = true;
                                    }
                                    else if (lvwUser.FocusedItem.ImageIndex == 4)
                                    {
                                        mnuAdd.Enabled = false;
                                        mnuManageNewGroup.Enabled = false;
                                        toolAddNew.Enabled = false;
                                        mnuRefresh.Enabled = false;
                                        mnuRefreshDataToClients.Enabled = false;
                                        toolRefreshDataToClient.Enabled = false;
                                    }
                                }
                                // This check sits outside the FocusedItem test, so a
                                // multi-selection is handled here even with no focused item.
                                if (lvwUser.SelectedItems.Count > 1)
                                {
                                    DisableMenuItems_MultiSelect();
                                }
                            }
                        }
                    }
                    else
                    {
                        // An operator type other than 1 gets the full rules from DisplayMenuitems.
                        DisplayMenuitems();
                    }
                }
                else
                {
                    DisplayMenuitems();
                }

                // This second pass runs only for the restricted operator type with a focused
                // control. It comes after all the rules above, so whatever ProcessCWPermissions
                // sets takes precedence over them.
                if (OperatorConfig.MainOperations.g_intOperatorID != 0 && OperatorConfig.MainOperations.g_intOperatorType == 1 && this.ActiveControl != null)
                {
                    if (this.ActiveControl.Name == "trePC")
                    {
                        if (trePC.SelectedNode != null)
                        {
                            // Tree nodes with ImageIndex 5 or 6 return early and keep the state
                            // computed above, without the permission pass.
                            if (trePC.SelectedNode.ImageIndex == 5 || trePC.SelectedNode.ImageIndex == 6)
                            {
                                return;
                            }
                            else
                            {
                                ProcessCWPermissions();
                            }
                        }
                    }
                    else if (this.ActiveControl.Name == "treUser")
                    {
                        if (treUser.SelectedNode != null)
                        {
                            if (treUser.SelectedNode.ImageIndex == 5 || treUser.SelectedNode.ImageIndex == 6)
                            {
                                return;
                            }
                            else
                            {
                                ProcessCWPermissions();
                            }
                        }
                    }
                    else if (this.ActiveControl.Name == "lvwPC")
                    {
                        // The list views call ProcessCWPermissions without checking the focused
                        // item's ImageIndex or whether any item is focused.
                        ProcessCWPermissions();
                    }
                    else if (this.ActiveControl.Name == "lvwUser")
                    {
                        ProcessCWPermissions();
                    }
                    
                }

            }
            catch (Exception ex)
            {
                // Unlike DisplayMenuitems, a failure here is both logged to file and shown in a
                // message box using the configured title.
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }



        #endregion

        /// <summary>
        /// Runs getProperties for the toolbar Properties button. On failure it logs the exception.
        /// If the exception's HRESULT equals one fixed value, it tells the user the group or
        /// computer was removed and refreshes the console. Any other failure shows the exception
        /// message instead.
        /// </summary>
        private void toolProperties_Click(object sender, System.EventArgs e)
        {
            try
            {
                getProperties();
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                // Marshal.GetHRForException returns the HRESULT as a signed int, so the fixed code
                // is written as a negative number.
                if (Marshal.GetHRForException(ex) == -2147467262)
                {
                    MessageBox.Show("The group/computer you are trying to access is removed. Press OK to refresh the console.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // MessageBox.Show is modal, so menuRefresh runs only after the user dismisses
                    // the box.
                    menuRefresh();
                }
                else
                {
                    MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Same pattern as toolProperties_Click, for getClientSettings. The matching HRESULT leads
        /// to the removal message and a menuRefresh, and any other failure shows the exception
        /// text.
        /// </summary>
        private void toolClientSettings_Click(object sender, System.EventArgs e)
        {
            try
            {
                getClientSettings();
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                // This compares against the same fixed HRESULT as the Properties handler. Both
                // handlers must change together if this value changes.
                if (Marshal.GetHRForException(ex) == -2147467262)
                {
                    MessageBox.Show("The group/computer you are trying to access is removed. Press OK to refresh the console.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    menuRefresh();
                }
                else
                {
                    MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
    }
}
