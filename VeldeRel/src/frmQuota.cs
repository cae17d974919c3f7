/*
 * Reads which group or single computer the console has selected, loads that target's stored daily
 * Internet quota and any extra time granted for today, and lets the user enable, replace, extend,
 * disable or clear it. Quota_Load fixes the group and computer IDs once, fills the hour and minute
 * combos, selects the stored values and picks one of two layouts. Each action handler rebuilds the
 * same target mapping from BCAddin globals, writes through a new Quota object, and reports the
 * change to the console through BCAddin. The replace-or-add choice is made in a separate modal
 * dialog reached through Config, and this form reads its flags after that dialog closes.
 * Exceptions are logged with their HRESULT, and only the Close handler rethrows.
 */
namespace VeldeRel
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Threading;
    using System.Windows.Forms;

    /// <summary>
    /// This dialog sets the daily Internet quota for the group or computer selected in the console.
    /// Combo values and all quota amounts are in seconds. Each enable, disable or clear sends a
    /// schedule message to the console.
    /// </summary>
    public class frmQuota : Form
    { 
        /// <summary>
        /// Owns the image list created in InitializeComponent, so Dispose releases it along with
        /// the form.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// Copy of the QUOTA_ON column from the last row FillQuotaDetails loads. A value of 1 lets
        /// the combo handlers turn Disable back on after a change of time.
        /// </summary>
        public short m_intQuotaEnable;
        /// <summary>
        /// Group ID set in Quota_Load: the selected group itself, or the parent group when a single
        /// computer is selected.
        /// </summary>
        public int m_intQuotaGroup;
        /// <summary>
        /// Computer ID set in Quota_Load, or 0 when a whole group is selected.
        /// </summary>
        public int m_intQuotaSystem;
        /// <summary>
        /// Stored daily limit in seconds. btnEnable_Click hands it to the choice dialog, adds to it
        /// in the add path and overwrites it after each save.
        /// </summary>
        public int m_intExistingQuota;
        /// <summary>
        /// Last SCHEDULE_TYPE value loaded by FillQuotaDetails.
        /// </summary>
        public int m_ExistingScheduleType;
        public int m_intQuota;
        /// <summary>
        /// Read by btnEnable_Click once the choice dialog closes. It is also sent as the override
        /// flag of the schedule message, and the finally block of that handler sets it back to 0.
        /// </summary>
        public int m_intOverrideQuota;
        /// <summary>
        /// Read by btnEnable_Click once the choice dialog closes, and passed to SetQuotaDetails as
        /// its add flag, so 1 reaches storage only in the add path. It is cleared in the same
        /// finally block.
        /// </summary>
        public int m_intAddAdditionalQuota;
        /// <summary>
        /// Set to 1 by DisplayAdditionalQuota when today's extra time is positive. ExpandForm uses
        /// it to choose the taller layout, and lnkClear_LinkClicked sets it back to 0.
        /// </summary>
        public int m_intTempDataExist;
        /// <summary>
        /// Static flag shared by every instance of the form. When it is non-zero after the choice
        /// dialog, btnEnable_Click saves nothing and skips the invalid-time message.
        /// </summary>
        public static int m_intClose;
        /// <summary>
        /// Set to 1 on every Enable click and not reset anywhere in this class.
        /// </summary>
        public int intEnableClick;
        public short m_intButtonPositionY = 112;
        internal Label lblName;
        private PictureBox PBTimer;
        internal Label lblDescription;
        private GroupBox GroupBoxLabel;
        public TextBox txtSystemName;
        public TextBox txtGroupName;
        public Label lblSys;
        private Label lblGroupVal;
        private Button btnCancel;
        private Button btnDisable;
        private Button btnEnable;
        private GroupBox gboxQuota;
        private LinkLabel lnkAdvanced;
        private ImageList imgList;
        private Label lblMin;
        private Label lblHr;
        internal ComboBox cmbMinQuota;
        private Label lblQuota;
        internal ComboBox cmbHourQuota;
        private Label lblNotificationMessage;
        private LinkLabel lnkClear;

        public frmQuota()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Unlike every other handler here, this one rethrows after logging, so an error while
        /// closing reaches the caller. The same button is the form's CancelButton, so pressing
        /// Escape also ends up here.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception exception)
            {
                // The log text starts with the HRESULT from Marshal.GetHRForException, followed by
                // the message and stack trace. The byte argument is 0 for every error log in this
                // class and 1 for the success notes.
                BCAddin.SendLogToConsole(Marshal.GetHRForException(exception) + ": " + exception.Message + Environment.NewLine + exception.StackTrace, (byte)0, true);
                throw exception;
            }
        }

        /// <summary>
        /// Switches the quota off for the current target after a Yes/No prompt. The target IDs come
        /// from the same computer-or-group mapping that btnEnable_Click uses.
        /// </summary>
        private void btnDisable_Click(object sender, EventArgs e)
        {
            int intQuotaArgetType = 0;
            int intParentID = 0;
            int intQuotaParentId = 0;
            Quota quota=null;
            int intBuffer = 0;
            try
            {
                quota = new Quota();

                // A computer selected under a group type other than 0 or 1 keeps target type 0,
                // the same value that a whole group gets.
                if (BCAddin.intConsoleImageIndex == 3 || BCAddin.intConsoleImageIndex == 4)
                {
                    if (BCAddin.intConsoleGroupType == 0)
                        intQuotaArgetType = 1;
                    else if (BCAddin.intConsoleGroupType == 1)
                        intQuotaArgetType = 2;

                    intBuffer = 0;
                    intParentID = m_intQuotaSystem;
                    intQuotaParentId = m_intQuotaSystem;
                }
                else
                {
                    intParentID = 0;
                    intBuffer = m_intQuotaGroup;
                    intQuotaParentId = 0;
                    intQuotaArgetType = 0;
                }

                // The prompt comes after the IDs are worked out but before any write, so answering
                // No changes nothing stored and only moves focus back to Disable.
                DialogResult result = MessageBox.Show("Disabling the quota limit will clear all Internet Quota settings.  Would you like to proceed?", Config.g_cSTRMSGTITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                if (result == DialogResult.Yes) //--> YES
                {
                    // Passing 0 for both flags is the disable counterpart of the 1, 1 passed by
                    // btnEnable_Click. The console then gets the same schedule message.
                    quota.SetEnableQuota(intParentID, intBuffer, intQuotaArgetType, 0, 0, BCAddin.intConsoleGroupType);
                    // intQuotaParentId equals intParentID in both branches, so the message carries
                    // the computer ID, or 0 for a group, next to the group value held in
                    // intBuffer.
                    BCAddin.SendMessageToConsole(BCDataProcess.getScheduleData(intBuffer.ToString(), intQuotaParentId.ToString(), Convert.ToInt32(BCAddin.intConsoleGroupType), Convert.ToInt32(intQuotaArgetType), BCAddin.strConsoleObjectName.ToString(), 0));
                    BCAddin.SendLogToConsole("UTY: Intrernet qouta is disabled for " + BCAddin.strConsoleObjectName, (byte)1, true);
                    this.btnDisable.Enabled = false;
                    this.btnCancel.Focus();
                    this.Close();
                }
                else
                {
                    this.btnDisable.Focus();
                }
            }
            catch (Exception exception)
            {
                // Any failure is only logged, including one raised after SetEnableQuota has
                // already run, and the form stays open.
                BCAddin.SendLogToConsole(Marshal.GetHRForException(exception) + ": " + exception.Message + Environment.NewLine + exception.StackTrace, (byte)0, true);
            }
        }

        /// <summary>
        /// With no quota stored yet, this asks for confirmation and saves the selection as the new
        /// limit. Otherwise it opens the choice dialog to replace the limit or to add extra time
        /// for today.
        /// </summary>
        private void btnEnable_Click(object sender, EventArgs e)
        {
            int intQuotaArgetType = 0;
            int intParentID = 0;
            int intQuotaParentId = 0;
            int intBuffer = 0;
            Quota quota=null;
            DialogResult result;
            // Schedule type handed to SetQuotaDetails. Nothing in this handler changes it from 1,
            // whichever path saves.
            int intScheduleType = 1;
            int intTempQuota = 0;
            int intTotalTempQuota;
            DateTime dtSpecifiedDate;
            int intBufferQuota = 0;
            try
            {
                // English culture makes the "MM/dd/yyyy" strings below parse month first. The
                // setting stays on the UI thread after this handler returns.
                Thread.CurrentThread.CurrentCulture = Config.g_cENGLISHCULTURE;
                quota = new Quota();
                this.intEnableClick = 1;
                // SetQuotaDetails always gets a date, so entries without extra time carry
                // DateTime.MinValue with its time dropped.
                dtSpecifiedDate = Convert.ToDateTime(Microsoft.VisualBasic.Strings.Format(DateTime.MinValue, "MM/dd/yyyy")); 
                // A new choice dialog is built on every click, but it is shown only when a quota
                // already exists.
                Config.g_frmQuotaEnable = new frmQuotaEnable();

                int intHrVal = Convert.ToInt32(cmbHourQuota.SelectedValue);
                int intMinVal = Convert.ToInt32(cmbMinQuota.SelectedValue);

                // Image index 3 or 4 targets a single computer: its ID goes in intParentID,
                // intBuffer is 0, and group type 0 or 1 gives target type 1 or 2. Any other group
                // type leaves the target type at 0. Otherwise the whole group is targeted with
                // type 0 and its ID in intBuffer. The same mapping appears in btnDisable_Click,
                // DisplayAdditionalQuota, FillQuotaDetails and lnkClear_LinkClicked, and all of
                // them must agree.
                if (BCAddin.intConsoleImageIndex == 3 || BCAddin.intConsoleImageIndex == 4)
                {
                    if (BCAddin.intConsoleGroupType == 0)
                        intQuotaArgetType = 1;
                    else if (BCAddin.intConsoleGroupType == 1)
                        intQuotaArgetType = 2;

                    intBuffer = 0;
                    intParentID = m_intQuotaSystem;
                    intQuotaParentId = m_intQuotaSystem;
                }
                else
                {
                    intParentID = 0;
                    intBuffer = m_intQuotaGroup;
                    intQuotaParentId = 0;
                    intQuotaArgetType = 0;
                }

                // Both combos at 00 means zero seconds, and this is rejected before any database
                // call.
                if( (Convert.ToInt32(cmbHourQuota.SelectedValue) == 0 && Convert.ToInt32(cmbMinQuota.SelectedValue) == 0)) {
                    MessageBox.Show("Please select a valid time for quota limit.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    cmbHourQuota.SelectAll();
                    cmbHourQuota.Focus();
                    return;                
                }

                // The status lookup passes m_intQuotaGroup as its last argument in both modes. For
                // a single computer that is the parent group, while the save calls use intBuffer,
                // which is 0. A non-zero status leads to the replace-or-add dialog instead of a
                // plain enable.
                int intQuotaStatus = Convert.ToInt32(quota.getQuotaStatus(intParentID, intQuotaArgetType, m_intQuotaGroup));

                // A zero status means no quota is in place yet. That path stores the selection as
                // the whole limit, with no extra time and no choice dialog.
                if (intQuotaStatus == 0)
                {
                    result = MessageBox.Show("Are you sure you want to enable the quota limit?", Config.g_cSTRMSGTITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    if (result == DialogResult.Yes) //--> YES
                    {
                        // Combo values are seconds, so the sum is the daily limit in seconds: 02
                        // hr and 30 min give 7200 + 1800 = 9000.
                        intBufferQuota = Convert.ToInt32(cmbHourQuota.SelectedValue) + Convert.ToInt32(cmbMinQuota.SelectedValue);
                        // The hour and minute tables top out at 54000 + 3300 = 57300 seconds, so a
                        // fresh limit picked from them stays inside the 86400-second day.
                        if (intBufferQuota == 0 || (intBufferQuota) > 86400)
                        {
                            MessageBox.Show("Please select a valid time for quota limit.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            cmbHourQuota.SelectAll();
                            cmbHourQuota.Focus();
                            return;
                        }

                        // The quota is switched on before its details are written, and both flags
                        // are 1 here. The same call in btnDisable_Click passes 0 and 0.
                        quota.SetEnableQuota(intParentID, intBuffer, intQuotaArgetType, 1, 1, BCAddin.intConsoleGroupType);
                       
                        intTempQuota = 0;
                        // SetQuotaDetails and RemoveTempQuotaDetails take the group value before
                        // the parent ID, the reverse of SetEnableQuota and getTempQuota, so keep
                        // each call's argument order when editing. A first enable stores no extra
                        // time and passes 0 as the add flag.
                        quota.SetQuotaDetails(intBuffer, intParentID, intQuotaArgetType, BCAddin.intConsoleGroupType, intBufferQuota, intScheduleType, intTempQuota, dtSpecifiedDate, 0);
                        // The console is told only after both writes have returned, so it hears
                        // about the change after storage holds the new limit.
                        BCAddin.SendMessageToConsole(BCDataProcess.getScheduleData(intBuffer.ToString(), intQuotaParentId.ToString(), Convert.ToInt32(BCAddin.intConsoleGroupType), Convert.ToInt32(intQuotaArgetType), BCAddin.strConsoleObjectName.ToString(), 0));
                        BCAddin.SendLogToConsole("UTY: Intrernet qouta is enabled for " + BCAddin.strConsoleObjectName, (byte)1, true);

                        // The saved value is kept so that a later add from this form stacks on it.
                        m_intExistingQuota = intBufferQuota;

                        this.btnEnable.Enabled = false;
                        this.btnCancel.Focus();

                        this.Close();
                    }
                    else
                    {
                        this.btnEnable.Focus();
                    }
                }
                else
                {
                    // Today's extra time so far, in seconds, so the choice dialog can show the
                    // current state next to the new selection.
                    intTotalTempQuota = quota.getTempQuota(intParentID, intBuffer, intQuotaArgetType);

                    // The choice dialog was created fresh at the top of this handler, so its
                    // fields hold only the values copied in here. Owner ties it to this form.
                    Config.g_frmQuotaEnable.Owner = this;
                    Config.g_frmQuotaEnable.m_intExistingQuota = m_intExistingQuota;
                    Config.g_frmQuotaEnable.m_intExistingTempQuota = intTotalTempQuota;
                    // The new selection is handed over as a total in seconds, for example 01 hr
                    // and 30 min as 3600 + 1800 = 5400.
                    Config.g_frmQuotaEnable.m_intAdditionalQuota = Convert.ToInt32(cmbHourQuota.SelectedValue) + Convert.ToInt32(cmbMinQuota.SelectedValue);
                    Config.g_frmQuotaEnable.m_intEnableOverride = m_intOverrideQuota;
                    Config.g_frmQuotaEnable.m_intEnableAdditional = m_intAddAdditionalQuota;
                    // The flags go in as they stand before the dialog opens. Because the finally
                    // block clears them after each click, they are normally 0 at this point.
                    Config.g_frmQuotaEnable.m_intCancel = m_intClose;
                    // ShowDialog blocks until the choice dialog closes, so the flag checks below
                    // see the outcome of that dialog.
                    Config.g_frmQuotaEnable.ShowDialog();

                    // This class only ever resets m_intOverrideQuota, m_intAddAdditionalQuota and
                    // the static m_intClose to 0, so any 1 read here was set while the choice
                    // dialog was open. Override is tested first, so if both are 1, replace wins.
                    if (m_intOverrideQuota == 1)
                    {
                        // Replace drops any extra time: the new selection becomes the whole daily
                        // limit, and the extra part saved with it is 0.
                        intTempQuota = 0;
                        intBufferQuota = Convert.ToInt32(cmbHourQuota.SelectedValue) + Convert.ToInt32(cmbMinQuota.SelectedValue);
                    }
                    else if (m_intAddAdditionalQuota == 1)
                    {
                        intTempQuota = Convert.ToInt32(cmbHourQuota.SelectedValue) + Convert.ToInt32(cmbMinQuota.SelectedValue);
                        // The extra time is tied to today's date with the time of day dropped. The
                        // other paths keep the DateTime.MinValue date set at the start.
                        dtSpecifiedDate = Convert.ToDateTime(Microsoft.VisualBasic.Strings.Format(DateTime.Now, "MM/dd/yyyy")); 
                        // Add keeps the stored daily limit and stacks the new time on it, while
                        // intTempQuota holds only today's extra part. For example, a stored 2 h
                        // (7200) plus 30 min (1800) saves 9000 as the limit and 1800 as today's
                        // extra.
                        intBufferQuota = m_intExistingQuota + Convert.ToInt32(cmbHourQuota.SelectedValue) + Convert.ToInt32(cmbMinQuota.SelectedValue); ;
                    }

                    // intBufferQuota is still 0 here when the choice dialog set neither override
                    // nor add, so this check also catches a dialog closed without a choice. 86400
                    // is one day in seconds, and in the add path the sum can pass it: a stored 15
                    // h (54000) plus 9 h 5 min (32700) gives 86700 and is rejected.
                    if (intBufferQuota == 0 || (intBufferQuota) > 86400)
                    {
                        // When m_intClose is set, a zero or oversized total is not reported, and
                        // control falls through to the cancelled branch below.
                        if (m_intClose == 0)
                        {
                            MessageBox.Show("Please select a valid time for quota limit.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            cmbHourQuota.SelectAll();
                            cmbHourQuota.Focus();
                            return;
                        }
                    }

                    if (m_intClose == 0)
                    {
                        // The quota is switched on only once a choice is made, so a cancelled
                        // choice dialog leaves the stored quota as it was.
                        quota.SetEnableQuota(intParentID, intBuffer, intQuotaArgetType, 1, 1, BCAddin.intConsoleGroupType);
                        quota.SetQuotaDetails(intBuffer, intParentID, intQuotaArgetType, BCAddin.intConsoleGroupType, intBufferQuota, intScheduleType, intTempQuota, dtSpecifiedDate, m_intAddAdditionalQuota);
                        // Only this message carries the override flag; the other calls pass 0.
                        BCAddin.SendMessageToConsole(BCDataProcess.getScheduleData(intBuffer.ToString(), intQuotaParentId.ToString(), Convert.ToInt32(BCAddin.intConsoleGroupType), intQuotaArgetType, BCAddin.strConsoleObjectName.ToString(), m_intOverrideQuota));
                        BCAddin.SendLogToConsole("UTY: Updated internet qouta for " + BCAddin.strConsoleObjectName, (byte)1, true);

                        m_intExistingQuota = intBufferQuota;

                        this.Close();
                    }
                    else
                    {
                        // m_intClose is set, so nothing is saved. Enable stays greyed out until a
                        // combo changes again.
                        this.btnEnable.Enabled = false;
                        this.btnCancel.Focus();
                    }
                }

            }
            catch (Exception exception)
            {
                // A failure is only logged. The finally block still resets the flags, and the form
                // stays open so the user can try again.
                BCAddin.SendLogToConsole(Marshal.GetHRForException(exception) + ": " + exception.Message + Environment.NewLine + exception.StackTrace, (byte)0, true);
            }
            finally
            {
                // These flags are cleared on every exit, including the early returns and
                // exceptions, so the next click starts with no choice made. m_intClose is static
                // and shared by every instance of this form.
                m_intClose = 0;
                m_intOverrideQuota = 0;
                m_intAddAdditionalQuota = 0;
            }
        }

        /// <summary>
        /// Fires whenever the hour changes, including while the combo is filled during load, when
        /// m_intQuotaEnable is still 0 and Disable therefore stays off.
        /// </summary>
        private void cmbHourQuota_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                btnEnable.Enabled = true;

                // Disable follows the stored on/off state, not the current selection, while any
                // change of time makes Enable available.
                if (m_intQuotaEnable == 1)
                {
                    btnDisable.Enabled = true;
                }
                else
                {
                    btnDisable.Enabled = false;
                }
            }
            catch (Exception exception)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(exception) + ": " + exception.Message + Environment.NewLine + exception.StackTrace, (byte)0, true);
            }
        }

        /// <summary>
        /// Mirrors the hour handler, so a change in either combo leaves the buttons in the same
        /// state.
        /// </summary>
        private void cmbMinQuota_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                btnEnable.Enabled = true;
                if (m_intQuotaEnable == 1)
                    btnDisable.Enabled = true;
                else
                    btnDisable.Enabled = false;
            }
            catch (Exception exception)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(exception) + ": " + exception.Message + Environment.NewLine + exception.StackTrace, (byte)0, true);
            }
        }

        /// <summary>
        /// These are the hour choices 00 to 15. The display text is the hour count and the value is
        /// hours × 3600 seconds, so "15" maps to 54000. The method returns null if building the
        /// table throws, after logging.
        /// </summary>
        private obviTor CreateGetHourParamTable()
        {
            // If an insert throws partway, the rows added so far are still returned. If
            // construction itself fails, the combo is given null as its DataSource.
            obviTor sqlparam=null;
            try
            {
                sqlparam = new obviTor();
                // Entries go in display order, so combo index 0 is "00" and index 1 is "01".
                // FillQuotaHourCombo relies on those positions when it preselects.
                sqlparam.InsertParam("00", "0");
                sqlparam.InsertParam("01", "3600");
                sqlparam.InsertParam("02", "7200");
                sqlparam.InsertParam("03", "10800");
                sqlparam.InsertParam("04", "14400");
                sqlparam.InsertParam("05", "18000");
                sqlparam.InsertParam("06", "21600");
                sqlparam.InsertParam("07", "25200");
                sqlparam.InsertParam("08", "28800");
                sqlparam.InsertParam("09", "32400");
                sqlparam.InsertParam("10", "36000");
                sqlparam.InsertParam("11", "39600");
                sqlparam.InsertParam("12", "43200");
                sqlparam.InsertParam("13", "46800");
                sqlparam.InsertParam("14", "50400");
                sqlparam.InsertParam("15", "54000");
            }
            catch (Exception exception)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(exception) + ": " + exception.Message + Environment.NewLine + exception.StackTrace, (byte)0, true);
            }
            return sqlparam;
        }

        /// <summary>
        /// These are the minute choices in 5-minute steps, with the value minutes × 60, so "55"
        /// maps to 3300. The largest combined choice is 15 h 55 min, which is 57300 seconds.
        /// </summary>
        private obviTor CreateGetMinutesParamTable()
        {
            // As with the hour table, a failure after construction still returns the rows added
            // before it.
            obviTor sqlparam=null;

            try
            {
                sqlparam = new obviTor();
                // Twelve entries in 5-minute steps, so index 1 is "05" (300 s) and only multiples
                // of 300 seconds can be picked from this combo.
                sqlparam.InsertParam("00", "0");
                sqlparam.InsertParam("05", "300");
                sqlparam.InsertParam("10", "600");
                sqlparam.InsertParam("15", "900");
                sqlparam.InsertParam("20", "1200");
                sqlparam.InsertParam("25", "1500");
                sqlparam.InsertParam("30", "1800");
                sqlparam.InsertParam("35", "2100");
                sqlparam.InsertParam("40", "2400");
                sqlparam.InsertParam("45", "2700");
                sqlparam.InsertParam("50", "3000");
                sqlparam.InsertParam("55", "3300");
            }
            catch (Exception exception)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(exception) + ": " + exception.Message + Environment.NewLine + exception.StackTrace, (byte)0, true);
            }
            return sqlparam;
        }

        /// <summary>
        /// Asks Quota for the total extra time granted for today. When there is some, it fills in
        /// and shows the notification row with the Clear link, and it leaves the form layout to
        /// ExpandForm.
        /// </summary>
        private void DisplayAdditionalQuota()
        {
            Quota quota=null;
            int intParentIdSystem = 0;
            int intParentIdGroup = 0;
            int intParentType = 0;
            int intExistingTempQuota = 0;
            TimeSpan t;
            try
            {
                quota = new Quota();

                if (BCAddin.intConsoleImageIndex == 3 || BCAddin.intConsoleImageIndex == 4)
                {
                    if (BCAddin.intConsoleGroupType == 0)
                        intParentType = 1;
                    else if (BCAddin.intConsoleGroupType == 1)
                        intParentType = 2;

                    intParentIdGroup = 0;

                    intParentIdSystem = m_intQuotaSystem;
                }
                else
                {
                    intParentIdGroup = m_intQuotaGroup;

                    intParentIdSystem = 0;
                    intParentType = 0;
                }

                // getTempQuota takes the computer ID, then the group ID, then the type, the same
                // order that btnEnable_Click uses.
                intExistingTempQuota = quota.getTempQuota(intParentIdSystem, intParentIdGroup, intParentType);
                // Only a positive total counts as extra time. Zero or less sets m_intTempDataExist
                // to 0 and leaves ExpandForm to hide the row.
                if (intExistingTempQuota > 0)
                {
                    lblNotificationMessage.Visible = true;
                    lnkClear.Visible = true;
                    // Seconds below a whole minute are dropped from the text, so 5430 still shows
                    // 01 hr(s) 30 min(s).
                    t = TimeSpan.FromSeconds(intExistingTempQuota);

                    // For example, 5400 shows "01 hr(s) 30 min(s)". Whole days are not shown,
                    // because Hours is only the hour component.
                    lblNotificationMessage.Text = "Temporary quota limit for the day: " + t.Hours.ToString().PadLeft(2, '0') + " hr(s) " + t.Minutes.ToString().PadLeft(2, '0') + " min(s) ";
                    m_intTempDataExist = 1;
                }
                else
                {
                    m_intTempDataExist = 0;
                }
            }
            catch (Exception exception)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(exception) + ": " + exception.Message + Environment.NewLine + exception.StackTrace, (byte)0, true);
            }
            finally
            {
                quota = null;
            }
           
        }

        /// <summary>
        /// Standard designer pattern: the component container is released only on an explicit
        /// dispose, and base.Dispose always runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// A value of 1 shows the extra-time row: the buttons drop 23 px and the form and group box
        /// grow 22 px. Any other value hides the row and uses the shorter layout.
        /// </summary>
        private void ExpandForm(int intTempQuotaExists)
        {
            // Both branches set every control they move, so the method can switch back and forth
            // between layouts. The combos and their labels sit at the same spots in both, and only
            // the button row, the group box height and the form height change.
            try
            {
                if (intTempQuotaExists == 1)
                {
                    //Keep in same level
                    btnEnable.Location = new Point(88, 174);
                    btnDisable.Location = new Point(181, 174);
                    btnCancel.Location = new Point(274, 174);
                    gboxQuota.Width = 355;
                    gboxQuota.Height = 87;
                    this.Width = 379;
                    this.Height = 235;
                    lblQuota.Location = new Point(18, 37);
                    cmbHourQuota.Location = new Point(107, 32);
                    lblHr.Location = new Point(180, 37);
                    cmbMinQuota.Location = new Point(213, 32);  
                    lblMin.Location = new Point(286, 37);
                    // Visibility is set here as well, so the row shows whenever 1 is passed. Its
                    // text, however, is filled in only by DisplayAdditionalQuota.
                    lblNotificationMessage.Visible = true;
                    lnkClear.Visible = true;
                    // The row sits at y 62 inside the group box, below the combos at y 32. That is
                    // why the box grows from 65 to 87.
                    lblNotificationMessage.Location = new Point(18, 62);
                    lnkClear.Location = new Point(285, 62);
                }
                else
                {
                    //Keep in same level
                    btnEnable.Location = new Point(88, 151); 
                    btnDisable.Location = new Point(181, 151); 
                    btnCancel.Location = new Point(274, 151); 
                    gboxQuota.Width = 355;
                    gboxQuota.Height = 65;
                    this.Width = 379;
                    this.Height = 213;
                    lblQuota.Location = new Point(18, 37);
                    cmbHourQuota.Location = new Point(107, 32);
                    lblHr.Location = new Point(180, 37);
                    cmbMinQuota.Location = new Point(213, 32);
                    lblMin.Location = new Point(286, 37);
                    lnkClear.Visible = false;
                    lblNotificationMessage.Visible = false;
                }
            }
            catch (Exception exception)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(exception) + ": " + exception.Message + Environment.NewLine + exception.StackTrace, (byte)0, true);
            }
        }

        private void FillQuotaDetails()
        {
            // This empty table is replaced by the getQuotaDetails result. A null result skips the
            // loop and leaves the combos at the defaults set by the Fill methods.
            DataTable dtable=new DataTable();
            Quota quota = null;
            int intParentIdSystem = 0;
            int intParentIdGroup = 0;
            int intParentType = 0;
            short intScheduleType = 0;
            short intIsQuotaOn=0;
            
            try
            {
                quota = new Quota();

                if (BCAddin.intConsoleImageIndex == 3 || BCAddin.intConsoleImageIndex == 4)
                {
                    if (BCAddin.intConsoleGroupType == 0)
                        intParentType = 1;
                    else if (BCAddin.intConsoleGroupType == 1)
                        intParentType = 2;

                    intParentIdGroup = 0;

                    intParentIdSystem = m_intQuotaSystem;
                }
                else
                {
                    intParentIdGroup = m_intQuotaGroup;

                    intParentIdSystem = 0;
                    intParentType = 0;
                }

                // The arguments are the computer ID, the group ID and the type, in the same order
                // as getTempQuota.
                dtable = quota.getQuotaDetails(intParentIdSystem, intParentIdGroup, intParentType);
                if (dtable != null)
                {
                    TimeSpan t;
                    for (int i = 0; i < dtable.Rows.Count; i++)
                    {
                        // QUOTA goes through ToString and Convert.ToInt32, so an empty value
                        // throws. The catch below logs it, and Quota_Load then carries on with its
                        // next step.
                        t = TimeSpan.FromSeconds(Convert.ToInt32(dtable.Rows[i]["QUOTA"].ToString()));
                        // TimeSpan.Hours and Minutes are components, not totals, so each combo
                        // gets its own part back in seconds: 5400 gives 1 h (3600) and 30 min
                        // (1800). Whole days and leftover seconds are dropped, so 86400 selects 00
                        // and 00.
                        cmbHourQuota.SelectedValue =(t.Hours*60) * 60;
                        cmbMinQuota.SelectedValue = (t.Minutes * 60);
                        // QUOTA is read again rather than rebuilt from the combos, so a value the
                        // combos cannot show, such as 86400, is kept exactly.
                        m_intExistingQuota = Convert.ToInt32(dtable.Rows[i]["QUOTA"].ToString());

                        intScheduleType = Convert.ToInt16(dtable.Rows[i]["SCHEDULE_TYPE"].ToString());
                        m_ExistingScheduleType = intScheduleType;
                        Convert.ToInt16(dtable.Rows[i]["INTERNET_ON"].ToString());
                        intIsQuotaOn = Convert.ToInt16(dtable.Rows[i]["QUOTA_ON"].ToString());
                        // When several rows come back, the last row's values win. With a null
                        // table or no rows, intIsQuotaOn stays 0 and Disable stays off.
                        m_intQuotaEnable = intIsQuotaOn;
                    }
                }

                // intIsQuotaOn holds the last row's QUOTA_ON, and only the value 1 turns Disable
                // on.
                if (intIsQuotaOn == 1) //ON
                {
                    this.btnDisable.Enabled = true;
                }
                else
                {
                    this.btnDisable.Enabled = false;
                }
                // Setting SelectedValue above raises SelectedIndexChanged, which enables Enable,
                // so Enable is turned off again after loading. Picking a new time re-enables it.
                this.btnEnable.Enabled = false;
            }
            catch (Exception exception)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(exception) + ": " + exception.Message + Environment.NewLine + exception.StackTrace, (byte)0, true);
            }
            finally
            {
                quota = null;
            }
        }

        /// <summary>
        /// Binds the hour table through its "Param" and "Value" members and then preselects an
        /// entry. That preselection raises SelectedIndexChanged, which turns Enable on.
        /// </summary>
        private void FillQuotaHourCombo()
        {
            try
            {
               // The table is built fresh on each call, so its rows belong to this combo alone.
               cmbHourQuota.DataSource = this.CreateGetHourParamTable();
               cmbHourQuota.DisplayMember = "Param";
               cmbHourQuota.ValueMember = "Value";
               // Index 1 is "01" (3600). With minutes also at index 1, the form starts at 1 h 5
               // min (3900 s) until FillQuotaDetails selects stored values.
               cmbHourQuota.SelectedIndex = 1;
            }
            catch (Exception exception)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(exception) + ": " + exception.Message + Environment.NewLine + exception.StackTrace, (byte)0, true);
            }
        }

        private void FillQuotaMinutesCombo()
        {
            try
            {
                cmbMinQuota.DataSource = this.CreateGetMinutesParamTable();
                cmbMinQuota.DisplayMember = "Param";
                cmbMinQuota.ValueMember = "Value";
                // Index 1 is "05", which is 300 seconds.
                cmbMinQuota.SelectedIndex = 1;
            }
            catch (Exception exception)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(exception) + ": " + exception.Message + Environment.NewLine + exception.StackTrace, (byte)0, true);
            }
        }

        /// <summary>
        /// Designer layout. It starts in the taller arrangement, with the buttons at y 174 and the
        /// group box 87 high, and Quota_Load then calls ExpandForm to settle the final one. Disable
        /// starts greyed, the computer label and box start hidden, and btnCancel doubles as the
        /// CancelButton.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmQuota));
            this.lblName = new System.Windows.Forms.Label();
            this.lblDescription = new System.Windows.Forms.Label();
            this.GroupBoxLabel = new System.Windows.Forms.GroupBox();
            this.txtSystemName = new System.Windows.Forms.TextBox();
            this.txtGroupName = new System.Windows.Forms.TextBox();
            this.lblSys = new System.Windows.Forms.Label();
            this.lblGroupVal = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnDisable = new System.Windows.Forms.Button();
            this.btnEnable = new System.Windows.Forms.Button();
            this.gboxQuota = new System.Windows.Forms.GroupBox();
            this.lnkAdvanced = new System.Windows.Forms.LinkLabel();
            this.lblMin = new System.Windows.Forms.Label();
            this.lblHr = new System.Windows.Forms.Label();
            this.cmbMinQuota = new System.Windows.Forms.ComboBox();
            this.lblQuota = new System.Windows.Forms.Label();
            this.cmbHourQuota = new System.Windows.Forms.ComboBox();
            this.lblNotificationMessage = new System.Windows.Forms.Label();
            this.lnkClear = new System.Windows.Forms.LinkLabel();
            this.imgList = new System.Windows.Forms.ImageList(this.components);
            this.PBTimer = new System.Windows.Forms.PictureBox();
            this.GroupBoxLabel.SuspendLayout();
            this.gboxQuota.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PBTimer)).BeginInit();
            this.SuspendLayout();
            // 
            // lblName
            // 
            this.lblName.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblName.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblName.ForeColor = System.Drawing.Color.Green;
            this.lblName.Location = new System.Drawing.Point(44, 6);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(154, 21);
            this.lblName.TabIndex = 48;
            this.lblName.Text = "Internet Quota Limit";
            // 
            // lblDescription
            // 
            this.lblDescription.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblDescription.ForeColor = System.Drawing.SystemColors.Highlight;
            this.lblDescription.Location = new System.Drawing.Point(45, 27);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(331, 13);
            this.lblDescription.TabIndex = 46;
            this.lblDescription.Text = "Set a daily quota limit for the Internet usage.";
            // 
            // GroupBoxLabel
            // 
            this.GroupBoxLabel.BackColor = System.Drawing.Color.White;
            this.GroupBoxLabel.Controls.Add(this.txtSystemName);
            this.GroupBoxLabel.Controls.Add(this.txtGroupName);
            this.GroupBoxLabel.Controls.Add(this.lblSys);
            this.GroupBoxLabel.Controls.Add(this.lblGroupVal);
            this.GroupBoxLabel.Location = new System.Drawing.Point(7, 42);
            this.GroupBoxLabel.Name = "GroupBoxLabel";
            this.GroupBoxLabel.Size = new System.Drawing.Size(355, 36);
            this.GroupBoxLabel.TabIndex = 45;
            this.GroupBoxLabel.TabStop = false;
            // 
            // txtSystemName
            // 
            this.txtSystemName.BackColor = System.Drawing.Color.White;
            this.txtSystemName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtSystemName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSystemName.ForeColor = System.Drawing.Color.Crimson;
            this.txtSystemName.Location = new System.Drawing.Point(229, 14);
            this.txtSystemName.MaxLength = 30;
            this.txtSystemName.Name = "txtSystemName";
            this.txtSystemName.ReadOnly = true;
            this.txtSystemName.Size = new System.Drawing.Size(116, 14);
            this.txtSystemName.TabIndex = 10;
            this.txtSystemName.TabStop = false;
            this.txtSystemName.Visible = false;
            // 
            // txtGroupName
            // 
            this.txtGroupName.BackColor = System.Drawing.Color.White;
            this.txtGroupName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtGroupName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtGroupName.ForeColor = System.Drawing.Color.Crimson;
            this.txtGroupName.Location = new System.Drawing.Point(48, 14);
            this.txtGroupName.MaxLength = 30;
            this.txtGroupName.Name = "txtGroupName";
            this.txtGroupName.ReadOnly = true;
            this.txtGroupName.Size = new System.Drawing.Size(116, 14);
            this.txtGroupName.TabIndex = 9;
            this.txtGroupName.TabStop = false;
            // 
            // lblSys
            // 
            this.lblSys.AutoSize = true;
            this.lblSys.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSys.ForeColor = System.Drawing.SystemColors.Highlight;
            this.lblSys.Location = new System.Drawing.Point(182, 14);
            this.lblSys.Name = "lblSys";
            this.lblSys.Size = new System.Drawing.Size(46, 13);
            this.lblSys.TabIndex = 16;
            this.lblSys.Text = "System:";
            this.lblSys.Visible = false;
            // 
            // lblGroupVal
            // 
            this.lblGroupVal.AutoSize = true;
            this.lblGroupVal.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblGroupVal.ForeColor = System.Drawing.SystemColors.Highlight;
            this.lblGroupVal.Location = new System.Drawing.Point(7, 14);
            this.lblGroupVal.Name = "lblGroupVal";
            this.lblGroupVal.Size = new System.Drawing.Size(40, 13);
            this.lblGroupVal.TabIndex = 15;
            this.lblGroupVal.Text = "Group:";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCancel.Location = new System.Drawing.Point(274, 174);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(88, 21);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "&Close";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnDisable
            // 
            this.btnDisable.Enabled = false;
            this.btnDisable.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnDisable.Location = new System.Drawing.Point(181, 174);
            this.btnDisable.Name = "btnDisable";
            this.btnDisable.Size = new System.Drawing.Size(88, 21);
            this.btnDisable.TabIndex = 2;
            this.btnDisable.Text = "Disable Quota";
            this.btnDisable.UseVisualStyleBackColor = true;
            this.btnDisable.Click += new System.EventHandler(this.btnDisable_Click);
            // 
            // btnEnable
            // 
            this.btnEnable.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnEnable.Location = new System.Drawing.Point(88, 174);
            this.btnEnable.Name = "btnEnable";
            this.btnEnable.Size = new System.Drawing.Size(88, 21);
            this.btnEnable.TabIndex = 1;
            this.btnEnable.Text = "Enable Quota";
            this.btnEnable.UseVisualStyleBackColor = true;
            this.btnEnable.Click += new System.EventHandler(this.btnEnable_Click);
            // 
            // gboxQuota
            // 
            this.gboxQuota.BackColor = System.Drawing.Color.White;
            this.gboxQuota.Controls.Add(this.lnkAdvanced);
            this.gboxQuota.Controls.Add(this.lblMin);
            this.gboxQuota.Controls.Add(this.lblHr);
            this.gboxQuota.Controls.Add(this.cmbMinQuota);
            this.gboxQuota.Controls.Add(this.lblQuota);
            this.gboxQuota.Controls.Add(this.cmbHourQuota);
            this.gboxQuota.Controls.Add(this.lblNotificationMessage);
            this.gboxQuota.Controls.Add(this.lnkClear);
            this.gboxQuota.Location = new System.Drawing.Point(7, 79);
            this.gboxQuota.Name = "gboxQuota";
            this.gboxQuota.Size = new System.Drawing.Size(355, 87);
            this.gboxQuota.TabIndex = 0;
            this.gboxQuota.TabStop = false;
            // 
            // lnkAdvanced
            // 
            this.lnkAdvanced.AutoSize = true;
            this.lnkAdvanced.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lnkAdvanced.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.lnkAdvanced.LinkColor = System.Drawing.SystemColors.Highlight;
            this.lnkAdvanced.Location = new System.Drawing.Point(218, 11);
            this.lnkAdvanced.Name = "lnkAdvanced";
            this.lnkAdvanced.Size = new System.Drawing.Size(128, 13);
            this.lnkAdvanced.TabIndex = 3;
            this.lnkAdvanced.TabStop = true;
            this.lnkAdvanced.Text = "Advanced Quota Options";
            this.lnkAdvanced.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkAdvanced_LinkClicked);
            // 
            // lblMin
            // 
            this.lblMin.AutoSize = true;
            this.lblMin.Location = new System.Drawing.Point(286, 37);
            this.lblMin.Name = "lblMin";
            this.lblMin.Size = new System.Drawing.Size(36, 13);
            this.lblMin.TabIndex = 58;
            this.lblMin.Text = "min(s)";
            // 
            // lblHr
            // 
            this.lblHr.AutoSize = true;
            this.lblHr.Location = new System.Drawing.Point(180, 37);
            this.lblHr.Name = "lblHr";
            this.lblHr.Size = new System.Drawing.Size(30, 13);
            this.lblHr.TabIndex = 57;
            this.lblHr.Text = "hr(s)";
            // 
            // cmbMinQuota
            // 
            this.cmbMinQuota.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMinQuota.FormattingEnabled = true;
            this.cmbMinQuota.Location = new System.Drawing.Point(213, 32);
            this.cmbMinQuota.Name = "cmbMinQuota";
            this.cmbMinQuota.Size = new System.Drawing.Size(68, 21);
            this.cmbMinQuota.TabIndex = 1;
            this.cmbMinQuota.SelectedIndexChanged += new System.EventHandler(this.cmbMinQuota_SelectedIndexChanged);
            // 
            // lblQuota
            // 
            this.lblQuota.AutoSize = true;
            this.lblQuota.ForeColor = System.Drawing.Color.Black;
            this.lblQuota.Location = new System.Drawing.Point(18, 37);
            this.lblQuota.Name = "lblQuota";
            this.lblQuota.Size = new System.Drawing.Size(37, 13);
            this.lblQuota.TabIndex = 53;
            this.lblQuota.Text = "Quota";
            // 
            // cmbHourQuota
            // 
            this.cmbHourQuota.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbHourQuota.FormattingEnabled = true;
            this.cmbHourQuota.Location = new System.Drawing.Point(107, 32);
            this.cmbHourQuota.Name = "cmbHourQuota";
            this.cmbHourQuota.Size = new System.Drawing.Size(68, 21);
            this.cmbHourQuota.TabIndex = 0;
            this.cmbHourQuota.SelectedIndexChanged += new System.EventHandler(this.cmbHourQuota_SelectedIndexChanged);
            // 
            // lblNotificationMessage
            // 
            this.lblNotificationMessage.AutoSize = true;
            this.lblNotificationMessage.Font = new System.Drawing.Font("Tahoma", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNotificationMessage.ForeColor = System.Drawing.Color.Crimson;
            this.lblNotificationMessage.Location = new System.Drawing.Point(18, 62);
            this.lblNotificationMessage.Name = "lblNotificationMessage";
            this.lblNotificationMessage.Size = new System.Drawing.Size(0, 13);
            this.lblNotificationMessage.TabIndex = 62;
            this.lblNotificationMessage.Visible = false;
            // 
            // lnkClear
            // 
            this.lnkClear.AutoSize = true;
            this.lnkClear.LinkColor = System.Drawing.SystemColors.Highlight;
            this.lnkClear.Location = new System.Drawing.Point(284, 62);
            this.lnkClear.Name = "lnkClear";
            this.lnkClear.Size = new System.Drawing.Size(32, 13);
            this.lnkClear.TabIndex = 2;
            this.lnkClear.TabStop = true;
            this.lnkClear.Text = "Clear";
            this.lnkClear.Visible = false;
            this.lnkClear.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkClear_LinkClicked);
            // 
            // imgList
            // 
            this.imgList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgList.ImageStream")));
            this.imgList.TransparentColor = System.Drawing.Color.Transparent;
            this.imgList.Images.SetKeyName(0, "plus.png");
            this.imgList.Images.SetKeyName(1, "minus.png");
            // 
            // PBTimer
            // 
            this.PBTimer.Image = global::VeldeRel.Properties.Resources._1324277711_sharemanager;
            this.PBTimer.Location = new System.Drawing.Point(8, 8);
            this.PBTimer.Name = "PBTimer";
            this.PBTimer.Size = new System.Drawing.Size(32, 32);
            this.PBTimer.TabIndex = 47;
            this.PBTimer.TabStop = false;
            // 
            // frmQuota
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(369, 203);
            this.Controls.Add(this.btnEnable);
            this.Controls.Add(this.gboxQuota);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnDisable);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.PBTimer);
            this.Controls.Add(this.lblDescription);
            this.Controls.Add(this.GroupBoxLabel);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmQuota";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Internet Quota Limit";
            this.Load += new System.EventHandler(this.Quota_Load);
            this.GroupBoxLabel.ResumeLayout(false);
            this.GroupBoxLabel.PerformLayout();
            this.gboxQuota.ResumeLayout(false);
            this.gboxQuota.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PBTimer)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Opens the advanced options dialog modally for the current selection. Nothing in this
        /// handler reads anything back from that dialog after it closes.
        /// </summary>
        private void lnkAdvanced_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            int intQuotaLimit = 0;
            try
            {
                // Both combo values are non-negative seconds, so only 00 hr with 00 min gives 0
                // and reaches the warning.
                intQuotaLimit = Convert.ToInt32(cmbHourQuota.SelectedValue) + Convert.ToInt32(cmbMinQuota.SelectedValue);
                // Advanced options need a non-zero limit, and the total in seconds is handed over
                // as m_intNewQuotaValue.
                if (intQuotaLimit > 0)
                {
                    // A new dialog object is stored in Config on every click, replacing the one
                    // left from any earlier click.
                    Config.g_frmAdvancedQuota = new frmAdvancedQuotaOptions();
                    Config.g_frmAdvancedQuota.Owner = this;
                    Config.g_frmAdvancedQuota.m_intNewQuotaValue = Convert.ToInt32(cmbHourQuota.SelectedValue) + Convert.ToInt32(cmbMinQuota.SelectedValue);
                    Config.g_frmAdvancedQuota.ShowDialog();
                }
                else
                {
                    MessageBox.Show("Please select a valid time for quota limit.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    cmbHourQuota.SelectAll();
                    cmbHourQuota.Focus();
                    return;
                }
            }
            catch (Exception exception)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(exception) + ": " + exception.Message + Environment.NewLine + exception.StackTrace, (byte)0, true);
            }
        }

        /// <summary>
        /// Removes today's extra time for the target after a Yes/No prompt and tells the console.
        /// The only Quota call here is RemoveTempQuotaDetails.
        /// </summary>
        private void lnkClear_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            int intQuotaArgetType = 0;
            int intParentID = 0;
            int intQuotaParentId = 0;
            Quota quota=null;
            int intBuffer = 0;
            try
            {
                quota = new Quota();

                if (BCAddin.intConsoleImageIndex == 3 || BCAddin.intConsoleImageIndex == 4)
                {
                    if (BCAddin.intConsoleGroupType == 0)
                        intQuotaArgetType = 1;
                    else if (BCAddin.intConsoleGroupType == 1)
                        intQuotaArgetType = 2;

                    intBuffer = 0;
                    intParentID = m_intQuotaSystem;
                    intQuotaParentId = m_intQuotaSystem;
                }
                else
                {
                    intParentID = 0;
                    intBuffer = m_intQuotaGroup;
                    intQuotaParentId = 0;
                    intQuotaArgetType = 0;
                }


                DialogResult result = MessageBox.Show("Are you sure you want to clear the additional quota limits?", Config.g_cSTRMSGTITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                if (result == DialogResult.Yes) //--> YES
                {
                    // Takes the group value first and the computer ID second, in the same order as
                    // SetQuotaDetails.
                    quota.RemoveTempQuotaDetails(intBuffer, intParentID, intQuotaArgetType, BCAddin.intConsoleGroupType);
                    // Sends the same schedule message as enable and disable, with an override flag
                    // of 0.
                    BCAddin.SendMessageToConsole(BCDataProcess.getScheduleData(intBuffer.ToString(), intQuotaParentId.ToString(), Convert.ToInt32(BCAddin.intConsoleGroupType), Convert.ToInt32(intQuotaArgetType), BCAddin.strConsoleObjectName.ToString(), 0));

                    // Passing 0 collapses the form back to the layout without the extra-time row.
                    m_intTempDataExist = 0;
                    // The notification text stays in the label and is only hidden by ExpandForm,
                    // so a later call with 1 would show the old text.
                    ExpandForm(m_intTempDataExist);
                }
                else
                {
                    // Answering No leaves the row visible and moves focus back to the link.
                    this.lnkClear.Focus();
                }

            }
            catch (Exception exception)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(exception) + ": " + exception.Message + Environment.NewLine + exception.StackTrace, (byte)0, true);
            }
            finally
            {
                quota = null;
            }
        }

        /// <summary>
        /// Runs when the form loads and fixes m_intQuotaGroup and m_intQuotaSystem. Every later
        /// handler reads these two to build its target.
        /// </summary>
        private void Quota_Load(object sender, EventArgs e)
        {
            try
            {
                // For a single computer, the header shows the parent group and the computer name.
                // Otherwise it shows only the group.
                if (BCAddin.intConsoleImageIndex == 3 || BCAddin.intConsoleImageIndex == 4)
                {
                    this.lblSys.Visible = true;
                    this.txtSystemName.Visible = true;
                    this.txtGroupName.Text = BCAddin.strConsoleParentName;
                    this.txtSystemName.Text = BCAddin.strConsoleObjectName;
                    // A computer's group comes from intConsoleParentId, while a selected group's
                    // ID comes from intConsoleGroupId.
                    this.m_intQuotaGroup = BCAddin.intConsoleParentId;
                    this.m_intQuotaSystem = BCAddin.intConsoleObjectId;
                }
                else
                {
                    this.lblSys.Visible = false;
                    this.txtSystemName.Visible = false;
                    this.txtSystemName.Text = "";
                    this.txtGroupName.Text = BCAddin.strConsoleObjectName;
                    this.m_intQuotaGroup = BCAddin.intConsoleGroupId;
                    this.m_intQuotaSystem = 0;
                }

                // The order matters here. The combos need their lists before FillQuotaDetails
                // selects stored values, and DisplayAdditionalQuota must set m_intTempDataExist
                // before ExpandForm reads it.
                FillQuotaHourCombo();
                FillQuotaMinutesCombo();
                FillQuotaDetails();
                DisplayAdditionalQuota();
                ExpandForm(m_intTempDataExist);
            }
            catch (Exception exception)
            {
                // The Fill methods, DisplayAdditionalQuota and ExpandForm each catch their own
                // errors, so a later step still runs after an earlier one fails. This outer catch
                // mostly covers the header and ID setup above.
                BCAddin.SendLogToConsole(Marshal.GetHRForException(exception) + ": " + exception.Message + Environment.NewLine + exception.StackTrace, (byte)0, true);
            }
        }

        /// <summary>
        /// Turns both buttons on without checking m_intQuotaEnable, unlike the two combo handlers.
        /// </summary>
        private void txtQuotaMessage_TextChanged(object sender, EventArgs e)
        {
            try
            {
                this.btnEnable.Enabled = true;
                this.btnDisable.Enabled = true;
            }
            catch (Exception exception)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(exception) + ": " + exception.Message + Environment.NewLine + exception.StackTrace, (byte)0, true);
            }
        }
    }
}
