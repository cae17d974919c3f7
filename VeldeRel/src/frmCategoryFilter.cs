namespace VeldeRel
{
	using CSharpCustomTabControl;
	using System;
	using System.ComponentModel;
	using System.Data;
	using System.Drawing;
	using System.Runtime.InteropServices;
	using System.Threading;
	using System.Windows.Forms;
	using BelreRix;

	/// <summary>
	/// Dialog for the allowed and blocked category lists of one console group, or of one custom
	/// schedule when blnCustom is set. The static helpers all reach the form through
	/// Config.g_frmCategoryFilter, so that global must point at this instance before Load starts
	/// the worker thread. Any helper run off the UI thread is marshalled with Invoke.
	/// </summary>
	public class frmCategoryFilter : Form
	{
		//Declaration

		public static int intUpdateMsg = 0;

		//Global class variables
		public int m_intCatGroup = BCAddin.intConsoleGroupId;
		private ListViewColumnSorterNew m_lvwColumnSorter;
		/// <summary>
		/// Cleared before the lookup dialog opens. If it is true once that dialog closes,
		/// ModifyCategories moves the chosen categories between the lists.
		/// </summary>
		public bool m_blnEnableApply = false;
		private clsCategoryLookup objclsCategoryLookup = new clsCategoryLookup();

		//Global Variable delaration
		private Thread threadUser;
		public bool blnCustom = false;
		public bool blnBlocked = false;
		/// <summary>
		/// Schedule id used in place of m_intCatGroup for loading and saving whenever blnCustom is
		/// true.
		/// </summary>
		public int m_intCustomSCHid;

		public bool blnChange;

		/// <summary>
		/// Cancellation flag for the load and move loops, which check it before every add and save.
		/// Cancel and close set it false. Each button that starts a worker sets it true again
		/// first, so a cancelled run does not stop the next one.
		/// </summary>
		private bool m_blnCategoryLoad = true;
		/// <summary>
		/// Pending-change flag, set after any move, state toggle or warning-message edit. Apply
		/// clears it. If it is still set when the form closes, FormClosing sends the category
		/// command to clients.
		/// </summary>
		private bool m_blnRemove;
		/// <summary>
		/// Moves of this many selected items or more show the loading panel and lock the controls;
		/// e.g. 24 items move with no panel, while 25 show "Moving Categories...".
		/// </summary>
		private int intCategoryDisplayLimit = 25;
		/// <summary>
		/// Width for a short list. The adjusted width is 19 pixels narrower (284 - 265) and is used
		/// once the row count reaches the threshold in the SetColumnWidth methods.
		/// </summary>
		private const int m_cINTNORMALCOLUMNWIDTH = 284;
		private const int m_cINTADJUSTEDCOLUMNWIDTH = 265;

		//Delegates

		//Delegate calls
		private delegate void SetColumsWidthCategory();

		private delegate void SetColumsWidthBlockedCategory();

		private delegate void DisplayDelegate(string strMsg);

		private delegate void DisableControls();

		private delegate void EnableControls();

		private delegate void VisLoading();

		private delegate void inVisLoading();

		public delegate void MoveToCategoryDelegate(ref ListViewSorter.MyListView lvw);

		private delegate void RemListItem(string strItem);

		public delegate ListViewItem addCatDelegate(ListViewItem itmx);

		public delegate ListViewItem addBlockedCatDelegate(ListViewItem itmx);

		private delegate int SelectedCount();

		private delegate void lvwSortDel(string strType);

		private delegate void EnableApplyButton();

		static frmCategoryFilter()
		{
		}

		//Constructor
		public frmCategoryFilter()
		{
			//Required for Windows Form Designer support
			InitializeComponent();
		}

		//Functions
		public static void makePanelVisible()
		{
			try
			{
				// The panel sits at (236,250) and is 214 pixels wide, so it spans x 236 to 450 and
				// overlaps both list tabs: the left one ends at 318 and the right one starts at
				// 371.
				Config.g_frmCategoryFilter.PnlLoading.BringToFront();
				Config.g_frmCategoryFilter.PnlLoading.Visible = true;
			}
			catch (Exception ex)
			{
				BCAddin.SendLogToConsole(Marshal.GetHRForException(ex).ToString() + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			}
		}

		public static void makePanelInVisible()
		{
			try
			{
				Config.g_frmCategoryFilter.PnlLoading.Visible = false;
			}
			catch (Exception ex)
			{
				BCAddin.SendLogToConsole(Marshal.GetHRForException(ex).ToString() + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			}
		}

		/// <summary>
		/// Locks every control that could start a second move or save while a worker runs, Apply
		/// included.
		/// </summary>
		public static void DisableAllControls()
		{
			try
			{
				Config.g_frmCategoryFilter.lvwCategory.Enabled = false;
				Config.g_frmCategoryFilter.lvwBlockedCategory.Enabled = false;
				Config.g_frmCategoryFilter.btnMoveBack.Enabled = false;
				Config.g_frmCategoryFilter.btnMoveTo.Enabled = false;
				Config.g_frmCategoryFilter.btnOK.Enabled = false;
				Config.g_frmCategoryFilter.btnApply.Enabled = false;
				Config.g_frmCategoryFilter.btnURLCategoryLookup.Enabled = false;
				Config.g_frmCategoryFilter.btnURLFilter.Enabled = false;
				Config.g_frmCategoryFilter.btnWarningMessage.Enabled = false;
				Config.g_frmCategoryFilter.lnkBypassIP.Enabled = false;
			}
			catch (Exception ex)
			{
				BCAddin.SendLogToConsole(Marshal.GetHRForException(ex).ToString() + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			}
		}

		/// <summary>
		/// Reverses DisableAllControls except for Apply and URL Filter. Apply keeps whatever the
		/// pending-change logic set, and URL Filter comes back only through ProcessPermissions.
		/// </summary>
		public static void EnableAllControls()
		{
			try
			{
				Config.g_frmCategoryFilter.lvwCategory.Enabled = true;
				Config.g_frmCategoryFilter.lvwBlockedCategory.Enabled = true;
				Config.g_frmCategoryFilter.btnMoveBack.Enabled = true;
				Config.g_frmCategoryFilter.btnMoveTo.Enabled = true;
				Config.g_frmCategoryFilter.btnOK.Enabled = true;
				Config.g_frmCategoryFilter.btnURLCategoryLookup.Enabled = true;
				Config.g_frmCategoryFilter.btnWarningMessage.Enabled = true;
				Config.g_frmCategoryFilter.lnkBypassIP.Enabled = true;
				Config.g_frmCategoryFilter.ProcessPermissions();
			}
			catch (Exception ex)
			{
				BCAddin.SendLogToConsole(Marshal.GetHRForException(ex).ToString() + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			}
		}

		private static void DisplayStatusMessage(string strMsg)
		{
			try
			{
				Config.g_frmCategoryFilter.lblLoading.Text = strMsg;
			}
			catch (Exception ex)
			{
				BCAddin.SendLogToConsole(Marshal.GetHRForException(ex).ToString() + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			}
		}

		private static void SetColumnWidth_CategoryList()
		{
			try
			{
				// Uses the narrower width once the allowed list holds more than 21 items; must run
				// on the UI thread.
				if (Config.g_frmCategoryFilter.lvwCategory.Items.Count > 21)
				{
					Config.g_frmCategoryFilter.lvwCategory.Columns[0].Width = m_cINTADJUSTEDCOLUMNWIDTH;
				}
				else
				{
					Config.g_frmCategoryFilter.lvwCategory.Columns[0].Width = m_cINTNORMALCOLUMNWIDTH;
				}
			}
			catch (Exception ex)
			{
				BCAddin.SendLogToConsole(Marshal.GetHRForException(ex).ToString() + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			}
		}

		private static void SetColumnWidth_BlockedCategoryList()
		{
			try
			{
				// Uses the narrower width from 21 blocked items upward.
				if (Config.g_frmCategoryFilter.lvwBlockedCategory.Items.Count >= 21)
				{
					Config.g_frmCategoryFilter.lvwBlockedCategory.Columns[0].Width = m_cINTADJUSTEDCOLUMNWIDTH;
				}
				else
				{
					Config.g_frmCategoryFilter.lvwBlockedCategory.Columns[0].Width = m_cINTNORMALCOLUMNWIDTH;
				}
			}
			catch (Exception ex)
			{
				BCAddin.SendLogToConsole(Marshal.GetHRForException(ex).ToString() + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			}
		}

		/// <summary>
		/// Runs on the worker thread started by Load. Every control access goes through Invoke, and
		/// each block is guarded by InvokeRequired, so called on the UI thread it would fill
		/// neither list. Order: lock the controls and show the panel, fill the allowed list and
		/// size its column, fill the blocked list and size its column, then hide the panel, unlock
		/// the controls and turn Apply off.
		/// </summary>
		private void LoadCategories()
		{
			ListViewItem itmx = null;
			DataTable dtbl;
			DataTable dtblBlocked = new DataTable();
			urlFiltering objFilter = null;
			VisLoading VisDel = null;
			inVisLoading inVisDel = null;
			DisplayDelegate display = null;
			DisableControls DisableControlsDel = null;
			EnableControls EnableControlsDel = null;
			addCatDelegate CatDel = null;
			addBlockedCatDelegate BlockDel = null;
			SetColumsWidthCategory SetColumsWidthCategoryDel = null;
			SetColumsWidthBlockedCategory SetColumnsWidthBlockedCategoryDel = null;
			EnableApplyButton EnableApplyDel = null;

			try
			{
				dtbl = null;
				dtblBlocked = null;
				objFilter = new urlFiltering();

				VisDel = new VisLoading(makePanelVisible);

				inVisDel = new inVisLoading(makePanelInVisible);

				DisableControlsDel = new DisableControls(DisableAllControls);

				EnableControlsDel = new EnableControls(EnableAllControls);

				display = new DisplayDelegate(DisplayStatusMessage);

				CatDel = new addCatDelegate(Config.g_frmCategoryFilter.lvwCategory.Items.Add);
				BlockDel = new addBlockedCatDelegate(Config.g_frmCategoryFilter.lvwBlockedCategory.Items.Add);

				SetColumsWidthCategoryDel = new SetColumsWidthCategory(SetColumnWidth_CategoryList);

				SetColumnsWidthBlockedCategoryDel = new SetColumsWidthBlockedCategory(SetColumnWidth_BlockedCategoryList);

				EnableApplyDel = new EnableApplyButton(DisableApply);

				if (Config.g_frmCategoryFilter != null)
				{
					if (Config.g_frmCategoryFilter.InvokeRequired)
					{
						Config.g_frmCategoryFilter.Invoke(DisableControlsDel);
						Config.g_frmCategoryFilter.Invoke(VisDel);
						Config.g_frmCategoryFilter.Invoke(display, new object[] { "Loading Categories... " });
					}
				}

				//Loading Category List
				if (!Config.g_frmCategoryFilter.blnCustom)
				{
					// Group mode reads by group id, custom mode by schedule id.
					dtbl = objFilter.FillCategoryList(m_intCatGroup);
				}
				else if (Config.g_frmCategoryFilter.blnCustom)
				{
					dtbl = objFilter.FillCustomCategoryList(m_intCustomSCHid);
				}

				if (dtbl != null)
				{
					for (int i = 0; i < dtbl.Rows.Count; i++)
					{
						// Checked on every row so a cancel or close stops filling the list midway;
						// rows already added stay.
						if (Config.g_frmCategoryFilter.m_blnCategoryLoad)
						{
							if (dtbl.Rows[i]["CATEGORY_NAME"].ToString().Trim() != "")
							{
								// Tag carries the category id as a boxed int. The move and lookup
								// methods read it back with Convert.ToInt32 and compare it against
								// the lookup lists.
								itmx = new ListViewItem(dtbl.Rows[i]["CATEGORY_NAME"].ToString(), 0);
							}

							if (dtbl.Rows[i]["CATEGORY_ID"].ToString().Trim() != "")
							{
								itmx.Tag = Convert.ToInt32(dtbl.Rows[i]["CATEGORY_ID"].ToString());
							}

							if (itmx != null && Config.g_frmCategoryFilter != null && Config.g_frmCategoryFilter.lvwCategory.InvokeRequired)
							{
								if (Config.g_frmCategoryFilter.m_blnCategoryLoad)
								{
									// Invoke blocks until the UI thread has added the item, so
									// items appear one at a time in table order.
									Config.g_frmCategoryFilter.lvwCategory.Invoke(CatDel, new object[] { itmx });
								}
							}
						}
					}
				}

				if (Config.g_frmCategoryFilter != null)
				{
					if (Config.g_frmCategoryFilter.lvwCategory.InvokeRequired)
					{
						Config.g_frmCategoryFilter.lvwCategory.Invoke(SetColumsWidthCategoryDel);
					}
				}

				//Loading BlockedCategory List
				if (!Config.g_frmCategoryFilter.blnCustom)
				{
					dtblBlocked = objFilter.FillBlockedCategoryList(m_intCatGroup);
				}
				else if (Config.g_frmCategoryFilter.blnCustom)
				{
					dtblBlocked = objFilter.FillCustomBlockedCategoryList(m_intCustomSCHid);
				}

				if (dtblBlocked != null)
				{
					for (int i = 0; i < dtblBlocked.Rows.Count; i++)
					{
						if (Config.g_frmCategoryFilter.m_blnCategoryLoad)
						{
							if (dtblBlocked.Rows[i]["CATEGORY_NAME"].ToString().Trim() != "")
							{
								itmx = new ListViewItem(dtblBlocked.Rows[i]["CATEGORY_NAME"].ToString(), 0);
							}

							if (dtblBlocked.Rows[i]["CATEGORY_ID"].ToString().Trim() != "")
							{
								itmx.Tag = Convert.ToInt32(dtblBlocked.Rows[i]["CATEGORY_ID"].ToString());
							}

							if (itmx != null && Config.g_frmCategoryFilter != null && Config.g_frmCategoryFilter.m_blnCategoryLoad && Config.g_frmCategoryFilter.lvwBlockedCategory.InvokeRequired)
							{
								if (Config.g_frmCategoryFilter.m_blnCategoryLoad)
								{
									Config.g_frmCategoryFilter.lvwBlockedCategory.Invoke(BlockDel, new object[] { itmx });
								}
							}
						}
					}
				}

				if (Config.g_frmCategoryFilter != null)
				{
					if (Config.g_frmCategoryFilter.lvwBlockedCategory.InvokeRequired)
					{
						Config.g_frmCategoryFilter.lvwBlockedCategory.Invoke(SetColumnsWidthBlockedCategoryDel);
					}
				}

				if (Config.g_frmCategoryFilter != null)
				{
					if (Config.g_frmCategoryFilter.InvokeRequired)
					{
						Config.g_frmCategoryFilter.Invoke(inVisDel);
						Config.g_frmCategoryFilter.Invoke(EnableControlsDel);
						// Last step: a fresh load has nothing pending to send, so Apply is left
						// disabled; EnableApplyDel is bound to DisableApply here.
						Config.g_frmCategoryFilter.Invoke(EnableApplyDel);
					}
				}
			}
			catch (Exception ex)
			{
				BCAddin.SendLogToConsole(Marshal.GetHRForException(ex).ToString() + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
				MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			finally
			{
				itmx = null;
				objFilter = null;
				VisDel = null;
				inVisDel = null;
				display = null;
				DisableControlsDel = null;
				EnableControlsDel = null;
				CatDel = null;
				BlockDel = null;
				SetColumsWidthCategoryDel = null;
				SetColumnsWidthBlockedCategoryDel = null;
				EnableApplyDel = null;
			}
		}

		/// <summary>
		/// Shared by both lists. m_lvwColumnSorter keeps one SortColumn and Order for both, so
		/// clicking the same column in the other list still flips the direction. The caller must
		/// attach the sorter to the list before this runs.
		/// </summary>
		private void sortList(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			ListView lvw = (ListView)sender;

			try
			{
				// Determine if clicked column is already the column that is being sorted.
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
				lvw.Sort();
			}
			catch (Exception ex)
			{
				BCAddin.SendLogToConsole(Marshal.GetHRForException(ex).ToString() + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
				MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		public static void EnableApply()
		{
			try
			{
				Config.g_frmCategoryFilter.btnApply.Enabled = true;
			}
			catch (Exception ex)
			{
				BCAddin.SendLogToConsole(Marshal.GetHRForException(ex).ToString() + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			}
		}

		public static void DisableApply()
		{
			try
			{
				Config.g_frmCategoryFilter.btnApply.Enabled = false;
			}
			catch (Exception ex)
			{
				BCAddin.SendLogToConsole(Marshal.GetHRForException(ex).ToString() + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			}
		}

		/// <summary>
		/// Errors are only logged, leaving the box unchecked as designed.
		/// </summary>
		private void SetCategoryFilterStatus()
		{
			int intStatus = 0;

			urlFiltering objFilter = null;

			try
			{
				objFilter = new urlFiltering();
				// 0 means disabled; any other value turns the box on. Setting Checked in code does
				// not raise Click, so no confirmation appears here.
				intStatus = objFilter.getCategoryFilterState(m_intCatGroup);

				if (intStatus == 0)
				{
					chkEnable.Checked = false;
				}
				else
				{
					chkEnable.Checked = true;
				}
			}
			catch (Exception ex)
			{
				BCAddin.SendLogToConsole(Marshal.GetHRForException(ex).ToString() + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			}
			finally
			{
				objFilter = null;
			}
		}

		/// <summary>
		/// Decides whether URL Filter may be enabled. Administrators (operator id 0) and any role
		/// other than 1 always get access. Role 1 gets access only when the permission digit at
		/// index 7 is 1. The button is never disabled here except when the owner is frmURLfilter.
		/// </summary>
		private void ProcessPermissions()
		{
			int intPerm = 0;
			bool bolAccess = false;

			try
			{
				if (BCAddin.strBCPermissions.Length > 0)
				{
					// Index 7 is the eighth character, e.g. "00000001" gives 1. With an empty
					// string intPerm stays 0, which denies role 1.
					intPerm = Convert.ToInt32(BCAddin.strBCPermissions[7].ToString());   //Set permissions
				}

				if (BCAddin.intBCOperatorId != 0)
				{
					//Not admin
					if (BCAddin.intBCOperatorRole == 1)
					{
						//Supervisor -- permissions to tabs
						if (intPerm == 1)
						{
							bolAccess = true;
						}
						else
						{
							//No permissions - disable all
							bolAccess = false;
						}
					}
					else
					{
						bolAccess = true;
					}
				}
				else
				{
					//Not supervisor - administrator
					bolAccess = true;
				}

				if (this.Owner != null)
				{
					if (this.Owner.Name == "frmURLfilter")
					{
						//If opening from URL filtering screen - don't enable URL Filtering button
						this.btnURLFilter.Enabled = false;
					}
					else
					{
						if (bolAccess)
						{
							this.btnURLFilter.Enabled = true;
						}
					}
				}
				else
				{
					if (bolAccess)
					{
						this.btnURLFilter.Enabled = true;
					}
				}
			}
			catch (Exception ex)
			{
				BCAddin.SendLogToConsole(Marshal.GetHRForException(ex).ToString() + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			}
		}

		public void SetSubscriptionStatus()
		{
			try
			{
				// Days left are shown only while the registry reports content filtering active
				// ("1"); otherwise the box keeps its empty designer text. E.g. 30 becomes "30 days
				// left".
				if (registry.GetCFActive() == "1")
				{
					txtSubscriptionStatus.Text = Convert.ToString(BCAddin.getContentFilterDaysLeft()) + " days left";
				}
			}
			catch (Exception ex)
			{
				BCAddin.SendLogToConsole(Marshal.GetHRForException(ex).ToString() + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			}
		}

		//Events
		private void frmCategoryFilter_Load(object sender, System.EventArgs e)
		{
			try
			{
				Application.DoEvents();

				// Filter state and subscription are read on the UI thread before the worker
				// starts.
				SetCategoryFilterStatus();

				SetSubscriptionStatus();

				Config.g_frmCategoryFilter.m_blnRemove = false;
				Config.g_frmCategoryFilter.txtGroupName.Text = BCAddin.strConsoleObjectName;

				Application.DoEvents();

				//Instantiate the sorter
				m_lvwColumnSorter = new ListViewColumnSorterNew();

				// The enable switch reads and writes the group state (m_intCatGroup), not the
				// schedule, so it is hidden for custom schedules.
				if (blnCustom)
				{
					this.tabPage2.Text = "Custom Blocked Category List";
					this.chkEnable.Visible = false;
				}

				Application.DoEvents();

				// The lists load on a separate thread so the form can paint and the panel's Cancel
				// can be clicked. The sorter must exist before this point because the moves sort
				// with it later.
				threadUser = new System.Threading.Thread(new ThreadStart(LoadCategories));
				threadUser.Start();

				// Also runs here because EnableAllControls, which calls it too, runs only once the
				// worker finishes.
				ProcessPermissions();
				Application.DoEvents();
			}
			catch (Exception ex)
			{
				BCAddin.SendLogToConsole(Marshal.GetHRForException(ex).ToString() + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			}
			finally
			{
				threadUser = null;
			}
		}

		private void btnOk_Click(object sender, System.EventArgs e)
		{
			try
			{
				// An enabled Apply means changes not yet sent, so they are sent first.
				if (this.btnApply.Enabled)
				{
					//changes are made
					this.btnApply_Click(sender, e);
				}

				// Closes only if Apply finished and disabled its button; if Apply threw first, the
				// dialog stays open.
				if (!this.btnApply.Enabled)
				{
					this.Close();
				}
			}
			catch (Exception ex)
			{
				BCAddin.SendLogToConsole(Marshal.GetHRForException(ex).ToString() + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			}
		}

		/// <summary>
		/// Called through Invoke on the UI thread. Returns 0 on error, which makes the caller skip
		/// the move.
		/// </summary>
		private static int GetCategorySelectedCount()
		{
			int intCnt = 0;

			try
			{
				intCnt = Config.g_frmCategoryFilter.lvwCategory.SelectedItems.Count;

				return intCnt;
			}
			catch (Exception ex)
			{
				BCAddin.SendLogToConsole(Marshal.GetHRForException(ex).ToString() + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			}

			return intCnt;
		}

		private static int GetBlockedCategorySelectedCount()
		{
			int intCnt = 0;

			try
			{
				intCnt = Config.g_frmCategoryFilter.lvwBlockedCategory.SelectedItems.Count;

				return intCnt;
			}
			catch (Exception ex)
			{
				BCAddin.SendLogToConsole(Marshal.GetHRForException(ex).ToString() + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			}

			return intCnt;
		}

		/// <summary>
		/// Worker-thread body for &gt;&gt;. The selection count is read on the UI thread, then the
		/// whole move runs on the UI thread through one Invoke. This thread only sequences the
		/// panel, column sizing, sorting and Apply. With nothing selected it still hides the panel
		/// and re-enables the controls.
		/// </summary>
		private static void MoveToCategories()
		{
			SelectedCount objCategorySelectedCount;
			VisLoading VisDel;
			inVisLoading inviDel;
			DisplayDelegate display;
			DisableControls DisableControlsDel;
			EnableApplyButton EnableApplyDel;
			EnableControls EnableControlsDel;
			SetColumsWidthCategory SetColumsWidthCategoryDel;
			SetColumsWidthBlockedCategory SetColumnsWidthBlockedCategoryDel;
			MoveToCategoryDelegate MoveToCategoryDel;
			lvwSortDel lvwSortDel;

			int intCatCnt = 0;

			try
			{
				objCategorySelectedCount = new SelectedCount(GetCategorySelectedCount);
				intCatCnt = (int)Config.g_frmCategoryFilter.lvwCategory.Invoke(objCategorySelectedCount);

				VisDel = new VisLoading(makePanelVisible);

				inviDel = new inVisLoading(makePanelInVisible);

				DisableControlsDel = new DisableControls(DisableAllControls);

				EnableControlsDel = new EnableControls(EnableAllControls);

				display = new DisplayDelegate(DisplayStatusMessage);

				SetColumsWidthCategoryDel = new SetColumsWidthCategory(SetColumnWidth_CategoryList);

				SetColumnsWidthBlockedCategoryDel = new SetColumsWidthBlockedCategory(SetColumnWidth_BlockedCategoryList);

				MoveToCategoryDel = new MoveToCategoryDelegate(MoveToBlockedCategory);

				lvwSortDel = new lvwSortDel(lvwSort);

				EnableApplyDel = new EnableApplyButton(EnableApply);

				if (intCatCnt != 0)
				{
					if (Config.g_frmCategoryFilter != null)
					{
						if (Config.g_frmCategoryFilter.InvokeRequired)
						{
							// Below intCategoryDisplayLimit the controls stay enabled and no panel
							// is shown.
							if (intCatCnt >= Config.g_frmCategoryFilter.intCategoryDisplayLimit)
							{
								Config.g_frmCategoryFilter.Invoke(DisableControlsDel);
								Config.g_frmCategoryFilter.Invoke(VisDel);
								Config.g_frmCategoryFilter.Invoke(display, new object[] { "Moving Categories... " });
							}
						}
					}

					//Move Selected Category List
					if (Config.g_frmCategoryFilter != null)
					{
						// Invoke runs MoveToBlockedCategory on the UI thread and returns once
						// every selected item has been moved and saved.
						Config.g_frmCategoryFilter.lvwCategory.Invoke(MoveToCategoryDel, new object[] { Config.g_frmCategoryFilter.lvwCategory });
					}

					//Sort the List
					if (Config.g_frmCategoryFilter.lvwCategory.InvokeRequired)
					{
						Config.g_frmCategoryFilter.lvwCategory.Invoke(SetColumsWidthCategoryDel);
					}

					if (Config.g_frmCategoryFilter.lvwBlockedCategory.InvokeRequired)
					{
						Config.g_frmCategoryFilter.lvwBlockedCategory.Invoke(SetColumnsWidthBlockedCategoryDel);
					}

					if (Config.g_frmCategoryFilter.InvokeRequired)
					{
						// Sorts the blocked list, which received the items; "1" would sort the
						// allowed list.
						Config.g_frmCategoryFilter.Invoke(lvwSortDel, new object[] { "2" });
						Config.g_frmCategoryFilter.Invoke(EnableApplyDel);
					}

					// Marks the move as pending for clients; the database was already updated item
					// by item.
					Config.g_frmCategoryFilter.m_blnRemove = true;
				}

				if (Config.g_frmCategoryFilter != null)
				{
					if (Config.g_frmCategoryFilter.InvokeRequired)
					{
						Config.g_frmCategoryFilter.Invoke(inviDel);
						Config.g_frmCategoryFilter.Invoke(EnableControlsDel);
					}
				}
			}
			catch (ThreadAbortException)
			{
				//nothing to do
			}
			catch (ThreadInterruptedException)
			{
				//nothing to do
			}
			catch (Exception ex)
			{
				BCAddin.SendLogToConsole(Marshal.GetHRForException(ex).ToString() + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			}
			finally
			{
				VisDel = null;
				inviDel = null;
				DisableControlsDel = null;
				EnableControlsDel = null;
				display = null;
				SetColumsWidthCategoryDel = null;
				SetColumnsWidthBlockedCategoryDel = null;
				lvwSortDel = null;
				EnableApplyDel = null;
			}
		}

		/// <summary>
		/// Runs on the UI thread. Each item is moved and saved one at a time, so a cancel or error
		/// midway leaves the items already handled both shown and stored as blocked.
		/// </summary>
		private static void MoveToBlockedCategory(ref ListViewSorter.MyListView lvw)
		{
			string strCategory = "";
			int intCategoryId = 0;
			ListViewItem itmx = null;
			urlFiltering objFilter = null;
			addBlockedCatDelegate BlockDel = null;

			try
			{
				objFilter = new urlFiltering();

				BlockDel = new addBlockedCatDelegate(Config.g_frmCategoryFilter.lvwBlockedCategory.Items.Add);

				foreach (ListViewItem item in lvw.SelectedItems)
				{
					Application.DoEvents(); //This is done to allow this thread to be aborted when form is closed

					if (item.Text.Trim() != "" && Config.g_frmCategoryFilter.m_blnCategoryLoad)
					{
						strCategory = item.Text.Trim();
						intCategoryId = Convert.ToInt32(item.Tag);

						// Name and id are copied before Remove; a new item is built for the
						// blocked list.
						item.Remove();

						itmx = new ListViewItem(strCategory, 0);
						itmx.Tag = intCategoryId;

						if (itmx != null)
						{
							if (Config.g_frmCategoryFilter.m_blnCategoryLoad)
							{
								Config.g_frmCategoryFilter.lvwBlockedCategory.Invoke(BlockDel, new object[] { itmx });
							}
						}

						// Argument order differs between these calls: the group insert takes
						// (category, group), the custom insert takes (schedule, category).
						if (!Config.g_frmCategoryFilter.blnCustom)
						{
							if (Config.g_frmCategoryFilter.m_blnCategoryLoad)
							{
								objFilter.InsertCategory(intCategoryId, Config.g_frmCategoryFilter.m_intCatGroup);
							}
						}
						else
						{
							objFilter.InsertCustomCategory(Config.g_frmCategoryFilter.m_intCustomSCHid, intCategoryId);
						}
					}
				}
			}
			catch (ThreadAbortException)
			{
				//nothing to do
			}
			catch (ThreadInterruptedException)
			{
				//nothing to do
			}
			catch (Exception ex)
			{
				BCAddin.SendLogToConsole(Marshal.GetHRForException(ex).ToString() + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			}
			finally
			{
				itmx = null;
				objFilter = null;
				BlockDel = null;
			}
		}

		/// <summary>
		/// Mirror of MoveToCategories for &lt;&lt;: blocked to allowed, then the allowed list is
		/// sorted with "1".
		/// </summary>
		private void MoveBackCategories()
		{
			int intBlockedCatCnt = 0;
			SelectedCount objBlockedCategorySelectedCount;
			VisLoading VisDel;
			inVisLoading inviDel;
			DisplayDelegate display;
			DisableControls DisableControlsDel;
			EnableControls EnableControlsDel;
			SetColumsWidthCategory SetColumsWidthCategoryDel;
			SetColumsWidthBlockedCategory SetColumnsWidthBlockedCategoryDel;
			lvwSortDel lvwSortDel;
			MoveToCategoryDelegate MoveToCategoryBackDelegate;
			EnableApplyButton EnableApplyDel;

			try
			{
				objBlockedCategorySelectedCount = new SelectedCount(GetBlockedCategorySelectedCount);
				intBlockedCatCnt = (int)Config.g_frmCategoryFilter.lvwBlockedCategory.Invoke(objBlockedCategorySelectedCount);

				VisDel = new VisLoading(makePanelVisible);

				inviDel = new inVisLoading(makePanelInVisible);

				DisableControlsDel = new DisableControls(DisableAllControls);

				EnableControlsDel = new EnableControls(EnableAllControls);

				display = new DisplayDelegate(DisplayStatusMessage);

				SetColumsWidthCategoryDel = new SetColumsWidthCategory(SetColumnWidth_CategoryList);

				SetColumnsWidthBlockedCategoryDel = new SetColumsWidthBlockedCategory(SetColumnWidth_BlockedCategoryList);

				MoveToCategoryBackDelegate = new MoveToCategoryDelegate(MoveBackToCategory);

				lvwSortDel = new lvwSortDel(lvwSort);

				EnableApplyDel = new EnableApplyButton(EnableApply);

				if (intBlockedCatCnt != 0)
				{
					if (Config.g_frmCategoryFilter != null)
					{
						if (Config.g_frmCategoryFilter.InvokeRequired)
						{
							if (intBlockedCatCnt >= Config.g_frmCategoryFilter.intCategoryDisplayLimit)
							{
								Config.g_frmCategoryFilter.Invoke(DisableControlsDel);
								Config.g_frmCategoryFilter.Invoke(VisDel);
								Config.g_frmCategoryFilter.Invoke(display, new object[] { "Moving Categories... " });
							}
						}
					}

					//Move Blocked Category List
					if (Config.g_frmCategoryFilter != null)
					{
						// Runs MoveBackToCategory on the UI thread and waits for it to finish.
						Config.g_frmCategoryFilter.Invoke(MoveToCategoryBackDelegate, new object[] { Config.g_frmCategoryFilter.lvwBlockedCategory });
					}

					//Sort the List
					if (Config.g_frmCategoryFilter.lvwCategory.InvokeRequired)
					{
						Config.g_frmCategoryFilter.lvwCategory.Invoke(SetColumsWidthCategoryDel);
					}

					if (Config.g_frmCategoryFilter.lvwBlockedCategory.InvokeRequired)
					{
						Config.g_frmCategoryFilter.lvwBlockedCategory.Invoke(SetColumnsWidthBlockedCategoryDel);
					}

					if (Config.g_frmCategoryFilter.InvokeRequired)
					{
						Config.g_frmCategoryFilter.Invoke(lvwSortDel, new object[] { "1" });
						Config.g_frmCategoryFilter.Invoke(EnableApplyDel);
					}

					Config.g_frmCategoryFilter.m_blnRemove = true;
				}

				if (Config.g_frmCategoryFilter != null)
				{
					if (Config.g_frmCategoryFilter.InvokeRequired)
					{
						Config.g_frmCategoryFilter.Invoke(inviDel);
						Config.g_frmCategoryFilter.Invoke(EnableControlsDel);
					}
				}
			}
			catch (Exception ex)
			{
				BCAddin.SendLogToConsole(Marshal.GetHRForException(ex).ToString() + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			}
			finally
			{
				VisDel = null;
				inviDel = null;
				DisableControlsDel = null;
				EnableControlsDel = null;
				display = null;
				SetColumsWidthCategoryDel = null;
				SetColumnsWidthBlockedCategoryDel = null;
				lvwSortDel = null;
				EnableApplyDel = null;
			}
		}

		/// <summary>
		/// Runs on the UI thread. Each item is removed from the blocked store right after it is
		/// shown in the allowed list.
		/// </summary>
		private void MoveBackToCategory(ref ListViewSorter.MyListView lvw)
		{
			string strCategory = "";
			int intCategoryId = 0;
			ListViewItem itmx = null;
			urlFiltering objFilter = null;
			addBlockedCatDelegate BlockDel = null;
			try
			{
				objFilter = new urlFiltering();

				// Despite the delegate type's name, this adds to the allowed list.
				BlockDel = new addBlockedCatDelegate(Config.g_frmCategoryFilter.lvwCategory.Items.Add);

				foreach (ListViewItem item in lvw.SelectedItems)
				{
					Application.DoEvents(); //This is done to allow this thread to be aborted when form is closed

					if (item.Text.Trim() != "" && Config.g_frmCategoryFilter.m_blnCategoryLoad)
					{
						strCategory = item.Text.Trim();
						intCategoryId = Convert.ToInt32(item.Tag);

						item.Remove();

						itmx = new ListViewItem(strCategory, 0);
						itmx.Tag = intCategoryId;

						if (itmx != null)
						{
							Config.g_frmCategoryFilter.Invoke(BlockDel, new object[] { itmx });
						}

						// Argument order differs here too: the group removal takes (category,
						// group), the custom removal takes (schedule, category).
						if (!Config.g_frmCategoryFilter.blnCustom)
						{
							objFilter.RemoveFromBlockedCategory(intCategoryId, m_intCatGroup);
						}
						else if (Config.g_frmCategoryFilter.blnCustom)
						{
							objFilter.RemoveFromCustomBlockedCategory(m_intCustomSCHid, intCategoryId);
						}
					}
				}
			}
			catch (Exception ex)
			{
				BCAddin.SendLogToConsole(Marshal.GetHRForException(ex).ToString() + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			}
			finally
			{
				itmx = null;
				objFilter = null;
				BlockDel = null;
			}
		}

		private void btnMoveTo_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Reset so an earlier cancel or close does not stop this move at once.
				Config.g_frmCategoryFilter.m_blnCategoryLoad = true;

				threadUser = new System.Threading.Thread(new ThreadStart(MoveToCategories));
				threadUser.Start();
				Application.DoEvents();
			}
			catch (Exception ex)
			{
				BCAddin.SendLogToConsole(Marshal.GetHRForException(ex).ToString() + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			}
			finally
			{
				threadUser = null;
			}
		}

		private void btnMoveBack_Click(object sender, System.EventArgs e)
		{
			try
			{
				Config.g_frmCategoryFilter.m_blnCategoryLoad = true;
				threadUser = new System.Threading.Thread(new ThreadStart(MoveBackCategories));
				threadUser.Start();
			}
			catch (Exception ex)
			{
				BCAddin.SendLogToConsole(Marshal.GetHRForException(ex).ToString() + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			}
			finally
			{
				threadUser = null;
			}
		}

		private void lvwCategory_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}

		private void lvwBlockedCategory_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}

		private void lvwCategory_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
		}

		private void btnApply_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Only group settings are sent to clients; in custom mode Apply just clears the
				// pending state.
				if (!blnCustom)
				{
					BCAddin.SendMessageToConsole(BCDataProcess.getCommandData(m_intCatGroup.ToString(), "0", "CAT", BCAddin.intConsoleGroupType, BCAddin.strConsoleObjectName));
					BCAddin.SendLogToConsole("UTY: Categories are applied in category filter.", 1, true);
				}

				// Public flag recording that Apply ran; nothing in this class clears it.
				blnChange = true;

				// Disabling Apply and clearing m_blnRemove together keeps FormClosing from sending
				// the same command again.
				btnApply.Enabled = false;
				m_blnRemove = false;
			}
			catch (ThreadAbortException)
			{
				//nothing to do
			}
			catch (ThreadInterruptedException)
			{
				//nothing to do
			}
			catch (Exception ex)
			{
				BCAddin.SendLogToConsole(Marshal.GetHRForException(ex).ToString() + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			}
		}

		/// <summary>
		/// "1" sorts the allowed list and "2" the blocked list; any other value does nothing. Must
		/// run on the UI thread, and the sorter stays attached afterwards.
		/// </summary>
		private static void lvwSort(string strType)
		{
			try
			{
				if (strType == "1")
				{
					Config.g_frmCategoryFilter.lvwCategory.ListViewItemSorter = Config.g_frmCategoryFilter.m_lvwColumnSorter;
					Config.g_frmCategoryFilter.lvwCategory.Sort();
				}
				else if (strType == "2")
				{
					Config.g_frmCategoryFilter.lvwBlockedCategory.ListViewItemSorter = Config.g_frmCategoryFilter.m_lvwColumnSorter;
					Config.g_frmCategoryFilter.lvwBlockedCategory.Sort();
				}
			}
			catch (Exception ex)
			{
				BCAddin.SendLogToConsole(Marshal.GetHRForException(ex).ToString() + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			}
		}

		private void frmCategoryFilter_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			try
			{
				if (Config.g_frmCategoryFilter != null)
				{
					// Stops the loops first so a running worker adds and saves no more items.
					Config.g_frmCategoryFilter.m_blnCategoryLoad = false;
				}

				if (threadUser != null && threadUser.ThreadState == ThreadState.Running)
				{
					btnCancel_Click(sender, e);
				}

				if (Config.g_frmCategoryFilter != null)
				{
					Config.g_frmCategoryFilter.m_blnCategoryLoad = false;
				}

				threadUser = null;
				m_blnCategoryLoad = false;
			}
			catch (ThreadAbortException)
			{
				//nothing to do
			}
			catch (ThreadInterruptedException)
			{
				//nothing to do
			}
			catch (Exception ex)
			{
				BCAddin.SendLogToConsole(Marshal.GetHRForException(ex).ToString() + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			}
		}

		//Drag and Drop 
		private void lvwCategory_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
		}

		private void lvwCategory_ItemDrag(object sender, System.Windows.Forms.ItemDragEventArgs e)
		{
		}

		private void lvwCategory_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
		{
		}

		private void lnkHelp_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				int padHeight = 8;
				// Places help beside the link: form position plus link position plus 6 and 8
				// pixels. E.g. a form at (100,100) with the link at (7,526) gives (113,634).
				func.showHelp(this.Location.X + lnkHelp.Location.X + 6, this.Location.Y + lnkHelp.Location.Y + padHeight, this);
			}
			catch (Exception ex)
			{
				BCAddin.SendLogToConsole(Marshal.GetHRForException(ex).ToString() + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			}
		}

		/// <summary>
		/// Runs before FormClosed. A change that was made but not applied is still sent to clients
		/// when the dialog closes, whether by OK, Escape or the window frame.
		/// </summary>
		private void frmCategoryFilter_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			try
			{
				if (m_blnRemove)
				{
					BCAddin.SendMessageToConsole(BCDataProcess.getCommandData(m_intCatGroup.ToString(), "0", "CAT", BCAddin.intConsoleGroupType, BCAddin.strConsoleObjectName));
					m_blnRemove = false;
				}
			}
			catch (Exception ex)
			{
				BCAddin.SendLogToConsole(Marshal.GetHRForException(ex).ToString() + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			}
		}


		private void lvwBlockedCategory_Click(object sender, System.EventArgs e)
		{
			ListView lvw = (ListView)sender;

			try
			{
				Point point = lvw.PointToClient(new Point(Cursor.Position.X, Cursor.Position.Y));
				lvw.GetItemAt(point.X, point.Y);
			}
			catch (Exception ex)
			{
				BCAddin.SendLogToConsole(Marshal.GetHRForException(ex).ToString() + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
				MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}
		private void lvwBlockedCategory_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			try
			{
				// Attached only for this sort and detached right after; lvwSort attaches it again
				// after a move.
				lvwBlockedCategory.ListViewItemSorter = m_lvwColumnSorter;
				sortList(sender, e);
				lvwBlockedCategory.ListViewItemSorter = null;
			}
			catch (Exception ex)
			{
				BCAddin.SendLogToConsole(Marshal.GetHRForException(ex).ToString() + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			}
		}

		private void lvwBlockedCategory_DoubleClick(object sender, System.EventArgs e)
		{
			try
			{
				this.btnMoveBack_Click(sender, e);
			}
			catch (Exception ex)
			{
				BCAddin.SendLogToConsole(Marshal.GetHRForException(ex).ToString() + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			}
		}

		private void lvwBlockedCategory_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try
			{
				// Ctrl+A selects every item, so the next move takes the whole list; with 25 or
				// more items the loading panel shows.
				if (e.Modifiers == Keys.Control && e.KeyCode == Keys.A)
				{
					foreach (ListViewItem itmx in lvwBlockedCategory.Items)
					{
						itmx.Selected = true;
					}
				}
			}
			catch (Exception ex)
			{
				BCAddin.SendLogToConsole(Marshal.GetHRForException(ex).ToString() + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
				MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private void lvwBlockedCategory_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			EventArgs eaOne = null; ;

			try
			{
				// Enter moves the selection like a double-click, and Handled keeps the key from
				// the list. The click handler does not read the null EventArgs.
				if (e.KeyChar == (char)Keys.Return)
				{
					e.Handled = true;
					btnMoveBack_Click(sender, eaOne);
				}
			}
			catch (Exception ex)
			{
				BCAddin.SendLogToConsole(Marshal.GetHRForException(ex).ToString() + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
				MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			finally
			{
				eaOne = null;
			}
		}

		private void lvwBlockedCategory_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			try
			{
				ListView lvw = (ListView)sender;

				Point point = new Point(e.X, e.Y);
				ListViewItem item = lvw.GetItemAt(point.X, point.Y);

				// A click on empty space clears the focus rectangle of the last focused item; the
				// selection itself is left as it is.
				if (item == null && lvw.FocusedItem != null)
				{
					lvw.FocusedItem.Focused = false;
				}
			}
			catch (Exception ex)
			{
				BCAddin.SendLogToConsole(Marshal.GetHRForException(ex).ToString() + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
				MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private void lvwCategory_Click(object sender, System.EventArgs e)
		{
			ListView lvw = (ListView)sender;
			try
			{
				Point point = lvw.PointToClient(new Point(Cursor.Position.X, Cursor.Position.Y));
				lvw.GetItemAt(point.X, point.Y);
			}
			catch (Exception ex)
			{
				BCAddin.SendLogToConsole(Marshal.GetHRForException(ex).ToString() + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
				MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private void lvwCategory_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			try
			{
				lvwCategory.ListViewItemSorter = m_lvwColumnSorter;
				sortList(sender, e);
				lvwCategory.ListViewItemSorter = null;
			}
			catch (Exception ex)
			{
				BCAddin.SendLogToConsole(Marshal.GetHRForException(ex).ToString() + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			}
		}

		private void lvwCategory_DoubleClick(object sender, System.EventArgs e)
		{
			try
			{
				this.btnMoveTo_Click(sender, e);
			}
			catch (Exception ex)
			{
				BCAddin.SendLogToConsole(Marshal.GetHRForException(ex).ToString() + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			}
		}

		private void lvwCategory_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try
			{
				if (e.Modifiers == Keys.Control && e.KeyCode == Keys.A)
				{
					foreach (ListViewItem itmx in lvwCategory.Items)
					{
						itmx.Selected = true;
					}
				}
			}
			catch (Exception ex)
			{
				BCAddin.SendLogToConsole(Marshal.GetHRForException(ex).ToString() + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
				MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private void lvwCategory_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			EventArgs eaOne = null; ;

			try
			{
				if (e.KeyChar == (char)Keys.Return)
				{
					e.Handled = true;
					btnMoveTo_Click(sender, eaOne);
				}
			}
			catch (Exception ex)
			{
				BCAddin.SendLogToConsole(Marshal.GetHRForException(ex).ToString() + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
				MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			finally
			{
				eaOne = null;
			}
		}

		private void lvwCategory_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			try
			{
				ListView lvw = (ListView)sender;

				Point point = new Point(e.X, e.Y);
				ListViewItem item = lvw.GetItemAt(point.X, point.Y);

				if (item == null && lvw.FocusedItem != null)
				{
					lvw.FocusedItem.Focused = false;
				}
			}
			catch (Exception ex)
			{
				BCAddin.SendLogToConsole(Marshal.GetHRForException(ex).ToString() + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
				MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			try
			{
				Config.g_frmCategoryFilter.m_blnCategoryLoad = false;
				m_blnCategoryLoad = false;
				Application.DoEvents();
				PnlLoading.Visible = false;

				Config.g_frmCategoryFilter.m_blnCategoryLoad = false;
				EnableAllControls();

				if (threadUser != null && threadUser.ThreadState == ThreadState.Running)
				{
					threadUser.Abort();
				}

				threadUser = null;
				Config.g_frmCategoryFilter.m_blnCategoryLoad = false;
			}
			catch (ThreadAbortException)
			{
				//nothing to do
			}
			catch (ThreadInterruptedException)
			{
				//nothing to do
			}
			catch (Exception ex)
			{
				BCAddin.SendLogToConsole(Marshal.GetHRForException(ex).ToString() + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			}
		}

		/// <summary>
		/// Applies the choices left in objclsCategoryLookup by the lookup dialog. First, blocked
		/// items listed as allowed go back to the allowed list; then allowed items listed as
		/// blocked move across. An id in both lists therefore ends up blocked. Only the two lists
		/// and m_blnRemove change here; urlFiltering is not called.
		/// </summary>
		private void ModifyCategories()
		{
			MoveToCategoryDelegate MoveBackCategoryDelegate;
			MoveToCategoryDelegate MoveCategoryDelegate;
			lvwSortDel lvwSortDel;
			EnableApplyButton EnableApplyDel;

			try
			{
				MoveBackCategoryDelegate = new MoveToCategoryDelegate(ModifyCategoryList);

				MoveCategoryDelegate = new MoveToCategoryDelegate(ModifyBlockedCategoryList);

				lvwSortDel = new lvwSortDel(lvwSort);

				EnableApplyDel = new EnableApplyButton(EnableApply);

				if (Config.g_frmCategoryFilter != null)
				{
					Config.g_frmCategoryFilter.Invoke(MoveBackCategoryDelegate, new object[] { Config.g_frmCategoryFilter.lvwBlockedCategory });
				}

				if (Config.g_frmCategoryFilter != null)
				{
					Config.g_frmCategoryFilter.Invoke(MoveCategoryDelegate, new object[] { Config.g_frmCategoryFilter.lvwCategory });
				}

				if (Config.g_frmCategoryFilter.InvokeRequired)
				{
					Config.g_frmCategoryFilter.Invoke(lvwSortDel, new object[] { "1" });
					Config.g_frmCategoryFilter.Invoke(lvwSortDel, new object[] { "2" });
					Config.g_frmCategoryFilter.Invoke(EnableApplyDel);
				}
			}
			catch (Exception ex)
			{
				BCAddin.SendLogToConsole(Marshal.GetHRForException(ex).ToString() + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			}
			finally
			{
				MoveBackCategoryDelegate = null;
				MoveCategoryDelegate = null;
				lvwSortDel = null;
				EnableApplyDel = null;
			}
		}

		/// <summary>
		/// The parameter is the allowed list; its items named in alBlockedList move to the blocked
		/// list.
		/// </summary>
		private void ModifyBlockedCategoryList(ref ListViewSorter.MyListView lvw)
		{
			string strCategory = "";
			int intCategoryId = 0;
			ListViewItem itmx = null;
			addBlockedCatDelegate CatDel = null;

			try
			{
				CatDel = new addBlockedCatDelegate(Config.g_frmCategoryFilter.lvwBlockedCategory.Items.Add);

				foreach (ListViewItem item in lvw.Items)
				{
					Application.DoEvents(); //This is done to allow this thread to be aborted when form is closed

					// Tag holds a boxed int, so an id matches only when it is stored as an int
					// too; e.g. a boxed long 12 does not equal an int 12.
					if (objclsCategoryLookup.alBlockedList.Contains(item.Tag) && item.Text.Trim() != "" && Config.g_frmCategoryFilter.m_blnCategoryLoad)
					{
						strCategory = item.Text.Trim();
						intCategoryId = Convert.ToInt32(item.Tag);

						item.Remove();

						itmx = new ListViewItem(strCategory, 0);
						itmx.Tag = intCategoryId;

						if (itmx != null)
						{
							if (Config.g_frmCategoryFilter.m_blnCategoryLoad)
							{
								Config.g_frmCategoryFilter.lvwBlockedCategory.Invoke(CatDel, new object[] { itmx });
								Config.g_frmCategoryFilter.m_blnRemove = true;
							}
						}
					}
				}
			}
			catch (ThreadAbortException)
			{
				//nothing to do
			}
			catch (ThreadInterruptedException)
			{
				//nothing to do
			}
			catch (Exception ex)
			{
				BCAddin.SendLogToConsole(Marshal.GetHRForException(ex).ToString() + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			}
			finally
			{
				itmx = null;
				CatDel = null;
			}
		}

		/// <summary>
		/// The parameter is the blocked list; its items named in alAllowedList move to the allowed
		/// list.
		/// </summary>
		private void ModifyCategoryList(ref ListViewSorter.MyListView lvw)
		{
			string strCategory = "";
			int intCategoryId = 0;
			ListViewItem itmx = null;
			addBlockedCatDelegate CatDel = null;

			try
			{
				CatDel = new addBlockedCatDelegate(Config.g_frmCategoryFilter.lvwCategory.Items.Add);

				foreach (ListViewItem item in lvw.Items)
				{
					Application.DoEvents(); //This is done to allow this thread to be aborted when form is closed

					if (objclsCategoryLookup.alAllowedList.Contains(item.Tag) && item.Text.Trim() != "" && Config.g_frmCategoryFilter.m_blnCategoryLoad)
					{
						strCategory = item.Text.Trim();
						intCategoryId = Convert.ToInt32(item.Tag);

						item.Remove();

						itmx = new ListViewItem(strCategory, 0);
						itmx.Tag = intCategoryId;

						if (itmx != null)
						{
							Config.g_frmCategoryFilter.Invoke(CatDel, new object[] { itmx });
							Config.g_frmCategoryFilter.m_blnRemove = true;
						}
					}
				}
			}
			catch (Exception ex)
			{
				BCAddin.SendLogToConsole(Marshal.GetHRForException(ex).ToString() + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			}
			finally
			{
				itmx = null;
				CatDel = null;
			}
		}

		private void btnURLFilter_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Opened modal with this form as owner, so its Owner check leaves URL Filter off
				// there.
				Config.g_frmURLFilter = new frmURLfilter();
				Config.g_frmURLFilter.m_intURLGroup = BCAddin.intConsoleGroupId;
				Config.g_frmURLFilter.txtGroupName.Text = BCAddin.strConsoleObjectName;
				Config.g_frmURLFilter.blnCustom = false;
				Config.g_frmURLFilter.g_FillCategory();
				Config.g_frmURLFilter.Owner = this;
				Config.g_frmURLFilter.ShowDialog();
			}
			catch (Exception ex)
			{
				BCAddin.SendLogToConsole(Marshal.GetHRForException(ex).ToString() + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			}
			finally
			{
				Config.g_frmURLFilter = null;
			}
		}

		private void btnURLCategoryLookup_Click(object sender, System.EventArgs e)
		{
			frmCategoryFilterLookup frmCategoryFilter = null;

			try
			{
				// Cleared first so that only a change made during this dialog starts the move.
				m_blnEnableApply = false;

				frmCategoryFilter = new frmCategoryFilterLookup();
				// The lookup dialog fills this shared object, and ModifyCategories reads its lists
				// afterwards.
				frmCategoryFilter.objSelCategoryLookup = objclsCategoryLookup;
				frmCategoryFilter.ShowDialog();

				Config.g_frmCategoryFilter.m_blnCategoryLoad = true;

				if (m_blnEnableApply)
				{
					threadUser = new System.Threading.Thread(new ThreadStart(ModifyCategories));
					threadUser.Start();
				}

				Application.DoEvents();
			}
			catch (Exception ex)
			{
				BCAddin.SendLogToConsole(Marshal.GetHRForException(ex).ToString() + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			}
			finally
			{
				threadUser = null;
				frmCategoryFilter = null;
			}
		}

		private void chkEnable_Click(object sender, System.EventArgs e)
		{
			DialogResult dlgRes;
			urlFiltering objFilter = null;

			try
			{
				objFilter = new urlFiltering();

				if (Config.g_frmCategoryFilter != null)
				{
					// Click is raised after the box toggles, so Checked already holds the new
					// state. Answering No puts it back and saves nothing.
					if (!chkEnable.Checked)
					{
						dlgRes = MessageBox.Show("Are you sure you want to disable the Category Filtering?", Config.g_cSTRMSGTITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

						if (dlgRes == DialogResult.No)
						{
							chkEnable.Checked = true;
							return;
						}

						// The state is saved at once; Apply is enabled only to send it to the
						// clients.
						objFilter.UpdateCategoryFilterState(m_intCatGroup, 0);

						m_blnRemove = true;
						btnApply.Enabled = true;
						BCAddin.SendLogToConsole("UTY: Category filter is disabled.", 1, true);
					}
					else
					{
						dlgRes = MessageBox.Show("Are you sure you want to enable the Category Filtering?", Config.g_cSTRMSGTITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

						if (dlgRes == DialogResult.No)
						{
							chkEnable.Checked = false;
							return;
						}

						objFilter.UpdateCategoryFilterState(m_intCatGroup, 1);

						m_blnRemove = true;
						btnApply.Enabled = true;
						BCAddin.SendLogToConsole("UTY: Category filter is enabled.", 1, true);
					}
				}
			}
			catch (Exception ex)
			{
				BCAddin.SendLogToConsole(Marshal.GetHRForException(ex).ToString() + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			}
			finally
			{
				objFilter = null;
			}
		}

		private void btnWarningMessage_Click(object sender, System.EventArgs e)
		{
			frmCFWarningMessage fProxySettings = null;

			try
			{
				fProxySettings = new frmCFWarningMessage();
				fProxySettings.ShowDialog();

				// 1 means the message changed, so it is queued to send like a category move and
				// reset to 0 for the next opening.
				if (intUpdateMsg == 1)
				{
					btnApply.Enabled = true;
					Config.g_frmCategoryFilter.m_blnRemove = true;
					intUpdateMsg = 0;
				}
			}
			catch (Exception ex)
			{
				BCAddin.SendLogToConsole(Marshal.GetHRForException(ex).ToString() + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
				MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			finally
			{
				fProxySettings = null;
			}
		}

		private void chkEnable_CheckedChanged(object sender, System.EventArgs e)
		{

		}

		private void lnkProxySettings_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			frmProxySettings fProxySettings = null;

			try
			{
				fProxySettings = new frmProxySettings();
				fProxySettings.ShowDialog();
			}
			catch (FormatException fe)
			{
				BCAddin.SendLogToConsole(Marshal.GetHRForException(fe).ToString() + ": " + fe.Message + Environment.NewLine + fe.StackTrace, 0, true);
			}
			finally
			{
				fProxySettings = null;
			}
		}

		private void lnkBypassIP_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				frmAdvancedSettings fBypassIP = new frmAdvancedSettings();
				fBypassIP.ShowDialog();
			}
			catch (Exception ex)
			{
				BCAddin.SendLogToConsole(Marshal.GetHRForException(ex).ToString() + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			}
		}

		private void frmCategoryFilter_KeyDown(object sender, KeyEventArgs e)
		{
			// Reached even when a list has focus because KeyPreview is on. Closing still sends
			// pending changes through FormClosing.
			if (e.KeyCode == Keys.Escape)
			{
				this.Close();
			}
		}

		#region Windows Form Designer generated code

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label label1;
		public System.Windows.Forms.TextBox txtGroupName;
		private System.Windows.Forms.GroupBox GBtitle;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnApply;
		private System.Windows.Forms.LinkLabel lnkHelp;
		private System.Windows.Forms.TabPage tabPage1;
		private ListViewSorter.MyListView myListView1;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.Button btnMoveTo;
		private System.Windows.Forms.Button btnMoveBack;
		internal System.Windows.Forms.Label lblHeader;
		private System.Windows.Forms.PictureBox PBURL;
		private System.Windows.Forms.Label lblUrl;
		internal BelreRix.CustomPanel PnlLoading;
		internal System.Windows.Forms.Label lblLoading;
		private System.Windows.Forms.PictureBox PicImage;
		internal System.Windows.Forms.Button btnCancel;
		internal System.Windows.Forms.Label lblURLcount;
		private CSharpCustomTabControl.CustomTabControl BlockedTabControl;
		private System.Windows.Forms.TabPage tabPage2;
		private ListViewSorter.MyListView lvwBlockedCategory;
		private System.Windows.Forms.ColumnHeader CHBlockedCategory;
		private CSharpCustomTabControl.CustomTabControl tabUrl;
		private System.Windows.Forms.TabPage taburlfilter;
		private ListViewSorter.MyListView lvwCategory;
		private System.Windows.Forms.ColumnHeader CHCategory;
		private System.Windows.Forms.Button btnURLCategoryLookup;
		private System.Windows.Forms.Button btnURLFilter;
		private System.Windows.Forms.CheckBox chkEnable;
		internal System.Windows.Forms.Button btnWarningMessage;
		public System.Windows.Forms.TextBox txtSubscriptionStatus;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.LinkLabel lnkBypassIP;
		private System.Windows.Forms.LinkLabel lnkProxySettings;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCategoryFilter));
			this.label1 = new System.Windows.Forms.Label();
			this.txtGroupName = new System.Windows.Forms.TextBox();
			this.GBtitle = new System.Windows.Forms.GroupBox();
			this.txtSubscriptionStatus = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnApply = new System.Windows.Forms.Button();
			this.lnkHelp = new System.Windows.Forms.LinkLabel();
			this.btnMoveTo = new System.Windows.Forms.Button();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.myListView1 = new ListViewSorter.MyListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.btnMoveBack = new System.Windows.Forms.Button();
			this.lblHeader = new System.Windows.Forms.Label();
			this.lblUrl = new System.Windows.Forms.Label();
			this.btnURLCategoryLookup = new System.Windows.Forms.Button();
			this.btnURLFilter = new System.Windows.Forms.Button();
			this.chkEnable = new System.Windows.Forms.CheckBox();
			this.btnWarningMessage = new System.Windows.Forms.Button();
			this.PBURL = new System.Windows.Forms.PictureBox();
			this.PnlLoading = new BelreRix.CustomPanel();
			this.lblLoading = new System.Windows.Forms.Label();
			this.PicImage = new System.Windows.Forms.PictureBox();
			this.btnCancel = new System.Windows.Forms.Button();
			this.lblURLcount = new System.Windows.Forms.Label();
			this.BlockedTabControl = new CSharpCustomTabControl.CustomTabControl();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.lvwBlockedCategory = new ListViewSorter.MyListView();
			this.CHBlockedCategory = new System.Windows.Forms.ColumnHeader();
			this.tabUrl = new CSharpCustomTabControl.CustomTabControl();
			this.taburlfilter = new System.Windows.Forms.TabPage();
			this.lvwCategory = new ListViewSorter.MyListView();
			this.CHCategory = new System.Windows.Forms.ColumnHeader();
			this.lnkBypassIP = new System.Windows.Forms.LinkLabel();
			this.lnkProxySettings = new System.Windows.Forms.LinkLabel();
			this.GBtitle.SuspendLayout();
			this.tabPage1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.PBURL)).BeginInit();
			this.PnlLoading.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.PicImage)).BeginInit();
			this.BlockedTabControl.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.tabUrl.SuspendLayout();
			this.taburlfilter.SuspendLayout();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label1.ForeColor = System.Drawing.SystemColors.Highlight;
			this.label1.Location = new System.Drawing.Point(8, 12);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(40, 13);
			this.label1.TabIndex = 11;
			this.label1.Text = "Group:";
			// 
			// txtGroupName
			// 
			this.txtGroupName.BackColor = System.Drawing.Color.White;
			this.txtGroupName.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtGroupName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtGroupName.ForeColor = System.Drawing.Color.Crimson;
			this.txtGroupName.Location = new System.Drawing.Point(48, 12);
			this.txtGroupName.MaxLength = 30;
			this.txtGroupName.Name = "txtGroupName";
			this.txtGroupName.ReadOnly = true;
			this.txtGroupName.Size = new System.Drawing.Size(331, 14);
			this.txtGroupName.TabIndex = 34;
			this.txtGroupName.TabStop = false;
			// 
			// GBtitle
			// 
			this.GBtitle.Controls.Add(this.txtSubscriptionStatus);
			this.GBtitle.Controls.Add(this.label2);
			this.GBtitle.Controls.Add(this.txtGroupName);
			this.GBtitle.Controls.Add(this.label1);
			this.GBtitle.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.GBtitle.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.GBtitle.Location = new System.Drawing.Point(9, 43);
			this.GBtitle.Name = "GBtitle";
			this.GBtitle.Size = new System.Drawing.Size(671, 33);
			this.GBtitle.TabIndex = 46;
			this.GBtitle.TabStop = false;
			// 
			// txtSubscriptionStatus
			// 
			this.txtSubscriptionStatus.BackColor = System.Drawing.Color.White;
			this.txtSubscriptionStatus.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtSubscriptionStatus.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtSubscriptionStatus.ForeColor = System.Drawing.Color.Crimson;
			this.txtSubscriptionStatus.Location = new System.Drawing.Point(589, 12);
			this.txtSubscriptionStatus.MaxLength = 30;
			this.txtSubscriptionStatus.Name = "txtSubscriptionStatus";
			this.txtSubscriptionStatus.ReadOnly = true;
			this.txtSubscriptionStatus.Size = new System.Drawing.Size(77, 14);
			this.txtSubscriptionStatus.TabIndex = 78;
			this.txtSubscriptionStatus.TabStop = false;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label2.ForeColor = System.Drawing.SystemColors.Highlight;
			this.label2.Location = new System.Drawing.Point(486, 12);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(103, 13);
			this.label2.TabIndex = 77;
			this.label2.Text = "Subscription Status:";
			// 
			// btnOK
			// 
			this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnOK.Location = new System.Drawing.Point(482, 519);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(86, 21);
			this.btnOK.TabIndex = 7;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// btnApply
			// 
			this.btnApply.Enabled = false;
			this.btnApply.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnApply.Location = new System.Drawing.Point(573, 519);
			this.btnApply.Name = "btnApply";
			this.btnApply.Size = new System.Drawing.Size(109, 21);
			this.btnApply.TabIndex = 8;
			this.btnApply.Text = "Apply to Clients";
			this.btnApply.UseVisualStyleBackColor = true;
			this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
			// 
			// lnkHelp
			// 
			this.lnkHelp.AutoSize = true;
			this.lnkHelp.LinkColor = System.Drawing.SystemColors.Highlight;
			this.lnkHelp.Location = new System.Drawing.Point(7, 526);
			this.lnkHelp.Name = "lnkHelp";
			this.lnkHelp.Size = new System.Drawing.Size(28, 13);
			this.lnkHelp.TabIndex = 9;
			this.lnkHelp.TabStop = true;
			this.lnkHelp.Text = "Help";
			this.lnkHelp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkHelp_LinkClicked);
			// 
			// btnMoveTo
			// 
			this.btnMoveTo.BackColor = System.Drawing.Color.Transparent;
			this.btnMoveTo.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnMoveTo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnMoveTo.Location = new System.Drawing.Point(328, 279);
			this.btnMoveTo.Name = "btnMoveTo";
			this.btnMoveTo.Size = new System.Drawing.Size(33, 21);
			this.btnMoveTo.TabIndex = 3;
			this.btnMoveTo.Text = ">>";
			this.btnMoveTo.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.btnMoveTo.UseVisualStyleBackColor = false;
			this.btnMoveTo.Click += new System.EventHandler(this.btnMoveTo_Click);
			// 
			// tabPage1
			// 
			this.tabPage1.BackColor = System.Drawing.Color.Transparent;
			this.tabPage1.Controls.Add(this.myListView1);
			this.tabPage1.Location = new System.Drawing.Point(4, 20);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Size = new System.Drawing.Size(304, 404);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "Category List";
			this.tabPage1.UseVisualStyleBackColor = true;
			// 
			// myListView1
			// 
			this.myListView1.BackColor = System.Drawing.Color.White;
			this.myListView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.columnHeader1});
			this.myListView1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.myListView1.FullRowSelect = true;
			this.myListView1.GridLines = true;
			this.myListView1.HideSelection = false;
			this.myListView1.Location = new System.Drawing.Point(8, 8);
			this.myListView1.Name = "myListView1";
			this.myListView1.Size = new System.Drawing.Size(288, 388);
			this.myListView1.TabIndex = 7;
			this.myListView1.UseCompatibleStateImageBehavior = false;
			this.myListView1.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Category";
			this.columnHeader1.Width = 283;
			// 
			// btnMoveBack
			// 
			this.btnMoveBack.BackColor = System.Drawing.Color.Transparent;
			this.btnMoveBack.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnMoveBack.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnMoveBack.Location = new System.Drawing.Point(328, 307);
			this.btnMoveBack.Name = "btnMoveBack";
			this.btnMoveBack.Size = new System.Drawing.Size(33, 21);
			this.btnMoveBack.TabIndex = 4;
			this.btnMoveBack.Text = "<<";
			this.btnMoveBack.UseVisualStyleBackColor = false;
			this.btnMoveBack.Click += new System.EventHandler(this.btnMoveBack_Click);
			// 
			// lblHeader
			// 
			this.lblHeader.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblHeader.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblHeader.ForeColor = System.Drawing.Color.Green;
			this.lblHeader.Location = new System.Drawing.Point(36, 6);
			this.lblHeader.Name = "lblHeader";
			this.lblHeader.Size = new System.Drawing.Size(145, 21);
			this.lblHeader.TabIndex = 74;
			this.lblHeader.Text = "Category Filtering";
			// 
			// lblUrl
			// 
			this.lblUrl.AutoSize = true;
			this.lblUrl.ForeColor = System.Drawing.SystemColors.Highlight;
			this.lblUrl.Location = new System.Drawing.Point(35, 28);
			this.lblUrl.Name = "lblUrl";
			this.lblUrl.Size = new System.Drawing.Size(369, 13);
			this.lblUrl.TabIndex = 73;
			this.lblUrl.Text = "The following URL categories can be blocked without any URL Filter settings";
			// 
			// btnURLCategoryLookup
			// 
			this.btnURLCategoryLookup.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnURLCategoryLookup.Location = new System.Drawing.Point(252, 519);
			this.btnURLCategoryLookup.Name = "btnURLCategoryLookup";
			this.btnURLCategoryLookup.Size = new System.Drawing.Size(134, 21);
			this.btnURLCategoryLookup.TabIndex = 5;
			this.btnURLCategoryLookup.Text = "URL Category Lookup";
			this.btnURLCategoryLookup.UseVisualStyleBackColor = true;
			this.btnURLCategoryLookup.Click += new System.EventHandler(this.btnURLCategoryLookup_Click);
			// 
			// btnURLFilter
			// 
			this.btnURLFilter.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnURLFilter.Location = new System.Drawing.Point(391, 519);
			this.btnURLFilter.Name = "btnURLFilter";
			this.btnURLFilter.Size = new System.Drawing.Size(86, 21);
			this.btnURLFilter.TabIndex = 6;
			this.btnURLFilter.Text = "URL Filter";
			this.btnURLFilter.UseVisualStyleBackColor = true;
			this.btnURLFilter.Click += new System.EventHandler(this.btnURLFilter_Click);
			// 
			// chkEnable
			// 
			this.chkEnable.AutoSize = true;
			this.chkEnable.BackColor = System.Drawing.Color.Transparent;
			this.chkEnable.CheckAlign = System.Drawing.ContentAlignment.TopRight;
			this.chkEnable.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkEnable.Location = new System.Drawing.Point(520, 84);
			this.chkEnable.Name = "chkEnable";
			this.chkEnable.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.chkEnable.Size = new System.Drawing.Size(159, 18);
			this.chkEnable.TabIndex = 2;
			this.chkEnable.Text = "Enable Category Filtering  ";
			this.chkEnable.TextAlign = System.Drawing.ContentAlignment.TopRight;
			this.chkEnable.UseVisualStyleBackColor = false;
			this.chkEnable.Click += new System.EventHandler(this.chkEnable_Click);
			this.chkEnable.CheckedChanged += new System.EventHandler(this.chkEnable_CheckedChanged);
			// 
			// btnWarningMessage
			// 
			this.btnWarningMessage.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnWarningMessage.Location = new System.Drawing.Point(119, 519);
			this.btnWarningMessage.Name = "btnWarningMessage";
			this.btnWarningMessage.Size = new System.Drawing.Size(128, 21);
			this.btnWarningMessage.TabIndex = 75;
			this.btnWarningMessage.Text = "Warning Message";
			this.btnWarningMessage.Click += new System.EventHandler(this.btnWarningMessage_Click);
			// 
			// PBURL
			// 
			this.PBURL.Image = global::VeldeRel.Properties.Resources.CategoryFilter32;
			this.PBURL.Location = new System.Drawing.Point(4, 6);
			this.PBURL.Name = "PBURL";
			this.PBURL.Size = new System.Drawing.Size(30, 34);
			this.PBURL.TabIndex = 72;
			this.PBURL.TabStop = false;
			// 
			// PnlLoading
			// 
			this.PnlLoading.BackColor = System.Drawing.Color.Transparent;
			this.PnlLoading.BackColor2 = System.Drawing.Color.Transparent;
			this.PnlLoading.BorderColor = System.Drawing.SystemColors.Highlight;
			this.PnlLoading.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.PnlLoading.Controls.Add(this.lblLoading);
			this.PnlLoading.Controls.Add(this.PicImage);
			this.PnlLoading.Controls.Add(this.btnCancel);
			this.PnlLoading.Controls.Add(this.lblURLcount);
			this.PnlLoading.Curvature = 7;
			this.PnlLoading.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
			this.PnlLoading.GradientMode = BelreRix.LinearGradientMode.ForwardDiagonal;
			this.PnlLoading.Location = new System.Drawing.Point(236, 250);
			this.PnlLoading.Name = "PnlLoading";
			this.PnlLoading.Size = new System.Drawing.Size(214, 102);
			this.PnlLoading.TabIndex = 2;
			this.PnlLoading.Visible = false;
			// 
			// lblLoading
			// 
			this.lblLoading.BackColor = System.Drawing.Color.Transparent;
			this.lblLoading.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblLoading.ForeColor = System.Drawing.Color.SteelBlue;
			this.lblLoading.Location = new System.Drawing.Point(63, 33);
			this.lblLoading.Name = "lblLoading";
			this.lblLoading.Size = new System.Drawing.Size(139, 13);
			this.lblLoading.TabIndex = 28;
			this.lblLoading.Text = "Moving Categories ";
			// 
			// PicImage
			// 
			this.PicImage.Image = global::VeldeRel.Properties.Resources.processing;
			this.PicImage.Location = new System.Drawing.Point(16, 20);
			this.PicImage.Name = "PicImage";
			this.PicImage.Size = new System.Drawing.Size(41, 39);
			this.PicImage.TabIndex = 31;
			this.PicImage.TabStop = false;
			// 
			// btnCancel
			// 
			this.btnCancel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnCancel.ForeColor = System.Drawing.Color.SteelBlue;
			this.btnCancel.Location = new System.Drawing.Point(73, 61);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 20);
			this.btnCancel.TabIndex = 1;
			this.btnCancel.TabStop = false;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// lblURLcount
			// 
			this.lblURLcount.BackColor = System.Drawing.Color.Transparent;
			this.lblURLcount.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblURLcount.ForeColor = System.Drawing.Color.DeepSkyBlue;
			this.lblURLcount.Location = new System.Drawing.Point(136, 50);
			this.lblURLcount.Name = "lblURLcount";
			this.lblURLcount.Size = new System.Drawing.Size(66, 13);
			this.lblURLcount.TabIndex = 29;
			// 
			// BlockedTabControl
			// 
			this.BlockedTabControl.Controls.Add(this.tabPage2);
			this.BlockedTabControl.ItemSize = new System.Drawing.Size(0, 16);
			this.BlockedTabControl.Location = new System.Drawing.Point(371, 83);
			this.BlockedTabControl.Name = "BlockedTabControl";
			this.BlockedTabControl.Padding = new System.Drawing.Point(20, 0);
			this.BlockedTabControl.SelectedIndex = 0;
			this.BlockedTabControl.Size = new System.Drawing.Size(312, 430);
			this.BlockedTabControl.TabIndex = 1;
			// 
			// tabPage2
			// 
			this.tabPage2.BackColor = System.Drawing.Color.Transparent;
			this.tabPage2.Controls.Add(this.lvwBlockedCategory);
			this.tabPage2.Location = new System.Drawing.Point(4, 20);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Size = new System.Drawing.Size(304, 406);
			this.tabPage2.TabIndex = 0;
			this.tabPage2.Text = "Blocked Category List";
			this.tabPage2.UseVisualStyleBackColor = true;
			// 
			// lvwBlockedCategory
			// 
			this.lvwBlockedCategory.BackColor = System.Drawing.Color.White;
			this.lvwBlockedCategory.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.CHBlockedCategory});
			this.lvwBlockedCategory.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lvwBlockedCategory.FullRowSelect = true;
			this.lvwBlockedCategory.GridLines = true;
			this.lvwBlockedCategory.HideSelection = false;
			this.lvwBlockedCategory.Location = new System.Drawing.Point(8, 9);
			this.lvwBlockedCategory.Name = "lvwBlockedCategory";
			this.lvwBlockedCategory.Size = new System.Drawing.Size(288, 388);
			this.lvwBlockedCategory.TabIndex = 0;
			this.lvwBlockedCategory.UseCompatibleStateImageBehavior = false;
			this.lvwBlockedCategory.View = System.Windows.Forms.View.Details;
			this.lvwBlockedCategory.DoubleClick += new System.EventHandler(this.lvwBlockedCategory_DoubleClick);
			this.lvwBlockedCategory.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lvwBlockedCategory_MouseUp);
			this.lvwBlockedCategory.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvwBlockedCategory_ColumnClick);
			this.lvwBlockedCategory.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.lvwBlockedCategory_KeyPress);
			this.lvwBlockedCategory.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lvwBlockedCategory_KeyDown);
			this.lvwBlockedCategory.Click += new System.EventHandler(this.lvwBlockedCategory_Click);
			// 
			// CHBlockedCategory
			// 
			this.CHBlockedCategory.Text = "Category";
			this.CHBlockedCategory.Width = 283;
			// 
			// tabUrl
			// 
			this.tabUrl.Controls.Add(this.taburlfilter);
			this.tabUrl.ItemSize = new System.Drawing.Size(0, 16);
			this.tabUrl.Location = new System.Drawing.Point(6, 83);
			this.tabUrl.Name = "tabUrl";
			this.tabUrl.Padding = new System.Drawing.Point(20, 0);
			this.tabUrl.SelectedIndex = 0;
			this.tabUrl.Size = new System.Drawing.Size(312, 430);
			this.tabUrl.TabIndex = 0;
			// 
			// taburlfilter
			// 
			this.taburlfilter.BackColor = System.Drawing.Color.Transparent;
			this.taburlfilter.Controls.Add(this.lvwCategory);
			this.taburlfilter.Location = new System.Drawing.Point(4, 20);
			this.taburlfilter.Name = "taburlfilter";
			this.taburlfilter.Size = new System.Drawing.Size(304, 406);
			this.taburlfilter.TabIndex = 0;
			this.taburlfilter.Text = "Category List";
			this.taburlfilter.UseVisualStyleBackColor = true;
			// 
			// lvwCategory
			// 
			this.lvwCategory.BackColor = System.Drawing.Color.White;
			this.lvwCategory.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.CHCategory});
			this.lvwCategory.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lvwCategory.FullRowSelect = true;
			this.lvwCategory.GridLines = true;
			this.lvwCategory.HideSelection = false;
			this.lvwCategory.Location = new System.Drawing.Point(8, 9);
			this.lvwCategory.Name = "lvwCategory";
			this.lvwCategory.Size = new System.Drawing.Size(288, 388);
			this.lvwCategory.TabIndex = 0;
			this.lvwCategory.UseCompatibleStateImageBehavior = false;
			this.lvwCategory.View = System.Windows.Forms.View.Details;
			this.lvwCategory.DoubleClick += new System.EventHandler(this.lvwCategory_DoubleClick);
			this.lvwCategory.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lvwCategory_MouseUp);
			this.lvwCategory.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvwCategory_ColumnClick);
			this.lvwCategory.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.lvwCategory_KeyPress);
			this.lvwCategory.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lvwCategory_KeyDown);
			this.lvwCategory.Click += new System.EventHandler(this.lvwCategory_Click);
			// 
			// CHCategory
			// 
			this.CHCategory.Text = "Category";
			this.CHCategory.Width = 283;
			// 
			// lnkBypassIP
			// 
			this.lnkBypassIP.AutoSize = true;
			this.lnkBypassIP.LinkColor = System.Drawing.SystemColors.Highlight;
			this.lnkBypassIP.Location = new System.Drawing.Point(583, 27);
			this.lnkBypassIP.Name = "lnkBypassIP";
			this.lnkBypassIP.Size = new System.Drawing.Size(97, 13);
			this.lnkBypassIP.TabIndex = 78;
			this.lnkBypassIP.TabStop = true;
			this.lnkBypassIP.Text = "Advanced Settings";
			this.lnkBypassIP.VisitedLinkColor = System.Drawing.Color.Purple;
			this.lnkBypassIP.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkBypassIP_LinkClicked);
			// 
			// lnkProxySettings
			// 
			this.lnkProxySettings.AutoSize = true;
			this.lnkProxySettings.LinkColor = System.Drawing.SystemColors.Highlight;
			this.lnkProxySettings.Location = new System.Drawing.Point(497, 27);
			this.lnkProxySettings.Name = "lnkProxySettings";
			this.lnkProxySettings.Size = new System.Drawing.Size(78, 13);
			this.lnkProxySettings.TabIndex = 79;
			this.lnkProxySettings.TabStop = true;
			this.lnkProxySettings.Text = "Proxy Settings";
			this.lnkProxySettings.VisitedLinkColor = System.Drawing.Color.Purple;
			this.lnkProxySettings.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkProxySettings_LinkClicked);
			// 
			// frmCategoryFilter
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(689, 548);
			this.Controls.Add(this.lnkBypassIP);
			this.Controls.Add(this.lnkProxySettings);
			this.Controls.Add(this.btnWarningMessage);
			this.Controls.Add(this.chkEnable);
			this.Controls.Add(this.lblHeader);
			this.Controls.Add(this.PBURL);
			this.Controls.Add(this.lblUrl);
			this.Controls.Add(this.GBtitle);
			this.Controls.Add(this.btnURLFilter);
			this.Controls.Add(this.btnURLCategoryLookup);
			this.Controls.Add(this.PnlLoading);
			this.Controls.Add(this.BlockedTabControl);
			this.Controls.Add(this.tabUrl);
			this.Controls.Add(this.btnMoveBack);
			this.Controls.Add(this.btnMoveTo);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnApply);
			this.Controls.Add(this.lnkHelp);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmCategoryFilter";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Category Filtering";
			this.Load += new System.EventHandler(this.frmCategoryFilter_Load);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmCategoryFilter_FormClosed);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmCategoryFilter_FormClosing);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmCategoryFilter_KeyDown);
			this.GBtitle.ResumeLayout(false);
			this.GBtitle.PerformLayout();
			this.tabPage1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.PBURL)).EndInit();
			this.PnlLoading.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.PicImage)).EndInit();
			this.BlockedTabControl.ResumeLayout(false);
			this.tabPage2.ResumeLayout(false);
			this.tabUrl.ResumeLayout(false);
			this.taburlfilter.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
