using System;
using System.Data;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using EvnoLor;

namespace VeldeRel
{

	/// <summary>
	/// Form to add and modify group schedule.
	/// </summary>
	public class frmScheduler : System.Windows.Forms.Form
	{
		public int m_intSelectedCustomId = 0;
		public short m_intSchFor = (short)Functions.schedulerFor.GROUP;
		public int m_intSchGroup = BCAddin.intConsoleGroupId;
		public schSettings m_objSch = new schSettings();
		/// <summary>
		/// Height in pixels taken by the add panel. The form shrinks by this on load and grows by
		/// it when Add is pressed.
		/// </summary>
		public short m_intButtonPositionY = 236;
        ListViewItem.ListViewSubItem lvwSubItm;
		/// <summary>
		/// At this many rows the list is treated as showing a scrollbar, and one column is narrowed
		/// to make room.
		/// </summary>
		private int intSCHlimit = 5;
		private int intColumnWidthLimitApp = 370;
		private int intColumnWidthLimitSCH = 83;
		private int intColumnWidthLimitSCHDef = 100;
		private int intColumnWidthDiff = 17;
        private ListViewColumnSorterNew m_lvwColumnSorter;

		#region "Events"


		public frmScheduler()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		#region "FromEvents"
		private void frmScheduler_Load(object sender, System.EventArgs e)
		{
			try
			{
                func.getCultureInfo();

				m_lvwColumnSorter = new ListViewColumnSorterNew();

                txtGroupName.Text = BCAddin.strConsoleObjectName;
				Thread.CurrentThread.CurrentCulture = Config.g_cLOCALCULTURE;
				this.DTPStart.CustomFormat = Config.g_strCustomHourFormat;
				this.DTPStop.CustomFormat = Config.g_strCustomHourFormat;
				this.DTPStart.Value = func.getCurDate();
				this.DTPStop.Value = func.getCurDate();
				// Rows are loaded before scheduleButton, which bases the toggle on the row count.
				Schedules();
				scheduleButton();

				if (this.lvwSchedule.Items.Count == 0)
				{
					this.btnSchedule.Enabled = false;
				}				
				if (m_intSchFor == (short)Functions.schedulerFor.GROUP)
				{
					// At five rows or more, column 0 goes from 100 to 83 in GROUP mode and column
					// 3 goes to 370 in other modes.
					if (this.lvwSchedule.Items.Count >= intSCHlimit)
					{
						this.lvwSchedule.Columns[0].Width = intColumnWidthLimitSCH;
					}
				}					
				else
				{				
					if (this.lvwSchedule.Items.Count >= intSCHlimit)
					{
						this.lvwSchedule.Columns[3].Width = intColumnWidthLimitApp;
					}
				}
				this.cmbSchedule.SelectedItem = "Daily";
				this.PanelAdd.Height = 0;
				this.PanelAdd.Enabled = false;
				// The schedule type choice is hidden in application mode.
				if (m_intSchFor == (short)Functions.schedulerFor.APPLICATION)
				{
					pnlType.Visible = false;
				}
				else
				{
					pnlType.Visible = true;
				}				
				if (this.lvwSchedule.Items.Count > 0)
				{
					this.btnClear.Enabled = true;
				}
				else
				{
					this.btnClear.Enabled = false;
				}
				AdjustButton(this.btnClear);
				AdjustButton(this.btnOK);
				AdjustButton(this.btnCancel);
				AdjustButton(this.btnApply);
				AdjustButton(this.btnSchedule);
				AdjustButton(this.lnkHelp);
				// Load moves the bottom buttons up by 239 (236 + 3) and shrinks the form by 236.
				// Example: btnOK at Y 479 goes to 240, and Add later moves it down 236 to 476.
				this.Height -= m_intButtonPositionY;
				// Category-blocked lists need days left on the content filter and the registry
				// flag "1". The same test gates opening such a list in lvwSchedule_MouseUp.
				if (BCAddin.getContentFilterDaysLeft() > 0 && (registry.GetCFActive()=="1"))
				{	    
							rbCustomCategoryBlocked.Enabled=true;
					}
					else
					{
						rbCustomCategoryBlocked.Enabled= false;
					}
				setStatusInfo();
				this.btnAdd.Focus();
			}
			catch(Exception ex)
			{
				BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			}
		}

		private void setStatusInfo()
		{

			try
			{
				if(this.getScheduleNow())
				{
					lblStatusInfo.Text = "Enabled";
					lblStatusInfo.ForeColor = Color.Green;
				}
				else
				{
					lblStatusInfo.Text = "Disabled";
					lblStatusInfo.ForeColor = Color.Red;
				}
			}
			catch(Exception ex)
			{
				BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			}
		}

		/// <summary>
		/// Clicking the current sort column again reverses the order. A new column starts
		/// ascending.
		/// </summary>
		private void sortList(object sender, ColumnClickEventArgs e) 
        {
			ListView lvwTmp = (ListView)sender;
			try
			{
			   // Determine if clicked column is already the column that is being sorted.
			   if ( e.Column == m_lvwColumnSorter.SortColumn ) 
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
				lvwTmp.Sort() ;
			}
			catch(Exception ex)
			{
				BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			}
		}

		/// <summary>
		/// Same toggle rule as sortList but for a given column, used after rows are added or
		/// updated. Callers preset Order so the result is predictable.
		/// </summary>
		private void sortListOnAdd(ref ListViewSorter.MyListView ListVw, int intColumn) 
        {
			ListView lvwTmp = ListVw;
			try
			{
				// Determine if clicked column is already the column that is being sorted.
				if ( intColumn == m_lvwColumnSorter.SortColumn ) 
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
					m_lvwColumnSorter.SortColumn = intColumn;
					m_lvwColumnSorter.Order = SortOrder.Ascending;
				}

				// Perform the sort with these new sort options.
				lvwTmp.Sort() ;
			}
			catch(Exception ex)
			{
				BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			}
		}

		/// <summary>
		/// True only in GROUP mode when getSchedule returns 2. Any other return, the other mode or
		/// an exception gives false, which callers show as Disabled.
		/// </summary>
		private bool getScheduleNow()
		{ 
            int intRet = 0;
			int intCurId ;
			int intGroup;
			int intType = 0;
			bool bRetURL = false ;
			DataTable tblURF = new DataTable();

			try
			{
				if (m_intSchFor == (short)Functions.schedulerFor.GROUP)
				{
					intCurId = BCAddin.intConsoleObjectId;
					intGroup = BCAddin.intConsoleGroupId ;	

					// Image indexes 3 and 4 pick the config type from the group type. For other
					// indexes the id and type are both 0. A group type other than 0 or 1 keeps the
					// object id with type 0.
					if (BCAddin.intConsoleImageIndex == 3 || BCAddin.intConsoleImageIndex == 4)
					{
						if (BCAddin.intConsoleGroupType == 0)
						{
							intType = (Int32)Functions.configFor.GROUP ;
						}
						else if(BCAddin.intConsoleGroupType == 1)
						{
							intType = (Int32)Functions.configFor.MACHINE ;	
						}
					}
					else
					{
						intType = 0 ;
						intCurId = 0;
					}
					intRet = m_objSch.getSchedule(intCurId, intType, intGroup) ;  
					if (intRet == 2)
					{
						bRetURL = true ;
					}
					else
					{
						bRetURL = false ;
					}
				} 
			}
			catch(Exception ex)
			{
				BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			}
			return bRetURL;
		}

		/// <summary>
		/// Sets the toggle from the stored state. With no rows the button is always disabled and
		/// reads "Enable Sched&amp;uler", even when the store reports the scheduler on.
		/// </summary>
		private void scheduleButton()
		{
			try
			{
				if (getScheduleNow())
				{	
					btnSchedule.Text = "Disable Sched&uler" ;
					if (this.lvwSchedule.Items.Count == 0)
					{
						btnSchedule.Enabled = false ;
						btnSchedule.Text = "Enable Sched&uler" ;
					}
					else
					{
						btnSchedule.Enabled = true ;
					}
				}
				else
				{
					if (this.lvwSchedule.Items.Count == 0)
					{
						btnSchedule.Enabled = false ;
						btnSchedule.Text = "Enable Sched&uler" ;
					}
					else
					{
						btnSchedule.Enabled = true ;
						btnSchedule.Text = "Enable Sched&uler" ;
					}					
				}
			}
			catch(Exception ex)
			{
				BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			}
		}

		/// <summary>
		/// Moves a control up by m_intButtonPositionY plus 3 pixels. Each call must be matched by
		/// one ClearPosButton, or the control drifts.
		/// </summary>
		public void AdjustButton(System.Windows.Forms.Control But)
		{
			Point setpoint  = new Point() ;
			try
			{
			    setpoint = new Point ( But.Location.X, But.Location.Y - m_intButtonPositionY - 3);
	    		But.Location = setpoint ;
			}
			catch(Exception ex)
			{
				BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			}
		}

		/// <summary>
		/// Moves a control back down by m_intButtonPositionY only, 3 pixels less than AdjustButton
		/// moved it up.
		/// </summary>
		public void ClearPosButton(System.Windows.Forms.Control But)
		{
			Point setpoint  = new Point() ;
			try
			{
				setpoint = new Point ( But.Location.X, But.Location.Y + m_intButtonPositionY );
				But.Location = setpoint ;
			}
			catch(Exception ex)
			{
				BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			}
		}

		private void Schedules()
		{
			DataTable tblSchedules = new DataTable();
            ListViewItem itm = null;
			string strSch = null;
			string strDayMonth = null;
			DateTime StartTime = DateTime.MinValue;
			DateTime StopTime = DateTime.MinValue;
			int intDayMonth = 0;
			try
			{
                tblSchedules = m_objSch.getSchedules(Convert.ToInt32(BCAddin.intConsoleGroupId), (int)Functions.schedulerFor.GROUP);
				if (tblSchedules != null)
				{
					for(int n=0; n<=tblSchedules.Rows.Count - 1; n++)
					{
						// Any type code other than daily or weekly is shown as Monthly and read
						// from MONTHS.
						if (Convert.ToInt32(tblSchedules.Rows[n]["DAILY_WEEKLY_MONTHLY"]) == m_objSch.m_cINTDAILYSCH)
						{
							strSch = "Daily";
							strDayMonth = "";
							intDayMonth = 0;
						}
						else if (Convert.ToInt32(tblSchedules.Rows[n]["DAILY_WEEKLY_MONTHLY"]) == m_objSch.m_cINTWEEKLYSCH)
						{
							strSch = "Weekly";
							strDayMonth = "";
							intDayMonth = Convert.ToInt32(tblSchedules.Rows[n]["WEEKDAYS"]);
							strDayMonth = getWeekDays(intDayMonth);
						}
						else
						{
							strSch = "Monthly";
							strDayMonth = "";
							intDayMonth = Convert.ToInt32(tblSchedules.Rows[n]["MONTHS"]);
							strDayMonth = GetMonths(intDayMonth);
						}
						// Each row carries the scheduler id in Tag, the day or month mask in
						// SubItems[3].Tag and the type code in SubItems[4].Tag. The overlap check,
						// edit, removal and list-editor clicks read these, so every row must set
						// all three.
						itm = new ListViewItem(strSch);
						// Turned off so the colour and underline given to the type column show
						// instead of the row style.
						itm.UseItemStyleForSubItems = false;
						//set tag to group_scheduler_id
						itm.Tag = Convert.ToInt32(tblSchedules.Rows[n]["GROUP_SCHEDULER_ID"]);

						StartTime = (DateTime) tblSchedules.Rows[n]["START_TIME"];
						itm.SubItems.Add(Strings.Format(StartTime, Config.g_strCustomHourFormat).ToString());
						
						StopTime = (DateTime) tblSchedules.Rows[n]["STOP_TIME"];
						itm.SubItems.Add(Strings.Format(StopTime, Config.g_strCustomHourFormat).ToString());
						
						itm.SubItems.Add(strDayMonth);
						//Setting the tag for day/month 
						itm.SubItems[3].Tag = intDayMonth;

						// CUSTOM_SCHEDULE 1, 2 and 3 map to the allowed, blocked and
						// category-blocked lists. Any other value is shown as Internet ON with tag
						// 0.
						if (Convert.ToInt32(tblSchedules.Rows[n]["CUSTOM_SCHEDULE"]) == 1)
						{
							itm.SubItems.Add("Custom Allowed List");
							itm.SubItems[4].Tag = 1;
							itm.SubItems[4].ForeColor = SystemColors.HotTrack;
							itm.SubItems[4].Font = new Font(SystemFonts.DefaultFont, FontStyle.Underline);
						}
						else if (Convert.ToInt32(tblSchedules.Rows[n]["CUSTOM_SCHEDULE"]) == 2)
                        {							
							itm.SubItems.Add("Custom Blocked List");
							itm.SubItems[4].Tag = 2;
							itm.SubItems[4].ForeColor = Color.Red;
							itm.SubItems[4].Font = new Font(SystemFonts.DefaultFont, FontStyle.Underline);
						}
						else if (Convert.ToInt32(tblSchedules.Rows[n]["CUSTOM_SCHEDULE"]) == 3)
                        {
						    
								itm.SubItems.Add("Custom Category Blocked List");
								itm.SubItems[4].Tag = 3;
							    itm.SubItems[4].ForeColor = Color.Red;
							    itm.SubItems[4].Font = new Font(SystemFonts.DefaultFont, FontStyle.Underline);
							
						}
						else
						{
							itm.SubItems.Add("Internet ON");
							itm.SubItems[4].Tag = 0;
						}
						this.lvwSchedule.Items.Add(itm);
                        // Order is preset to Descending so that sortListOnAdd, which flips the
                        // order when column 1 is already the sort column, lands on Ascending. On
                        // any other column it sets Ascending itself. Either way the rows end up
                        // ascending by start time.
                        m_lvwColumnSorter.Order = System.Windows.Forms.SortOrder.Descending;
                        lvwSchedule.ListViewItemSorter = m_lvwColumnSorter;
                        sortListOnAdd(ref lvwSchedule, 1);
                        // The sorter is detached after sorting so that later Items.Add calls do
                        // not re-sort the list on their own.
                        lvwSchedule.ListViewItemSorter = null;

					}
				}
			}
			catch(Exception ex)
			{
				BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			}
			finally
			{
				itm = null;
			}
		}

