/*
 * Shows the removable-device models recorded for the current console object and lets the
 * administrator put a whole model, or chosen serial numbers, on the allowed list. loadUSBDetails
 * fills cboDeviceName through deviceDetails, which calls the RETRIEVE_DEVICE_INFO_AP stored
 * procedure with a selType that picks the query. Picking a model runs
 * cboDeviceName_SelectedIndexChanged, then rbProductID_CheckedChanged, then LoadDetails.
 * LoadDetails fills lvwDevices with one model row or one row per serial, depending on the checked
 * radio button, and resizes the form through controlSelection. Adding rows calls InsertAllowedList
 * and then AllowedList_LoadDetails, which rebuilds the caller-supplied objListview; Import and
 * Export move rows to and from text files. State is shared through APAddin.intConsoleObjectId and
 * several Config globals, so objListview and blnIsComputer must be set before the form is shown.
 */
using System.Windows.Forms;
using System.Data;
using System.IO;
using System.Collections;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Data.SqlClient;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text.RegularExpressions;
using EvnoLor;

namespace PelmeRix {
	/// <summary>
	/// Lists removable devices seen on the console object in APAddin.intConsoleObjectId. Lets the
	/// administrator allow a whole model or single serial numbers, import and export lists, and
	/// delete devices.
	/// </summary>
	public class frmAvailableDeviceList : System.Windows.Forms.Form {
		
		/// <summary>
		/// The allowed-list view that AllowedList_LoadDetails fills and Add checks for duplicates.
		/// It must be assigned before Add is used.
		/// </summary>
		public ListView objListview;
		/// <summary>
		/// Copied from APAddin.intConsoleObjectId in Load; every query in this form reads
		/// APAddin.intConsoleObjectId directly rather than this field.
		/// </summary>
		public int m_intGroupCompID;
		/// <summary>
		/// Must be set before Load, which chooses the label text from it.
		/// </summary>
		public bool blnIsComputer;

		/// <summary>
		/// Image index given to every row added to lvwDevices.
		/// </summary>
		private const short IS_RECEIVED = 0;
		private int intSCHlimit = 9;
		public int m_lstAdjColnWidth = 155;
		public int m_lstNorColnWidth = 170;
		private System.Threading.Thread threadFill;
		/// <summary>
		/// Created in Load and kept for the form's lifetime, so the last sort column and direction
		/// carry over from one column click to the next.
		/// </summary>
		ListViewColumnSorter m_lvwColumnSorter;
		
		/// <summary>
		/// LoadDetails assigns a new instance and its finally sets the field back to null;
		/// btnDelete_Click declares its own local of the same name instead.
		/// </summary>
		clsDeviceList objclsDeviceList;
		/// <summary>
		/// Each entry is one comma-separated record; insertdatatolvwDevices splits it and reads
		/// fields 0 to 4, so an entry with fewer than five fields throws there.
		/// </summary>
		List<string> deviceValues = new List<string>();
		/// <summary>
		/// Stays false until the first Activated event has run its one-time status setup.
		/// </summary>
		bool blnIsLoaded;

		/// <summary>
		/// InitializeComponent must run first so lvwDevices exists before a group is added to it.
		/// </summary>
		public frmAvailableDeviceList() {
			InitializeComponent();
			// The group's key and header are both the text func.GetDeviceType(0) returns.
			string emptyProductId = func.GetDeviceType(0);
			lvwDevices.Groups.Add(new ListViewGroup(emptyProductId, emptyProductId));
		}

		/// <summary>
		/// InitializeComponent never assigns this container, so it stays null and Dispose skips it.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// The console name and the label texts are set before loadUSBDetails, because selecting a
		/// combo item reaches returnMessagelvw, which builds its status text from lblName and
		/// lblGroupCompValue. Any exception is logged, and the form then opens only partly set up.
		/// </summary>
		private void frmAvailableDeviceList_Load(object sender, System.EventArgs e) {
			try {
				// gbHidden holds the device-type combo, search box and search buttons, and is
				// placed at x 922, beyond the 643-pixel client width.
				gbHidden.Visible = false;
				pictureBox1.Visible = false;
				// These flags are reset so they reflect only changes made while this form is open.
				Config.g_frmAllowedList.IsAdded = false;
				Config.g_frmAllowedList.IsDeleted = false;
				m_lvwColumnSorter = new ListViewColumnSorter();
				panel1.Visible = false;
				if (!blnIsComputer) {
					lblName.Text = "Group: ";
					// "Group: " is shorter than "Computer: ", so the value label starts at x 44
					// instead of 62.
					lblGroupCompValue.Location = new System.Drawing.Point(44, 15);
				} else {
					lblName.Text = "Computer: ";
					lblGroupCompValue.Location = new System.Drawing.Point(62, 15);
				}
				// Shown in red next to lblName, for example "Computer: " followed by the console
				// object's name.
				lblGroupCompValue.Text = APAddin.strConsoleObjectName;
				m_intGroupCompID = APAddin.intConsoleObjectId;
				// If the rebuilt combo has any item, loadUSBDetails selects index 0. That raises
				// SelectedIndexChanged and runs LoadDetails once before the explicit call below
				// runs it again.
				loadUSBDetails();       //Fill combobox

				rbProductID.Checked = true;

				// rbProductID is already checked by the designer, so setting Checked again raises
				// no CheckedChanged. The explicit call is what loads the list on first show.
				rbProductID_CheckedChanged(sender, e);
				// controlSelection sets Export enabled each time it runs, so this only lasts until
				// the next layout change or reload.
				btnExport.Enabled = false;
			} catch (Exception ex) {
				// Most catches in this form log the same way: the exception's HRESULT, its message
				// and its stack trace, sent to the console.
				APAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			}

		}
		#region Sorting of listview
		/// <summary>
		/// ListView.Sort uses whatever ListViewItemSorter is attached, so this is meant to run
		/// while lvwDevices_ColumnClick has m_lvwColumnSorter attached.
		/// </summary>
		private void sortList(object sender, System.Windows.Forms.ColumnClickEventArgs e) {
			ListView myListView = (ListView)sender;

			try {
				// Determine if clicked column is already the column that is being sorted.
				if (e.Column == m_lvwColumnSorter.SortColumn) {
					// Reverse the current sort direction for this column.
					if (m_lvwColumnSorter.Order == System.Windows.Forms.SortOrder.Ascending) {
						m_lvwColumnSorter.Order = System.Windows.Forms.SortOrder.Descending;
					} else {
						m_lvwColumnSorter.Order = System.Windows.Forms.SortOrder.Ascending;
					}
				} else {
					// Set the column number that is to be sorted; default to ascending.
					m_lvwColumnSorter.SortColumn = e.Column;
					m_lvwColumnSorter.Order = System.Windows.Forms.SortOrder.Ascending;
				}

				// Perform the sort with these new sort options.
				myListView.Sort();
			} catch (Exception ex) {
				APAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
				// Unlike most handlers here, a sort failure is shown to the user as well as
				// logged.
				System.Windows.Forms.MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE ,MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
			}
		}
		/// <summary>
		/// Keeps the current SortColumn and always sorts descending.
		/// </summary>
		private void sortListDefault(object sender, System.Windows.Forms.ColumnClickEventArgs e) {
			ListView myListView = (ListView)sender;

			m_lvwColumnSorter.Order = System.Windows.Forms.SortOrder.Descending;
			// Perform the default sorting.
			myListView.Sort();
		}

		#endregion

