/*
 * Handles part of the main console form's event logic: a status timer that watches the loaded
 * plugin count, inline renaming of groups and computers in the list view, menu handlers that open
 * the domain-user import dialog or start tree sorts, and commands that stop, restart or uninstall
 * the client service on selected clients. Most handlers wrap their work in a try block and write
 * the exception's HRESULT, message and stack trace to the log file, sometimes also showing the
 * message to the operator. Permission checks read the static OperatorConfig flags before any
 * client command runs. Confirmed commands go out as short codes through sendCommanddata or
 * sendUNIData. SetTickImage is static and sets panel menu icons from the schedule, internet and
 * quota status it queries through cwGroup.
 */
namespace BelreRix
{
  using System;
  using System.Collections;
  using System.ServiceProcess;
  using System.Threading;
  using Microsoft.Win32;
  using System.Data.OleDb;
  using System.Text.RegularExpressions;
  using System.Management;
  using System.DirectoryServices;
  using System.Drawing.Drawing2D;
  using System.Security.Principal;
  using System.Windows.Forms;
  using FirebirdSql.Data.FirebirdClient;
  using ListViewSorter;
  using System.Runtime.InteropServices;
  using CSharpCustomTabControl;
    
  public partial class frmMain : System.Windows.Forms.Form
  {
		/// <summary>
		/// Polls the plugin manager on each tick and reacts when its add-in count no longer matches
		/// Config.g_intAddinCount. The timer is stopped while the plugin list is walked and
		/// re-enabled at the end of the try block, so if anything throws after the stop, the catch
		/// leaves the timer stopped and ticks cease. Config.g_intAddinCount is not updated here, so
		/// while the counts differ this branch runs on every tick.
		/// </summary>
		private void tmrStatus_Tick(System.Object sender, System.EventArgs e)
		{
			bool ispluginexist = false;
            System.Collections.ArrayList getplugginlist = null;
			try
			{
                getplugginlist = new System.Collections.ArrayList();                
                if (m_PluginManager.AddinCount() != Config.g_intAddinCount)
				{
					tmrStatus.Enabled = false;
					tmrStatus.Stop();
                    getplugginlist = m_PluginManager.PlugginArray();                    
                    for (int i = 0; i <= getplugginlist.Count - 1; i++)
					{
                        // Inner search over the configured plugin list: the flag is set true with
                        // an early break on a match and reset to false after each non-matching
                        // entry, so after the loop it tells whether plugin i was found.
                        for (int j = 0; j <= Config.g_PlugginList.Count - 1; j++)
						{
                            if (getplugginlist[i] == Config.g_PlugginList[j])
							{
								ispluginexist = true;
								break;
							}
							ispluginexist = false;
						}
						if (!ispluginexist)
						{
                            Convert.ToInt32(getplugginlist[i].ToString());
						}
					}
					// Zero means the install message has not been raised yet. Setting the flag to
					// 1 before raising it means repeated ticks with a mismatched count raise the
					// message only once.
					if (Config.intInstallMessage == 0)
					{
                        Config.intInstallMessage = 1;
                        if ((Config.g_frmMain != null))
                        {
                            // Reading Handle forces the form's window handle to exist; the call
                            // goes ahead only when its value is not -1.
                            if (Config.g_frmMain.Handle.ToInt32() != -1)
                            {
                                // Invoke runs the SetMessages delegate synchronously on the thread
                                // that owns the main form, passing 2 as its argument.
                                Config.g_frmMain.Invoke(SetMessages, Convert.ToInt32(2));
                            }
                        }
					}
				}

                // Reached on every tick that does not throw, whether or not the counts differed.
                tmrStatus.Enabled = true;
                tmrStatus.Start();
			}
			catch (System.Exception ex)
			{
                // Logs the HRESULT derived from the exception together with its message and stack
                // trace; the same logging line is used by every handler in this class.
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);      
                // This one HRESULT is treated as the selected group or computer having been
                // removed: the operator is told and the console is reloaded through menuRefresh.
                // Any other error is shown with its HRESULT as a prefix.
                if (Marshal.GetHRForException(ex) == -2147467262) {
                    System.Windows.Forms.MessageBox.Show("The group/computer you are trying to access is removed. Press OK to refresh the console.", Config.g_cSTRMSGTITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                    menuRefresh();
				}
				else {
                    System.Windows.Forms.MessageBox.Show(Marshal.GetHRForException(ex) + ": " + ex.Message, Config.g_cSTRMSGTITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
				}
			}
			finally
			{
                getplugginlist = null;
			}
		}

		/// <summary>
		/// Blocks renaming of items with image index 3 or 4 when Config.g_INTBCMODE is 1. In other
		/// modes, and for other image indexes, any item may enter label edit. The veto happens
		/// before the edit box opens, so AfterLabelEdit never sees a vetoed item.
		/// </summary>
		private void lvwPC_BeforeLabelEdit(System.Object sender, System.Windows.Forms.LabelEditEventArgs e)
		{
			try
			{
                ListViewItem item = lvwPC.Items[e.Item];
				if (Config.g_INTBCMODE == 1) {
					// The single | evaluates both comparisons; for plain int comparisons the
					// result is the same as with ||.
					if (item.ImageIndex == 3 | item.ImageIndex == 4) {
						e.CancelEdit = true;
						return;
					}
				} 
			}
			catch (System.Exception ex)
			{
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);      
                System.Windows.Forms.MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
			}
		}

