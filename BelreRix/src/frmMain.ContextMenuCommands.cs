/*
 * Handles the main form's context-menu and File-menu commands for the PC tab and the User tab.
 * Each command first reads tabCW.SelectedIndex (0 is the PC tab) and ActiveControl.Name to pick
 * lvwPC, trePC, lvwUser or treUser. It then takes the focused item or selected node from that
 * control, uses its Tag as an identifier and its ImageIndex to choose what to do. Commands go out
 * through socketConsole on the shared g_sktConsole, and group edits go through the add, edit and
 * delete helpers or objNode. Each method wraps its body in try/catch and logs the HRESULT, message
 * and stack trace through clsLogToFile.
 */
using System;
using System.Diagnostics;
using System.Drawing.Imaging;
using System.Management;
using System.Runtime.InteropServices;
using System.ServiceProcess;
using System.Threading;
using System.Windows.Forms;
using EvnoLor;
using FirebirdSql.Data.FirebirdClient;
using Microsoft.Win32;
using static BelreRix.Config;
using static BelreRix.OperatorConfig;

namespace BelreRix
{
    public partial class frmMain : Form
    {
        #region Private methods
        /// <summary>
        /// Copies the text of the current PC or User selection into the given menu item. The list
        /// view's focused item is used when a list has focus, and the tree's selected node when a
        /// tree has focus. If another control is active, or nothing is focused or selected, the
        /// menu text keeps whatever it showed before.
        /// </summary>
        private void getNodeName(ToolStripMenuItem Mnu)
        {
            try
            {
                // Index 0 is the PC tab, the same mapping SetRegistrySettings stores as Mode 0;
                // every other index is treated as the User tab.
                if (tabCW.SelectedIndex == 0)
                {
                    if (ActiveControl.Name == "lvwPC")
                    {
                        if (lvwPC.FocusedItem != null)
                        {
                            Mnu.Text = lvwPC.FocusedItem.Text;
                        }
                    }
                    else if ((ActiveControl.Name == "trePC"))
                    {
                        if ((trePC.SelectedNode != null))
                        {
                            Mnu.Text = trePC.SelectedNode.Text;
                        }
                    }
                }
                else
                {
                    if ((ActiveControl.Name == "lvwUser"))
                    {
                        if ((lvwUser.FocusedItem != null))
                        {
                            Mnu.Text = lvwUser.FocusedItem.Text;
                        }
                    }
                    else if ((ActiveControl.Name == "treUser"))
                    {
                        if ((treUser.SelectedNode != null))
                        {
                            Mnu.Text = treUser.SelectedNode.Text;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures here are only logged, so no exception reaches mnuName_Paint and its
                // message box is never shown for them.
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }

        //OnPaint the menu items to show selected PC or User

        private void mnuName_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                // This runs on every repaint of the menu item, so its caption follows the
                // selection the user has right now.
                getNodeName(mnuName);
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                MessageBox.Show(ex.Message, g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        //Menu Functions

        private void mnuAdd_Click(object sender, EventArgs e)
        {
            try
            {
                // An operator ID of 0 skips every check and goes straight to addNewGroup. Only
                // operator type 1 is limited by intCreateGroup and the tree-node checks; any other
                // type also adds directly.
                if (MainOperations.g_intOperatorID != 0)
                {
                    if (MainOperations.g_intOperatorType == 1)
                    {
                        // For operator type 1, an intCreateGroup value of 0 ends the command
                        // silently, with no message to the user.
                        if (CWOperations.intCreateGroup == 0)
                            return;
                        // For operator type 1, nothing happens if neither tree has focus (for
                        // example when a list view is active), while other operators still reach
                        // addNewGroup.
                        if (ActiveControl.Name == "trePC")
                        {
                            // A null SelectedNode throws here; the catch below logs it and shows
                            // the message as a warning.
                            if (trePC.SelectedNode.ImageIndex == 5 || trePC.SelectedNode.ImageIndex == 6)
                                return; //Do not encourage creating group in Activation or Deactivation map.
                            addNewGroup();
                        }
                        else if (ActiveControl.Name == "treUser")
                        {
                            if (treUser.SelectedNode.ImageIndex == 5 || treUser.SelectedNode.ImageIndex == 6)
                                return; //Do not encourage creating group in Activation or Deactivation map.
                            addNewGroup();
                        }
                    }
                    else
                    {
                        addNewGroup();
                    }
                }
                else
                {
                    addNewGroup();
                }
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                MessageBox.Show(ex.Message, g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Uses the same operator and map gate as mnuAdd_Click, then calls editAGroup for the
        /// rename.
        /// </summary>
        private void mnuRename_Click(object sender, EventArgs e)
        {
            try
            {
                if (MainOperations.g_intOperatorID != 0)
                {
                    if (MainOperations.g_intOperatorType == 1)
                    {
                        if (CWOperations.intCreateGroup == 0)
                            return;
                        if (ActiveControl.Name == "trePC")
                        {
                            if (trePC.SelectedNode.ImageIndex == 5 || trePC.SelectedNode.ImageIndex == 6)
                                return; //Do not encourage creating group in Activation or Deactivation map.
                            editAGroup();
                        }
                        else if (ActiveControl.Name == "treUser")
                        {
                            if (treUser.SelectedNode.ImageIndex == 5 || treUser.SelectedNode.ImageIndex == 6)
                                return; //Do not encourage creating group in Activation or Deactivation map.
                            editAGroup();
                        }
                    }
                    else
                    {
                        editAGroup();
                    }
                }
                else
                {
                    editAGroup();
                }
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                // An exception with this exact HRESULT is treated as the item having been removed.
                // The user is told so and the console is reloaded through menuRefresh; any other
                // error is only shown.
                if (Marshal.GetHRForException(ex) == int.Parse("-2147467262"))
                {
                    MessageBox.Show("The group/computer you are trying to access is removed. Press OK to refresh the console.", g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    menuRefresh();
                }
                else
                    MessageBox.Show(ex.Message, g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Uses the same operator and map gate as mnuAdd_Click, then calls delAGroup. Its catch
        /// handles the removed-item HRESULT the same way as rename.
        /// </summary>
        private void mnuDelete_Click(object sender, EventArgs e)
        {
            try
            {
                if (MainOperations.g_intOperatorID != 0)
                {
                    if (MainOperations.g_intOperatorType == 1)
                    {
                        if (CWOperations.intCreateGroup == 0)
                            return;
                        if (ActiveControl.Name == "trePC")
                        {
                            if (trePC.SelectedNode.ImageIndex == 5 || trePC.SelectedNode.ImageIndex == 6)
                                return; //Do not encourage creating group in Activation or Deactivation map.
                            delAGroup();
                        }
                        else if (ActiveControl.Name == "treUser")
                        {
                            if (treUser.SelectedNode.ImageIndex == 5 || treUser.SelectedNode.ImageIndex == 6)
                                return; //Do not encourage creating group in Activation or Deactivation map.
                            delAGroup();
                        }
                    }
                    else
                    {
                        delAGroup();
                    }
                }
                else
                {
                    delAGroup();
                }
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                if (Marshal.GetHRForException(ex) == int.Parse("-2147467262"))
                {
                    MessageBox.Show("The group/computer you are trying to access is removed. Press OK to refresh the console.", g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    menuRefresh();
                }
                else
                    MessageBox.Show(ex.Message, g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Shrinks the current tab's list selection to just the focused item. For example, if three
        /// rows are selected and the second has focus, afterwards only the second is selected.
        /// Nothing changes when no rows are selected.
        /// </summary>
        public void AvoidListMultipleSelection()
        {
            try
            {
                if (tabCW.SelectedIndex == 0)
                {
                    if (lvwPC.SelectedItems.Count > 0)
                    {
                        // The clear has to come before the focused item is re-selected, or the
                        // focused item would be unselected too. If FocusedItem is null, the next
                        // line throws after the clear, so the list ends up with nothing selected
                        // and the error is logged.
                        lvwPC.SelectedItems.Clear();
                        lvwPC.FocusedItem.Selected = true;
                    }
                }
                else
                {
                    if (lvwUser.SelectedItems.Count > 0)
                    {
                        lvwUser.SelectedItems.Clear();
                        lvwUser.FocusedItem.Selected = true;
                    }
                } // this block is to avoid passing list of selected items which are not the focused item
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }

        /// <summary>
        /// Sends a command with no vis value, so the overload below takes its getCommandData path.
        /// </summary>
        private void sendCommanddata(string strCommand)
        {
            try
            {
                sendCommanddata(strCommand, "");
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }

        /// <summary>
        /// Builds one command packet for the current selection and sends it on g_sktConsole. The
        /// tab index and a plugin type go into the packet. No packet is sent when the active
        /// control is not one of the four views, or when the item's ImageIndex matches no branch.
        /// </summary>
        private void sendCommanddata(string strCommand, string strVisCommand)
        {
            // The plugin type stays -1 when no plugin flag is set.
            int intPluginType = -1;
            try
            {
                // The checks run one after another, so a later flag overrides an earlier one. For
                // example, intAP = 1 and intPM = 1 yields 3, and intBC = 1 alone yields 1.
                if (intAP == 1)
                    intPluginType = 0;
                if (intBC == 1)
                    intPluginType = 1;
                if (intBR == 1)
                    intPluginType = 2;
                if (intPM == 1)
                    intPluginType = 3;
                if ((intAP == 0) && (intBC == 0) && (intBR == 0) && (intPM == 0))
                    intPluginType = -1;

                // tabCW.SelectedIndex goes into every packet as well, so the same Tag value is
                // sent with 0 from the PC tab and 1 from the User tab.
                if (tabCW.SelectedIndex == 0)
                {

                    if (ActiveControl.Name == "lvwPC")
                    {
                        if ((lvwPC.FocusedItem != null))
                        {
                            // In a list, ImageIndex 1 puts the Tag in the first identifier slot
                            // and 3 or 4 put it in the second. The unused slot is filled with "0".
                            if (lvwPC.FocusedItem.ImageIndex == 1)
                            {
                                // A non-empty strVisCommand is parsed with Convert.ToInt32. Text
                                // that is not a number throws FormatException, which is logged,
                                // and no packet is sent.
                                if (strVisCommand != "")
                                {
                                    socketConsole.Send(g_sktConsole, socketConsole.getVisCommandData(lvwPC.FocusedItem.Tag.ToString(), "0", strCommand, Convert.ToInt32(strVisCommand), tabCW.SelectedIndex, intPluginType));
                                }
                                else
                                {
                                    socketConsole.Send(g_sktConsole, socketConsole.getCommandData(lvwPC.FocusedItem.Tag.ToString(), "0", strCommand, tabCW.SelectedIndex, intPluginType));
                                }
                            }
                            else if (lvwPC.FocusedItem.ImageIndex == 3 || lvwPC.FocusedItem.ImageIndex == 4)
                            {
                                if (strVisCommand != "")
                                {
                                    socketConsole.Send(g_sktConsole, socketConsole.getVisCommandData("0", lvwPC.FocusedItem.Tag.ToString(), strCommand, Convert.ToInt32(strVisCommand), tabCW.SelectedIndex, intPluginType));
                                }
                                else
                                {
                                    socketConsole.Send(g_sktConsole, socketConsole.getCommandData("0", lvwPC.FocusedItem.Tag.ToString(), strCommand, tabCW.SelectedIndex, intPluginType));
                                }
                            }
                        }
                    }
                    else if ((ActiveControl.Name == "trePC"))
                    {
                        // Unlike the list branch, the tree also sends ImageIndex 0 in the first
                        // slot. A null SelectedNode throws and is only logged.
                        if (trePC.SelectedNode.ImageIndex == 1 || trePC.SelectedNode.ImageIndex == 0)
                        {
                            if (strVisCommand != "")
                            {
                                socketConsole.Send(g_sktConsole, socketConsole.getVisCommandData(trePC.SelectedNode.Tag.ToString(), "0", strCommand, Convert.ToInt32(strVisCommand), tabCW.SelectedIndex, intPluginType));
                            }
                            else
                            {
                                socketConsole.Send(g_sktConsole, socketConsole.getCommandData(trePC.SelectedNode.Tag.ToString(), "0", strCommand, tabCW.SelectedIndex, intPluginType));
                            }
                        }
                        else if (trePC.SelectedNode.ImageIndex == 3 || trePC.SelectedNode.ImageIndex == 4)
                        {
                            if (strVisCommand != "")
                            {
                                socketConsole.Send(g_sktConsole, socketConsole.getVisCommandData("0", trePC.SelectedNode.Tag.ToString(), strCommand, Convert.ToInt32(strVisCommand), tabCW.SelectedIndex, intPluginType));
                            }
                            else
                            {
                                socketConsole.Send(g_sktConsole, socketConsole.getCommandData("0", trePC.SelectedNode.Tag.ToString(), strCommand, tabCW.SelectedIndex, intPluginType));
                            }
                        }
                    }
                }
                else
                {
                    // The User tab mirrors the PC-tab logic exactly, reading lvwUser and treUser
                    // instead.
                    if ((ActiveControl.Name == "lvwUser"))
                    {
                        if ((lvwUser.FocusedItem != null))
                        {
                            if (lvwUser.FocusedItem.ImageIndex == 1)
                            {
                                if (strVisCommand != "")
                                {
                                    socketConsole.Send(g_sktConsole, socketConsole.getVisCommandData(lvwUser.FocusedItem.Tag.ToString(), "0", strCommand, Convert.ToInt32(strVisCommand), tabCW.SelectedIndex, intPluginType));
                                }
                                else
                                {
                                    socketConsole.Send(g_sktConsole, socketConsole.getCommandData(lvwUser.FocusedItem.Tag.ToString(), "0", strCommand, tabCW.SelectedIndex, intPluginType));
                                }
                            }
                            else if (lvwUser.FocusedItem.ImageIndex == 3 || lvwUser.FocusedItem.ImageIndex == 4)
                            {
                                if (strVisCommand != "")
                                {
                                    socketConsole.Send(g_sktConsole, socketConsole.getVisCommandData("0", lvwUser.FocusedItem.Tag.ToString(), strCommand, Convert.ToInt32(strVisCommand), tabCW.SelectedIndex, intPluginType));
                                }
                                else
                                {
                                    socketConsole.Send(g_sktConsole, socketConsole.getCommandData("0", lvwUser.FocusedItem.Tag.ToString(), strCommand, tabCW.SelectedIndex, intPluginType));
                                }
                            }
                        }
                    }
                    else if ((ActiveControl.Name == "treUser"))
                    {
                        if (treUser.SelectedNode.ImageIndex == 1 || treUser.SelectedNode.ImageIndex == 0)
                        {
                            if (strVisCommand != "")
                            {
                                socketConsole.Send(g_sktConsole, socketConsole.getVisCommandData(treUser.SelectedNode.Tag.ToString(), "0", strCommand, Convert.ToInt32(strVisCommand), tabCW.SelectedIndex, intPluginType));
                            }
                            else
                            {
                                socketConsole.Send(g_sktConsole, socketConsole.getCommandData(treUser.SelectedNode.Tag.ToString(), "0", strCommand, tabCW.SelectedIndex, intPluginType));
                            }
                        }
                        else if (treUser.SelectedNode.ImageIndex == 3 || treUser.SelectedNode.ImageIndex == 4)
                        {
                            if (strVisCommand != "")
                            {
                                socketConsole.Send(g_sktConsole, socketConsole.getVisCommandData("0", treUser.SelectedNode.Tag.ToString(), strCommand, Convert.ToInt32(strVisCommand), tabCW.SelectedIndex, intPluginType));
                            }
                            else
                            {
                                socketConsole.Send(g_sktConsole, socketConsole.getCommandData("0", treUser.SelectedNode.Tag.ToString(), strCommand, tabCW.SelectedIndex, intPluginType));
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Send failures are only logged; the user sees no message.
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }

        /// <summary>
        /// Forwards to mnuStopService_Click, so both menu entries run the same stop logic.
        /// </summary>
        private void mnuStop_Click(object sender, EventArgs e)
        {
            try
            {
                mnuStopService_Click(sender, e);
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }

        /// <summary>
        /// Checks and saves a label edit made in the User tree. Nodes with ImageIndex 3 or 4 are
        /// renamed through editSystemName; all others go through editGroupName. Every rejection
        /// sets e.CancelEdit so the old text stays.
        /// </summary>
        private void treUser_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            try
            {
                if (e.Node != null)
                {
                    // For nodes with ImageIndex 3 or 4, the edit is ended with cancel before
                    // validation, but e.Label is still read and saved below.
                    if (e.Node.ImageIndex == 3 || e.Node.ImageIndex == 4)
                        e.Node.EndEdit(true);
                }
                // When the selected node has ImageIndex 5 or 6, the handler returns before any
                // validation or saving and leaves e.CancelEdit as it was.
                if (treUser.SelectedNode != null)
                {
                    if (treUser.SelectedNode.ImageIndex == 5 || treUser.SelectedNode.ImageIndex == 6)
                        return; //Do not encourage creating group in Activation or Deactivation map.
                }

                // A null e.Label means the user cancelled the edit, so nothing is checked or
                // saved.
                if (e.Label != null)
                {
                    //To Check whether the group name or comp name is empty or not
                    if (e.Label.Trim().Length == 0)
                    {
                        MessageBox.Show("Please enter a valid group/computer name.", g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        e.CancelEdit = true;
                        return;
                    }
                    //Check the group name or comp name for inappropriate chars
                    if (e.Label.IndexOfAny(g_anyOfGroup) != -1)
                    {
                        MessageBox.Show("Group/computer name contains characters which are not allowed. Characters which are not allowed include `~!@%^&*©®\\|;:'<.>/?,\"", g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        e.CancelEdit = true;
                        return;
                    }
                    // Check for Labels length to be less than 30
                    if (!(objNode.checkLabelLength(e.Label.Trim())))
                    {
                        MessageBox.Show("The group/computer name should be less than 30 characters.", g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        e.CancelEdit = true;
                        return;
                    }
                    // Group rename: editGroupName gets the trimmed name, the node's Tag and the
                    // tab index. A false result is reported as a duplicate name, and the edit is
                    // cancelled.
                    if (e.Node.ImageIndex != 3 && e.Node.ImageIndex != 4)
                    {
                        if (!(objNode.editGroupName(e.Label.Trim(), e.Node.Tag.ToString(), tabCW.SelectedIndex)))
                        {
                            MessageBox.Show("The specified group name already exists. Please enter a different group name.", g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            e.CancelEdit = true;
                        }
                        else
                        {
                            // After a successful save, the list is updated through
                            // editListGroupName. The tree's own edit is cancelled and Text is set
                            // by hand, so the trimmed name is shown instead of the raw input.
                            editListGroupName(e.Label.Trim());
                            e.CancelEdit = true;
                            e.Node.Text = e.Label.Trim();

                            treUser.Focus();
                            if (e.Label != null)
                            {
                                // The re-sort step runs only for nodes that have a parent; root
                                // nodes keep the text set just above.
                                var parentNode = e.Node.Parent;
                                if ((parentNode != null) && (e.Node != null))
                                {
                                    // Text is set again from e.Label as typed, then the node goes
                                    // to sortAndSelectUser. That method runs on a new thread, so
                                    // this handler returns without waiting for it.
                                    e.Node.Text = e.Label;
                                    e.Node.EndEdit(true); // This will select the renamed/edited node after sorting is done.
                                    var sortThread = new Thread(sortAndSelectUser);
                                    sortThread.Start(e.Node);
                                }
                            }
                        }
                    }
                    else
                    {
                        // Computer rename: editSystemName gets only the trimmed name and the
                        // node's Tag, with no tab index. A false result is reported as an existing
                        // computer.
                        if (!(objNode.editSystemName(e.Label.Trim(), e.Node.Tag.ToString())))
                        {
                            MessageBox.Show("The specified computer already exists.", g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            e.CancelEdit = true;
                        }
                        else
                        {
                            // After saving, the edit is cancelled and the trimmed text is applied.
                            // lvwUser is then refilled for the parent's Tag and this node's Tag; a
                            // node without a parent throws there and the error is handled below.
                            e.CancelEdit = true;
                            e.Node.Text = e.Label.Trim();
                            objNode.FillList(lvwUser, e.Node.Parent.Tag.ToString(), e.Node.Tag.ToString(), tabCW.SelectedIndex);
                            treUser.Focus();
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                // Same removed-item handling as the rename and delete menu handlers: this HRESULT
                // triggers a message and then menuRefresh.
                if (Marshal.GetHRForException(ex) == int.Parse("-2147467262"))
                {
                    MessageBox.Show("The group/computer you are trying to access is removed. Press OK to refresh the console.", g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    menuRefresh();
                }
                else
                    MessageBox.Show(ex.Message, g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Forwards to mnuUninstallService_Click, so both menu entries share the uninstall logic.
        /// </summary>
        private void mnuUninstall_Click(object sender, EventArgs e)
        {
            try
            {
                mnuUninstallService_Click(sender, e);
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }


        /// <summary>
        /// Builds a packet with getUNIData for the current selection and sends it on g_sktConsole.
        /// The fifth argument is 0 on the PC tab and 1 on the User tab. The plugin type is worked
        /// out exactly as in sendCommanddata.
        /// </summary>
        private void sendUNIData(string strCommand, bool blnReboot, int intGroupType)
        {
            string _strData = null;
            int intRestart = 0;
            int intPluginType = -1;
            try
            {
                if (intAP == 1)
                    intPluginType = 0;
                if (intBC == 1)
                    intPluginType = 1;
                if (intBR == 1)
                    intPluginType = 2;
                if (intPM == 1)
                    intPluginType = 3;
                if ((intAP == 0) && (intBC == 0) && (intBR == 0) && (intPM == 0))
                    intPluginType = -1;


                // The reboot choice travels as an integer: true becomes 1, false stays 0.
                if (blnReboot)
                    intRestart = 1;

                if (tabCW.SelectedIndex == 0)
                {
                    if (ActiveControl.Name == "lvwPC")
                    {
                        if ((lvwPC.FocusedItem != null))
                        {
                            // The list selection is reduced to the focused item before sending, so
                            // only that item stays selected.
                            AvoidListMultipleSelection();
                            // Unlike sendCommanddata, the list branch here accepts ImageIndex 0 as
                            // well as 1 for the first identifier slot.
                            if (lvwPC.FocusedItem.ImageIndex == 1 || lvwPC.FocusedItem.ImageIndex == 0)
                            {
                                _strData = socketConsole.getUNIData(lvwPC.FocusedItem.Tag.ToString(), "0", strCommand, intRestart, 0, intPluginType);
                                socketConsole.Send(g_sktConsole, _strData);
                            }
                            else if (lvwPC.FocusedItem.ImageIndex == 3 || lvwPC.FocusedItem.ImageIndex == 4)
                            {
                                _strData = socketConsole.getUNIData("0", lvwPC.FocusedItem.Tag.ToString(), strCommand, intRestart, 0, intPluginType);
                                socketConsole.Send(g_sktConsole, _strData);
                            }
                        }
                    }
                    else if ((ActiveControl.Name == "trePC"))
                    {
                        // A null SelectedNode throws here; the error is logged and nothing is
                        // sent.
                        if (trePC.SelectedNode.ImageIndex == 1 || trePC.SelectedNode.ImageIndex == 0)
                        {
                            _strData = socketConsole.getUNIData(trePC.SelectedNode.Tag.ToString(), "0", strCommand, intRestart, 0, intPluginType);
                            socketConsole.Send(g_sktConsole, _strData);
                        }
                        else if (trePC.SelectedNode.ImageIndex == 3 || trePC.SelectedNode.ImageIndex == 4)
                        {
                            _strData = socketConsole.getUNIData("0", trePC.SelectedNode.Tag.ToString(), strCommand, intRestart, 0, intPluginType);
                            socketConsole.Send(g_sktConsole, _strData);
                        }
                    }
                }
                else
                {
                    if ((ActiveControl.Name == "lvwUser"))
                    {
                        if ((lvwUser.FocusedItem != null))
                        {
                            AvoidListMultipleSelection();
                            if (lvwUser.FocusedItem.ImageIndex == 1 || lvwUser.FocusedItem.ImageIndex == 0)
                            {
                                _strData = socketConsole.getUNIData(lvwUser.FocusedItem.Tag.ToString(), "0", strCommand, intRestart, 1, intPluginType);
                                socketConsole.Send(g_sktConsole, _strData);
                            }
                            else if (lvwUser.FocusedItem.ImageIndex == 3 || lvwUser.FocusedItem.ImageIndex == 4)
                            {
                                _strData = socketConsole.getUNIData("0", lvwUser.FocusedItem.Tag.ToString(), strCommand, intRestart, 1, intPluginType);
                                socketConsole.Send(g_sktConsole, _strData);
                            }
                        }
                    }
                    else if ((ActiveControl.Name == "treUser"))
                    {
                        if (treUser.SelectedNode.ImageIndex == 1 || treUser.SelectedNode.ImageIndex == 0)
                        {
                            _strData = socketConsole.getUNIData(treUser.SelectedNode.Tag.ToString(), "0", strCommand, intRestart, 1, intPluginType);
                            socketConsole.Send(g_sktConsole, _strData);
                        }
                        else if (treUser.SelectedNode.ImageIndex == 3 || treUser.SelectedNode.ImageIndex == 4)
                        {
                            _strData = socketConsole.getUNIData("0", treUser.SelectedNode.Tag.ToString(), strCommand, intRestart, 1, intPluginType);
                            socketConsole.Send(g_sktConsole, _strData);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }

        /// <summary>
        /// A second handler bound to the same stop logic, so two menu entries behave the same way.
        /// </summary>
        private void mnuStopService_Click_1(object sender, EventArgs e)
        {
            try
            {
                mnuStopService_Click(sender, e);
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }

        /// <summary>
        /// A second handler bound to the same uninstall logic.
        /// </summary>
        private void mnuUninstallService_Click_1(object sender, EventArgs e)
        {
            try
            {
                mnuUninstallService_Click(sender, e);
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }

        /// <summary>
        /// Opens client settings for the current selection. A failure with the removed-item HRESULT
        /// refreshes the console.
        /// </summary>
        private void mnucClientSettings_Click(object sender, EventArgs e)
        {
            try
            {
                getClientSettings();
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                if (Marshal.GetHRForException(ex) == int.Parse("-2147467262"))
                {
                    MessageBox.Show("The group/computer you are trying to access is removed. Press OK to refresh the console.", g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    menuRefresh();
                }
                else
                    MessageBox.Show(ex.Message, g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Same body as mnucClientSettings_Click, so either menu entry gives the same result.
        /// </summary>
        private void mnuclientSettings_Click(object sender, EventArgs e)
        {
            try
            {
                getClientSettings();
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                if (Marshal.GetHRForException(ex) == int.Parse("-2147467262"))
                {
                    MessageBox.Show("The group/computer you are trying to access is removed. Press OK to refresh the console.", g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    menuRefresh();
                }
                else
                    MessageBox.Show(ex.Message, g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Opens the client settings view for one selected item, passing its Tag and display text
        /// to socketConsole.showClientSettings. In the lists only ImageIndex 1 qualifies; in the
        /// trees, 0 or 1 qualify. Any other item is ignored without a message.
        /// </summary>
        private void getClientSettings()
        {

            try
            {
                if (tabCW.SelectedIndex == 0)
                {
                    if (ActiveControl.Name == "lvwPC")
                    {
                        if (lvwPC.FocusedItem != null)
                        {
                            if (lvwPC.FocusedItem.ImageIndex == 1)
                            {
                                // The list selection is reduced to the focused item before the
                                // settings view opens.
                                AvoidListMultipleSelection();
                                socketConsole.showClientSettings(lvwPC.FocusedItem.Tag.ToString(), lvwPC.FocusedItem.Text);
                            }
                        }
                    }
                    else if ((ActiveControl.Name == "trePC"))
                    {
                        if ((trePC.SelectedNode != null))
                        {
                            if (trePC.SelectedNode.ImageIndex == 1 || trePC.SelectedNode.ImageIndex == 0)
                                socketConsole.showClientSettings(trePC.SelectedNode.Tag.ToString(), trePC.SelectedNode.Text);
                        }
                    }
                }
                else
                {
                    if ((ActiveControl.Name == "lvwUser"))
                    {
                        if ((lvwUser.FocusedItem != null))
                        {
                            if (lvwUser.FocusedItem.ImageIndex == 1)
                            {
                                AvoidListMultipleSelection();
                                socketConsole.showClientSettings(lvwUser.FocusedItem.Tag.ToString(), lvwUser.FocusedItem.Text);
                            }
                        }
                    }
                    else if ((ActiveControl.Name == "treUser"))
                    {
                        if ((treUser.SelectedNode != null))
                        {
                            if (treUser.SelectedNode.ImageIndex == 1 || treUser.SelectedNode.ImageIndex == 0)
                                socketConsole.showClientSettings(treUser.SelectedNode.Tag.ToString(), treUser.SelectedNode.Text);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }

        /// <summary>
        /// Opens the operators dialog through showUser.
        /// </summary>
        private void OperatorsMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                showUser();
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                MessageBox.Show(ex.Message, g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// A new frmUsers is created on every call and stored in g_frmUser. ShowDialog is modal, so
        /// this call returns only after the dialog closes.
        /// </summary>
        public void showUser()
        {
            try
            {
                g_frmUser = new frmUsers();
                g_frmUser.ShowDialog();
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }

        /// <summary>
        /// Close runs the form's normal closing sequence. Any exception from it is logged and does
        /// not stop this handler.
        /// </summary>
        private void mnuFileExit_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }

        /// <summary>
        /// Saves the window position, size, state, active tab, panel value and chosen plugin
        /// through registry.setRegistryEntry. The values are stored as text. When intInstallMessage
        /// is non-zero, the plugin is not saved and State and Panel are forced to "1".
        /// </summary>
        private void SetRegistrySettings()
        {
            // Every FormWindowState value (Normal, Maximized, Minimized) is handled below, so
            // state always ends up as "0", "1" or "2".
            string state = "";
            string intMode = "";
            string intPaneln = "";
            string plugin = "0";
            try
            {

                //Making sure that all the below entries are set everytime.
                if (this.WindowState == FormWindowState.Normal)
                    state = "0";
                else if (this.WindowState == FormWindowState.Maximized)
                    state = "1";
                else if (this.WindowState == FormWindowState.Minimized)
                    state = "2";
                if (tabCW.SelectedIndex == 0)
                    intMode = "0"; //Mode=0 for PC tab
                else
                    intMode = "1"; //Mode=1 for User tab
                // intMovepanel is stored as decimal text under the Panel entry.
                intPaneln = System.Convert.ToString(intMovepanel);
                // These codes differ from the plugin types sent in packets, and the first flag set
                // wins here. For example, intBR = 1 and intPM = 1 gives "2" in the registry, while
                // sendCommanddata would send 3.
                if (intBC == 1)
                    plugin = "1";
                else if (intBR == 1)
                    plugin = "2";
                else if (intAP == 1)
                    plugin = "3";
                else if (intPM == 1)
                    plugin = "4";
                else
                    plugin = "0";
                // Location and size are saved as they are at the moment of the call, whatever the
                // window state.
                registry.setRegistryEntry("X", Location.X.ToString());
                registry.setRegistryEntry("Y", Location.Y.ToString());
                registry.setRegistryEntry("Height", Height.ToString());
                registry.setRegistryEntry("Width", Width.ToString());
                registry.setRegistryEntry("State", state);
                registry.setRegistryEntry("Mode", intMode);
                registry.setRegistryEntry("Panel", intPaneln);
                // The plugin entry is written only when intInstallMessage is 0. Otherwise the
                // State and Panel values written above are overwritten with "1", so these writes
                // must come after the earlier ones.
                if (intInstallMessage == 0)
                    registry.setRegistryEntry("Plugin", plugin);
                else
                {
                    state = "1";
                    registry.setRegistryEntry("State", state);
                    intPaneln = "1";
                    registry.setRegistryEntry("Panel", intPaneln);
                }
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }
        #endregion        
    }
}
