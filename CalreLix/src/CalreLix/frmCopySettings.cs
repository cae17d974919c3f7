/*
 * Lets the user pick one source group, one or more settings and one or more destination groups,
 * then copies each checked setting from the source to each checked destination. On load,
 * fillSetting fills the settings list, and fillSourceAndDestination fills both group lists from a
 * single getGroups query, so source and destination list the same groups. btnCopy.Enabled also
 * acts as a "changes pending" flag. The selection and check handlers turn it on and a finished
 * copy turns it off. FormClosing and btnOK_Click read it to decide whether to prompt or to copy
 * first. m_intSourceGroup must be set before the form loads.
 */
using System;
using System.Windows.Forms;
using CalreLix;
using System.Data;
using EvnoLor;

namespace CalreLix
{
public partial class frmCopySettings : Form
{
    /// <summary>
    /// A value above zero preselects the source row whose GROUP_ID matches and pre-checks the
    /// setting row. Zero or a negative value leaves the source unselected and the setting
    /// unchecked.
    /// </summary>
    public int m_intSourceGroup;
    /// <summary>
    /// Created anew on each getGroups call and nulled in its finally block, so it carries no state
    /// between calls.
    /// </summary>
    ExecuteQueries objDB;

    /// <summary>
    /// Win32 GetInputState returns nonzero when mouse or keyboard input is waiting in this thread's
    /// queue.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("user32", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true, ExactSpelling = true)]
    private static extern int GetInputState();

    public frmCopySettings()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Runs Application.DoEvents only when input is waiting, so the copy loop stays responsive
    /// without pumping messages on every step. It returns whether it pumped; the callers here
    /// ignore the result.
    /// </summary>
    public bool checkInput()
    {
        try
        {
            if (GetInputState() == 0)
            {
                return false;
            }
            System.Windows.Forms.Application.DoEvents();
            return true;
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }
    private void frmCopySettings_Load(object sender, System.EventArgs e)
    {
        try
        {
            fillSetting();
            fillSourceAndDestination();
            // Reset after both lists are filled so the form opens with no pending copy. Any
            // selection or check events raised while filling would otherwise leave the button on
            // and make an immediate close prompt.
            btnCopy.Enabled = false;
        }
        catch (Exception ex)
        {
            // Load errors are logged and shown, not rethrown, so the form still opens with
            // whatever rows were added before the failure.
            BRAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message +
                Environment.NewLine + ex.StackTrace,0,true);
            MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
    }

    private void fillSetting()
    {
        System.Windows.Forms.ListViewItem objLV = null;
        try
        {
            // Image index 13 is the ilsTree entry keyed "URLTrackSCH3.png". The Tag holds the
            // enumSettings value that btnCopy_Click passes to CopySetting and compares against
            // TRACK_SCHEDULE.
            objLV = new System.Windows.Forms.ListViewItem("Tracking Scheduler", 13);
            objLV.Tag = (int)enumSettings.TRACK_SCHEDULE;
            // When the caller preset a source group, the only setting is pre-checked, so the user
            // only has to tick destinations.
            if (m_intSourceGroup > 0)
            {
                objLV.Checked = true;
            }
            this.lvwSetting.Items.Add(objLV);

        }
        catch (Exception ex)
        {
            BRAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message +
                Environment.NewLine + ex.StackTrace,0,true);
            throw ex;
        }
        finally
        {
            objLV = null;
        }
    }

    /// <summary>
    /// Admin operators get every group of the given type through GROUP_GET_ALL. Any other role
    /// passes its own operator id to GROUP_GET_ALL_OPERATOR. Both parameters are sent as strings.
    /// Errors are logged and rethrown to the caller.
    /// </summary>
    public DataTable getGroups(int intGroupType)
    {
        DataTable objDT = new DataTable();
        obviTor objInput;
        try
        {
            if (BRAddin.intBROperatorRole == (int)BROPERATORROLE.CWI_BR_ADMIN)
            {
                objDB = new ExecuteQueries();
                objInput = new obviTor();
                objInput.InsertParam("@GROUP_TYPE", Convert.ToString(intGroupType));         
                objDT = objDB.SearchStoredProcedureDataTable("GROUP_GET_ALL", objInput);
            }
            else
            {
                objDB = new ExecuteQueries();
                objInput = new obviTor();
                objInput.InsertParam("@GROUP_TYPE", Convert.ToString(intGroupType));
                objInput.InsertParam("@OPERATOR_ID", Convert.ToString(BRAddin.intBROperatorId));
                objDT = objDB.SearchStoredProcedureDataTable("GROUP_GET_ALL_OPERATOR", objInput);
            }
        }
        catch (Exception ex)
        {
            BRAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message +
                Environment.NewLine + ex.StackTrace,0,true);
            throw ex;
        }
        finally
        {
            objDB = null;
            objInput = null;
        }
        return objDT;
    }

