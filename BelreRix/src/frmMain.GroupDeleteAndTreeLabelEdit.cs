/*
 * Deletes groups, computers and users from the console's list views and trees, validates and saves
 * renamed tree nodes, keeps renamed nodes ordered among siblings of their kind, and refreshes the
 * status bar client counts. The Delete menu handler checks operator rights and then calls
 * delAGroup, which asks objNode to delete each selected entry and only on success removes it from
 * the list and prunes matching tree nodes through TreeGroupDelete or TreeSystemDelete. Node kind
 * is read from ImageIndex throughout: 1 is handled as a group, 3 or 4 as a computer or user entry,
 * and 5 or 6 as a separate case in the permission checks. After a successful rename,
 * trePC_AfterLabelEdit starts a worker thread whose sortAndSelect marshals setNodePosition back
 * onto the tree's UI thread. Errors are logged to file, and several handlers also show them in a
 * message box.
 */
namespace BelreRix
{

	using System;
	using System.Data;
	using System.Runtime.InteropServices;
	using System.Threading;
	using System.Windows.Forms;

	public partial class frmMain : Form
	{

		/// <summary>
		/// Every control access goes through Invoke, so this can run off the UI thread. It picks a
		/// count category from the Config flags, fetches counts with socketConsole.getClientCount
		/// and writes them into the two status labels.
		/// </summary>
		private static void setStatusBarClientCountsThread()
		{
			int i = 0;
			DataTable intAC = new DataTable();
			frmMain.SelectedTabIndex selectedTabIndexCallback = null;
			try
			{
				try
				{
					if (!Config.g_blnExit)
					{
						// Later flags override earlier ones: with intAP and intPM both 1, i ends
						// as 3. If no flag is 1 but some flag is non-zero (say intBR is 2), i
						// stays 0.
						if (Config.intAP == 1)
						{
							i = 0;
						}
						if (Config.intBC == 1)
						{
							i = 1;
						}
						if (Config.intBR == 1)
						{
							i = 2;
						}
						if (Config.intPM == 1)
						{
							i = 3;
						}
						// Only when all four flags are zero is the category -1.
						if (Config.intAP == 0 && Config.intBC == 0 && Config.intBR == 0 && Config.intPM == 0)
						{
							i = -1;
						}
						selectedTabIndexCallback = new frmMain.SelectedTabIndex(frmMain.GetSelectedTabIndex);
						int intTabIndex = 0;
						// The tab index is fetched only when called off the UI thread; on the UI
						// thread intTabIndex stays 0, so the computer wording is used.
						if (Config.g_frmMain != null && Config.g_frmMain.tabCW.InvokeRequired)
						{
							intTabIndex = (int)Config.g_frmMain.tabCW.Invoke(selectedTabIndexCallback, new object[0]);
						}
						intAC = socketConsole.getClientCount(i);
						if (intAC != null)
						{
							// Each row overwrites the same two labels, so with several rows the
							// last one is what remains shown.
							for (int j = 0; j < intAC.Rows.Count; j++)
							{
								// Invoke blocks until the delegate has run, so the captured j is
								// read before the loop advances it.
								Config.g_frmMain.Invoke((MethodInvoker)delegate
								{
								// Tab 0 shows the per-computer columns; any other tab shows the
								// per-user columns.
								if (intTabIndex == 0)
								{
									Config.g_frmMain.statusConnectedClients.Text = string.Concat("  ", intAC.Rows[j]["ON_COUNT_PC"].ToString(), " Connected");
									Config.g_frmMain.statusDisconnectedClients.Text = string.Concat("  ", intAC.Rows[j]["OFF_COUNT_PC"].ToString(), " Not Connected");
								}
								else
								{
									// An empty value (a DBNull cell also gives "") is shown as 0
									// rather than as a blank count.
									if (intAC.Rows[j]["ON_COUNT_USER"].ToString() == "")
									{
										Config.g_frmMain.statusConnectedClients.Text = "  0 Active";
									}
									else
									{
										Config.g_frmMain.statusConnectedClients.Text = string.Concat("  ", intAC.Rows[j]["ON_COUNT_USER"].ToString(), " Active");
									}
									Config.g_frmMain.statusDisconnectedClients.Text = string.Concat("  ", intAC.Rows[j]["OFF_COUNT_USER"].ToString(), " Inactive");
								}
								});
							}
						}
					}
				}
				catch (Exception exception)
				{
					clsLogToFile.WriteFile(string.Concat(new object[] { Marshal.GetHRForException(exception), ": ", exception.Message, Environment.NewLine, exception.StackTrace }), clsLogToFile.LOGTYPE.bcLogError, true);
				}
			}
			finally
			{
				selectedTabIndexCallback = null;
			}
		}