		/// <summary>
		/// Builds the day text in Monday-to-Sunday order, each token three letters and a space. A
		/// mask of 0 gives "". lvwSchedule_Click depends on this layout.
		/// </summary>
		private string getWeekDays(int WeeKDaysNo)
		{
			string strWeekDays = "";
			try
			{
				if (Convert.ToBoolean(WeeKDaysNo & (int)Functions.weekDays.MON))
				{
					strWeekDays = "Mon ";
				}
				if (Convert.ToBoolean(WeeKDaysNo & (int)Functions.weekDays.TUE))
				{
					strWeekDays += "Tue ";
				}
				if (Convert.ToBoolean(WeeKDaysNo & (int)Functions.weekDays.WED))
				{
					strWeekDays += "Wed ";
				}
				if (Convert.ToBoolean(WeeKDaysNo & (int)Functions.weekDays.THU))
				{
					strWeekDays += "Thu ";
				}
				if (Convert.ToBoolean(WeeKDaysNo & (int)Functions.weekDays.FRI))
				{
					strWeekDays += "Fri ";
				}
				if (Convert.ToBoolean(WeeKDaysNo & (int)Functions.weekDays.SAT))
				{
					strWeekDays += "Sat ";
				}
				if (Convert.ToBoolean(WeeKDaysNo & (int)Functions.weekDays.SUN))
				{
					strWeekDays += "Sun ";
				}
			}
			catch(Exception ex)
			{
				BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			}
			return strWeekDays;
		}

		/// <summary>
		/// Builds the month text in January-to-December order, each token three letters and a
		/// space. A mask of 0 gives "". lvwSchedule_Click depends on this layout.
		/// </summary>
		private string GetMonths(int monthsNo)
		{
			string strMonths = "";
			try
			{
				if (Convert.ToBoolean(monthsNo & (int)Functions.months.JAN))
				{
					strMonths = "Jan ";
				}
				if (Convert.ToBoolean(monthsNo & (int)Functions.months.FEB))
				{
					strMonths += "Feb ";
				}
				if (Convert.ToBoolean(monthsNo & (int)Functions.months.MAR))
				{
					strMonths += "Mar ";
				}
				if (Convert.ToBoolean(monthsNo & (int)Functions.months.APR))
				{
					strMonths += "Apr ";
				}
				if (Convert.ToBoolean(monthsNo & (int)Functions.months.MAY))
				{
					strMonths += "May ";
				}
				if (Convert.ToBoolean(monthsNo & (int)Functions.months.JUN))
				{
					strMonths += "Jun ";
				}
				if (Convert.ToBoolean(monthsNo & (int)Functions.months.JUL))
				{
					strMonths += "Jul ";
				}
				if (Convert.ToBoolean(monthsNo & (int)Functions.months.AUG))
				{
					strMonths += "Aug ";
				}
				if (Convert.ToBoolean(monthsNo & (int)Functions.months.SEP))
				{
					strMonths += "Sep ";
				}
				if (Convert.ToBoolean(monthsNo & (int)Functions.months.OCT))
				{
					strMonths += "Oct ";
				}
				if (Convert.ToBoolean(monthsNo & (int)Functions.months.NOV))
				{
					strMonths += "Nov ";
				}
				if (Convert.ToBoolean(monthsNo & (int)Functions.months.DEC))
				{
					strMonths += "Dec ";
				}
			}
			catch(Exception ex)
			{
				BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			}
			return strMonths;
		}

		/// <summary>
		/// ORs in the flag of each ticked day. A result of 0 means none is ticked, which
		/// btnAddSchedule rejects.
		/// </summary>
		private short GetWeekDaysNo()
		{
			short intWeekDays = 0 ;
			try
			{
				if (chkSun.Checked == true)
				{
					intWeekDays = (short)((int)intWeekDays | (int)Functions.weekDays.SUN);
				}
				if (chkMon.Checked == true)
				{
					intWeekDays = (short)((int)intWeekDays | (int)Functions.weekDays.MON);
				}
				if (chkTue.Checked == true)
				{
					intWeekDays = (short)((int)intWeekDays | (int)Functions.weekDays.TUE);
				}
				if(chkWed.Checked == true)
				{
					intWeekDays = (short)((int)intWeekDays | (int)Functions.weekDays.WED);
				}
				if(chkThu.Checked == true)
				{
					intWeekDays = (short)((int)intWeekDays | (int)Functions.weekDays.THU);
				}
				if(chkFri.Checked == true)
				{
					intWeekDays = (short)((int)intWeekDays | (int)Functions.weekDays.FRI);
				}
				if(chkSat.Checked == true)
				{
					intWeekDays = (short)((int)intWeekDays | (int)Functions.weekDays.SAT);
				}
			}
			catch(Exception ex)
			{
				BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			}
			return intWeekDays ;
		}		
		
		/// <summary>
		/// ORs in the flag of each ticked month. A result of 0 means none is ticked, which
		/// btnAddSchedule rejects.
		/// </summary>
		private short GetMonthsNo()
		{
			short intMonths = 0 ;
			try
			{
				if (this.chkJan.Checked == true)
				{
					intMonths = (short)((int)intMonths | (int)Functions.months.JAN);
				}
				if (this.chkFeb.Checked == true)
				{
					intMonths = (short)((int)intMonths | (int)Functions.months.FEB);
				}
				if (this.chkMar.Checked == true)
				{
					intMonths = (short)((int)intMonths | (int)Functions.months.MAR);
				}
				if (this.chkApr.Checked == true)
				{
					intMonths = (short)((int)intMonths | (int)Functions.months.APR);
				}
				if (this.chkMay.Checked == true)
				{
					intMonths = (short)((int)intMonths | (int)Functions.months.MAY);
				}
				if (this.chkJun.Checked == true)
				{
					intMonths = (short)((int)intMonths | (int)Functions.months.JUN);
				}
				if (this.chkJul.Checked == true)
				{
					intMonths = (short)((int)intMonths | (int)Functions.months.JUL);
				}
				if (this.chkAug.Checked == true)
				{
					intMonths = (short)((int)intMonths | (int)Functions.months.AUG);
				}
				if (this.chkSep.Checked == true)
				{
					intMonths = (short)((int)intMonths | (int)Functions.months.SEP);
				}
				if (this.chkOct.Checked == true)
				{
					intMonths = (short)((int)intMonths | (int)Functions.months.OCT);
				}
				if (this.chkNov.Checked == true)
				{
					intMonths = (short)((int)intMonths | (int)Functions.months.NOV);
				}
				if (this.chkDec.Checked == true)
				{
					intMonths = (short)((int)intMonths | (int)Functions.months.DEC);
				}
			}
			catch(Exception ex)
			{
				BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			}
			return intMonths ;
		}		

