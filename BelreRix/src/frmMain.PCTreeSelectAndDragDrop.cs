/*
 * Handles node selection in the computer tree (trePC) and the user tree (treUser), drag-and-drop
 * onto the computer tree, logout, the options dialog, and building refresh messages. When a node
 * is selected, its id, image index and text, plus its parent's id and text, go to
 * obj.SendtoPlugins along with the operator's permission strings, and the menus and tick images
 * are updated. When no drag is in progress, the list view is also refreshed. A drag on trePC
 * starts in ItemDrag, which calls DoDragDrop. DragEnter saves the current selection in m_SelNode
 * and sets blnDrag, DragOver selects valid targets as a highlight, and DragLeave or DragDrop
 * restores the saved selection and clears blnDrag. DragDrop moves a node only after
 * objNode.DragNode reports success, then re-parents the TreeNode locally and sends a refresh
 * message over Config.g_sktConsole. Most handlers log the HRESULT, message and stack trace; one
 * particular HRESULT prompts the user and reloads the console through menuRefresh.
 */
using System;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
using System.ServiceProcess;
using System.Management;
using System.Security.Principal;
using System.Security.AccessControl;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.IO;
using System.Threading;
using System.Linq;

namespace BelreRix
{
    public partial class frmMain : System.Windows.Forms.Form
    {
        #region treePC
        /// <summary>
        /// Runs after the selection in the computer tree changes. Nodes with image index 5 or 6 get
        /// a reduced menu and nothing else; other nodes are announced to plugins with tree code 0,
        /// and the menus and tick image are updated. The list view is refreshed only when no drag
        /// is in progress. DragOver and DragLeave both set trePC.SelectedNode during a drag, and
        /// each of those changes runs this handler.
        /// </summary>
        private void trePC_AfterSelect(object sender, TreeViewEventArgs e)
        {
            operations objOperations = new operations();

            try
            {
                if (trePC.SelectedNode != null)
                {
                    // The return skips the plugin call, SetTickImage, showMenuItems and
                    // selectedView, so for these nodes the menu state comes only from
                    // DisableMenuitems(5) and DisableCWOperatorMenus.
                    if (trePC.SelectedNode.ImageIndex == 5 || trePC.SelectedNode.ImageIndex == 6)
                    {
                        DisableMenuitems(5);
                        DisableCWOperatorMenus();
                        return;
                    }

                    // Permissions are re-evaluated only when an operator is logged in (id not 0)
                    // and that operator's type is 1; for any other operator, DisableMenuitems
                    // alone decides the menus.
                    if ((OperatorConfig.MainOperations.g_intOperatorID != 0) && (OperatorConfig.MainOperations.g_intOperatorType == 1))
                    {
                        ProcessCWPermissions();
                    }

                    if (trePC.SelectedNode.Parent == null)
                    {
                        // The first argument 0 marks the computer tree. The node's tag is passed
                        // twice as its id and again as the parent id, because a root has no
                        // parent. Convert.ToInt32 throws on a non-numeric tag, and that error
                        // lands in the catch below.
                        obj.SendtoPlugins(0, Convert.ToInt32(trePC.SelectedNode.Tag), Convert.ToInt32(trePC.SelectedNode.Tag), trePC.SelectedNode.ImageIndex, trePC.SelectedNode.Text, Convert.ToInt32(trePC.SelectedNode.Tag), trePC.SelectedNode.Text, trePC, treUser, OperatorConfig.MainOperations.g_intOperatorID, OperatorConfig.MainOperations.g_intOperatorType, OperatorConfig.MainOperations.g_strBCPermissions, OperatorConfig.MainOperations.g_strBRPermissions, OperatorConfig.MainOperations.g_strAPPermissions, OperatorConfig.MainOperations.g_strPMPermissions);

                        this.DisableMenuitems(trePC.SelectedNode.ImageIndex);

                        // Tree code 0 is passed here as well, matching the code given to
                        // SendtoPlugins; flpMainPanel is passed by ref.
                        SetTickImage(Convert.ToInt32(trePC.SelectedNode.Tag), Convert.ToInt32(trePC.SelectedNode.Tag), trePC.SelectedNode.ImageIndex, 0, ref flpMainPanel);
                    }
                    else
                    {
                        // Same call as for a root, except that the parent's tag and text fill the
                        // parent arguments, so the parent's tag must also convert to an integer.
                        obj.SendtoPlugins(0, Convert.ToInt32(trePC.SelectedNode.Tag), Convert.ToInt32(trePC.SelectedNode.Tag), trePC.SelectedNode.ImageIndex, trePC.SelectedNode.Text, Convert.ToInt32(trePC.SelectedNode.Parent.Tag), trePC.SelectedNode.Parent.Text, trePC, treUser, OperatorConfig.MainOperations.g_intOperatorID, OperatorConfig.MainOperations.g_intOperatorType, OperatorConfig.MainOperations.g_strBCPermissions, OperatorConfig.MainOperations.g_strBRPermissions, OperatorConfig.MainOperations.g_strAPPermissions, OperatorConfig.MainOperations.g_strPMPermissions);

                        this.DisableMenuitems(trePC.SelectedNode.ImageIndex);

                        SetTickImage(Convert.ToInt32(trePC.SelectedNode.Tag), Convert.ToInt32(trePC.SelectedNode.Tag), trePC.SelectedNode.ImageIndex, 0, ref flpMainPanel);
                    }
                }

                // showMenuItems runs even when nothing is selected. selectedView is skipped while
                // blnDrag is true, so highlight changes made during a drag do not reload the list.
                // It is also skipped when blnFilllvwPC is false.
                showMenuItems();
                if (!blnDrag && blnFilllvwPC)
                    selectedView(e.Node);

            }
            catch (Exception ex)
            {
                // The log entry starts with the HRESULT. One particular HRESULT is treated as the
                // selected group or computer having been removed: the user is told, and
                // menuRefresh reloads the console. Any other error only shows its message.
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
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
        }// end private void trePC_AfterSelect

        #endregion
        #region treeUser

        /// <summary>
        /// Mirrors trePC_AfterSelect for the user tree, with tree code 1. It also has a guard
        /// driven by treUserMousert, and that flag is cleared in finally, so it affects at most one
        /// selection change.
        /// </summary>
        private void treUser_AfterSelect(object sender, TreeViewEventArgs e)
        {
            operations objOperations = new operations();

            try
            {
                // The work is skipped only when both hold: the change did not come from keyboard,
                // mouse, expand or collapse (Action is Unknown), and treUserMousert is set. For
                // example, a programmatic SelectedNode assignment while the flag is set skips
                // straight to showMenuItems.
                if (e.Action != TreeViewAction.Unknown || !(treUserMousert))
                {
                    if ((treUser.SelectedNode != null))
                    {
                        if (treUser.SelectedNode.ImageIndex == 5 || treUser.SelectedNode.ImageIndex == 6)
                        {
                            DisableMenuitems(5);
                            DisableCWOperatorMenus();
                            // This return still runs the finally block, so treUserMousert is
                            // cleared even for image 5 or 6 nodes.
                            return;
                        }

                        if ((OperatorConfig.MainOperations.g_intOperatorID != 0) && (OperatorConfig.MainOperations.g_intOperatorType == 1))
                        {
                            ProcessCWPermissions();
                        }

                        // A root node is passed as its own parent. Any other node passes its
                        // parent.
                        if (treUser.SelectedNode.Parent == null)
                        {
                            obj.SendtoPlugins(1, Convert.ToInt32(treUser.SelectedNode.Tag), Convert.ToInt32(treUser.SelectedNode.Tag), treUser.SelectedNode.ImageIndex, treUser.SelectedNode.Text, Convert.ToInt32(treUser.SelectedNode.Tag), treUser.SelectedNode.Text, trePC, treUser, OperatorConfig.MainOperations.g_intOperatorID, OperatorConfig.MainOperations.g_intOperatorType, OperatorConfig.MainOperations.g_strBCPermissions, OperatorConfig.MainOperations.g_strBRPermissions, OperatorConfig.MainOperations.g_strAPPermissions, OperatorConfig.MainOperations.g_strPMPermissions);

                            DisableMenuitems(treUser.SelectedNode.ImageIndex);

                            // Tree code 1 is passed to SetTickImage here, matching the code given
                            // to SendtoPlugins for the user tree.
                            SetTickImage(Convert.ToInt32(treUser.SelectedNode.Tag), Convert.ToInt32(treUser.SelectedNode.Tag), treUser.SelectedNode.ImageIndex, 1, ref flpMainPanel);
                        }
                        else if (treUser.SelectedNode.Parent != null)
                        {
                            obj.SendtoPlugins(1, Convert.ToInt32(treUser.SelectedNode.Tag), Convert.ToInt32(treUser.SelectedNode.Tag), treUser.SelectedNode.ImageIndex, treUser.SelectedNode.Text, Convert.ToInt32(treUser.SelectedNode.Parent.Tag), treUser.SelectedNode.Parent.Text, trePC, treUser, OperatorConfig.MainOperations.g_intOperatorID, OperatorConfig.MainOperations.g_intOperatorType, OperatorConfig.MainOperations.g_strBCPermissions, OperatorConfig.MainOperations.g_strBRPermissions, OperatorConfig.MainOperations.g_strAPPermissions, OperatorConfig.MainOperations.g_strPMPermissions);

                            DisableMenuitems(treUser.SelectedNode.ImageIndex);

                            SetTickImage(Convert.ToInt32(treUser.SelectedNode.Tag), Convert.ToInt32(treUser.SelectedNode.Tag), treUser.SelectedNode.ImageIndex, 1, ref flpMainPanel);
                        }


                    }
                }

                // Reached when the guard above skips the node work. The list refresh here depends
                // on blnFilllvwUser, not on blnFilllvwPC.
                showMenuItems();
                if (!blnDrag && blnFilllvwUser)
                    selectedView(e.Node);
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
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
            finally
            {
                // Clearing the flag in finally covers the normal path, the early return and the
                // catch path alike.
                treUserMousert = false;
            }
        }// end private void treUser_AfterSelect

        #endregion

        #region Menu Handling for the main form

        /// <summary>
        /// Stores the selected tab index in Config.g_INTBCMODE, then shows frmOptions modally;
        /// ShowDialog blocks until the dialog closes. The store happens outside the try, so a
        /// conversion failure there is not caught by this handler.
        /// </summary>
        private void mnuOptions_Click(object sender, System.EventArgs e)
        {
            Config.g_INTBCMODE = Convert.ToInt16(tabCW.SelectedIndex);

            try
            {
                frmOptions objOptions;
                objOptions = new frmOptions();
                objOptions.ShowDialog();

            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }// end  private void mnuOptions_Click

        #endregion
        #region File Menu

        /// <summary>
        /// Delegates to getLogout. Errors raised here are shown with a warning icon, unlike the
        /// error icon the other handlers use.
        /// </summary>
        private void mnuFileLogout_Click(object sender, System.EventArgs e)
        {
            try
            {
                getLogout();
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

        }// end  private void mnuFileLogout_Click

        /// <summary>
        /// Asks the user to confirm. Only a Yes answer sets Config.g_blnExit, closes
        /// Config.g_frmMain when it exists, and sets its DialogResult to Retry. A
        /// ThreadAbortException is swallowed without logging; any other exception is logged but not
        /// shown.
        /// </summary>
        public void getLogout()
        {
            try
            {
                DialogResult dlgResult = MessageBox.Show("Are you sure you want to Logout?", Config.g_cSTRMSGTITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                if (dlgResult == DialogResult.Yes)
                {
                    Config.g_blnExit = true;
                    if ((Config.g_frmMain != null))
                    {
                        Config.g_frmMain.Close();
                        Config.g_frmMain.DialogResult = DialogResult.Retry;
                    }

                }
            }
            catch (System.Threading.ThreadAbortException)
            {
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }

        }

        #endregion

        #region Send Refresh Commands
        /// <summary>
        /// Builds a refresh command from fields that each have Config.g_Chr before them, plus one
        /// trailing separator. If g_Chr were '|', then GroupId "12", SystemId "34", refreshLevel
        /// Normal and IntGroupType 0 would give "|CWRE|REF|12|34|Normal|0|". The enum contributes
        /// its name, not its number. If building fails, the error is logged and "" is returned.
        /// </summary>
        public string getRefreshData(string GroupId, string SystemId, socketConsole.g_CWrefreshType refreshLevel, int IntGroupType)
        {
            string mySTR = "";

            try
            {
                mySTR = Config.g_Chr + "CWRE" + Config.g_Chr + "REF" + Config.g_Chr + GroupId + Config.g_Chr + SystemId + Config.g_Chr + refreshLevel + Config.g_Chr + IntGroupType + Config.g_Chr;
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }

            return mySTR;
        }

        #endregion

        /// <summary>
        /// User to check whether node to be dragged is child node of tree.
        /// </summary>
        /// <param name="nodDropNode"></param>
        /// <returns></returns>
        private bool CheckChild(TreeNode nodDropNode, TreeNode nodTargetNode)
        {
            try
            {
                // The node matches itself, so dropping a node onto itself is rejected by the
                // callers.
                if (nodDropNode == nodTargetNode)
                {
                    childFlag = true;
                    return childFlag;
                }
                else
                {
                    childFlag = false;
                }
                // A child call that finds no match leaves childFlag false, so the loop moves on to
                // the next sibling.
                foreach (TreeNode node in nodDropNode.Nodes)
                {
                    CheckChild(node, nodTargetNode);
                    if (childFlag)
                    {
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }

            return childFlag;
        }

        /// <summary>
        /// Completes a drop on the computer tree. It clears the drag state, frees the drag cursors
        /// and restores the selection saved at DragEnter. Then, for a target whose image index is
        /// not 3 or 4, it moves either the single dragged TreeNode or each dragged list view item.
        /// Every local move happens only after objNode.DragNode returns true. flpMainPanel is
        /// enabled on every exit.
        /// </summary>
        private void trePC_DragDrop(object sender, DragEventArgs e)
        {

            try
            {
                if ((trePC.SelectedNode != null))
                {
                    if (trePC.SelectedNode.ImageIndex == 5 || trePC.SelectedNode.ImageIndex == 6)
                    {
                        return;
                    }
                }

                // blnDrag is cleared before the selection is restored below, so the AfterSelect
                // raised by that restore refreshes the list view again.
                blnDrag = false;

                // Each cursor handle is passed to DestroyIcon and the field is set to null, so the
                // next drag starts with no leftover cursor.
                if (!(Cur == null))
                {
                    DestroyIcon(Cur.Handle);
                    Cur = null;
                }

                if (!(Cur2 == null))
                {
                    DestroyIcon(Cur2.Handle);
                    Cur2 = null;
                }

                // nodMyNode holds the last node hovered in DragOver; resetting it means the next
                // drag starts without one.
                nodMyNode = null;

                int intEvtHandler = 0;

                int nodeImgIndex = 0;
                //Check what is being dragged

                if ((!e.Data.GetDataPresent("System.Windows.Forms.TreeNode", true)) && (!e.Data.GetDataPresent("System.Windows.Forms.ListViewItem()", true)))
                {
                    return;
                }

                // The MousePosition belongs to sender, because it is the source of this event.
                TreeView tv = (TreeView)sender;

                // The TreeView wants to know where the mouse currently is, so we ask it to convert
                //   from Screen Coordinates to Client Relative Co-ordinates ( to itself ).
                System.Drawing.Point pt = tv.PointToClient(new Point(e.X, e.Y));

                // We need to determine the target of the Drop Operation. The Drop Operation
                //   can only be completed on the TreeNode *under* the mouse cursor( Drop Target ).
                TreeNode nodTarget = tv.GetNodeAt(pt.X, pt.Y);
                // The target is found before this line, so restoring the selection saved at
                // DragEnter does not change it. This undoes the highlight that DragOver placed on
                // hovered nodes.
                trePC.SelectedNode = m_SelNode;
                // Check that the user is not dropping ona Child Node, or an invalid target.
                if ((nodTarget != null) && nodTarget.ImageIndex != 3 && nodTarget.ImageIndex != 4)
                {

                    //Check if the data is TreeNode
                    if (e.Data.GetDataPresent("System.Windows.Forms.TreeNode", true))
                    {
                        // The Node being dragged is created by Drag() as "System.Windows.Forms.TreeNode"
                        //   Format, Retrieve the Data in this format from the DataObject.
                        TreeNode nodMove = (TreeNode)e.Data.GetData("System.Windows.Forms.TreeNode");

                        // Dropping onto the node's current parent would change nothing. Dropping
                        // onto the node itself or onto a node below it would make the node its own
                        // ancestor. Both cases are refused.
                        if (object.ReferenceEquals(nodMove.Parent, nodTarget) != true && !CheckChild(nodMove, nodTarget))
                        {
                            bool isMoved = false;
                            // Image index 1 passes true to DragNode and image index 3 or 4 passes
                            // false. Any other image index leaves isMoved false, so the tree is
                            // left unchanged.
                            if (nodMove.ImageIndex == 1)
                            {
                                isMoved = objNode.DragNode(nodMove.Tag.ToString(), nodTarget.Tag.ToString(), true, tabCW.SelectedIndex);
                            }
                            else if (nodMove.ImageIndex == 3 || nodMove.ImageIndex == 4)
                            {
                                isMoved = objNode.DragNode(nodMove.Tag.ToString(), nodTarget.Tag.ToString(), false, tabCW.SelectedIndex);
                            }
                            if (isMoved == true)
                            {
                                // A TreeNode can belong to only one collection, so it is removed
                                // before being inserted. The insert position comes from
                                // getFirstSystemIndex, evaluated on the target after the removal.
                                nodMove.Remove();
                                nodTarget.Nodes.Insert(objNode.getFirstSystemIndex(nodTarget), nodMove);
                                intEvtHandler = intEvtHandler + 1;
                                // Shows the list for the restored selection and returns focus to
                                // the tree.
                                selectedView(trePC.SelectedNode);
                                trePC.Focus();
                                // A refresh message is sent only for image index 3 or 4 nodes. It
                                // carries the target's tag as the group, the moved node's tag as
                                // the system, and the tab index as the group type.
                                if (nodMove.ImageIndex == 3 || nodMove.ImageIndex == 4)
                                {
                                    socketConsole.Send(Config.g_sktConsole, this.getRefreshData(nodTarget.Tag.ToString(), nodMove.Tag.ToString(), socketConsole.g_CWrefreshType.Normal, this.tabCW.SelectedIndex));
                                }
                                return;
                            }
                        }
                    }
                    else if (e.Data.GetDataPresent("System.Windows.Forms.ListViewItem()", true))
                    {
                        // A list view drag carries an array of items. Each item is matched by tag
                        // to a tree node under trePC.Nodes[0]: image index 3 or 4 is looked up as
                        // a computer, anything else as a group. Items with no matching node are
                        // skipped.
                        ListViewItem[] itemsMove = (ListViewItem[])e.Data.GetData("System.Windows.Forms.ListViewItem()");
                        TreeNode nodTbeMoveNode;
                        foreach (ListViewItem itemMove in itemsMove)
                        {
                            // Pending window messages are processed before each item so the form
                            // can repaint during a long move; other queued events can also run at
                            // that point.
                            System.Windows.Forms.Application.DoEvents();
                            if (itemMove.ImageIndex == 3 || itemMove.ImageIndex == 4)
                            {
                                nodTbeMoveNode = GetTreenodeComputer(trePC.Nodes[0], itemMove.Tag.ToString());
                            }
                            else
                            {
                                nodTbeMoveNode = GetTreenodeGroup(trePC.Nodes[0], itemMove.Tag.ToString());
                            }
                            // The parent and subtree rules are applied per item, so one drop can
                            // move some items and refuse others.
                            if (nodTbeMoveNode != null && !(object.ReferenceEquals(nodTbeMoveNode.Parent, nodTarget) || this.CheckChild(nodTbeMoveNode, nodTarget)))
                            {
                                bool isMoved = false;
                                if (itemMove.ImageIndex == 1)
                                {
                                    isMoved = objNode.DragNode(nodTbeMoveNode.Tag.ToString(), nodTarget.Tag.ToString(), true, tabCW.SelectedIndex);
                                }
                                else if (itemMove.ImageIndex == 3 || itemMove.ImageIndex == 4)
                                {
                                    isMoved = objNode.DragNode(nodTbeMoveNode.Tag.ToString(), nodTarget.Tag.ToString(), false, tabCW.SelectedIndex);
                                }
                                if (isMoved == true)
                                {
                                    // On success the item leaves lvwPC and its tree node is
                                    // re-parented, as in the single-node case. There is no return
                                    // here, so the loop goes on to the next item.
                                    lvwPC.Items.Remove(itemMove);
                                    nodTbeMoveNode.Remove();
                                    nodTarget.Nodes.Insert(objNode.getFirstSystemIndex(nodTarget), nodTbeMoveNode);
                                    trePC.Focus();
                                    if (nodTbeMoveNode.ImageIndex == 3 || nodTbeMoveNode.ImageIndex == 4)
                                    {
                                        socketConsole.Send(Config.g_sktConsole, this.getRefreshData(nodTarget.Tag.ToString(), nodTbeMoveNode.Tag.ToString(), socketConsole.g_CWrefreshType.Normal, this.tabCW.SelectedIndex));
                                    }
                                }
                            }
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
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
            finally
            {
                // Runs after early returns, after successful moves and after errors.
                flpMainPanel.Enabled = true;
            }
        }


        /// <summary>
        /// Called when a drag first enters the computer tree. It sets blnDrag, focuses the tree and
        /// saves the current selection in m_SelNode; DragLeave and DragDrop restore that selection.
        /// It allows Move only for a TreeNode or a ListViewItem array. When the selected node has
        /// image index 5 or 6, it returns before any effect is set.
        /// </summary>
        private void trePC_DragEnter(object sender, DragEventArgs e)
        {

            try
            {
                if ((trePC.SelectedNode != null))
                {
                    if (trePC.SelectedNode.ImageIndex == 5 || trePC.SelectedNode.ImageIndex == 6)
                    {
                        return;
                    }
                }

                // blnDrag is set before the format check, so even a rejected format stops list
                // refreshes until DragLeave or DragDrop clears the flag.
                blnDrag = true;
                trePC.Select();
                //Check that the data is Tree Node
                if (e.Data.GetDataPresent("System.Windows.Forms.TreeNode", true))
                {
                    m_SelNode = trePC.SelectedNode;
                    // Hightlight the Drop Area!
                    e.Effect = DragDropEffects.Move;
                    blnDrag = true;
                }
                else if (e.Data.GetDataPresent("System.Windows.Forms.ListViewItem()", true))
                {
                    e.Effect = DragDropEffects.Move;
                    blnDrag = true;
                    m_SelNode = trePC.SelectedNode;
                }
                else
                {
                    // DragOver returns at once when the effect is None, so unsupported data never
                    // highlights a target.
                    e.Effect = DragDropEffects.None;
                }

            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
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


        /// <summary>
        /// Called when the drag leaves without a drop. The selection is restored while blnDrag is
        /// still true, so the AfterSelect raised by the restore does not reload the list; the flag
        /// is cleared only afterwards.
        /// </summary>
        private void trePC_DragLeave(object sender, System.EventArgs e)
        {
            try
            {
                if ((trePC.SelectedNode != null))
                {
                    if (trePC.SelectedNode.ImageIndex == 5 || trePC.SelectedNode.ImageIndex == 6)
                    {
                        return;
                    }
                }
                trePC.SelectedNode = m_SelNode;
                blnDrag = false;
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }


        /// <summary>
        /// Runs repeatedly while a drag hovers over the tree. It selects the node under the cursor
        /// as a highlight when that node is a valid target, using the same rules as DragDrop: image
        /// index not 3 or 4, not the dragged node's parent, and not the node itself or a node below
        /// it. Because blnDrag is true, these selection changes do not reload the list view.
        /// </summary>
        private void trePC_DragOver(object sender, DragEventArgs e)
        {
            try
            {
                //Check that the data is moveable
                if (e.Effect == System.Windows.Forms.DragDropEffects.None)
                {
                    return;
                }

                //Check what is being moved
                if ((!e.Data.GetDataPresent("System.Windows.Forms.TreeNode", true)) && (!e.Data.GetDataPresent("System.Windows.Forms.ListViewItem()", true)))
                {
                    return;
                }

                // The MousePosition belongs to sender, because it is the source of this event.
                TreeView tv = (TreeView)sender;

                // The TreeView wants to know where the mouse currently is, so we ask it to convert
                //   from Screen Coordinates to Client Relative Co-ordinates ( to itself ).
                System.Drawing.Point pt = tv.PointToClient(new Point(e.X, e.Y));

                // We need to determine the target of the Drop Operation. The Drop Operation
                //   can only be completed on the TreeNode *under* the mouse cursor( Drop Target ).
                TreeNode nodTarget = tv.GetNodeAt(pt.X, pt.Y);


                if (nodTarget != null)
                {
                    // Check that the user is not dropping ona Child Node, or an invalid target.
                    TreeNode nodMove;
                    if (e.Data.GetDataPresent("System.Windows.Forms.TreeNode", true))
                    {
                        nodMove = (TreeNode)e.Data.GetData("System.Windows.Forms.TreeNode");
                        if (nodTarget.ImageIndex != 3
                            && nodTarget.ImageIndex != 4
                            && !Object.ReferenceEquals(nodMove.Parent, nodTarget))
                        {
                            if (!this.CheckChild(nodMove, nodTarget))
                            {
                                trePC.SelectedNode = nodTarget;
                            }
                        }
                    }
                    else if (e.Data.GetDataPresent("System.Windows.Forms.ListViewItem()", true))
                    {
                        ListViewItem[] itemsMove = (ListViewItem[])e.Data.GetData("System.Windows.Forms.ListViewItem()");

                        // With several items, the target is highlighted if any one item could move
                        // there; later items may set the same selection again.
                        foreach (ListViewItem itemMove in itemsMove)
                        {
                            if (itemMove.ImageIndex == 3 || itemMove.ImageIndex == 4)
                            {
                                nodMove = GetTreenodeComputer(trePC.Nodes[0], itemMove.Tag.ToString());
                            }
                            else
                            {
                                nodMove = GetTreenodeGroup(trePC.Nodes[0], itemMove.Tag.ToString());
                            }
                            if ((nodMove != null) && (nodTarget.ImageIndex != 3) && (nodTarget.ImageIndex != 4) && (!Object.ReferenceEquals(nodMove.Parent, nodTarget)) && (!CheckChild(nodMove, nodTarget)))
                            {
                                trePC.SelectedNode = nodTarget;
                            }
                        }
                    }

                    // Records the hovered node; DragDrop resets it to null.
                    if (!Object.ReferenceEquals(nodTarget, nodMyNode))
                    {
                        nodMyNode = nodTarget;
                    }

                    // Ensure that the node we want to drop on is visible
                    if ((nodTarget.PrevVisibleNode != null))
                    {
                        nodTarget.PrevVisibleNode.EnsureVisible();
                    }

                    if ((nodTarget.NextVisibleNode != null))
                    {
                        nodTarget.NextVisibleNode.EnsureVisible();

                    }
                }

            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// When the tree gains focus, pending window messages are processed, unless the selected
        /// node has image index 5 or 6.
        /// </summary>
        private void trePC_Enter(object sender, EventArgs e)
        {
            try
            {
                if ((trePC.SelectedNode != null))
                {
                    if (trePC.SelectedNode.ImageIndex == 5 || trePC.SelectedNode.ImageIndex == 6)
                    {
                        return;
                    }
                }
                System.Windows.Forms.Application.DoEvents();
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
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

        /// <summary>
        /// While the drag effect is Move, the custom cursor Cur replaces the standard drag cursors;
        /// for any other effect the standard cursors are used.
        /// </summary>
        private void trePC_GiveFeedback(object sender, GiveFeedbackEventArgs e)
        {
            try
            {
                if ((trePC.SelectedNode != null))
                {
                    if (trePC.SelectedNode.ImageIndex == 5 || trePC.SelectedNode.ImageIndex == 6)
                    {
                        return;
                    }
                }
                // Show pointer cursor while dragging
                if (e.Effect == DragDropEffects.Move)
                {
                    e.UseDefaultCursors = false;
                    Cursor.Current = Cur;
                }
                else
                {
                    e.UseDefaultCursors = true;
                }
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Starts dragging a tree node. The node is selected first, so it is selected even when the
        /// drag is then refused; nodes with image index 0 are never dragged. DoDragDrop blocks
        /// until the drop finishes or is cancelled, so sortAndSelect starts on its new thread only
        /// after the whole drag and drop has completed, with the dragged node as its argument.
        /// </summary>
        private void trePC_ItemDrag(object sender, ItemDragEventArgs e)
        {
            try
            {
                if ((trePC.SelectedNode != null))
                {
                    
                    if (trePC.SelectedNode.ImageIndex == 5 || trePC.SelectedNode.ImageIndex == 6)
                    {
                        return;
                    }
                }
                // The cast throws if the item is not a TreeNode; such an error is handled by the
                // catch below.
                TreeNode itemDrag = (TreeNode)e.Item;

                if (itemDrag == null)
                {
                    return;
                }

                trePC.SelectedNode = itemDrag;
                
                if (itemDrag.ImageIndex == 0)
                {
                    return;
                }

                if (e.Item != null)
                {
                    trePC.DoDragDrop(e.Item, DragDropEffects.Move);
                }

                if (trePC.SelectedNode != null && e.Item != null)
                {
                    System.Threading.Thread thdSortAndSelect = new System.Threading.Thread(new System.Threading.ParameterizedThreadStart(sortAndSelect));
                    thdSortAndSelect.Start(e.Item);
                }
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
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

        /// <summary>
        /// The Apps (context menu) key opens cmnuContext at the right edge of the selected node's
        /// bounds and clears the tree's own ContextMenuStrip. For example, bounds at (20, 40) with
        /// width 80 place the menu at (100, 40) in tree coordinates.
        /// </summary>
        private void trePC_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            try
            {
                if ((trePC.SelectedNode != null))
                {
                    if (trePC.SelectedNode.ImageIndex == 5 || trePC.SelectedNode.ImageIndex == 6)
                    {
                        return;
                    }

                    if (e.KeyCode == Keys.Apps)
                    {
                        if (trePC.SelectedNode == null)
                        {
                            trePC.ContextMenuStrip = cmnuLvw;
                        }
                        else
                        {
                            cmnuContext.Show(trePC, new Point(trePC.SelectedNode.Bounds.Location.X + trePC.SelectedNode.Bounds.Width, trePC.SelectedNode.Bounds.Location.Y));
                            trePC.ContextMenuStrip = null;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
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
    } // end class frmMain
} // end namespace BelreRix
