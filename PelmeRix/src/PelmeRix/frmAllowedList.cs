/*
 * A Windows Forms dialog that shows the allowed-device entries stored for one group
 * (m_intGroupComp), lets the user add entries through a separate available-devices dialog, delete
 * selected entries and switch the allowed list on or off. Load fills the list view from
 * clsAllowedList.GetDeviceList. Deleting records each row id in lstRemoved and taglvwAllowedList,
 * then btnApply_Click removes those ids from the store and, when m_blnIsChanged is set, sends a
 * command for the group to the console. The enable checkbox writes its state as soon as the user
 * confirms, and closing the form runs apply if btnApply is still enabled.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using System.Runtime.InteropServices;

namespace PelmeRix
{
	public class frmAllowedList : Form
	{
		private IContainer components;




		/// <summary>
		/// Ids deleted since the last apply; an id in lstRemoved is removed from the store only if
		/// it is also here, and apply clears this list in its finally block.
		/// </summary>
		private List<int> taglvwAllowedList = new List<int>();
		private GroupBox grpAllowedlistofGroups;
		/// <summary>
		/// Collects the Tag, or the Name when Tag is null, of every deleted item; the shown code
		/// adds to it but never clears it.
		/// </summary>
		public ArrayList lstRemoved = new ArrayList();
		internal Button btnApply;
		internal Button btnOK;

		private Label lblValues;
		internal ListView lvwAllowedList;
		internal ColumnHeader clnProductId;
		internal ColumnHeader clnDescription;
		internal ColumnHeader clnType;
		private Label lblName;
		private PictureBox PBURL;
		private GroupBox grpDetails;

		internal Button btnAddFromAvailable;
		internal Button btnDelete;







		private bool _added;
		private bool _deleted;



		public int m_intGroupComp;
		private CheckBox chkEnableAllowedList;

		/// <summary>
		/// Set by add, delete and enable toggling; apply sends the console command only while this
		/// is true and then resets it.
		/// </summary>
		private bool m_blnIsChanged;

		/// <summary>
		/// Set at the end of Load; chkEnableAllowedList_Click returns early until then.
		/// </summary>
		private bool blnLoaded;

		public bool blnIsComputer;
		public bool blnIsParent;

		private ListViewColumnSorter m_lvwColumnSorter;
        /// <summary>
        /// Item count above which the description column uses m_lstAdjColnWidth instead of
        /// m_lstNorColnWidth; both start at 273, so the width only changes if a caller sets them
        /// differently.
        /// </summary>
        private int intSCHlimit = 8;
        public int m_lstAdjColnWidth = 273;
		public int m_lstNorColnWidth = 273;
		internal LinkLabel lnkHelp;
		internal Label label1;
		internal Label lblHeader;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(frmAllowedList));
			this.grpAllowedlistofGroups = new GroupBox();
			this.chkEnableAllowedList = new CheckBox();
			this.lblValues = new Label();
			this.lblName = new Label();
			this.grpDetails = new GroupBox();
			this.lnkHelp = new LinkLabel();
			this.lvwAllowedList = new ListView();
			this.clnProductId = new ColumnHeader();
			this.clnDescription = new ColumnHeader();
			this.clnType = new ColumnHeader();
			this.btnApply = new Button();
			this.btnOK = new Button();
			this.btnAddFromAvailable = new Button();
			this.btnDelete = new Button();
			this.label1 = new Label();
			this.lblHeader = new Label();
			this.PBURL = new PictureBox();
			this.grpAllowedlistofGroups.SuspendLayout();
			this.grpDetails.SuspendLayout();
			((ISupportInitialize)this.PBURL).BeginInit();
			this.SuspendLayout();
			// 
			// grpAllowedlistofGroups
			// 
			this.grpAllowedlistofGroups.Controls.Add(this.chkEnableAllowedList);
			this.grpAllowedlistofGroups.Controls.Add(this.lblValues);
			this.grpAllowedlistofGroups.Controls.Add(this.lblName);
			this.grpAllowedlistofGroups.Location = new Point(7, 45);
			this.grpAllowedlistofGroups.Name = "grpAllowedlistofGroups";
			this.grpAllowedlistofGroups.Size = new Size(651, 40);
			this.grpAllowedlistofGroups.TabIndex = 0;
			this.grpAllowedlistofGroups.TabStop = false;
			// 
			// chkEnableAllowedList
			// 
			this.chkEnableAllowedList.AutoSize = true;
			this.chkEnableAllowedList.Checked = true;
			this.chkEnableAllowedList.CheckState = CheckState.Checked;
			this.chkEnableAllowedList.Location = new Point(528, 15);
			this.chkEnableAllowedList.Name = "chkEnableAllowedList";
			this.chkEnableAllowedList.Size = new Size(117, 17);
			this.chkEnableAllowedList.TabIndex = 0;
			this.chkEnableAllowedList.Text = "Enable Allowed List";
			this.chkEnableAllowedList.UseVisualStyleBackColor = true;
			this.chkEnableAllowedList.Click += new EventHandler(this.chkEnableAllowedList_Click);
			// 
			// lblValues
			// 
			this.lblValues.AutoSize = true;
			this.lblValues.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.lblValues.ForeColor = Color.Crimson;
			this.lblValues.Location = new Point(128, 16);
			this.lblValues.Name = "lblValues";
			this.lblValues.Size = new Size(0, 13);
			this.lblValues.TabIndex = 74;
			// 
			// lblName
			// 
			this.lblName.AutoSize = true;
			this.lblName.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.lblName.ForeColor = SystemColors.Highlight;
			this.lblName.Location = new Point(3, 17);
			this.lblName.Name = "lblName";
			this.lblName.Size = new Size(121, 13);
			this.lblName.TabIndex = 70;
			this.lblName.Text = "Allowed List for Groups:";
			this.lblName.TextAlign = ContentAlignment.TopRight;
			// 
			// grpDetails
			// 
			this.grpDetails.Controls.Add(this.lnkHelp);
			this.grpDetails.Controls.Add(this.lvwAllowedList);
			this.grpDetails.Location = new Point(7, 86);
			this.grpDetails.Name = "grpDetails";
			this.grpDetails.Size = new Size(651, 244);
			this.grpDetails.TabIndex = 1;
			this.grpDetails.TabStop = false;
			// 
			// lnkHelp
			// 
			this.lnkHelp.AutoSize = true;
			this.lnkHelp.ForeColor = SystemColors.ControlText;
			this.lnkHelp.LinkColor = SystemColors.Highlight;
			this.lnkHelp.Location = new Point(3, 223);
			this.lnkHelp.Name = "lnkHelp";
			this.lnkHelp.Size = new Size(28, 13);
			this.lnkHelp.TabIndex = 0;
			this.lnkHelp.TabStop = true;
			this.lnkHelp.Text = "Help";
			this.lnkHelp.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lnkHelp_LinkClicked);
			// 
			// lvwAllowedList
			// 
			this.lvwAllowedList.Columns.AddRange(new ColumnHeader[] {
				this.clnProductId,
				this.clnDescription,
				this.clnType});
			this.lvwAllowedList.FullRowSelect = true;
			this.lvwAllowedList.HideSelection = false;
			this.lvwAllowedList.Location = new Point(6, 15);
			this.lvwAllowedList.Name = "lvwAllowedList";
			this.lvwAllowedList.RightToLeft = RightToLeft.No;
			this.lvwAllowedList.ShowItemToolTips = true;
			this.lvwAllowedList.Size = new Size(640, 205);
			this.lvwAllowedList.TabIndex = 1;
			this.lvwAllowedList.TabStop = false;
			this.lvwAllowedList.UseCompatibleStateImageBehavior = false;
			this.lvwAllowedList.View = View.Details;
			this.lvwAllowedList.ItemChecked += new ItemCheckedEventHandler(this.lvwAllowedList_ItemChecked);
			this.lvwAllowedList.MouseUp += new MouseEventHandler(this.lvwAllowedList_MouseUp);
			this.lvwAllowedList.ColumnClick += new ColumnClickEventHandler(this.lvwAllowedList_ColumnClick);
			this.lvwAllowedList.ItemSelectionChanged += new ListViewItemSelectionChangedEventHandler(this.lvwAllowedList_ItemSelectionChanged);
			// 
			// clnProductId
			// 
			this.clnProductId.Text = "Product ID";
			this.clnProductId.Width = 280;
			// 
			// clnDescription
			// 
			this.clnDescription.Text = "Description";
			this.clnDescription.Width = 280;
			// 
			// clnType
			// 
			this.clnType.Text = "Type";
			this.clnType.Width = 80;
			// 
			// btnApply
			// 
			this.btnApply.Enabled = false;
			this.btnApply.Location = new Point(565, 8);
			this.btnApply.Name = "btnApply";
			this.btnApply.Size = new Size(87, 21);
			this.btnApply.TabIndex = 6;
			this.btnApply.Text = "&Apply";
			this.btnApply.UseVisualStyleBackColor = true;
			this.btnApply.Click += new EventHandler(this.btnApply_Click);
			// 
			// btnOK
			// 
			this.btnOK.Location = new Point(571, 339);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new Size(87, 21);
			this.btnOK.TabIndex = 4;
			this.btnOK.Text = "&Close";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new EventHandler(this.btnOK_Click);
			// 
			// btnAddFromAvailable
			// 
			this.btnAddFromAvailable.Location = new Point(7, 339);
			this.btnAddFromAvailable.Name = "btnAddFromAvailable";
			this.btnAddFromAvailable.Size = new Size(167, 21);
			this.btnAddFromAvailable.TabIndex = 2;
			this.btnAddFromAvailable.Text = "Add from Available Devices";
			this.btnAddFromAvailable.UseVisualStyleBackColor = true;
			this.btnAddFromAvailable.Click += new EventHandler(this.btnAddFromAvailable_Click);
			// 
			// btnDelete
			// 
			this.btnDelete.Enabled = false;
			this.btnDelete.Location = new Point(180, 339);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Size = new Size(87, 21);
			this.btnDelete.TabIndex = 3;
			this.btnDelete.Text = "&Delete";
			this.btnDelete.UseVisualStyleBackColor = true;
			this.btnDelete.Click += new EventHandler(this.btnDelete_Click);
			// 
			// label1
			// 
			this.label1.FlatStyle = FlatStyle.System;
			this.label1.Font = new Font("Tahoma", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.label1.ForeColor = Color.Green;
			this.label1.Location = new Point(44, 8);
			this.label1.Name = "label1";
			this.label1.Size = new Size(180, 21);
			this.label1.TabIndex = 68;
			this.label1.Text = "Allowed List";
			this.label1.Click += new EventHandler(this.label1_Click);
			// 
			// lblHeader
			// 
			this.lblHeader.AutoSize = true;
			this.lblHeader.ForeColor = SystemColors.Highlight;
			this.lblHeader.Location = new Point(43, 29);
			this.lblHeader.Name = "lblHeader";
			this.lblHeader.Size = new Size(120, 13);
			this.lblHeader.TabIndex = 67;
			this.lblHeader.Text = "List of Allowed Devices.";
			// 
			// PBURL
			// 
			this.PBURL.Image = global::PelmeRix.Properties.Resources.AllowedList322;
			this.PBURL.Location = new Point(7, 9);
			this.PBURL.Name = "PBURL";
			this.PBURL.Size = new Size(32, 35);
			this.PBURL.TabIndex = 52;
			this.PBURL.TabStop = false;
			// 
			// frmAllowedList
			// 
			this.BackColor = Color.White;
			this.ClientSize = new Size(663, 368);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.lblHeader);
			this.Controls.Add(this.btnDelete);
			this.Controls.Add(this.btnAddFromAvailable);
			this.Controls.Add(this.btnApply);
			this.Controls.Add(this.grpDetails);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.grpAllowedlistofGroups);
			this.Controls.Add(this.PBURL);
			this.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = FormBorderStyle.Fixed3D;
			this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmAllowedList";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Allowed List";
			this.Load += new EventHandler(this.frmAllowedList_Load);
			this.FormClosed += new FormClosedEventHandler(this.frmAllowedList_FormClosed);
			this.KeyDown += new KeyEventHandler(this.frmAllowedList_KeyDown);
			this.grpAllowedlistofGroups.ResumeLayout(false);
			this.grpAllowedlistofGroups.PerformLayout();
			this.grpDetails.ResumeLayout(false);
			this.grpDetails.PerformLayout();
			((ISupportInitialize)this.PBURL).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		public frmAllowedList()
		{
			InitializeComponent();
		}

		public bool IsAdded
		{
			get
			{
				return _added;
			}
			set
			{
				_added = value;
			}
		}
		public bool IsDeleted
		{
			get
			{
				return _deleted;
			}
			set
			{
				_deleted = value;
			}
		}


		/// <summary>
		/// Apply stays hidden, so changes are applied through delete, Close or closing the form.
		/// For a computer (blnIsComputer) nothing is loaded and the list stays empty.
		/// </summary>
		private void frmAllowedList_Load(object sender, System.EventArgs e)
		{
			btnApply.Visible = false;
			try
			{
				clsAllowedList objAllowedList = new clsAllowedList();

				m_lvwColumnSorter = new ListViewColumnSorter();

				lblValues.Text = APAddin.strConsoleObjectName;

				btnApply.Enabled = false;

				if (!blnIsComputer)
				{
					chkEnableAllowedList.Checked = clsAllowedList.GetEnableAllowedListStatus(m_intGroupComp, 0);

					LoadDetails();

					lvwAllowedList.ShowGroups = false;
					// For example, 5 items is at or below the limit of 8, so the normal width is
					// used; 9 items gets the adjusted width.
					lvwAllowedList.Columns[1].Width = (lvwAllowedList.Items.Count <= intSCHlimit) ? m_lstNorColnWidth : m_lstAdjColnWidth;
				}
				blnLoaded = true;
				
				btnDelete.Enabled = false;
			}
			catch (Exception ex)
			{
				APAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			}
		}

		/// <summary>
		/// Clicking the current sort column flips its order; clicking another column sorts it
		/// ascending. For example, two clicks on column 0 give ascending, then descending.
		/// </summary>
		private void sortList(object sender, ColumnClickEventArgs e)
		{
			ListView l = (ListView)sender;
			try
			{
				if (e.Column == m_lvwColumnSorter.SortColumn)
				{
					m_lvwColumnSorter.Order = m_lvwColumnSorter.Order == SortOrder.Ascending ? SortOrder.Descending : SortOrder.Ascending;
				}
				else
				{
					m_lvwColumnSorter.SortColumn = e.Column;
					m_lvwColumnSorter.Order = SortOrder.Ascending;
				}
				l.Sort();
			}
			catch (Exception ex)
			{
				APAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
				MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		/// <summary>
		/// Rebuilds the list from the store. Items are removed from the last index down so the
		/// remaining indexes stay valid while removing.
		/// </summary>
		public void LoadDetails()
		{
			DataTable objDataTable = new DataTable();
			try
			{
				if (lvwAllowedList.Items.Count > 0)
				{
					for (int j = lvwAllowedList.Items.Count - 1; j >= 0; j += -1)
					{
						lvwAllowedList.Items[j].Remove();
					}
				}

				// A null table returns with the list left empty.
				objDataTable = new clsAllowedList().GetDeviceList(m_intGroupComp);
				if (objDataTable == null)
				{
					return;
				}
				for (int i = 0; i < objDataTable.Rows.Count; i++)
				{
					string deviceType = func.GetDeviceType(Convert.ToInt32(objDataTable.Rows[i]["DEVICE_TYPE"].ToString()));
					// One ListViewGroup per device-type name, created the first time that type
					// appears; Load turns ShowGroups off afterwards.
					if (lvwAllowedList.Groups[deviceType] == null)
					{
						this.lvwAllowedList.Groups.Add(new ListViewGroup(deviceType, deviceType));
					}

					string productDesc = objDataTable.Rows[i]["PRODUCT_DESC"].ToString();
					// Keeps only the text before the first '(' and drops the last character before
					// it, e.g. "Flash Drive (2GB)" becomes "Flash Drive".
					productDesc = (productDesc.Contains("(") == false) ? productDesc : productDesc.Split('(')[0].Substring(0, productDesc.Split('(')[0].Length - 1);

					ListViewItem lvwItem = new ListViewItem();

					string productID;
					// An id with '(' after its first character is cut to the part before '(' only
					// when FILTER_STATUS is 1, e.g. "ABC(123)" becomes "ABC"; any other status
					// keeps the full id.
					if (objDataTable.Rows[i]["PRODUCT_ID"].ToString().IndexOf('(') > 0)
					{
						productID = (Convert.ToInt16(objDataTable.Rows[i]["FILTER_STATUS"]) != 1) ? objDataTable.Rows[i]["PRODUCT_ID"].ToString() : objDataTable.Rows[i]["PRODUCT_ID"].ToString().Split('(')[0];
					}
					else
					{
						productID = objDataTable.Rows[i]["PRODUCT_ID"].ToString();
					}
					// Type column text: status 1 shows "All", any other value shows "Serial
					// Number".
					string @filter = (Convert.ToInt16(objDataTable.Rows[i]["FILTER_STATUS"]) == 1) ? "All" : "Serial Number";

					//Create the listview item
					lvwItem = lvwAllowedList.Items.Add(objDataTable.Rows[i]["DEVICE_TYPE"].ToString(), productID.ToUpper(), 0);

                    lvwItem.SubItems.Add(productDesc.ToUpper());
					
					lvwItem.SubItems.Add(@filter);
					lvwItem.Group = lvwAllowedList.Groups[deviceType];
					// Tag holds DEVICELIST_ID as a string; delete and ItemChecked convert it to
					// int.
					lvwItem.Tag = objDataTable.Rows[i]["DEVICELIST_ID"].ToString();
					
				}
			}
			catch (Exception ex)
			{
				APAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			}
		}

        
        private void btnCancel_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Opens the available-devices dialog modally and hands it this list view, so that dialog
        /// works on these items directly. Console image index 2 or 3 marks the target as a
        /// computer. IsAdded and IsDeleted are read after the dialog closes.
        /// </summary>
        private void btnAddFromAvailable_Click(object sender, EventArgs e)
		{
			try
			{
                Config.g_frmAvailableDeviceList = new frmAvailableDeviceList();
				Config.g_frmAvailableDeviceList.Owner = this;
				Config.g_frmAvailableDeviceList.objListview = lvwAllowedList;
				if (APAddin.intConsoleImageIndex == 2 || APAddin.intConsoleImageIndex == 3)
				{
					Config.g_frmAvailableDeviceList.blnIsComputer = true;
				}

				Config.g_frmAvailableDeviceList.ShowDialog();
				if (IsAdded == true)
				{
					lvwAllowedList.Columns[1].Width = (lvwAllowedList.Items.Count <= intSCHlimit) ? m_lstNorColnWidth : m_lstAdjColnWidth;
					m_blnIsChanged = true;
				}
				else if (IsDeleted == true)
				{
					m_blnIsChanged = true;
					btnApply.Enabled = true;
				}

				if (Config.g_frmAvailableDeviceList == null)
				{
					return;
				}
				// Clears the global reference so the next click builds a new dialog.
				Config.g_frmAvailableDeviceList = null;
			}
			catch (Exception ex)
			{
				APAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			}
		}

		/// <summary>
		/// Removes each recorded id that is nonzero and present in taglvwAllowedList, then tells
		/// the console about the group if anything changed.
		/// </summary>
		private void btnApply_Click(object sender, EventArgs e)
		{
			try
			{
				clsAllowedList objAllowedList = new clsAllowedList();

				if (lstRemoved.Count > 0)
				{
					foreach (object objRemoveDevice in lstRemoved)
					{
						int intRemoveDevice = Convert.ToInt32(objRemoveDevice);
						// The single '&' evaluates both tests; an id of 0 is skipped.
						if (intRemoveDevice != 0 & taglvwAllowedList.Contains(intRemoveDevice))
						{
							objAllowedList.RemoveAllowedList(intRemoveDevice, m_intGroupComp);
						}
					}
				}



				if (m_blnIsChanged)
				{
					APAddin.SendMessageToConsole(clsDataProcess.getDALCommandData(m_intGroupComp.ToString(), "0"));
				}

				m_blnIsChanged = false;
				btnApply.Enabled = false;
			}
			catch (Exception ex)
			{
				APAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			}
			finally
			{
				// Clearing taglvwAllowedList here, on success or failure, keeps ids still held in
				// lstRemoved from being removed again by a later apply.
				btnOK.Focus();
				lvwAllowedList.Refresh();
				taglvwAllowedList.Clear();
			}
		}


		private void lvwAllowedList_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
		{
			try
			{
				if (lvwAllowedList.SelectedItems.Count != 0)
				{
					btnDelete.Enabled = true;
				}
				else
				{
					btnDelete.Enabled = false;
				}
			}
			catch (Exception ex)
			{
				APAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			}
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			try
			{
				// Apply runs here only if it is pending and the list still has items.
				if (this.btnApply.Enabled && lvwAllowedList.Items.Count > 0)
				{
					this.btnApply_Click(sender, e);
				}

				this.Close();
			}
			catch (Exception ex)
			{
				APAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			}
		}

		/// <summary>
		/// After a Yes, each selected item is recorded by id and removed from the list view. The
		/// finally block always sorts the ids and calls btnApply_Click, so deletions reach the
		/// store at once.
		/// </summary>
		private void btnDelete_Click(object sender, EventArgs e)
		{
			try
			{
				object objDevice = null;

				if (lvwAllowedList.SelectedItems.Count != 0)
				{
					if (MessageBox.Show("Are you sure you want to delete the product(s) from the Allowed List?", Config.g_cSTRMSGTITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
					{
						foreach (ListViewItem objitem in lvwAllowedList.SelectedItems)
						{
							objDevice = objitem.Tag;

							if (objDevice == null)
							{
								objDevice = objitem.Name;
							}
							lstRemoved.Add(objDevice);
							// When Tag was null this converts the item's Name (the DEVICE_TYPE
							// text) to an int.
							taglvwAllowedList.Add(Convert.ToInt32(objDevice));
							objitem.Remove();
						}
					}
					if (lvwAllowedList.Items.Count == 0)
					{
						btnDelete.Enabled = false;
					}
					else
					{
						btnDelete.Enabled = true;
					}

					// Set after either answer to the prompt, so the apply in finally sends the
					// console command even when nothing was deleted.
					m_blnIsChanged = true;
					btnApply.Enabled = true;
				}
				else
				{
					MessageBox.Show("Please select the product that you want to delete!", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
				// Same width rule as Load, applied to the new item count.
				if (lvwAllowedList.Items.Count > intSCHlimit)
				{
					lvwAllowedList.Columns[1].Width = m_lstAdjColnWidth;
				}
				else
				{
					lvwAllowedList.Columns[1].Width = m_lstNorColnWidth;
				}
			}
			catch (Exception ex)
			{
				APAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			}
			finally
			{
				taglvwAllowedList.Sort();
				btnApply_Click(sender, e);

			}
		}

		/// <summary>
		/// A confirmed change is written at once with UpdateEnableAllowedList (0 off, 1 on); a No
		/// answer sets the checkbox back. Unless this form is for a parent, the button text on the
		/// device-permissions form is updated to match.
		/// </summary>
		private void chkEnableAllowedList_Click(object sender, EventArgs e)
		{
			try
			{
				clsAllowedList objAllowedList = new clsAllowedList();

				if (blnLoaded == false)
				{
					return;
				}

				if (this.chkEnableAllowedList.Checked == false)
				{
					if (MessageBox.Show("Are you sure you want to disable Allowed List?", Config.g_cSTRMSGTITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
					{
						this.chkEnableAllowedList.Checked = true;
					}
					else
					{
						objAllowedList.UpdateEnableAllowedList(m_intGroupComp, 0);
						if (!blnIsParent && Config.g_frmDevicePermissions != null)
						{
							Config.g_frmDevicePermissions.btnAllowedList.Text = "    Allowed List :              OFF";
						}
						m_blnIsChanged = true;
						btnApply.Enabled = true;
					}
				}
				else
				{
					if (MessageBox.Show("Are you sure you want to enable Allowed List?", Config.g_cSTRMSGTITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
					{
						chkEnableAllowedList.Checked = false;
					}
					else
					{
						objAllowedList.UpdateEnableAllowedList(m_intGroupComp, 1);
						if (!blnIsParent && Config.g_frmDevicePermissions != null)
						{
							Config.g_frmDevicePermissions.btnAllowedList.Text = "    Allowed List :              ON";
						}
						m_blnIsChanged = true;
						btnApply.Enabled = true;
					}
				}
			}
			catch (Exception ex)
			{
				APAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			}
		}

		/// <summary>
		/// Writes the item's active status (1 checked, 0 unchecked) to the store at once, keyed by
		/// its DEVICELIST_ID tag.
		/// </summary>
		private void lvwAllowedList_ItemChecked(object sender, ItemCheckedEventArgs e)
		{
			try
			{
				clsAllowedList objAllowedList = new clsAllowedList();
				if (e.Item.Checked)
				{
					objAllowedList.UpdateActiveStatus(Convert.ToInt32(e.Item.Tag), 1);
					btnApply.Enabled = true;
				}
				else
				{
					objAllowedList.UpdateActiveStatus(Convert.ToInt32(e.Item.Tag), 0);
					btnApply.Enabled = true;
				}
			}
			catch (Exception ex)
			{
				APAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			}
		}

		/// <summary>
		/// A release over an item returns at once; over empty space the focus rectangle is cleared
		/// and the delete button follows the selection count.
		/// </summary>
		private void lvwAllowedList_MouseUp(object sender, MouseEventArgs e)
		{
			try
			{
				ListView l = (ListView)sender;

				Point matchingPoint = new Point(e.X, e.Y);

				if (l.GetItemAt(matchingPoint.X, matchingPoint.Y) != null)
				{
					return;
				}

				if (l.FocusedItem != null)
					l.FocusedItem.Focused = false;

				if (l.SelectedItems.Count == 0)
				{
					btnDelete.Enabled = false;
				}
				else
				{
					btnDelete.Enabled = true;
				}
			}
			catch (Exception ex)
			{
				APAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			}
		}

		/// <summary>
		/// The sorter is attached only for this sort and then detached, because a ListView with a
		/// sorter set also re-sorts whenever items are added.
		/// </summary>
		private void lvwAllowedList_ColumnClick(object sender, ColumnClickEventArgs e)
		{
			try
			{
				//Specify the column sorter on list view
				this.lvwAllowedList.ListViewItemSorter = m_lvwColumnSorter;
				sortList(sender, e);
				this.lvwAllowedList.ListViewItemSorter = null;
			}
			catch (Exception ex)
			{
				APAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			}
		}

		private void lnkHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			Point mypoint = this.Location;
			// Places the help at the form's screen position plus the link's offset, with 8 and 72
			// pixels added.
			func.showHelp(mypoint.X + lnkHelp.Location.X + 8, this.Location.Y + lnkHelp.Location.Y + 72, this);
		}
		private void label1_Click(object sender, EventArgs e)
		{

		}

		private void frmAllowedList_KeyDown(object sender, KeyEventArgs e)
		{
			Keys KeyCode = e.KeyCode;
		}
		private void frmAllowedList_KeyPress(object sender, KeyPressEventArgs e)
		{

		}

		/// <summary>
		/// Pending changes, shown by an enabled apply button, are applied when the form closes.
		/// </summary>
		private void frmAllowedList_FormClosed(object sender, FormClosedEventArgs e)
		{
            if (btnApply.Enabled == true)
            {
                btnApply_Click(sender, e);
            }
			else
			{
				this.Close();
			}
		}

	}
}