		private void btnClear_Click(System.Object sender, System.EventArgs e)
		{
			try
			{
				if (this.lvwSchedule.Items.Count > 0)
				{
					DialogResult ret = MessageBox.Show("Are you sure you want to clear all the schedule(s)?", Config.g_cSTRMSGTITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
					if(ret == DialogResult.Yes)
					{
						foreach ( ListViewItem lStItem in this.lvwSchedule.Items )
						{
							// A row leaves the list only when removeSchedule reports success for
							// it.
							if (m_objSch.removeSchedule(Convert.ToInt32(lStItem.Tag), m_intSchGroup, m_intSchFor))
							{
								lStItem.Remove();
							}
						}
						this.DTPStart.Value = func.getCurDate();
						this.DTPStop.Value = func.getCurDate();
						DTPStart.Text = func.getCurDate().ToString(DTPStart.CustomFormat);
						DTPStop.Text = func.getCurDate().ToString(DTPStop.CustomFormat);
						clearAllDays();
						clearAllMonths();
						btnApply.Enabled = true;
						if (m_intSchFor == (short)Functions.schedulerFor.GROUP)
						{
							if (this.lvwSchedule.Items.Count < intSCHlimit)
							{
								// Once under five rows the width is restored: 83 + 17 = 100 for
								// column 0, or 370 + 17 = 387 for column 3.
								this.lvwSchedule.Columns[0].Width = intColumnWidthLimitSCH + intColumnWidthDiff;
							}
						}					
						else
						{				
							if (this.lvwSchedule.Items.Count < intSCHlimit)
							{
								this.lvwSchedule.Columns[3].Width = intColumnWidthLimitApp + intColumnWidthDiff;
							}
						}
						scheduleButton();
						//change to default
						this.btnClear.Enabled = false;
					}
				}
			}
			catch(Exception ex)
			{
				BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			}
			finally
			{
				this.btnAddSchedule.Text = "Add &Schedule";
				this.btnEdit.Text = "&Edit";
				this.lvwSchedule.Focus();
			}	
		}

		private void btnApply_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Settings are stored, then sent. Apply is disabled only after both succeed, so a
				// failure leaves it enabled and closing still warns.
				m_objSch.UpdateGroupSettings(m_intSchGroup.ToString());
				m_objSch.sendInformationToServer();
                BCAddin.SendLogToConsole("UTY: Schedules are updated and applied to clients in internet scheduler", (int)Functions.IDType.COMPUTER, true);
                //change to applied
                this.btnApply.Enabled = false;
			}
			catch(Exception ex)
			{
				BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
				if ( Marshal.GetHRForException(ex) == -2147467262)
				{
					MessageBox.Show("The group/computer you are trying to access is removed. Please refresh the console.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
					this.Close();
				}
				else
				{
					MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
			finally
			{
				// The local culture is set back whatever happened.
				Thread.CurrentThread.CurrentCulture = Config.g_cLOCALCULTURE;
				this.btnOK.Focus();
			}
		}

		private void btnSchedule_Click(object sender, System.EventArgs e)
		{
			int intImgIdx = 0;
			try
			{
                // Uses the same image index to config type mapping as getScheduleNow. Both must
                // stay in step so the state is written to the record it was read from.
                if (BCAddin.intConsoleImageIndex == 3 || BCAddin.intConsoleImageIndex == 4)
				{
					if (BCAddin.intConsoleGroupType == 0)
					{
						intImgIdx = (Int32)Functions.configFor.GROUP ;
					}
					else if(BCAddin.intConsoleGroupType == 1)
					{
						intImgIdx = (Int32)Functions.configFor.MACHINE ;					
					}
				}
				else
				{
					intImgIdx = 0 ;
				}

				// The button text doubles as the scheduler state: "Disable Sched&uler" means it is
				// currently on. scheduleButton, lvwSchedule_MouseUp and the add, remove and
				// notification paths compare these exact strings, ampersand included.
				if (btnSchedule.Text == "Disable Sched&uler")
				{
					// Only GROUP mode writes the state to the store. Turning the scheduler off
					// needs no confirmation.
					if (m_intSchFor == (short)Functions.schedulerFor.GROUP)
					{
						m_objSch.UpdateSchedulerType(m_intSchGroup.ToString(), intImgIdx, ((int)Functions.schStatus.OFF));
					}
					btnSchedule.Text = "Enable Sched&uler" ;			
					this.lblStatusInfo.Text = "Disabled";
					this.lblStatusInfo.ForeColor = Color.Red;
                    BCAddin.SendLogToConsole("UTY: Schedules are disabled in internet scheduler", (int)Functions.IDType.COMPUTER, true);
				}
				else
				{
					if (m_intSchFor == (short)Functions.schedulerFor.GROUP)
					{
						// Turning the scheduler on is confirmed first because outside the
						// scheduled windows the internet is set to OFF.
						DialogResult intRetVal = MessageBox.Show("The current internet setting will be set to OFF." + Environment.NewLine 
						+ "Internet will be ON or in 'Custom' mode during the scheduled periods." + Environment.NewLine 
						+ "Are you sure you want to continue?", Config.g_cSTRMSGTITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
						if (intRetVal == DialogResult.Yes)
						{
							m_objSch.UpdateSchedulerType(m_intSchGroup.ToString(), intImgIdx, ((int)Functions.schStatus.ON));
							btnSchedule.Text = "Disable Sched&uler" ;
                            BCAddin.SendLogToConsole("UTY: Schedules are enabled in internet scheduler", (int)Functions.IDType.COMPUTER, true);
                            this.lblStatusInfo.Text = "Enabled";
							this.lblStatusInfo.ForeColor = Color.Green;
                        }
					}
				}
			}
			catch(Exception ex)
			{
				BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);

				// These two HRESULTs are taken to mean the group or computer has been removed from
				// the console. The dialog closes instead of showing the raw error.
				if ( (Marshal.GetHRForException(ex) == -2147467262) || (Marshal.GetHRForException(ex) == -2147024809))
				{
					MessageBox.Show("The group/computer you are trying to access is removed. Please refresh the console.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
					this.Close();
				}
				else
				{
					MessageBox.Show(Marshal.GetHRForException(ex) + ": " + ex.Message , Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
			finally
			{
				btnApply.Enabled = true;
				btnApply.Focus();
			}
		}

		private void btnAdd_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Add disables itself so the panel is opened, and the buttons moved down, only
				// once.
				btnAdd.Enabled = false;
				this.Height += m_intButtonPositionY;
				PanelAdd.Visible = true;
				PanelAdd.Enabled = true;
				PanelAdd.Height = 251;
				//Clear out the position of the buttons
				ClearPosButton(this.btnClear);
				ClearPosButton(this.btnOK);
				ClearPosButton(this.btnCancel);
				ClearPosButton(this.btnApply);
				ClearPosButton(this.btnSchedule);
				ClearPosButton(this.lnkHelp);
			}
			catch(Exception ex)
			{
				BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			}
		}
		
		private void btnDelete_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (this.lvwSchedule.SelectedItems.Count == 0)
				{
					MessageBox.Show("Please select the schedule to be removed.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					this.lvwSchedule.Focus();
					return;
				}
				DialogResult ret = MessageBox.Show("Are you sure you want to remove the schedule(s)?", Config.g_cSTRMSGTITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				if(ret == DialogResult.Yes)
				{
					foreach ( ListViewItem lStItem in this.lvwSchedule.SelectedItems )
					{
                        // A row leaves the list only when removeSchedule reports success for it.
                        if (m_objSch.removeSchedule(Convert.ToInt32(lStItem.Tag), m_intSchGroup, m_intSchFor))
						{
							lStItem.Remove();
						}
					}
					this.DTPStart.Value = func.getCurDate();
					this.DTPStop.Value = func.getCurDate();
					DTPStart.Text = func.getCurDate().ToString(DTPStart.CustomFormat);
					DTPStop.Text = func.getCurDate().ToString(DTPStop.CustomFormat);
					clearAllDays();
					clearAllMonths();
					//set default width if no vertical scrollbar
					if (func.IsVerticalScrollBarVisible(lvwSchedule) == false)
					{
						lvwSchedule.Columns[0].Width = intColumnWidthLimitSCHDef;
					}
					scheduleButton();
					if ((btnSchedule.Enabled == true) && (btnSchedule.Text == "Enable Sched&uler"))
					{
						btnSchedule.Focus();
					}					
					else
					{
						this.btnApply.Enabled = true;
						this.btnApply.Focus();
					}
				}
				if (this.lvwSchedule.Items.Count > 0)
				{
					this.btnClear.Enabled = true;
				}
				else
				{
					this.btnClear.Enabled = false;
				}
			}
			catch(Exception ex)
			{
				BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			}
			finally
			{
				btnAddSchedule.Text = "Add &Schedule";
				btnEdit.Text = "&Edit";
			}
		}

		private void lvwSchedule_Click(object sender, System.EventArgs e)
		{
			ListViewItem itm = null;
			string strStartTime = null;
			string strEndTime = null;
			string strMonthsWeekDays = null;
			string strTmpDayMonth = null;

			try
			{
				clearAllDays();
				clearAllMonths();
				
				if (this.lvwSchedule.FocusedItem != null)
				{
					itm = this.lvwSchedule.FocusedItem;
					if (itm != null)
					{
						strMonthsWeekDays = itm.SubItems[3].Text;

						if (itm.Text == "Daily")
						{
							this.cmbSchedule.SelectedItem = "Daily";
						}
						else if (itm.Text == "Weekly")
						{
							// The frequency is selected before any boxes are ticked. Its change
							// handler shows the matching group box, and checkBoxByName only ticks
							// boxes in a visible group.
							this.cmbSchedule.SelectedItem = "Weekly";
							while(strMonthsWeekDays != "")
							{
								if (strMonthsWeekDays.Length > 0 && strMonthsWeekDays.IndexOf(" ") > 0 && strMonthsWeekDays.Length >= 4)
								{
									// The Days/Months text is read back in four-character tokens,
									// three letters and a space, exactly as getWeekDays and
									// GetMonths write it. Example: "Mon Wed " gives "Mon ", then
									// "Wed ", then an empty string, which ends the loop.
									strTmpDayMonth = strMonthsWeekDays.Substring(0, 4);
									checkBoxByName(strTmpDayMonth);
									strMonthsWeekDays = strMonthsWeekDays.Remove(0, 4);
								}
							}
						}
						else if (itm.Text == "Monthly")
						{
							this.cmbSchedule.SelectedItem = "Monthly";
							while(strMonthsWeekDays != "")
							{
								if (strMonthsWeekDays.Length > 0 && strMonthsWeekDays.IndexOf(" ") > 0 && strMonthsWeekDays.Length >= 4)
								{
									strTmpDayMonth = strMonthsWeekDays.Substring(0, 4);
									checkBoxByName(strTmpDayMonth);
									strMonthsWeekDays = strMonthsWeekDays.Remove(0, 4);
								}
							}
						}
						Thread.CurrentThread.CurrentCulture = Config.g_cLOCALCULTURE;
						// The list holds only formatted times, so today's date is put in front to
						// give the pickers a full DateTime parsed in the local culture.
						strStartTime = DateTime.Now.ToShortDateString() + " " + itm.SubItems[1].Text.Trim(); 
						strEndTime = DateTime.Now.ToShortDateString() + " " + itm.SubItems[2].Text.Trim();
						this.DTPStart.Value = Convert.ToDateTime(strStartTime);
						this.DTPStop.Value = Convert.ToDateTime(strEndTime);
						
						// SubItems[4].Tag holds the type code 0-3. For custom types the row's
						// scheduler id is kept in m_intSelectedCustomId, which lvwSchedule_MouseUp
						// passes to the list editors.
						if (Convert.ToInt32(itm.SubItems[4].Tag) == 1)
						{
							this.m_intSelectedCustomId = Convert.ToInt32(itm.Tag);
							this.rbCustomAllowed.Checked = true ;
						}
						else if (Convert.ToInt32(itm.SubItems[4].Tag) == 2)
						{
							this.m_intSelectedCustomId = Convert.ToInt32(itm.Tag);
							this.rbCustomBlocked.Checked = true ;
						}
						else if (Convert.ToInt32(itm.SubItems[4].Tag) == 3)
						{
							this.m_intSelectedCustomId = Convert.ToInt32(itm.Tag);
							this.rbCustomCategoryBlocked.Checked = true ;
						}
						else
						{
							this.m_intSelectedCustomId = 0;
							this.rbON.Checked = true ;
						}
					}
				}
			}
			catch(Exception ex)
			{
				BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
				MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			finally
			{
				itm = null;
			}
		}

		/// <summary>
		/// Ticks the box matching a trimmed three-letter token, in the visible group only. Unknown
		/// tokens are ignored, and errors are logged and rethrown.
		/// </summary>
		private void checkBoxByName(string strName)
		{
			try
			{
				if (this.GBweekly.Visible == true)
				{
					switch (strName.Trim())
					{
						case "Sun":
							this.chkSun.Checked = true;
							break;
						case "Mon":
							this.chkMon.Checked = true;
							break;
						case "Tue":
							this.chkTue.Checked = true;
							break;
						case "Wed":
							this.chkWed.Checked = true;
							break;
						case "Thu":
							this.chkThu.Checked = true;
							break;
						case "Fri":
							this.chkFri.Checked = true;
							break;
						case "Sat":
							this.chkSat.Checked = true;
							break;
					}
				}

				if (this.GBMonthly.Visible == true)
				{
					switch (strName.Trim())
					{
						case "Jan":
							this.chkJan.Checked = true;
							break;
						case "Feb":
							this.chkFeb.Checked = true;
							break;
						case "Mar":
							this.chkMar.Checked = true;
							break;
						case "Apr":
							this.chkApr.Checked = true;
							break;
						case "May":
							this.chkMay.Checked = true;
							break;
						case "Jun":
							this.chkJun.Checked = true;
							break;
						case "Jul":
							this.chkJul.Checked = true;
							break;
						case "Aug":
							this.chkAug.Checked = true;
							break;
						case "Sep":
							this.chkSep.Checked = true;
							break;
						case "Oct":
							this.chkOct.Checked = true;
							break;
						case "Nov":
							this.chkNov.Checked = true;
							break;
						case "Dec":
							this.chkDec.Checked = true;
							break;
					}
				}
			}
			catch (Exception ex)
			{
				BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
                throw;
			}
		}

		private void clearAllDays()
		{
			try
			{
				this.chkSun.Checked = false;
				this.chkMon.Checked = false;
				this.chkTue.Checked = false;
				this.chkWed.Checked = false;
				this.chkThu.Checked = false;
				this.chkFri.Checked = false;
				this.chkSat.Checked = false;	
			}
			catch (Exception ex)
			{
				BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
                throw;
			}
		}

		private void clearAllMonths()
		{
			try
			{
				this.chkJan.Checked = false;
				this.chkFeb.Checked = false;
				this.chkMar.Checked = false;
				this.chkApr.Checked = false;
				this.chkMay.Checked = false;
				this.chkJun.Checked = false;
				this.chkJul.Checked = false;
				this.chkAug.Checked = false;
				this.chkSep.Checked = false;
				this.chkOct.Checked = false;
				this.chkNov.Checked = false;
				this.chkDec.Checked = false;
			}
			catch (Exception ex)
			{
				BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
                throw;
			}
		}

		private void lvwSchedule_KeyDown(System.Object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try
			{
				if ((e.Modifiers == Keys.Control) && (e.KeyCode == Keys.A)) 
				{
					foreach ( ListViewItem lStItem in lvwSchedule.Items )
					{
						lStItem.Selected = true;
					}
				}
			}
			catch (Exception ex)
			{
				BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
				MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private void lvwSchedule_KeyUp(System.Object sender, System.Windows.Forms.KeyEventArgs e)
		{
			EventArgs ex = null;
			try
			{
				// The keyboard path reuses the click handler so moving the selection with arrow
				// keys refills the editor. That handler does not read its event arguments.
				this.lvwSchedule_Click(sender, ex);
			}
			catch (Exception exc)
			{
				BCAddin.SendLogToConsole(Marshal.GetHRForException(exc) + ": " + exc.Message + Environment.NewLine + exc.StackTrace, 0, true);
				MessageBox.Show(exc.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private void frmScheduler_FormClosing(System.Object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			try
			{
				// The pending-changes prompt comes first. The second prompt runs only in GROUP
				// mode when nothing is pending and getCustomSchedulCount reports 0. Answering No
				// to either cancels the close.
				if (btnApply.Enabled == true)
				{
					DialogResult intRetVal = MessageBox.Show("Are you sure you want to quit without applying the changes to the clients?", Config.g_cSTRMSGTITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
					if (intRetVal == DialogResult.No)
					{
						e.Cancel = true;
						return;
					}
				}
				else if (m_intSchFor == (short)Functions.schedulerFor.GROUP && m_objSch.getCustomSchedulCount(this.m_intSchGroup) == 0)
				{					
					DialogResult intRetVal = MessageBox.Show("Custom Allowed List is empty for one or more schedules. \n Are you sure you want to quit without applying the changes?", Config.g_cSTRMSGTITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
					if (intRetVal == DialogResult.No)
					{
						e.Cancel = true;
						return;
					}
				}
			}
			catch (Exception ex)
			{
				BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
				MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private void frmScheduler_KeyDown(System.Object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try
			{
				if (e.KeyCode == Keys.Escape)
				{
					this.Close();
				}
			}
			catch(FormatException ex)
			{
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			}
		}

		private void lvwSchedule_MouseUp(System.Object sender, System.Windows.Forms.MouseEventArgs e)
		{
			Point pt = new Point() ;
			int nIndex = 0 ;

			try
			{
				//get the index of the subitem clicked		
				ListViewHitTestInfo info = lvwSchedule.HitTest(e.Location);
				// nIndex stays 0 when no row is hit, so the type-column branches below need an
				// actual row.
				if(info.Item != null)
				{
					nIndex = info.Item.SubItems.IndexOf(info.SubItem);
				}
				
				ListView lvw = (ListView)sender;
				pt = new Point(e.X, e.Y);

				ListViewItem itm = lvw.GetItemAt(pt.X, pt.Y);
				
				// clear the ContextMenu of the ListView if no item is under the mouse pointer
				if (itm == null) 
				{
					lvw.ContextMenu = null;
					// Reset the focused item
					if (lvw.FocusedItem != null)
					{
						lvw.FocusedItem.Focused = false;
					}
				}
				// else show the context menus 
				else if (e.Button == MouseButtons.Right) 
				{
					lvw.ContextMenuStrip = this.cMnuList;
				}
				else if (nIndex == 4 && Convert.ToInt32(info.SubItem.Tag) == 1)
				{
					// Column 4 with tag 1 opens the allowed list editor for m_intSelectedCustomId.
					// The last argument is false here and true for the blocked list.
					bool bolApply = btnApply.Enabled;
					func.showURLfilter(m_intSchGroup.ToString(), "", true, m_intSelectedCustomId, ref bolApply, false);
					if (btnSchedule.Text.ToString() == "Disable Sched&uler")
					{
						// bolApply comes back from the editor. It can only turn Apply on, never
						// off, and only while the scheduler is on.
						if (bolApply == true)
						{
							btnApply.Enabled = bolApply ;
						}
					}
				}
				else if (nIndex == 4 && Convert.ToInt32(info.SubItem.Tag) == 2)
				{
					bool bolApply = btnApply.Enabled;
					func.showURLfilter(m_intSchGroup.ToString(), "", true, m_intSelectedCustomId, ref bolApply, true);
					if (btnSchedule.Text.ToString() == "Disable Sched&uler")
					{
						if (bolApply == true)
						{
							btnApply.Enabled = bolApply ;
						}
					}
				}
				else if (nIndex == 4 && Convert.ToInt32(info.SubItem.Tag) == 3)
				{
					// Same subscription gate as the category-blocked radio button in Load.
					if (BCAddin.getContentFilterDaysLeft() > 0 && (registry.GetCFActive()==("1")))
					{
						bool bolApply = btnApply.Enabled;
						func.showCategoryFilter(m_intSchGroup.ToString(), "", true, m_intSelectedCustomId, ref bolApply, true);
						if (btnSchedule.Text.ToString() == "Disable Sched&uler")
						{
							if (bolApply == true)
							{
								btnApply.Enabled = bolApply ;
							}
						}
					}
					else
					{
						MessageBox.Show("Category Filter subscription is not available.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
				}
			}
			catch(Exception ex)
			{
				BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
				MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private void mnuRemove_Click(System.Object sender, System.EventArgs e)
		{
			try 
			{
				this.btnDelete_Click(sender, e);
			}
			catch (Exception ex)
			{
				BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
				throw;
			}
		}

		private void lnkHelp_LinkClicked(System.Object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			try
			{
                func.showHelp(this.Location.X + lnkHelp.Location.X + 7, this.Location.Y + lnkHelp.Location.Y - 110, this);
			}
			catch(FormatException ex)
			{
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			}
		}

		private void btnCancel_Click(System.Object sender, System.EventArgs e)
		{
			try 
			{
				this.Close();
			}
			catch (Exception ex)
			{
				BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
				throw;
			}
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			try 
			{
				// Apply runs only when changes are pending. The dialog closes only if Apply is
				// then disabled, so a failed apply keeps it open.
				if ( this.btnApply.Enabled == true)
				{
					this.btnApply_Click(sender, e);
				}
				if ( this.btnApply.Enabled == false)
				{
					this.Close();
				}
			}
			catch (Exception ex)
			{
				BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
				throw;
			}
		}
		#endregion

		#region "Local methods"
		/// <summary>
		/// Returns true only when the new window and a listed window share no time. The local
		/// culture is set first and all four strings are parsed with it. A string that does not
		/// parse is logged and rethrown, so the caller's whole add or update stops with a message.
		/// </summary>
		public bool IsTimeValid(string sStartTime, string sEndTime, string sListStartTime, string sListEndTime)
		{
			DateTime dStartTime;
			DateTime dEndTime;
			DateTime dListStartTime;
			DateTime dListEndTime;
			bool bIsTimeValid = false ;

			try
			{
				Thread.CurrentThread.CurrentCulture = Config.g_cLOCALCULTURE;
				dStartTime = Convert.ToDateTime(sStartTime);
				dListStartTime = Convert.ToDateTime(sListStartTime);
				dEndTime = Convert.ToDateTime(sEndTime);
				dListEndTime = Convert.ToDateTime(sListEndTime);
				// A window overlaps a listed one when either end falls inside it or it encloses
				// it, with all bounds inclusive. Example: 09:00-10:00 against a listed 10:00-11:00
				// counts as overlap because 10:00 equals the listed start. That is why the caller
				// also accepts touching ends separately.
				if((dStartTime >= dListStartTime & dStartTime <= dListEndTime) | (dEndTime >= dListStartTime & dEndTime <= dListEndTime) | (dStartTime < dListStartTime & dEndTime > dListEndTime))
				{
					bIsTimeValid = false ;
				}
				else
				{
					bIsTimeValid = true ;
				}
			}
			catch (Exception ex)
			{
				bIsTimeValid = false ;
				BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
				throw;
			}
			return bIsTimeValid ;
		}

		/// <summary>
		/// Returns true when a listed Weekly or Monthly row and a new schedule of the same type share
		/// no day or month bit, so their times may coincide. Differing types give false. A listed
		/// Daily row always gives false, leaving
		/// the decision to the time and touching-end tests. Example: a new Mon|Wed mask against a
		/// listed Tue mask ANDs to 0 and passes.
		/// </summary>
		public bool IsDayWeekMonthValid(string sScheduleType, string sListScheduleType, int nMonthDayWeek, int nListMonthDayWeek)
		{
			try
			{
				if (((sListScheduleType == "Weekly") | (sListScheduleType == "Monthly")) & (sScheduleType == sListScheduleType))
				{
					if ((nMonthDayWeek & nListMonthDayWeek) == 0)
					{
						return true;
					}
					else
					{
						return false;
					}
				}
				else
				{
					return false;
				}
			}
			catch (Exception ex)
			{
				BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
				throw;
			}
		}

		private void btnAddSchedule_Click(System.Object sender, System.EventArgs e)
		{
			string strStartTime = null;
			string strEndTime = null;
			string strScheduleType = null;
			string strDayMonth = null;

			short intWeekday = 0;
			short intMonth = 0 ;
			short intList = 0 ;
			short intChkList = 0 ;
			short intItemInScope = 0 ;
			int intReturnVal = 0;

			short intSchType = 0;
			ListViewItem itm = null ;

			try
			{
				Thread.CurrentThread.CurrentCulture = Config.g_cLOCALCULTURE;
				// Hard limit of 20 rows, checked before any other validation.
				if (this.lvwSchedule.Items.Count >= 20)
				{
					MessageBox.Show("Maximum no. of schedules allowed is 20.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}

				// Both pickers are formatted with the hour format and parsed again, so only what
				// that format keeps is compared. Stop must be strictly later than start: equal
				// times are rejected, and so is 22:00 to 01:00 on the same day.
				if (DateTime.Compare(Convert.ToDateTime(Strings.Format(this.DTPStop.Value, Config.g_strCustomHourFormat)), Convert.ToDateTime(Strings.Format(this.DTPStart.Value, Config.g_strCustomHourFormat))) <= 0)
				{
					MessageBox.Show("Stop Time should be greater than Start Time.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}

				//daily, weekdays or months.
				if (cmbSchedule.SelectedItem.ToString() == "Daily")
				{
					strDayMonth = "";
					intList = 0;
					intSchType = m_objSch.m_cINTDAILYSCH;
				}
				else if (cmbSchedule.SelectedItem.ToString() == "Weekly")
				{
					intWeekday = GetWeekDaysNo();
					if  (intWeekday == 0)
					{
						MessageBox.Show("Please select weekdays!", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return;
					}
					else
					{
						intList = intWeekday;
						strDayMonth = getWeekDays(intWeekday);
						intSchType = m_objSch.m_cINTWEEKLYSCH;
					}
				}
				else if (cmbSchedule.SelectedItem.ToString() == "Monthly")
				{
					intMonth = GetMonthsNo();
					if (intMonth == 0)
					{
						MessageBox.Show("Please select months.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return;
					}
					else
					{
						intList = intMonth;
						strDayMonth = GetMonths(intMonth);
						intSchType = m_objSch.m_cINTMONTHLYSCH;
					}
				}

				strStartTime = Strings.Format(this.DTPStart.Value, Config.g_strCustomHourFormat);
				strEndTime = Strings.Format(this.DTPStop.Value, Config.g_strCustomHourFormat);
				strScheduleType = cmbSchedule.SelectedItem.ToString();

				//Check overlapping
				foreach ( ListViewItem lStItem in this.lvwSchedule.Items )
				{
					// In update mode the selected row is the one being edited, so it is skipped
					// rather than compared with itself.
					if (this.btnAddSchedule.Text != "Add &Schedule")
					{
						if(lStItem.Selected || 
							IsTimeValid(strStartTime, strEndTime, lStItem.SubItems[1].Text, lStItem.SubItems[2].Text) || 
							IsDayWeekMonthValid(strScheduleType, Convert.ToString(lStItem.SubItems[0].Text), intList, Convert.ToInt16(lStItem.SubItems[3].Tag)) ||
							strStartTime == lStItem.SubItems[2].Text || strEndTime == lStItem.SubItems[1].Text )
						{
							continue;
						}
						else
						{
							MessageBox.Show("The Schedule time already exists, it overlaps with an existing schedule.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
							return;
						}
					}
					else
					{
						if(IsTimeValid(strStartTime, strEndTime, lStItem.SubItems[1].Text, lStItem.SubItems[2].Text) || 
							IsDayWeekMonthValid(strScheduleType, Convert.ToString(lStItem.SubItems[0].Text), intList, Convert.ToInt16(lStItem.SubItems[3].Tag)) ||
							strStartTime == lStItem.SubItems[2].Text || strEndTime == lStItem.SubItems[1].Text)
						{
							continue;
						}
						else
						{
							MessageBox.Show("The Schedule time already exists, it overlaps with an existing schedule.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
							return;
						}
					}
				}

				//Get selected radio
				if (this.rbCustomAllowed.Checked == true)
				{
					// The stored type code is 0 for Internet ON and 1-3 for the custom lists, the
					// same codes the row tags use.
					intItemInScope = 1;
				}
				else if (this.rbCustomBlocked.Checked == true)
				{
					intItemInScope = 2;
				}
				else if (this.rbCustomCategoryBlocked.Checked == true)
				{
					intItemInScope = 3;
				}

				// Add mode only adds a row when addSchedule returns a positive id. A zero or
				// negative return leaves the list unchanged with no message.
				if (btnAddSchedule.Text == "Add &Schedule")
				{
					intReturnVal = m_objSch.addSchedule(Convert.ToString(BCAddin.intConsoleGroupId), intSchType, intWeekday, intMonth, strStartTime, strEndTime, m_intSchFor, intChkList, intItemInScope);					
					if (intReturnVal > 0)
					{
						itm = new ListViewItem(strScheduleType);
						itm.Tag = intReturnVal;
						itm.SubItems.Add(strStartTime);
						itm.SubItems.Add(strEndTime);
						itm.SubItems.Add(strDayMonth);
                        itm.SubItems[3].Tag = intList;
						if (intItemInScope == 1)
						{
							itm.UseItemStyleForSubItems = false;
							itm.SubItems.Add("Custom Allowed List");
							itm.SubItems[4].Tag = 1;
							itm.SubItems[4].ForeColor = SystemColors.HotTrack;
							itm.SubItems[4].Font = new Font(SystemFonts.DefaultFont, FontStyle.Underline);
						}
						else if (intItemInScope == 2)
                        {
							itm.UseItemStyleForSubItems = false;
							itm.SubItems.Add("Custom Blocked List");
							itm.SubItems[4].Tag = 2;
							itm.SubItems[4].ForeColor = Color.Red;
							itm.SubItems[4].Font = new Font(SystemFonts.DefaultFont, FontStyle.Underline);
						}
						else if (intItemInScope == 3)
                        {
							itm.UseItemStyleForSubItems = false;
							itm.SubItems.Add("Custom Category Blocked List");
							itm.SubItems[4].Tag = 3;
							itm.SubItems[4].ForeColor = Color.Red;
							itm.SubItems[4].Font = new Font(SystemFonts.DefaultFont, FontStyle.Underline);
						}
						else
						{
							itm.SubItems.Add("Internet ON");
							itm.SubItems[4].Tag = 0;
						}
						this.lvwSchedule.Items.Add(itm);

                        m_lvwColumnSorter.Order = System.Windows.Forms.SortOrder.Descending;
                        lvwSchedule.ListViewItemSorter = m_lvwColumnSorter;
                        sortListOnAdd(ref lvwSchedule, 1);
                        lvwSchedule.ListViewItemSorter = null;

						itm.Selected = true;						
						itm.EnsureVisible();
						if (m_intSchFor == (short)Functions.schedulerFor.GROUP)
						{
							if (this.lvwSchedule.Items.Count >= intSCHlimit)
							{
								this.lvwSchedule.Columns[0].Width = intColumnWidthLimitSCH;
							}
						}					
						else
						{				
							if (this.lvwSchedule.Items.Count >= intSCHlimit)
							{
								this.lvwSchedule.Columns[3].Width = intColumnWidthLimitApp;
							}
						}
					}
				}
				else
				{
					// Update mode edits the focused row, whose Tag is its scheduler id. The row
					// text changes only when updateSchedule returns true.
					intReturnVal = Convert.ToInt32(lvwSchedule.FocusedItem.Tag);
					if (m_objSch.updateSchedule(intReturnVal, BCAddin.intConsoleGroupId, intSchType, intWeekday, intMonth, strStartTime, strEndTime, m_intSchFor, intChkList, intItemInScope))
					{
						itm = lvwSchedule.FocusedItem;
						itm.SubItems[0].Text = strScheduleType;
						itm.SubItems[1].Text = strStartTime;
						itm.SubItems[2].Text = strEndTime;
						itm.SubItems[3].Text = strDayMonth;
						itm.SubItems[3].Tag = intList;
						if (intItemInScope == 1)
						{
							itm.UseItemStyleForSubItems = false;
							itm.SubItems[4].Text = "Custom Allowed List";
							itm.SubItems[4].Tag = 1;
							itm.SubItems[4].ForeColor = SystemColors.HotTrack;
							itm.SubItems[4].Font = new Font(SystemFonts.DefaultFont, FontStyle.Underline);
						}
						else if (intItemInScope == 2)
						{
							itm.UseItemStyleForSubItems = false;
							itm.SubItems[4].Text = "Custom Blocked List";
							itm.SubItems[4].Tag = 2;
							itm.SubItems[4].ForeColor = Color.Red;
							itm.SubItems[4].Font = new Font(SystemFonts.DefaultFont, FontStyle.Underline);
						}
						else if (intItemInScope == 3)
                        {
							itm.UseItemStyleForSubItems = false;
							itm.SubItems[4].Text = "Custom Category Blocked List";
							itm.SubItems[4].Tag = 3;
							itm.SubItems[4].ForeColor = Color.Red;
							itm.SubItems[4].Font = new Font(SystemFonts.DefaultFont, FontStyle.Underline);
						}
						else
						{
							// Switched back on for Internet ON so the colour and underline left by
							// a previous custom type are dropped.
							itm.UseItemStyleForSubItems = true;
							itm.SubItems[4].Text = "Internet ON";
							itm.SubItems[4].Tag = 0;
						}

                        m_lvwColumnSorter.Order = System.Windows.Forms.SortOrder.Descending;
                        lvwSchedule.ListViewItemSorter = m_lvwColumnSorter;
                        sortListOnAdd(ref lvwSchedule, 1);
                        lvwSchedule.ListViewItemSorter = null;

						itm.Selected = true;						
						itm.EnsureVisible();
						this.btnEdit.Text = "&Edit";
						this.btnAddSchedule.Text = "Add &Schedule";
					}
				}
				this.DTPStart.Value = func.getCurDate();
				this.DTPStop.Value = func.getCurDate();
				this.DTPStart.Text = func.getCurDate().ToString(this.DTPStart.CustomFormat);
				this.DTPStop.Text = func.getCurDate().ToString(this.DTPStop.CustomFormat);
				scheduleButton();
				// When the scheduler is off and can be turned on, focus goes to its button and
				// Apply is left as it was. Otherwise Apply is enabled.
				if ((btnSchedule.Enabled == true) && (btnSchedule.Text == "Enable Sched&uler"))
				{
					btnSchedule.Focus();
				}					
				else
				{
					this.btnApply.Enabled = true;
					this.btnApply.Focus();
				}
				clearAllDays();
				clearAllMonths();
			}
			catch(Exception ex)
			{
				BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
				MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			finally
			{
                itm = null;
            }
		}

		private void cmbSchedule_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				if (cmbSchedule.SelectedItem.ToString() == "Daily")
				{
					this.GBMonthly.Visible = false;
					this.GBweekly.Visible = false;
					this.GBdaily.Visible = true;
				}
				else if (cmbSchedule.SelectedItem.ToString() == "Weekly")
				{
					this.GBMonthly.Visible = false;
					this.GBdaily.Visible = false;
					this.GBweekly.Visible = true;
				}
				else if (cmbSchedule.SelectedItem.ToString() == "Monthly")
				{
					this.GBdaily.Visible = false;
					this.GBweekly.Visible = false;
					this.GBMonthly.Visible = true;
				}
			}
			catch(Exception ex)
			{
				BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
				MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private void lvwSchedule_MouseMove(System.Object sender, System.Windows.Forms.MouseEventArgs e)
		{
			ListViewItem itm = null ;
			try
			{
				Point pt = new Point(e.X, e.Y); 
                itm = lvwSchedule.GetItemAt(e.X, e.Y);
				if(itm != null)
				{
					// Only types 1 and 2 show the hand cursor.
					if((itm.SubItems[4].Bounds.Contains(pt)) && (Convert.ToInt32(itm.SubItems[4].Tag) == 1 |  Convert.ToInt32(itm.SubItems[4].Tag) == 2))
					{
						lvwSubItm = itm.SubItems[4];
						this.lvwSchedule.Cursor = Cursors.Hand;		
					}
					else
					{
						this.lvwSchedule.Cursor = Cursors.Default;		
					}
				}
				else
				{
					this.lvwSchedule.Cursor = Cursors.Default;		
				}
			}
			catch (Exception ex)
			{
				BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			}
            finally
            {
                itm = null;
            }
		}

		private void btnEdit_Click(object sender, System.EventArgs e)
		{
			try 
			{
				// The Edit button text holds the mode. While btnAddSchedule reads "Update
				// &Schedule", its handler updates the focused row instead of adding one.
				if (this.btnEdit.Text == "&Edit")
				{
					if(this.lvwSchedule.SelectedItems.Count == 0)
					{
						this.lvwSchedule.Focus();
						return;
					}
					// Opens the add panel only if it is still closed, so the buttons are not moved
					// down a second time.
					if(this.btnAdd.Enabled == true)
					{
						btnAdd_Click(sender, e);
					}
					// Fills the editor from the selected row before switching to update mode.
					lvwSchedule_Click(sender, e);
					this.btnAddSchedule.Text = "Update &Schedule";
					this.btnEdit.Text = "Cancel &Edit";
					this.DTPStart.Focus();
				}
				else
				{
					this.btnAddSchedule.Text = "Add &Schedule";
					this.btnEdit.Text = "&Edit";
					this.lvwSchedule.Focus();	
				}
			}
			catch (Exception ex)
			{
				BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
				MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private void lvwSchedule_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				if (this.lvwSchedule.SelectedItems.Count > 0)
				{
					this.btnEdit.Enabled = true ;
					this.btnDelete.Enabled = true ;
				}
				else
				{
					// When the selection empties, the editor goes back to add mode so an update
					// cannot target a row that is no longer selected.
					this.btnEdit.Enabled = false;
					this.btnDelete.Enabled = false;
					this.btnAddSchedule.Text = "Add &Schedule";
					this.btnEdit.Text = "&Edit";
				}
				if (this.lvwSchedule.Items.Count > 0)
				{
					this.btnClear.Enabled = true;
				}
				else
				{
					this.btnClear.Enabled = false;
				}
			}
			catch (Exception ex)
			{
				BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
				MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private void lvwSchedule_ColumnClick(System.Object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			try
			{
                // The sorter is attached only for this sort and detached afterwards, as after
                // adds, so inserts do not re-sort.
                lvwSchedule.ListViewItemSorter = m_lvwColumnSorter;
                sortList(sender, e);
                lvwSchedule.ListViewItemSorter = null;
            }
			catch(Exception ex)
			{
				BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			}
		}

        private void btnNotification_Click(object sender, EventArgs e)
        {
            if (lvwSchedule.Items.Count == 0)
            {
                MessageBox.Show("Please add atleast one schedule for notification.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            else
            {
                // The scheduler state text is handed to the notification form through
                // Config.strText.
                Config.strText = this.btnSchedule.Text.ToString();
                frmSchedulerMesssage objMessageinternet = new frmSchedulerMesssage();
                objMessageinternet.ShowDialog();
            }
        }

		#endregion

		#endregion

		#region "Dispose & Initializing"

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.GroupBox GroupBoxLabel;
		private System.Windows.Forms.Label lblSchedule;
		private System.Windows.Forms.GroupBox gpList;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnApply;
		private System.Windows.Forms.Button btnSchedule;
		private System.Windows.Forms.Button btnClear;
		private System.Windows.Forms.Button btnAdd;
		private System.Windows.Forms.Button btnDelete;
		private System.Windows.Forms.ColumnHeader chSchedule;
		private System.Windows.Forms.ColumnHeader chStartTime;
		private System.Windows.Forms.ColumnHeader chStopTime;
		private System.Windows.Forms.ColumnHeader CDDM;
		private System.Windows.Forms.ColumnHeader chStatus;
		private System.Windows.Forms.LinkLabel lnkHelp;
		private System.Windows.Forms.ContextMenuStrip cMnuList;
		private System.Windows.Forms.ToolStripMenuItem mnuRemove;
		private System.Windows.Forms.GroupBox GBAdd;
		private System.Windows.Forms.DateTimePicker DTPStop;
		private System.Windows.Forms.Label lblStopTime;
		private System.Windows.Forms.DateTimePicker DTPStart;
		private System.Windows.Forms.Label lblStartTime;
		private System.Windows.Forms.Panel PanelAdd;

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmScheduler));
			this.GroupBoxLabel = new System.Windows.Forms.GroupBox();
			this.lblStatusInfo = new System.Windows.Forms.Label();
			this.lblStatus = new System.Windows.Forms.Label();
			this.txtGroupName = new System.Windows.Forms.TextBox();
			this.lblSchedule = new System.Windows.Forms.Label();
			this.gpList = new System.Windows.Forms.GroupBox();
			this.btnNotification = new System.Windows.Forms.Button();
			this.lvwSchedule = new ListViewSorter.MyListView();
			this.chSchedule = new System.Windows.Forms.ColumnHeader();
			this.chStartTime = new System.Windows.Forms.ColumnHeader();
			this.chStopTime = new System.Windows.Forms.ColumnHeader();
			this.CDDM = new System.Windows.Forms.ColumnHeader();
			this.chStatus = new System.Windows.Forms.ColumnHeader();
			this.btnEdit = new System.Windows.Forms.Button();
			this.btnDelete = new System.Windows.Forms.Button();
			this.btnAdd = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnApply = new System.Windows.Forms.Button();
			this.btnSchedule = new System.Windows.Forms.Button();
			this.btnClear = new System.Windows.Forms.Button();
			this.lblScheduler = new System.Windows.Forms.Label();
			this.lnkHelp = new System.Windows.Forms.LinkLabel();
			this.cMnuList = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.mnuRemove = new System.Windows.Forms.ToolStripMenuItem();
			this.GBAdd = new System.Windows.Forms.GroupBox();
			this.pnlAddSch = new System.Windows.Forms.Panel();
			this.GBweekly = new System.Windows.Forms.GroupBox();
			this.chkSun = new System.Windows.Forms.CheckBox();
			this.chkSat = new System.Windows.Forms.CheckBox();
			this.chkFri = new System.Windows.Forms.CheckBox();
			this.chkThu = new System.Windows.Forms.CheckBox();
			this.chkWed = new System.Windows.Forms.CheckBox();
			this.chkTue = new System.Windows.Forms.CheckBox();
			this.chkMon = new System.Windows.Forms.CheckBox();
			this.GBMonthly = new System.Windows.Forms.GroupBox();
			this.chkDec = new System.Windows.Forms.CheckBox();
			this.chkNov = new System.Windows.Forms.CheckBox();
			this.chkOct = new System.Windows.Forms.CheckBox();
			this.chkSep = new System.Windows.Forms.CheckBox();
			this.chkAug = new System.Windows.Forms.CheckBox();
			this.chkJul = new System.Windows.Forms.CheckBox();
			this.chkJun = new System.Windows.Forms.CheckBox();
			this.chkMay = new System.Windows.Forms.CheckBox();
			this.chkApr = new System.Windows.Forms.CheckBox();
			this.chkMar = new System.Windows.Forms.CheckBox();
			this.chkFeb = new System.Windows.Forms.CheckBox();
			this.chkJan = new System.Windows.Forms.CheckBox();
			this.GBdaily = new System.Windows.Forms.GroupBox();
			this.lblDaily = new System.Windows.Forms.Label();
			this.lblFreq = new System.Windows.Forms.Label();
			this.btnAddSchedule = new System.Windows.Forms.Button();
			this.cmbSchedule = new System.Windows.Forms.ComboBox();
			this.pnlType = new System.Windows.Forms.Panel();
			this.rbCustomCategoryBlocked = new System.Windows.Forms.RadioButton();
			this.rbCustomBlocked = new System.Windows.Forms.RadioButton();
			this.lblType = new System.Windows.Forms.Label();
			this.rbCustomAllowed = new System.Windows.Forms.RadioButton();
			this.rbON = new System.Windows.Forms.RadioButton();
			this.lblSchTime = new System.Windows.Forms.Label();
			this.DTPStop = new System.Windows.Forms.DateTimePicker();
			this.lblStopTime = new System.Windows.Forms.Label();
			this.DTPStart = new System.Windows.Forms.DateTimePicker();
			this.lblStartTime = new System.Windows.Forms.Label();
			this.PanelAdd = new System.Windows.Forms.Panel();
			this.lblHeader = new System.Windows.Forms.Label();
			this.PBScheduler = new System.Windows.Forms.PictureBox();
			this.PBAppScheduler = new System.Windows.Forms.PictureBox();
			this.GroupBoxLabel.SuspendLayout();
			this.gpList.SuspendLayout();
			this.cMnuList.SuspendLayout();
			this.GBAdd.SuspendLayout();
			this.pnlAddSch.SuspendLayout();
			this.GBweekly.SuspendLayout();
			this.GBMonthly.SuspendLayout();
			this.GBdaily.SuspendLayout();
			this.pnlType.SuspendLayout();
			this.PanelAdd.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.PBScheduler)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.PBAppScheduler)).BeginInit();
			this.SuspendLayout();
			// 
			// GroupBoxLabel
			// 
			this.GroupBoxLabel.Controls.Add(this.lblStatusInfo);
			this.GroupBoxLabel.Controls.Add(this.lblStatus);
			this.GroupBoxLabel.Controls.Add(this.txtGroupName);
			this.GroupBoxLabel.Controls.Add(this.lblSchedule);
			this.GroupBoxLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.GroupBoxLabel.Location = new System.Drawing.Point(8, 41);
			this.GroupBoxLabel.Name = "GroupBoxLabel";
			this.GroupBoxLabel.Size = new System.Drawing.Size(707, 33);
			this.GroupBoxLabel.TabIndex = 37;
			this.GroupBoxLabel.TabStop = false;
			// 
			// lblStatusInfo
			// 
			this.lblStatusInfo.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblStatusInfo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblStatusInfo.ForeColor = System.Drawing.Color.Red;
			this.lblStatusInfo.Location = new System.Drawing.Point(656, 10);
			this.lblStatusInfo.Name = "lblStatusInfo";
			this.lblStatusInfo.Size = new System.Drawing.Size(41, 16);
			this.lblStatusInfo.TabIndex = 40;
			this.lblStatusInfo.Text = "Disabled";
			// 
			// lblStatus
			// 
			this.lblStatus.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblStatus.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblStatus.ForeColor = System.Drawing.SystemColors.Highlight;
			this.lblStatus.Location = new System.Drawing.Point(614, 10);
			this.lblStatus.Name = "lblStatus";
			this.lblStatus.Size = new System.Drawing.Size(41, 16);
			this.lblStatus.TabIndex = 39;
			this.lblStatus.Text = "Status:";
			// 
			// txtGroupName
			// 
			this.txtGroupName.BackColor = System.Drawing.Color.White;
			this.txtGroupName.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtGroupName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtGroupName.ForeColor = System.Drawing.Color.Crimson;
			this.txtGroupName.Location = new System.Drawing.Point(110, 12);
			this.txtGroupName.Name = "txtGroupName";
			this.txtGroupName.ReadOnly = true;
			this.txtGroupName.Size = new System.Drawing.Size(367, 14);
			this.txtGroupName.TabIndex = 38;
			this.txtGroupName.Text = "Computers";
			// 
			// lblSchedule
			// 
			this.lblSchedule.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblSchedule.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblSchedule.ForeColor = System.Drawing.SystemColors.Highlight;
			this.lblSchedule.Location = new System.Drawing.Point(8, 12);
			this.lblSchedule.Name = "lblSchedule";
			this.lblSchedule.Size = new System.Drawing.Size(96, 16);
			this.lblSchedule.TabIndex = 38;
			this.lblSchedule.Text = "Schedule for Group:";
			// 
			// gpList
			// 
			this.gpList.Controls.Add(this.btnNotification);
			this.gpList.Controls.Add(this.lvwSchedule);
			this.gpList.Controls.Add(this.btnEdit);
			this.gpList.Controls.Add(this.btnDelete);
			this.gpList.Controls.Add(this.btnAdd);
			this.gpList.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.gpList.Location = new System.Drawing.Point(8, 74);
			this.gpList.Name = "gpList";
			this.gpList.Size = new System.Drawing.Size(707, 160);
			this.gpList.TabIndex = 1;
			this.gpList.TabStop = false;
			// 
			// btnNotification
			// 
			this.btnNotification.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnNotification.Location = new System.Drawing.Point(8, 131);
			this.btnNotification.Name = "btnNotification";
			this.btnNotification.Size = new System.Drawing.Size(75, 21);
			this.btnNotification.TabIndex = 5;
			this.btnNotification.Text = "Notification";
			this.btnNotification.UseVisualStyleBackColor = true;
			this.btnNotification.Click += new System.EventHandler(this.btnNotification_Click);
			// 
			// lvwSchedule
			// 
			this.lvwSchedule.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chSchedule,
            this.chStartTime,
            this.chStopTime,
            this.CDDM,
            this.chStatus});
			this.lvwSchedule.FullRowSelect = true;
			this.lvwSchedule.GridLines = true;
			this.lvwSchedule.HideSelection = false;
			this.lvwSchedule.Location = new System.Drawing.Point(8, 13);
			this.lvwSchedule.MultiSelect = false;
			this.lvwSchedule.Name = "lvwSchedule";
			this.lvwSchedule.Size = new System.Drawing.Size(691, 112);
			this.lvwSchedule.TabIndex = 1;
			this.lvwSchedule.UseCompatibleStateImageBehavior = false;
			this.lvwSchedule.View = System.Windows.Forms.View.Details;
			this.lvwSchedule.SelectedIndexChanged += new System.EventHandler(this.lvwSchedule_SelectedIndexChanged);
			this.lvwSchedule.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lvwSchedule_MouseUp);
			this.lvwSchedule.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvwSchedule_ColumnClick);
			this.lvwSchedule.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lvwSchedule_MouseMove);
			this.lvwSchedule.KeyUp += new System.Windows.Forms.KeyEventHandler(this.lvwSchedule_KeyUp);
			this.lvwSchedule.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lvwSchedule_KeyDown);
			this.lvwSchedule.Click += new System.EventHandler(this.lvwSchedule_Click);
			// 
			// chSchedule
			// 
			this.chSchedule.Text = "Schedule";
			this.chSchedule.Width = 100;
			// 
			// chStartTime
			// 
			this.chStartTime.Text = "Start Time";
			this.chStartTime.Width = 100;
			// 
			// chStopTime
			// 
			this.chStopTime.Text = "Stop Time";
			this.chStopTime.Width = 100;
			// 
			// CDDM
			// 
			this.CDDM.Text = "Days/Months";
			this.CDDM.Width = 252;
			// 
			// chStatus
			// 
			this.chStatus.Text = "Schedule Type";
			this.chStatus.Width = 135;
			// 
			// btnEdit
			// 
			this.btnEdit.Enabled = false;
			this.btnEdit.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnEdit.Location = new System.Drawing.Point(548, 131);
			this.btnEdit.Name = "btnEdit";
			this.btnEdit.Size = new System.Drawing.Size(75, 21);
			this.btnEdit.TabIndex = 4;
			this.btnEdit.Text = "&Edit";
			this.btnEdit.UseVisualStyleBackColor = true;
			this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
			// 
			// btnDelete
			// 
			this.btnDelete.Enabled = false;
			this.btnDelete.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnDelete.Location = new System.Drawing.Point(627, 131);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Size = new System.Drawing.Size(72, 21);
			this.btnDelete.TabIndex = 3;
			this.btnDelete.Text = "&Remove";
			this.btnDelete.UseVisualStyleBackColor = true;
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			// 
			// btnAdd
			// 
			this.btnAdd.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnAdd.Location = new System.Drawing.Point(469, 131);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Size = new System.Drawing.Size(75, 21);
			this.btnAdd.TabIndex = 2;
			this.btnAdd.Text = "&Add";
			this.btnAdd.UseVisualStyleBackColor = true;
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// btnOK
			// 
			this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnOK.Location = new System.Drawing.Point(433, 479);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 21);
			this.btnOK.TabIndex = 33;
			this.btnOK.Text = "&OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnCancel.Location = new System.Drawing.Point(512, 479);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 21);
			this.btnCancel.TabIndex = 34;
			this.btnCancel.Text = "&Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnApply
			// 
			this.btnApply.Enabled = false;
			this.btnApply.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnApply.Location = new System.Drawing.Point(591, 479);
			this.btnApply.Name = "btnApply";
			this.btnApply.Size = new System.Drawing.Size(124, 21);
			this.btnApply.TabIndex = 35;
			this.btnApply.Text = "A&pply To Clients";
			this.btnApply.UseVisualStyleBackColor = true;
			this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
			// 
			// btnSchedule
			// 
			this.btnSchedule.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnSchedule.Location = new System.Drawing.Point(238, 479);
			this.btnSchedule.Name = "btnSchedule";
			this.btnSchedule.Size = new System.Drawing.Size(112, 21);
			this.btnSchedule.TabIndex = 31;
			this.btnSchedule.Text = "Disable Sched&uler";
			this.btnSchedule.UseVisualStyleBackColor = true;
			this.btnSchedule.Click += new System.EventHandler(this.btnSchedule_Click);
			// 
			// btnClear
			// 
			this.btnClear.Enabled = false;
			this.btnClear.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnClear.Location = new System.Drawing.Point(354, 479);
			this.btnClear.Name = "btnClear";
			this.btnClear.Size = new System.Drawing.Size(75, 21);
			this.btnClear.TabIndex = 32;
			this.btnClear.Text = "Cl&ear";
			this.btnClear.UseVisualStyleBackColor = true;
			this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
			// 
			// lblScheduler
			// 
			this.lblScheduler.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblScheduler.ForeColor = System.Drawing.SystemColors.Highlight;
			this.lblScheduler.Location = new System.Drawing.Point(48, 26);
			this.lblScheduler.Name = "lblScheduler";
			this.lblScheduler.Size = new System.Drawing.Size(207, 13);
			this.lblScheduler.TabIndex = 42;
			this.lblScheduler.Text = "Daily, Weekly and  Monthly Schedules";
			// 
			// lnkHelp
			// 
			this.lnkHelp.LinkColor = System.Drawing.SystemColors.Highlight;
			this.lnkHelp.Location = new System.Drawing.Point(5, 484);
			this.lnkHelp.Name = "lnkHelp";
			this.lnkHelp.Size = new System.Drawing.Size(32, 16);
			this.lnkHelp.TabIndex = 36;
			this.lnkHelp.TabStop = true;
			this.lnkHelp.Text = "Help";
			this.lnkHelp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkHelp_LinkClicked);
			// 
			// cMnuList
			// 
			this.cMnuList.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuRemove});
			this.cMnuList.Name = "cMnuList";
			this.cMnuList.Size = new System.Drawing.Size(118, 26);
			// 
			// mnuRemove
			// 
			this.mnuRemove.Name = "mnuRemove";
			this.mnuRemove.Size = new System.Drawing.Size(117, 22);
			this.mnuRemove.Text = "Remove";
			this.mnuRemove.Click += new System.EventHandler(this.mnuRemove_Click);
			// 
			// GBAdd
			// 
			this.GBAdd.Controls.Add(this.pnlAddSch);
			this.GBAdd.Controls.Add(this.pnlType);
			this.GBAdd.Controls.Add(this.lblSchTime);
			this.GBAdd.Controls.Add(this.DTPStop);
			this.GBAdd.Controls.Add(this.lblStopTime);
			this.GBAdd.Controls.Add(this.DTPStart);
			this.GBAdd.Controls.Add(this.lblStartTime);
			this.GBAdd.ForeColor = System.Drawing.SystemColors.Highlight;
			this.GBAdd.Location = new System.Drawing.Point(8, 0);
			this.GBAdd.Name = "GBAdd";
			this.GBAdd.Size = new System.Drawing.Size(707, 235);
			this.GBAdd.TabIndex = 4;
			this.GBAdd.TabStop = false;
			this.GBAdd.Text = "Add Schedule";
			// 
			// pnlAddSch
			// 
			this.pnlAddSch.Controls.Add(this.GBweekly);
			this.pnlAddSch.Controls.Add(this.GBMonthly);
			this.pnlAddSch.Controls.Add(this.GBdaily);
			this.pnlAddSch.Controls.Add(this.lblFreq);
			this.pnlAddSch.Controls.Add(this.btnAddSchedule);
			this.pnlAddSch.Controls.Add(this.cmbSchedule);
			this.pnlAddSch.Location = new System.Drawing.Point(6, 79);
			this.pnlAddSch.Name = "pnlAddSch";
			this.pnlAddSch.Size = new System.Drawing.Size(696, 150);
			this.pnlAddSch.TabIndex = 41;
			// 
			// GBweekly
			// 
			this.GBweekly.Controls.Add(this.chkSun);
			this.GBweekly.Controls.Add(this.chkSat);
			this.GBweekly.Controls.Add(this.chkFri);
			this.GBweekly.Controls.Add(this.chkThu);
			this.GBweekly.Controls.Add(this.chkWed);
			this.GBweekly.Controls.Add(this.chkTue);
			this.GBweekly.Controls.Add(this.chkMon);
			this.GBweekly.ForeColor = System.Drawing.SystemColors.Highlight;
			this.GBweekly.Location = new System.Drawing.Point(2, 32);
			this.GBweekly.Name = "GBweekly";
			this.GBweekly.Size = new System.Drawing.Size(691, 88);
			this.GBweekly.TabIndex = 43;
			this.GBweekly.TabStop = false;
			this.GBweekly.Text = "Weekly";
			// 
			// chkSun
			// 
			this.chkSun.AutoSize = true;
			this.chkSun.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkSun.Location = new System.Drawing.Point(608, 36);
			this.chkSun.Name = "chkSun";
			this.chkSun.Size = new System.Drawing.Size(68, 18);
			this.chkSun.TabIndex = 29;
			this.chkSun.Text = "Sunday";
			this.chkSun.UseVisualStyleBackColor = true;
			// 
			// chkSat
			// 
			this.chkSat.AutoSize = true;
			this.chkSat.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkSat.Location = new System.Drawing.Point(510, 36);
			this.chkSat.Name = "chkSat";
			this.chkSat.Size = new System.Drawing.Size(76, 18);
			this.chkSat.TabIndex = 28;
			this.chkSat.Text = "Saturday";
			this.chkSat.UseVisualStyleBackColor = true;
			// 
			// chkFri
			// 
			this.chkFri.AutoSize = true;
			this.chkFri.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkFri.Location = new System.Drawing.Point(426, 36);
			this.chkFri.Name = "chkFri";
			this.chkFri.Size = new System.Drawing.Size(62, 18);
			this.chkFri.TabIndex = 27;
			this.chkFri.Text = "Friday";
			this.chkFri.UseVisualStyleBackColor = true;
			// 
			// chkThu
			// 
			this.chkThu.AutoSize = true;
			this.chkThu.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkThu.Location = new System.Drawing.Point(326, 36);
			this.chkThu.Name = "chkThu";
			this.chkThu.Size = new System.Drawing.Size(77, 18);
			this.chkThu.TabIndex = 26;
			this.chkThu.Text = "Thursday";
			this.chkThu.UseVisualStyleBackColor = true;
			// 
			// chkWed
			// 
			this.chkWed.AutoSize = true;
			this.chkWed.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkWed.Location = new System.Drawing.Point(213, 36);
			this.chkWed.Name = "chkWed";
			this.chkWed.Size = new System.Drawing.Size(89, 18);
			this.chkWed.TabIndex = 25;
			this.chkWed.Text = "Wednesday";
			this.chkWed.UseVisualStyleBackColor = true;
			// 
			// chkTue
			// 
			this.chkTue.AutoSize = true;
			this.chkTue.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkTue.Location = new System.Drawing.Point(116, 36);
			this.chkTue.Name = "chkTue";
			this.chkTue.Size = new System.Drawing.Size(73, 18);
			this.chkTue.TabIndex = 24;
			this.chkTue.Text = "Tuesday";
			this.chkTue.UseVisualStyleBackColor = true;
			// 
			// chkMon
			// 
			this.chkMon.AutoSize = true;
			this.chkMon.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkMon.Location = new System.Drawing.Point(22, 36);
			this.chkMon.Name = "chkMon";
			this.chkMon.Size = new System.Drawing.Size(70, 18);
			this.chkMon.TabIndex = 23;
			this.chkMon.Text = "Monday";
			this.chkMon.UseVisualStyleBackColor = true;
			// 
			// GBMonthly
			// 
			this.GBMonthly.Controls.Add(this.chkDec);
			this.GBMonthly.Controls.Add(this.chkNov);
			this.GBMonthly.Controls.Add(this.chkOct);
			this.GBMonthly.Controls.Add(this.chkSep);
			this.GBMonthly.Controls.Add(this.chkAug);
			this.GBMonthly.Controls.Add(this.chkJul);
			this.GBMonthly.Controls.Add(this.chkJun);
			this.GBMonthly.Controls.Add(this.chkMay);
			this.GBMonthly.Controls.Add(this.chkApr);
			this.GBMonthly.Controls.Add(this.chkMar);
			this.GBMonthly.Controls.Add(this.chkFeb);
			this.GBMonthly.Controls.Add(this.chkJan);
			this.GBMonthly.ForeColor = System.Drawing.SystemColors.Highlight;
			this.GBMonthly.Location = new System.Drawing.Point(2, 32);
			this.GBMonthly.Name = "GBMonthly";
			this.GBMonthly.Size = new System.Drawing.Size(691, 88);
			this.GBMonthly.TabIndex = 45;
			this.GBMonthly.TabStop = false;
			this.GBMonthly.Text = "Monthly";
			// 
			// chkDec
			// 
			this.chkDec.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkDec.Location = new System.Drawing.Point(579, 55);
			this.chkDec.Name = "chkDec";
			this.chkDec.Size = new System.Drawing.Size(80, 16);
			this.chkDec.TabIndex = 21;
			this.chkDec.Text = "December";
			this.chkDec.UseVisualStyleBackColor = true;
			// 
			// chkNov
			// 
			this.chkNov.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkNov.Location = new System.Drawing.Point(579, 24);
			this.chkNov.Name = "chkNov";
			this.chkNov.Size = new System.Drawing.Size(80, 16);
			this.chkNov.TabIndex = 20;
			this.chkNov.Text = "November";
			this.chkNov.UseVisualStyleBackColor = true;
			// 
			// chkOct
			// 
			this.chkOct.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkOct.Location = new System.Drawing.Point(450, 55);
			this.chkOct.Name = "chkOct";
			this.chkOct.Size = new System.Drawing.Size(80, 16);
			this.chkOct.TabIndex = 19;
			this.chkOct.Text = "October";
			this.chkOct.UseVisualStyleBackColor = true;
			// 
			// chkSep
			// 
			this.chkSep.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkSep.Location = new System.Drawing.Point(450, 24);
			this.chkSep.Name = "chkSep";
			this.chkSep.Size = new System.Drawing.Size(80, 16);
			this.chkSep.TabIndex = 18;
			this.chkSep.Text = "September";
			this.chkSep.UseVisualStyleBackColor = true;
			// 
			// chkAug
			// 
			this.chkAug.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkAug.Location = new System.Drawing.Point(334, 55);
			this.chkAug.Name = "chkAug";
			this.chkAug.Size = new System.Drawing.Size(80, 16);
			this.chkAug.TabIndex = 17;
			this.chkAug.Text = "August";
			this.chkAug.UseVisualStyleBackColor = true;
			// 
			// chkJul
			// 
			this.chkJul.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkJul.Location = new System.Drawing.Point(334, 24);
			this.chkJul.Name = "chkJul";
			this.chkJul.Size = new System.Drawing.Size(80, 16);
			this.chkJul.TabIndex = 16;
			this.chkJul.Text = "July";
			this.chkJul.UseVisualStyleBackColor = true;
			// 
			// chkJun
			// 
			this.chkJun.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkJun.Location = new System.Drawing.Point(226, 55);
			this.chkJun.Name = "chkJun";
			this.chkJun.Size = new System.Drawing.Size(80, 16);
			this.chkJun.TabIndex = 15;
			this.chkJun.Text = "June";
			this.chkJun.UseVisualStyleBackColor = true;
			// 
			// chkMay
			// 
			this.chkMay.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkMay.Location = new System.Drawing.Point(226, 24);
			this.chkMay.Name = "chkMay";
			this.chkMay.Size = new System.Drawing.Size(80, 16);
			this.chkMay.TabIndex = 14;
			this.chkMay.Text = "May";
			this.chkMay.UseVisualStyleBackColor = true;
			// 
			// chkApr
			// 
			this.chkApr.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkApr.Location = new System.Drawing.Point(118, 55);
			this.chkApr.Name = "chkApr";
			this.chkApr.Size = new System.Drawing.Size(80, 16);
			this.chkApr.TabIndex = 13;
			this.chkApr.Text = "April";
			this.chkApr.UseVisualStyleBackColor = true;
			// 
			// chkMar
			// 
			this.chkMar.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkMar.Location = new System.Drawing.Point(118, 24);
			this.chkMar.Name = "chkMar";
			this.chkMar.Size = new System.Drawing.Size(80, 16);
			this.chkMar.TabIndex = 12;
			this.chkMar.Text = "March";
			this.chkMar.UseVisualStyleBackColor = true;
			// 
			// chkFeb
			// 
			this.chkFeb.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkFeb.Location = new System.Drawing.Point(16, 55);
			this.chkFeb.Name = "chkFeb";
			this.chkFeb.Size = new System.Drawing.Size(80, 16);
			this.chkFeb.TabIndex = 11;
			this.chkFeb.Text = "February";
			this.chkFeb.UseVisualStyleBackColor = true;
			// 
			// chkJan
			// 
			this.chkJan.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkJan.Location = new System.Drawing.Point(16, 24);
			this.chkJan.Name = "chkJan";
			this.chkJan.Size = new System.Drawing.Size(80, 16);
			this.chkJan.TabIndex = 10;
			this.chkJan.Text = "January";
			this.chkJan.UseVisualStyleBackColor = true;
			// 
			// GBdaily
			// 
			this.GBdaily.Controls.Add(this.lblDaily);
			this.GBdaily.ForeColor = System.Drawing.SystemColors.Highlight;
			this.GBdaily.Location = new System.Drawing.Point(2, 32);
			this.GBdaily.Name = "GBdaily";
			this.GBdaily.Size = new System.Drawing.Size(691, 88);
			this.GBdaily.TabIndex = 42;
			this.GBdaily.TabStop = false;
			this.GBdaily.Text = "Daily";
			// 
			// lblDaily
			// 
			this.lblDaily.AutoSize = true;
			this.lblDaily.ForeColor = System.Drawing.Color.Black;
			this.lblDaily.Location = new System.Drawing.Point(50, 41);
			this.lblDaily.Name = "lblDaily";
			this.lblDaily.Size = new System.Drawing.Size(557, 13);
			this.lblDaily.TabIndex = 12;
			this.lblDaily.Text = "For daily schedule please select start and stop time. For weekly and monthly sche" +
    "dules select days or months also.";
			// 
			// lblFreq
			// 
			this.lblFreq.AutoSize = true;
			this.lblFreq.ForeColor = System.Drawing.Color.Black;
			this.lblFreq.Location = new System.Drawing.Point(3, 7);
			this.lblFreq.Name = "lblFreq";
			this.lblFreq.Size = new System.Drawing.Size(104, 13);
			this.lblFreq.TabIndex = 44;
			this.lblFreq.Text = "Schedule Frequency";
			// 
			// btnAddSchedule
			// 
			this.btnAddSchedule.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnAddSchedule.Location = new System.Drawing.Point(552, 126);
			this.btnAddSchedule.Name = "btnAddSchedule";
			this.btnAddSchedule.Size = new System.Drawing.Size(141, 21);
			this.btnAddSchedule.TabIndex = 42;
			this.btnAddSchedule.Text = "Add &Schedule";
			this.btnAddSchedule.UseVisualStyleBackColor = true;
			this.btnAddSchedule.Click += new System.EventHandler(this.btnAddSchedule_Click);
			// 
			// cmbSchedule
			// 
			this.cmbSchedule.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbSchedule.FormattingEnabled = true;
			this.cmbSchedule.Items.AddRange(new object[] {
            "Daily",
            "Weekly",
            "Monthly"});
			this.cmbSchedule.Location = new System.Drawing.Point(122, 4);
			this.cmbSchedule.Name = "cmbSchedule";
			this.cmbSchedule.Size = new System.Drawing.Size(148, 21);
			this.cmbSchedule.TabIndex = 41;
			this.cmbSchedule.Tag = "4";
			this.cmbSchedule.SelectedIndexChanged += new System.EventHandler(this.cmbSchedule_SelectedIndexChanged);
			// 
			// pnlType
			// 
			this.pnlType.Controls.Add(this.rbCustomCategoryBlocked);
			this.pnlType.Controls.Add(this.rbCustomBlocked);
			this.pnlType.Controls.Add(this.lblType);
			this.pnlType.Controls.Add(this.rbCustomAllowed);
			this.pnlType.Controls.Add(this.rbON);
			this.pnlType.Location = new System.Drawing.Point(6, 43);
			this.pnlType.Name = "pnlType";
			this.pnlType.Size = new System.Drawing.Size(692, 34);
			this.pnlType.TabIndex = 40;
			// 
			// rbCustomCategoryBlocked
			// 
			this.rbCustomCategoryBlocked.AutoSize = true;
			this.rbCustomCategoryBlocked.ForeColor = System.Drawing.Color.Black;
			this.rbCustomCategoryBlocked.Location = new System.Drawing.Point(504, 9);
			this.rbCustomCategoryBlocked.Name = "rbCustomCategoryBlocked";
			this.rbCustomCategoryBlocked.Size = new System.Drawing.Size(167, 17);
			this.rbCustomCategoryBlocked.TabIndex = 42;
			this.rbCustomCategoryBlocked.Text = "Custom Category Blocked List";
			this.rbCustomCategoryBlocked.UseVisualStyleBackColor = true;
			// 
			// rbCustomBlocked
			// 
			this.rbCustomBlocked.AutoSize = true;
			this.rbCustomBlocked.ForeColor = System.Drawing.Color.Black;
			this.rbCustomBlocked.Location = new System.Drawing.Point(365, 9);
			this.rbCustomBlocked.Name = "rbCustomBlocked";
			this.rbCustomBlocked.Size = new System.Drawing.Size(119, 17);
			this.rbCustomBlocked.TabIndex = 40;
			this.rbCustomBlocked.Text = "Custom Blocked List";
			this.rbCustomBlocked.UseVisualStyleBackColor = true;
			// 
			// lblType
			// 
			this.lblType.AutoSize = true;
			this.lblType.ForeColor = System.Drawing.Color.Black;
			this.lblType.Location = new System.Drawing.Point(4, 11);
			this.lblType.Name = "lblType";
			this.lblType.Size = new System.Drawing.Size(77, 13);
			this.lblType.TabIndex = 40;
			this.lblType.Text = "Schedule Type";
			// 
			// rbCustomAllowed
			// 
			this.rbCustomAllowed.AutoSize = true;
			this.rbCustomAllowed.ForeColor = System.Drawing.Color.Black;
			this.rbCustomAllowed.Location = new System.Drawing.Point(225, 9);
			this.rbCustomAllowed.Name = "rbCustomAllowed";
			this.rbCustomAllowed.Size = new System.Drawing.Size(120, 17);
			this.rbCustomAllowed.TabIndex = 39;
			this.rbCustomAllowed.Text = "Custom Allowed List";
			this.rbCustomAllowed.UseVisualStyleBackColor = true;
			// 
			// rbON
			// 
			this.rbON.AutoSize = true;
			this.rbON.Checked = true;
			this.rbON.ForeColor = System.Drawing.Color.Black;
			this.rbON.Location = new System.Drawing.Point(122, 9);
			this.rbON.Name = "rbON";
			this.rbON.Size = new System.Drawing.Size(83, 17);
			this.rbON.TabIndex = 38;
			this.rbON.TabStop = true;
			this.rbON.Text = "Internet ON";
			this.rbON.UseVisualStyleBackColor = true;
			// 
			// lblSchTime
			// 
			this.lblSchTime.AutoSize = true;
			this.lblSchTime.ForeColor = System.Drawing.Color.Black;
			this.lblSchTime.Location = new System.Drawing.Point(10, 25);
			this.lblSchTime.Name = "lblSchTime";
			this.lblSchTime.Size = new System.Drawing.Size(75, 13);
			this.lblSchTime.TabIndex = 36;
			this.lblSchTime.Text = "Schedule Time";
			// 
			// DTPStop
			// 
			this.DTPStop.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.DTPStop.Location = new System.Drawing.Point(368, 19);
			this.DTPStop.Name = "DTPStop";
			this.DTPStop.ShowUpDown = true;
			this.DTPStop.Size = new System.Drawing.Size(87, 21);
			this.DTPStop.TabIndex = 7;
			this.DTPStop.Value = new System.DateTime(2005, 3, 10, 17, 46, 0, 0);
			// 
			// lblStopTime
			// 
			this.lblStopTime.AutoSize = true;
			this.lblStopTime.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblStopTime.ForeColor = System.Drawing.Color.Black;
			this.lblStopTime.Location = new System.Drawing.Point(310, 22);
			this.lblStopTime.Name = "lblStopTime";
			this.lblStopTime.Size = new System.Drawing.Size(54, 13);
			this.lblStopTime.TabIndex = 8;
			this.lblStopTime.Text = "Stop Time";
			// 
			// DTPStart
			// 
			this.DTPStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.DTPStart.Location = new System.Drawing.Point(188, 19);
			this.DTPStart.Name = "DTPStart";
			this.DTPStart.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.DTPStart.ShowUpDown = true;
			this.DTPStart.Size = new System.Drawing.Size(87, 21);
			this.DTPStart.TabIndex = 6;
			this.DTPStart.Value = new System.DateTime(2005, 3, 10, 17, 46, 0, 0);
			// 
			// lblStartTime
			// 
			this.lblStartTime.AutoSize = true;
			this.lblStartTime.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblStartTime.ForeColor = System.Drawing.Color.Black;
			this.lblStartTime.Location = new System.Drawing.Point(130, 22);
			this.lblStartTime.Name = "lblStartTime";
			this.lblStartTime.Size = new System.Drawing.Size(56, 13);
			this.lblStartTime.TabIndex = 1;
			this.lblStartTime.Tag = "7";
			this.lblStartTime.Text = "Start Time";
			// 
			// PanelAdd
			// 
			this.PanelAdd.Controls.Add(this.GBAdd);
			this.PanelAdd.Location = new System.Drawing.Point(-1, 234);
			this.PanelAdd.Name = "PanelAdd";
			this.PanelAdd.Size = new System.Drawing.Size(726, 239);
			this.PanelAdd.TabIndex = 4;
			this.PanelAdd.Visible = false;
			// 
			// lblHeader
			// 
			this.lblHeader.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblHeader.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblHeader.ForeColor = System.Drawing.Color.Green;
			this.lblHeader.Location = new System.Drawing.Point(47, 5);
			this.lblHeader.Name = "lblHeader";
			this.lblHeader.Size = new System.Drawing.Size(180, 21);
			this.lblHeader.TabIndex = 44;
			this.lblHeader.Text = "Scheduler";
			// 
			// PBScheduler
			// 
			this.PBScheduler.Image = global::VeldeRel.Properties.Resources.scheduler48;
			this.PBScheduler.Location = new System.Drawing.Point(8, 8);
			this.PBScheduler.Name = "PBScheduler";
			this.PBScheduler.Size = new System.Drawing.Size(35, 35);
			this.PBScheduler.TabIndex = 43;
			this.PBScheduler.TabStop = false;
			// 
			// PBAppScheduler
			// 
			this.PBAppScheduler.Location = new System.Drawing.Point(8, 8);
			this.PBAppScheduler.Name = "PBAppScheduler";
			this.PBAppScheduler.Size = new System.Drawing.Size(35, 35);
			this.PBAppScheduler.TabIndex = 11;
			this.PBAppScheduler.TabStop = false;
			// 
			// frmScheduler
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(723, 505);
			this.Controls.Add(this.lblHeader);
			this.Controls.Add(this.PBScheduler);
			this.Controls.Add(this.lblScheduler);
			this.Controls.Add(this.PBAppScheduler);
			this.Controls.Add(this.gpList);
			this.Controls.Add(this.lnkHelp);
			this.Controls.Add(this.btnClear);
			this.Controls.Add(this.btnSchedule);
			this.Controls.Add(this.GroupBoxLabel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnApply);
			this.Controls.Add(this.PanelAdd);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmScheduler";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Scheduler";
			this.Load += new System.EventHandler(this.frmScheduler_Load);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmScheduler_FormClosing);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmScheduler_KeyDown);
			this.GroupBoxLabel.ResumeLayout(false);
			this.GroupBoxLabel.PerformLayout();
			this.gpList.ResumeLayout(false);
			this.cMnuList.ResumeLayout(false);
			this.GBAdd.ResumeLayout(false);
			this.GBAdd.PerformLayout();
			this.pnlAddSch.ResumeLayout(false);
			this.pnlAddSch.PerformLayout();
			this.GBweekly.ResumeLayout(false);
			this.GBweekly.PerformLayout();
			this.GBMonthly.ResumeLayout(false);
			this.GBdaily.ResumeLayout(false);
			this.GBdaily.PerformLayout();
			this.pnlType.ResumeLayout(false);
			this.pnlType.PerformLayout();
			this.PanelAdd.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.PBScheduler)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.PBAppScheduler)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		//internet scheduler
		internal System.Windows.Forms.Label lblHeader;

		#endregion

		//internet scheduler
		public System.Windows.Forms.TextBox txtGroupName;
		public System.Windows.Forms.PictureBox PBAppScheduler;
		public System.Windows.Forms.PictureBox PBScheduler;
		public System.Windows.Forms.Label lblScheduler;
		private ListViewSorter.MyListView lvwSchedule;
		private System.Windows.Forms.Label lblSchTime;
		private System.Windows.Forms.Panel pnlType;
		private System.Windows.Forms.Label lblType;
		private System.Windows.Forms.RadioButton rbCustomAllowed;
		private System.Windows.Forms.RadioButton rbON;
		private System.Windows.Forms.Panel pnlAddSch;
		private System.Windows.Forms.GroupBox GBMonthly;
		private System.Windows.Forms.CheckBox chkDec;
		private System.Windows.Forms.CheckBox chkNov;
		private System.Windows.Forms.CheckBox chkOct;
		private System.Windows.Forms.CheckBox chkSep;
		private System.Windows.Forms.CheckBox chkAug;
		private System.Windows.Forms.CheckBox chkJul;
		private System.Windows.Forms.CheckBox chkJun;
		private System.Windows.Forms.CheckBox chkMay;
		private System.Windows.Forms.CheckBox chkApr;
		private System.Windows.Forms.CheckBox chkMar;
		private System.Windows.Forms.CheckBox chkFeb;
		private System.Windows.Forms.CheckBox chkJan;
		private System.Windows.Forms.Label lblFreq;
		private System.Windows.Forms.GroupBox GBdaily;
		private System.Windows.Forms.Label lblDaily;
		private System.Windows.Forms.GroupBox GBweekly;
		private System.Windows.Forms.CheckBox chkSun;
		private System.Windows.Forms.CheckBox chkSat;
		private System.Windows.Forms.CheckBox chkFri;
		private System.Windows.Forms.CheckBox chkThu;
		private System.Windows.Forms.CheckBox chkWed;
		private System.Windows.Forms.CheckBox chkTue;
		private System.Windows.Forms.CheckBox chkMon;
        private System.Windows.Forms.Button btnAddSchedule;
        private System.Windows.Forms.ComboBox cmbSchedule;
		private System.Windows.Forms.Button btnEdit;
        private System.Windows.Forms.RadioButton rbCustomBlocked;		
		private System.Windows.Forms.RadioButton rbCustomCategoryBlocked;
		private System.Windows.Forms.Label lblStatusInfo;
		private System.Windows.Forms.Label lblStatus;
        private Button btnNotification;
	}	
}