        /// <summary>
        /// Validates and commits a new list-view label in a fixed order: empty after trimming, then
        /// forbidden characters from Config.g_anyOfGroup, then objNode.checkLabelLength. Each
        /// failed check cancels the edit with a message. Items with image index 3 or 4 are renamed
        /// through editSystemName; any other item is renamed as a group through editGroupName along
        /// with the current tab index. The matching tree node is then updated by TreeGroupEdit or
        /// TreeSystemEdit, searched from the first root node of trePC by the selected item's Tag.
        /// </summary>
        private void lvwPC_AfterLabelEdit(System.Object sender, System.Windows.Forms.LabelEditEventArgs e)
		{
			try
			{
				// ListView reports a null label when the user cancels the edit; in that case
				// nothing is validated or saved.
				if ((e.Label != null)) {
					if (e.Label.Trim().Length == 0) {
                        System.Windows.Forms.MessageBox.Show("Please enter a valid group/computer name.", Config.g_cSTRMSGTITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
						e.CancelEdit = true;
						return;
					}
                    // Only the characters in Config.g_anyOfGroup are checked. The character list
                    // in the message text is fixed and is not built from that array.
                    if (e.Label.IndexOfAny(Config.g_anyOfGroup) != -1) {
                        System.Windows.Forms.MessageBox.Show(
                            "Group/computer name contains characters which are not allowed. Characters which are not allowed include "
                            + "`~!@%^&*\\|;:'<.>/?," + '"', Config.g_cSTRMSGTITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
						e.CancelEdit = true;
						return;
					}
                    if (!objNode.checkLabelLength(e.Label.Trim())) {
                        System.Windows.Forms.MessageBox.Show("The Group/computer name should be less than 30 characters.", Config.g_cSTRMSGTITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
						e.CancelEdit = true;
						return;
					}
                    // The record id comes from the Tag of SelectedItems[0] rather than from
                    // e.Item, so the edited item must be the first selected item.
                    if (lvwPC.SelectedItems[0].ImageIndex != 3 && lvwPC.SelectedItems[0].ImageIndex != 4) {
                        // A false result from editGroupName is reported to the operator as a
                        // duplicate group name.
                        if (objNode.editGroupName(e.Label.Trim(), lvwPC.SelectedItems[0].Tag.ToString(),tabCW.SelectedIndex) == false) {
                            System.Windows.Forms.MessageBox.Show("The specified group name already exists. Please enter a different group name.", Config.g_cSTRMSGTITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
							e.CancelEdit = true;
						} 
                        else {
                            // CancelEdit is set even on success so the ListView does not apply the
                            // raw, untrimmed label itself; the trimmed text is written to the item
                            // directly instead.
                            e.CancelEdit = true;
                            lvwPC.Items[e.Item].Text = e.Label.Trim();
                            TreeGroupEdit(this.trePC.Nodes[0], e.Label.Trim(), lvwPC.SelectedItems[0].Tag.ToString());
						}
                    }
                    else if (!objNode.editSystemName(e.Label.Trim(), lvwPC.SelectedItems[0].Tag.ToString())) {
                        e.CancelEdit = true;
                        menuRefresh();
                    }
                    else {
                        // Same trimmed-label commit as the group branch, followed by a re-sort of
                        // the list view so the renamed computer moves to its sorted position.
                        e.CancelEdit = true;
                        lvwPC.Items[e.Item].Text = e.Label.Trim();
                        lvwPC.Sort();
                        TreeSystemEdit(this.trePC.Nodes[0], e.Label.Trim(), lvwPC.SelectedItems[0].Tag.ToString());
                        //thread to sort(arrange the created nodes in tree)
                        if (trePC.SelectedNode != null && trePC.SelectedNode.Nodes.Count == 0) {
                            // When the selected tree node has no children, that node itself is
                            // passed to sortAndSelect on a new thread.
                            Thread showThread = new Thread(new ParameterizedThreadStart(sortAndSelect));
                            showThread.Start(trePC.SelectedNode);
                        }
                        else if (trePC.SelectedNode != null) {
                            // Otherwise each child whose Tag equals the focused list item's Tag is
                            // handed to sortAndSelect on its own thread. The loop variable objNode
                            // is a TreeNode and hides the objNode field used above only inside
                            // this loop.
                            foreach (TreeNode objNode in trePC.SelectedNode.Nodes) {
                                if (objNode.Tag.ToString() == lvwPC.FocusedItem.Tag.ToString()) {
                                    Thread showThread = new Thread(new ParameterizedThreadStart(sortAndSelect));
                                    showThread.Start(objNode);
                                }
                            }
						}
					}
				}
			}
			catch (System.Exception ex)
			{
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);      
                // Same removed-item handling as the status timer, but with the hand icon.
                if (Marshal.GetHRForException(ex) == -2147467262) {
                    System.Windows.Forms.MessageBox.Show("The group/computer you are trying to access is removed. Press OK to refresh the console.", Config.g_cSTRMSGTITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                    menuRefresh();
				}
				else {
                    System.Windows.Forms.MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
				}
			}
		}

		/// <summary>
		/// Runs refreshDataToClients with the shared error handling: the removed-item HRESULT
		/// triggers menuRefresh, and other errors are shown as plain messages.
		/// </summary>
		private void toolRefreshDataToClient_Click(System.Object sender, System.EventArgs e)
		{
			try
			{
				refreshDataToClients();
			}
			catch (System.Exception ex)
			{
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);      
                if (Marshal.GetHRForException(ex) == -2147467262) {
                    System.Windows.Forms.MessageBox.Show("The group/computer you are trying to access is removed. Press OK to refresh the console.", Config.g_cSTRMSGTITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                    menuRefresh();
				}
				else {
                    System.Windows.Forms.MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
				}
			}
		}

        /// <summary>
        /// Opens the domain-users dialog modally, passing the main form's current tab index, read
        /// through Config.g_frmMain, as its mode. Config.g_frmDomain refers to the dialog only
        /// while it is shown; finally clears it even after a failure. Errors here are logged but
        /// not shown.
        /// </summary>
        public void showDomain() {
			try
			{
				Config.g_frmDomain = new frmDomainUsers();
				Config.g_frmDomain.g_intMode = Config.g_frmMain.tabCW.SelectedIndex;
				Config.g_frmDomain.ShowDialog();
			}
			catch (System.Exception ex)
			{
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);      
			}
			finally
			{
                Config.g_frmDomain = null;
			}
        }

        /// <summary>
        /// Gates the import dialog by operator. An operator ID of 0, or any operator type other
        /// than 1, opens the dialog straight away. Type 1 needs the intImportUsers permission and a
        /// selected user tree node whose image index is neither 5 nor 6; with no selected node,
        /// nothing happens.
        /// </summary>
        private void ImportUsersMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                if (OperatorConfig.MainOperations.g_intOperatorID != 0) {
                    if (OperatorConfig.MainOperations.g_intOperatorType == 1) {
                        if (OperatorConfig.CWOperations.intImportUsers == 0) {
                            return;
                        }
                        else {
                            if ((this.treUser.SelectedNode != null)) {
                                if (this.treUser.SelectedNode.ImageIndex == 5 || this.treUser.SelectedNode.ImageIndex == 6) {
                                    return;
                                }
                                else {
                                    showDomain();
                                }
                            }
                        }
                    }
                    else {
                        showDomain();
                    }
                }
                else {
                    showDomain();
                }
            }
            catch (System.Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);      
                System.Windows.Forms.MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Sets the icons and lock text on each sub-panel's MenuStrip. The MenuStrip is reached at
        /// Controls[0].Controls[1].Controls[0] of every panel whose Tag is 1 or 4, so changes to
        /// the panel layout break these casts; PowerManager's lock item is its item mnuLock.
        /// </summary>
        public static void SetTickImage(int intGroupid, int intObjectid, int intImageIndex, int intGroupType, ref System.Windows.Forms.FlowLayoutPanel flpMainPanel)
		{
			// Both helpers are created for each call and released in finally; every status lookup
			// below goes through this cwGroup instance.
			cwGroup group = null;
			CWPluginManager Cwplugins = null;
			try
			{
                int scheduleStatus, status;
				int row = 0;
				int contIndex = 0;
				int lockstatus = 0;
                // Sets the calling thread's culture to Config.g_cENGLISHCULTURE before any
                // conversion; the change stays on that thread after the method returns.
                Thread.CurrentThread.CurrentCulture = Config.g_cENGLISHCULTURE;
              
				group = new cwGroup();
				Cwplugins = new CWPluginManager();
                
                // The foreach casts every child of flpMainPanel to FlowLayoutPanel, so a child of
                // another type would throw and end the loop through the catch. Only panels whose
                // Tag converts to 1 or 4 are changed.
                foreach (FlowLayoutPanel flp in flpMainPanel.Controls) {
					if (flp.Tag != null && flp.Tag.ToString() != "") {
						// Image index 3 or 4 selects the object query: row becomes 1 for group
						// type 0 or 2 for group type 1, and the group id is cleared. Any other
						// image index uses row 0 and clears the object id. A group type other than
						// 0 or 1 keeps row from the previous panel, or 0 on the first panel.
						if (Convert.ToInt32(flp.Tag) == 1) {
							if (intImageIndex == 3 | intImageIndex == 4) {
								if (intGroupType == 0) {
									row = 1;
								}
								else if (intGroupType == 1) {
									row = 2;
								}
								// intGroupid and intObjectid are parameters changed in place, so
								// these zeroes also apply to any later panel in the loop.
								intGroupid = 0;

							}
							else {
								row = 0;
								intObjectid = 0;
							}


							// The schedule status decides which menu item gets image index 20. For
							// example, schedule 2 gives items 6, 20, 5, 25; schedules 3 and 4 both
							// give 6, 7, 20, 25; any other value leaves the icons unchanged.
							scheduleStatus = group.getSchedule(intObjectid, row, intGroupid);
                            switch (scheduleStatus) {
                                case 1:
							        {
								        // Schedule 1 also reads internet and quota status. Quota 0
								        // with internet 0 gives 6, 7, 5, 25, with no item at 20.
								        // Quota 0 with nonzero internet moves 20 to item 0. Quota
								        // 1 moves it to item 3. Any other quota value changes
								        // nothing.
								        status = group.getInternetStatus(intObjectid, row, intGroupid);
								        lockstatus = group.getQuotaStatus(intObjectid, row, intGroupid);
								        if (lockstatus == 0) {
                                            if (status == 0) {
                                                ((MenuStrip)flp.Controls[0].Controls[1].Controls[0]).Items[0].ImageIndex = 6;
                                                ((MenuStrip)flp.Controls[0].Controls[1].Controls[0]).Items[1].ImageIndex = 7;
                                                ((MenuStrip)flp.Controls[0].Controls[1].Controls[0]).Items[2].ImageIndex = 5;
                                                ((MenuStrip)flp.Controls[0].Controls[1].Controls[0]).Items[3].ImageIndex = 25;                            
												break;
											}
                                            else {
                                                ((MenuStrip)flp.Controls[0].Controls[1].Controls[0]).Items[0].ImageIndex = 20;
                                                ((MenuStrip)flp.Controls[0].Controls[1].Controls[0]).Items[1].ImageIndex = 7;
                                                ((MenuStrip)flp.Controls[0].Controls[1].Controls[0]).Items[2].ImageIndex = 5;
                                                ((MenuStrip)flp.Controls[0].Controls[1].Controls[0]).Items[3].ImageIndex = 25;
												break;
											}
										}
                                        else if (lockstatus == 1) {
                                            ((MenuStrip)flp.Controls[0].Controls[1].Controls[0]).Items[0].ImageIndex = 6;
                                            ((MenuStrip)flp.Controls[0].Controls[1].Controls[0]).Items[1].ImageIndex = 7;
                                            ((MenuStrip)flp.Controls[0].Controls[1].Controls[0]).Items[2].ImageIndex = 5;
                                            ((MenuStrip)flp.Controls[0].Controls[1].Controls[0]).Items[3].ImageIndex = 20;
									        break;
								        }
									    else
										    break;
							        }
                                case 2:
							        {
                                        ((MenuStrip)flp.Controls[0].Controls[1].Controls[0]).Items[0].ImageIndex = 6;
                                        ((MenuStrip)flp.Controls[0].Controls[1].Controls[0]).Items[1].ImageIndex = 20;
                                        ((MenuStrip)flp.Controls[0].Controls[1].Controls[0]).Items[2].ImageIndex = 5;
                                        ((MenuStrip)flp.Controls[0].Controls[1].Controls[0]).Items[3].ImageIndex = 25;								        
                                        break;
							        }
                                case 3:
							        {                                        
                                        ((MenuStrip)flp.Controls[0].Controls[1].Controls[0]).Items[0].ImageIndex = 6;
                                        ((MenuStrip)flp.Controls[0].Controls[1].Controls[0]).Items[1].ImageIndex = 7;
                                        ((MenuStrip)flp.Controls[0].Controls[1].Controls[0]).Items[2].ImageIndex = 20;
                                        ((MenuStrip)flp.Controls[0].Controls[1].Controls[0]).Items[3].ImageIndex = 25;								        
                                        break;
							        }
                                case 4:
							        {
                                        ((MenuStrip)flp.Controls[0].Controls[1].Controls[0]).Items[0].ImageIndex = 6;
                                        ((MenuStrip)flp.Controls[0].Controls[1].Controls[0]).Items[1].ImageIndex = 7;
                                        ((MenuStrip)flp.Controls[0].Controls[1].Controls[0]).Items[2].ImageIndex = 20;
                                        ((MenuStrip)flp.Controls[0].Controls[1].Controls[0]).Items[3].ImageIndex = 25;                                        
                                        break;
							        }
						    }
						}
						// The Tag 4 panel works out row the same way, but only for image index 3,
						// and clears neither id.
						if (Convert.ToInt32(flp.Tag) == 4) {
							if (intImageIndex == 3) {
								if (intGroupType == 0) {
									row = 1;
								}
								else if (intGroupType == 1) {
									row = 2;
								}
							}
							else {
								row = 0;
							}
							// The lock text is written only when CheckPMPluggin returns 1 and
							// Config.intPM is 1; otherwise the item keeps whatever text it had.
							if (Cwplugins.CheckPMPluggin() == 1 && Config.intPM == 1) {
								string lockText = "Lock Computer";
								// Only image index 3 queries getComputerLock, where a nonzero
								// result shows Unlock Computer. Every other image index gets Lock
								// Computer; for example, image index 4 always shows Lock Computer.
								if (intImageIndex == 3) {
									contIndex = group.getComputerLock(intObjectid, row);
									if (contIndex != 0) {
										lockText = "Unlock Computer";
									}
								}
								((MenuStrip)flp.Controls[0].Controls[1].Controls[0]).Items["mnuLock"].Text = lockText;
							}
						}
					}
				}			
			}
			catch (System.Exception ex)
			{
                // Errors are logged and not shown; any icons set before the failure stay as they
                // were set.
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);      
			}
			finally
			{
                group = null;
                Cwplugins = null;
			}
		}

		/// <summary>
		/// Sorts the selected node's subtree on a new thread: sortAndSelect for the computer tree
		/// on tab 0, sortAndSelectUser for the user tree on any other tab. With no selected node,
		/// no thread starts. The click returns without waiting for the thread.
		/// </summary>
		private void mnuTreeSort_Click(System.Object sender, System.EventArgs e)
		{
			try
			{
				if (tabCW.SelectedIndex == 0)
				{
					if (trePC.SelectedNode != null)
					{
						Thread showThread = new Thread(new ParameterizedThreadStart(sortAndSelect));
						showThread.Start(trePC.SelectedNode);
					}
				}
				else
				{
					if (treUser.SelectedNode != null)
					{
						Thread showThread = new Thread(new ParameterizedThreadStart(sortAndSelectUser));
						showThread.Start(treUser.SelectedNode);
					}
				}
			}
			catch (System.Exception ex)
			{
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);      
			}
		}
        
