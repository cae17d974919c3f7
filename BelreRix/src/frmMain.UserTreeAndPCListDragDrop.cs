/*
 * Handles drag-and-drop, keyboard and focus events for the treUser tree and the lvwPC list inside
 * frmMain. A drag starts in an ItemDrag handler, which packs either one TreeNode or an array of
 * selected ListViewItems into the drag data. DragEnter then sets the Move effect, DragOver
 * highlights the hovered target, and GiveFeedback shows the Cur or Cur2 cursor. DragDrop asks
 * objNode.DragNode to perform each move, updates the matching tree and list, and sends a refresh
 * message over socketConsole for moved nodes with image 3 or 4. The handlers share the form fields
 * blnDrag, m_SelNode, nodMyNode, myitem, Cur and Cur2, and the drop handlers release the cursors
 * with DestroyIcon. Most handlers log exceptions with their HRESULT through clsLogToFile; for one
 * specific HRESULT they tell the user the item was removed and call menuRefresh.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using CSharpCustomTabControl;
using ListViewSorter;

namespace BelreRix
{
	public partial class frmMain : Form
	{
		#region treUser Methods

		/// <summary>
		/// Completes a drop on treUser. A single TreeNode is moved directly, while an array of
		/// ListViewItems is first resolved to tree nodes by tag and then moved one by one. The tree
		/// changes only when objNode.DragNode returns true. Drops on empty space and drops onto
		/// nodes with image 3 or 4 change nothing.
		/// </summary>
		private void treUser_DragDrop(System.Object sender, System.Windows.Forms.DragEventArgs e)
		{
			try
			{
				if (treUser.SelectedNode != null)
				{
					// This test comes before any cleanup, so with image 5 or 6 selected the drag
					// flag and cursors are left as they are. The finally block still re-enables
					// flpMainPanel, because a return inside try runs it.
					if (treUser.SelectedNode.ImageIndex == 5 || treUser.SelectedNode.ImageIndex == 6)
					{
						return;
					}
				}
				// The flag is cleared and the cursors are released before the format check, so
				// they are freed even when that check returns early.
				blnDrag = false;

				//destroy the cursor
				if (!(Cur == null))
				{
					// DestroyIcon frees the native handle behind the cursor, and the field is then
					// nulled so a later drop does not destroy the same handle twice.
					DestroyIcon(Cur.Handle);
					Cur = null;
				}
				if (!(Cur2 == null))
				{
					// Cur2 holds a handle made by GetHicon in lvwPC_ItemDrag, so it is released
					// here the same way.
					DestroyIcon(Cur2.Handle);
					Cur2 = null;
				}
				// Forgets the hover target recorded by treUser_DragOver.
				nodMyNode = null;
				int interCount = 0;
				// Accepts only the two formats produced by the ItemDrag handlers: a TreeNode
				// stored under its full type name, and the ListViewItem array stored under the
				// custom format string.
				if (!e.Data.GetDataPresent("System.Windows.Forms.TreeNode", true) && !e.Data.GetDataPresent("System.Windows.Forms.ListViewItem()", true))
				{
					return;
				}
				TreeView tv = (TreeView) sender;

				// e.X and e.Y are screen coordinates, so they are converted to client coordinates
				// before hit-testing; GetNodeAt returns null over empty space.
				Point pt = tv.PointToClient(new Point(e.X, e.Y));
				TreeNode destinationNode = tv.GetNodeAt(pt.X, pt.Y);
				// Restores the selection saved in treUser_DragEnter, because DragOver moved
				// SelectedNode onto each hovered node. Calls below that read SelectedNode
				// therefore see the original selection.
				treUser.SelectedNode = m_SelNode;
				if (destinationNode != null)
				{
					int dtag = Convert.ToInt32(destinationNode.Tag);
					// Nodes with image 3 or 4 never receive drops; only nodes with other images
					// act as containers.
					if (destinationNode.ImageIndex != 3 && destinationNode.ImageIndex != 4)
					{
						if (e.Data.GetDataPresent("System.Windows.Forms.TreeNode", true))
						{
							//Single Node Drag-Drop
							TreeNode n = (TreeNode) e.Data.GetData("System.Windows.Forms.TreeNode");
							// Skips a move onto the node's current parent and any pair for which
							// CheckChild returns true. A skipped single drop ends with no change.
							if (n.Parent != destinationNode && !CheckChild(n, destinationNode))
							{
								// Image 1 calls DragNode with true, and image 3 or 4 calls it with
								// false. Any other image leaves dboolG false, so the node is not
								// moved.
								bool dboolG = false;
								if (n.ImageIndex == 1)
								{
									dboolG = objNode.DragNode(n.Tag.ToString(), destinationNode.Tag.ToString(), true, tabCW.SelectedIndex);
								}
								else if (n.ImageIndex == 3 || n.ImageIndex == 4)
								{
									dboolG = objNode.DragNode(n.Tag.ToString(), destinationNode.Tag.ToString(), false, tabCW.SelectedIndex);
								}
								if (dboolG)
								{
									// The node is detached first because a TreeNode can belong to
									// only one collection, and inserting it while still attached
									// throws.
									n.Remove();

									//Fix to bring System Node on top
									destinationNode.Nodes.Insert(objNode.getFirstSystemIndex(destinationNode), n);
									interCount++;
									// This is called with the selection restored above, not with
									// the destination node.
									selectedView(treUser.SelectedNode);

									treUser.Focus();


									//Send Refresh Data
									if (n.ImageIndex == 3 || n.ImageIndex == 4)
									{
										// Only moved nodes with image 3 or 4 trigger a refresh
										// message, built from the destination tag, the moved
										// node's tag, the Normal refresh type and the active tab
										// index.
										socketConsole.Send(Config.g_sktConsole, getRefreshData(destinationNode.Tag.ToString(), n.Tag.ToString(), socketConsole.g_CWrefreshType.Normal, tabCW.SelectedIndex));
									}
								}
								// Returns after the first DragNode attempt whether or not it
								// succeeded; the finally block still runs.
								return;
							}
						}
						else if (e.Data.GetDataPresent("System.Windows.Forms.ListViewItem()", true))
						{
							//Multiple Drag Drop
							ListViewItem[] lvw = (ListViewItem[]) e.Data.GetData("System.Windows.Forms.ListViewItem()");
							// Each dragged item is handled on its own, so a skipped or failed item
							// does not stop the rest.
							foreach (ListViewItem i in lvw)
							{
								// Pumps pending window messages between items so the form keeps
								// repainting during a long multi-item drop.
								Application.DoEvents();
								TreeNode n;
								if (i.ImageIndex == 3 || i.ImageIndex == 4)
								{
									// The tree node is found by searching from the root with the
									// item's tag: image 3 or 4 uses GetTreenodeComputer, and any
									// other image uses GetTreenodeGroup.
									n = GetTreenodeComputer(treUser.Nodes[0], i.Tag.ToString());
								}
								else
								{
									n = GetTreenodeGroup(treUser.Nodes[0], i.Tag.ToString());
								}
								// Items whose tag finds no tree node are skipped.
								if (n != null)
								{
									if (n.Parent != destinationNode && !CheckChild(n, destinationNode))
									{
										bool dboolG = false;
										// Uses the same image rule as the single-node path, but
										// reads the list item's image rather than the tree node's.
										if (i.ImageIndex == 1)
										{
											dboolG = objNode.DragNode(n.Tag.ToString(), destinationNode.Tag.ToString(), true, tabCW.SelectedIndex);
										}
										else if (i.ImageIndex == 3 || i.ImageIndex == 4)
										{
											dboolG = objNode.DragNode(n.Tag.ToString(), destinationNode.Tag.ToString(), false, tabCW.SelectedIndex);
										}
										if (dboolG)
										{
											// The item leaves lvwUser only after DragNode
											// succeeds, which keeps the list in step with each
											// accepted move.
											lvwUser.Items.Remove(i);
											n.Remove();

											//Fix to bring System Node on top
											destinationNode.Nodes.Insert(objNode.getFirstSystemIndex(destinationNode), n);
											treUser.Focus();
											if (n.ImageIndex == 3 || n.ImageIndex == 4)
											{
												socketConsole.Send(Config.g_sktConsole, getRefreshData(destinationNode.Tag.ToString(), n.Tag.ToString(), socketConsole.g_CWrefreshType.Normal, tabCW.SelectedIndex));
											}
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
				// The log line holds the HRESULT, the message and the stack trace. The same
				// HRESULT then chooses between the removed-item prompt and a plain error box.
				clsLogToFile.WriteFile($"{Marshal.GetHRForException(ex)}: {ex.Message}{Environment.NewLine}{ex.StackTrace}", clsLogToFile.LOGTYPE.bcLogError, true);
				if (Marshal.GetHRForException(ex) == -2147467262)
				{
					MessageBox.Show("The group/computer you are trying to access is removed. Press OK to refresh the console.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
					// MessageBox.Show blocks, so menuRefresh runs only after the user presses OK.
					menuRefresh();
				}
				else
				{
					MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
			finally
			{
				//Enable the main panel again
				flpMainPanel.Enabled = true;
			}
		}

		/// <summary>
		/// Starts a drag over treUser. It sets the effect to Move for either accepted format and to
		/// None otherwise. It also saves the current selection in m_SelNode, so DragDrop and
		/// DragLeave can restore it after DragOver has moved it.
		/// </summary>
		private void treUser_DragEnter(System.Object sender, System.Windows.Forms.DragEventArgs e)
		{
			try
			{
				if (treUser.SelectedNode != null)
				{
					// With image 5 or 6 selected, the handler returns without touching e.Effect or
					// blnDrag.
					if (treUser.SelectedNode.ImageIndex == 5 || treUser.SelectedNode.ImageIndex == 6)
					{
						return;
					}
				}
				blnDrag = true;
				treUser.Select();
				if (e.Data.GetDataPresent("System.Windows.Forms.TreeNode", true))
				{
					// For drags started in treUser_ItemDrag this is the dragged node, because that
					// handler selects it before calling DoDragDrop.
					m_SelNode = treUser.SelectedNode;
					//This is Single Drag-Drop
					e.Effect = DragDropEffects.Move;
					blnDrag = true;
				}
				else if (e.Data.GetDataPresent("System.Windows.Forms.ListViewItem()", true))
				{
					//This is multiselect Drag and Drop in TreeView
					e.Effect = DragDropEffects.Move;
					blnDrag = true;
					m_SelNode = treUser.SelectedNode;
				}
				else
				{
					// Any other data is refused, and DragOver returns at once while the effect is
					// None.
					e.Effect = DragDropEffects.None;
				}
			}
			catch (System.Exception ex)
			{
				clsLogToFile.WriteFile($"{Marshal.GetHRForException(ex)}: {ex.Message}{Environment.NewLine}{ex.StackTrace}", clsLogToFile.LOGTYPE.bcLogError, true);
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
		/// Runs when the pointer leaves treUser without dropping. It restores the selection saved
		/// in DragEnter and clears blnDrag; errors here are only logged.
		/// </summary>
		private void treUser_DragLeave(System.Object sender, System.EventArgs e)
		{
			try
			{
				if (treUser.SelectedNode != null)
				{
					if (treUser.SelectedNode.ImageIndex == 5 || treUser.SelectedNode.ImageIndex == 6)
					{
						return;
					}
				}
				treUser.SelectedNode = m_SelNode;
				blnDrag = false;
			}
			catch (System.Exception ex)
			{
				clsLogToFile.WriteFile($"{Marshal.GetHRForException(ex)}: {ex.Message}{Environment.NewLine}{ex.StackTrace}", clsLogToFile.LOGTYPE.bcLogError, true);
			}
		}

		/// <summary>
		/// Tracks the pointer during a drag over treUser. It selects the hovered node only when a
		/// drop there would be accepted, so the highlight previews the target.
		/// </summary>
		private void treUser_DragOver(System.Object sender, System.Windows.Forms.DragEventArgs e)
		{
			try
			{
				// DragEnter sets None for unsupported data, so such drags never move the
				// selection.
				if (e.Effect == DragDropEffects.None)
				{
					return;
				}
				if (!e.Data.GetDataPresent("System.Windows.Forms.TreeNode", true) && !e.Data.GetDataPresent("System.Windows.Forms.ListViewItem()", true))
				{
					return;
				}
				TreeView tv = (TreeView) sender;
				Point pt = tv.PointToClient(new Point(e.X, e.Y));
				TreeNode destinationNode = tv.GetNodeAt(pt.X, pt.Y);
				TreeNode n;

				if (destinationNode != null)
				{
					if (e.Data.GetDataPresent("System.Windows.Forms.TreeNode", true))
					{
						//Single Node
						n = (TreeNode) e.Data.GetData("System.Windows.Forms.TreeNode");
						// Applies the same rules as treUser_DragDrop: the target must not have
						// image 3 or 4, must not be the node's parent, and CheckChild must be
						// false.
						if ((destinationNode.ImageIndex != 3 && destinationNode.ImageIndex != 4) && n.Parent != destinationNode && !CheckChild(n, destinationNode))
						{
							//Select the node as we drag over it
							treUser.SelectedNode = destinationNode;
						}
					}
					else if (e.Data.GetDataPresent("System.Windows.Forms.ListViewItem()", true))
					{
						//Multiple Nodes
						ListViewItem[] lvw = (ListViewItem[]) e.Data.GetData("System.Windows.Forms.ListViewItem()");
						foreach (ListViewItem i in lvw)
						{
							if (i.ImageIndex == 3 || i.ImageIndex == 4)
							{
								n = GetTreenodeComputer(treUser.Nodes[0], i.Tag.ToString());
							}
							else
							{
								n = GetTreenodeGroup(treUser.Nodes[0], i.Tag.ToString());
							}
							if (n != null)
							{
								// The hovered node is selected if at least one dragged item passes
								// the test. Every passing item selects the same node, so item
								// order does not change the result.
								if ((destinationNode.ImageIndex != 3 && destinationNode.ImageIndex != 4) && !(destinationNode.ImageIndex == 4 | n.Parent == destinationNode | CheckChild(n, destinationNode)))
								{
									//Select the node as we drag over it
									treUser.SelectedNode = destinationNode;
								}
							}
						}
					}
					//Remember the node we are dragging over
					if (destinationNode != nodMyNode)
					{
						// nodMyNode holds the last hovered node until DragDrop clears it.
						nodMyNode = destinationNode;

					}
					//This will scroll to the selected object
					if (destinationNode.PrevVisibleNode != null)
					{
						destinationNode.PrevVisibleNode.EnsureVisible();
					}
					if (destinationNode.NextVisibleNode != null)
					{
						destinationNode.NextVisibleNode.EnsureVisible();
					}
				}
			}

			catch (System.Exception ex)
			{
				clsLogToFile.WriteFile($"{Marshal.GetHRForException(ex)}: {ex.Message}{Environment.NewLine}{ex.StackTrace}", clsLogToFile.LOGTYPE.bcLogError, true);
				MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Begins a drag from treUser unless the selected node has image 5 or 6 or the dragged node
		/// has image 0. The image 5 or 6 test reads the selection before it is changed to the
		/// dragged node.
		/// </summary>
		private void treUser_ItemDrag(System.Object sender, System.Windows.Forms.ItemDragEventArgs e)
		{
			try
			{
				if (treUser.SelectedNode != null)
				{
					if (treUser.SelectedNode.ImageIndex == 5 || treUser.SelectedNode.ImageIndex == 6)
					{
						return;
					}
				}
				TreeNode itemDrag = (TreeNode) e.Item;

				// The cast above throws for an item that is not a TreeNode, so this check only
				// catches a null item.
				if ((itemDrag == null))
				{
					return;
				}
				treUser.SelectedNode = itemDrag;
				if (itemDrag.ImageIndex == 0)
				{
					//Disable Dragging Server Node
					return;
				}
				// DoDragDrop stores the TreeNode under its full type name, which is the format the
				// tree and list handlers test for. The call returns only when the drag ends.
				treUser.DoDragDrop(e.Item, DragDropEffects.Move);
			}

			catch (System.Exception ex)
			{
				clsLogToFile.WriteFile($"{Marshal.GetHRForException(ex)}: {ex.Message}{Environment.NewLine}{ex.StackTrace}", clsLogToFile.LOGTYPE.bcLogError, true);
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
		/// Chooses the pointer during a drag from treUser: the custom Cur cursor while the effect
		/// is Move, and the system cursors otherwise.
		/// </summary>
		private void treUser_GiveFeedback(System.Object sender, System.Windows.Forms.GiveFeedbackEventArgs e)
		{
			try
			{
				if (treUser.SelectedNode != null)
				{
					if (treUser.SelectedNode.ImageIndex == 5 || treUser.SelectedNode.ImageIndex == 6)
					{
						return;
					}
				}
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

			catch (System.Exception ex)
			{
				clsLogToFile.WriteFile($"{Marshal.GetHRForException(ex)}: {ex.Message}{Environment.NewLine}{ex.StackTrace}", clsLogToFile.LOGTYPE.bcLogError, true);
				MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}


		/// <summary>
		/// Pumps pending messages when treUser gains focus; any exception is logged and reported
		/// the same way as in the drag handlers.
		/// </summary>
		private void treUser_Enter(object sender, System.EventArgs e)
		{
			try
			{
				Application.DoEvents();
			}
			catch (System.Exception ex)
			{
				clsLogToFile.WriteFile($"{Marshal.GetHRForException(ex)}: {ex.Message}{Environment.NewLine}{ex.StackTrace}", clsLogToFile.LOGTYPE.bcLogError, true);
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
		/// When the Apps key is released, opens cmnuContext next to the selected node. Selections
		/// with image 5 or 6 are ignored.
		/// </summary>
		private void treUser_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try
			{
				if (treUser.SelectedNode != null)
				{
					if (treUser.SelectedNode.ImageIndex == 5 || treUser.SelectedNode.ImageIndex == 6)
					{
						return;
					}
					if (e.KeyCode == Keys.Apps)
					{
						if (treUser.SelectedNode == null)
						{
							treUser.ContextMenuStrip = cmnuLvw;
						}
						else
						{
							// The menu opens at the node's right edge on its top row. For bounds
							// at X 20, Y 40 with width 80, it opens at (100, 40) in treUser
							// coordinates.
							cmnuContext.Show(treUser, new Point(treUser.SelectedNode.Bounds.Location.X + treUser.SelectedNode.Bounds.Width, treUser.SelectedNode.Bounds.Location.Y));
							treUser.ContextMenuStrip = null;
						}
					}
				}
			}
			catch (System.Exception ex)
			{
				clsLogToFile.WriteFile($"{Marshal.GetHRForException(ex)}: {ex.Message}{Environment.NewLine}{ex.StackTrace}", clsLogToFile.LOGTYPE.bcLogError, true);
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
		#endregion

		#region lvwPC Methods

		/// <summary>
		/// Sorts lvwPC by the clicked column: a new column starts ascending, and clicking the
		/// current column again flips the order. For example, clicking column 2 twice gives
		/// ascending and then descending. Nothing happens while m_lvwColumnSorter is null.
		/// </summary>
		private void lvwPC_ColumnClick(System.Object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			ListView myListView = (ListView) sender;
			try
			{
				// Determine if clicked column is already the column that is being sorted.
				if (m_lvwColumnSorter != null)
				{
					if (e.Column == m_lvwColumnSorter.SortColumn)
					{
						// Reverse the current sort direction for this column.
						if (m_lvwColumnSorter.Order == SortOrder.Ascending)
						{
							m_lvwColumnSorter.Order = SortOrder.Descending;
						}
						else
						{
							m_lvwColumnSorter.Order = SortOrder.Ascending;
						}
					}
					else
					{
						// Set the column number that is to be sorted; default to ascending.
						m_lvwColumnSorter.SortColumn = e.Column;
						m_lvwColumnSorter.Order = SortOrder.Ascending;
					}
					// Perform the sort with these new sort options.
					myListView.Sort();
				}
			}
			catch (System.Exception ex)
			{
				clsLogToFile.WriteFile($"{Marshal.GetHRForException(ex)}: {ex.Message}{Environment.NewLine}{ex.StackTrace}", clsLogToFile.LOGTYPE.bcLogError, true);
				MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Opens a container item. When the first selected item has image 1, lvwPC is refilled for
		/// that item's tag, and the matching trePC node is selected and focused. lvwPC_KeyPress
		/// also calls this for Enter.
		/// </summary>
		private void lvwPC_DoubleClick(object sender, System.EventArgs e)
		{
			try
			{
				if (lvwPC.SelectedItems.Count > 0)
				{
					if (lvwPC.SelectedItems[0].ImageIndex == 1)
					{
						string key = lvwPC.SelectedItems[0].Tag.ToString();
						objNode.FillList(lvwPC, key, tabCW.SelectedIndex);
						trePC.SelectedNode = GetTreenodeGroup(trePC.Nodes[0], key);
						trePC.Focus();
					}
				}
			}
			catch (System.Exception ex)
			{
				clsLogToFile.WriteFile($"{Marshal.GetHRForException(ex)}: {ex.Message}{Environment.NewLine}{ex.StackTrace}", clsLogToFile.LOGTYPE.bcLogError, true);
			}
		}

		/// <summary>
		/// Completes a drop on lvwPC. Only ListViewItem array data dropped on an item with image 1
		/// is acted on. TreeNode data and other targets leave the lists unchanged once the cursors
		/// are released.
		/// </summary>
		private void lvwPC_DragDrop(System.Object sender, System.Windows.Forms.DragEventArgs e)
		{
			try
			{
				// Cursor cleanup runs before any check, so the handles are released for every drop
				// on the list.
				blnDrag = false;

				//destroy the cursor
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
				if (!e.Data.GetDataPresent("System.Windows.Forms.TreeNode", true) && !e.Data.GetDataPresent("System.Windows.Forms.ListViewItem()", true))
				{
					return;
				}
				ListView lv = (ListView) sender;
				Point pt = lv.PointToClient(new Point(e.X, e.Y));
				// GetItemAt returns null when the pointer is over empty list space, and then
				// nothing is moved.
				ListViewItem destinationNode = lv.GetItemAt(pt.X, pt.Y);
				if (destinationNode != null)
				{

					// The target is selected and focused so it stays highlighted after the drop.
					destinationNode.Selected = true;
					destinationNode.Focused = true;
					if (destinationNode.ImageIndex == 1)
					{
						//Dragging From lvwPC to lvwPC

						if (e.Data.GetDataPresent("System.Windows.Forms.ListViewItem()", true))
						{
							bool blnGroup = false;
							ListViewItem[] lvw = (ListViewItem[]) e.Data.GetData("System.Windows.Forms.ListViewItem()");
							foreach (ListViewItem n in lvw)
							{
								// The target itself may be in the dragged array; it is skipped
								// instead of being moved into itself.
								if (destinationNode != n)
								{
									// blnGroup is set for each item, true for image 1, and picks
									// both the DragNode mode and the trePC lookup below.
									if (n.ImageIndex == 1)
									{
										blnGroup = true;
									}
									else
									{
										blnGroup = false;
									}
									// Items are moved in array order, and the first DragNode
									// failure returns. Earlier moves stay in place and later items
									// are not tried. For example, with three items and a failure
									// on the second, only the first is moved.
									if (objNode.DragNode(n.Tag.ToString(), destinationNode.Tag.ToString(), blnGroup, tabCW.SelectedIndex))
									{
										lv.Items.Remove(n);
										TreeNode nd;
										if (blnGroup)
										{
											nd = GetTreenodeGroup(trePC.Nodes[0], n.Tag.ToString());
										}
										else
										{
											nd = GetTreenodeComputer(trePC.Nodes[0], n.Tag.ToString());
										}
										// The matching trePC node is detached and appended under
										// the trePC node for the target, so the tree shows the
										// same move as the list.
										nd.Remove();
										TreeNode nDest = GetTreenodeGroup(trePC.Nodes[0], destinationNode.Tag.ToString());
										nDest.Nodes.Add(nd);

										if (nd.ImageIndex == 3 || nd.ImageIndex == 4)
										{
											// The refresh message uses the tags of the tree
											// destination and the moved node, and is sent only for
											// nodes with image 3 or 4.
											socketConsole.Send(Config.g_sktConsole, getRefreshData(nDest.Tag.ToString(), nd.Tag.ToString(), socketConsole.g_CWrefreshType.Normal, tabCW.SelectedIndex));
										}
									}
									else
									{
										return;
									}
								}
							}
						}
					}
				}
			}

			catch (System.Exception ex)
			{
				clsLogToFile.WriteFile($"{Marshal.GetHRForException(ex)}: {ex.Message}{Environment.NewLine}{ex.StackTrace}", clsLogToFile.LOGTYPE.bcLogError, true);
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
		/// Focuses lvwPC, then accepts both drag formats with Move and refuses any other data.
		/// </summary>
		private void lvwPC_DragEnter(System.Object sender, System.Windows.Forms.DragEventArgs e)
		{
			try
			{
				lvwPC.Select();
				if (e.Data.GetDataPresent("System.Windows.Forms.TreeNode", true))
				{

					//This is Single Drag-Drop
					e.Effect = DragDropEffects.Move;
				}
				else if (e.Data.GetDataPresent("System.Windows.Forms.ListViewItem()", true))
				{

					//This is Multi-Records Drag-Drop
					e.Effect = DragDropEffects.Move;
				}
				else
				{
					e.Effect = DragDropEffects.None;
				}
			}

			catch (System.Exception ex)
			{
				clsLogToFile.WriteFile($"{Marshal.GetHRForException(ex)}: {ex.Message}{Environment.NewLine}{ex.StackTrace}", clsLogToFile.LOGTYPE.bcLogError, true);
			}
		}

		/// <summary>
		/// Uses the lvwPC selection as a drop preview. For a TreeNode drag, the hovered item is
		/// deselected. For a list drag, items with image 1 are selected as targets, and other
		/// hovered items are deselected unless they are being dragged. myitem records the last
		/// hovered item so leaving it clears its highlight. Example: dragging A over G (image 1)
		/// selects G; moving on to C with another image deselects G and leaves C unselected, while
		/// A stays selected.
		/// </summary>
		private void lvwPC_DragOver(System.Object sender, System.Windows.Forms.DragEventArgs e)
		{
			try
			{
				if (e.Effect == DragDropEffects.None)
				{
					return;
				}
				if (!e.Data.GetDataPresent("System.Windows.Forms.TreeNode", true) && !e.Data.GetDataPresent("System.Windows.Forms.ListViewItem()", true))
				{
					return;
				}
				ListView tv = (ListView) sender;
				Point pt = tv.PointToClient(new Point(e.X, e.Y));
				ListViewItem destinationNode = tv.GetItemAt(pt.X, pt.Y);
				if (e.Data.GetDataPresent("System.Windows.Forms.TreeNode", true))
				{
					// Sets Move again on every pass for TreeNode data.
					e.Effect = DragDropEffects.Move;
					//Don't select the node as we are dragging a record (node) over
					if (destinationNode != null)
					{
						destinationNode.Selected = false;
					}
				}
				else
				{
					// Otherwise the data must be the ListViewItem array, since the format check
					// above passed.
					ListViewItem[] lvw = (ListViewItem[]) e.Data.GetData("System.Windows.Forms.ListViewItem()");
					//This will select the node as we drag over it
					if (destinationNode != null)
					{
						if (destinationNode.ImageIndex == 1)
						{
							destinationNode.Selected = true;
						}
						else if (ListViewArrayContains(lvw, destinationNode) == -1)
						{
							destinationNode.Selected = false;
						}
						//This will remove the last selected node if we are dragging over another node
						if (destinationNode != myitem)
						{
							if ((myitem != null) && ListViewArrayContains(lvw, myitem) == -1)
							{
								myitem.Selected = false;
							}
							myitem = destinationNode;
						}
					}
					else if ((myitem != null) && ListViewArrayContains(lvw, myitem) == -1)
					{
						// Over empty space, the last hovered item loses its highlight unless it is
						// part of the drag.
						myitem.Selected = false;
					}

				}
			}

			catch (System.Exception ex)
			{
				clsLogToFile.WriteFile($"{Marshal.GetHRForException(ex)}: {ex.Message}{Environment.NewLine}{ex.StackTrace}", clsLogToFile.LOGTYPE.bcLogError, true);
				MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Reports whether myItem is one of lstItems by reference. It returns 1 when found and -1
		/// otherwise, never an index. For [A, B], B gives 1 and C gives -1. An empty array gives
		/// -1, and a null array throws inside the try, is logged, and also gives -1.
		/// </summary>
		private int ListViewArrayContains(ListViewItem[] lstItems, ListViewItem myItem)
		{
			int i = 0;
			int intCountFound = -1;
			try
			{
				//This will compare all the selected nodes in the listview to prevent them from being unselected
				for (i = 0; i <= lstItems.Length - 1; i++)
				{
					if (lstItems[i] == myItem)
					{
						intCountFound = 1;
						break;
					}
				}
			}

			catch (System.Exception ex)
			{
				clsLogToFile.WriteFile($"{Marshal.GetHRForException(ex)}: {ex.Message}{Environment.NewLine}{ex.StackTrace}", clsLogToFile.LOGTYPE.bcLogError, true);
			}
			return intCountFound;
		}

		/// <summary>
		/// When lvwPC regains focus, the focused item is selected again so focus and selection
		/// match.
		/// </summary>
		private void lvwPC_Enter(object sender, System.EventArgs e)
		{
			try
			{
				if (lvwPC.FocusedItem != null)
				{
					lvwPC.FocusedItem.Selected = true;
				}
			}

			catch (System.Exception ex)
			{
				clsLogToFile.WriteFile($"{Marshal.GetHRForException(ex)}: {ex.Message}{Environment.NewLine}{ex.StackTrace}", clsLogToFile.LOGTYPE.bcLogError, true);
			}
		}

		/// <summary>
		/// Shows Cur2, the cursor built from the dragged item's image, while the effect is Move;
		/// the system cursors are used otherwise.
		/// </summary>
		private void lvwPC_GiveFeedback(System.Object sender, System.Windows.Forms.GiveFeedbackEventArgs e)
		{
			try
			{
				if (e.Effect == DragDropEffects.Move)
				{
					e.UseDefaultCursors = false;
					Cursor.Current = Cur2;
				}
				else
				{
					e.UseDefaultCursors = true;
				}
			}

			catch (System.Exception ex)
			{
				clsLogToFile.WriteFile($"{Marshal.GetHRForException(ex)}: {ex.Message}{Environment.NewLine}{ex.StackTrace}", clsLogToFile.LOGTYPE.bcLogError, true);
			}
		}

		/// <summary>
		/// Starts a drag from lvwPC that carries every selected item, not only the item under the
		/// pointer.
		/// </summary>
		private void lvwPC_ItemDrag(System.Object sender, System.Windows.Forms.ItemDragEventArgs e)
		{
			try
			{
				//Supports Multiselect
				ListViewItem Item = (ListViewItem) e.Item;
				// The array is sized from SelectedItems and filled in that collection's order, so
				// its length equals the number of selected items.
				ListViewItem[] dragSource = new ListViewItem[lvwPC.SelectedItems.Count];
				int i = 0;

				foreach (ListViewItem item in lvwPC.SelectedItems)
				{
					dragSource[i] = item;
					i++;
				}
				//This code will change the "cursor" while you're dragging
				Icon icon;
				ImageList il;

				// The image list must match the current view and mode so the dragged item's image
				// index points to its displayed picture. Large icon view uses a large list and
				// every other view a small one, and Config.g_INTBCMODE 1 selects the user image
				// lists.
				if (lvwPC.View == View.LargeIcon)
				{
					if (Config.g_INTBCMODE == 1)
					{
						il = ilsUserLarge;
					}
					else
					{
						il = ilsLvwLarge;
					}
				}
				else
				{
					if (Config.g_INTBCMODE == 1)
					{
						il = ilsUserSmall;
					}
					else
					{
						il = ilsLvwSmall;
					}
				}

				// Only the item under the pointer supplies the cursor image, even for a multi-item
				// drag.
				System.Drawing.Bitmap curP = (Bitmap) il.Images[Item.ImageIndex];
				icon = System.Drawing.Icon.FromHandle(curP.GetHicon());
				// GetHicon creates a native icon handle that must be freed with DestroyIcon. It is
				// kept in Cur2, and the drop handlers pass Cur2.Handle to DestroyIcon.
				Cur2 = new Cursor(icon.Handle);
				icon = null;
				// The custom format string is the one the DragEnter, DragOver and DragDrop
				// handlers test for, and they read the array back under the same name.
				lvwPC.DoDragDrop(new DataObject("System.Windows.Forms.ListViewItem()", dragSource), DragDropEffects.Move);
			}

			catch (System.Exception ex)
			{
				clsLogToFile.WriteFile($"{Marshal.GetHRForException(ex)}: {ex.Message}{Environment.NewLine}{ex.StackTrace}", clsLogToFile.LOGTYPE.bcLogError, true);
				MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Ctrl+A selects every item in lvwPC, and setting Handled stops further processing of the
		/// key.
		/// </summary>
		private void lvwPC_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try
			{
				if (e.Control && e.KeyCode == Keys.A)
				{

					e.Handled = true;

					//Select all items in the list
					foreach (ListViewItem li in lvwPC.Items)
					{
						li.Selected = true;
					}
				}
			}
			catch (System.Exception ex)
			{
				clsLogToFile.WriteFile($"{Marshal.GetHRForException(ex)}: {ex.Message}{Environment.NewLine}{ex.StackTrace}", clsLogToFile.LOGTYPE.bcLogError, true);
			}
		}

		/// <summary>
		/// Makes Enter act like a double click, opening an item with image 1.
		/// </summary>
		private void lvwPC_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			try
			{
				//Check to see if its the enter key
				if (e.KeyChar == Convert.ToChar(13))
				{
					lvwPC_DoubleClick(sender, e);
				}
			}

			catch (System.Exception ex)
			{
				clsLogToFile.WriteFile($"{Marshal.GetHRForException(ex)}: {ex.Message}{Environment.NewLine}{ex.StackTrace}", clsLogToFile.LOGTYPE.bcLogError, true);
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
		#endregion

	}
}
