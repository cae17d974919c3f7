using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using System.Resources;
using System.Runtime.InteropServices;

namespace VeldeRel
{
	/// <summary>
	/// Form for maintaining the file extensions of a category.
	/// </summary>
	public partial class frmFilterTypes : System.Windows.Forms.Form
	{
		public   int m_intCategoryId;
		
		public int m_intGroupID = BCAddin.intConsoleGroupId;

        

		#region ColumnSorter
		ListViewColumnSorterNew m_lvwColumnSorter;


        public schSettings m_objSch = new schSettings();

#endregion
		public System.Windows.Forms.Label lblCategoryValue;
        private System.Windows.Forms.Label label1;
        private CSharpCustomTabControl.CustomTabControl tabURL;

        private System.Windows.Forms.TabPage taburlfilter;
		private System.Windows.Forms.Button btnAddFileExtensions;
        private System.Windows.Forms.TextBox txtExtension;
        private System.Windows.Forms.Label label2;
        private ListViewSorter.MyListView lvwFileExtensions;
		private System.Windows.Forms.ColumnHeader CHurl;
		private System.Windows.Forms.Button btnOK;
        public System.Windows.Forms.Label lblScheduler;
        private System.Windows.Forms.PictureBox PBFilter;
        private System.Windows.Forms.Button btnRemoveExt;
        private System.Windows.Forms.GroupBox GroupBoxLabel;
        private System.Windows.Forms.OpenFileDialog ofdBrowse;
        private System.Windows.Forms.Button btnBrowse;
        internal System.Windows.Forms.Label lblHeader;


        #region Local Variables
         private int intLimit			= 13;
		 private int intColumnWidthLimit = 264;
		 private int intColumnWidthLimitDefault = 283;
		
		#endregion

		public frmFilterTypes()
		{
			InitializeComponent();
		}

        #region Methods
        /// <summary>
        ///  Sort the list items
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void sortList(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			System.Windows.Forms.ListView l_objListView	= ((System.Windows.Forms.ListView)sender);
			
			try
			{
				if (e.Column == m_lvwColumnSorter.SortColumn)
				{
					//	Reverse the current sort direction for this column
					if (m_lvwColumnSorter.Order == System.Windows.Forms.SortOrder.Ascending)
					{
						m_lvwColumnSorter.Order		=	System.Windows.Forms.SortOrder.Descending;
					}
					else
					{
						m_lvwColumnSorter.Order		=	System.Windows.Forms.SortOrder.Ascending;
					}
				}
				else
				{
					//	Set the column number that is to be sorted
					m_lvwColumnSorter.SortColumn	=	e.Column;
					
					//	Set the sort order to 'ascending' by default
					m_lvwColumnSorter.Order			=	System.Windows.Forms.SortOrder.Ascending;
				}
				
				//	Perform the sort with these new sort options.
				l_objListView.Sort();
			}
			catch (Exception Ex)
			{
                BCAddin.SendLogToConsole(Marshal.GetHRForException(Ex) + ": " + Ex.Message + Environment.NewLine + Ex.StackTrace, 0, true);
                MessageBox.Show(Ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK,	MessageBoxIcon.Warning);
			}
		}

		/// <summary>
		/// Fill the Extension for the selected group
		/// </summary>
		private void FillExtensions()
		{
			System.Windows.Forms.ListViewItem l_objListItem	=	null;
			DataTable l_objdt	=	new DataTable();

			try
			{
                l_objdt		=	m_objSch.getFileExtensions(m_intCategoryId);

                if (l_objdt != null)
                {
                    for (int i = 0; i < l_objdt.Rows.Count; i++)
                    {
                        l_objListItem = new System.Windows.Forms.ListViewItem(l_objdt.Rows[i]["FILE_EXT_NAME"].ToString());
                        l_objListItem.Tag = l_objdt.Rows[i]["FILE_EXT_ID"].ToString();
                        l_objListItem.UseItemStyleForSubItems = false;
                        lvwFileExtensions.Items.Add(l_objListItem);
                    }
                }
			} 
			catch (Exception Ex)
			{
                BCAddin.SendLogToConsole(Marshal.GetHRForException(Ex) + ": " + Ex.Message + Environment.NewLine + Ex.StackTrace, 0, true);

				// throws the exception to the caller function
				throw Ex;
			}
			finally
			{
				l_objListItem	=	null;
			}
		}

		#endregion

        #region Events

