/*
 * Lets an operator copy chosen setting categories from one source group onto one or more
 * destination groups. On load the form fills a fixed settings checklist and loads the groups once
 * through getGroups, showing them in both the source list and the destination checklist. The
 * enabled state of btnCopy doubles as a pending-work flag: selecting a source or checking a
 * destination turns it on, a finished copy turns it off, and closing and OK both read it.
 * btnCopy_Click runs the copy for every destination and setting pair and pushes refreshed data for
 * each setting. While it runs, a progress panel is shown and checkInput keeps the UI responsive.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;


namespace VeldeRel
{
    /// <summary>
    /// Public class frmCopy
    /// </summary>
    public partial class frmCopy : System.Windows.Forms.Form
    {
        #region "Global Variables"
        // Database connection
        private EvnoLor.ExecuteQueries objDb;

        /// <summary>
        /// Source group id set by the caller before the form loads. When it is above zero,
        /// fillSetting pre-checks URL Filter and fillSourceAndDestination pre-selects the group
        /// whose id matches.
        /// </summary>
        public int m_intSourceGroup;
        /// <summary>
        /// Shared schSettings instance, used only to read the category count for the Download
        /// Filter case; the copy itself runs on a separate local instance in btnCopy_Click.
        /// </summary>
        public schSettings m_objSch = new schSettings();
        #endregion

        public frmCopy()
        {
            InitializeComponent();
        }

        #region "Private Methods"

        /// <summary>
        /// Win32 GetInputState reports whether mouse or keyboard messages are waiting in the
        /// calling thread's queue.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32", SetLastError = true, CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        private static extern int GetInputState();

        /// <summary>
        /// check user input
        /// </summary>
        public bool checkInput()
        {
            try
            {
                // Returns false without pumping when no input is pending, so the copy loop calls
                // DoEvents only when the user has actually clicked or typed.
                if (GetInputState() == 0)
                {
                    return false;
                }

                // Processes the pending messages so the form can repaint and react while
                // btnCopy_Click runs its long loop on the UI thread.
                Application.DoEvents();

                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private void frmCopy_Load(object sender, System.EventArgs e)
        {
            try 
            {
                fillSetting();
                fillSourceAndDestination();

                // Copying starts disabled, so nothing counts as pending until the user selects a
                // source or checks a destination; frmCopy_FormClosing and btnOK_Click both rely on
                // this flag.
                btnCopy.Enabled = false;
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(ex.HResult + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
                MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            
            }
        }


        /// <summary>
        /// Fill the setting
        /// </summary>
        private void fillSetting() 
        {
            ListViewItem objLvwItem = null;
            
            try
            {
                // Each item's Tag is the setting code that btnCopy_Click passes to CopySetting and
                // switches on; the codes are 1 to 4 and 6 to 9, with no 5. The second constructor
                // argument is an index into ilsTree.
                objLvwItem = new ListViewItem("Internet Settings", 3);
                objLvwItem.Tag = 1;
                this.lvwSetting.Items.Add(objLvwItem);

                objLvwItem = new ListViewItem("URL Filter", 5);
                objLvwItem.Tag = 2;
                // URL Filter is the only pre-checked setting, and only when a source group was
                // passed in through m_intSourceGroup.
                if (m_intSourceGroup > 0)
                {
                    objLvwItem.Checked = true;
                }
                this.lvwSetting.Items.Add(objLvwItem);


                objLvwItem = new ListViewItem("App Blocker", 6);
                objLvwItem.Tag = 3;
                this.lvwSetting.Items.Add(objLvwItem);

                objLvwItem = new ListViewItem("Port Filter", 12);
                objLvwItem.Tag = 4;
                this.lvwSetting.Items.Add(objLvwItem);


                objLvwItem = new ListViewItem("Download Filter", 14);
                objLvwItem.Tag = 6;
                this.lvwSetting.Items.Add(objLvwItem);
            
                objLvwItem = new ListViewItem("Bypass Application", 13);
                objLvwItem.Tag = 7;
                this.lvwSetting.Items.Add(objLvwItem);
                
                // Category Filtering is offered only while BCAddin.getContentFilterDaysLeft is
                // positive and the registry flag reads "1". Otherwise the list has seven items and
                // tag 8 can never reach the copy loop.
                if(BCAddin.getContentFilterDaysLeft() > 0 && registry.GetCFActive() == "1")
                {
                objLvwItem = new ListViewItem("Category Filtering", 16);
                objLvwItem.Tag = 8;
                this.lvwSetting.Items.Add(objLvwItem);
                }

                objLvwItem = new ListViewItem("HTTPS Settings", 17);
                objLvwItem.Tag = 9;
                this.lvwSetting.Items.Add(objLvwItem);
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(ex.HResult + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
                throw ex;
            }
            finally
            {
                objLvwItem = null;
            }
        }

        /// <summary>
        /// Loads all groups of the given type into a DataTable. Role 0 uses GROUP_GET_ALL; any
        /// other role also passes its operator id to GROUP_GET_ALL_OPERATOR. A new query object is
        /// created per call and dropped in finally. Errors are logged and rethrown, so
        /// fillSourceAndDestination and then frmCopy_Load report them.
        /// </summary>
        public DataTable getGroups(int intGroupType)
        {
            DataTable dt = new DataTable();
            obviTor cwdt;

           try   
           { 
                if (BCAddin.intBCOperatorRole == 0)
                {
                    this.objDb = new EvnoLor.ExecuteQueries();
                    cwdt = new obviTor();
                    cwdt.InsertParam("@GROUP_TYPE", Convert.ToString(intGroupType));

                    dt = this.objDb.SearchStoredProcedureDataTable("GROUP_GET_ALL", cwdt);
                }
                else
                {
                    this.objDb = new EvnoLor.ExecuteQueries();
                    cwdt = new obviTor();
                    cwdt.InsertParam("@GROUP_TYPE", Convert.ToString(intGroupType));
                    cwdt.InsertParam("@OPERATOR_ID", Convert.ToString(BCAddin.intBCOperatorId));
                    dt = this.objDb.SearchStoredProcedureDataTable("GROUP_GET_ALL_OPERATOR", cwdt);
                }
           }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(ex.HResult + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
                throw ex;
            }
            finally
            {
                this.objDb = null;
                cwdt = null;
            }
            return dt;
        }
       
        /// <summary>
        /// Fill the source and destination group
        /// </summary>
        private void fillSourceAndDestination() 
        {
            DataTable dt = new DataTable();  
            ListViewItem objLvwItem = null, objLvwItem2 = null;;

            try
            {
                // The groups are fetched once and used for both lists, so source and destination
                // always show the same set.
                dt = getGroups(BCAddin.intConsoleGroupType);

                if (dt != null)
                {
                    int intGroupId;
                    string strGroupName;

                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        intGroupId = Convert.ToInt32(dt.Rows[i]["GROUP_ID"]);
                        strGroupName = dt.Rows[i]["GROUP_NAME"].ToString();

                        // Group 1 for type 0, or group 2 for any other type, gets image 11 (keyed
                        // root16.png) instead of image 2. The same rule is repeated below for the
                        // destination item.
                        if (BCAddin.intConsoleGroupType == 0)
                        {
                            if (intGroupId != 1)
                            {
                                objLvwItem = new ListViewItem(strGroupName, 2);
                            }
                            else
                            {
                                objLvwItem = new ListViewItem(strGroupName, 11);
                            }
                        }
                        else
                        {
                            if (intGroupId != 2)
                            {
                                objLvwItem = new ListViewItem(strGroupName, 2);
                            }
                            else
                            {
                                objLvwItem = new ListViewItem(strGroupName, 11);
                            }
                        }
                        
                        objLvwItem.Tag = intGroupId;
                        // Only a positive id that matches a loaded group is pre-selected; zero or
                        // an unmatched id leaves the source unselected for the user to pick.
                        if (m_intSourceGroup > 0 && intGroupId == m_intSourceGroup)
                        {
                            objLvwItem.Selected = true;
                            objLvwItem.Focused = true;
                            lvwSource.Select();
                        }
                        this.lvwSource.Items.Add(objLvwItem);
           
                        // A second ListViewItem is built for the destination list, because one
                        // ListViewItem cannot belong to two ListView controls at once.
                        if (BCAddin.intConsoleGroupType == 0)
                        {
                            if (intGroupId != 1)
                            {
                                objLvwItem2 = new ListViewItem(strGroupName, 2);
                            }
                            else
                            {
                                objLvwItem2 = new ListViewItem(strGroupName, 11);
                            }
                        }
                        else
                        {
                            if (intGroupId != 2)
                            {
                                objLvwItem2 = new ListViewItem(strGroupName, 2);
                            }
                            else
                            {
                                objLvwItem2 = new ListViewItem(strGroupName, 11);
                            }
                        }
                        
                        objLvwItem2.Tag = intGroupId;
                        this.lvwDest.Items.Add(objLvwItem2);
                    }
                }

                this.lvwSource.Sort();
                this.lvwDest.Sort();

                // With more than eight rows, the 204-pixel column shrinks to 187 so that it fits
                // next to a vertical scroll bar in the 208-pixel list.
                if (lvwSource.Items.Count > 8)
                {
                    lvwSource.Columns[0].Width = 187;
                }

                if (lvwDest.Items.Count > 8)
                {
                    lvwDest.Columns[0].Width = 187;
                }
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(ex.HResult + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
                throw ex;
            }

            finally
            {
                objLvwItem = null;
                objLvwItem2 = null;
            }
        }


        /// <summary>
        /// Form Closed Event
        /// </summary>
        private void frmCopy_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            try
            {
                // Clears Config.g_frmC once the form has closed.
                Config.g_frmC = null;
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(ex.HResult + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
                throw ex;
            }
        }

        private void frmCopy_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            try
            {
                // A still-enabled Copy button means a source or destination was chosen but not yet
                // copied, so the user is asked to confirm, and answering No cancels the close.
                // After a successful copy the button is disabled and the form closes without
                // asking.
                if (btnCopy.Enabled == true)
                {
                    System.Windows.Forms.DialogResult dlgResult;
                    dlgResult = MessageBox.Show("Are you sure you want to quit without copying the settings?", "BrowseControl", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dlgResult == DialogResult.No)
                    {
                        e.Cancel = true;
                    }
                }
            }
            catch (Exception ex)
            {

                BCAddin.SendLogToConsole(ex.HResult + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
                MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
        
        /// <summary>
        /// Copy the setting per Group
        /// </summary>
        private void btnCopy_Click(object sender, System.EventArgs e)
        {
            // Validates the three selections, then for each checked destination copies each
            // checked setting from the source and sends that destination's refreshed data.
            // Example: two destinations and three settings give six CopySetting calls and a
            // progress bar maximum of 2. On an exception the panels are restored and btnCopy stays
            // enabled; destinations already processed keep their copied settings.
            schSettings objSch = null;
            int intSourceGroupId = 0;
            int iCategoryCnt = 0;
            
            try
            {
                objSch = new schSettings();

                // Each failed check shows a message, focuses the list that needs fixing and
                // returns before any UI is locked. btnCopy stays enabled, so btnOK_Click keeps the
                // form open.
                if (lvwSource.SelectedItems.Count == 0)
                {
                    MessageBox.Show("Please select the source group.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    lvwSource.Focus();
                    return;
                }

                if (lvwSetting.CheckedItems.Count == 0)
                {
                    MessageBox.Show("Please select the setting to copy.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    lvwSetting.Focus();
                    return;
                }
                if (lvwDest.CheckedItems.Count == 0)
                {
                    MessageBox.Show("Please select the destination group(s).", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    lvwDest.Focus();
                    return;
                }

                // Disables the whole main panel so lists and buttons cannot change mid-copy while
                // checkInput pumps messages. The explicit Update calls paint the loading panel at
                // once, because the loop blocks normal painting.
                pnlCopy.Enabled = false;

                pnlLoading.Visible = true;

                pbrCopy.Update();
                lblValue.Update();
                lblCopying.Update();
                this.pnlLoading.Update();

                pbrCopy.Minimum = 0;
                // Progress counts destinations, not individual setting copies, and this overrides
                // the designer maximum of 20.
                pbrCopy.Maximum = lvwDest.CheckedItems.Count;
                pbrCopy.Value = pbrCopy.Minimum;
               
                intSourceGroupId = Convert.ToInt32(lvwSource.SelectedItems[0].Tag);
                foreach (ListViewItem objLvwDest in lvwDest.CheckedItems)
                {
                    foreach (ListViewItem objEmailSetting in lvwSetting.CheckedItems)
                    {
                        // lvwDest_ItemCheck and lvwSource_SelectedIndexChanged both keep the
                        // current source group unchecked in the destination list, so source and
                        // destination ids differ here.
                        objSch.CopySetting(Convert.ToInt32(objEmailSetting.Tag), intSourceGroupId, Convert.ToInt32(objLvwDest.Tag), BCAddin.intConsoleGroupType);

                        // After the database copy, the tag selects which refreshed data is built
                        // for the destination and passed to BCAddin.SendMessageToConsole. Tags 1
                        // and 3 each send two messages; every other listed tag sends one.
                        if (Convert.ToInt32(objEmailSetting.Tag) == 1)
                        {
                            BCAddin.SendMessageToConsole(BCDataProcess.getScheduleData(objLvwDest.Tag.ToString(), "0", BCAddin.intConsoleGroupType, 0, "", 0));
                            BCAddin.SendMessageToConsole(BCDataProcess.getMessageSettingsData(objLvwDest.Tag.ToString(), "0", BCAddin.intConsoleGroupType, ""));
                        }
                        else if (Convert.ToInt32(objEmailSetting.Tag) == 2)
                        {
                            BCAddin.SendMessageToConsole(BCDataProcess.getCommandData(objLvwDest.Tag.ToString(), "0", "URL", BCAddin.intConsoleGroupType, ""));
                        }
                        else if (Convert.ToInt32(objEmailSetting.Tag) == 3)
                        {
                            BCAddin.SendMessageToConsole(BCDataProcess.getBlockedProgramListData(objLvwDest.Tag.ToString(), "0", BCAddin.intConsoleGroupType, ""));
                            BCAddin.SendMessageToConsole(BCDataProcess.getAppScheduleData(objLvwDest.Tag.ToString(), 0, BCAddin.intConsoleGroupType, 0, ""));
                        }
                        else if (Convert.ToInt32(objEmailSetting.Tag) == 4)
                        {
                            BCAddin.SendMessageToConsole(BCDataProcess.getPortSettingsData(objLvwDest.Tag.ToString(), "0", BCAddin.intConsoleGroupType, ""));
                        }
                        else if (Convert.ToInt32(objEmailSetting.Tag) == 6)
                        {
                            // Download Filter data needs the destination's category count, which
                            // is read through m_objSch before the data is built.
                            iCategoryCnt = m_objSch.GetCategoryCount(objLvwDest.Tag.ToString());
                            BCAddin.SendMessageToConsole(BCDataProcess.getDownloadFilterData(objLvwDest.Tag.ToString(), "0", BCAddin.intConsoleGroupType, "", iCategoryCnt));
                        }
                        else if (Convert.ToInt32(objEmailSetting.Tag) == 7)
                        {
                            BCAddin.SendMessageToConsole(BCDataProcess.getByPassExeSettingsData(objLvwDest.Tag.ToString(), "0", BCAddin.intConsoleGroupType, ""));
                        }
                        else if (Convert.ToInt32(objEmailSetting.Tag) == 8)
                        {
                            BCAddin.SendMessageToConsole(BCDataProcess.getCategoryFilterData(objLvwDest.Tag.ToString(), "0", BCAddin.intConsoleGroupType, ""));
                        }
                        else if (Convert.ToInt32(objEmailSetting.Tag) == 9)
                        {
                            BCAddin.SendMessageToConsole(BCDataProcess.getHTTPSFilteringData(objLvwDest.Tag.ToString(), "0", BCAddin.intConsoleGroupType, ""));
                        }                        
                        // Gives queued input a chance after every single setting copy, not just
                        // after each destination.
                        checkInput();
                    }

                    pbrCopy.Value += 1;
                    // Integer percentage of destinations done. With three destinations it shows
                    // 33%, 66%, then 100%, since 1*100/3 truncates to 33.
                    lblValue.Text = Convert.ToInt32(pbrCopy.Value * 100 / pbrCopy.Maximum) + "%";
                    lblCopying.Update();
                    pbrCopy.Update();
                    lblValue.Update();
                    checkInput();
                }
                pbrCopy.Value = pbrCopy.Maximum;


                MessageBox.Show("Settings successfully copied.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                BCAddin.SendLogToConsole("UTY: Settings are copied in copy group settings.", 1, true);
                pnlLoading.Visible = false;
                pnlCopy.Enabled = true;
                // Disabling Copy marks the work as done, which lets btnOK_Click close the form and
                // skips the quit prompt in frmCopy_FormClosing.
                btnCopy.Enabled = false;
            }

            catch (Exception ex)
            {
                // Restores the form after a failure. btnCopy is left enabled so the copy can be
                // retried.
                this.pnlLoading.Visible = false;
                pnlCopy.Enabled = true;

                BCAddin.SendLogToConsole(ex.HResult + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
                MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                objSch = null;
            }
        }


        /// <summary>
        /// Check or uncheck the destination group by source group
        /// </summary>
        private void lvwSource_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                // An empty selection is ignored, so clearing the source leaves the destination
                // checks and btnCopy as they are. Any real selection counts as pending work and
                // enables Copy.
                if (lvwSource.SelectedItems.Count > 0)
                {
                    int intSource;
                    foreach (ListViewItem iLvi in lvwSource.Items)
                    {
                        // Resets every source item except the one tagged 1 to image 2, then gives
                        // the selected one image 9 (keyed folder_open16_2.png), so only the
                        // current source shows that image.
                        if (Convert.ToInt32(iLvi.Tag) != 1)
                        {
                            iLvi.ImageIndex = 2;
                        }

                    }
                    if (Convert.ToInt32(lvwSource.SelectedItems[0].Tag) != 1)
                    {
                        lvwSource.SelectedItems[0].ImageIndex = 9;
                    }
                    intSource = Convert.ToInt32(lvwSource.SelectedItems[0].Tag);
                    // A destination that is now the source gets unchecked, which keeps a group
                    // from being copied onto itself. The uncheck raises lvwDest_ItemCheck, which
                    // also clears chKAll.
                    foreach (ListViewItem liDest in lvwDest.CheckedItems)
                    {
                        if (Convert.ToInt32(liDest.Tag) == intSource)
                        {
                            liDest.Checked = false;
                        }
                    }
                    btnCopy.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(ex.HResult + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
                MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }


        /// <summary>
        /// Check item in item list if item is checked
        /// </summary>
        private void lvwDest_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
        {
            try
            {
                // NewValue 0 is CheckState.Unchecked, so unchecking any destination clears chKAll.
                // Setting Checked in code raises neither MouseUp nor KeyUp, so this does not
                // uncheck the other destinations.
                if (Convert.ToInt32(e.NewValue) == 0)
                {
                    this.chKAll.Checked = false;
                }
                if (lvwSource.SelectedItems.Count > 0)
                {
                    // Vetoes checking the group that is currently the source by forcing the new
                    // state to Unchecked; this also catches items checked in bulk through chKAll.
                    // Checking any other destination enables Copy. With no source selected nothing
                    // is vetoed and Copy stays as it was.
                    if (Convert.ToInt32(lvwDest.Items[e.Index].Tag) == Convert.ToInt32(lvwSource.SelectedItems[0].Tag))
                    {
                        e.NewValue = CheckState.Unchecked;
                    }
                    else
                    {
                        btnCopy.Enabled = true;
                    }
                }
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(ex.HResult + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
                MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }



        /// <summary>
        /// Link Label Help Clilck Event
        /// </summary>
        private void lnkHelp_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            Point loc = this.Location;
            // Positions the help relative to the link, using the form position plus the link
            // position moved 2 pixels left and 18 down, and passes this form along.
            func.showHelp(loc.X + lnkHelp.Location.X - 2, this.Location.Y + lnkHelp.Location.Y + 18, this);
        }

        /// <summary>
        /// Button OK Click Event
        /// </summary>
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Any pending work is copied first. The second check closes the form only if that
                // copy succeeded or nothing was pending, so a failed validation or an exception
                // keeps the form open with btnCopy still enabled.
                if (btnCopy.Enabled == true)
                {
                    btnCopy_Click(sender, e);
                }
                if (btnCopy.Enabled == false)
                {
                    Close();
                }
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(ex.HResult + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
                throw ex;
            }
        }

        /// <summary>
        /// List View Setting Item Check Event
        /// </summary>
        private void lvwSetting_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
        {
        }
        
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(ex.HResult + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
                throw ex;            
            }
        }

        private void frmCopy_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // KeyPreview is on in the designer, so Escape reaches this handler even when a
                // child control has focus. Closing still goes through frmCopy_FormClosing and its
                // prompt.
                if (e.KeyCode == Keys.Escape)
                {
                    Close();
                }
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(ex.HResult + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
                throw ex;
            }
        }

        private void ChkAllSettings_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                // Tab is ignored, so tabbing onto or away from the box does not rewrite the list.
                // Any other key release copies the box's current Checked state to every setting
                // item.
                if (e.KeyValue != (int)Keys.Tab)
                {
                    if (this.ChkAllSettings.Checked == true)
                    {
                        foreach (ListViewItem objLvi in lvwSetting.Items)
                        {
                            objLvi.Checked = true;
                        }
                    }
                    else
                    {
                        foreach (ListViewItem objLvi in lvwSetting.Items)
                        {
                            objLvi.Checked = false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(ex.HResult + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
                MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void ChkAllSettings_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                // On mouse release, copies the box's current Checked state to every setting item.
                if (this.ChkAllSettings.Checked == true)
                {
                    foreach (ListViewItem objLvi in lvwSetting.Items)
                    {
                        objLvi.Checked = true;
                    }
                }
                else
                {
                    foreach (ListViewItem objLvi in lvwSetting.Items)
                    {
                        objLvi.Checked = false;
                    }
                }
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(ex.HResult + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
                MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void chKAll_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyValue != (int)Keys.Tab)
                {
                    // Same as for the settings, but for destinations. Checking every item raises
                    // lvwDest_ItemCheck once per item, which keeps the source group unchecked and
                    // enables Copy.
                    if (this.chKAll.Checked == true)
                    {
                        foreach (ListViewItem objLvi in lvwDest.Items)
                        {
                            objLvi.Checked = true;
                        }
                    }
                    else
                    {
                        foreach (ListViewItem objLvi in lvwDest.Items)
                        {
                            objLvi.Checked = false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(ex.HResult + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
                MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void chKAll_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                // Mouse counterpart of chKAll_KeyUp, with the same effect on lvwDest, including
                // the source veto in lvwDest_ItemCheck.
                if (this.chKAll.Checked == true)
                {
                    foreach (ListViewItem objLvi in lvwDest.Items)
                    {
                        objLvi.Checked = true;
                    }
                }
                else
                {
                    foreach (ListViewItem objLvi in lvwDest.Items)
                    {
                        objLvi.Checked = false;
                    }
                }
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(ex.HResult + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
                MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        #endregion
    }
}