    /// <summary>
    /// Each returned row yields two separate ListViewItems, one for each list, because a
    /// ListViewItem can belong to only one ListView. Both carry GROUP_ID as an int Tag, which every
    /// handler below compares.
    /// </summary>
    private void fillSourceAndDestination()
    {
        DataTable objDt = new DataTable();
        int i;
        int intTag;
        string m_strName;

        System.Windows.Forms.ListViewItem objLVSource = null;
        System.Windows.Forms.ListViewItem objLVDest = null;
        try
        {
            objDt = getGroups(BRAddin.intConsoleGroupType);

            if (objDt != null)
            {
                for (i = 0; i < objDt.Rows.Count; i++)
                {
                    intTag = Convert.ToInt32(objDt.Rows[i]["GROUP_ID"]);
                    m_strName = objDt.Rows[i]["GROUP_NAME"].ToString();

                    // The default group gets image 11 and any other group gets image 2. For
                    // browsing groups the default is BADMINGROUPTYPE.EVERYONE; for other group
                    // types it is SGROUPTYPE.EXCLUDE_DEFAULT_GROUP_TYPE.
                    if (BRAddin.intConsoleGroupType == (int)CONSOLEGROUPTYPE.BROWSING_GROUP)
                    {
                        if (intTag == (int)BADMINGROUPTYPE.EVERYONE)
                        {
                            objLVSource = new System.Windows.Forms.ListViewItem(m_strName, 11);
                        }
                        else
                        {
                            objLVSource = new System.Windows.Forms.ListViewItem(m_strName, 2);
                        }
                    }
                    else
                    {
                        if (intTag == (int)SGROUPTYPE.EXCLUDE_DEFAULT_GROUP_TYPE)
                        {
                            objLVSource = new System.Windows.Forms.ListViewItem(m_strName, 11);
                        }
                        else
                        {
                            objLVSource = new System.Windows.Forms.ListViewItem(m_strName, 2);
                        }
                    }
                    objLVSource.Tag = intTag;
                    // Marks the preset source as selected and focused, and gives lvwSource focus
                    // so the preselection is the active item when the form appears.
                    if (m_intSourceGroup > 0 && intTag == m_intSourceGroup)
                    {
                        objLVSource.Selected = true;
                        objLVSource.Focused = true;
                        this.lvwSource.Select();
                    }
                    this.lvwSource.Items.Add(objLVSource);

                    if (BRAddin.intConsoleGroupType == (int)CONSOLEGROUPTYPE.BROWSING_GROUP)
                    {
                        if (intTag == (int)BADMINGROUPTYPE.EVERYONE)
                        {
                            objLVDest = new System.Windows.Forms.ListViewItem(m_strName, 11);
                        }
                        else
                        {
                            objLVDest = new System.Windows.Forms.ListViewItem(m_strName, 2);
                        }
                    }
                    else
                    {
                        if (intTag == (int)SGROUPTYPE.EXCLUDE_DEFAULT_GROUP_TYPE)
                        {
                            objLVDest = new System.Windows.Forms.ListViewItem(m_strName, 11);
                        }
                        else
                        {
                            objLVDest = new System.Windows.Forms.ListViewItem(m_strName, 2);
                        }
                    }
                    objLVDest.Tag = intTag;
                    this.lvwDest.Items.Add(objLVDest);
                }
            }
            lvwSource.Sort();
            lvwDest.Sort();
            // Past eight rows the column shrinks from 204 to 187 pixels, leaving room for the
            // vertical scrollbar inside the 208-pixel-wide list.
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
            BRAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message +
                Environment.NewLine + ex.StackTrace,0,true);
            throw ex;
        }
        finally
        {
            objLVSource = null;
            objLVDest = null;
        }
    }

    private void frmCopySettings_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
    {
        try
        {
            // Clears the shared Config.g_frmC reference once this form has closed.
            Config.g_frmC = null;
        }
        catch (Exception ex)
        {
            BRAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message +
                Environment.NewLine + ex.StackTrace,0,true);
            throw ex;
        }
    }

    /// <summary>
    /// Every close path runs through here: Cancel, Escape, the title-bar close and OK after a copy.
    /// While btnCopy is still enabled the user is asked to confirm, and answering No cancels the
    /// close.
    /// </summary>
    private void frmCopySettings_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
    {

        DialogResult objDRes;

        try
        {
            if (btnCopy.Enabled)
            {
                objDRes = MessageBox.Show("Are you sure you want to quit without copying the settings?", Config.g_cSTRMSGTITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (objDRes == DialogResult.No)
                {
                    e.Cancel = true;
                }
            }
        }
        catch (Exception ex)
        {
            BRAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message +
                Environment.NewLine + ex.StackTrace,0,true);
            MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
    }

    /// <summary>
    /// Checks source, settings and destinations in that order. The first missing choice gets a
    /// message and focus, and the method returns without copying. It then runs every checked
    /// setting against every checked destination and advances the progress bar once per
    /// destination.
    /// </summary>
    private void btnCopy_Click(System.Object sender, System.EventArgs e)
    {

        clsSettings objCopy = null;
        int intSourceId = 0;
        try
        {
            objCopy = new clsSettings();
            if (this.lvwSource.SelectedItems.Count == 0)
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

            // Disabling pnlCopy blocks clicks on its buttons and lists while checkInput pumps
            // messages during the loop.
            pnlCopy.Enabled = false;
            pnlLoading.Visible = true;
            pbrCopy.Update();
            lblValue.Update();
            lblCopying.Update();
            pnlLoading.Update();
            pbrCopy.Minimum = (int)ENUMPROGRESSBARSTEPS.STEP_0;
            // The bar counts destinations, not setting copies. The label is Value*100/Maximum in
            // integer division, so Value 1 of Maximum 3 shows 33%.
            pbrCopy.Maximum = this.lvwDest.CheckedItems.Count;
            pbrCopy.Value = pbrCopy.Minimum;
            intSourceId = Convert.ToInt32(lvwSource.SelectedItems[0].Tag);

            foreach (ListViewItem item in this.lvwDest.CheckedItems)
            {
                foreach (ListViewItem item2 in this.lvwSetting.CheckedItems)
                {
                    // Arguments are the setting id, source group id, destination group id and the
                    // console group type.
                    objCopy.CopySetting(Convert.ToInt32(item2.Tag), intSourceId, Convert.ToInt32(item.Tag), BRAddin.intConsoleGroupType);
                    if (Convert.ToInt32(item2.Tag) == (int)enumSettings.TRACK_SCHEDULE)
                    {
                        // Sent after each tracking-scheduler copy: a Config.g_Chr-delimited
                        // console message carrying the destination group's Tag.
                        BRAddin.SendMessageToConsole(Config.g_Chr + "GALTEREN" + Config.g_Chr + "TSH" + Config.g_Chr + item.Tag.ToString() + Config.g_Chr + "0" + Config.g_Chr);
                    }
                    checkInput();
                }

                pbrCopy.Value = pbrCopy.Value + (int)ENUMPROGRESSBARSTEPS.STEP_1;
                lblValue.Text = Convert.ToInt32((pbrCopy.Value * 100) / pbrCopy.Maximum) + "%";
                lblCopying.Update();
                pbrCopy.Update();
                lblValue.Update();
                checkInput();
            }
            // Forces the bar to full before the success message, whatever the step arithmetic left
            // it at.
            pbrCopy.Value = pbrCopy.Maximum;
            MessageBox.Show("Settings successfully copied.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
            pnlLoading.Visible = false;
            pnlCopy.Enabled = true;

            BRAddin.SendLogToConsole("UTY: Copy group settings form is accessed and settings are copied.", 1, true);

            // Disabled only after success, so a later close does not prompt and btnOK_Click goes
            // on to close the form.
            btnCopy.Enabled = false;
        }
        catch (Exception ex)
        {
            // On failure the panels are restored and btnCopy stays enabled, so the user can retry
            // and closing still asks for confirmation.
            pnlLoading.Visible = false;
            pnlCopy.Enabled = true;
            BRAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message +
                Environment.NewLine + ex.StackTrace,0,true);
            MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
        finally
        {
            objCopy = null;
        }
    }

    /// <summary>
    /// Resets every non-EVERYONE source row to image 2, then gives the selected row image 9 (the
    /// "folder_open16_2.png" key). The EVERYONE row keeps its own icon. While the selection is
    /// empty, as happens mid-change, nothing is done.
    /// </summary>
    private void lvwSource_SelectedIndexChanged(System.Object sender, System.EventArgs e)
    {
        int i = 0;
        try
        {
            if (lvwSource.SelectedItems.Count > 0)
            {
                foreach (ListViewItem objLV in this.lvwSource.Items)
                {
                    if (Convert.ToInt32(objLV.Tag) != (int)BADMINGROUPTYPE.EVERYONE)
                        objLV.ImageIndex = 2;
                }
                if (Convert.ToInt32(lvwSource.SelectedItems[0].Tag) != (int)BADMINGROUPTYPE.EVERYONE)
                    lvwSource.SelectedItems[0].ImageIndex = 9;

                i = Convert.ToInt32(lvwSource.SelectedItems[0].Tag);

                // Unchecks the destination row whose Tag equals the new source, so a group is
                // never both source and destination.
                foreach (ListViewItem objLV in this.lvwDest.CheckedItems)
                {
                    if (Convert.ToInt32(objLV.Tag) == i)
                    {
                        objLV.Checked = false;
                    }
                }
                btnCopy.Enabled = true;
            }
        }
        catch (Exception ex)
        {
            BRAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message +
                Environment.NewLine + ex.StackTrace,0,true);
            MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
    }

    /// <summary>
    /// ItemCheck fires before the check state changes, and e.NewValue holds the pending state. Any
    /// uncheck clears "Select all groups". Setting NewValue to Unchecked vetoes a check on the row
    /// that is the current source, even when chKAll checks every row. With no source selected,
    /// checks go through but do not enable copying.
    /// </summary>
    private void lvwDest_ItemCheck(System.Object sender, System.Windows.Forms.ItemCheckEventArgs e)
    {
        try
        {
            if (e.NewValue == CheckState.Unchecked)
            {
                this.chKAll.Checked = false;
            }
            if (lvwSource.SelectedItems.Count > 0)
            {
                if (Convert.ToInt32(lvwDest.Items[e.Index].Tag) == Convert.ToInt32(lvwSource.SelectedItems[0].Tag))
                {
                    e.NewValue = System.Windows.Forms.CheckState.Unchecked;
                }
                else
                {
                    btnCopy.Enabled = true;
                }
            }
        }
        catch (Exception ex)
        {
            BRAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message +
                Environment.NewLine + ex.StackTrace,0,true);
            MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
    }

    private void lnkHelp_LinkClicked(System.Object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
    {
        System.Drawing.Point point = this.Location;
        // Positions the help display from the form's Location plus the link's offset within the
        // form.
        func.showHelp(point.X + lnkHelp.Location.X - 2, Location.Y + lnkHelp.Location.Y - 71, this);
    }

    /// <summary>
    /// With changes pending it runs the copy first and closes only if btnCopy ended disabled, which
    /// happens only after a successful copy. A failed validation or a thrown copy leaves btnCopy
    /// enabled, so the form stays open. With nothing pending it closes directly.
    /// </summary>
    private void btnOK_Click(System.Object sender, System.EventArgs e)
    {
        try
        {
            if (btnCopy.Enabled)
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
            BRAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message +
                Environment.NewLine + ex.StackTrace,0,true);
            throw ex;
        }
    }

    /// <summary>
    /// Any check change on a setting, including an uncheck, counts as a pending change.
    /// </summary>
    private void lvwSetting_ItemCheck(System.Object sender, System.Windows.Forms.ItemCheckEventArgs e)
    {
        try
        {
            if (e.NewValue == CheckState.Unchecked)
            {
                this.ChkAllSettings.Checked = false;
            }

            btnCopy.Enabled = true;
        }
        catch (Exception ex)
        {
            BRAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message +
                Environment.NewLine + ex.StackTrace,0,true);
            throw ex;
        }
    }

    private void btnCancel_Click(System.Object sender, System.EventArgs e)
    {
        try
        {
            // Goes through frmCopySettings_FormClosing, so pending changes still prompt.
            Close();
        }
        catch (Exception ex)
        {
            BRAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message +
                Environment.NewLine + ex.StackTrace,0,true);
            throw ex;
        }
    }

    /// <summary>
    /// The designer sets KeyPreview to true, so Escape pressed in any child control closes the form
    /// through the same confirmation.
    /// </summary>
    private void frmCopySettings_KeyDown(System.Object sender, System.Windows.Forms.KeyEventArgs e)
    {
        try
        {
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
        }
        catch (Exception ex)
        {
            BRAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message +
                Environment.NewLine + ex.StackTrace,0,true);
            throw ex;
        }
    }

    /// <summary>
    /// Key code 9 is Tab, so tabbing onto or off the box leaves the list alone. Other key releases,
    /// such as Space toggling the box, copy its state to every setting row. Using KeyUp and MouseUp
    /// instead of CheckedChanged means lvwSetting_ItemCheck clearing this box does not in turn
    /// uncheck every row.
    /// </summary>
    private void ChkAllSettings_KeyUp(System.Object sender, System.Windows.Forms.KeyEventArgs e)
    {
        try
        {
            if (e.KeyValue != 9)
            {
                if (this.ChkAllSettings.Checked)
                {
                    foreach (ListViewItem objLV in this.lvwSetting.Items)
                        objLV.Checked = true;
                }
                else
                {
                    foreach (ListViewItem objLV in this.lvwSetting.Items)
                        objLV.Checked = false;
                }
            }
        }
        catch (Exception ex)
        {
            BRAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message +
                Environment.NewLine + ex.StackTrace,0,true);
            MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
    }

    /// <summary>
    /// Runs after a click has already toggled the box, so Checked is the new state applied to all
    /// setting rows. Each row change raises lvwSetting_ItemCheck, which enables copying.
    /// </summary>
    private void ChkAllSettings_MouseUp(System.Object sender, System.Windows.Forms.MouseEventArgs e)
    {
        try
        {
            if (this.ChkAllSettings.Checked)
            {
                foreach (ListViewItem objLV in this.lvwSetting.Items)
                    objLV.Checked = true;
            }
            else
            {
                foreach (ListViewItem objLV in this.lvwSetting.Items)
                    objLV.Checked = false;
            }
        }
        catch (Exception ex)
        {
            BRAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message +
                Environment.NewLine + ex.StackTrace,0,true);
            MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
    }

    /// <summary>
    /// Same as ChkAllSettings_KeyUp, but for the destination list.
    /// </summary>
    private void chKAll_KeyUp(System.Object sender, System.Windows.Forms.KeyEventArgs e)
    {
        try
        {
            if (e.KeyValue != 9)
            {
                if (this.chKAll.Checked)
                {
                    foreach (ListViewItem objLV in this.lvwDest.Items)
                        objLV.Checked = true;
                }
                else
                {
                    foreach (ListViewItem objLV in this.lvwDest.Items)
                        objLV.Checked = false;
                }
            }
        }
        catch (Exception ex)
        {
            BRAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message +
                Environment.NewLine + ex.StackTrace,0,true);
            MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
    }

    /// <summary>
    /// Applies the box's new state to every destination row. lvwDest_ItemCheck still vetoes the
    /// current source row, so "all" means all groups except the source.
    /// </summary>
    private void chKAll_MouseUp(System.Object sender, System.Windows.Forms.MouseEventArgs e)
    {
        try
        {
            if (this.chKAll.Checked)
            {
                foreach (ListViewItem objLV in this.lvwDest.Items)
                    objLV.Checked = true;
            }
            else
            {
                foreach (ListViewItem objLV in this.lvwDest.Items)
                    objLV.Checked = false;
            }
        }
        catch (Exception ex)
        {
            BRAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message +
                Environment.NewLine + ex.StackTrace,0,true);
            MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
    }
}
}