        private void btnAddFileExtensions_Click(object sender, System.EventArgs e)
        {
            int l_intExtId;
            System.Windows.Forms.ListViewItem l_objListItem = null;

            try
            {
                // do parameter checking
                if (txtExtension.Text.Trim() != "")
                {
                    if (txtExtension.Text.IndexOfAny(Config.g_anyOfName) != -1)
                    {
                        MessageBox.Show("File extension name contains characters which are not allowed. Characters which are not allowed include `~!@#$%^&*()=+[]{}\\|;:'<.>/?,_\" and space.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        txtExtension.SelectAll();
                        txtExtension.Focus();
                        return;
                    }
                    else if (txtExtension.Text.Trim() == ".")
                    {
                        MessageBox.Show("File extension name is not valid.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        txtExtension.Focus();
                        return;
                    }
                    else if (txtExtension.Text.Trim().Length > 10)
                    {
                        MessageBox.Show("Maximum length of file extension is 10.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        txtExtension.Focus();
                        return;
                    }
                    else
                    {
                        if (txtExtension.Text.StartsWith(".") == false)
                        {
                            txtExtension.Text = "." + txtExtension.Text;
                        }

                        if (txtExtension.Text.Trim().LastIndexOf(".") > 0)
                        {
                            MessageBox.Show("File extension name is not valid.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            txtExtension.Focus();
                            return;
                        }

                        l_intExtId = m_objSch.InsertFileExtension(txtExtension.Text.Trim(), m_intCategoryId);

                        if (l_intExtId > 0)
                        {
                            l_objListItem = new System.Windows.Forms.ListViewItem(txtExtension.Text.Trim());
                            l_objListItem.Tag = l_intExtId;

                            l_objListItem.UseItemStyleForSubItems = false;
                            lvwFileExtensions.Items.Add(l_objListItem);
                            
                            lvwFileExtensions.ListViewItemSorter = m_lvwColumnSorter;
                            lvwFileExtensions.Sort();
                            lvwFileExtensions.ListViewItemSorter = null;
                            
                            l_objListItem.Selected = true;
                            l_objListItem.EnsureVisible();
                            txtExtension.Clear();
                        }
                        else
                        {
                            MessageBox.Show("File extension is already existing in the list.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            txtExtension.SelectAll();
                            txtExtension.Focus();
                        }
                    }
                }
                else
                {
                    MessageBox.Show("Please enter a file extension.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtExtension.Focus();
                    return;
                }

                if (lvwFileExtensions.Items.Count >= intLimit)
                {
                    // If the addition of item shows the scrollbar, We need to decrease the width of the column.
                    lvwFileExtensions.Columns[0].Width = intColumnWidthLimit;
                }
                else
                {
                    // If we dont need the scrollbar, increase the width of the column.
                    lvwFileExtensions.Columns[0].Width = intColumnWidthLimitDefault;
                }
            }
            catch (Exception Ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(Ex) + ": " + Ex.Message + Environment.NewLine + Ex.StackTrace, 0, true);
            }
            finally
            {
                txtExtension.Focus();
                l_objListItem = null;
            }
        }

        #endregion

        /// <summary>
        /// Form Load
        /// </summary> 
        /// <param name="sender"></param>
		/// <param name="e"></param> 

		private void frmFilterTypes_Load(object sender, System.EventArgs e)
		{
			try
			{
                m_lvwColumnSorter		=	new ListViewColumnSorterNew();

                FillExtensions();

                if (lvwFileExtensions.Items.Count >= intLimit)
                {
					// If the addition of item shows the scrollbar, We need to decrease the width of the column.
					lvwFileExtensions.Columns[0].Width		=	intColumnWidthLimit;
				}
				else
				{
					// If we dont need the scrollbar, increase the width of the column.
					lvwFileExtensions.Columns[0].Width		=	intColumnWidthLimitDefault;
				}

				txtExtension.Focus();
			}
			catch (Exception Ex)
			{
                BCAddin.SendLogToConsole(Marshal.GetHRForException(Ex) + ": " + Ex.Message + Environment.NewLine + Ex.StackTrace, 0, true);
				
                // throws the exception to the caller function
				throw Ex;
			}
		}

		/// <summary>
        /// Functions to delete the selected file extension from the list
		/// </summary>
		/// <param name="sender"></param> Remove button clicked event
		/// <param name="e"></param>

		private void btnRemoveExt_Click(object sender, EventArgs e)
        {
			int l_intURLId;
			
			try
			{
                if (lvwFileExtensions.SelectedItems.Count > 0)
                {
					DialogResult l_objDialogResult = MessageBox.Show("Are you sure you want to delete the extension?", Config.g_cSTRMSGTITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
					
					if (l_objDialogResult == DialogResult.Yes)
					{
						lvwFileExtensions.Focus();

						foreach (System.Windows.Forms.ListViewItem l_objListItem in lvwFileExtensions.SelectedItems)
                        {
                            l_intURLId = m_objSch.RemoveFileExtension(Convert.ToInt32(l_objListItem.Tag));

                            if(l_intURLId >= 1)
                            {
                                l_objListItem.Remove();
                            }

                            l_objListItem.Remove();
						}
                    }
                }
                else
                {
                    MessageBox.Show("Please select the extension that you want to delete.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

                if (lvwFileExtensions.Items.Count >= intLimit)
                {
                    // If the addition of item shows the scrollbar, We need to decrease the width of the column.
                    lvwFileExtensions.Columns[0].Width = intColumnWidthLimit;
                }
                else
                {
                    // If we dont need the scrollbar, increase the width of the column.
                    lvwFileExtensions.Columns[0].Width = intColumnWidthLimitDefault;
                }
			}
			catch (Exception Ex)
			{
                BCAddin.SendLogToConsole(Marshal.GetHRForException(Ex) + ": " + Ex.Message + Environment.NewLine + Ex.StackTrace, 0, true);
			
                // throws the exception to the caller function
				throw Ex;
			}
		}

		/// <summary>
		/// browse button click event .. to browse and insert extension in the list
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>

		private void btnBrowse_Click(object sender, System.EventArgs e)
		{
			System.IO.FileInfo l_fi = null;
			int l_intExtId = 0;
			System.Windows.Forms.ListViewItem l_objListItem	= null;

			try
			{
				// set filter for file browse dialog
				ofdBrowse.Filter = @"All files (*.*)|*.*";

				//show file browse dialog
				if (ofdBrowse.ShowDialog() == DialogResult.OK)
				{
					l_fi = new System.IO.FileInfo(ofdBrowse.FileName);

                    if (l_fi.Extension.ToString().Trim().Length > 10)
                    {
                        MessageBox.Show("Maximum length of file extension is 10.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        txtExtension.Focus();
                        return;
                    }
                    else
                    {
                        l_intExtId = m_objSch.InsertFileExtension(l_fi.Extension.ToString().Trim(), m_intCategoryId);

                        if (l_intExtId > 0)
                        {
                            l_objListItem = new System.Windows.Forms.ListViewItem(l_fi.Extension.ToString().Trim());
                            l_objListItem.Tag = l_intExtId;

                            l_objListItem.UseItemStyleForSubItems = false;
                            lvwFileExtensions.Items.Add(l_objListItem);
                           
                            lvwFileExtensions.ListViewItemSorter = m_lvwColumnSorter;
                            lvwFileExtensions.Sort();
                            lvwFileExtensions.ListViewItemSorter = null;
                           
                            l_objListItem.Selected = true;
                            l_objListItem.EnsureVisible();
                        }
                        else
                        {
                            MessageBox.Show("File extension is already existing in the list.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            btnBrowse.Focus();
                        }
                    }
				}
			}
			catch (Exception Ex)
			{
                BCAddin.SendLogToConsole(Marshal.GetHRForException(Ex) + ": " + Ex.Message + Environment.NewLine + Ex.StackTrace, 0, true);
			
				// throws the exception to the caller function
				throw Ex;
			}
			finally
			{
				l_fi	=	null;
				l_objListItem = null;
			}
		}

		#region Command Buttons

		/// <summary>
		/// OK button click event
		/// Summary description for btnOK.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			try 
			{
				this.Close();
			} 
			catch (Exception Ex)
			{
                BCAddin.SendLogToConsole(Marshal.GetHRForException(Ex) + ": " + Ex.Message + Environment.NewLine + Ex.StackTrace, 0, true);
			
                // throws the exception to the caller function
				throw Ex;
			}
		}

		#endregion         

        private void lvwFileExtensions_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            try
            {
                this.lvwFileExtensions.ListViewItemSorter = m_lvwColumnSorter;
                this.sortList(sender, e);
                lvwFileExtensions.ListViewItemSorter = null;
            }
            catch (Exception Ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(Ex) + ": " + Ex.Message + Environment.NewLine + Ex.StackTrace, 0, true);

                // throws the exception to the caller function
                throw Ex;
            }
        }

        #region " Section added for BELROREN 5.0.1.3 "
        private void lvwFileExtensions_KeyDown(Object sender, KeyEventArgs e)
        {
            try
            {
                if (e.Modifiers == Keys.Control && e.KeyCode == Keys.A)
                {
                    foreach (ListViewItem l_index in lvwFileExtensions.Items)
                    {
                        l_index.Selected = true;
                    }
                }
            }
            catch (Exception Ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(Ex) + ": " + Ex.Message + Environment.NewLine + Ex.StackTrace, 0, true);
            }
        }

        private void lvwFileExtensions_KeyPress(Object sender, KeyPressEventArgs e) /* Swallows the Enter key, which would otherwise leave the type unavailable in a custom category. */
        {
            try
            {
                if (e.KeyChar == (char)13) /*If Enter key is pressed*/
                {
                    e.Handled = true;
                }
            }
            catch (Exception Ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(Ex) + ": " + Ex.Message + Environment.NewLine + Ex.StackTrace, 0, true);
                MessageBox.Show(Ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void lvwFileExtensions_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                ListView l_objListView = (ListView)sender;

                // Build a Point object from the screen coordinates provided by the event:
                Point p = new Point(e.X, e.Y);

                // Retrieve the list item that may be under the cursor:
                ListViewItem item = l_objListView.GetItemAt(p.X, p.Y); // Check if an item exists under the cursor

                if (item == null) // If none was found, there are no items under the cursor. Clear out the focus:
                {
                    if (l_objListView.FocusedItem != null)
                    {
                        l_objListView.FocusedItem.Focused = false;
                    }
                }
            }
            catch (Exception Ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(Ex) + ": " + Ex.Message + Environment.NewLine + Ex.StackTrace, 0, true);
            }
        }

        #endregion
    }
}