		#region LoadDetails
		/// <summary>
		/// Fills lvwDevices for one model. In serial-number mode it shows one row per serial; in
		/// model mode, one pre-checked row for the model.
		/// </summary>
		private void LoadDetails(string strSearch) {

			// dtlvw receives the selType 3 rows for the model and dtLastConnected the selType 4
			// count.
			DataTable dtLastConnected = null; DataTable dtlvw = new DataTable(); DataTable dtLocalCompLastConnected = new DataTable();
			bool blnDelete = false;
			bool blnIsExists = false;
			string strDevice = null;
			string strProductID = null;
			string strProdDescr = null;
			// The finally block restores the default cursor on every exit, including the return in
			// the catch.
			this.Cursor = Cursors.WaitCursor;
			try {
				//Clear listview
				if (lvwDevices.Items.Count > 0)
					for (int index = lvwDevices.Items.Count - 1; index >= 0; index += -1)
						lvwDevices.Items[index].Remove();

				// Assigned here and cleared in the finally, so the field is non-null only while
				// this method runs.
				objclsDeviceList = new clsDeviceList();
				// An empty strSearch means the combo selection is used. A null SelectedItem throws
				// here into the catch.
				strDevice = strSearch == "" ? cboDeviceName.SelectedItem.ToString().Trim() : strSearch;
				// Each selType 3 row supplies PRODUCTID, PRODUCTDESC, COMPUTERNAME, LASTCONNECTED
				// and DEVICELISTID, the columns read below.
				dtlvw = deviceDetails(3, APAddin.intConsoleObjectId, strDevice.Trim(), 0);
				// Records how many rows the model query returned, whether or not any of them end
				// up in the list.
				Config.g_lvwDevices = dtlvw.Rows.Count;
				// With zero rows nothing is added, and returnMessagelvw below shows the empty-list
				// status text.
				if (dtlvw.Rows.Count > 0) {
					// The allowed-list lookup uses only the model part of the first row's ID.
					// Rows[0] below assumes the query returned at least one row; a null or empty
					// result throws into the catch.
					if (dtlvw.Rows[0]["PRODUCTID"].ToString().IndexOf('(') >= 0){
						// For a first ID of "abc(123)", "abc" is sent; deviceDetails trims and
						// upper-cases it, so the procedure receives "ABC".
						dtLastConnected = deviceDetails(4, APAddin.intConsoleObjectId, dtlvw.Rows[0]["PRODUCTID"].ToString().Split('(')[0].Trim(), 1);
                    }else{
						dtLastConnected = deviceDetails(4, APAddin.intConsoleObjectId, dtlvw.Rows[0]["PRODUCTID"].ToString().Trim(), 1);
                    }
					// A positive RETCOUNT takes the else branch below, which disables Add and
					// Delete and blanks the description.
					blnIsExists = System.Convert.ToInt32(dtLastConnected.Rows[0]["RETCOUNT"]) > 0;
					dtLastConnected = null;

					//If the device/productID does not exist in allowed list
					if (!blnIsExists) {
						if (rbSerialNumber.Checked) {
							strProdDescr = null;
							// Every returned row is examined, but only those whose PRODUCTID
							// carries a "(serial)" part become rows.
							for (int index = 0; index <= dtlvw.Rows.Count - 1; index++) {
								if (index == 0) {
									strProdDescr = dtlvw.Rows[index]["PRODUCTDESC"].ToString().Trim();
									// The description shown is the part before "(", or empty when
									// there is no "(".
									strProdDescr = strProdDescr.Contains("(") ? strProdDescr.Split('(')[0] : "";
								}
								// Rows with no "(" are skipped in serial mode. If none has one,
								// blnDelete stays false and both buttons are disabled below.
								if (dtlvw.Rows[index]["PRODUCTID"].ToString().Contains("(")) {
									// PRODUCTID has the form MODEL(SERIAL). For "ABC(123)",
									// Split('(')[1] gives "123)" and the Substring below drops the
									// last character, leaving "123" as the row text.
									strProductID = dtlvw.Rows[index]["PRODUCTID"].ToString().Trim().Split('(')[1];
									strProductID = strProductID.Substring(0, strProductID.Length - 1);
									ListViewItem oListViewItem = lvwDevices.Items.Add(strProductID,  IS_RECEIVED);
									oListViewItem.SubItems.Add(dtlvw.Rows[index]["COMPUTERNAME"].ToString());
									oListViewItem.SubItems.Add(dtlvw.Rows[index]["LASTCONNECTED"].ToString());
									oListViewItem.SubItems.Add(dtlvw.Rows[index]["PRODUCTDESC"].ToString());
									// The DEVICELISTID stored here is what Add passes to
									// InsertAllowedList and Delete passes to RemoveProductID.
									oListViewItem.Tag = dtlvw.Rows[index]["DEVICELISTID"];
									blnDelete = true;
								}
							}
							//############################## REFRESH THE DETAILS ###############

							lvwDevices.ShowGroups = false;
							// The tall layout is used so the per-serial rows have room to show.
							controlSelection(2);
							lblDeviceName.Text = strProdDescr;
							// The buttons are disabled when no serial row was added, because there
							// is nothing to act on.
							if (!blnDelete) {
								btnAddToAllowedList.Enabled = false;
								btnDelete.Enabled = false;
							}
						} else if (rbProductID.Checked) {
							strProductID = null;
							strProdDescr = null;
							ArrayList arrProductID = new ArrayList();
							ListView lvw = new ListView();
							strProductID = dtlvw.Rows[0]["PRODUCTID"].ToString().Trim().ToUpper();
							// Only the first row is used in model mode. The ID is upper-cased and
							// cut before "(", so "abc(123)" becomes "ABC".
							strProductID = strProductID.Contains("(") ? strProductID.Split('(')[0] : strProductID;
							// The row text is the upper-cased model itself;
							// btnAddToAllowedList_Click compares it with the combo selection to
							// decide whether to ask about serial-number entries.
							ListViewItem objListViewItem = lvwDevices.Items.Add(strProductID, IS_RECEIVED);
							strProdDescr = dtlvw.Rows[0]["PRODUCTDESC"].ToString();
							// For "USB Stick (X)" this keeps "USB Stick ", and the Trim below
							// drops the trailing space.
							strProdDescr = strProdDescr.Contains("(") ? strProdDescr.Split('(')[0] : strProdDescr;
							objListViewItem.SubItems.Add(dtlvw.Rows[0]["COMPUTERNAME"].ToString());
							objListViewItem.SubItems.Add(dtlvw.Rows[0]["LASTCONNECTED"].ToString());
							objListViewItem.SubItems.Add(dtlvw.Rows[0]["PRODUCTDESC"].ToString());
							objListViewItem.Tag = dtlvw.Rows[0]["DEVICELISTID"];
							// The model row is pre-checked so Add works without the user ticking
							// it. This also raises ItemChecked, which enables Add and Delete.
							lvwDevices.Items[0].Checked = true;
							// Model mode uses the compact layout.
							controlSelection(1);
							lblDeviceName.Text = strProdDescr.Trim();
						}
					} else {
						// The model is already on the allowed list, so nothing in the list may be
						// added or deleted.
						btnAddToAllowedList.Enabled = false;
						btnDelete.Enabled = false;
						lblDeviceName.Text = "";
					}
				}
				// Shows or hides the status label according to the rows now in lvwDevices.
				returnMessagelvw(cboDeviceName.SelectedItem.ToString());
			} catch (Exception ex) {
				APAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
				// The finally block still runs after this return.
				return;
			} finally {
				objclsDeviceList = null;
				this.Cursor = Cursors.Default;
				dtLastConnected = null;
				blnDelete = false;
			}

		}
		//Insert data after split
		private void insertdatatolvwDevices() {
			// Holds the same key, "DeviceA", on every pass.
			String groupkey = "";
			// In serial-number mode the loop starts at 1, so deviceValues[0] is never added.
			for (int loop = Convert.ToInt16(rbSerialNumber.Checked); loop < deviceValues.Count; loop++) {
				//DeviceA - Group Header
				groupkey = "DeviceA";
				lvwDevices.Groups.Add(new ListViewGroup(groupkey, "Specific devices"));

				ListViewItem lvwItem = new ListViewItem();
				// Fields per entry are: 0 row text, 1 computer, 2 last connected, 3 Tag, 4
				// description.
				lvwItem = lvwDevices.Items.Add(deviceValues[loop].Split(',')[0], IS_RECEIVED);
				lvwItem.SubItems.Add(deviceValues[loop].Split(',')[1]);
				lvwItem.SubItems.Add(deviceValues[loop].Split(',')[2]);
				lvwItem.SubItems.Add(deviceValues[loop].Split(',')[4]);
				lvwItem.Group = lvwDevices.Groups[groupkey];
				lvwItem.Tag = deviceValues[loop].Split(',')[3];
				// Hidden as soon as one row exists, so the empty-list text does not cover the
				// rows.
				lblStatus.Visible = false;
			}
		}
		#endregion