		/// <summary>
		/// Deletes whatever is selected in the focused control after a Yes/No confirmation. For
		/// lists each selected item is handled on its own; for trees only the selected node is.
		/// </summary>
		private void delAGroup()
		{
			string strConfirmMessage;
			string strRefusedMessage;
			DataTable userIds = new DataTable();
			try
			{
				// Tab index 1 picks the user wording; any other index picks the computer wording.
				if (tabCW.SelectedIndex == 1)
				{
					strConfirmMessage = "Are you sure you want to delete the selected User(s)/Group(s)?";
					strRefusedMessage = "You cannot delete a logged on user.";
				}
				else
				{
					strConfirmMessage = "Are you sure you want to delete the selected Client(s)/Group(s)?";
					strRefusedMessage = "You cannot delete a connected computer.";
				}
				if (MessageBox.Show(strConfirmMessage, "BelreRix", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					// The focused control's Name decides the branch; the four names differ, so at
					// most one branch acts.
					if (this.ActiveControl.Name == "lvwPC")
					{
						bool blnPCDeleteRefused = false;
						foreach (ListViewItem lvwPC in this.lvwPC.SelectedItems)
						{
							if (lvwPC.ImageIndex == 1)
							{
								string strGroupTag = null;
								strGroupTag = lvwPC.Tag.ToString();
								// The item leaves the list and tree only after deleteGroup returns
								// true; a refused group delete leaves it in place with no message.
								if (frmMain.objNode.deleteGroup(lvwPC.Tag.ToString(), lvwPC.Text, this.tabCW.SelectedIndex))
								{
									lvwPC.Remove();
									// The group may sit at any depth, so the tree search starts at
									// the root node.
									this.TreeGroupDelete(this.trePC.Nodes[0], strGroupTag);
								}
							}
							else if (lvwPC.ImageIndex == 3 || lvwPC.ImageIndex == 4)
							{
								string strSystemTag = null;
								strSystemTag = lvwPC.Tag.ToString();
								// When the tab is not the user-mode tab, the entry is deleted as a
								// computer; otherwise as a user.
								if (this.tabCW.SelectedIndex != Config.g_intUserMode)
								{
									// Every user tied to the computer gets setUserStatus(id, true)
									// before deleteSystem, so these calls have already run even if
									// the delete is then refused.
									userIds = this.getUserIds(Convert.ToInt32(lvwPC.Tag));
									if (userIds != null)
									{
										for (int i = 0; i < userIds.Rows.Count; i++)
										{
											this.setUserStatus(Convert.ToInt32(userIds.Rows[i]["USER_ID"].ToString()), true);
										}
									}
									userIds.Clear();
									if (!frmMain.objNode.deleteSystem(lvwPC.Tag.ToString()))
									{
										blnPCDeleteRefused = true;
									}
									else
									{
										// Counts are refreshed after each successful computer or
										// user delete, not once per batch.
										setStatusBarClientCounts();
										lvwPC.Remove();
										this.TreeSystemDelete(this.trePC.Nodes[0], strSystemTag);
									}
								}
								else if (!frmMain.objNode.deleteUser(lvwPC.Tag.ToString()))
								{
									blnPCDeleteRefused = true;
								}
								else
								{
									setStatusBarClientCounts();
									lvwPC.Remove();
									this.TreeSystemDelete(this.trePC.Nodes[0], strSystemTag);
								}
							}
						}
						this.EnableMenuItems_MultiSelect();
						// One message covers however many deletes were refused in the batch.
						if (blnPCDeleteRefused)
						{
							MessageBox.Show(strRefusedMessage, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
							// Only when more than one item is still selected are they all
							// deselected; a single leftover stays selected.
							if (this.lvwPC.SelectedItems.Count > 1)
							{
								foreach (ListViewItem selectedItem in this.lvwPC.SelectedItems)
								{
									selectedItem.Selected = false;
								}
							}
						}
					}
					else if (this.ActiveControl.Name == "trePC")
					{
						// The root node can never be deleted; the return also skips the user-list
						// block below.
						if (this.trePC.SelectedNode == this.trePC.Nodes[0])
						{
							MessageBox.Show(string.Concat("You cannot delete the group '", this.trePC.Nodes[0].Text, "'."), Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
							return;
						}
						// Any node whose ImageIndex is not 3 or 4 is deleted as a group.
						if ((this.trePC.SelectedNode.ImageIndex == 3 ? false : this.trePC.SelectedNode.ImageIndex != 4))
						{
							if (frmMain.objNode.deleteGroup(this.trePC.SelectedNode.Tag.ToString(), this.trePC.SelectedNode.Text.ToString(), this.tabCW.SelectedIndex))
							{
								this.trePC.Nodes.Remove(this.trePC.SelectedNode);
							}
						}
						else if (this.tabCW.SelectedIndex != Config.g_intUserMode)
						{
							userIds = this.getUserIds(Convert.ToInt32(this.trePC.SelectedNode.Tag));
							if (userIds != null)
							{
								for (int i = 0; i < userIds.Rows.Count; i++)
								{
									this.setUserStatus(Convert.ToInt32(userIds.Rows[i]["USER_ID"].ToString()), true);
								}
							}
							if (frmMain.objNode.deleteSystem(this.trePC.SelectedNode.Tag.ToString()))
							{
								this.trePC.Nodes.Remove(this.trePC.SelectedNode);
								setStatusBarClientCounts();
							}
							else
							{
								MessageBox.Show(strRefusedMessage, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
							}
						}
						else if (frmMain.objNode.deleteUser(this.trePC.SelectedNode.Tag.ToString()))
						{
							this.trePC.Nodes.Remove(this.trePC.SelectedNode);
							setStatusBarClientCounts();
						}
						else
						{
							MessageBox.Show(strRefusedMessage, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						}
					}
					{
						// Unlike the lvwPC branch, this list branch sets no user statuses before
						// deleteSystem.
						if (this.ActiveControl.Name == "lvwUser")
						{
							bool blnUserDeleteRefused = false;
							foreach (ListViewItem lvwUser in this.lvwUser.SelectedItems)
							{
								if (lvwUser.ImageIndex == 1)
								{
									string strGroupTag = null;
									strGroupTag = lvwUser.Tag.ToString();
									if (frmMain.objNode.deleteGroup(lvwUser.Tag.ToString(), lvwUser.Text, this.tabCW.SelectedIndex))
									{
										lvwUser.Remove();
										this.TreeGroupDelete(this.treUser.Nodes[0], strGroupTag);
									}
								}
								else if (lvwUser.ImageIndex == 3 || lvwUser.ImageIndex == 4)
								{
									string strSystemTag = null;
									strSystemTag = lvwUser.Tag.ToString();
									if (this.tabCW.SelectedIndex != Config.g_intUserMode)
									{
										if (!frmMain.objNode.deleteSystem(lvwUser.Tag.ToString()))
										{
											blnUserDeleteRefused = true;
										}
										else
										{
											setStatusBarClientCounts();
											lvwUser.Remove();
											this.TreeSystemDelete(this.treUser.Nodes[0], strSystemTag);
										}
									}
									else if (!frmMain.objNode.deleteUser(lvwUser.Tag.ToString()))
									{
										blnUserDeleteRefused = true;
									}
									else
									{
										setStatusBarClientCounts();
										lvwUser.Remove();
										this.TreeSystemDelete(this.treUser.Nodes[0], strSystemTag);
									}
								}
							}
							this.EnableMenuItems_MultiSelect();
							if (blnUserDeleteRefused)
							{
								MessageBox.Show(strRefusedMessage, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
								if (this.lvwUser.SelectedItems.Count > 1)
								{
									foreach (ListViewItem listViewItem in this.lvwUser.SelectedItems)
									{
										listViewItem.Selected = false;
									}
								}
							}
						}
						else if (this.ActiveControl.Name == "treUser")
						{
							// Same root guard as trePC: the user tree's first node stays.
							if (this.treUser.SelectedNode == this.treUser.Nodes[0])
							{
								MessageBox.Show(string.Concat("You cannot delete the group '", this.treUser.Nodes[0].Text, "'."), Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
								return;
							}
							if ((this.treUser.SelectedNode.ImageIndex == 3 ? false : this.treUser.SelectedNode.ImageIndex != 4))
							{
								if (frmMain.objNode.deleteGroup(this.treUser.SelectedNode.Tag.ToString(), this.treUser.SelectedNode.Text.ToString(), this.tabCW.SelectedIndex))
								{
									this.treUser.Nodes.Remove(this.treUser.SelectedNode);
								}
							}
							else if (this.tabCW.SelectedIndex != Config.g_intUserMode)
							{
								if (frmMain.objNode.deleteSystem(this.treUser.SelectedNode.Tag.ToString()))
								{
									this.treUser.Nodes.Remove(this.treUser.SelectedNode);
									setStatusBarClientCounts();
								}
								else
								{
									MessageBox.Show(strRefusedMessage, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
								}
							}
							else if (frmMain.objNode.deleteUser(this.treUser.SelectedNode.Tag.ToString()))
							{
								this.treUser.Nodes.Remove(this.treUser.SelectedNode);
								setStatusBarClientCounts();
							}
							else
							{
								MessageBox.Show(strRefusedMessage, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
							}
						}
					}
				}
			}
			catch (Exception exception)
			{
				clsLogToFile.WriteFile(string.Concat(new object[] { Marshal.GetHRForException(exception), ": ", exception.Message, Environment.NewLine, exception.StackTrace }), clsLogToFile.LOGTYPE.bcLogError, true);
			}
		}

		/// <summary>
		/// Runs the USER_GET_IDS stored procedure for one computer id; callers read the USER_ID
		/// column. On an exception it logs and returns the empty table made at the start, so the
		/// callers' loops run zero times.
		/// </summary>
		public DataTable getUserIds(int intComp)
		{
			DataTable dataTable = new DataTable();
			EvnoLor.ExecuteQueries executeQuery = null;
			obviTor obviTor = null;
			try
			{
				try
				{
					executeQuery = new EvnoLor.ExecuteQueries();
					obviTor = new obviTor();
					obviTor.InsertParam("@COMPUTER_ID", Convert.ToString(intComp));
					dataTable = executeQuery.SearchStoredProcedureDataTable("USER_GET_IDS", obviTor);
				}
				catch (Exception exception)
				{
					clsLogToFile.WriteFile(string.Concat(new object[] { Marshal.GetHRForException(exception), ": ", exception.Message, "\r\n", exception.StackTrace }), clsLogToFile.LOGTYPE.bcLogError, true);
				}
			}
			finally
			{
				executeQuery = null;
				obviTor = null;
			}
			return dataTable;
		}

		/// <summary>
		/// Depth-first search from NodetoDEL for a node whose Tag string equals TagName and whose
		/// ImageIndex is 1 or 3. A match is removed with its subtree and is not searched below,
		/// while its siblings are still searched. An empty TagName does nothing.
		/// </summary>
		private void TreeGroupDelete(TreeNode NodetoDEL, string TagName)
		{
			try
			{
				if (TagName != "")
				{
					if (NodetoDEL.Tag.ToString() == TagName && (NodetoDEL.ImageIndex == 3 || NodetoDEL.ImageIndex == 1))
					{
						NodetoDEL.Remove();
					}
					else
					{
						foreach (TreeNode node in NodetoDEL.Nodes)
						{
							this.TreeGroupDelete(node, TagName);
						}
					}
				}
			}
			catch (Exception exception)
			{
				clsLogToFile.WriteFile(string.Concat(new object[] { Marshal.GetHRForException(exception), ": ", exception.Message, Environment.NewLine, exception.StackTrace }), clsLogToFile.LOGTYPE.bcLogError, true);
			}
		}

		/// <summary>
		/// Same search as TreeGroupDelete but it matches ImageIndex 3 or 4, so a group node
		/// (ImageIndex 1) tagged "12" survives when a computer tagged "12" is removed.
		/// </summary>
		private void TreeSystemDelete(TreeNode NodetoDEL, string TagName)
		{
			try
			{
				if (TagName != "")
				{
					if (NodetoDEL.Tag.ToString() == TagName && (NodetoDEL.ImageIndex == 3 || NodetoDEL.ImageIndex == 4))
					{
						NodetoDEL.Remove();
					}
					else
					{
						foreach (TreeNode node in NodetoDEL.Nodes)
						{
							this.TreeSystemDelete(node, TagName);
						}
					}
				}
			}
			catch (Exception exception)
			{
				clsLogToFile.WriteFile(string.Concat(new object[] { Marshal.GetHRForException(exception), ": ", exception.Message, Environment.NewLine, exception.StackTrace }), clsLogToFile.LOGTYPE.bcLogError, true);
			}
		}

		/// <summary>
		/// Gates delAGroup by operator rights: operator id 0 or any operator type other than 1 may
		/// always delete. Type 1 needs intCreateGroup non-zero, and even then only a tree selection
		/// whose node is not ImageIndex 5 or 6 is deleted; a focused list view does nothing.
		/// </summary>
		private void mnuManageDelete_Click(object sender, EventArgs e)
		{
			try
			{
				if (OperatorConfig.MainOperations.g_intOperatorID != 0)
				{
					if (OperatorConfig.MainOperations.g_intOperatorType != 1)
					{
						this.delAGroup();
					}
					else if (OperatorConfig.CWOperations.intCreateGroup != 0)
					{
						if (this.ActiveControl.Name == "trePC")
						{
							if ((this.trePC.SelectedNode.ImageIndex == 5 ? false : this.trePC.SelectedNode.ImageIndex != 6))
							{
								this.delAGroup();
							}
						}
						else if (this.ActiveControl.Name == "treUser")
						{
							if ((this.treUser.SelectedNode.ImageIndex == 5 ? false : this.treUser.SelectedNode.ImageIndex != 6))
							{
								this.delAGroup();
							}
						}
					}
				}
				else
				{
					this.delAGroup();
				}
			}
			catch (Exception exception1)
			{
				Exception exception = exception1;
				clsLogToFile.WriteFile(string.Concat(new object[] { Marshal.GetHRForException(exception), ": ", exception.Message, Environment.NewLine, exception.StackTrace }), clsLogToFile.LOGTYPE.bcLogError, true);
				// For this one HRESULT the user is told the item is gone and the console is
				// reloaded through menuRefresh; any other error just shows its message.
				if (Marshal.GetHRForException(exception) == -2147467262)
				{
					MessageBox.Show("The group/computer you are trying to access is removed. Press OK to refresh the console.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Hand);
					menuRefresh();
				}
				else
				{
					MessageBox.Show(exception.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
			}
		}

		/// <summary>
		/// Nodes with ImageIndex 5 or 6 return before the permission check, so their editing is
		/// never cancelled here. For the restricted operator (type 1 without intCreateGroup),
		/// EndEdit(true) cancels the edit. The check reads SelectedNode, not e.Node.
		/// </summary>
		private void trePC_BeforeLabelEdit(object sender, NodeLabelEditEventArgs e)
		{
			try
			{
				if (this.trePC.SelectedNode.ImageIndex == 5 || this.trePC.SelectedNode.ImageIndex == 6)
				{
					return;
				}
				if (OperatorConfig.MainOperations.g_intOperatorID != 0 && OperatorConfig.MainOperations.g_intOperatorType == 1 && OperatorConfig.CWOperations.intCreateGroup == 0)
				{
					e.Node.EndEdit(true);
					return;
				}
			}
			catch (Exception exception1)
			{
				Exception exception = exception1;
				clsLogToFile.WriteFile(string.Concat(new object[] { Marshal.GetHRForException(exception), ": ", exception.Message, Environment.NewLine, exception.StackTrace }), clsLogToFile.LOGTYPE.bcLogError, true);
				MessageBox.Show(exception.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// Moves Tnd to its alphabetical place among adjacent siblings of the same kind by stepping
		/// backward or forward from its current index, then makes sure the matching node is
		/// selected.
		/// </summary>
		public static void setNodePosition(TreeView tv, TreeNode Tnd)
		{
			TreeNode parent = null;
			int intCompare = 0;
			int intType = 0;
			try
			{
				// Fixes the culture used by the CompareTo calls below; the assignment stays on the
				// calling thread, which is the UI thread when called through Invoke.
				Thread.CurrentThread.CurrentCulture = Config.g_cENGLISHCULTURE;
				// A node tagged "1" or "2" uses itself as the collection to reorder instead of its
				// parent.
				if ((Tnd.Tag.ToString() == "1" ? true : Tnd.Tag.ToString() == "2"))
				{
					parent = Tnd;
				}
				else
				{
					parent = Tnd.Parent;
				}
				// Kind 0 is ImageIndex 1 and kind 1 is 3 or 4; any other image leaves kind 0.
				if (Tnd.ImageIndex == 1)
				{
					intType = 0;
				}
				else if ((Tnd.ImageIndex == 3 ? true : Tnd.ImageIndex == 4))
				{
					intType = 1;
				}
				// Backward case. Example: groups A, C, D with Tnd "B" at index 3: D and C are
				// greater, at i=0 A is not, so Tnd moves to index 1, giving A, B, C, D.
				if (Tnd.PrevNode != null && frmMain.CheckImageIndex(intType, Tnd, Tnd.PrevNode) && Tnd.Text.CompareTo(Tnd.PrevNode.Text) < 0)
				{
					for (int i = Tnd.Index - 1; i != -1 && parent.Nodes[i] != null; i--)
					{
						if (intType == 1 && (parent.Nodes[i].ImageIndex == 3 || parent.Nodes[i].ImageIndex == 4) || intType == 0 && parent.Nodes[i].ImageIndex == 1)
						{
							intCompare = Tnd.Text.CompareTo(parent.Nodes[i].Text);
							if (intCompare >= 0)
							{
								parent.Nodes.Remove(Tnd);
								parent.Nodes.Insert(i + 1, Tnd);
								break;
							}
							// Reaching index 0 with every same-kind node still greater puts Tnd
							// first.
							if (parent.Nodes[i] == null || i != 0)
							{
								continue;
							}
							parent.Nodes.Remove(Tnd);
							parent.Nodes.Insert(i, Tnd);
							break;
						}
						// A node of another kind marks a boundary: Tnd is placed right after it
						// and moves no further.
						if (parent.Nodes[i] != null)
						{
							parent.Nodes.Remove(Tnd);
							parent.Nodes.Insert(i + 1, Tnd);
							break;
						}
					}
				}
				else if (Tnd.NextNode != null && frmMain.CheckImageIndex(intType, Tnd, Tnd.NextNode) && Tnd.Text.CompareTo(Tnd.NextNode.Text) > 0)
				{
					// Forward case. Example: Tnd "E" at 0, then C, D, F: at count 3 F is not
					// smaller, and removing Tnd shifts F to 2, so inserting at count - 1 gives C,
					// D, E, F.
					int index = Tnd.Index + 1;
					if (parent.Nodes.Count > 0)
					{
						for (int count = index; count != parent.Nodes.Count; count++)
						{
							if (intType == 1 && (parent.Nodes[count].ImageIndex == 3 || parent.Nodes[count].ImageIndex == 4) || intType == 0 && parent.Nodes[count].ImageIndex == 1)
							{
								intCompare = Tnd.Text.CompareTo(parent.Nodes[count].Text);
								if (intCompare <= 0)
								{
									parent.Nodes.Remove(Tnd);
									parent.Nodes.Insert(count - 1, Tnd);
									break;
								}
								// Only the last sibling, when it is of the same kind and still
								// smaller, sends Tnd to the end (index count after the removal).
								if (count != parent.Nodes.Count - 1 || !frmMain.CheckImageIndex(intType, parent.Nodes[count], Tnd))
								{
									continue;
								}
								parent.Nodes.Remove(Tnd);
								parent.Nodes.Insert(count, Tnd);
								break;
							}
							// A node of another kind stops the forward scan with Tnd placed just
							// before it.
							parent.Nodes.Remove(Tnd);
							parent.Nodes.Insert(count - 1, Tnd);
							break;
						}
					}
				}
				// Tag is compared with == on object, which is reference equality, so only the very
				// same Tag object counts as a match.
				if (!frmMain.CheckImageIndex(intType, tv.SelectedNode, Tnd) || tv.SelectedNode.Text != Tnd.Text || tv.SelectedNode.Tag != Tnd.Tag)
				{
					if (parent != null)
					{
						foreach (TreeNode node in parent.Nodes)
						{
							if (frmMain.CheckImageIndex(intType, node, Tnd) && node.Text == Tnd.Text && node.Tag == Tnd.Tag)
							{
								tv.SelectedNode = node;
								break;
							}
						}
					}
				}
			}
			catch (Exception exception1)
			{
				Exception exception = exception1;
				clsLogToFile.WriteFile(string.Concat(new object[] { Marshal.GetHRForException(exception), ": ", exception.Message, Environment.NewLine, exception.StackTrace }), clsLogToFile.LOGTYPE.bcLogError, true);
				MessageBox.Show(exception.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// True only when both nodes are of the kind intType names: 0 needs ImageIndex 1 on both, 1
		/// needs 3 or 4 on both. Any other intType gives false, as does an exception such as a null
		/// node.
		/// </summary>
		public static bool CheckImageIndex(int intType, TreeNode Tnode, TreeNode NextTNode)
		{
			bool blnSameKind = false;
			try
			{
				if (intType != 0)
				{
					if (intType == 1)
					{
						if ((Tnode.ImageIndex == 3 ? true : Tnode.ImageIndex == 4))
						{
							if ((NextTNode.ImageIndex == 3 ? true : NextTNode.ImageIndex == 4))
							{
								blnSameKind = true;
							}
						}
					}
				}
				else if (Tnode.ImageIndex == 1 && NextTNode.ImageIndex == 1)
				{
					blnSameKind = true;
				}
			}
			catch (Exception exception)
			{
				clsLogToFile.WriteFile(string.Concat(new object[] { Marshal.GetHRForException(exception), ": ", exception.Message, Environment.NewLine, exception.StackTrace }), clsLogToFile.LOGTYPE.bcLogError, true);
			}
			return blnSameKind;
		}

		/// <summary>
		/// Builds a new collection by repeatedly taking the smallest-text node of the wanted kind
		/// out of tnc. Nodes are moved, not copied, so tnc ends empty.
		/// </summary>
		public static TreeNodeCollection getSorted(TreeNodeCollection tnc, int intType)
		{
			// The result collection belongs to a throwaway node, because a TreeNodeCollection
			// cannot be created on its own.
			TreeNodeCollection nodes = new TreeNode().Nodes;
			TreeNode tnParked = new TreeNode();
			try
			{
				while (tnc.Count > 0)
				{
					TreeNode tnSmallest = null;
					string strSmallest = "";
					foreach (TreeNode tncs in tnc)
					{
						if (intType == 0)
						{
							// A node of another kind is parked and ends the pass at once; the
							// smallest node found earlier in that pass is still moved below.
							if (tncs.ImageIndex != 1)
							{
								tnc.Remove(tncs);
								tnParked.Nodes.Add(tncs);
								break;
							}
							else if (((strSmallest == "" ? false : tncs.Text.CompareTo(strSmallest) <= 0) ? true : strSmallest == ""))
							{
								tnSmallest = tncs;
								strSmallest = tncs.Text;
							}
						}
						else if (intType == 1)
						{
							if ((tncs.ImageIndex == 3 ? false : tncs.ImageIndex != 4))
							{
								tnc.Remove(tncs);
								tnParked.Nodes.Add(tncs);
								break;
							}
							else if (strSmallest == "" || tncs.Text.CompareTo(strSmallest) <= 0)
							{
								tnSmallest = tncs;
								strSmallest = tncs.Text;
							}
						}
					}
					// A pass that only parked a node still reaches this line with tnSmallest null.
					if (tnSmallest != null)
					{
						tnc.Remove(tnSmallest);
						nodes.Add(tnSmallest);
					}
				}
				// Parked nodes are appended after the sorted ones only for type 0; for type 1 they
				// stay under tnParked and are left out of the result.
				if (intType == 0)
				{
					foreach (TreeNode node in tnParked.Nodes)
					{
						nodes.Add(node);
					}
				}
			}
			catch (Exception exception)
			{
				clsLogToFile.WriteFile(string.Concat(new object[] { Marshal.GetHRForException(exception), ": ", exception.Message, Environment.NewLine, exception.StackTrace }), clsLogToFile.LOGTYPE.bcLogError, true);
				MessageBox.Show(exception.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			return nodes;
		}

		/// <summary>
		/// Runs on a worker thread started with the node as its argument. Invoke runs
		/// setNodePosition on trePC's UI thread and blocks until it finishes. myDelegate is the
		/// same field sortAndSelectUser uses, and it is cleared in the finally block.
		/// </summary>
		public void sortAndSelect(object tnode)
		{
			try
			{
				this.myDelegate = new frmMain.DoSortTreeView(frmMain.setNodePosition);
				if (this.trePC != null)
				{
					this.trePC.Invoke(this.myDelegate, new object[] { this.trePC, (TreeNode)tnode });
				}
			}
			catch (Exception exception1)
			{
				Exception exception = exception1;
				clsLogToFile.WriteFile(string.Concat(new object[] { Marshal.GetHRForException(exception), ": ", exception.Message, Environment.NewLine, exception.StackTrace }), clsLogToFile.LOGTYPE.bcLogError, true);
			}
			finally
			{
				this.myDelegate = null;
			}
		}

		/// <summary>
		/// Same as sortAndSelect but reorders treUser.
		/// </summary>
		public void sortAndSelectUser(object tnode)
		{
			try
			{
				this.myDelegate = new frmMain.DoSortTreeView(frmMain.setNodePosition);
				if (this.treUser != null)
				{
					this.treUser.Invoke(this.myDelegate, new object[] { this.treUser, (TreeNode)tnode });
				}
			}
			catch (Exception exception1)
			{
				Exception exception = exception1;
				clsLogToFile.WriteFile(string.Concat(new object[] { Marshal.GetHRForException(exception), ": ", exception.Message, Environment.NewLine, exception.StackTrace }), clsLogToFile.LOGTYPE.bcLogError, true);
			}
			finally
			{
				this.myDelegate = null;
			}
		}

		/// <summary>
		/// Validates a renamed trePC node and saves it through objNode as a group or computer name.
		/// Any rejection sets CancelEdit so the old label stays.
		/// </summary>
		private void trePC_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
		{
			try
			{
				if (this.trePC.SelectedNode != null)
				{
					// Nodes with ImageIndex 5 or 6 are neither validated nor saved; only menu
					// items for case 5 are disabled.
					if ((this.trePC.SelectedNode.ImageIndex == 5 ? true : this.trePC.SelectedNode.ImageIndex == 6))
					{
						this.DisableMenuitems(5);
						return;
					}
				}
				// The restricted operator returns without saving, matching the cancel in
				// trePC_BeforeLabelEdit.
				if (OperatorConfig.MainOperations.g_intOperatorID != 0 && OperatorConfig.MainOperations.g_intOperatorType == 1 && OperatorConfig.CWOperations.intCreateGroup == 0)
				{
					return;
				}
				// Label is null when the edit was cancelled, and then nothing is checked or saved.
				if (e.Label != null)
				{
					if (e.Label.Trim().Length == 0)
					{
						MessageBox.Show("Please enter a valid group/computer name.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						e.CancelEdit = true;
						return;
					}
					else if (e.Label.IndexOfAny(Config.g_anyOfGroup) != -1)
					{
						MessageBox.Show("Group/computer name contains characters which are not allowed. Characters which are not allowed include `~!@%^&*©®\\|;:'<.>/?,\"", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						e.CancelEdit = true;
						return;
					}
					else if (!frmMain.objNode.checkLabelLength(e.Label.Trim()))
					{
						MessageBox.Show("The group/computer name should be less than 30 characters.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						e.CancelEdit = true;
						return;
					}
					else if ((e.Node.ImageIndex == 3 ? false : e.Node.ImageIndex != 4))
					{
						// A false result is reported as a duplicate group name.
						if (!frmMain.objNode.editGroupName(e.Label.Trim(), e.Node.Tag.ToString(), this.tabCW.SelectedIndex))
						{
							MessageBox.Show("The specified group name already exists. Please enter a different group name.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
							e.CancelEdit = true;
						}
						else
						{
							this.editListGroupName(e.Label.Trim());
							if (e.Label != null)
							{
								TreeNode parent = e.Node.Parent;
								// A node with no parent is saved but neither relabelled nor
								// re-sorted here.
								if (parent != null)
								{
									if (e.Node != null)
									{
										e.Node.Text = e.Label;
										e.Node.EndEdit(true);
										e.Node.Text = e.Label.Trim();
										// The queued Invoke in sortAndSelect can run only when the
										// UI thread processes messages, which is after this
										// handler returns and the edit has ended.
										Thread thread = new Thread(new ParameterizedThreadStart(this.sortAndSelect));
										thread.Start(e.Node);
									}
								}
							}
						}
					}
					else if (!frmMain.objNode.editSystemName(e.Label.Trim(), e.Node.Tag.ToString()))
					{
						MessageBox.Show("The specified computer already exists.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						e.CancelEdit = true;
					}
					else
					{
						// Cancelling the edit leaves the label to the explicit Text assignment
						// below, which stores the trimmed name.
						e.CancelEdit = true;
						e.Node.Text = e.Label.Trim();
						// Reloads lvwPC from the parent group's tag, so this branch expects the
						// computer node to have a parent.
						frmMain.objNode.FillList(this.lvwPC, e.Node.Parent.Tag.ToString(), e.Node.Tag.ToString(), this.tabCW.SelectedIndex);
						if (e.Node != null)
						{
							Thread thread1 = new Thread(new ParameterizedThreadStart(this.sortAndSelect));
							thread1.Start(e.Node);
						}
						this.trePC.Focus();
					}
				}
			}
			catch (Exception exception1)
			{
				Exception exception = exception1;
				clsLogToFile.WriteFile(string.Concat(new object[] { Marshal.GetHRForException(exception), ": ", exception.Message, Environment.NewLine, exception.StackTrace }), clsLogToFile.LOGTYPE.bcLogError, true);
				// Same handling as the Delete menu: this HRESULT triggers a message and a console
				// refresh.
				if (Marshal.GetHRForException(exception) == -2147467262)
				{
					MessageBox.Show("The group/computer you are trying to access is removed. Press OK to refresh the console.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Hand);
					menuRefresh();
				}
				else
				{
					MessageBox.Show(exception.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
			}
		}

		private void editListGroupName(string strGpName)
		{
			try
			{
				foreach (ListViewItem lvwPC in this.lvwPC.Items)
				{
					int count = lvwPC.SubItems.Count;
				}
			}
			catch (Exception exception)
			{
				clsLogToFile.WriteFile(string.Concat(new object[] { Marshal.GetHRForException(exception), ": ", exception.Message, Environment.NewLine, exception.StackTrace }), clsLogToFile.LOGTYPE.bcLogError, true);
			}
		}

		/// <summary>
		/// Operator id 0 and any operator type other than 1 may not rename nodes with ImageIndex 3
		/// or 4. The restricted type 1 operator (intCreateGroup 0) may not rename nodes with
		/// ImageIndex 0, 1 or 2. A type 1 operator with intCreateGroup may rename any node.
		/// </summary>
		private void treUser_BeforeLabelEdit(object sender, NodeLabelEditEventArgs e)
		{
			try
			{
				if (OperatorConfig.MainOperations.g_intOperatorID == 0)
				{
					if (e.Node != null)
					{
						if ((e.Node.ImageIndex == 3 ? true : e.Node.ImageIndex == 4))
						{
							e.Node.EndEdit(true);
							return;
						}
					}
				}
				else if (OperatorConfig.MainOperations.g_intOperatorType != 1)
				{
					if (e.Node != null)
					{
						if ((e.Node.ImageIndex == 3 ? true : e.Node.ImageIndex == 4))
						{
							e.Node.EndEdit(true);
							return;
						}
					}
				}
				else if (OperatorConfig.CWOperations.intCreateGroup == 0)
				{
					if (e.Node != null)
					{
						if (e.Node.ImageIndex == 0 || e.Node.ImageIndex == 1 || e.Node.ImageIndex == 2)
						{
							e.Node.EndEdit(true);
							return;
						}
					}
				}
			}
			catch (Exception exception1)
			{
				Exception exception = exception1;
				clsLogToFile.WriteFile(string.Concat(new object[] { Marshal.GetHRForException(exception), ": ", exception.Message, Environment.NewLine, exception.StackTrace }), clsLogToFile.LOGTYPE.bcLogError, true);
				MessageBox.Show(exception.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}
	}
}
