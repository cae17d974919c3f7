/*
 * Shows a grid of users with one checkbox column per shown module and writes the ticks back
 * through cwLicenceComputers. frmChooseUsers_Load reads plugin flags and licence modes into
 * fields. CreateGridColumns then adds the module columns and header select-all boxes, and
 * FillUserFeatures adds one row per user. Cell clicks, and the AP, BC and BR header boxes through
 * SelectAllForColumn, toggle cells in dgvUsers_CellClick, which checks each column against its
 * licence total and signals a rejection through blnValid. btnApply_Click counts the ticks again,
 * saves every row, sends a message on Config.g_sktConsole and asks the main form to send licence
 * messages, while Apply's Enabled state serves as the pending-changes flag that clicks set and
 * btnOK_Click reads.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Net.Sockets;
using Microsoft.VisualBasic;

namespace BelreRix

{
    /// <summary>
    /// Dialog that lists users in dgvUsers and lets the administrator tick which modules apply to
    /// each one. Column 0 holds the user name, and each name cell's Tag holds USER_ID. Every other
    /// column is a module column whose HeaderCell.Tag is 0 for AP, 1 for BC, 2 for BR and 3 for PM.
    /// Module columns are always added in that order, so a module's column index depends on which
    /// earlier modules are shown.
    /// </summary>
    public class frmChooseUsers : System.Windows.Forms.Form
    {
        /// <summary>
        /// Plugin flags from CWPluginManager. A module gets a column only when its flag is 1 and
        /// its licence mode on the next line is also 1. Both sets are filled in frmChooseUsers_Load
        /// and read by most other methods.
        /// </summary>
        int intBC; int intBR; int intAP; int intPM;
        /// <summary>
        /// Licence modes from GetModeOfLicence, using 0 AP, 1 BC, 2 BR and 3 PM. CreateGridColumns,
        /// FillUserFeatures, dgvUsers_CellClick and chkBC_CheckedChanged all test the same
        /// flag-and-mode pairs, so together they decide which columns exist and in what order.
        /// </summary>
        int intBCLicenceMode; int intBRLicenceMode; int intAPLicenceMode; int intPMLicenceMode;
        /// <summary>
        /// These column fields are assigned and read only in CreateGridColumns. Every other method
        /// finds a module column by its header tag, and these fields stay null for modules that are
        /// not shown.
        /// </summary>
        private System.Windows.Forms.DataGridViewCheckBoxColumn dgvBCCheckBoxColumn;
        private System.Windows.Forms.DataGridViewCheckBoxColumn dgvBRCheckBoxColumn;
        private System.Windows.Forms.DataGridViewCheckBoxColumn dgvAPCheckBoxColumn;
        private System.Windows.Forms.DataGridViewCheckBoxColumn dgvPMCheckBoxColumn;
        /// <summary>
        /// Cleared by dgvUsers_CellClick when a tick pushes a column over its licence count.
        /// SelectAllForColumn reads it to stop early and then resets it to true.
        /// </summary>
        private bool blnValid = true;
        /// <summary>
        /// Values from getComputerFeatureCount(2, n). At zero or below, that module's cells are
        /// built disabled and clicks on its column are ignored.
        /// </summary>
        int intAPLicenceUsedCount; int intBCLicenceUsedCount; int intBRLicenceUsedCount;

        /// <summary>
        /// Builds only the designer controls, with the single user column. Module columns, header
        /// boxes and rows are added later in frmChooseUsers_Load.
        /// </summary>
        public frmChooseUsers()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// OK applies pending changes and then closes, but only if Apply ends up disabled.
        /// btnApply_Click disables it only after it gets past the confirmation prompt without an
        /// error. Answering No there keeps the dialog open with the changes still pending.
        /// </summary>
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            try
            {
                // btnApply_Click catches its own exceptions, so a failure inside it never reaches
                // the catch below. A failure before it disables Apply leaves Apply enabled and the
                // finally block keeps the form open. A failure after that point still lets the
                // form close.
                if (btnApply.Enabled)
                    btnApply_Click(sender, e);
                else
                    btnApply.Enabled = false;
            }
            catch (Exception ex)
            {
                // Failures are only logged. The finally block still closes the form if Apply is
                // disabled.
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace,
                                       clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                // Also closes when nothing was pending, because Apply is then already disabled.
                if (btnApply.Enabled == false)
                    Close();
            }
            
        }

        /// <summary>
        /// Closes without saving. Grid ticks, including select-all changes, are written only by
        /// btnApply_Click through UpdateUserFeatures, so any unapplied ticks are dropped here.
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                // Every handler in this form logs the same way: the exception's HRESULT from
                // Marshal.GetHRForException, then its message and stack trace, written as an error
                // entry.
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace,
                                       clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }

        /// <summary>
        /// Checks the ticked counts against licence counts and saves each row's module ticks. It
        /// then notifies the console server and the main form. The module indexes passed to the
        /// licence calls follow the header tags: 0 AP, 1 BC, 2 BR, 3 PM.
        /// </summary>
        private void btnApply_Click(object sender, System.EventArgs e)
        {
            // intLicType is the value later passed to frmMain.SendLicMessages. The BC and BR modes
            // are used only to decide whether the no-users warning names those modules.
            int intLicType = 0; int intLicBCType = 0; int intLicBRType = 0;
            // A new licence object is made for each Apply and dropped in the finally block, in the
            // same way as in the other methods here that need licence data.
            cwLicenceComputers licence = null;
            // Total licences per module, read below with the tag indexes.
            int intNoOfAPLicences = 0; int intNoOfBCLicences = 0; int intNoOfBRLicences = 0; int intNoOfPMLicences = 0;
            // Licences already in use. Each module's free count in the check below is its total
            // minus this value.
            int intAPCount = 0; int intBCCount = 0; int intBRCount = 0; int intPMCount = 0;
            // Ticked cells per module as they stand in the grid, filled by getCheckedCount.
            int intCheckedAP = 0; int intCheckedBC = 0; int intCheckedBR = 0; int intCheckedPM = 0;
            // Per-row flags handed to UpdateUserFeatures. Each one is 0 or 1 once its column has
            // been visited in the current row.
            int intUserAP = 0; int intUserBC = 0; int intUserBR = 0; int intUserPM = 0;
            bool blnValidLicence = false;
            string strErrMsg = ""; string strMessage = "";
            clsRegistration objRegistration = null;

            // Stays false unless the no-users prompt is answered No.
            bool blnCancel = false;
            // Gets one bulleted line for each module that has licences but no ticked users. If it
            // stays empty, no prompt is shown.
            string strMissingSolMsg = "";
            try
            {
                // objRegistration is used only after the save, for UpdateInternetStatus.
                objRegistration = new clsRegistration();
                licence = new cwLicenceComputers();
                // Totals and used counts are read again on every Apply instead of being kept from
                // load, so the check uses the values current at the moment of the click.
                intNoOfAPLicences = licence.GetNoOfLicences(0);
                intNoOfBCLicences = licence.GetNoOfLicences(1);
                intNoOfBRLicences = licence.GetNoOfLicences(2);
                intNoOfPMLicences = licence.GetNoOfLicences(3);

                intAPCount = licence.GetUsedTerminalLicCount(0);
                intBCCount = licence.GetUsedTerminalLicCount(1);
                intBRCount = licence.GetUsedTerminalLicCount(2);
                intPMCount = licence.GetUsedTerminalLicCount(3);

                Convert.ToInt32(licence.GetModeOfLicence(0));
                // Only the BC and BR modes are kept, and the warning below requires mode 1 for
                // each.
                intLicBCType = Convert.ToInt32(licence.GetModeOfLicence(1));
                intLicBRType = Convert.ToInt32(licence.GetModeOfLicence(2));

                Convert.ToInt32(licence.getComputerFeatureCount(2, 0));
                // Kept for BC and BR only, for the same warning. A count below 1 leaves that
                // module's line out.
                int intNoOfBCLicencesInst = Convert.ToInt32(licence.getComputerFeatureCount(2, 1));
                int intNoOfBRLicencesInst = Convert.ToInt32(licence.getComputerFeatureCount(2, 2));

                // Counts come from the grid as it stands, so they include ticks that have not been
                // saved.
                getCheckedCount(ref intCheckedAP, ref intCheckedBC, ref intCheckedBR, ref intCheckedPM);

                // Only BC and BR trigger this warning. The module must also have at least one
                // licence, be in licence mode 1 and have an installed count of at least one.
                if (intCheckedBC == 0 || intCheckedBR == 0)
                {
                    // Example: BC has no ticked users, 5 licences, mode 1 and a count of 2, so the
                    // BrowseControl line is added. With mode 0, or a count of 0, BC is left out
                    // and no prompt mentions it.
                    if (intCheckedBC == 0 && intNoOfBCLicences >= 1 && intLicBCType == 1 && intNoOfBCLicencesInst >= 1)
                        strMissingSolMsg = strMissingSolMsg + " * BrowseControl" + Environment.NewLine;
                    if (intCheckedBR == 0 && intNoOfBRLicences >= 1 && intLicBRType == 1 && intNoOfBRLicencesInst >= 1)
                        strMissingSolMsg = strMissingSolMsg + " * BrowseReporter" + Environment.NewLine;

                    // An empty message means neither module qualifies, so Apply goes on without
                    // asking.
                    if (strMissingSolMsg != "")
                    {
                        // The prompt blocks until it is answered. Yes continues to the licence
                        // check with the counts already gathered.
                        DialogResult msgResult = MessageBox.Show("No users are selected for the following solutions(s)" + Environment.NewLine
                            + strMissingSolMsg + "Do you want to proceed?", Config.g_cSTRMSGTITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        // Returning here skips disabling Apply, which is what keeps btnOK_Click
                        // from closing the form.
                        if (msgResult == DialogResult.No)
                        {
                            // blnCancel is set before returning, and the finally block still runs
                            // and drops licence and objRegistration.
                            blnCancel = true;
                            return;
                        }
                        else
                            blnCancel = false;
                    }
                    else
                        blnCancel = false;
                }

                if (!blnCancel)
                {
                    // The error is raised only when the ticked count exceeds both the free
                    // licences and the total. With 10 licences and 4 in use, ticking 8 users
                    // passes, because 8 is over 6 but not over 10. Ticking 11 fails.
                    if (intCheckedAP > (intNoOfAPLicences - intAPCount) && intCheckedAP > intNoOfAPLicences)
                    {
                        // True here means at least one module is over its count, and the save loop
                        // below is then skipped.
                        blnValidLicence = true;

                        // Messages for all modules over their counts are joined, so a single box
                        // lists every one of them.
                        strErrMsg = strErrMsg
                                    + "AccessPatrol is licensed for " + intNoOfAPLicences.ToString() + " users(s).  The selected users is higher than the license count.  Please reselect the users." + Environment.NewLine;
                    }
                    // Example for BC: 5 licences with all 5 in use give a free count of 0, yet
                    // ticking 5 users passes because 5 is not over 5. Ticking 6 fails.
                    if (intCheckedBC > (intNoOfBCLicences - intBCCount) && intCheckedBC > intNoOfBCLicences)
                    {
                        blnValidLicence = true;

                        strErrMsg = strErrMsg
                            + "BrowseControl is licensed for " + intNoOfBCLicences.ToString() + " users(s).  The selected users is higher than the license count.  Please reselect the users." + Environment.NewLine;
                    }
                    if (intCheckedBR > (intNoOfBRLicences - intBRCount) && intCheckedBR > intNoOfBRLicences)
                    {
                        blnValidLicence = true;

                        strErrMsg = strErrMsg
                            + "BrowseReporter is licensed for " + intNoOfBRLicences.ToString() + " users(s).  The selected users is higher than the license count.  Please reselect the users." + Environment.NewLine;
                    }
                    // PM is checked here even though dgvUsers_CellClick never limits PM ticks.
                    // That makes this the only place where a PM count is enforced.
                    if (intCheckedPM > (intNoOfPMLicences - intPMCount) && intCheckedPM > intNoOfPMLicences)
                    {
                        blnValidLicence = true;

                        strErrMsg = strErrMsg
                            + "enPowerManager is licensed for " + intNoOfPMLicences.ToString() + " users(s).  The selected users is higher than the license count.  Please reselect the users." + Environment.NewLine;
                    }

                    // The message is shown once and lists every failing module. Apply is still
                    // disabled further down even after this message, so OK then closes the form
                    // with nothing saved.
                    if (strErrMsg != "")
                        MessageBox.Show(strErrMsg, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK,
                                                       MessageBoxIcon.Information);

                    // The intUser values are not reset per row. Each is overwritten when its own
                    // column is reached, and modules with no column stay at 0.
                    if (!blnValidLicence)
                    {
                        // Every row is written, whether or not its ticks changed since the form
                        // opened.
                        for (int intRow = 0; intRow <= (dgvUsers.RowCount - 1); intRow++)
                        {
                            // Starts at 1 to skip the user name column. The upper bound follows
                            // however many module columns exist.
                            for (int intCol = 1; intCol <= (dgvUsers.ColumnCount - 1); intCol++)
                            {
                                // The module comes from the tag, not the index, so the loop works
                                // with any subset of columns. A column with any other tag leaves
                                // all four values unchanged.
                                switch (Convert.ToInt32(dgvUsers.Columns[intCol].HeaderCell.Tag))
                                {
                                    case 0:
                                        // Convert.ToInt32 turns a ticked cell's 1 or true into 1,
                                        // and a null value into 0.
                                        if (Convert.ToInt32(dgvUsers.Rows[intRow].Cells[intCol].Value) == 1)
                                            intUserAP = 1;
                                        else
                                            intUserAP = 0;
                                        break;
                                    case 1:
                                        if (Convert.ToInt32(dgvUsers.Rows[intRow].Cells[intCol].Value) == 1)
                                            intUserBC = 1;
                                        else
                                            intUserBC = 0;
                                        break;
                                    case 2:
                                        if (Convert.ToInt32(dgvUsers.Rows[intRow].Cells[intCol].Value) == 1)
                                            intUserBR = 1;
                                        else
                                            intUserBR = 0;
                                        break;
                                    case 3:
                                        if (Convert.ToInt32(dgvUsers.Rows[intRow].Cells[intCol].Value) == 1)
                                            intUserPM = 1;
                                        else
                                            intUserPM = 0;
                                        break;
                                }
                                // The argument order is BC, BR, AP, PM, which differs from the tag
                                // order. The call runs once per module column, and the last call
                                // for a row carries the values of every shown column.
                                licence.UpdateUserFeatures(Convert.ToInt32(dgvUsers.Rows[intRow].Cells[0].Tag), intUserBC, intUserBR, intUserAP, intUserPM);
                            }
                        }
                    }
                    
                    // Disabling Apply marks the changes as handled. btnOK_Click relies on this to
                    // decide whether to close.
                    btnApply.Enabled = false;
                    // Runs whether or not the save loop ran, as long as a No answer did not return
                    // early.
                    objRegistration.UpdateInternetStatus();

                    // Keep the framing: character 11 before each field and Config.g_Chr at the
                    // end.
                    strMessage = Strings.Chr(11) + "CWRE" + Strings.Chr(11) + "UFS" + Config.g_Chr;
                    // Sent on every Apply that gets this far, including one where the licence
                    // check blocked the save.
                    socketConsole.Send(Config.g_sktConsole, strMessage);

                    // These Config flags are global values, separate from this form's intAP,
                    // intBC, intBR and intPM fields. When all four are 0, nothing is sent to the
                    // main form.
                    if (Config.intAP != 0 ||
                        Config.intBC != 0 ||
                        Config.intBR != 0 ||
                        Config.intPM != 0)
                    {
                        // Later checks override earlier ones, so the priority is PM, then BR, then
                        // BC, then AP. With Config.intAP and Config.intBR both 1, intLicType ends
                        // as 2.
                        if (Config.intAP == 1)
                            intLicType = 3;
                        // Example: only Config.intPM is 1, so intLicType is 4. A flag that is
                        // nonzero but not 1 passes the outer test without setting a value, so
                        // intLicType can stay 0 and is still sent.
                        if (Config.intBC == 1)
                            intLicType = 1;
                        if (Config.intBR == 1)
                            intLicType = 2;
                        if (Config.intPM == 1)
                            intLicType = 4;

                        // Invoke runs SendLicMessages on the main form's UI thread and waits for
                        // it to return.
                        if (Config.g_frmMain != null)
                            Config.g_frmMain.Invoke(frmMain.SendLicMessages, new object[] {intLicType.ToString()});
                    }
                }

            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace,
                                       clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                // These lines only drop the references. Nothing here closes or disposes the
                // objects.
                licence = null;
                objRegistration = null;
            }
        }

        /// <summary>
        /// Tallies ticked cells per module by header tag across all rows. The outputs are zeroed
        /// first, so values passed in never carry over. If a cell read throws, the counts gathered
        /// so far are kept.
        /// </summary>
        private void getCheckedCount(ref int intCheckedAP, ref int intCheckedBC, ref int intCheckedBR, ref int intCheckedPM)
        {
            int intRow = 0; int intCol = 0;

            intCheckedAP = 0; intCheckedBC = 0;
            intCheckedBR = 0; intCheckedPM = 0;
            try
            {
                // Example: 3 rows, with AP ticked in 2 and BC in 1, give intCheckedAP 2,
                // intCheckedBC 1, and 0 for the other two modules.
                for (intRow = 0; intRow <= (dgvUsers.RowCount - 1); intRow++)
                {
                    for (intCol = 1; intCol <= (dgvUsers.ColumnCount - 1); intCol++)
                    {
                        // Only tags 0 to 3 are counted. A column with any other tag is skipped.
                        switch (Convert.ToInt32(dgvUsers.Columns[intCol].HeaderCell.Tag))
                        {
                            case 0:
                                if (Convert.ToInt32(dgvUsers.Rows[intRow].Cells[intCol].Value) == 1)
                                    intCheckedAP = intCheckedAP + 1;
                                break;
                            case 1:
                                if (Convert.ToInt32(dgvUsers.Rows[intRow].Cells[intCol].Value) == 1)
                                    intCheckedBC = intCheckedBC + 1;
                                break;
                            case 2:
                                if (Convert.ToInt32(dgvUsers.Rows[intRow].Cells[intCol].Value) == 1)
                                    intCheckedBR = intCheckedBR + 1;
                                break;
                            case 3:
                                if (Convert.ToInt32(dgvUsers.Rows[intRow].Cells[intCol].Value) == 1)
                                    intCheckedPM = intCheckedPM + 1;
                                break;
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace,
                                       clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }

        /// <summary>
        /// Plugin flags and licence modes must be read before CreateGridColumns and
        /// FillUserFeatures, because both use them to decide which columns and cells exist. Columns
        /// must exist before rows are filled, since each row's cells are added in column order.
        /// </summary>
        private void frmChooseUsers_Load(object sender, System.EventArgs e)
        {
            CWPluginManager oPluginManager = null;
            cwLicenceComputers licence = null;
            try
            {
                // This licence object serves only the four mode reads and is dropped in finally.
                // CreateGridColumns and FillUserFeatures each make their own.
                licence = new cwLicenceComputers();

                oPluginManager = new CWPluginManager();
                // Only a return value of exactly 1 is treated as present by the checks that later
                // use these fields.
                intBC = oPluginManager.CheckBCPluggin();
                intBR = oPluginManager.CheckBRPluggin();
                intAP = oPluginManager.CheckAPPluggin();
                intPM = oPluginManager.CheckPMPluggin();

                intAPLicenceMode = licence.GetModeOfLicence(0);
                intBCLicenceMode = licence.GetModeOfLicence(1);
                intBRLicenceMode = licence.GetModeOfLicence(2);
                intPMLicenceMode = licence.GetModeOfLicence(3);

                // Adds the columns and header boxes, then calls SetColumnWidth, so the layout is
                // final before any rows arrive.
                CreateGridColumns();

                // Also stores the licence counts that dgvUsers_CellClick later reads again on each
                // click.
                FillUserFeatures();

            }
            catch (Exception ex)
            {
                // An exception leaves whatever columns and rows were built before it. Because it
                // is caught here, the form still opens.
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace,
                                       clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                oPluginManager = null;
                licence = null;
            }
        }

        /// <summary>
        /// Adds one 120-wide checkbox column for each shown module, in AP, BC, BR, PM order. Each
        /// column also gets a separate CheckBox laid over its header as a select-all box. The box
        /// is added to the form rather than the grid, and brought to front so it draws above the
        /// grid.
        /// </summary>
        private void CreateGridColumns()
        {
            cwLicenceComputers licence = null;
            int intAPLicences = 0; int intBCLicences = 0; int intBRLicences = 0;
            try
            {
                licence = new cwLicenceComputers();
                // These counts decide only whether the AP, BC and BR select-all boxes start
                // enabled.
                intAPLicences = Convert.ToInt32(licence.getComputerFeatureCount(2, 0));
                intBCLicences = Convert.ToInt32(licence.getComputerFeatureCount(2, 1));
                intBRLicences = Convert.ToInt32(licence.getComputerFeatureCount(2, 2));

                // This condition must match the AP test in FillUserFeatures, or a row's cells no
                // longer line up with the columns.
                if (intAP == 1 && intAPLicenceMode == 1)
                {
                    this.dgvAPCheckBoxColumn = new DataGridViewCheckBoxColumn();


                    this.dgvAPCheckBoxColumn.Name = "AccessPatrol";
                    // The tag is how every other method in this form identifies the column's
                    // module.
                    this.dgvAPCheckBoxColumn.HeaderCell.Tag = 0;
                    this.dgvAPCheckBoxColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                    // A white selection back colour and a ControlText fore colour make a selected
                    // cell look the same as an unselected one.
                    this.dgvAPCheckBoxColumn.DefaultCellStyle.SelectionBackColor = Color.White;
                    this.dgvAPCheckBoxColumn.DefaultCellStyle.SelectionForeColor = SystemColors.ControlText;
                    this.dgvAPCheckBoxColumn.DefaultCellStyle.ForeColor = SystemColors.ControlText;
                    // None keeps the fixed width of 120, even though the grid's
                    // AutoSizeColumnsMode is Fill.
                    this.dgvAPCheckBoxColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                    this.dgvAPCheckBoxColumn.Width = 120;
                    this.dgvUsers.Columns.Add(this.dgvAPCheckBoxColumn);

                    // Created here and not in InitializeComponent, so chkAP stays null when AP is
                    // not shown. SetColumnWidth only moves boxes whose column exists.
                    this.chkAP = new CheckBox();
                    this.chkAP.BackColor = Color.Transparent;
                    // SetColumnWidth moves these boxes again when fewer than four module columns
                    // are shown, so positions set here only last in the four-column layout.
                    this.chkAP.Location = new Point(176, 73);
                    this.chkAP.Name = "chkAP";
                    this.chkAP.Size = new Size(15, 14);
                    this.chkAP.UseVisualStyleBackColor = false;
                    // The handler is attached while Checked is still false, so nothing fires while
                    // the box is being built.
                    this.chkAP.CheckedChanged +=new EventHandler(chkAP_CheckedChanged);                    

                    // The select-all box is disabled when getComputerFeatureCount returns 0 for
                    // the module. PM has no such check.
                    if (intAPLicences == 0)
                        this.chkAP.Enabled = false; 
                    else
                        this.chkAP.Enabled = true; 
                    // Form coordinates apply. The grid's top edge is at y 65, below the 64-pixel
                    // top panel and the 1-pixel splitter, so y 70 or 73 places the box a few
                    // pixels into the area where the column headers are drawn.
                    this.Controls.Add(this.chkAP);
                    // Controls.Add puts the box at the back of the form's z-order, underneath
                    // splitContainer1, which holds the grid. BringToFront moves it above the grid.
                    this.chkAP.BringToFront();
                }

                if (intBC == 1 && intBCLicenceMode == 1)
                {    
                    this.dgvBCCheckBoxColumn = new DataGridViewCheckBoxColumn();


                    this.dgvBCCheckBoxColumn.Name = " BrowseControl";
                    this.dgvBCCheckBoxColumn.HeaderCell.Tag = 1;
                    this.dgvBCCheckBoxColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                    this.dgvBCCheckBoxColumn.DefaultCellStyle.SelectionBackColor = Color.White;
                    this.dgvBCCheckBoxColumn.DefaultCellStyle.SelectionForeColor = SystemColors.ControlText;
                    this.dgvBCCheckBoxColumn.DefaultCellStyle.ForeColor = SystemColors.ControlText;
                    this.dgvBCCheckBoxColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                    this.dgvBCCheckBoxColumn.Width = 120;
                    this.dgvUsers.Columns.Add(this.dgvBCCheckBoxColumn);

                    // Unlike the other header boxes, chkBC has AutoSize set, so the control can
                    // compute its own size instead of keeping the 15 by 14 given below.
                    this.chkBC = new CheckBox();
                    this.chkBC.AutoSize = true;
                    this.chkBC.BackColor = Color.Transparent;
                    if (intAP == 1 && intAPLicenceMode == 1)
                        this.chkBC.Location = new Point(296, 70);
                    else
                        this.chkBC.Location = new Point(146, 70);
                    this.chkBC.Name = "chkBC";
                    this.chkBC.Size = new Size(15, 14);
                    this.chkBC.UseVisualStyleBackColor = false;
                    this.chkBC.CheckedChanged +=new EventHandler(chkBC_CheckedChanged);
                    if (intBCLicences == 0)                    
                        this.chkBC.Enabled = false;
                    else
                        this.chkBC.Enabled = true; 
                    this.Controls.Add(this.chkBC);
                    this.chkBC.BringToFront();
                }

                if (intBR == 1 && intBRLicenceMode == 1)
                {
                    this.dgvBRCheckBoxColumn = new DataGridViewCheckBoxColumn();


                    this.dgvBRCheckBoxColumn.Name = "   BrowseReporter";
                    this.dgvBRCheckBoxColumn.HeaderCell.Tag = 2;
                    this.dgvBRCheckBoxColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                    this.dgvBRCheckBoxColumn.DefaultCellStyle.SelectionBackColor = Color.White;
                    this.dgvBRCheckBoxColumn.DefaultCellStyle.SelectionForeColor = SystemColors.ControlText;
                    this.dgvBRCheckBoxColumn.DefaultCellStyle.ForeColor = SystemColors.ControlText;
                    this.dgvBRCheckBoxColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                    this.dgvBRCheckBoxColumn.Width = 120;
                    this.dgvUsers.Columns.Add(this.dgvBRCheckBoxColumn);

                    this.chkBR = new CheckBox();
                    this.chkBR.BackColor = Color.Transparent;
                    // Each branch names one combination of the AP and BC flags. x is 176 with no
                    // earlier module column, 296 with one and 416 with two, a step of 120 for each
                    // 120-wide column.
                    if (intAP == 1 && intAPLicenceMode == 1 && intBC == 1 && intBCLicenceMode == 1)
                        this.chkBR.Location = new Point(416, 70);
                    else if (intAP == 0 && intAPLicenceMode == 1 && intBC == 0 && intBCLicenceMode == 1)
                        this.chkBR.Location = new Point(176, 70);
                    else if (intAP == 1 && intAPLicenceMode == 1 && intBC == 0 && intBCLicenceMode == 1)
                        this.chkBR.Location = new Point(296, 70);
                    else if (intAP == 0 && intAPLicenceMode == 1 && intBC == 1 && intBCLicenceMode == 1)
                        this.chkBR.Location = new Point(296, 70);
                    this.chkBR.Name = "chkBR";
                    this.chkBR.Size = new Size(15, 14);
                    this.chkBR.UseVisualStyleBackColor = false;
                    this.chkBR.CheckedChanged += new EventHandler(chkBR_CheckedChanged);
                    if (intBRLicences == 0)
                        this.chkBR.Enabled = false;
                    else
                        this.chkBR.Enabled = true; 
                    this.Controls.Add(this.chkBR);
                    this.chkBR.BringToFront();
                }

                if (intPM == 1 && intPMLicenceMode == 1)
                {
                    this.dgvPMCheckBoxColumn = new DataGridViewCheckBoxColumn();

                    this.dgvPMCheckBoxColumn.Name = "    enPowerManager";
                    this.dgvPMCheckBoxColumn.HeaderCell.Tag = 3;
                    this.dgvPMCheckBoxColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                    this.dgvPMCheckBoxColumn.DefaultCellStyle.SelectionBackColor = Color.White;
                    this.dgvPMCheckBoxColumn.DefaultCellStyle.SelectionForeColor = SystemColors.ControlText;
                    this.dgvPMCheckBoxColumn.DefaultCellStyle.ForeColor = SystemColors.ControlText;
                    this.dgvPMCheckBoxColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                    this.dgvPMCheckBoxColumn.Width = 120;
                    this.dgvUsers.Columns.Add(this.dgvPMCheckBoxColumn);

                    this.chkPM = new CheckBox();
                    this.chkPM.BackColor = Color.Transparent;
                    // Follows the same 120-pixel step, with 537 after three earlier module
                    // columns.
                    if (intAP == 1 && intAPLicenceMode == 1 && intBC == 1 && intBCLicenceMode == 1 && intBR == 1 && intBRLicenceMode == 1)
                        this.chkPM.Location =  new Point(537, 70);
                    else if (intAP == 0 && intAPLicenceMode == 1 && intBC == 0 && intBCLicenceMode == 1 && intBR == 0 && intBRLicenceMode == 1)
                        this.chkPM.Location = new Point(176, 70);
                    else if (intAP == 1 && intAPLicenceMode == 1 && intBC == 0 && intBCLicenceMode == 1 && intBR == 0 && intBRLicenceMode == 1)
                        this.chkPM.Location = new Point(296, 70);
                    else if (intBC == 1 && intBCLicenceMode == 1 && intAP == 0 && intAPLicenceMode == 1 && intBR == 0 && intBRLicenceMode == 1)
                        this.chkPM.Location = new Point(296, 70);
                    else if (intBR == 1 && intBRLicenceMode == 1 && intAP == 0 && intAPLicenceMode == 1 && intBC == 0 && intBCLicenceMode == 1)
                        this.chkPM.Location = new Point(296, 70);
                    else if (intAP == 1 && intAPLicenceMode == 1 && intBC == 1 && intBCLicenceMode == 1 && intBR == 0 && intBRLicenceMode == 1)
                        this.chkPM.Location = new Point(416, 70);
                    else if (intAP == 1 && intAPLicenceMode == 1 && intBR == 1 && intBRLicenceMode == 1 && intBC == 0 && intBCLicenceMode == 1)
                        this.chkPM.Location = new Point(416, 70);
                    else if (intAP == 0 && intAPLicenceMode == 1 && intBR == 1 && intBRLicenceMode == 1 && intBC == 1 && intBCLicenceMode == 1)
                        this.chkPM.Location = new Point(611, 70);
                    this.chkPM.Name = "chkPM";
                    this.chkPM.Size = new Size(15, 14);
                    this.chkPM.UseVisualStyleBackColor = false;
                    this.chkPM.CheckedChanged +=new EventHandler(chkPM_CheckedChanged);
                    this.Controls.Add(this.chkPM);
                    this.chkPM.BringToFront();
                }
                
                // Must run after all columns are added, because it works from ColumnCount.
                SetColumnWidth();
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace,
                                       clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                licence = null;
            }
        }

        /// <summary>
        /// Runs only with fewer than four module columns, that is, ColumnCount under 5. It widens
        /// the user column to take the spare width and moves each header box over its column. The
        /// last module column's box goes to x 540, the one before it to 417, and the one before
        /// that to 298. With four module columns, or none, nothing changes here.
        /// </summary>
        private void SetColumnWidth()
        {

            try
            {
                // With ColumnCount 1, only the user column exists and the inner switch has no case
                // for it, so nothing moves.
                if (this.dgvUsers.ColumnCount < 5)
                {
                    switch (this.dgvUsers.ColumnCount)
                    {
                        case 2:
                            // For a grid 657 wide with one 120-wide module column, the user column
                            // becomes 657 - 120 - 5 = 532.
                            this.dgvUsers.Columns[0].Width = this.dgvUsers.Width - this.dgvUsers.Columns[1].Width - 5;
                            // The single module column's tag decides which box moves to 540.
                            switch (Convert.ToInt32(this.dgvUsers.Columns[1].HeaderCell.Tag))
                            {
                                case 0:
                                    this.chkAP.Location = new Point(540, 70);
                                    break;
                                case 1:
                                    this.chkBC.Location = new Point(540, 70);
                                    break;
                                case 2:
                                    this.chkBR.Location = new Point(540, 70);
                                    break;
                                case 3:
                                    this.chkPM.Location = new Point(540, 70);
                                    break;
                            }

                            break;
                        // Example: two 120-wide columns in a 657-wide grid leave 657 - 240 - 5 =
                        // 412 for the user column.
                        case 3:
                            this.dgvUsers.Columns[0].Width = this.dgvUsers.Width - (this.dgvUsers.Columns[1].Width + this.dgvUsers.Columns[2].Width) - 5;
                            // Column 1's box goes to 417 and column 2's box to 540, so the boxes
                            // keep the same order as their columns.
                            switch (Convert.ToInt32(this.dgvUsers.Columns[1].HeaderCell.Tag))
                            {
                                case 0:
                                    this.chkAP.Location = new Point(417, 70);
                                    break;
                                case 1:
                                    this.chkBC.Location = new Point(417, 70);
                                    break;
                                case 2:
                                    this.chkBR.Location = new Point(417, 70);
                                    break;
                                case 3:
                                    this.chkPM.Location = new Point(417, 70);
                                    break;
                            }
                            switch (Convert.ToInt32(this.dgvUsers.Columns[2].HeaderCell.Tag))
                            {
                                case 0:
                                    this.chkAP.Location = new Point(540, 70);
                                    break;
                                case 1:
                                    this.chkBC.Location = new Point(540, 70);
                                    break;
                                case 2:
                                    this.chkBR.Location = new Point(540, 70);
                                    break;
                                case 3:
                                    this.chkPM.Location = new Point(540, 70);
                                    break;
                            }

                            break;
                        // Example: three 120-wide columns leave 657 - 360 - 5 = 292 for the user
                        // column.
                        case 4:
                            this.dgvUsers.Columns[0].Width = this.dgvUsers.Width - (this.dgvUsers.Columns[1].Width + this.dgvUsers.Columns[2].Width + this.dgvUsers.Columns[3].Width) - 5;
                            switch (Convert.ToInt32(this.dgvUsers.Columns[1].HeaderCell.Tag))
                            {
                                case 0:
                                    this.chkAP.Location = new Point(298, 70);
                                    break;
                                case 1:
                                    this.chkBC.Location = new Point(298, 70);
                                    break;
                                case 2:
                                    this.chkBR.Location = new Point(298, 70);
                                    break;
                                case 3:
                                    this.chkPM.Location = new Point(298, 70);
                                    break;
                            }

                            switch (Convert.ToInt32(this.dgvUsers.Columns[2].HeaderCell.Tag))
                            {
                                case 0:
                                    this.chkAP.Location = new Point(417, 70);
                                    break;
                                case 1:
                                    this.chkBC.Location = new Point(417, 70);
                                    break;
                                case 2:
                                    this.chkBR.Location = new Point(417, 70);
                                    break;
                                case 3:
                                    this.chkPM.Location = new Point(417, 70);
                                    break;
                            }
                            switch (Convert.ToInt32(this.dgvUsers.Columns[3].HeaderCell.Tag))
                            {
                                case 0:
                                    this.chkAP.Location = new Point(540, 70);
                                    break;
                                case 1:
                                    this.chkBC.Location = new Point(540, 70);
                                    break;
                                case 2:
                                    this.chkBR.Location = new Point(540, 70);
                                    break;
                                case 3:
                                    this.chkPM.Location = new Point(540, 70);
                                    break;
                            }

                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure leaves the widths and box positions only partly updated.
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace,
                                       clsLogToFile.LOGTYPE.bcLogError, true);
            }

        }

        /// <summary>
        /// Select-all for PM. Unlike the other header boxes, this writes every cell directly
        /// instead of going through dgvUsers_CellClick, so no licence count is checked.
        /// </summary>
        private void chkPM_CheckedChanged(object sender, System.EventArgs e)
        {
            // PM's column is found by its header tag (3).
            int intColIndexToSelect = 4;
            try
            {
                cwLicenceComputers licence = new cwLicenceComputers();

                // The PM box exists only when the PM column does, so the lookup by tag 3 finds
                // that column.
                intColIndexToSelect = getColumnIndex(3);

                if (this.chkPM.Checked)
                {
                    // Writes to every row, including rows already ticked. SelectAllForColumn, in
                    // contrast, skips rows that are already in the wanted state.
                    for (int intRowIndex = 0; intRowIndex < this.dgvUsers.RowCount; intRowIndex++)
                        this.dgvUsers.Rows[intRowIndex].Cells[intColIndexToSelect].Value = 1;
                    // EndEdit commits the written values before the grid is next read.
                    this.dgvUsers.EndEdit();
                }
                else
                {
                    // Unticking likewise writes 0 to every row.
                    for (int intRowIndex = 0; intRowIndex < this.dgvUsers.RowCount; intRowIndex++)
                        this.dgvUsers.Rows[intRowIndex].Cells[intColIndexToSelect].Value = 0;
                    this.dgvUsers.EndEdit();
                }
                // Marks the change as pending even when every cell already held the wanted value.
                this.btnApply.Enabled = true;
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace,
                                       clsLogToFile.LOGTYPE.bcLogError, true);
            }

        }

        /// <summary>
        /// Rebuilds every row from getUserFeatures. Cells are added in the same module order as
        /// CreateGridColumns, so each cell lands under its column. An empty table leaves the grid
        /// empty. Each checkbox cell's Tag keeps the value loaded from the table.
        /// </summary>
        private void FillUserFeatures()
        {
            // Replaced by the table from getUserFeatures. The new instance here only gives the
            // variable a starting value.
            System.Data.DataTable dtUsers = new System.Data.DataTable();
            DataGridViewRow dataRow = null;
            DataGridViewCell dcTextCell = null;
            DataGridViewCheckBoxCell dcCheckBoxAP;
            DataGridViewCheckBoxCell dcCheckBoxBC;
            DataGridViewCheckBoxCell dcCheckBoxBR;
            DataGridViewCheckBoxCell dcCheckBoxPM;
            // DataGridViewDisableCheckBoxCell is used for AP, BC and BR cells when that module's
            // count is zero or below.
            DataGridViewDisableCheckBoxCell dcDisableCheckBoxAP;
            DataGridViewDisableCheckBoxCell dcDisableCheckBoxBC;
            DataGridViewDisableCheckBoxCell dcDisableCheckBoxBR;
            cwLicenceComputers licence = null;
            try
            {
                licence = new cwLicenceComputers();
                // Clears the old rows so that reloading does not duplicate users.
                this.dgvUsers.Rows.Clear();
                // Overrides the centred header style from the designer, for the user column only.
                this.dgvUsers.Columns[0].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;

                // Stored in fields so that each module's disabled state matches what
                // dgvUsers_CellClick computes from the same calls.
                intAPLicenceUsedCount = Convert.ToInt32(licence.getComputerFeatureCount(2, 0));
                intBCLicenceUsedCount = Convert.ToInt32(licence.getComputerFeatureCount(2, 1));
                intBRLicenceUsedCount = Convert.ToInt32(licence.getComputerFeatureCount(2, 2));

                // The table must have USER_NAME and USER_ID, plus an AP, BC, BR or PM column for
                // each module shown. A missing column makes the DataRow indexer throw, which stops
                // the fill at that row.
                dtUsers = licence.getUserFeatures();

                if (dtUsers.Rows.Count > 0)
                {
                    // One grid row is made for each table row, in table order.
                    for (int intRow = 0; intRow < dtUsers.Rows.Count; intRow++)
                    {
                        // Cells go into a free-standing row first, and the row is added to the
                        // grid once it is complete.
                        dataRow = new DataGridViewRow();
                        //USER_NAME
                        dcTextCell = new DataGridViewTextBoxCell();

                        // The user name is shown as the cell value, while the ID is kept in the
                        // Tag.
                        dcTextCell.Value = dtUsers.Rows[intRow]["USER_NAME"];
                        // USER_ID is stored as a string. btnApply_Click converts it back with
                        // Convert.ToInt32 when saving.
                        dcTextCell.Tag = dtUsers.Rows[intRow]["USER_ID"].ToString(); 
                        dataRow.Cells.Add(dcTextCell);
                        dcTextCell = null;
                        //AP
                        if (intAP == 1 && intAPLicenceMode == 1)
                        {
                            // When the count is zero or below, the cell still shows the stored
                            // value but is disabled. dgvUsers_CellClick also skips this column.
                            if (intAPLicenceUsedCount <= 0)
                            {
                                dcDisableCheckBoxAP = new DataGridViewDisableCheckBoxCell();

                                // Value and Tag get the same stored value. No method in this form
                                // reads a checkbox cell's Tag back.
                                dcDisableCheckBoxAP.Value = dtUsers.Rows[intRow]["AP"];
                                dcDisableCheckBoxAP.Tag = dtUsers.Rows[intRow]["AP"];
                                dataRow.Cells.Add(dcDisableCheckBoxAP);

                                // Enabled is set after the cell joins the row. The click handler
                                // also refuses clicks on this column on its own.
                                dcDisableCheckBoxAP.Enabled = false;
                                dcDisableCheckBoxAP = null;
                            }
                            else
                            {
                                dcCheckBoxAP = new DataGridViewCheckBoxCell();

                                dcCheckBoxAP.Value = dtUsers.Rows[intRow]["AP"];
                                dcCheckBoxAP.Tag = dtUsers.Rows[intRow]["AP"];
                                dataRow.Cells.Add(dcCheckBoxAP);
                                dcCheckBoxAP = null;
                            }
                        }
                        //BC
                        if (intBC == 1 && intBCLicenceMode == 1)
                        {

                            if (intBCLicenceUsedCount <= 0)
                            {
                                dcDisableCheckBoxBC = new DataGridViewDisableCheckBoxCell();

                                dcDisableCheckBoxBC.Value = dtUsers.Rows[intRow]["BC"];
                                dcDisableCheckBoxBC.Tag = dtUsers.Rows[intRow]["BC"];
                                dataRow.Cells.Add(dcDisableCheckBoxBC);

                                dcDisableCheckBoxBC.Enabled = false;
                                dcDisableCheckBoxBC = null;
                            }
                            else
                            {
                                dcCheckBoxBC = new DataGridViewCheckBoxCell();
                                dcCheckBoxBC.Value = dtUsers.Rows[intRow]["BC"];
                                dcCheckBoxBC.Tag = dtUsers.Rows[intRow]["BC"];
                                dataRow.Cells.Add(dcCheckBoxBC);
                                dcCheckBoxBC = null;
                            }
                            
                        }
                        //BR
                        if (intBR == 1 && intBRLicenceMode == 1)
                        {

                            if (intBRLicenceUsedCount <= 0)
                            {
                                dcDisableCheckBoxBR = new DataGridViewDisableCheckBoxCell();

                                dcDisableCheckBoxBR.Value = dtUsers.Rows[intRow]["BR"];
                                dcDisableCheckBoxBR.Tag = dtUsers.Rows[intRow]["BR"];
                                dataRow.Cells.Add(dcDisableCheckBoxBR);

                                dcDisableCheckBoxBR.Enabled = false;
                                dcDisableCheckBoxBR = null;
                            }
                            else
                            {
                                dcCheckBoxBR = new DataGridViewCheckBoxCell();
                                dcCheckBoxBR.Value = dtUsers.Rows[intRow]["BR"];
                                dcCheckBoxBR.Tag = dtUsers.Rows[intRow]["BR"];
                                dataRow.Cells.Add(dcCheckBoxBR);
                                dcCheckBoxBR = null;

                            }

                        }
                        //PM
                        if (intPM == 1 && intPMLicenceMode == 1)
                        {
                            // PM cells are never disabled.
                            dcCheckBoxPM = new DataGridViewCheckBoxCell();
                            dcCheckBoxPM.Value = dtUsers.Rows[intRow]["PM"];
                            dcCheckBoxPM.Tag = dtUsers.Rows[intRow]["PM"];
                            dataRow.Cells.Add(dcCheckBoxPM);
                            dcCheckBoxPM = null;
                        }
                        // Added only once all its cells are in, so each cell's position matches
                        // the column order from CreateGridColumns.
                        dgvUsers.Rows.Add(dataRow);
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure part way through leaves the rows added before it in the grid.
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace,
                                       clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                licence = null;
                dataRow = null;
                dcTextCell = null;
            }
        }

        /// <summary>
        /// Returns the index of the column whose header tag equals intSolutionIndex, or 0 when none
        /// does. Column 0 is the user column, which dgvUsers_CellClick has already excluded, so an
        /// absent module never blocks a click.
        /// </summary>
        private int getColumnIndex(int intSolutionIndex)
        {
            int intColIndex = 0;
            try
            {
                // The loop does not stop at a match, so if two columns shared a tag, the later
                // index would be returned.
                for (int intCol = 1; intCol < dgvUsers.ColumnCount; intCol++)
                {
                    if (intSolutionIndex == Convert.ToInt32(dgvUsers.Columns[intCol].HeaderCell.Tag))
                        intColIndex = intCol;
                }
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace,
                                       clsLogToFile.LOGTYPE.bcLogError, true);
            }
            return intColIndex;
        }

        /// <summary>
        /// Counts the cells equal to 1 in one column. A read error is logged and the partial count
        /// is returned.
        /// </summary>
        private int GetCheckedCount(int intColumnIndex)
        {
            int intChecked =0;
            try
            {
                // Example: values 1, 0, null and 1 in four rows give a count of 2.
                for (int intRow = 0; intRow < this.dgvUsers.RowCount; intRow++)
                {
                    if (Convert.ToInt32(this.dgvUsers.Rows[intRow].Cells[intColumnIndex].Value) == 1)
                        intChecked += 1;
                }
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace,
                                       clsLogToFile.LOGTYPE.bcLogError, true);
            }

            return intChecked;
        }

        /// <summary>
        /// The grid is ReadOnly, so this handler toggles the ticks itself. Clicks on the user
        /// column, and on columns whose cells are disabled, change nothing. After a toggle, the
        /// column's ticked count is checked against the module's total licences. Going over shows a
        /// message, unticks the clicked cell and clears blnValid. SelectAllForColumn calls this
        /// method directly with constructed event args.
        /// </summary>
        private void dgvUsers_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            int intAPLicences = 0; int intBCLicences = 0; int intBRLicences = 0;
            string strErrMsg = "";
            // Index of each disabled module column. A value of 0 means the module is enabled or
            // not shown.
            int intAPColIndex = 0; int intBCColIndex = 0; int intBRColIndex = 0;
            cwLicenceComputers licence = null;
            try
            {
                // Any click, even one that changes nothing, marks the changes as pending.
                btnApply.Enabled = true;

                // A new licence object is made on every click, including each call made in a loop
                // by SelectAllForColumn.
                licence = new cwLicenceComputers();

                // Read again on each click, which updates the fields that FillUserFeatures set at
                // load.
                intAPLicenceUsedCount = Convert.ToInt32(licence.getComputerFeatureCount(2, 0));
                intBCLicenceUsedCount = Convert.ToInt32(licence.getComputerFeatureCount(2, 1));
                intBRLicenceUsedCount = Convert.ToInt32(licence.getComputerFeatureCount(2, 2));

                // Only disabled module columns get a real index here. The rest stay 0, which can
                // never match e.ColumnIndex inside the check below.
                if (intAP == 1 && intAPLicenceMode == 1 && intAPLicenceUsedCount <= 0)
                    intAPColIndex = getColumnIndex(0);
                if (intBC == 1 && intBCLicenceMode == 1 && intBCLicenceUsedCount <= 0)
                    intBCColIndex = getColumnIndex(1);
                if (intBR == 1 && intBRLicenceMode == 1 && intBRLicenceUsedCount <= 0)
                    intBRColIndex = getColumnIndex(2);

                if (e.ColumnIndex != 0)
                {
                    // A click on a disabled module column returns before any licence work, so
                    // blnValid keeps its current value.
                    if (e.ColumnIndex != intAPColIndex && e.ColumnIndex != intBCColIndex && e.ColumnIndex != intBRColIndex)
                    {
                        // RowIndex -1 is the header row, which holds no checkbox value.
                        if (e.RowIndex != -1)
                        {

                            // A value of 0 or null ticks the cell. Any value that converts to
                            // another number unticks it.
                            if (Convert.ToInt32(dgvUsers.Rows[e.RowIndex].Cells[e.ColumnIndex].Value) == 0)
                            {
                                this.dgvUsers.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = 1;
                                // EndEdit commits the new value so the count below sees it.
                                this.dgvUsers.EndEdit();
                            }
                            else
                            {
                                this.dgvUsers.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = 0;
                                this.dgvUsers.EndEdit();
                            }
                        }
                    }
                    else
                        return;
                }

                intAPLicences = Convert.ToInt32(licence.GetNoOfLicences(0));
                intBCLicences = Convert.ToInt32(licence.GetNoOfLicences(1));
                intBRLicences = Convert.ToInt32(licence.GetNoOfLicences(2));

                Convert.ToInt32(licence.GetNoOfTSLicences(0));
                Convert.ToInt32(licence.GetNoOfTSLicences(1));
                Convert.ToInt32(licence.GetNoOfTSLicences(2));

                //Check Standard License Count
                if (e != null)
                {
                    int intColTag = Convert.ToInt32(this.dgvUsers.Columns[e.ColumnIndex].HeaderCell.Tag);
                    switch (intColTag)
                    {
                        case 0:
                            // The clicked cell has already been toggled, so the count includes it.
                            // With 3 licences and 3 users ticked, a fourth tick makes 4 and is
                            // reverted. PM has no case here, so PM ticks are never limited on
                            // click.
                            if (GetCheckedCount(e.ColumnIndex) > intAPLicences)
                            {
                                // strErrMsg starts empty on each call, so the message names only
                                // the clicked column's module.
                                strErrMsg = strErrMsg
                                    + "AccessPatrol is licensed for " + intAPLicences.ToString() + " users(s).  The selected users is higher than the license count.  Please reselect the users." + Environment.NewLine;

                                MessageBox.Show(strErrMsg, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);

                                // Writing 0 to the cell that the toggle just set returns the
                                // column to its count before the click.
                                this.dgvUsers.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = 0;
                                blnValid = false;
                            }
                            break;
                        case 1:
                            if (GetCheckedCount(e.ColumnIndex) > intBCLicences)
                            {
                                strErrMsg = strErrMsg
                                    + "BrowseControl is licensed for " + intBCLicences.ToString() + " users(s).  The selected users is higher than the license count.  Please reselect the users." + Environment.NewLine;

                                MessageBox.Show(strErrMsg, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);

                                this.dgvUsers.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = 0;
                                blnValid = false;
                            }
                            break;
                        case 2:
                            if (GetCheckedCount(e.ColumnIndex) > intBRLicences)
                            {
                                strErrMsg = strErrMsg
                                    + "BrowseReporter is licensed for " + intBRLicences.ToString() + " users(s).  The selected users is higher than the license count.  Please reselect the users." + Environment.NewLine;

                                MessageBox.Show(strErrMsg, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);

                                this.dgvUsers.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = 0;
                                blnValid = false;
                            }
                            break;

                    }
                }
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace,
                                       clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                licence = null;
            }

        }

        /// <summary>
        /// Ticks or unticks a whole column by sending each row that needs changing through
        /// dgvUsers_CellClick, so every tick gets the same licence check. Rows already in the
        /// wanted state are skipped. A column with disabled cells is left unchanged, because the
        /// click handler returns before toggling. The loop stops at the first rejected tick. With 3
        /// licences and 5 unticked users, rows 0 to 2 are ticked, row 3 is ticked and reverted, and
        /// row 4 is not touched.
        /// </summary>
        private void SelectAllForColumn(int intColumnIndex, bool blnChecked)
        {
            // Reset at the start because a rejected manual click leaves blnValid false, which
            // would otherwise stop this loop after its first row.
            blnValid = true;
            try
            {
                for (int intRow = 0; intRow < this.dgvUsers.RowCount; intRow++)
                {
                    if (blnChecked)
                    {

                        // Only unticked rows are sent, because the handler toggles; sending a row
                        // that is already ticked would untick it.
                        if (Convert.ToInt32(this.dgvUsers.Rows[intRow].Cells[intColumnIndex].Value) == 0)
                            dgvUsers_CellClick(this, new DataGridViewCellEventArgs(intColumnIndex, intRow));
                    }
                    else
                    {
                        // Unticking sends only ticked rows, so the handler turns each one to 0.
                        if (Convert.ToInt32(this.dgvUsers.Rows[intRow].Cells[intColumnIndex].Value) == 1)
                            dgvUsers_CellClick(this, new DataGridViewCellEventArgs(intColumnIndex, intRow));
                    }
                    // Repaints after each row so the ticks already made are visible when a licence
                    // message appears.
                    this.dgvUsers.Update();
                    if (!blnValid)
                        break;
                }
                // Reset so the next manual click starts from a valid state.
                blnValid = true;
                // Marks the changes as pending even if the loop stopped at its first row.
                this.btnApply.Enabled = true;
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace,
                                       clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }

        private void chkAP_CheckedChanged(object sender, System.EventArgs e)
        {
            // AP is always added first, so its column is index 1 whenever it is shown.
            int intColumnIndex = 1;

            try
            {
                // Passes the box's new state: a ticked box selects the whole column and an
                // unticked box clears it.
                SelectAllForColumn(intColumnIndex, this.chkAP.Checked);
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace,
                                       clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }

        private void chkBC_CheckedChanged(object sender, System.EventArgs e)
        {
            int intColumnIndex = 2;

            try
            {
                // BC follows AP, so it sits at index 2 when the AP column exists and at 1
                // otherwise.
                if (intAP == 1 && intAPLicenceMode == 1)
                    intColumnIndex = 2;
                else
                    intColumnIndex = 1;

                // Uses the same routine as AP, so BC ticks get the licence check row by row.
                SelectAllForColumn(intColumnIndex, this.chkBC.Checked);
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace,
                                       clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }

        private void chkBR_CheckedChanged(object sender, System.EventArgs e)
        {
            // BR's index depends on how many of the AP and BC columns come before it.
            int intColumnIndex = 0;

            try
            {
                // Found by tag 2, which covers every mix of AP and BC columns before it.
                intColumnIndex = getColumnIndex(2);
                SelectAllForColumn(intColumnIndex, this.chkBR.Checked);

            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace,
                                       clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }

        /// <summary>
        /// Disposes the designer container and then the base form, which also disposes its child
        /// controls, including the header boxes added in CreateGridColumns.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.SplitContainer splitContainer1;
        public System.Windows.Forms.Label lblApp;
        internal System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.Button btnApply;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.DataGridView dgvUsers;
        /// <summary>
        /// The four header boxes are declared here but created only in CreateGridColumns, and only
        /// for shown modules. InitializeComponent never creates them.
        /// </summary>
        private System.Windows.Forms.CheckBox chkAP;
        private System.Windows.Forms.CheckBox chkBR;
        private System.Windows.Forms.CheckBox chkBC;
        private System.Windows.Forms.CheckBox chkPM;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        /// <summary>
        /// The one column added to the grid at design time. It becomes column 0, the user column,
        /// whose cells FillUserFeatures fills with names.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn Category;

        /// <summary>
        /// Builds the fixed layout: a 64-pixel top panel with the title and picture, a 657 by 305
        /// grid with auto-sized column headers, and OK, Cancel and Apply below it. The grid is
        /// ReadOnly and allows no added or deleted rows, so ticks change only through the handlers
        /// wired here and the select-all boxes.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmChooseUsers));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.lblApp = new System.Windows.Forms.Label();
            this.lblHeader = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.dgvUsers = new System.Windows.Forms.DataGridView();
            this.btnApply = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Category = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvUsers)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.lblApp);
            this.splitContainer1.Panel1.Controls.Add(this.lblHeader);
            this.splitContainer1.Panel1.Controls.Add(this.pictureBox1);
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainer1.Size = new System.Drawing.Size(657, 405);
            this.splitContainer1.SplitterDistance = 64;
            this.splitContainer1.SplitterWidth = 1;
            this.splitContainer1.TabIndex = 0;
            // 
            // lblApp
            // 
            this.lblApp.ForeColor = System.Drawing.SystemColors.Highlight;
            this.lblApp.Location = new System.Drawing.Point(69, 35);
            this.lblApp.Name = "lblApp";
            this.lblApp.Size = new System.Drawing.Size(287, 13);
            this.lblApp.TabIndex = 63;
            this.lblApp.Text = "Choose users for terminal server";
            this.lblApp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblHeader
            // 
            this.lblHeader.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblHeader.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeader.ForeColor = System.Drawing.Color.Green;
            this.lblHeader.Location = new System.Drawing.Point(72, 14);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(180, 21);
            this.lblHeader.TabIndex = 62;
            this.lblHeader.Text = "Manage Users";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::BelreRix.Properties.Resources.ManageUsers;
            this.pictureBox1.Location = new System.Drawing.Point(6, 2);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(62, 61);
            this.pictureBox1.TabIndex = 61;
            this.pictureBox1.TabStop = false;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.IsSplitterFixed = true;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer2.Panel1.Controls.Add(this.dgvUsers);
            this.splitContainer2.Panel2.Controls.Add(this.btnApply);
            this.splitContainer2.Panel2.Controls.Add(this.btnCancel);
            this.splitContainer2.Panel2.Controls.Add(this.btnOK);
            this.splitContainer2.Panel2MinSize = 20;
            this.splitContainer2.Size = new System.Drawing.Size(657, 340);
            this.splitContainer2.SplitterDistance = 305;
            this.splitContainer2.TabIndex = 0;
            // 
            // dgvUsers
            // 
            this.dgvUsers.AllowUserToAddRows = false;
            this.dgvUsers.AllowUserToDeleteRows = false;
            this.dgvUsers.AllowUserToResizeColumns = false;
            this.dgvUsers.AllowUserToResizeRows = false;
            this.dgvUsers.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvUsers.BackgroundColor = System.Drawing.Color.White;
            this.dgvUsers.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvUsers.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvUsers.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvUsers.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Category});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvUsers.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvUsers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvUsers.GridColor = System.Drawing.SystemColors.Control;
            this.dgvUsers.Location = new System.Drawing.Point(0, 0);
            this.dgvUsers.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.dgvUsers.MultiSelect = false;
            this.dgvUsers.Name = "dgvUsers";
            this.dgvUsers.ReadOnly = true;
            this.dgvUsers.RowHeadersVisible = false;
            this.dgvUsers.RowHeadersWidth = 32;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dgvUsers.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvUsers.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dgvUsers.RowTemplate.Height = 10;
            this.dgvUsers.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvUsers.Size = new System.Drawing.Size(657, 305);
            this.dgvUsers.TabIndex = 54;
            this.dgvUsers.TabStop = false;
            this.dgvUsers.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvUsers_CellClick);
            // 
            // btnApply
            // 
            this.btnApply.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnApply.Location = new System.Drawing.Point(577, 4);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(75, 21);
            this.btnApply.TabIndex = 5;
            this.btnApply.Text = "&Apply";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCancel.Location = new System.Drawing.Point(498, 4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 21);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnOK.Location = new System.Drawing.Point(419, 4);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 21);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewTextBoxColumn1.DataPropertyName = "USER_NAME";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.dataGridViewTextBoxColumn1.DefaultCellStyle = dataGridViewCellStyle4;
            this.dataGridViewTextBoxColumn1.FillWeight = 449.2385F;
            this.dataGridViewTextBoxColumn1.HeaderText = "User";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.Width = 163;
            // 
            // Category
            // 
            this.Category.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Category.DataPropertyName = "USER_NAME";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.Category.DefaultCellStyle = dataGridViewCellStyle5;
            this.Category.FillWeight = 449.2385F;
            this.Category.HeaderText = "User";
            this.Category.Name = "Category";
            this.Category.ReadOnly = true;
            this.Category.Width = 170;
            // 
            // frmChooseUsers
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(657, 405);
            this.Controls.Add(this.splitContainer1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmChooseUsers";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Manage Users";
            this.Load += new System.EventHandler(this.frmChooseUsers_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvUsers)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
