/*
 * Shows, edits and saves the port filter list for the console's current group. On load, Ports
 * reads the group's rows through m_objSch.getPorts and turns each numeric FILTER_TYPE into one of
 * the labels that CmbFilterType also offers, then FillCombo fills the port-type choices. All edits
 * happen only in the list view: Add checks the typed number and appends a row, Remove drops the
 * selected rows, and both turn Apply on. Nothing leaves the form until btnApply_Click hands the
 * list view and m_intGroupID to m_objSch.applyPorts and notifies the console. Most handlers log
 * caught exceptions through BCAddin.SendLogToConsole as HRESULT, message and stack trace, while
 * the helpers log and rethrow so the calling handler decides what the user sees.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
namespace VeldeRel
{
	/// <summary>
	/// Summary description for frmBlockPorts.
	/// </summary>
	public class frmBlockPorts : System.Windows.Forms.Form
	{
		#region Variable Declaration
		/// <summary>
		/// Shared by Load, btnAdd_Click and lvwPorts_ColumnClick; it keeps the current sort column
		/// and order between header clicks.
		/// </summary>
		private ListViewColumnSorterNew m_lvwColumnSorter;
		/// <summary>
		/// Row count at which the filter column narrows: Load, Add and Remove set the third column
		/// to intColumnWidthLimit at 7 or more rows and to 200 below that.
		/// </summary>
		int intLimit = 7;
		/// <summary>
		/// setListWidth uses its own rule (more than 8 rows gives 183), but Add and Remove apply
		/// the intLimit rule after calling it, so this value is the one that stays.
		/// </summary>
		int intColumnWidthLimit = 182;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.GroupBox GBBlockPorts;
		private System.Windows.Forms.Label lblFilterType;
		private System.Windows.Forms.Label lblPortType;
		private System.Windows.Forms.Label lblPortno;
		private System.Windows.Forms.TextBox txtPortNo;
		internal System.Windows.Forms.ComboBox cmbPortType;
		internal System.Windows.Forms.ComboBox CmbFilterType;
		private ListViewSorter.MyListView lvwPorts;
		private System.Windows.Forms.ColumnHeader chPort;
		private System.Windows.Forms.ColumnHeader chPortType;
		private System.Windows.Forms.ColumnHeader chFilter;
		private System.Windows.Forms.Button btnAdd;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnApply;
		private System.Windows.Forms.PictureBox PBURL;
		public System.Windows.Forms.Label lblScheduler;
		private System.Windows.Forms.Button btnDelete;
		internal System.Windows.Forms.Label lblHeader;
		#endregion
		private System.Windows.Forms.GroupBox GroupBoxLabel;	
		public System.Windows.Forms.TextBox txtGroupName;
		private System.Windows.Forms.Label lblGroupVal;

		#region Form Events

		//---------------------------------------------------------------------
		//	Method Name		:	frmBlockPorts()
		//	Description		:	Constructor
		//---------------------------------------------------------------------
		public frmBlockPorts()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		//---------------------------------------------------------------------
		/// <summary>
		//  Method Name :   btnCancel_Click
		/// ---------------------------
		/// Description :   Closes the form when Cancel is clicked.
		/// Arguments   :   <IN> sender - Object  (The Object that triggers this event.) 
		///                   e - EventArgs
		///                                   
		/// Return Type :   void.		
		/// </summary>
		//---------------------------------------------------------------------			
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			try
			{				
				Close();	
			}
			catch(Exception exp)
			{
				BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(exp) + ": " + exp.Message + System.Environment.NewLine + exp.StackTrace, 0, true);
			}
		}
		//---------------------------------------------------------------------
		//	Method Name		:	frmBlockPorts_Load
		//	Description		:	Form Load event
		//---------------------------------------------------------------------
		private void frmBlockPorts_Load(object sender, System.EventArgs e)
		{
			try
			{
				// Ports runs before FillCombo and before the sorter is attached; if it throws, the
				// catch below handles it and the port-type combo stays empty.
				Ports();
				FillCombo();
				// "Blocked" is the default filter type; btnAdd_Click reads
				// CmbFilterType.SelectedItem, so a selection is needed before the first add.
				this.CmbFilterType.SelectedItem = "Blocked";
				txtGroupName.Text = BCAddin.strConsoleObjectName;
				this.m_lvwColumnSorter = new ListViewColumnSorterNew();          	
				this.lvwPorts.ListViewItemSorter = this.m_lvwColumnSorter;	
				// Both buttons start off; the text box, combo and list handlers turn them on once
				// there is something to add or remove.
				this.btnDelete.Enabled = false;
				this.btnAdd.Enabled = false;
			
				// Worked example: 7 loaded rows give 7 >= 7, so the filter column becomes 182
				// wide; 6 rows leave it at 200.
				if(lvwPorts.Items.Count >= intLimit)
				{
					this.lvwPorts.Columns[2].Width = intColumnWidthLimit;
				}
				else
				{
					lvwPorts.Columns[2].Width = 200;
				}
			}
			catch(Exception exp)
			{
				BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(exp) + ": " + exp.Message + System.Environment.NewLine + exp.StackTrace, 0, true);

				// One specific HRESULT is treated as the group or computer having gone away: the
				// user is told to refresh and the dialog closes. Any other error is shown with its
				// HRESULT and the dialog stays open.
				if(System.Runtime.InteropServices.Marshal.GetHRForException(exp) == -2147467262)
				{
					MessageBox.Show("The group/computer you are trying to access is removed. Please refresh the console."
						,Config.g_cSTRMSGTITLE,MessageBoxButtons.OK,MessageBoxIcon.Information);
					Close();
				}
				else
				{
					MessageBox.Show(System.Runtime.InteropServices.Marshal.GetHRForException(exp) + ": " + exp.Message
						,Config.g_cSTRMSGTITLE,MessageBoxButtons.OK,MessageBoxIcon.Error);				
				}
			}
		}
		#endregion

		#region User defined methods
        /// <summary>
        /// Method to load the ports stored in the database into the list
        /// </summary>
		public void Ports()
		{
			DataTable DtPorts = new DataTable();
			ListViewItem lviPorts =null;
			string strType = null;

			try
			{
				// Rows are fetched for the group id captured when the form was constructed; a null
				// table leaves the list empty, but Sort is still called.
				DtPorts = m_objSch.getPorts(this.m_intGroupID);
				if(DtPorts != null)
				{
					for(int i = 0; i < DtPorts.Rows.Count; i++)
					{
						// Each row becomes one item: the port number as item text, sub-item 1 the
						// port type and sub-item 2 the filter label, the same layout
						// lvwPorts_Click and btnAdd_Click use.
						lviPorts = lvwPorts.Items.Add(DtPorts.Rows[i]["PORT_NUMBER"].ToString());
						lviPorts.SubItems.Add(DtPorts.Rows[i]["PORT_TYPE"].ToString());
						// The stored code maps to the label shown: 1 gives "HTTP Filter", 4 gives
						// "Blocked", 5 gives "HTTPS Filter", matching the three CmbFilterType
						// entries.
						if (Convert.ToInt32(DtPorts.Rows[i]["FILTER_TYPE"]) == 1)
						{
							strType = "HTTP Filter";
						}
						else if (Convert.ToInt32(DtPorts.Rows[i]["FILTER_TYPE"]) == 4)
						{
							strType = "Blocked";
						}
						else if (Convert.ToInt32(DtPorts.Rows[i]["FILTER_TYPE"]) == 5)
						{
							strType = "HTTPS Filter";
						}
						lviPorts.SubItems.Add(strType.Trim());                     	
					}                   
				}
				lvwPorts.Sort();
			}
			catch(Exception exp)
			{
				BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(exp) + ": " + exp.Message + System.Environment.NewLine + exp.StackTrace, 0, true);
				// Logged here and rethrown so the caller, here frmBlockPorts_Load, picks the
				// message the user sees.
				throw(exp);
			}
			finally
			{				
				lviPorts = null;
			}
		}
        /// <summary>
        /// Method to populate the port type combobox
        /// </summary>		
		private void FillCombo()
		{
			try
			{
				// The order here is the order shown; each of these twelve names is also a case in
				// getPortNo, which maps it to a default port.
				cmbPortType.Items.Add("FTP");
				cmbPortType.Items.Add("HTTP");
				cmbPortType.Items.Add("HTTPS");
				cmbPortType.Items.Add("ICQ");
				cmbPortType.Items.Add("IRC");
				cmbPortType.Items.Add("NEWS");
				cmbPortType.Items.Add("MSN");
				cmbPortType.Items.Add("POP3");
				cmbPortType.Items.Add("SMTP");
				cmbPortType.Items.Add("SOCKS");
				cmbPortType.Items.Add("Telnet");
				cmbPortType.Items.Add("Yahoo");
			}
			catch(Exception exp)
			{
				BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(exp) + ": " + exp.Message + System.Environment.NewLine + exp.StackTrace, 0, true);
				throw(exp);
			}
		}
		//---------------------------------------------------------------------
		//	Method Name	:	btnAdd_Click
		//	Description	:	This will add the port number to the list
		//---------------------------------------------------------------------
		private void btnAdd_Click(object sender, System.EventArgs e)
		{
			ListViewItem lviPorts = null;
			try
			{
				//Checks whether the text is null or not
				if(this.txtPortNo.Text == "")
				{
					MessageBox.Show("Please enter the port number to blocked!",Config.g_cSTRMSGTITLE,
						MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
					this.txtPortNo.Focus();
					this.btnApply.Enabled = false;
					return;
				}
				else if( this.txtPortNo.Text.IndexOfAny( Config.g_anyOfName ) != -1 )
				{
					// KeyPress admits only digits and control characters, so this catches
					// characters listed in Config.g_anyOfName that arrive another way, such as a
					// paste.
					MessageBox.Show( @"Port No contains characters which are not allowed. Characters which are not allowed include `~!@#$%^&*()=+[]©{}®\|;:'<>/?,_""", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
					this.txtPortNo.Focus();											 
				}
                else if (lvwPorts.Items.Count < 20)
				{
					// The field allows 5 characters and KeyPress admits digits, so the value fits
					// an int; text that still fails to convert lands in the catch, which shows the
					// exception message.
					int intPort = 0;
					intPort = Convert.ToInt32(txtPortNo.Text.Trim());
					
					//Checks for the valid port numbers
					if(intPort > 65535 || intPort < 1)
					{
						MessageBox.Show("Port Number should be in the range 1 and 65535.", Config.g_cSTRMSGTITLE,
							MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
						return;
					}
					//Checks whether the port is already exist in the list
					if(checkPortInList(intPort))
					{
						MessageBox.Show("The Port Number is already blocked.", Config.g_cSTRMSGTITLE,MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
						this.txtPortNo.Focus();
						this.txtPortNo.SelectAll();
						return;
					}
					
					// The new item uses the same three-column layout as Ports; its filter label
					// comes from the selected CmbFilterType entry.
					lviPorts = lvwPorts.Items.Add(intPort.ToString());
					lviPorts.SubItems.Add(cmbPortType.Text.Trim());
					lviPorts.SubItems.Add(CmbFilterType.SelectedItem.ToString());	
                    // The sorter is attached just for this Sort and then removed, leaving the list
                    // without a sorter until the next column header click attaches it again.
                    lvwPorts.ListViewItemSorter = this.m_lvwColumnSorter;                   
					lvwPorts.Sort();
                    lvwPorts.ListViewItemSorter = null;
                    
					// Selecting and scrolling to the new row shows where the sort placed it.
					lviPorts.Selected = true;
					lviPorts.EnsureVisible();
					
					setListWidth();

					// A completed add marks the list as changed by turning Apply on, then clears
					// the fields for the next entry.
					btnApply.Enabled = true;
					txtPortNo.Text = "";
					cmbPortType.Text = "";
				}
				else
				{
					// At 20 items nothing is added; the finally block still turns Add off.
					MessageBox.Show("Maximum no. of ports can be filtered is 20", Config.g_cSTRMSGTITLE,MessageBoxButtons.OK,MessageBoxIcon.Information);
					return;
				}
				// This overrides the width setListWidth just chose: with 8 rows setListWidth gives
				// 200, then 8 >= 7 sets 182.
				if(lvwPorts.Items.Count >= intLimit)
				{
					this.lvwPorts.Columns[2].Width = intColumnWidthLimit;
				}
				else
				{
					lvwPorts.Columns[2].Width = 200;
				}
				BCAddin.SendLogToConsole("UTY: Port is added in prot filter", 1, true);		
			}
			catch(Exception exp)
			{
				BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(exp) + ": " + exp.Message + System.Environment.NewLine + exp.StackTrace, 0, true);
				MessageBox.Show(exp.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
			}
			finally
			{
				// Whatever the outcome, Add ends up off; typing in the port field or changing
				// either combo turns it on again while the field has text.
				btnAdd.Enabled = false;
				lviPorts = null;
			}
		}
		/// <summary>
		/// Changes listview width based on number of rows in the listview.
		/// </summary>
		private void setListWidth()
		{
			try
			{
				// Worked example: 9 rows give 183 and 8 rows give 200.
				if(lvwPorts.Items.Count > 8)
				{
					lvwPorts.Columns[2].Width = 183;
				}
				else
				{
					lvwPorts.Columns[2].Width = 200;
				}
			}
			catch(Exception exp)
			{
				BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(exp) + ": " + exp.Message + System.Environment.NewLine + exp.StackTrace, 0, true);
				throw(exp);
			}
		}
        /// <summary>
        /// Method to check whether port entered is already added in the  list
        /// </summary>
        /// <param name="intPort">int-Port number</param>
        /// <returns>bool-True/False</returns>
		private bool checkPortInList(int intPort)
		{
			bool bln = false;
			try
			{
				// Linear scan over the item text: the first match returns true, and an empty list
				// returns false.
				foreach(ListViewItem lviPorts	in lvwPorts.Items)
				{
					if(lviPorts.Text == intPort.ToString())
					{
						bln = true;
						return bln;
					}
				}
			}
			catch(Exception exp)
			{
				BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(exp) + ": " + exp.Message + System.Environment.NewLine + exp.StackTrace, 0, true);
				throw(exp);
			}
            return bln;
        }
        /// <summary>
        /// Ok button event to call btnApply_Click event.
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void btnOk_Click(object sender, System.EventArgs e)
        {
            // btnApply_Click clears Enabled before it saves and sets it again after an ordinary
            // error, so the second check is true after a successful apply. A dialog with nothing
            // pending closes at once.
            if (this.btnApply.Enabled == true)
            {
                this.btnApply_Click(sender, e);
            }
            if (btnApply.Enabled == false)
            {                
                Close();
            }
        }
        /// <summary>
        /// Method to commit the port filter settings
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnApply_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Apply is disabled first, so a second click cannot start another save. It is
                // enabled again if the save raises an ordinary error.
                btnApply.Enabled = false;

                // applyPorts is given the list view itself rather than a copy of its rows,
                // together with the group id.
                m_objSch.applyPorts(this.lvwPorts, this.m_intGroupID);

                // The console message is built by BCDataProcess.getPortSettingsData from the group
                // id as text, "0", the console group type and the object name; if applyPorts
                // throws, it is not sent.
                BCAddin.SendMessageToConsole(BCDataProcess.getPortSettingsData(this.m_intGroupID.ToString(), "0", BCAddin.intConsoleGroupType, BCAddin.strConsoleObjectName));

                BCAddin.SendLogToConsole("UTY: Port filter settings are applied.", 1, true);
            }
            catch (Exception exp)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(exp) + ": " + exp.Message + System.Environment.NewLine + exp.StackTrace, 0, true);

                // Unlike Load, which tests one code, two HRESULTs are treated here as the group or
                // computer being gone: the form closes and Apply stays off.
                if (System.Runtime.InteropServices.Marshal.GetHRForException(exp) == -2147467262
                    || System.Runtime.InteropServices.Marshal.GetHRForException(exp) == -2147024809)
                {
                    MessageBox.Show("The group/computer you are trying to access is removed. Please refresh the console."
                        , Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Close();
                }
                else
                {
                    MessageBox.Show(System.Runtime.InteropServices.Marshal.GetHRForException(exp) + ": " + exp.Message,
                        Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    btnApply.Enabled = true;
                }
            }
            finally
            {
                // Focus moves to OK after every attempt, successful or not.
                this.btnOk.Focus();
            }
        }
        /// <summary>
        /// Method to delete the selected port numbers and thier filter values
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		private void btnDelete_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Remove is enabled whenever the list has rows, not only when some are selected,
				// so an empty selection is caught here.
				if(lvwPorts.SelectedItems.Count == 0)
				{
					MessageBox.Show("Select the port to be removed.",Config.g_cSTRMSGTITLE,MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
					return;
				}
				DialogResult drsn = MessageBox.Show("Are you sure you want to remove the Port(s)?",
					Config.g_cSTRMSGTITLE,MessageBoxButtons.YesNo,MessageBoxIcon.Question);
				this.lvwPorts.Focus();
				if(drsn == DialogResult.Yes)
				{
					// Every selected row is removed, including rows picked with Ctrl+A in
					// lvwPorts_KeyDown.
					foreach(ListViewItem lviPorts in lvwPorts.SelectedItems)
					{
						lviPorts.Remove();							
					}
					setListWidth();
					// The edit fields are cleared because they may still show a removed row loaded
					// by lvwPorts_Click.
					cmbPortType.Text = "";
					txtPortNo.Text ="";
					CmbFilterType.Text = "";

				}
				btnApply.Enabled = true;
				
				BCAddin.SendLogToConsole("UTY: Port removed in port filter.", 1, true);

				if(lvwPorts.Items.Count >= intLimit)
				{
					this.lvwPorts.Columns[2].Width = intColumnWidthLimit;
				}
				else
				{
					lvwPorts.Columns[2].Width = 200;
				}
			}
			catch(Exception exp)
			{
				BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(exp) + ": " + exp.Message + System.Environment.NewLine + exp.StackTrace, 0, true);
			}
			finally
			{
				// Both buttons end up off after every Remove; a new selection or new input turns
				// them on again.
				this.btnDelete.Enabled = false;
				this.btnAdd.Enabled = false;
			}

		}

		//---------------------------------------------------------------------
		//	Method Name	:	lvwPorts_Click
		//	Description	:	 Use to display the clicked item details in the Combobox and Textbox
		//---------------------------------------------------------------------

		private void lvwPorts_Click(object sender, System.EventArgs e)
		{
			ListView lvwPort = (ListView)sender;
			ListViewItem lviPorts = null;

			// Click carries no position, so the cursor's screen position is converted to list
			// coordinates to find the row. A click on empty space finds no row and leaves the
			// fields alone.
			Point mousePos = lvwPort.PointToClient(new Point(Control.MousePosition.X, Control.MousePosition.Y));
			try
			{
				lviPorts = lvwPort.GetItemAt(mousePos.X,mousePos.Y);
				if (lviPorts != null)
				{
					// The port type is set before the port number, so if this fires
					// cmbPortType_SelectedIndexChanged, the default that getPortNo writes is then
					// replaced by the row's own number.
					cmbPortType.Text = lviPorts.SubItems[1].Text;
					txtPortNo.Text  = lviPorts.Text;
					CmbFilterType.Text = lviPorts.SubItems[2].Text;
				}
			}
			catch(Exception exp)
			{
				BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(exp) + ": " + exp.Message + System.Environment.NewLine + exp.StackTrace, 0, true);
				MessageBox.Show(exp.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
			}
			finally
			{
				lvwPort = null;
				lviPorts = null;
			}
		}

		//Sorts the list by the clicked column
		private void lvwPorts_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			ListView lvwPort = (ListView)sender;
          
			try
			{
				// A click on the column already sorted flips between ascending and descending; a
				// click on another column switches to it in ascending order.
				if(e.Column == this.m_lvwColumnSorter.SortColumn)
				{
					if(this.m_lvwColumnSorter.Order == SortOrder.Ascending)
					{
						this.m_lvwColumnSorter.Order = SortOrder.Descending;
					}
					else
					{
						this.m_lvwColumnSorter.Order = SortOrder.Ascending;
					}
				}
				else
				{
					this.m_lvwColumnSorter.SortColumn = e.Column;
					this.m_lvwColumnSorter.Order = SortOrder.Ascending;
				}
                
				// Reattaching the sorter matters because btnAdd_Click removes it after each add.
				lvwPort.ListViewItemSorter = this.m_lvwColumnSorter;
				lvwPort.Sort();
			}
			catch(Exception exp)
			{
				BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(exp) + ": " + exp.Message + System.Environment.NewLine + exp.StackTrace, 0, true);
				MessageBox.Show(exp.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
			}
			finally
			{
				lvwPort = null;				
			}
		}

		//To select all the listview items
		private void lvwPorts_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try
			{
				// Ctrl+A selects every row, which lets Remove act on the whole list at once.
				if( e.Modifiers == System.Windows.Forms.Keys.Control && e.KeyCode == System.Windows.Forms.Keys.A )
				{
					foreach(ListViewItem lviPorts	in lvwPorts.Items)
					{
						lviPorts.Selected = true;
					}
				}
			}
			catch(Exception exp)
			{
				BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(exp) + ": " + exp.Message + System.Environment.NewLine + exp.StackTrace, 0, true);
				MessageBox.Show(exp.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
			}
		}

		//Check for null here  
		private void lvwPorts_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			try
			{
				ListView lvwPort = (ListView)sender;

				Point mousePoint = new Point( e.X, e.Y );
				ListViewItem lviPort = lvwPort.GetItemAt( mousePoint.X, mousePoint.Y );

				// Releasing the mouse over empty space clears focus from the focused row; the
				// selection itself is not changed here.
				if( lviPort == null && lvwPort.FocusedItem != null )
				{
					lvwPort.FocusedItem.Focused	= false;
				}
			}
			catch(Exception exp)
			{
				BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(exp) + ": " + exp.Message + System.Environment.NewLine + exp.StackTrace, 0, true);
				MessageBox.Show(exp.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
			}
		}
        /// <summary>
        /// Combobox selection change event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		private void cmbPortType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				// getPortNo fills the port field first, so the text check below normally passes
				// and Add turns on.
				getPortNo();
                if (txtPortNo.Text != "")
                {
                    btnAdd.Enabled = true;
                }
			}
			catch(Exception exp)
			{
				BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(exp) + ": " + exp.Message + System.Environment.NewLine + exp.StackTrace, 0, true);
				MessageBox.Show(exp.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK,MessageBoxIcon.Exclamation);

			}
		}
        /// <summary>
        /// Method to set the default port number for the selected port type.
        /// </summary>
		private void getPortNo()
		{
			try
			{
				// Only the twelve names FillCombo adds have a case; any other value leaves the
				// field unchanged. Worked example: picking "SMTP" writes "25" and selects it,
				// ready to be typed over.
				switch( this.cmbPortType.SelectedItem.ToString())
				{
					case "FTP":
						this.txtPortNo.Text = "21";
						break;
					case "HTTP":
						this.txtPortNo.Text = "80";
						break;
					case "HTTPS":
						this.txtPortNo.Text = "443";
						break;
					case "ICQ":
						this.txtPortNo.Text = "1020";
						break;
					case "IRC":
						this.txtPortNo.Text = "194";
						break;
					case "NEWS":
						this.txtPortNo.Text = "119";
						break;
					case "MSN":
						this.txtPortNo.Text = "1863";
						break;
					case "POP3":
						this.txtPortNo.Text = "110";
						break;
					case "SMTP":
						this.txtPortNo.Text = "25";
						break;
					case "SOCKS":
						this.txtPortNo.Text = "1080";
						break;
					case "Telnet":
						this.txtPortNo.Text = "23";
						break;
					case "Yahoo":
						this.txtPortNo.Text = "5050";
						break;
				}
				this.txtPortNo.Focus();
				this.txtPortNo.SelectAll();
			}
			catch(Exception exp)
			{
				BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(exp) + ": " + exp.Message + System.Environment.NewLine + exp.StackTrace, 0, true);
				throw(exp);
			}


		}


		private void txtPortNo_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try
			{
				// Ctrl+A selects the whole field, and Handled marks the key as dealt with here.
				if(e.Control == true && e.KeyCode == Keys.A)
				{
					e.Handled = true;
					txtPortNo.SelectAll();
				}
			}
			catch(Exception exp)
			{
				BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(exp) + ": " + exp.Message + System.Environment.NewLine + exp.StackTrace, 0, true);
				throw(exp);
			}
		
		}


		private void txtPortNo_TextChanged(object sender, System.EventArgs e)
		{
			// Any non-empty text enables Add; clearing the field does not turn it off, and
			// btnAdd_Click's empty check covers that case.
			if (this.txtPortNo.Text != "")
			{
				this.btnAdd.Enabled = true;
			}			
		}
        /// <summary>
        /// Method to enable/disable the delete button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		private void lvwPorts_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (lvwPorts.Items.Count > 0)
			{
				btnDelete.Enabled = true;
			}

			else
			{
				btnDelete.Enabled = false;
			}
		}

		private void CmbFilterType_SelectedIndexChanged(object sender, EventArgs e)
		{
			 // A new filter choice enables Add only when a port number is already entered.
			 if (this.txtPortNo.Text != "")
			{
				this.btnAdd.Enabled = true;
			}
		}

		private void txtPortNo_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Enter is swallowed because txtPortNo is multiline and would otherwise take a line
			// break; digits and control keys such as Backspace pass, and everything else is
			// dropped.
			if(e.KeyChar == '\r')
			{
				e.Handled = true;
			}
			else if(Char.IsDigit(e.KeyChar) || Char.IsControl(e.KeyChar))
			{
				e.Handled = false;
			}
			else
			{
				e.Handled = true;
			}
		}

		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components is disposed only when it exists; base.Dispose runs in every case.
			if( disposing )
			{
				if(components != null)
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmBlockPorts));
            this.GBBlockPorts = new System.Windows.Forms.GroupBox();
            this.lblFilterType = new System.Windows.Forms.Label();
            this.lblPortType = new System.Windows.Forms.Label();
            this.lblPortno = new System.Windows.Forms.Label();
            this.txtPortNo = new System.Windows.Forms.TextBox();
            this.cmbPortType = new System.Windows.Forms.ComboBox();
            this.CmbFilterType = new System.Windows.Forms.ComboBox();
            this.lvwPorts = new ListViewSorter.MyListView();
            this.chPort = new System.Windows.Forms.ColumnHeader();
            this.chPortType = new System.Windows.Forms.ColumnHeader();
            this.chFilter = new System.Windows.Forms.ColumnHeader();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnApply = new System.Windows.Forms.Button();
            this.lblScheduler = new System.Windows.Forms.Label();
            this.PBURL = new System.Windows.Forms.PictureBox();
            this.btnDelete = new System.Windows.Forms.Button();
            this.lblHeader = new System.Windows.Forms.Label();
            this.GroupBoxLabel = new System.Windows.Forms.GroupBox();
            this.txtGroupName = new System.Windows.Forms.TextBox();
            this.lblGroupVal = new System.Windows.Forms.Label();
            this.GBBlockPorts.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PBURL)).BeginInit();
            this.GroupBoxLabel.SuspendLayout();
            this.SuspendLayout();
            // 
            // GBBlockPorts
            // 
            this.GBBlockPorts.Controls.Add(this.lblFilterType);
            this.GBBlockPorts.Controls.Add(this.lblPortType);
            this.GBBlockPorts.Controls.Add(this.lblPortno);
            this.GBBlockPorts.Controls.Add(this.txtPortNo);
            this.GBBlockPorts.Controls.Add(this.cmbPortType);
            this.GBBlockPorts.Controls.Add(this.CmbFilterType);
            this.GBBlockPorts.Controls.Add(this.lvwPorts);
            this.GBBlockPorts.Controls.Add(this.btnAdd);
            this.GBBlockPorts.Location = new System.Drawing.Point(7, 77);
            this.GBBlockPorts.Name = "GBBlockPorts";
            this.GBBlockPorts.Size = new System.Drawing.Size(472, 215);
            this.GBBlockPorts.TabIndex = 0;
            this.GBBlockPorts.TabStop = false;
            // 
            // lblFilterType
            // 
            this.lblFilterType.AutoSize = true;
            this.lblFilterType.Location = new System.Drawing.Point(266, 15);
            this.lblFilterType.Name = "lblFilterType";
            this.lblFilterType.Size = new System.Drawing.Size(58, 13);
            this.lblFilterType.TabIndex = 23;
            this.lblFilterType.Text = "Filter Type";
            // 
            // lblPortType
            // 
            this.lblPortType.AutoSize = true;
            this.lblPortType.Location = new System.Drawing.Point(86, 15);
            this.lblPortType.Name = "lblPortType";
            this.lblPortType.Size = new System.Drawing.Size(54, 13);
            this.lblPortType.TabIndex = 22;
            this.lblPortType.Text = "Port Type";
            // 
            // lblPortno
            // 
            this.lblPortno.AutoSize = true;
            this.lblPortno.Location = new System.Drawing.Point(8, 15);
            this.lblPortno.Name = "lblPortno";
            this.lblPortno.Size = new System.Drawing.Size(43, 13);
            this.lblPortno.TabIndex = 21;
            this.lblPortno.Text = "Port No";
            // 
            // txtPortNo
            // 
            this.txtPortNo.Location = new System.Drawing.Point(8, 32);
            this.txtPortNo.MaxLength = 5;
            this.txtPortNo.Multiline = true;
            this.txtPortNo.Name = "txtPortNo";
            this.txtPortNo.Size = new System.Drawing.Size(73, 21);
            this.txtPortNo.TabIndex = 0;
            this.txtPortNo.TextChanged += new System.EventHandler(this.txtPortNo_TextChanged);
            this.txtPortNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtPortNo_KeyDown);
            this.txtPortNo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPortNo_KeyPress);
            // 
            // cmbPortType
            // 
            this.cmbPortType.Location = new System.Drawing.Point(88, 32);
            this.cmbPortType.MaxLength = 30;
            this.cmbPortType.Name = "cmbPortType";
            this.cmbPortType.Size = new System.Drawing.Size(174, 21);
            this.cmbPortType.TabIndex = 1;
            this.cmbPortType.SelectedIndexChanged += new System.EventHandler(this.cmbPortType_SelectedIndexChanged);
            // 
            // CmbFilterType
            // 
            this.CmbFilterType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbFilterType.Items.AddRange(new object[] {
            "Blocked",
            "HTTP Filter",
            "HTTPS Filter"});
            this.CmbFilterType.Location = new System.Drawing.Point(269, 32);
            this.CmbFilterType.Name = "CmbFilterType";
            this.CmbFilterType.Size = new System.Drawing.Size(128, 21);
            this.CmbFilterType.TabIndex = 2;
            this.CmbFilterType.SelectedIndexChanged += new System.EventHandler(this.CmbFilterType_SelectedIndexChanged);
            // 
            // lvwPorts
            // 
            this.lvwPorts.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chPort,
            this.chPortType,
            this.chFilter});
            this.lvwPorts.FullRowSelect = true;
            this.lvwPorts.GridLines = true;
            this.lvwPorts.HideSelection = false;
            this.lvwPorts.Location = new System.Drawing.Point(8, 61);
            this.lvwPorts.Name = "lvwPorts";
            this.lvwPorts.Size = new System.Drawing.Size(456, 145);
            this.lvwPorts.TabIndex = 20;
            this.lvwPorts.TabStop = false;
            this.lvwPorts.UseCompatibleStateImageBehavior = false;
            this.lvwPorts.View = System.Windows.Forms.View.Details;
            this.lvwPorts.SelectedIndexChanged += new System.EventHandler(this.lvwPorts_SelectedIndexChanged);
            this.lvwPorts.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lvwPorts_MouseUp);
            this.lvwPorts.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvwPorts_ColumnClick);
            this.lvwPorts.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lvwPorts_KeyDown);
            this.lvwPorts.Click += new System.EventHandler(this.lvwPorts_Click);
            // 
            // chPort
            // 
            this.chPort.Text = "Port No";
            this.chPort.Width = 70;
            // 
            // chPortType
            // 
            this.chPortType.Text = "Port Type";
            this.chPortType.Width = 182;
            // 
            // chFilter
            // 
            this.chFilter.Text = "Filter Type";
            this.chFilter.Width = 200;
            // 
            // btnAdd
            // 
            this.btnAdd.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAdd.Location = new System.Drawing.Point(403, 32);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(61, 21);
            this.btnAdd.TabIndex = 3;
            this.btnAdd.Text = "&Add";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnOk
            // 
            this.btnOk.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnOk.Location = new System.Drawing.Point(244, 298);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 21);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "&OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCancel.Location = new System.Drawing.Point(324, 298);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 21);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnApply
            // 
            this.btnApply.Enabled = false;
            this.btnApply.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnApply.Location = new System.Drawing.Point(404, 298);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(75, 21);
            this.btnApply.TabIndex = 4;
            this.btnApply.Text = "A&pply";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // lblScheduler
            // 
            this.lblScheduler.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblScheduler.ForeColor = System.Drawing.SystemColors.Highlight;
            this.lblScheduler.Location = new System.Drawing.Point(45, 30);
            this.lblScheduler.Name = "lblScheduler";
            this.lblScheduler.Size = new System.Drawing.Size(133, 13);
            this.lblScheduler.TabIndex = 47;
            this.lblScheduler.Text = "Blocking/Filtering of ports";
            // 
            // PBURL
            // 
            this.PBURL.Image = VeldeRel.Properties.Resources.blockPorts;
            this.PBURL.Location = new System.Drawing.Point(7, 9);
            this.PBURL.Name = "PBURL";
            this.PBURL.Size = new System.Drawing.Size(33, 34);
            this.PBURL.TabIndex = 46;
            this.PBURL.TabStop = false;
            // 
            // btnDelete
            // 
            this.btnDelete.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnDelete.Location = new System.Drawing.Point(164, 298);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(75, 21);
            this.btnDelete.TabIndex = 1;
            this.btnDelete.Text = "&Remove";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // lblHeader
            // 
            this.lblHeader.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblHeader.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeader.ForeColor = System.Drawing.Color.Green;
            this.lblHeader.Location = new System.Drawing.Point(44, 9);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(103, 21);
            this.lblHeader.TabIndex = 48;
            this.lblHeader.Text = "Port Filter";
            // 
            // GroupBoxLabel
            // 
            this.GroupBoxLabel.BackColor = System.Drawing.Color.White;
            this.GroupBoxLabel.Controls.Add(this.txtGroupName);
            this.GroupBoxLabel.Controls.Add(this.lblGroupVal);
            this.GroupBoxLabel.Location = new System.Drawing.Point(7, 46);
            this.GroupBoxLabel.Name = "GroupBoxLabel";
            this.GroupBoxLabel.Size = new System.Drawing.Size(472, 32);
            this.GroupBoxLabel.TabIndex = 56;
            this.GroupBoxLabel.TabStop = false;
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
            this.txtGroupName.Size = new System.Drawing.Size(138, 14);
            this.txtGroupName.TabIndex = 9;
            this.txtGroupName.TabStop = false;
            // 
            // lblGroupVal
            // 
            this.lblGroupVal.AutoSize = true;
            this.lblGroupVal.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblGroupVal.ForeColor = System.Drawing.SystemColors.Highlight;
            this.lblGroupVal.Location = new System.Drawing.Point(7, 12);
            this.lblGroupVal.Name = "lblGroupVal";
            this.lblGroupVal.Size = new System.Drawing.Size(40, 13);
            this.lblGroupVal.TabIndex = 15;
            this.lblGroupVal.Text = "Group:";
            // 
            // frmBlockPorts
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(486, 325);
            this.Controls.Add(this.GroupBoxLabel);
            this.Controls.Add(this.lblHeader);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.lblScheduler);
            this.Controls.Add(this.PBURL);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.GBBlockPorts);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmBlockPorts";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Port Filter";
            this.Load += new System.EventHandler(this.frmBlockPorts_Load);
            this.GBBlockPorts.ResumeLayout(false);
            this.GBBlockPorts.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PBURL)).EndInit();
            this.GroupBoxLabel.ResumeLayout(false);
            this.GroupBoxLabel.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion
        #region Public Variables
        /// <summary>
        /// Field initializers run before the constructor body, so this instance exists for Load;
        /// Ports and btnApply_Click both go through it, and as a public field a caller can replace
        /// it before the form loads.
        /// </summary>
        public schSettings m_objSch = new schSettings();
        /// <summary>
        /// The group id is read from BCAddin once, at construction; later changes to
        /// BCAddin.intConsoleGroupId do not reach this form unless the caller sets the field.
        /// </summary>
        public int m_intGroupID = BCAddin.intConsoleGroupId;
        #endregion
	}
}