		/// <summary>
		/// Recomputes menu item states through showMenuItems each time the File menu opens;
		/// failures are only logged.
		/// </summary>
		private void mnuFileHeader_DropDownOpening(object sender, System.EventArgs e)
        {
            try {
                showMenuItems();
            }
            catch (System.Exception ex) {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);      
            }
        }
        
		/// <summary>
		/// Import Users is enabled only when Config.intBC or Config.intBR is 1 and the main form
		/// shows tab 1. Every other combination disables it, and then showMenuItems runs.
		/// </summary>
		private void mnuTools_DropDownOpening(object sender, System.EventArgs e)
		{
			try
			{
                if (Config.intBC == 1 || Config.intBR == 1) {
                    if (Config.g_frmMain.tabCW.SelectedIndex == 1) {
                        this.ImportUsersMenuItem.Enabled = true;
                    }
                    else {
                        this.ImportUsersMenuItem.Enabled = false;
                    }
                }
                else {
                    this.ImportUsersMenuItem.Enabled = false;
                }
                showMenuItems();
			}
			catch (System.Exception ex)
			{
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);      
			}
		}

		private void lvwPC_MouseEnter(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Asks for confirmation, then sends STP to the selected clients through sendCommanddata.
		/// When the current tab's list view has focus, a focused item is required and
		/// AvoidListMultipleSelection runs first; with any other active control, the prompt is
		/// shown directly. The dialog defaults to No, so pressing Enter sends nothing.
		/// </summary>
		private void StopClientService()
		{
			try
			{
                System.Windows.Forms.DialogResult msgRes;
				if (tabCW.SelectedIndex == 0)
				{
					// ActiveControl.Name decides the branch: tab 0 checks for lvwPC, and any other
					// tab checks for lvwUser.
					if (this.ActiveControl.Name == "lvwPC")
					{
						if (lvwPC.FocusedItem != null)
						{
							AvoidListMultipleSelection();
                            msgRes = System.Windows.Forms.MessageBox.Show("Are you sure you want to stop the service of the selected Client(s)?", "BelreRix", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                            if (msgRes == System.Windows.Forms.DialogResult.Yes)
							{
								sendCommanddata("STP");
							}
						}
					}
					else
					{
						msgRes = System.Windows.Forms.MessageBox.Show("Are you sure you want to stop the service of the selected Client(s)?", "BelreRix", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                        if (msgRes == System.Windows.Forms.DialogResult.Yes)
						{
							sendCommanddata("STP");
						}
					}
				}
				else
				{
					if (this.ActiveControl.Name == "lvwUser")
					{
						if (lvwUser.FocusedItem != null)
						{
							AvoidListMultipleSelection();
							msgRes = System.Windows.Forms.MessageBox.Show("Are you sure you want to stop the service of the selected Client(s)?", "BelreRix", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                            if (msgRes == System.Windows.Forms.DialogResult.Yes)
							{
								sendCommanddata("STP");
							}
						}
					}
					else
					{
						msgRes = System.Windows.Forms.MessageBox.Show("Are you sure you want to stop the service of the selected Client(s)?", "BelreRix", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                        if (msgRes == System.Windows.Forms.DialogResult.Yes)
						{
							sendCommanddata("STP");
						}
					}
				}
			}
			catch (System.Exception ex)
			{
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);      
			}

		}

		/// <summary>
		/// Follows StopClientService step for step but sends RES, with the same focus checks and No
		/// as the default button.
		/// </summary>
		private void RestartClientService()
		{
			try
			{
                System.Windows.Forms.DialogResult msgRes;
				if (tabCW.SelectedIndex == 0)
				{
					if (this.ActiveControl.Name == "lvwPC")
					{
						if (lvwPC.FocusedItem != null)
						{
							AvoidListMultipleSelection();
                            msgRes = System.Windows.Forms.MessageBox.Show("Are you sure you want to restart the service of the selected Client(s)?", "BelreRix", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                            if (msgRes == System.Windows.Forms.DialogResult.Yes)
							{
								sendCommanddata("RES");
							}
						}
					}
					else
					{
						msgRes = System.Windows.Forms.MessageBox.Show("Are you sure you want to restart the service of the selected Client(s)?", "BelreRix", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                        if (msgRes == System.Windows.Forms.DialogResult.Yes)
						{
							sendCommanddata("RES");
						}
					}
				}
				else
				{
					if (this.ActiveControl.Name == "lvwUser")
					{
						if (lvwUser.FocusedItem != null)
						{
							AvoidListMultipleSelection();
							msgRes = System.Windows.Forms.MessageBox.Show("Are you sure you want to restart the service of the selected Client(s)?", "BelreRix", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                            if (msgRes == System.Windows.Forms.DialogResult.Yes)
							{
								sendCommanddata("RES");
							}
						}
					}
					else
					{
						msgRes = System.Windows.Forms.MessageBox.Show("Are you sure you want to restart the service of the selected Client(s)?", "BelreRix", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                        if (msgRes == System.Windows.Forms.DialogResult.Yes)
						{
							sendCommanddata("RES");
						}
					}
				}
			}
			catch (System.Exception ex)
			{
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);      
			}
		}

		/// <summary>
		/// An operator ID of 0, or an operator type other than 1, stops services directly. Type 1
		/// needs intClientOperations to be nonzero. It then acts only when trePC is the active
		/// control and its selected node's image index is neither 5 nor 6; from any other control,
		/// nothing happens.
		/// </summary>
		private void mnuStopService_Click(System.Object sender, System.EventArgs e)
		{
			try
			{
				if (OperatorConfig.MainOperations.g_intOperatorID != 0) {
					if (OperatorConfig.MainOperations.g_intOperatorType == 1) {
						if (OperatorConfig.CWOperations.intClientOperations == 0) {
							return;
						}
						if (this.ActiveControl.Name == "trePC") {
							if (this.trePC.SelectedNode.ImageIndex == 5 || this.trePC.SelectedNode.ImageIndex == 6) {


								return;
							}
							else {

								StopClientService();
							}
						}
					}
					else {
						StopClientService();
					}
				}
				else {
					StopClientService();
				}
			}
			catch (System.Exception ex)
			{
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);      
                System.Windows.Forms.MessageBox.Show(Marshal.GetHRForException(ex) + ": " + ex.Message, Config.g_cSTRMSGTITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// Uses the frmMsgChk dialog, whose getMsgShow reports the confirmation in uNI and the
		/// reboot choice in selectRestart through ref parameters. Both start false, so the command
		/// is sent only after an explicit yes. sendUNIData receives UNI, the reboot choice, and 0
		/// for the computer tab or 1 for the user tab.
		/// </summary>
		private void UninstallClientService()
		{
			bool uNI = false;
			bool selectRestart = false;
			frmMsgChk frm_Msg = null;
			try
			{
				frm_Msg = new frmMsgChk();
				if (tabCW.SelectedIndex == 0)
				{
					if (this.ActiveControl.Name == "lvwPC")
					{
						if (lvwPC.FocusedItem != null)
						{
							// As in the stop and restart paths, a focused list item is required,
							// and AvoidListMultipleSelection narrows the selection before the
							// prompt.
							AvoidListMultipleSelection();
                            frm_Msg.getMsgShow("Are you sure you want to uninstall the selected Client(s)?", "Reboot client computer automatically after un-installation.", MessageBoxButtons.YesNo, MessageBoxIcon.Question, ref uNI, ref selectRestart);
							if (uNI == true)
							{
                                sendUNIData("UNI", selectRestart, 0);
							}
						}
					}
					else
					{
						frm_Msg.getMsgShow("Are you sure you want to uninstall the selected Client(s)?", "Reboot client computer automatically after un-installation.", MessageBoxButtons.YesNo, MessageBoxIcon.Question, ref uNI, ref selectRestart);
						if (uNI == true)
						{
                            sendUNIData("UNI", selectRestart, 0);
						}
					}
				}
				else
				{
					if (this.ActiveControl.Name == "lvwUser")
					{
						if (lvwUser.FocusedItem != null)
						{
							AvoidListMultipleSelection();
                            frm_Msg.getMsgShow("Are you sure you want to uninstall the selected Client(s)?", "Reboot client computer automatically after un-installation.", MessageBoxButtons.YesNo, MessageBoxIcon.Question, ref uNI, ref selectRestart);
							if (uNI == true)
							{
                                sendUNIData("UNI", selectRestart, 1);
							}
						}
					}
					else
					{
						frm_Msg.getMsgShow("Are you sure you want to uninstall the selected Client(s)?", "Reboot client computer automatically after un-installation.", MessageBoxButtons.YesNo, MessageBoxIcon.Question, ref uNI, ref selectRestart);
						if (uNI == true)
						{
                            sendUNIData("UNI", selectRestart, 1);
						}
					}
				}
			}
			catch (System.Exception ex)
			{
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);      
			}
			finally
			{
				frm_Msg = null;
			}
		}

		/// <summary>
		/// Applies the same operator gate as mnuStopService_Click before calling
		/// UninstallClientService. Denied requests return silently, while exceptions are logged and
		/// shown with their HRESULT.
		/// </summary>
		private void mnuUninstallService_Click(System.Object sender, System.EventArgs e)
		{
			try
			{
				if (OperatorConfig.MainOperations.g_intOperatorID != 0) {
					if (OperatorConfig.MainOperations.g_intOperatorType == 1) {
						if (OperatorConfig.CWOperations.intClientOperations == 0) {

							return;
						}
						if (this.ActiveControl.Name == "trePC") {
							if (this.trePC.SelectedNode.ImageIndex == 5 || this.trePC.SelectedNode.ImageIndex == 6) {

								return;
							}
							else {

								UninstallClientService();
							}
						}
					}
					else {
						UninstallClientService();
					}
				}
				else {
					UninstallClientService();
				}
			}
			catch (System.Exception ex)
			{
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);      
                System.Windows.Forms.MessageBox.Show(Marshal.GetHRForException(ex) + ": " + ex.Message, Config.g_cSTRMSGTITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
			}
		}
	}
}