		/// <summary>
		/// Adds each checked row to the allowed list, refreshes objListview after each insert, and
		/// sends a console message when it finishes.
		/// </summary>
		private void btnAddToAllowedList_Click(object sender, System.EventArgs e) {
			// Starts at 0; that value lets the finally block send the console message, and the
			// success message below requires it to be 0.
			int intReturn = 0;
			// Set to true when the user answers No to the overwrite question. It then blocks every
			// insert below, so answering No adds nothing.
			bool blnOverwrite = false;
			// Becomes true after at least one successful insert; it gates the success message.
			bool isAdded = false;
			DataTable dtPID = new DataTable();
			try {
				// With nothing checked, the handler returns, and the finally block still runs.
				if (lvwDevices.CheckedItems.Count == 0) {
					MessageBox.Show("Please select the devices to be added to the Allowed List!",Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return;
				}
				// This check applies only in model mode, and only when the shown row is the
				// selected model itself. It asks (selType 4, objid 0) whether serial-number
				// entries already exist for that model.
				if ((rbProductID.Checked == true) && (lvwDevices.Items[0].Text.ToUpper().Trim() == cboDeviceName.SelectedItem.ToString().ToUpper().Trim())) {
					// selType 4 with objid 0, for the selected model upper-cased.
					dtPID = deviceDetails(4, APAddin.intConsoleObjectId, cboDeviceName.SelectedItem.ToString().ToUpper().Trim(), 0);
					// Any positive count leads to the Yes/No prompt; answering Yes leaves
					// blnOverwrite false, and the inserts go ahead.
					if (Convert.ToInt16(dtPID.Rows[0]["RETCOUNT"]) > 0) {
						if (MessageBox.Show("This device is already on the Allowed List by serial number." + Environment.NewLine + "Would you like to overwrite it and allow all devices from the same vendor and model?",
								   "Device Exists", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) {
							blnOverwrite = true;
						}
						dtPID = null;
					}
				}
				
				foreach (ListViewItem listViewItem1 in lvwDevices.Items) {
					if (listViewItem1.Checked) {
						bool dupFound = false;
						// The comparison is trimmed and case-sensitive, against every row of
						// objListview; a checked row that matches is silently skipped.
						for (int j = 0; j < objListview.Items.Count; j++) {
							if (listViewItem1.Text.Trim().ToString() == objListview.Items[j].Text.Trim().ToString()) {
								dupFound = true;
							}
						}
						if (!(dupFound)) {
							// objListview is capped at 50 entries. break stops adding any further
							// checked rows.
							if (objListview.Items.Count >= 50) {
								MessageBox.Show("Maximum no. of products allowed is 50!",Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
								break;
							}

							ListViewItem listViewItem2 = new ListViewItem();
							clsAllowedList clsAllowedList = new clsAllowedList();
							if (!(blnOverwrite)) {                                
								// 0 means by serial number and 1 means the whole model.
								// AllowedList_LoadDetails shows these as "Serial Number" and
								// "All".
								int filter_status = rbSerialNumber.Checked ? 0 : 1;
								// Active status 1, the row's Tag as the device-list ID, the
								// console object ID, and the filter status chosen above.
								intReturn = InsertAllowedList(1, System.Convert.ToInt32(listViewItem1.Tag), APAddin.intConsoleObjectId, filter_status);
								// A -1 comes from an exception inside InsertAllowedList. This
								// return also skips the console message, because the finally block
								// requires intReturn >= 0.
								if (intReturn == -1) {
									MessageBox.Show("Could not add device(s) in to the allowed list." + Environment.NewLine + " Please close the console and try again.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
									return;
								}
								// A selType 9 call for the combo's model, with objid 1 in serial
								// mode and 0 in model mode; the table it returns is not kept.
								deviceDetails(9, APAddin.intConsoleObjectId, cboDeviceName.Text.Trim().Trim(), Convert.ToInt16(rbSerialNumber.Checked));
								// A Tag of 0 is replaced with the value ALLOWED_LIST_PUT_AP
								// returned.
								if (Convert.ToInt32(listViewItem1.Tag) == 0) {
									listViewItem1.Tag = intReturn;
								}
								// objListview is rebuilt from the database, so the next duplicate
								// and 50-entry checks include the entry just added.
								AllowedList_LoadDetails(listViewItem1);
								isAdded = true;
								// Every checked row is removed here, not only the one just
								// inserted. The loop runs backwards so removals do not shift the
								// rows still to be visited.
								for (int index = lvwDevices.Items.Count - 1; index >= 0; index += -1) {
									if (lvwDevices.Items[index].Checked == true)
										lvwDevices.Items[index].Remove();
								}
							}
						}

					}
				}
				// The success message needs the last intReturn to be exactly 0. If the procedure
				// returned, say, 57 (which also became a 0 Tag's new value), no message is shown.
				if ((isAdded) & (intReturn == 0)) {
					MessageBox.Show("Successfully added device(s) to the allowed list.",Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					isAdded = false;
				}
				
				// Add stays enabled only while rows remain to be added.
				btnAddToAllowedList.Enabled = (lvwDevices.Items.Count == 0 ? false : true);
				returnMessagelvw(cboDeviceName.SelectedItem == null ? " selected type" : cboDeviceName.SelectedItem.ToString().Trim());
			    // An emptied list means the model was fully handled, so the combo is rebuilt. The
			    // model is then left out, since loadUSBDetails skips models whose selType 4 count
			    // is not 0.
			    if (lvwDevices.Items.Count == 0) {
				    loadUSBDetails();
			    }
			} catch (Exception ex) {
				APAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
				return;
			} finally {
				// This runs on every exit from the handler, including the early return when
				// nothing is checked, because intReturn starts at 0. Only a -1 from
				// InsertAllowedList stops the console message.
				if (intReturn >= 0) {
					// The console message carries the console object ID and "0".
					APAddin.SendMessageToConsole(clsDataProcess.getDALCommandData(APAddin.intConsoleObjectId.ToString(), "0"));
				}
			}
		}

		#region Allowed List_LoadDetails
		/// <summary>
		/// Rebuilds objListview from scratch with every allowed-list entry for the console object.
		/// </summary>
		public void AllowedList_LoadDetails(ListViewItem listViewItem2) {
			// Rebuilds objListview from GetDeviceList for the console object; any error is logged
			// and leaves the rows added so far.
			ListViewItem objALListItem = null;
			clsAllowedList clsAllowedList = new clsAllowedList();
			DataTable dtData = new DataTable();
			string strDescr = null;
			string strPID = null;
			try {
				//Clear listview
				if (objListview.Items.Count > 0) {
					for (int index = objListview.Items.Count - 1; index >= 0; index += -1) {
						objListview.Items[index].Remove();
					}
				}
				dtData = clsAllowedList.GetDeviceList(APAddin.intConsoleObjectId);
				for (int index = 0; index <= dtData.Rows.Count - 1; index++) {
					// A FILTER_STATUS of 0 shows "Serial Number"; any other value shows "All".
					int i_FILTER_STATUS = Convert.ToInt16(dtData.Rows[index]["FILTER_STATUS"]);
					string filter_status = (i_FILTER_STATUS == 0 ? "Serial Number" : "All");
					strPID = dtData.Rows[index]["PRODUCT_ID"].ToString();
					// Whole-model entries are shown without their "(serial)" suffix.
					if (i_FILTER_STATUS == 1 & dtData.Rows[index]["PRODUCT_ID"].ToString().Contains("(")) {
						strPID = dtData.Rows[index]["PRODUCT_ID"].ToString().Split('(')[0];
					}
					
					// Items.Add(key, text, imageIndex): DEVICE_TYPE becomes the item key, the
					// product ID is the visible text, and the image index is 0.
					objALListItem = objListview.Items.Add(dtData.Rows[index]["DEVICE_TYPE"].ToString(), strPID, 0);
					strDescr = dtData.Rows[index]["PRODUCT_DESC"].ToString();
					// The cut also drops the character before "(", so "Flash Drive (X)" becomes
					// "Flash Drive".
					strDescr = strDescr.Contains("(") ? strDescr.Substring(0, strDescr.IndexOf("(") - 1) : strDescr;
					objALListItem.SubItems.Add(strDescr);
					objALListItem.SubItems.Add(filter_status);
					// Marks that the allowed list has at least one row from this session.
					Config.g_frmAllowedList.IsAdded = true;
					// DEVICELIST_ID identifies the entry for other code that reads objListview.
					objALListItem.Tag = dtData.Rows[index]["DEVICELIST_ID"];
				}
			} catch (Exception ex) {
				APAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			}
		}
		#endregion

		private void btnCancel_Click(object sender, System.EventArgs e) {
			try {
				Close();
			} catch (Exception ex) {
				APAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			}
		}

		/// <summary>
		/// The combo is rebuilt after a chosen file has been read.
		/// </summary>
		private void btnImport_Click(object sender, System.EventArgs e) {
			FileInfo objFI = null;
			bool isImported = false;
			try {
				ofdBrowse.Filter = "Text Files (*.txt)|*.txt|All Files (*.*)|*.*";
				ofdBrowse.Title = "Select a Text File";
				ofdBrowse.FilterIndex = 0;
				if (ofdBrowse.ShowDialog() == DialogResult.OK) {
					// FileInfo only builds the full path; the file is opened later by FillList.
					objFI = new FileInfo(ofdBrowse.FileName);
					if (objFI.FullName.ToString() != "") {
						FillList(objFI.FullName.ToString());
						// FillList catches its own exceptions, so this is set for any file the
						// dialog returns, even one that failed to read.
						isImported = true;
					}
				}
			} catch (Exception ex) {
				APAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			} finally {
				// The combo is reloaded only when FillList returned without an exception.
				if (isImported == true) {
					loadUSBDetails();
				}
				objFI = null;
				isImported = false;
			}

		}

		#region FillBranchList
		/// <summary>
		/// Each line is PRODUCTID,DESCRIPTION or just PRODUCTID.
		/// </summary>
		public void FillList(object strFilePath) {
			bool isAlready = false;
			bool isUploaded = false;

			try {
				clsDeviceList objclsDevice = new clsDeviceList();
				// Reads with StreamReader's default encoding detection, one line per device.
				StreamReader objSR = new StreamReader(strFilePath.ToString());
				string line; string prodID; string prodDesc;
				while ((line = objSR.ReadLine()) != null) {
					if ((line.Contains(",")) && (line != "")) {
						// The line is split at the first comma only. "ABC(123),USB Stick" gives
						// prodID "ABC(123)" and prodDesc "USB Stick". A line with no comma is
						// taken whole as the product ID.
						prodID = line.Substring(0, line.IndexOf(","));
						prodDesc = line.Substring(line.IndexOf(",") + 1);
					} else {
						prodID = line;
						prodDesc = "";
					}
					// After the first-comma split prodID cannot hold a comma, so this test only
					// enforces the 50-character limit. A description over 150 characters or with a
					// second comma, as in "A,B,C", skips the line and sets isAlready.
					if (prodID.Contains(",") || prodID.Length > 50) {
						isAlready = true;
						continue;
					} else if (prodDesc.Contains(",") || prodDesc.Length > 150) {
						isAlready = true;
						continue;
					}

					// Hidden once a valid line is seen, so the status text does not cover rows
					// added by the reload below.
					lblStatus.Visible = false;
					// Blank lines and IDs already shown in lvwDevices are not inserted, but
					// isUploaded is still set for them below.
					if ((AllowedListItem(prodID.ToString()) == null) && (!string.IsNullOrEmpty(prodID))) {
						// Each new device is stored with 0 and 0 for its two numeric arguments and
						// the current local time, formatted as a string in the current culture.
						objclsDevice.InsertDeviceList(prodID.ToString(), prodDesc.ToString(), 0, 0, System.DateTime.Now.ToString());
					}
					
					// Set for every line that passed the length checks, including blank lines and
					// IDs that were not inserted.
					isUploaded = true;
				}
				//Close the file
				objSR.Close(); objclsDevice = null;
				string strImpText = "Device list imported successfully.";
				// One invalid line is enough to add the note about skipped IDs to the message.
				if (isAlready) {
					strImpText = strImpText + " avoiding invalid product id's";
				}

				// If no line passed the checks, no message is shown and the combo is not rebuilt
				// here; btnImport_Click still rebuilds it afterwards.
				if (isUploaded) {
					MessageBox.Show(strImpText.ToString(), Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					cboDeviceName.Items.Clear();
					loadUSBDetails();
				}

			} catch (Exception ex) {
				APAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			}
		}
		#endregion

		/// <summary>
		/// Case-sensitive exact match on row text. Returns null when there is no match.
		/// </summary>
		private ListViewItem AllowedListItem(string strProductID) {
			// A linear scan of lvwDevices that returns the first match.
			try {
				for (int intCount = 0; intCount <= lvwDevices.Items.Count - 1; intCount++) {
					if (lvwDevices.Items[intCount].Text == (strProductID)) {
						return lvwDevices.Items[intCount];
					}
				}
			} catch (Exception ex) {
				APAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			}
			return null;
		}
		
		private void btnExport_Click(object sender, System.EventArgs e) {
			StreamWriter objSW = null;
			try {
				// An empty list does nothing at all: no dialog and no message.
				if (lvwDevices.Items.Count > 0) {
					sfdDialog.Filter = "Text Files|*.txt";
					sfdDialog.Title = "Save as a Text File";
					sfdDialog.ShowDialog();
					if (sfdDialog.FileName != "") {
						// StreamWriter created from a path overwrites any existing file with that
						// name.
						objSW = new StreamWriter(sfdDialog.FileName);
						//Writing to the file
						for (int index = 0; index <= lvwDevices.Items.Count - 1; index++) {
							if (rbSerialNumber.Checked) {
								// In serial-number mode each row's text is rewritten to
								// MODEL(SERIAL) before it is written, so exported lines match the
								// format FillList reads back. The rows keep the rewritten text
								// afterwards.
								lvwDevices.Items[index].Text = cboDeviceName.SelectedItem.ToString().Trim() + "(" + lvwDevices.Items[index].Text.Trim() + ")";
							}
							// The description (SubItems[3]) is written only when the computer
							// column is non-empty.
							if (lvwDevices.Items[index].SubItems[1].Text != "") {
								// A serial row of "123" under model "ABC" with a computer name is
								// written as "ABC(123),USB Stick"; FillList splits it at that
								// comma.
								objSW.WriteLine(lvwDevices.Items[index].Text.ToString() + "," + lvwDevices.Items[index].SubItems[3].Text.ToString());
							} else {
								objSW.WriteLine(lvwDevices.Items[index].Text.ToString());
							}
						}
						objSW.Close();
						MessageBox.Show("Device list exported successfully.", "AccessPatrol", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
				}
			} catch (Exception ex) {
				APAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			} finally {
				objSW = null;
			}
		}
		

		/// <summary>
		/// Deletes the checked rows from the device list after confirmation, then shows the
		/// empty-list text if nothing remains.
		/// </summary>
		private void btnDelete_Click(object sender, System.EventArgs e) {

			ExecuteQueries objOthers = new ExecuteQueries();
			DialogResult myDialogResult;
			bool isDeleted = false;
			clsDeviceList objclsDeviceList;
			try {
				objclsDeviceList = new clsDeviceList();
				if (lvwDevices.CheckedItems.Count > 0) {
					myDialogResult = MessageBox.Show("Are you sure you want to delete the product(s) from the Device List?", Config.g_cSTRMSGTITLE,MessageBoxButtons.YesNo,MessageBoxIcon.Question);
					if (myDialogResult == DialogResult.Yes) {
						// Runs backwards so that removing a row leaves the indices still to be
						// visited unchanged.
						for (int index = lvwDevices.Items.Count - 1; index >= 0; index += -1) {
							if (lvwDevices.Items[index].Checked == true) {
								string strProd = lvwDevices.Items[index].Text.Trim();
								// A row whose text equals the model, ignoring case, is the model
								// row and is sent as is. Serial "123" under model "ABC" is sent as
								// "ABC(123)".
								strProd = (cboDeviceName.SelectedItem.ToString().ToLower() == strProd.ToLower()
									? strProd : cboDeviceName.SelectedItem.ToString() + "(" + strProd + ")");

								// Tag holds the DEVICELISTID set when the row was loaded.
								objclsDeviceList.RemoveProductID(strProd, Convert.ToInt32(lvwDevices.Items[index].Tag.ToString()), rbProductID.Checked ? 1 : 0, APAddin.intConsoleObjectId);

								// The row is removed from view right after RemoveProductID,
								// whatever that call does in the database.
								lvwDevices.Items[index].Remove();
								isDeleted = true;
							}
						}
						if (lvwDevices.Items.Count == 0) {
							btnAddToAllowedList.Enabled = false;
						}
						
						if (isDeleted) {
							// Tells the allowed-list form that at least one row was deleted while
							// this form was open.
							Config.g_frmAllowedList.IsDeleted = true;
						}

						// Disabled again because no rows stay checked after a delete.
						btnDelete.Enabled = false;

					} else {
						// Answering No unchecks every row instead of deleting.
						for (int index = 0; index <= lvwDevices.Items.Count - 1; index += 1) {
							if (lvwDevices.Items[index].Checked == true) {
								lvwDevices.Items[index].Checked = false;
							}
						}
					}
				} else {
					MessageBox.Show("Please select the product that you want to delete.",Config.g_cSTRMSGTITLE,MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				}
				// The status text is built only when the list is empty and it is not already
				// showing.
				if (lvwDevices.Items.Count == 0 && (!lblStatus.Visible)) {
					lblStatus.Text = "No removable devices has been connected to the " + lblName.Text.Replace(":"," ") + "'" + lblGroupCompValue.Text + "'";
					lblStatus.ForeColor = System.Drawing.Color.Gray;
					lblStatus.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular);
					lblStatus.AutoSize = true;
					lblStatus.BackColor = System.Drawing.Color.Transparent;
					// The same 6 px per character centring is used here, but without the clamp to
					// 7.
					lblStatus.Location = new System.Drawing.Point((lvwDevices.Width / 2) - (lblStatus.Text.Length * 6 / 2), (lvwDevices.Height / 2));
					lvwDevices.Controls.Add(lblStatus);
					lblStatus.Visible = true;
				}
			} catch (Exception ex) {
				APAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			} finally {
				// The model combo is reloaded only when something was removed.
				if (isDeleted == true)
					loadUSBDetails();
				// Reset on every exit from the handler, whether or not anything was deleted.
				Config.g_lvwCount = 0;
				objclsDeviceList = null;
				// Re-enabled on every exit, so the model can be changed after a delete.
				cboDeviceName.Enabled = true;
				isDeleted = false;
			}
		}
		/// <summary>
		/// ItemChecked fires on both check and uncheck, and also when code sets Checked, so the
		/// buttons are enabled even after the last check is removed.
		/// </summary>
		private void lvwDevices_ItemChecked(object sender, ItemCheckedEventArgs e) {
			try {
				btnAddToAllowedList.Enabled = true;
				btnDelete.Enabled = true;
			} catch (Exception ex) {
				APAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			}
		}

		/// <summary>
		/// Returns true if any row is checked, and false on an exception.
		/// </summary>
		public bool chkCheckedStatus() {
			// The loop stops at the first checked row, so its cost depends on where that row is.
			bool blnCheck = false;
			try {
				for (int index = 0; index <= lvwDevices.Items.Count - 1; index++) {
					if (lvwDevices.Items[index].Checked == true) {
						blnCheck = true;
						break;
					}
				}
			} catch (Exception) {
				return blnCheck;
			}
			return blnCheck;
		}

		/// <summary>
		/// To get the current selected Production from yhe list view to delete when other production are checked
		/// </summary>
		private void lvwDevices_Click(object sender, EventArgs e) {
			ListView lv = null ;
			ListViewItem itemAt = null;
			try {
				lv = (ListView)sender;
				// Click carries no coordinates, so the screen mouse position is converted to list
				// coordinates.
				Point pt = lv.PointToClient(new Point(Control.MousePosition.X, Control.MousePosition.Y));
				// GetItemAt returns null for empty space, and then the Delete state is left
				// unchanged.
				itemAt = lv.GetItemAt(pt.X, pt.Y);
				if (itemAt != null) {
					btnDelete.Enabled = true;
				}
			} catch (Exception ex) {
				APAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			} finally {
				lv = null;
				itemAt = null;
			}
		}

		/// <summary>
		/// Delete's enabled state here follows the selection highlight, while btnDelete_Click acts
		/// on checked rows.
		/// </summary>
		private void lvwDevices_MouseUp(object sender, MouseEventArgs e) {
			ListView lv = null;
			ListViewItem itemAt = null;
			try {
				lv = (ListView)sender;
				Point pt = new Point(e.X, e.Y);
				itemAt = lv.GetItemAt(pt.X, pt.Y);
				// A click on empty space clears the focus rectangle.
				if ((itemAt == null) & (lv.FocusedItem != null)) {
					lv.FocusedItem.Focused = false;
				}
				// With an empty list the Delete state is left as it was.
				if (lvwDevices.Items.Count != 0) {
					if (lv.SelectedItems.Count == 0) {
						btnDelete.Enabled = false;
					} else {
						btnDelete.Enabled = true;
					} 
				}
			} catch (Exception ex) {
				APAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			} finally {
				lv = null;
				itemAt = null;
			}
		}

		/// <summary>
		/// Activated fires every time the form regains focus. blnIsLoaded makes this setup run
		/// once.
		/// </summary>
		private void frmAvailableDeviceList_Activated(object sender, EventArgs e) {
			// Adding lblStatus to lvwDevices.Controls makes it a child of the list, so the text
			// draws over the empty list. The label is not made visible here.
			try {
				if ((!blnIsLoaded)) {
					if (lvwDevices.Items.Count == 0) {
						lblStatus.Text = "No removable devices has been connected to the " + lblName.Text.Replace(":", " ") + "'" + lblGroupCompValue.Text + "'";
						lblStatus.ForeColor = System.Drawing.Color.Gray;
						lblStatus.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular);
						lblStatus.AutoSize = true;
						lblStatus.BackColor = System.Drawing.Color.Transparent;
						lblStatus.Location = new System.Drawing.Point((lvwDevices.Width / 2) - (lblStatus.Text.Length * 6 / 2), (lvwDevices.Height / 2));
						lvwDevices.Controls.Add(lblStatus);
					}
					blnIsLoaded = true;
				}
			} catch (Exception ex) {
				APAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			}
		}

		/// <summary>
		/// The sorter is attached only for this sort and detached afterwards, so rows added later
		/// keep their insertion order.
		/// </summary>
		private void lvwDevices_ColumnClick(object sender, ColumnClickEventArgs e) {
			try {
				lvwDevices.ListViewItemSorter = m_lvwColumnSorter;
				sortList(sender, e);
				lvwDevices.ListViewItemSorter = null;
			} catch (Exception ex) {
				APAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			}
		}

		/// <summary>
		/// The help popup opens 300 pixels to the left of the link and 130 pixels below it,
		/// measured from the form's location.
		/// </summary>
		private void lnkHelp_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e) {
			Point p = this.Location;
			func.showHelp(p.X + lnkHelp.Location.X - 300,this.Location.Y + lnkHelp.Location.Y + 130,this); 
		}


		private void btnSearch_Click(object sender, System.EventArgs e) {

		}

		private void btnClear_Click(object sender, System.EventArgs e) {

		}

		/// <summary>
		/// Changing the model resets the search controls, empties the list, and reloads it for the
		/// radio button that is checked.
		/// </summary>
		private void cboDeviceName_SelectedIndexChanged(object sender, System.EventArgs e) {
			try {
				txtSearch.Text = "";
				btnSearch.Visible = true;
				btnClear.Visible = false;
				// Gray marks the "no selection" state of the combo; a real selection draws in
				// black.
				cboDeviceName.ForeColor = cboDeviceName.SelectedIndex >= 0 ? System.Drawing.Color.Black : System.Drawing.Color.Gray;
				// The list is emptied first, so a failure inside LoadDetails leaves it empty
				// rather than showing the previous model's rows.
				lvvwDevicesClear();
				rbProductID_CheckedChanged(sender, e);

			} catch (Exception ex) {
				APAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			}
		}
		public void lvvwDevicesClear() {
			try {
				for (int indexx = lvwDevices.Items.Count - 1; indexx >= 0; indexx += -1) {
					lvwDevices.Items[indexx].Remove();
				}
			} catch (Exception ex) {
				APAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			}

		}

		/// <summary>
		/// Chooses and places the empty-list text from Config.cboDevicelistcnt; with rows present
		/// it only hides the label.
		/// </summary>
		public void returnMessagelvw(string deviceName) {
			int lxtPos = 0;
			try {
				if (lvwDevices.Items.Count == 0) {
					// loadUSBDetails sets this to 0 when it found no models and to 1 otherwise.
					if (Config.cboDevicelistcnt == 0) {
						lblStatus.Text = "No more removable devices has been connected to the " + lblName.Text.Replace(":", " ") + "'" + lblGroupCompValue.Text + "'.";
					} else {
						lblStatus.Text = "There are no devices with serial number for '" + cboDeviceName.Text + "'.";
					}
					lblStatus.Visible = true;
					lblStatus.Visible = true;
					// The centring assumes about 6 px per character. Width 617 with an
					// 88-character message gives 308 - 264 = 44. A 110-character message would
					// give -22, which is clamped to 7.
					lxtPos = (lvwDevices.Width / 2) - (lblStatus.Text.Length * 6 / 2);
					if(lxtPos<7)
					lxtPos = 7;
					lblStatus.Location = new System.Drawing.Point(lxtPos, (lvwDevices.Height / 2));
					// Adding the label to lvwDevices.Controls takes it out of gbSelectDevice,
					// because a control has one parent, so it draws inside the list.
					lvwDevices.Controls.Add(lblStatus);
					
				} else {
					lblStatus.Visible = false;
				}
			} catch (Exception ex) {
				APAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			}
		}

		/// <summary>
		/// Runs RETRIEVE_DEVICE_INFO_AP, with selType choosing the query. On failure it returns null
		/// and sets Config.g_retrieveDevice to -1, so callers that index Rows[0] throw into their
		/// own catch.
		/// </summary>
		public static DataTable deviceDetails(int selType, int groupID, string strDevice, int objid) {
			// Reset at the start of every call, so a -1 reflects only this call's failure.
			Config.g_retrieveDevice = 0;
			obviTor objCWD = new obviTor();
			ExecuteQueries objQuery = new ExecuteQueries();
			System.Data.DataTable dt = new System.Data.DataTable();
			// The new table is dropped, so the method returns null when the call throws.
			dt = null;
			try {
				objCWD.InsertParam("@SELTYPE", Convert.ToString(selType));
				objCWD.InsertParam("@GROUPID", Convert.ToString(groupID)); 
				// A null or empty device is sent as a single space. Any other value is trimmed and
				// upper-cased.
				objCWD.InsertParam("@STRDEVICE", string.IsNullOrEmpty(strDevice) ? " " : strDevice.Trim().ToUpper());
				objCWD.InsertParam("@OBJID", Convert.ToString(objid));
				// Parameters go in as strings: selType, group ID, device text and objid.
				dt = objQuery.SearchStoredProcedureDataTable("RETRIEVE_DEVICE_INFO_AP", objCWD);
			} catch (Exception ex) {
				APAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
				Config.g_retrieveDevice = -1;
			}
			return dt;
		}

		private void cboDeviceType_SelectedIndexChanged(object sender, System.EventArgs e) {
		}

		private void txtSearch_TextChanged(object sender, System.EventArgs e) {
		}

		private void txtSearch_Click(object sender, EventArgs e) {
			// Clears the combo text when the search box is clicked.
			this.cboDeviceName.Text = "";
		}

		private void chkAll_CheckedChanged(object sender, EventArgs e) {
		}
		private void lvwDevices_ItemMouseHover(object sender, ListViewItemMouseHoverEventArgs e) {
			try {
				// A new ToolTip is created on each hover; Show displays the text for 1000 ms at
				// the item's position.
				ToolTip ttDescription = new ToolTip();
				int intX = Control.MousePosition.X;
				int intY = Control.MousePosition.Y;
				// ListViewItem.ToString() returns "ListViewItem: {text}", so the tip shows the
				// item text between the braces.
				ttDescription.Show(e.Item.ToString().Split('{')[1].Split('}')[0], lvwDevices, (e.Item.Position.X), (e.Item.Position.Y),1000);
			} catch (Exception ex) {
				APAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			}
		}
		/// <summary>
		/// Rebuilds the model combo from the selType 2 query for Config.g_cboDeviceType.
		/// </summary>
		public void loadUSBDetails() {
			DataTable dtLastConnected = null;
			string strProductID = null;
			try {
				// cboDeviceType sits inside the hidden gbHidden, so the search box is enabled only
				// if code has selected a device type there.
				txtSearch.Enabled = cboDeviceType.SelectedIndex >= 0;
				//Clear the combo items
				cboDeviceName.Items.Clear();
				// selType 2 lists the models for Config.g_cboDeviceType on this console object.
				DataTable dtReturnDeviceType = deviceDetails(2, APAddin.intConsoleObjectId, Config.g_cboDeviceType, 0);
				for (int index = 0; index <= dtReturnDeviceType.Rows.Count - 1; index++) {
					strProductID = dtReturnDeviceType.Rows[index]["PRODUCTID"].ToString().Trim();
					// Each model costs one selType 4 call, plus a selType 7 call if it passes; 10
					// models can mean up to 21 procedure calls in this method.
					dtLastConnected = deviceDetails(4, APAddin.intConsoleObjectId, strProductID, 1);
					// A model is offered only if the selType 4 count is 0 (per LoadDetails, not
					// yet on the allowed list) and the selType 7 count is -1 or lower. The single
					// & evaluates both sides.
					if (Convert.ToInt32(dtLastConnected.Rows[0]["RETCOUNT"]) == 0 & !(cboDeviceName.Items.Contains(strProductID))) {
						dtLastConnected = null;
						dtLastConnected = deviceDetails(7, APAddin.intConsoleObjectId, strProductID.ToUpper().Trim(), 0);
						if (Convert.ToInt32(dtLastConnected.Rows[0]["RETCOUNT"]) <= -1) {
							cboDeviceName.Items.Add(strProductID.Trim());
						}
					}
				}
				lblDeviceName.Text = "";
				if (cboDeviceName.Items.Count > 0) {
					// Setting SelectedIndex raises SelectedIndexChanged, which clears the list and
					// reloads it through rbProductID_CheckedChanged.
					cboDeviceName.SelectedIndex = 0;
					// This is set after the SelectedIndexChanged chain has already run, so
					// returnMessagelvw inside that chain still sees the previous value.
					Config.cboDevicelistcnt = 1;
				} else {
					// The placeholder keeps SelectedItem non-null. cboDevicelistcnt = 0 tells
					// returnMessagelvw to show the "no more devices" text instead of the
					// serial-number one.
					cboDeviceName.Items.Add("No devices to display");
					Config.cboDevicelistcnt = 0;
					lblStatus.Visible = true;
					// Selecting the placeholder runs LoadDetails with "No devices to display" as
					// the model text. cboDevicelistcnt is already 0 by then, so the "no more
					// devices" text is chosen.
					cboDeviceName.SelectedIndex = 0;
				}
			} catch (Exception ex) {
				APAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			} finally {
				dtLastConnected = null;
			}
		}
		
		/// <returns>
		///	Success (intRetval >=0)
		///	Failure (intRetval = -1)
		///	</returns>
		public int InsertAllowedList(int intActiveStatus, int intDeviceListID, int intGroupID, int intFilterStatus) 
		{
			// Returns the procedure's scalar as an int, or -1 when anything throws.
			int intRet = 0;

			try
			{
				ExecuteQueries objQuery = new ExecuteQueries();
				obviTor objCWD = new obviTor();
				objCWD.InsertParam("@ACTIVE_STATUS", Convert.ToString(intActiveStatus));
				objCWD.InsertParam("@DEVICE_LIST_ID", Convert.ToString(intDeviceListID));
				objCWD.InsertParam("@GROUP_ID", Convert.ToString(intGroupID));
				objCWD.InsertParam("@FILTER_STATUS", Convert.ToString(intFilterStatus));
				// The device name comes from the combo text, not from a parameter, so the combo
				// must still show the model being added.
				objCWD.InsertParam("@DEVICENAME", cboDeviceName.Text.Trim());
				// Convert.ToInt32 turns a null scalar into 0; a DBNull value throws and yields -1.
				intRet = Convert.ToInt32(objQuery.ExecuteStoredProcedureScalar("ALLOWED_LIST_PUT_AP", objCWD));

				return intRet;
			}
			catch (Exception ex)
			{
				APAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
				intRet = -1;
			}

			return intRet;
		}
		
		private void lblName_Click(object sender, System.EventArgs e) {
		}

		private void btnOK_Click(object sender, System.EventArgs e) {
			Close();
		}
        
		private void cboDeviceName_KeyPress(object sender, KeyPressEventArgs e) {
			// Swallowing keystrokes stops typing from changing the selected model.
			e.Handled = true;
		}
		private void pictureBox1_MouseHover(object sender, System.EventArgs e) {
		}

		private void pictureBox1_Click(object sender, EventArgs e) {
			// Set before the help popup opens.
			Config.g_frmName = 1;
			Point p = this.Location;
			func.showHelp(p.X + pictureBox1.Location.X + 8, this.Location.Y + pictureBox1.Location.Y + 235, this);
			
		}

		/// <summary>
		/// Radio buttons raise CheckedChanged on uncheck too, so this also runs when serial mode is
		/// chosen. LoadDetails then applies the layout for the button that is checked whenever it
		/// adds rows.
		/// </summary>
		private void rbProductID_CheckedChanged(object sender, EventArgs e) {
			controlSelection(1);
			// Without a selected model there is nothing to load, and only the compact layout is
			// applied.
			if (cboDeviceName.SelectedItem != null) { LoadDetails(""); }
		}

		/// <summary>
		/// Radio buttons raise CheckedChanged on both check and uncheck. LoadDetails reads
		/// whichever button is checked at the time it runs.
		/// </summary>
		private void rbSerialNumber_CheckedChanged(object sender, EventArgs e) {
			// Switching to serial mode only changes the layout; the rows are reloaded through
			// rbProductID_CheckedChanged, which fires as rbProductID is unchecked.
			controlSelection(2);
			if (cboDeviceName.Items.Count > 0) {
			} else {
				// Reached only when the combo holds no items at all, not even the placeholder that
				// loadUSBDetails adds.
				lblStatus.Visible = true;
				lblStatus.Text = "No removable devices has been connected to the " + lblName.Text.Replace(":"," ") +"'" + lblGroupCompValue.Text + "'";
				lblStatus.Location = new System.Drawing.Point((lvwDevices.Width / 2) - (lblStatus.Text.Length * 6 / 2), (lvwDevices.Height / 2));
				lvwDevices.Controls.Add(lblStatus);
			}
		}
		/// <summary>
		/// 1 gives the compact layout and 2 the tall one. Buttons move from y 225 to 473 and the
		/// form grows from 286 to 532. At group height 130, lvwDevices (y 189) lies outside the
		/// group, so the single model row is hidden.
		/// </summary>
		private void controlSelection(int i) {
			// Any value other than 1 selects the tall layout.
			if (i == 1) {
				this.Size = new System.Drawing.Size(653, 286);
				btnImport.Location = new System.Drawing.Point(7, 225);
				btnExport.Location = new System.Drawing.Point(100, 225);
				btnDelete.Location = new System.Drawing.Point(193, 225);
				btnAddToAllowedList.Location = new System.Drawing.Point(377, 225);
				btnCancel.Location = new System.Drawing.Point(550, 225);

				gbSelectDevice.Size = new System.Drawing.Size(629, 130);
				panel1.Visible = false;
				pictureBox1.Visible = false;
				// Both layouts enable Export, which overrides the disable made in Load.
				btnExport.Enabled = true;

			} else {
				this.Size = new System.Drawing.Size(653, 532);
				btnImport.Location = new System.Drawing.Point(7, 473);
				btnExport.Location = new System.Drawing.Point(100, 473);
				btnDelete.Location = new System.Drawing.Point(193, 473);
				btnAddToAllowedList.Location = new System.Drawing.Point(377, 473);
				btnCancel.Location = new System.Drawing.Point(550, 473);

				gbSelectDevice.Size = new System.Drawing.Size(629, 377);
				panel1.Visible = true;
				pictureBox1.Visible = true;
				btnExport.Enabled = true;
			}
		}
		/// <summary>
		/// Disposes the components container and then the form's own resources.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer-built layout. The button positions and the form size set here match the tall
		/// layout of controlSelection(2), and lvwDevices is a ListViewSorter.MyListView with check
		/// boxes in Details view.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAvailableDeviceList));
			this.lnkHelp = new System.Windows.Forms.LinkLabel();
			this.chkAll = new System.Windows.Forms.CheckBox();
			this.grpAllowedlistofGroups = new System.Windows.Forms.GroupBox();
			this.lblGroupCompValue = new System.Windows.Forms.Label();
			this.lblName = new System.Windows.Forms.Label();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnAddToAllowedList = new System.Windows.Forms.Button();
			this.btnDelete = new System.Windows.Forms.Button();
			this.btnExport = new System.Windows.Forms.Button();
			this.btnImport = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.lblHeader = new System.Windows.Forms.Label();
			this.ofdBrowse = new System.Windows.Forms.OpenFileDialog();
			this.sfdDialog = new System.Windows.Forms.SaveFileDialog();
			this.gbSelectDevice = new System.Windows.Forms.GroupBox();
			this.lblDeviceName = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.label8 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.lblStatus = new System.Windows.Forms.Label();
			this.lvwDevices = new ListViewSorter.MyListView();
			this.clnProductId = (new System.Windows.Forms.ColumnHeader());
			this.clnComputer = (new System.Windows.Forms.ColumnHeader());
			this.clnLastConnected = (new System.Windows.Forms.ColumnHeader());
			this.label5 = new System.Windows.Forms.Label();
			this.rbSerialNumber = new System.Windows.Forms.RadioButton();
			this.rbProductID = new System.Windows.Forms.RadioButton();
			this.label3 = new System.Windows.Forms.Label();
			this.cboDeviceName = new System.Windows.Forms.ComboBox();
			this.cboDeviceType = new System.Windows.Forms.ComboBox();
			this.btnSearch = new System.Windows.Forms.Button();
			this.btnClear = new System.Windows.Forms.Button();
			this.label4 = new System.Windows.Forms.Label();
			this.txtSearch = new System.Windows.Forms.TextBox();
			this.PBURL = new System.Windows.Forms.PictureBox();
			this.gbHidden = new System.Windows.Forms.GroupBox();
			this.label2 = new System.Windows.Forms.Label();
			this.grpAllowedlistofGroups.SuspendLayout();
			this.gbSelectDevice.SuspendLayout();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.PBURL)).BeginInit();
			this.gbHidden.SuspendLayout();
			this.SuspendLayout();
			// 
			// lnkHelp
			// 
			this.lnkHelp.AutoSize = true;
			this.lnkHelp.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lnkHelp.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lnkHelp.LinkColor = System.Drawing.SystemColors.Highlight;
			this.lnkHelp.Location = new System.Drawing.Point(609, 30);
			this.lnkHelp.Name = "lnkHelp";
			this.lnkHelp.Size = new System.Drawing.Size(28, 13);
			this.lnkHelp.TabIndex = 0;
			this.lnkHelp.TabStop = true;
			this.lnkHelp.Text = "Help";
			this.lnkHelp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkHelp_LinkClicked);
			// 
			// chkAll
			// 
			this.chkAll.AutoSize = true;
			this.chkAll.Location = new System.Drawing.Point(426, 20);
			this.chkAll.Name = "chkAll";
			this.chkAll.Size = new System.Drawing.Size(15, 14);
			this.chkAll.TabIndex = 61;
			this.chkAll.UseVisualStyleBackColor = true;
			this.chkAll.CheckedChanged += new System.EventHandler(this.chkAll_CheckedChanged);
			// 
			// grpAllowedlistofGroups
			// 
			this.grpAllowedlistofGroups.Controls.Add(this.lblGroupCompValue);
			this.grpAllowedlistofGroups.Controls.Add(this.lblName);
			this.grpAllowedlistofGroups.Location = new System.Drawing.Point(7, 46);
			this.grpAllowedlistofGroups.Name = "grpAllowedlistofGroups";
			this.grpAllowedlistofGroups.Size = new System.Drawing.Size(630, 38);
			this.grpAllowedlistofGroups.TabIndex = 58;
			this.grpAllowedlistofGroups.TabStop = false;
			// 
			// lblGroupCompValue
			// 
			this.lblGroupCompValue.AutoSize = true;
			this.lblGroupCompValue.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblGroupCompValue.ForeColor = System.Drawing.Color.Crimson;
			this.lblGroupCompValue.Location = new System.Drawing.Point(62, 15);
			this.lblGroupCompValue.Name = "lblGroupCompValue";
			this.lblGroupCompValue.Size = new System.Drawing.Size(0, 13);
			this.lblGroupCompValue.TabIndex = 1;
			// 
			// lblName
			// 
			this.lblName.AutoSize = true;
			this.lblName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblName.ForeColor = System.Drawing.SystemColors.Highlight;
			this.lblName.Location = new System.Drawing.Point(6, 15);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(40, 13);
			this.lblName.TabIndex = 0;
			this.lblName.Text = "Group:";
			this.lblName.Click += new System.EventHandler(this.lblName_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(550, 473);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(87, 21);
			this.btnCancel.TabIndex = 5;
			this.btnCancel.Text = "Close";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnAddToAllowedList
			// 
			this.btnAddToAllowedList.Enabled = false;
			this.btnAddToAllowedList.Location = new System.Drawing.Point(377, 473);
			this.btnAddToAllowedList.Name = "btnAddToAllowedList";
			this.btnAddToAllowedList.Size = new System.Drawing.Size(167, 21);
			this.btnAddToAllowedList.TabIndex = 4;
			this.btnAddToAllowedList.Text = "Add to Allowed List";
			this.btnAddToAllowedList.UseVisualStyleBackColor = true;
			this.btnAddToAllowedList.Click += new System.EventHandler(this.btnAddToAllowedList_Click);
			// 
			// btnDelete
			// 
			this.btnDelete.Enabled = false;
			this.btnDelete.Location = new System.Drawing.Point(193, 473);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Size = new System.Drawing.Size(87, 21);
			this.btnDelete.TabIndex = 3;
			this.btnDelete.Text = "Delete";
			this.btnDelete.UseVisualStyleBackColor = true;
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			// 
			// btnExport
			// 
			this.btnExport.Location = new System.Drawing.Point(100, 473);
			this.btnExport.Name = "btnExport";
			this.btnExport.Size = new System.Drawing.Size(87, 21);
			this.btnExport.TabIndex = 2;
			this.btnExport.Text = "Export";
			this.btnExport.UseVisualStyleBackColor = true;
			this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
			// 
			// btnImport
			// 
			this.btnImport.Location = new System.Drawing.Point(7, 473);
			this.btnImport.Name = "btnImport";
			this.btnImport.Size = new System.Drawing.Size(87, 21);
			this.btnImport.TabIndex = 1;
			this.btnImport.Text = "&Import";
			this.btnImport.UseVisualStyleBackColor = true;
			this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
			// 
			// label1
			// 
			this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label1.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label1.ForeColor = System.Drawing.Color.Green;
			this.label1.Location = new System.Drawing.Point(51, 7);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(180, 21);
			this.label1.TabIndex = 66;
			this.label1.Text = "Available Device List";
			// 
			// lblHeader
			// 
			this.lblHeader.AutoSize = true;
			this.lblHeader.ForeColor = System.Drawing.SystemColors.Highlight;
			this.lblHeader.Location = new System.Drawing.Point(53, 29);
			this.lblHeader.Name = "lblHeader";
			this.lblHeader.Size = new System.Drawing.Size(185, 13);
			this.lblHeader.TabIndex = 65;
			this.lblHeader.Text = "List of available devices (removable).";
			// 
			// gbSelectDevice
			// 
			this.gbSelectDevice.Controls.Add(this.lblDeviceName);
			this.gbSelectDevice.Controls.Add(this.label7);
			this.gbSelectDevice.Controls.Add(this.panel1);
			this.gbSelectDevice.Controls.Add(this.lblStatus);
			this.gbSelectDevice.Controls.Add(this.lvwDevices);
			this.gbSelectDevice.Controls.Add(this.label5);
			this.gbSelectDevice.Controls.Add(this.rbSerialNumber);
			this.gbSelectDevice.Controls.Add(this.rbProductID);
			this.gbSelectDevice.Controls.Add(this.label3);
			this.gbSelectDevice.Controls.Add(this.cboDeviceName);
			this.gbSelectDevice.ForeColor = System.Drawing.SystemColors.Highlight;
			this.gbSelectDevice.Location = new System.Drawing.Point(8, 90);
			this.gbSelectDevice.Name = "gbSelectDevice";
			this.gbSelectDevice.Size = new System.Drawing.Size(629, 377);
			this.gbSelectDevice.TabIndex = 59;
			this.gbSelectDevice.TabStop = false;
			this.gbSelectDevice.Text = "Select Device";
			// 
			// lblDeviceName
			// 
			this.lblDeviceName.AutoSize = true;
			this.lblDeviceName.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblDeviceName.Location = new System.Drawing.Point(90, 55);
			this.lblDeviceName.Name = "lblDeviceName";
			this.lblDeviceName.Size = new System.Drawing.Size(0, 13);
			this.lblDeviceName.TabIndex = 75;
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(11, 54);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(73, 13);
			this.label7.TabIndex = 74;
			this.label7.Text = "Device Name:";
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.label8);
			this.panel1.Controls.Add(this.label6);
			this.panel1.Controls.Add(this.pictureBox1);
			this.panel1.Location = new System.Drawing.Point(83, 134);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(461, 39);
			this.panel1.TabIndex = 73;
			this.panel1.Visible = false;
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(29, 18);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(427, 13);
			this.label8.TabIndex = 2;
			this.label8.Text = "The serial number of newer USB devices may not be detectable on Windows 7 or 8 PCs" +
    ".";
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.BackColor = System.Drawing.SystemColors.HighlightText;
			this.label6.Location = new System.Drawing.Point(29, 5);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(261, 13);
			this.label6.TabIndex = 1;
			this.label6.Text = "This feature is fully compatible with Windows 10 PCs.";
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(7, 5);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(16, 16);
			this.pictureBox1.TabIndex = 0;
			this.pictureBox1.TabStop = false;
			// 
			// lblStatus
			// 
			this.lblStatus.AutoSize = true;
			this.lblStatus.ForeColor = System.Drawing.Color.Gray;
			this.lblStatus.Location = new System.Drawing.Point(20, 280);
			this.lblStatus.Name = "lblStatus";
			this.lblStatus.Size = new System.Drawing.Size(0, 13);
			this.lblStatus.TabIndex = 10;
			// 
			// lvwDevices
			// 
			this.lvwDevices.AutoArrange = false;
			this.lvwDevices.CheckBoxes = true;
			this.lvwDevices.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.clnProductId,
            this.clnComputer,
            this.clnLastConnected});
			this.lvwDevices.FullRowSelect = true;
			this.lvwDevices.Location = new System.Drawing.Point(6, 189);
			this.lvwDevices.Name = "lvwDevices";
			this.lvwDevices.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.lvwDevices.Size = new System.Drawing.Size(617, 181);
			this.lvwDevices.TabIndex = 9;
			this.lvwDevices.UseCompatibleStateImageBehavior = false;
			this.lvwDevices.View = System.Windows.Forms.View.Details;
			this.lvwDevices.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.lvwDevices_ItemChecked);
			// 
			// clnProductId
			// 
			this.clnProductId.Text = "Serial Number";
			this.clnProductId.Width = 240;
			// 
			// clnComputer
			// 
			this.clnComputer.Text = "Computer";
			this.clnComputer.Width = 200;
			// 
			// clnLastConnected
			// 
			this.clnLastConnected.Text = "Last Connected";
			this.clnLastConnected.Width = 170;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(12, 86);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(61, 13);
			this.label5.TabIndex = 8;
			this.label5.Text = "Permission:";
			// 
			// rbSerialNumber
			// 
			this.rbSerialNumber.AutoSize = true;
			this.rbSerialNumber.ForeColor = System.Drawing.SystemColors.ControlText;
			this.rbSerialNumber.Location = new System.Drawing.Point(90, 107);
			this.rbSerialNumber.Name = "rbSerialNumber";
			this.rbSerialNumber.Size = new System.Drawing.Size(217, 17);
			this.rbSerialNumber.TabIndex = 6;
			this.rbSerialNumber.Text = "Allow specific device(s) by serial number";
			this.rbSerialNumber.UseVisualStyleBackColor = true;
			this.rbSerialNumber.CheckedChanged += new System.EventHandler(this.rbSerialNumber_CheckedChanged);
			// 
			// rbProductID
			// 
			this.rbProductID.AutoSize = true;
			this.rbProductID.Checked = true;
			this.rbProductID.ForeColor = System.Drawing.SystemColors.ControlText;
			this.rbProductID.Location = new System.Drawing.Point(90, 84);
			this.rbProductID.Name = "rbProductID";
			this.rbProductID.Size = new System.Drawing.Size(263, 17);
			this.rbProductID.TabIndex = 5;
			this.rbProductID.TabStop = true;
			this.rbProductID.Text = "Allow all devices from the same vendor and model";
			this.rbProductID.UseVisualStyleBackColor = true;
			this.rbProductID.CheckedChanged += new System.EventHandler(this.rbProductID_CheckedChanged);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(12, 24);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(74, 13);
			this.label3.TabIndex = 3;
			this.label3.Text = "Device Model:";
			// 
			// cboDeviceName
			// 
			this.cboDeviceName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboDeviceName.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cboDeviceName.ForeColor = System.Drawing.Color.Black;
			this.cboDeviceName.FormattingEnabled = true;
			this.cboDeviceName.Location = new System.Drawing.Point(92, 20);
			this.cboDeviceName.Name = "cboDeviceName";
			this.cboDeviceName.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.cboDeviceName.Size = new System.Drawing.Size(276, 21);
			this.cboDeviceName.TabIndex = 1;
			this.cboDeviceName.SelectedIndexChanged += new System.EventHandler(this.cboDeviceName_SelectedIndexChanged);
			this.cboDeviceName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cboDeviceName_KeyPress);
			// 
			// cboDeviceType
			// 
			this.cboDeviceType.ForeColor = System.Drawing.Color.Gray;
			this.cboDeviceType.FormattingEnabled = true;
			this.cboDeviceType.Location = new System.Drawing.Point(92, 15);
			this.cboDeviceType.Name = "cboDeviceType";
			this.cboDeviceType.Size = new System.Drawing.Size(249, 21);
			this.cboDeviceType.TabIndex = 0;
			this.cboDeviceType.Text = "--- Select Device Type";
			this.cboDeviceType.SelectedIndexChanged += new System.EventHandler(this.cboDeviceType_SelectedIndexChanged);
			// 
			// btnSearch
			// 
			this.btnSearch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnSearch.ForeColor = System.Drawing.Color.Transparent;
			this.btnSearch.Location = new System.Drawing.Point(384, 14);
			this.btnSearch.Name = "btnSearch";
			this.btnSearch.Size = new System.Drawing.Size(27, 21);
			this.btnSearch.TabIndex = 69;
			this.btnSearch.UseVisualStyleBackColor = true;
			this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
			// 
			// btnClear
			// 
			this.btnClear.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnClear.ForeColor = System.Drawing.Color.Transparent;
			this.btnClear.Location = new System.Drawing.Point(385, 16);
			this.btnClear.Name = "btnClear";
			this.btnClear.Size = new System.Drawing.Size(27, 21);
			this.btnClear.TabIndex = 68;
			this.btnClear.UseVisualStyleBackColor = true;
			this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.ForeColor = System.Drawing.SystemColors.Highlight;
			this.label4.Location = new System.Drawing.Point(220, 14);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(73, 13);
			this.label4.TabIndex = 4;
			this.label4.Text = "Device Name:";
			// 
			// txtSearch
			// 
			this.txtSearch.Location = new System.Drawing.Point(298, 10);
			this.txtSearch.Name = "txtSearch";
			this.txtSearch.Size = new System.Drawing.Size(245, 21);
			this.txtSearch.TabIndex = 2;
			this.txtSearch.TextChanged += new System.EventHandler(this.txtSearch_TextChanged);
			this.txtSearch.Click += new System.EventHandler(this.txtSearch_Click);
			// 
			// PBURL
			// 
			this.PBURL.Image = global::PelmeRix.Properties.Resources.AvailableAllowedList32;
			this.PBURL.Location = new System.Drawing.Point(14, 8);
			this.PBURL.Name = "PBURL";
			this.PBURL.Size = new System.Drawing.Size(33, 35);
			this.PBURL.TabIndex = 56;
			this.PBURL.TabStop = false;
			// 
			// gbHidden
			// 
			this.gbHidden.Controls.Add(this.chkAll);
			this.gbHidden.Controls.Add(this.label2);
			this.gbHidden.Controls.Add(this.btnClear);
			this.gbHidden.Controls.Add(this.btnSearch);
			this.gbHidden.Controls.Add(this.cboDeviceType);
			this.gbHidden.Controls.Add(this.label4);
			this.gbHidden.Controls.Add(this.txtSearch);
			this.gbHidden.Location = new System.Drawing.Point(922, 121);
			this.gbHidden.Name = "gbHidden";
			this.gbHidden.Size = new System.Drawing.Size(24, 44);
			this.gbHidden.TabIndex = 70;
			this.gbHidden.TabStop = false;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(16, 20);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(70, 13);
			this.label2.TabIndex = 2;
			this.label2.Text = "Device Type:";
			// 
			// frmAvailableDeviceList
			// 
			this.BackColor = System.Drawing.Color.White;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(643, 499);
			this.Controls.Add(this.lnkHelp);
			this.Controls.Add(this.gbHidden);
			this.Controls.Add(this.gbSelectDevice);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.lblHeader);
			this.Controls.Add(this.btnDelete);
			this.Controls.Add(this.btnExport);
			this.Controls.Add(this.btnImport);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnAddToAllowedList);
			this.Controls.Add(this.grpAllowedlistofGroups);
			this.Controls.Add(this.PBURL);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmAvailableDeviceList";
			this.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Available Device List";
			this.Activated += new System.EventHandler(this.frmAvailableDeviceList_Activated);
			this.Load += new System.EventHandler(this.frmAvailableDeviceList_Load);
			this.grpAllowedlistofGroups.ResumeLayout(false);
			this.grpAllowedlistofGroups.PerformLayout();
			this.gbSelectDevice.ResumeLayout(false);
			this.gbSelectDevice.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.PBURL)).EndInit();
			this.gbHidden.ResumeLayout(false);
			this.gbHidden.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		internal System.Windows.Forms.LinkLabel lnkHelp;
		private System.Windows.Forms.GroupBox grpAllowedlistofGroups;
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.PictureBox PBURL;
		internal System.Windows.Forms.Button btnCancel;
		internal System.Windows.Forms.Button btnAddToAllowedList;
		internal System.Windows.Forms.Button btnDelete;
		internal System.Windows.Forms.Button btnExport;
		internal System.Windows.Forms.Button btnImport;
		internal System.Windows.Forms.Label label1;
		internal System.Windows.Forms.Label lblHeader;
		private System.Windows.Forms.OpenFileDialog ofdBrowse;
		private System.Windows.Forms.SaveFileDialog sfdDialog;
		private System.Windows.Forms.Label lblGroupCompValue;
		/// <summary>
		/// Shows the current model's rows; its Tag values carry the device-list IDs used by Add and
		/// Delete.
		/// </summary>
		internal ListViewSorter.MyListView lvwDevices;
		private System.Windows.Forms.TextBox txtSearch;
		private System.Windows.Forms.ComboBox cboDeviceType;
		/// <summary>
		/// DropDownList style means SelectedItem can only be one of the items loadUSBDetails added.
		/// </summary>
		private System.Windows.Forms.ComboBox cboDeviceName;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label3;
		/// <summary>
		/// Placed outside the client area and hidden in Load; it holds the device-type and search
		/// controls.
		/// </summary>
		private System.Windows.Forms.GroupBox gbHidden;
		private System.Windows.Forms.GroupBox gbSelectDevice;
		internal System.Windows.Forms.Button btnClear;
		internal System.Windows.Forms.Button btnSearch;
		private System.Windows.Forms.CheckBox chkAll;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.RadioButton rbSerialNumber;
		private System.Windows.Forms.RadioButton rbProductID;
		private System.Windows.Forms.Label lblStatus;
		internal System.Windows.Forms.ColumnHeader clnProductId;
		private System.Windows.Forms.ColumnHeader clnComputer;
		private System.Windows.Forms.ColumnHeader clnLastConnected;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label lblDeviceName;
		private System.Windows.Forms.Label label7;
		private Label label8;
	}
}
