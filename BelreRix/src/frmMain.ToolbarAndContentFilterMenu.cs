/*
 * Handles the main form's toolbar buttons, reports which application mode is active, reacts to
 * switching between the computer and user tabs, and sets the state of the content filter menu
 * item. The add, rename and delete handlers share one permission gate: an operator with ID 0 or a
 * type other than 1 always proceeds, while a type-1 operator needs a non-zero intCreateGroup and a
 * tree node whose image index is not 5 or 6. Switching tabs refreshes the status bar with
 * getSolution, selects the top node of the visible tree, sends that node to the plugins, rebuilds
 * the menus and resets the list view columns. SetCF runs SetContentFilterMenuItem on the UI thread
 * of Config.g_frmMain, which walks the main panel's child panels and sets the mnuCategoryFilter
 * item on each panel whose Tag is 1. Every handler logs exceptions through clsLogToFile, and most
 * also show the message in a dialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BelreRix
{
public partial class frmMain : System.Windows.Forms.Form
{
    #region "Toolstrip events"

    /// <summary>
    /// Starts adding a group through addNewGroup once the operator permission gate passes. A type-1
    /// operator with intCreateGroup of 0 gets a silent return with no message.
    /// </summary>
    private void toolAddNew_Click(System.Object sender, System.EventArgs e)
    {
        try {
            // Operator ID 0 skips every permission check and goes straight to addNewGroup; so does
            // any operator type other than 1.
            if (OperatorConfig.MainOperations.g_intOperatorID != 0)
            {
                if (OperatorConfig.MainOperations.g_intOperatorType == 1)
                {
                    // For a type-1 operator, intCreateGroup also gates rename and delete, so one
                    // flag controls all three toolbar actions.
                    if (OperatorConfig.CWOperations.intCreateGroup == 0)
                    {
                        return;
                    }
                    // Only the computer tree and the user tree are checked. If any other control
                    // has focus, a type-1 operator's click does nothing, while other operators
                    // still reach addNewGroup.
                    if (this.ActiveControl.Name == "trePC")
                    {
                        // Nodes with image index 5 or 6 are refused for type-1 operators only.
                        // Both comparisons use the non-short-circuit operator, so both are
                        // evaluated.
                        if (trePC.SelectedNode.ImageIndex == 5 | trePC.SelectedNode.ImageIndex == 6) return;
                        addNewGroup();
                    }
                    else if (this.ActiveControl.Name == "treUser")
                    {
                        if (treUser.SelectedNode.ImageIndex == 5 | treUser.SelectedNode.ImageIndex == 6) return;
                        addNewGroup();
                    }
                } else {
                    addNewGroup();
                }
            } else {
                addNewGroup();
            }

        } catch(Exception ex) {
            clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }
    }

    /// <summary>
    /// Renames the selected group through editAGroup behind the same gate as add. Unlike add, the
    /// handler recognises one specific HRESULT and refreshes the console when it appears.
    /// </summary>
    private void toolRename_Click(System.Object sender, System.EventArgs e)
    {
        try {
            if (OperatorConfig.MainOperations.g_intOperatorID != 0)
            {
                if (OperatorConfig.MainOperations.g_intOperatorType == 1)
                {
                    if (OperatorConfig.CWOperations.intCreateGroup == 0)
                    {
                        return;
                    }
                    if (this.ActiveControl.Name == "trePC")
                    {
                        if (trePC.SelectedNode.ImageIndex == 5 | trePC.SelectedNode.ImageIndex == 6) return;
                        editAGroup();
                    }
                    else if (this.ActiveControl.Name == "treUser")
                    {
                        if (treUser.SelectedNode.ImageIndex == 5 | treUser.SelectedNode.ImageIndex == 6) return;
                        editAGroup();
                    }
                } else {
                    editAGroup();
                }
            } else {
                editAGroup();
            }
        } 
        catch(Exception ex) {
            clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            // When the HRESULT matches this value, the user is told the item was removed and
            // menuRefresh reloads the console. Any other failure shows the raw exception message.
            if (System.Runtime.InteropServices.Marshal.GetHRForException(ex) == -2147467262)
            {
                MessageBox.Show("The group/computer you are trying to access is removed. Press OK to refresh the console.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                menuRefresh();
            } else {
                MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }

    /// <summary>
    /// Deletes the selected group through delAGroup, using the same permission gate and the same
    /// removed-item recovery as rename.
    /// </summary>
    private void toolDelete_Click(System.Object sender, System.EventArgs e)
    {
        try {
            if (OperatorConfig.MainOperations.g_intOperatorID != 0)
            {
                if (OperatorConfig.MainOperations.g_intOperatorType == 1)
                {
                    if (OperatorConfig.CWOperations.intCreateGroup == 0)
                    {
                        return;
                    }
                    if (this.ActiveControl.Name == "trePC")
                    {
                        if (trePC.SelectedNode.ImageIndex == 5 | trePC.SelectedNode.ImageIndex == 6) return;
                        delAGroup();
                    }
                    else if (this.ActiveControl.Name == "treUser")
                    {
                        if (treUser.SelectedNode.ImageIndex == 5 | treUser.SelectedNode.ImageIndex == 6 ) return;
                        delAGroup();
                    }
                } else {
                    delAGroup();
                }
            } else {
                delAGroup();
            }
        } catch(Exception ex) {
            clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            if (System.Runtime.InteropServices.Marshal.GetHRForException(ex) == -2147467262)
            {
                MessageBox.Show("The group/computer you are trying to access is removed. Press OK to refresh the console.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                menuRefresh();
            } else {
                MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
   }

    /// <summary>
    /// Refreshes the console while the button is disabled, so it cannot be clicked again until
    /// menuRefresh returns.
    /// </summary>
    private void toolRefresh_Click(System.Object sender, System.EventArgs e)
    {
        try {
            // The finally block re-enables the button, so it ends enabled even when menuRefresh
            // returns false or throws; the enables inside the try and catch are repeated by it.
            this.toolRefresh.Enabled = false;
            if (menuRefresh())
                this.toolRefresh.Enabled = true;
        } catch(Exception ex) { 
            clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
            this.toolRefresh.Enabled = true;
        } finally {
            this.toolRefresh.Enabled = true;
        }
    }
    #endregion

    #region "Content Filter sub routines"
    /// <summary>
    /// Turns a plugin number into a solution index using the same numbering as getSolution. For
    /// example, plugin 3 gives 0 and plugin 4 gives 3.
    /// </summary>
    public int getSolutionIndex(int intPlugin)
    {
        int intNum = -1;
        try {

            // Only the values 1 to 4 are mapped. Any other plugin number leaves intNum at -1,
            // which callers get as "no matching solution".
            switch (intPlugin) {
                case 1:
                    intNum = 1;
                    break;
                case 2:
                    intNum = 2;
                    break;
                case 3:
                    intNum = 0;
                    break;
                case 4:
                    intNum = 3;
                    break;
            }    
                        
        } catch(Exception ex) { 
            clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
        }
        // The switch cannot throw, so the catch never changes the result; the value returned is
        // the mapped index or -1.
        return intNum;
    }

    /// <summary>
    /// Returns a code for the first application flag equal to 1, checked in the order AP (0), BC
    /// (1), BR (2), PM (3), or 4 if none is set. For example, with intBC and intPM both 1 the
    /// result is 1, because BC is checked first. tabCW_SelectedIndexChanged_1 passes the result to
    /// StatusDetails.
    /// </summary>
    public int getSolution()
    {
        int intNum = 4;
        int intAddinCount = this.m_PluginManager.AddinCount();
        try {

            //See which application is on
            if (Config.intAP == 1)
            {
                intNum = 0;
            }
            else if (Config.intBC == 1)
            {
                intNum = 1;
            }
            else if (Config.intBR == 1)
            {
                intNum = 2;
            }
            else if (Config.intPM == 1)
            {
                intNum = 3;
            }
            //Numbers don't matter just as long as they are
            //different from 0-3
            else
            {
                // The fallback 4 only has to differ from 0 to 3, the codes of the four flags
                // checked above.
                intNum = 4;
            }
        } catch(Exception ex) { 
            clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        return intNum;
    }
    #endregion

    /// <summary>
    /// Runs when the user switches tabs. Tab 0 is the computer view and every other index is the
    /// user view. The order of steps matters: the status bar, the tree selection and the plugin
    /// notification come first, then SetMenu, showMenuItems and DisableMenuitems work on the new
    /// selection, and finally the list view headers are rewritten.
    /// </summary>
    private void tabCW_SelectedIndexChanged_1(object sender, EventArgs e)
    {
        try
        {
            // Updates the status area with the active application code from getSolution before any
            // per-tab work.
            this.StatusDetails(this.getSolution());

            // Tab 0 relabels the shared move menu item for computers, using image 13, and always
            // disables Import Users, because importing applies only to the user tab.
            if ((this.tabCW.SelectedIndex == 0))
            {
                this.mnuMoveComputersUsers.Text = "Move Computers";
                this.mnuMoveComputersUsers.Image = this.ImgList.Images[13];
                ImportUsersMenuItem.Enabled = false;
                // Focus on the default computers tree
                if (this.trePC.Nodes.Count > 0)
                {
                    // Focus is set before the selection, so the computer tree becomes
                    // ActiveControl; the toolbar handlers read ActiveControl.Name to decide which
                    // tree's node to check.
                    this.trePC.Focus();
                    this.trePC.SelectedNode = this.trePC.TopNode;
                }
                
                if (this.trePC.SelectedNode != null)
                {
                    // The first argument, 0 here and 1 in the user branch, tells the plugins which
                    // tree the node comes from. The node's Tag is converted to an integer and
                    // passed in three positions, and the operator ID, type and the four permission
                    // strings go with it.
                    this.obj.SendtoPlugins(0, Convert.ToInt32(this.trePC.SelectedNode.Tag), Convert.ToInt32(this.trePC.SelectedNode.Tag), this.trePC.SelectedNode.ImageIndex, this.trePC.SelectedNode.Text, Convert.ToInt32(this.trePC.SelectedNode.Tag), this.trePC.SelectedNode.Text, this.trePC, this.treUser, OperatorConfig.MainOperations.g_intOperatorID, OperatorConfig.MainOperations.g_intOperatorType, OperatorConfig.MainOperations.g_strBCPermissions, OperatorConfig.MainOperations.g_strBRPermissions, OperatorConfig.MainOperations.g_strAPPermissions, OperatorConfig.MainOperations.g_strPMPermissions);
                }
            }
            else
            {
                this.mnuMoveComputersUsers.Text = "Move Users";
                this.mnuMoveComputersUsers.Image = this.ImgList.Images[14];
               
                // The result of this chain is that Import Users becomes enabled on the user tab
                // except when a type-1 operator has intImportUsers equal to 0.
                if (OperatorConfig.MainOperations.g_intOperatorID != 0)
                {
                    if (OperatorConfig.MainOperations.g_intOperatorType == 1)
                    {
                        if(OperatorConfig.CWOperations.intImportUsers == 0)
                        {
                            this.ImportUsersMenuItem.Enabled = false;
                        } else {
                            if(this.tabCW.SelectedIndex == 0)
                            {
                                this.ImportUsersMenuItem.Enabled = false;
                            } else {
                                this.ImportUsersMenuItem.Enabled = true;
                            }
                        }
                    } else { 
                        if(this.tabCW.SelectedIndex == 0)
                        {
                            this.ImportUsersMenuItem.Enabled = false;
                        } else {
                            this.ImportUsersMenuItem.Enabled = true;
                        }
                    }
                } else {
                    if(this.tabCW.SelectedIndex == 0)
                    {
                        this.ImportUsersMenuItem.Enabled = false;
                    } else {
                        this.ImportUsersMenuItem.Enabled = true;
                    }
                }
                
                // Focus on the users tree
                if (this.treUser.Nodes.Count > 0)
                {
                    // As with the computer tree, focusing the user tree first makes it
                    // ActiveControl for the toolbar handlers, and the top node becomes the
                    // selection sent to the plugins.
                    this.treUser.Focus();
                    this.treUser.SelectedNode = this.treUser.TopNode;
                }
                
                if (this.treUser.SelectedNode != null)
                {
                    // Same call as in the computer branch, but the leading 1 marks the node as
                    // coming from the user tree.
                    this.obj.SendtoPlugins(1, Convert.ToInt32(this.treUser.SelectedNode.Tag), Convert.ToInt32(this.treUser.SelectedNode.Tag), this.treUser.SelectedNode.ImageIndex, this.treUser.SelectedNode.Text, Convert.ToInt32(this.treUser.SelectedNode.Tag), this.treUser.SelectedNode.Text, this.trePC, this.treUser, OperatorConfig.MainOperations.g_intOperatorID, OperatorConfig.MainOperations.g_intOperatorType, OperatorConfig.MainOperations.g_strBCPermissions, OperatorConfig.MainOperations.g_strBRPermissions, OperatorConfig.MainOperations.g_strAPPermissions, OperatorConfig.MainOperations.g_strPMPermissions);
                }
            }
            
            // Rebuilds the menus for the new tab before the toolbar is shown again, so
            // showMenuItems and DisableMenuitems act on the updated menu state.
            this.SetMenu();
            
            // Show menu items in the toolstrip when selection is refreshed
            this.showMenuItems();
            // Disable menu items in the toolstrip based on image index value 
            // when selection is refreshed
            if(this.trePC.SelectedNode != null)
            {
                // Toolbar items are disabled according to the selected computer node's image
                // index, even when the user tab is active; with no computer node selected, the
                // items stay as showMenuItems left them.
                this.DisableMenuitems(this.trePC.SelectedNode.ImageIndex);
            }
            
            this.lvwPC.Columns[0].Text = "Computer";
            this.lvwPC.Columns[1].Text = "Client Version";
            this.lvwPC.Columns[2].Text = "IP Address";
            this.lvwPC.Columns[3].Text = "Status"; 
            
            // The first three columns get fixed widths and the last one fills what remains minus a
            // 5-pixel margin. For example, a 600-pixel list view gives 600 - (150 + 100 + 150) - 5
            // = 195 for Status.
            lvwPC.Columns[0].Width = 150;
            lvwPC.Columns[1].Width = 100;
            lvwPC.Columns[2].Width = 150;
            //last column width spans the rest of the list view
            lvwPC.Columns[3].Width = lvwPC.Width - (lvwPC.Columns[0].Width + lvwPC.Columns[1].Width + lvwPC.Columns[2].Width)-5;
            //forced end point of column width due to margins
            
            this.lvwUser.Columns[0].Text = "User";
            this.lvwUser.Columns[1].Text = "Computer";
            this.lvwUser.Columns[2].Text = "Status";
            
            // Same rule for the user list: at 500 pixels wide, Status gets 500 - (150 + 150) - 5 =
            // 195. A list view narrower than the fixed columns makes the result negative.
            lvwUser.Columns[0].Width = 150;
            lvwUser.Columns[1].Width = 150;
            lvwUser.Columns[2].Width = lvwUser.Width - (lvwUser.Columns[0].Width + lvwUser.Columns[1].Width)-5;
        }
        catch (System.Threading.ThreadAbortException thex)
        {
            // A thread abort is only logged, with its own prefix and no dialog, so an abort during
            // a tab switch does not open a message box.
            clsLogToFile.WriteFile("Thread Abort Exception: " + System.Runtime.InteropServices.Marshal.GetHRForException(thex) + ": " + thex.Message + Environment.NewLine + thex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
        }
        catch (Exception ex)
        {
            // Any other failure is logged and shown to the user, and the remaining steps of the
            // tab switch are skipped.
            clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }

    /// <summary>
    /// Grays out the mnuCategoryFilter item on every main panel child whose Tag is 1. Only the
    /// colour changes; the item's Enabled state is left as it was.
    /// </summary>
    public void SetContentFilterMenuItemDisabled()
    {
        try 
        { 
            // Each child of flpMainPanel is cast to FlowLayoutPanel by the foreach. A child of any
            // other type throws InvalidCastException, which the catch logs, and the loop stops
            // there.
            foreach (FlowLayoutPanel frm in this.flpMainPanel.Controls)
            {
                if ((frm.Tag != null)) 
                {
                    if (frm.Tag.ToString() != "") 
                    {
                        // A panel tagged 1 holds its menu strip three levels down, as
                        // Controls[0].Controls[1].Controls[0]. SetContentFilterMenuItem reaches it
                        // by the same path, so both methods depend on that layout.
                        if (Convert.ToInt32(frm.Tag) == 1) {
                            ((System.Windows.Forms.MenuStrip)((frm.Controls[0].Controls[1].Controls[0])))
                                .Items["mnuCategoryFilter"].ForeColor = Color.DarkGray;
                        }
                    }
                }
            } 
        } catch(Exception ex) 
        { 
            clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
        }
    }

    /// <summary>
    /// Lets code on any thread update the content filter menu item. The work is sent to the thread
    /// that owns Config.g_frmMain.
    /// </summary>
    public void SetCF()
    {
        try
        {
            if (Config.g_frmMain != null)
            {
                // Wraps SetContentFilterMenuItem in the VisLoading delegate held in
                // delPanelVisible.
                delPanelVisible = new VisLoading(SetContentFilterMenuItem);
                // Control.Invoke runs the delegate on the form's UI thread and blocks until it
                // finishes, so the menu state is set when SetCF returns. An exception from the
                // marshalled call comes back here and is logged.
                Config.g_frmMain.Invoke(delPanelVisible);
            }
        }
        catch (Exception ex)
        {
            clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
        }
    }

    /// <summary>
    /// Sets the enabled state and colour of mnuCategoryFilter from the operator's rights, the
    /// application mode, the content filter status and the selected tree node. Black means enabled
    /// with the filter active; dark gray means still enabled with the filter not active. Mode 0
    /// looks at the computer tree, mode 1 at the user tree, and any other mode disables the item.
    /// In both modes, a selected node with image index 3 or 4 disables the item after the colour is
    /// set.
    /// </summary>
    public void SetContentFilterMenuItem()
    {
        short intMode = 0;
        clsRegistration objReg = null;

        try
        {
            CWPluginManager PlugManager = new CWPluginManager();
            objReg = new clsRegistration();
            // The application mode read here decides which tree's selection is checked in every
            // branch below.
            intMode = Config.g_objOptions.getAppMode();

            // This iterates the panels of the form held in Config.g_frmMain, not necessarily this
            // instance; SetCF invokes it on that form's thread.
            foreach (FlowLayoutPanel frm in Config.g_frmMain.flpMainPanel.Controls)
            {
                if ((frm.Tag != null))
                {
                    if (frm.Tag.ToString() != "")
                    {
                        // Only panels whose Tag converts to 1 have the menu strip with
                        // mnuCategoryFilter; other panels are skipped. An empty Tag is skipped
                        // before Convert.ToInt32, which cannot parse an empty string.
                        if (Convert.ToInt32(frm.Tag) == 1)
                        {
                            // Operator ID 0 goes to the last branch, which applies the mode rules
                            // with no permission check. So does any operator type other than 1, in
                            // the middle branch.
                            if (OperatorConfig.MainOperations.g_intOperatorID != 0)
                            {
                                if (OperatorConfig.MainOperations.g_intOperatorType == 1)
                                {
                                    // A type-1 operator without the intCategoryFilter right gets
                                    // the item disabled, whatever the mode or selection.
                                    if (OperatorConfig.BCOperations.intCategoryFilter == 0)
                                    {
                                        ((System.Windows.Forms.MenuStrip)((frm.Controls[0].Controls[1].Controls[0])))
                                            .Items["mnuCategoryFilter"].Enabled = false;
                                    }
                                    else
                                    {
                                        // Mode 0 uses the computer tree. The item stays enabled
                                        // and only its colour shows whether filtering is on,
                                        // unless the node check below disables it.
                                        if (intMode == 0)
                                        {
                                            // The item is black only when
                                            // Config.g_blnContentFilter is true and GetCFActive
                                            // returns "1"; in every other case it is dark gray but
                                            // still clickable.
                                            if (Config.g_blnContentFilter && objReg.GetCFActive() == "1")
                                            {
                                                ((System.Windows.Forms.MenuStrip)((frm.Controls[0].Controls[1].Controls[0])))
                                                    .Items["mnuCategoryFilter"].Enabled = true;
                                                ((System.Windows.Forms.MenuStrip)((frm.Controls[0].Controls[1].Controls[0])))
                                                    .Items["mnuCategoryFilter"].ForeColor = Color.Black;
                                            }
                                            else
                                            {
                                                ((System.Windows.Forms.MenuStrip)((frm.Controls[0].Controls[1].Controls[0])))
                                                    .Items["mnuCategoryFilter"].Enabled = true;
                                                ((System.Windows.Forms.MenuStrip)((frm.Controls[0].Controls[1].Controls[0])))
                                                    .Items["mnuCategoryFilter"].ForeColor = Color.DarkGray;
                                            }
                                            
                                            // The null check reads the form in Config.g_frmMain,
                                            // while the image index is read from this instance's
                                            // trePC. When the node's image index is 3 or 4, the
                                            // item is disabled after the colour was set.
                                            if (Config.g_frmMain.trePC.SelectedNode != null && (trePC.SelectedNode.ImageIndex == 3 || trePC.SelectedNode.ImageIndex == 4))
                                            {
                                                ((System.Windows.Forms.MenuStrip)((frm.Controls[0].Controls[1].Controls[0])))
                                                    .Items["mnuCategoryFilter"].Enabled = false;
                                            }
                                        }
                                        else if (intMode == 1)
                                        {
                                            // For type-1 operators in mode 1, a selected user node
                                            // with image index 5 or 6 skips the enable and colour
                                            // step, so the item keeps whatever state it had
                                            // before. This line also reads SelectedNode before the
                                            // null check on the next test.
                                            if (!(Config.g_frmMain.treUser.SelectedNode.ImageIndex == 5 || 
                                                  Config.g_frmMain.treUser.SelectedNode.ImageIndex == 6))
                                            {
                                                if (Config.g_blnContentFilter && objReg.GetCFActive() == "1")
                                                {
                                                    ((System.Windows.Forms.MenuStrip)((frm.Controls[0].Controls[1].Controls[0])))
                                                        .Items["mnuCategoryFilter"].Enabled = true;
                                                    ((System.Windows.Forms.MenuStrip)((frm.Controls[0].Controls[1].Controls[0])))
                                                        .Items["mnuCategoryFilter"].ForeColor = Color.Black;
                                                }
                                                else
                                                {
                                                    ((System.Windows.Forms.MenuStrip)((frm.Controls[0].Controls[1].Controls[0])))
                                                        .Items["mnuCategoryFilter"].Enabled = true;
                                                    ((System.Windows.Forms.MenuStrip)((frm.Controls[0].Controls[1].Controls[0])))
                                                        .Items["mnuCategoryFilter"].ForeColor = Color.DarkGray;

                                                }
                                            }

                                            // Worked case: a type-1 operator with the right, mode
                                            // 1, the filter active and a user node with image
                                            // index 4 selected. The item is first set enabled and
                                            // black, then disabled here.
                                            if (Config.g_frmMain.treUser.SelectedNode != null && (Config.g_frmMain.treUser.SelectedNode.ImageIndex == 3 || Config.g_frmMain.treUser.SelectedNode.ImageIndex == 4))
                                            {
                                                ((System.Windows.Forms.MenuStrip)((frm.Controls[0].Controls[1].Controls[0])))
                                                    .Items["mnuCategoryFilter"].Enabled = false;
                                            }
                                        }
                                        else
                                        {
                                            ((System.Windows.Forms.MenuStrip)((frm.Controls[0].Controls[1].Controls[0])))
                                                .Items["mnuCategoryFilter"].Enabled = false;
                                        }
                                    }                                    
                                }
                                else
                                {
                                    // Operators other than type 1 follow the same mode rules as a
                                    // permitted type-1 operator, without the intCategoryFilter
                                    // check or the image 5 or 6 skip in mode 1.
                                    if (intMode == 0)
                                    {
                                        if (Config.g_blnContentFilter && objReg.GetCFActive() == "1")
                                        {
                                            ((System.Windows.Forms.MenuStrip)((frm.Controls[0].Controls[1].Controls[0])))
                                                .Items["mnuCategoryFilter"].Enabled = true;
                                            ((System.Windows.Forms.MenuStrip)((frm.Controls[0].Controls[1].Controls[0])))
                                                .Items["mnuCategoryFilter"].ForeColor = Color.Black;
                                        }
                                        else
                                        {
                                            ((System.Windows.Forms.MenuStrip)((frm.Controls[0].Controls[1].Controls[0])))
                                                .Items["mnuCategoryFilter"].Enabled = true;
                                            ((System.Windows.Forms.MenuStrip)((frm.Controls[0].Controls[1].Controls[0])))
                                                .Items["mnuCategoryFilter"].ForeColor = Color.DarkGray;
                                        }

                                        if (Config.g_frmMain.trePC.SelectedNode != null && (Config.g_frmMain.trePC.SelectedNode.ImageIndex == 3 || Config.g_frmMain.trePC.SelectedNode.ImageIndex == 4))
                                        {
                                            ((System.Windows.Forms.MenuStrip)((frm.Controls[0].Controls[1].Controls[0])))
                                                .Items["mnuCategoryFilter"].Enabled = false;
                                        }
                                    }
                                    else if (intMode == 1)
                                    {
                                        if (Config.g_blnContentFilter && objReg.GetCFActive() == "1")
                                        {
                                            ((System.Windows.Forms.MenuStrip)((frm.Controls[0].Controls[1].Controls[0])))
                                                .Items["mnuCategoryFilter"].Enabled = true;
                                            ((System.Windows.Forms.MenuStrip)((frm.Controls[0].Controls[1].Controls[0])))
                                                .Items["mnuCategoryFilter"].ForeColor = Color.Black;
                                        }
                                        else
                                        {
                                            ((System.Windows.Forms.MenuStrip)((frm.Controls[0].Controls[1].Controls[0])))
                                                .Items["mnuCategoryFilter"].Enabled = true;
                                            ((System.Windows.Forms.MenuStrip)((frm.Controls[0].Controls[1].Controls[0])))
                                                .Items["mnuCategoryFilter"].ForeColor = Color.DarkGray;
                                        }

                                        if (Config.g_frmMain.treUser.SelectedNode != null && (Config.g_frmMain.treUser.SelectedNode.ImageIndex == 3 || Config.g_frmMain.treUser.SelectedNode.ImageIndex == 4))
                                        {
                                            ((System.Windows.Forms.MenuStrip)((frm.Controls[0].Controls[1].Controls[0])))
                                                .Items["mnuCategoryFilter"].Enabled = false;
                                        }
                                    }
                                    else
                                    {
                                        ((System.Windows.Forms.MenuStrip)((frm.Controls[0].Controls[1].Controls[0])))
                                            .Items["mnuCategoryFilter"].Enabled = false;
                                    }
                                }
                            } else
                            {
                                // Operator ID 0 follows the same mode rules as a non-type-1
                                // operator: colour by filter status, then disable for a node with
                                // image index 3 or 4.
                                if (intMode == 0)
                                {
                                    if (Config.g_blnContentFilter && objReg.GetCFActive() == "1")
                                    {
                                        ((System.Windows.Forms.MenuStrip)((frm.Controls[0].Controls[1].Controls[0])))
                                            .Items["mnuCategoryFilter"].Enabled = true;
                                        ((System.Windows.Forms.MenuStrip)((frm.Controls[0].Controls[1].Controls[0])))
                                            .Items["mnuCategoryFilter"].ForeColor = Color.Black;
                                    }
                                    else
                                    {
                                        ((System.Windows.Forms.MenuStrip)((frm.Controls[0].Controls[1].Controls[0])))
                                            .Items["mnuCategoryFilter"].Enabled = true;
                                        ((System.Windows.Forms.MenuStrip)((frm.Controls[0].Controls[1].Controls[0])))
                                            .Items["mnuCategoryFilter"].ForeColor = Color.DarkGray;
                                    }

                                    if (Config.g_frmMain.trePC.SelectedNode != null && (Config.g_frmMain.trePC.SelectedNode.ImageIndex == 3 || Config.g_frmMain.trePC.SelectedNode.ImageIndex == 4))
                                    {
                                        ((System.Windows.Forms.MenuStrip)((frm.Controls[0].Controls[1].Controls[0])))
                                            .Items["mnuCategoryFilter"].Enabled = false;
                                    }
                                }
                                else if (intMode == 1)
                                {
                                    if (Config.g_blnContentFilter && objReg.GetCFActive() == "1")
                                    {
                                        ((System.Windows.Forms.MenuStrip)((frm.Controls[0].Controls[1].Controls[0])))
                                            .Items["mnuCategoryFilter"].Enabled = true;
                                        ((System.Windows.Forms.MenuStrip)((frm.Controls[0].Controls[1].Controls[0])))
                                            .Items["mnuCategoryFilter"].ForeColor = Color.Black;
                                    }
                                    else
                                    {
                                        ((System.Windows.Forms.MenuStrip)((frm.Controls[0].Controls[1].Controls[0])))
                                            .Items["mnuCategoryFilter"].Enabled = true;
                                        ((System.Windows.Forms.MenuStrip)((frm.Controls[0].Controls[1].Controls[0])))
                                            .Items["mnuCategoryFilter"].ForeColor = Color.DarkGray;
                                    }

                                    if (Config.g_frmMain.treUser.SelectedNode != null && (Config.g_frmMain.treUser.SelectedNode.ImageIndex == 3 || Config.g_frmMain.treUser.SelectedNode.ImageIndex == 4))
                                    {
                                        ((System.Windows.Forms.MenuStrip)((frm.Controls[0].Controls[1].Controls[0])))
                                            .Items["mnuCategoryFilter"].Enabled = false;
                                    }
                                }
                                else
                                {
                                    ((System.Windows.Forms.MenuStrip)((frm.Controls[0].Controls[1].Controls[0])))
                                        .Items["mnuCategoryFilter"].Enabled = false;
                                }
                            }
                        }
                        
                    }
                }
            }
        }
        catch (Exception ex)
        {
            clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
        } finally {
            // The registration object is released on every path, including after a logged
            // exception.
            objReg = null;
        }
    }
}
}
