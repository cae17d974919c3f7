/*
 * Sets up the report-options form for the chosen combination of selection radio button and report
 * type, and keeps the sort and order combo boxes in step. Each rdbNCheckedChanged method first
 * calls rdb_PCUser, then branches on cboReportTypes.SelectedIndex to enable controls, fill
 * cboSort, set labels and panels, and write index codes into the static Config class. The
 * CheckedChanged wrappers then reset cboOutput to index 0, which makes
 * cboOutput_SelectedIndexChanged relabel the run button. The combo DrawItem handlers draw each
 * item themselves, and the selection handlers copy choices into Config only for report type 16.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using Microsoft.Win32;
using System.Resources;
using System.Runtime.InteropServices;
using System.Management;
using System.Xml.Serialization;

using CrystalDecisions.Shared;
using CrystalDecisions.Windows.Forms;


namespace CalreLix
{
    public partial class frmReportOptions : System.Windows.Forms.Form
    {
        #region Global Variable Declaration

        /// <summary>
        /// Static, so one table serves every instance of this form and stays for the life of the
        /// process.
        /// </summary>
        public static Hashtable g_hshRepPC = new Hashtable();
        public static Hashtable g_hshRepUser = new Hashtable();
        /// <summary>
        /// Static like the tables above: one list is shared by every form instance.
        /// </summary>
        public static ArrayList g_alURLList = new ArrayList();
        #endregion

        #region Events

        #region rdb1_CheckedChanged - Checked changed event for radiobutton "All PC's or Users/ Single PC or User"

        /// <summary>
        /// Lays out the form when the first selection radio button changes. Only report type 2 has
        /// a layout here; type 15 and any index without a case leave everything except the PC/User
        /// options as they were.
        /// </summary>
        private void rdb1CheckedChanged()
        {
            // Passing 1 enables both the PC and User options without changing which one is
            // checked.
            rdb_PCUser(1);
            switch (cboReportTypes.SelectedIndex)
            {
                case 2: //Browsed Web URL's Report
                    {
                        chkTopNGraph.Visible = false;
                        // Records code 2 in the static Config for this radio-button and
                        // report-type pair; the other handlers write 3, 4, 8 or 9 for theirs.
                        Config.cboSelectedIndex = 2;
                        lnkCustomCat.Visible = false;
                        Config.g_rptStatus = 0;
                        chkIdleTimeLimit.Checked = false;
                        lblDomains.Text = "Domains";

                        // Minimum and Maximum are set before Value because a Value outside the
                        // current range throws ArgumentOutOfRangeException; with the range at
                        // 1–1000 first, 10 is always accepted.
                        nudTopN.Minimum = 1;
                        nudTopN.Maximum = 1000;
                        nudTopN.Value = 10;
                        chkOmitNoData.Checked = false;
                        ResizeForm_Spcific_Urls(5);
                        gbSelectMode.Enabled = true;

                        chkOmitNoData.Enabled = true;

                        lblSort.Enabled = true;
                        lblOrder.Enabled = true;
                        lblNumberN.Enabled = true;
                        cboSort.Enabled = true;
                        cboOrder.Enabled = true;
                        lblDomains.Enabled = true;
                        chkIdleTimeLimit.Enabled = true;
                        // chkIdleTimeLimit was cleared above, so unless its own handler re-checks
                        // it, this takes the else branch and leaves the idle-time box disabled.
                        if (chkIdleTimeLimit.Checked)
                        {
                            txtIdleTime.Enabled = true;
                        }
                        else
                        {
                            txtIdleTime.Enabled = false;
                        }
                        lblMins.Enabled = true;
                        lnkHelp.Enabled = true;
                        nudTopN.Enabled = false;

                        // The display-time option follows the idle-limit check box, so with the
                        // box cleared it ends up disabled.
                        if (chkIdleTimeLimit.Checked)
                        {
                            chkURLDisplayTime.Enabled = true;
                        }
                        else
                        {
                            chkURLDisplayTime.Enabled = false;
                        }
                        lblReportTypes.Text = "Listing of all sites visited.";

                        // Clearing first keeps the list from growing each time the handler runs;
                        // CheckedChanged fires both when a radio button is checked and when it is
                        // unchecked.
                        cboSort.Items.Clear();
                        cboSort.Items.Add("URL");
                        cboSort.Items.Add("Browsing Date");
                        cboSort.Items.Add("Total Time");
                        cboSort.Items.Add("Active Time");

                        // Index 1 of the four entries just added selects "Browsing Date" as the
                        // default sort key.
                        cboSort.SelectedIndex = 1;
                        cboOrder.SelectedIndex = 1;
                        lblDomains.Text = "Domains";
                        pnlSelection.Visible = true;
                        pnlTopN.Visible = false;
                        linkLabel1.Visible = false;

                        btnSaveAs.Enabled = true;
                        break;
                    }
                // Report type 15 is matched but does nothing, so the form keeps its current
                // layout.
                case 15:
                    break;
            }
        }

        #endregion

        #region rdb2_CheckedChanged - Checked changed event for radiobutton "All PC Summary"
        /// <summary>
        /// Lays out the form for the second selection radio button: domain listing for report type
        /// 2 and the category report for type 14.
        /// </summary>
        private void rdb2CheckedChanged()
        {
            rdb_PCUser(1);
            int i = cboReportTypes.SelectedIndex;
            switch (i)
            {
                case 2: //Browsed Web URL's Report
                    {
                        chkTopNGraph.Visible = false;
                        Config.cboSelectedIndex = 3;
                        lnkCustomCat.Visible = false;
                        Config.g_rptStatus = 0;

                        chkIdleTimeLimit.Checked = false;
                        lblDomains.Text = "Domains";

                        nudTopN.Minimum = 1;
                        nudTopN.Maximum = 1000;
                        nudTopN.Value = 10;
                        chkOmitNoData.Checked = false;
                        chkOmitNoData.Enabled = true;
                        ResizeForm_Spcific_Urls(5);

                        gbSelectMode.Enabled = true;

                        // These four controls are disabled here, but the group below enables them
                        // again, so they end up enabled.
                        chkIdleTimeLimit.Enabled = false;
                        txtIdleTime.Enabled = false;
                        lblMins.Enabled = false;
                        lnkHelp.Enabled = false;


                        lblSort.Enabled = true;
                        lblOrder.Enabled = true;
                        lblNumberN.Enabled = true;
                        cboSort.Enabled = true;
                        cboOrder.Enabled = true;
                        lblDomains.Enabled = true;
                        chkIdleTimeLimit.Enabled = true;
                        if (chkIdleTimeLimit.Checked)
                        {
                            txtIdleTime.Enabled = true;
                        }
                        else
                        {
                            txtIdleTime.Enabled = false;
                        }
                        lblMins.Enabled = true;
                        lnkHelp.Enabled = true;
                        nudTopN.Enabled = false;

                        // Domains replace URLs as the first sort key, matching this label.
                        lblReportTypes.Text = "Listing of all domains visited.";

                        cboSort.Items.Clear();
                        cboSort.Items.Add("Domains");
                        cboSort.Items.Add("Browsing Date");
                        cboSort.Items.Add("Total Time");
                        cboSort.Items.Add("Active Time");

                        cboSort.SelectedIndex = 1;
                        cboOrder.SelectedIndex = 1;
                        // The display-time option is forced off and unchecked here, unlike the
                        // first radio button where it follows the idle-limit box.
                        chkURLDisplayTime.Enabled = false;
                        chkURLDisplayTime.Checked = false;
                        pnlSelection.Visible = true;
                        pnlTopN.Visible = false;
                        linkLabel1.Visible = false;

                        btnSaveAs.Enabled = true;
                        break;
                    }
                case 14: //Browsed Category Report
                    {

                        chkTopNGraph.Visible = false;
                        Config.cboSelectedIndex = 9;
                        // Created only to ask whether category filtering is active.
                        clsReportOptions oRepOpts = new clsReportOptions();
                        lnkCustomCat.Visible = false;
                        Config.g_rptStatus = 0;
                        chkIdleTimeLimit.Checked = false;

                        lblDomains.Text = "Domains";

                        nudTopN.Minimum = 1;
                        nudTopN.Maximum = 1000;
                        nudTopN.Value = 10;
                        chkOmitNoData.Checked = false;

                        // This label is overwritten further down whenever either category radio
                        // button is checked.
                        if (!oRepOpts.GetCategoryFilteringStatus())
                        {
                            lblReportTypes.Text = "All URL Categories.";
                        }
                        ResizeForm_Spcific_Urls(9);
                        // The warning does not stop the setup: once OK is clicked, configuration
                        // continues as normal.
                        if (ShowCategoryWarningMessage())
                        {
                            MessageBox.Show("Category Filtering subscription has expired." +
                                  Environment.NewLine + Environment.NewLine + "Category reports can be run, but “Category Status” will not be displayed.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        gbSelectMode.Enabled = true;

                        chkOmitNoData.Enabled = true;

                        chkIdleTimeLimit.Enabled = false;
                        txtIdleTime.Enabled = false;
                        lblMins.Enabled = false;
                        lnkHelp.Enabled = false;

                        lblSort.Enabled = true;
                        lblOrder.Enabled = true;
                        lblNumberN.Enabled = true;
                        cboSort.Enabled = true;
                        cboOrder.Enabled = true;
                        lblDomains.Enabled = true;
                        chkIdleTimeLimit.Enabled = true;
                        if (chkIdleTimeLimit.Checked)
                        {
                            txtIdleTime.Enabled = true;
                        }
                        else
                        {
                            txtIdleTime.Enabled = false;
                        }
                        lblMins.Enabled = true;
                        lnkHelp.Enabled = true;
                        nudTopN.Enabled = false;

                        cboSort.Items.Clear();

                        // Checking the blocked-category button first decides the branch below.
                        // When the two buttons share a container, this unchecks rbtnAllCategory
                        // and the blocked branch runs.
                        rbtnBlockedCategory.Checked = true;
                        if (rbtnAllCategory.Checked)
                        {
                            lblReportTypes.Text = "All URL Categories.";
                            // The all-categories list has five sort keys and adds "Category
                            // Status" at index 4. The blocked list stops at four.
                            cboSort.Items.Add("Domain URL");
                            cboSort.Items.Add("Browsing Date");
                            cboSort.Items.Add("Total Time");
                            cboSort.Items.Add("Active Time");
                            cboSort.Items.Add("Category Status");
                        }
                        else if (rbtnBlockedCategory.Checked)
                        {
                            lblReportTypes.Text = "Blocked URL Categories.";
                            cboSort.Items.Add("Domain URL");
                            cboSort.Items.Add("Browsing Date");
                            cboSort.Items.Add("Total Time");
                            cboSort.Items.Add("Active Time");
                        }

                        // Index 1 is "Browsing Date" in both lists, so this selection is valid
                        // whichever branch ran.
                        cboSort.SelectedIndex = 1;
                        cboOrder.SelectedIndex = 1;
                        chkURLDisplayTime.Enabled = false;
                        chkURLDisplayTime.Checked = false;

                        pnlSelection.Visible = true;
                        pnlTopN.Visible = false;
                        linkLabel1.Visible = false;

                        btnSaveAs.Enabled = true;
                        break;
                    }
                case 15:
                    break;
            }
        }

        #endregion

        #region rdb3_CheckedChanged - Checked changed event for radiobutton "Specified PC Summary"
        /// <summary>
        /// Lays out the form for picking specific URLs under report type 2. It shows the URL-source
        /// radio buttons and the Select/Add URLs button, and positions them itself.
        /// </summary>
        private void rdb3CheckedChanged()
        {
            rdb_PCUser(1);
            int i = cboReportTypes.SelectedIndex;
            switch (i)
            {
                case 2: //Browsed Web URL's Report
                    {
                        Config.cboSelectedIndex = 4;
                        chkTopNGraph.Visible = false;
                        lnkCustomCat.Visible = false;
                        Config.g_rptStatus = 0;
                        chkIdleTimeLimit.Checked = false;
                        lblDomains.Text = "Domains";

                        nudTopN.Minimum = 1;
                        nudTopN.Maximum = 1000;
                        nudTopN.Value = 10;
                        chkOmitNoData.Checked = false;
                        ResizeForm_Spcific_Urls(2);
                        gbSelectMode.Enabled = true;
                        gbSpecificURLs.Text = "Select URLs from";
                        rbtnSelectURL_History.Visible = true;
                        rbtnSelectURL_History.Text = "URL History / Add Custom URLs.";
                        rbtnSelectURL_Blocked.Text = "BrowseControl Blocked List.";

                        // Lower-case text overwrites the "Domains" set a few lines above.
                        lblDomains.Text = "domains";
                        rbtnSelectURL_Blocked.Visible = true;
                        chkIdleTimeLimit.Enabled = true;
                        btnSelectUrls.Text = "Select/Add URLs";
                        btnSelectUrls.Visible = true;
                        // Fixed pixel positions inside the specific-URLs group box. The button
                        // sits at x 380 on the same row, y 26.
                        rbtnSelectURL_History.Location = new System.Drawing.Point(13, 26);

                        lblSort.Enabled = true;
                        lblOrder.Enabled = true;
                        lblNumberN.Enabled = true;
                        cboSort.Enabled = true;
                        cboOrder.Enabled = true;
                        lblDomains.Enabled = true;
                        btnSelectUrls.Location = new System.Drawing.Point(380, 26);

                        chkIdleTimeLimit.Enabled = true;
                        if (chkIdleTimeLimit.Checked)
                        {
                            txtIdleTime.Enabled = true;
                        }
                        else
                        {
                            txtIdleTime.Enabled = false;
                        }
                        lblMins.Enabled = true;
                        lnkHelp.Enabled = true;
                        nudTopN.Enabled = false;

                        if (chkIdleTimeLimit.Checked)
                        {
                            chkURLDisplayTime.Enabled = true;
                        }
                        else
                        {
                            chkURLDisplayTime.Enabled = false;
                        }

                        lblReportTypes.Text = "Listing of specific sites visited.";

                        cboSort.Items.Clear();
                        cboSort.Items.Add("URL");
                        cboSort.Items.Add("Browsing Date");
                        cboSort.Items.Add("Total Time");
                        cboSort.Items.Add("Active Time");
                        // Here the order box is set before the sort box. The order makes no
                        // difference, because cboSort_SelectedIndexChanged only acts when the
                        // report type is 16.
                        cboOrder.SelectedIndex = 1;
                        cboSort.SelectedIndex = 1;
                        pnlSelection.Visible = true;
                        pnlTopN.Visible = false;
                        linkLabel1.Visible = false;

                        btnSaveAs.Enabled = true;
                        break;
                    }
            }
        }
        #endregion

        #region rdb4_CheckedChanged - Checked changed event for radiobutton "Specified User Summary"
        /// <summary>
        /// Lays out the form for the fourth radio button's report type 2: a time total with only
        /// two sort keys. Unlike the other handlers it leaves chkTopNGraph and btnSaveAs as they
        /// are.
        /// </summary>
        private void rdb4CheckedChanged()
        {
            rdb_PCUser(1);
            int i = cboReportTypes.SelectedIndex;
            switch (i)
            {
                case 2: //Browsed Web URL's Report
                    {
                        Config.cboSelectedIndex = 8;
                        lnkCustomCat.Visible = false;
                        Config.g_rptStatus = 0;
                        chkIdleTimeLimit.Checked = false;
                        lblDomains.Text = "Domains";

                        nudTopN.Minimum = 1;
                        nudTopN.Maximum = 1000;
                        nudTopN.Value = 10;
                        chkOmitNoData.Checked = false;
                        ResizeForm_Spcific_Urls(0);
                        gbSelectMode.Enabled = true;

                        chkIdleTimeLimit.Enabled = false;
                        txtIdleTime.Enabled = false;
                        lblMins.Enabled = false;
                        lnkHelp.Enabled = false;

                        lblSort.Enabled = true;
                        lblOrder.Enabled = true;
                        lblNumberN.Enabled = true;
                        cboSort.Enabled = true;
                        cboOrder.Enabled = true;
                        lblDomains.Enabled = true;
                        chkIdleTimeLimit.Enabled = true;
                        if (chkIdleTimeLimit.Checked)
                        {
                            txtIdleTime.Enabled = true;
                        }
                        else
                        {
                            txtIdleTime.Enabled = false;
                        }
                        lblMins.Enabled = true;
                        lnkHelp.Enabled = true;
                        nudTopN.Enabled = false;
                        lblReportTypes.Text = "Total time spent on browsing the web.";

                        cboSort.Items.Clear();
                        cboSort.Items.Add("Active Time");
                        cboSort.Items.Add("Total Time");
                        // Index 0 selects "Active Time", because this list has only two entries.
                        cboSort.SelectedIndex = 0;
                        cboOrder.SelectedIndex = 1;
                        chkURLDisplayTime.Enabled = false;
                        chkURLDisplayTime.Checked = false;
                        pnlSelection.Visible = true;
                        pnlTopN.Visible = false;
                        linkLabel1.Visible = false;

                        break;
                    }
            }
        }
        #endregion


        /// <summary>
        /// Rebuilds the layout, then resets the output choice. Index 0 makes btnRunReport read "Run
        /// Report" through cboOutput_SelectedIndexChanged.
        /// </summary>
        private void rdb1_CheckedChanged(object sender, System.EventArgs e)
        {
            rdb1CheckedChanged();
            cboOutput.SelectedIndex = 0;
        }

        /// <summary>
        /// Same pattern as rdb1_CheckedChanged, for the second radio button.
        /// </summary>
        private void rdb2_CheckedChanged(object sender, System.EventArgs e)
        {
            rdb2CheckedChanged();
            cboOutput.SelectedIndex = 0;
        }

        /// <summary>
        /// Same pattern as rdb1_CheckedChanged, for the third radio button.
        /// </summary>
        private void rdb3_CheckedChanged(object sender, System.EventArgs e)
        {
            rdb3CheckedChanged();
            cboOutput.SelectedIndex = 0;
        }

        /// <summary>
        /// With 0, the PC option is disabled and User is forced on. Any other value enables both
        /// and leaves the current choice alone. Every call in this form passes 1.
        /// </summary>
        private void rdb_PCUser(int chkVal)
        {
            if (chkVal == 0)
            {
                optPC.Enabled = false;
                optUser.Enabled = true;
                optUser.Checked = true;
            }
            else
            {
                optPC.Enabled = true;
                optUser.Enabled = true;
            }
        }
        #endregion


        #region chkTopNGraph_CheckedChanged - Checked changed event for check box "Generate Graph of Top N"
        private void chkTopNGraph_CheckedChanged(object sender, System.EventArgs e)
        {
        }
        #endregion

        #region cboSort_DrawItem - Custom Draw Event Handler for the combo box taking "Sort By" - 29-12-2010
        /// <summary>
        /// Owner-draw handler: each item is drawn in 8-point Tahoma black over the state-dependent
        /// background, then the focus rectangle is added.
        /// </summary>
        private void cboSort_DrawItem(object sender, DrawItemEventArgs e)
        {
            // Ensure the index isn't out of range.
            if (e.Index != -1)
            {
                // Draw the background of the item
                //  in the proper color
                e.DrawBackground();

                // Draw the item's text in the proper font, color, and position
                e.Graphics.DrawString(cboSort.Items[e.Index].ToString(),
                                      new Font("Tahoma", 8, FontStyle.Regular), Brushes.Black, e.Bounds);

                // Draw the focus rectangle around the selected item
                e.DrawFocusRectangle();
            }
        }
        #endregion



        #region TopN Report Start

        #region Status for cboSort Combo Item Selection

        /// <summary>
        /// Copies the sort choice into Config only for report type 16. Other report types read
        /// cboSort directly.
        /// </summary>
        private void cboSort_SelectedIndexChanged(object sender, System.EventArgs e)
        {

            try
            {
                if (cboReportTypes.SelectedIndex == 16)
                {

                    Config.cboSortIndex = cboSort.SelectedIndex;


                }
            }
            catch (Exception oE)
            {
                // The exception is turned into an HRESULT so the log line starts with a numeric
                // code, followed by the message and stack trace.
                int iErrCode = Marshal.GetHRForException(oE);
                BRAddin.SendLogToConsole(iErrCode + ": " + oE.Message + Environment.NewLine + oE.StackTrace, 0, true);
            }
        }
        #endregion



        #endregion



        #region cboOrder_SelectedIndexChanged - Index Check event for comboxox cboOrder
        /// <summary>
        /// Left empty: order changes are not mirrored into Config here.
        /// </summary>
        private void cboOrder_SelectedIndexChanged(object sender, System.EventArgs e)
        {
        }
        #endregion

        #region cboOrder_DrawItem - Custom Draw Event Handler for the combo box taking "Sort By" - 29-12-2010
        /// <summary>
        /// Same drawing as cboSort_DrawItem, reading the text from cboOrder.
        /// </summary>
        private void cboOrder_DrawItem(object sender, DrawItemEventArgs e)
        {
            // Ensure the index isn't out of range.
            if (e.Index != -1)
            {
                // Draw the background of the item
                //  in the proper color
                e.DrawBackground();

                // Draw the item's text in the proper font, color, and position
                e.Graphics.DrawString(cboOrder.Items[e.Index].ToString(),
                                      new Font("Tahoma", 8, FontStyle.Regular), Brushes.Black, e.Bounds);

                // Draw the focus rectangle around the selected item
                e.DrawFocusRectangle();
            }
        }

        #endregion

        #region cboSortSubRpt_DrawItem - Custom Draw Event Handler for the combo box taking "Sort By" - 29-12-2010
        /// <summary>
        /// Same drawing as cboSort_DrawItem, reading the text from the drill-down sort combo.
        /// </summary>
        private void cboSortSubRpt_DrawItem(object sender, DrawItemEventArgs e)
        {
            // Ensure the index isn't out of range.
            if (e.Index != -1)
            {
                // Draw the background of the item
                //  in the proper color
                e.DrawBackground();

                // Draw the item's text in the proper font, color, and position
                e.Graphics.DrawString(cboSortSubRpt.Items[e.Index].ToString(),
                                      new Font("Tahoma", 8, FontStyle.Regular), Brushes.Black, e.Bounds);

                // Draw the focus rectangle around the selected item
                e.DrawFocusRectangle();
            }
        }
        #endregion

        #region Status for cboSortSubRpt Combo Item Selection
        /// <summary>
        /// As with the main sort box, the drill-down sort index is stored only for report type 16.
        /// No exception handler surrounds this one.
        /// </summary>
        private void cboSortSubRpt_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (cboReportTypes.SelectedIndex == 16)
            {
                Config.cboSortSubRptIndex = cboSortSubRpt.SelectedIndex;
            }
        }
        #endregion

        #region cboOrderSubRpt_DrawItem - Custom Draw Event Handler for the combo box taking "Sort By" - 29-12-2010
        /// <summary>
        /// Same drawing as cboSort_DrawItem, reading the text from the drill-down order combo.
        /// </summary>
        private void cboOrderSubRpt_DrawItem(object sender, DrawItemEventArgs e)
        {
            // Ensure the index isn't out of range.
            if (e.Index != -1)
            {
                // Draw the background of the item
                //  in the proper color
                e.DrawBackground();

                // Draw the item's text in the proper font, color, and position
                e.Graphics.DrawString(cboOrderSubRpt.Items[e.Index].ToString(),
                                      new Font("Tahoma", 8, FontStyle.Regular), Brushes.Black, e.Bounds);

                // Draw the focus rectangle around the selected item
                e.DrawFocusRectangle();
            }
        }
        #endregion

        #region Status for cboOrderSubRpt Combo Item Selection
        /// <summary>
        /// Folds any index into 0 or 1: 1 stays 1, while 0, 2 or -1 (no selection) all become 0.
        /// </summary>
        private void cboOrderSubRpt_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            Config.cboOrderSubRptIndex = cboOrderSubRpt.SelectedIndex == 1 ? 1 : 0;
        }
        #endregion

        #region positionComboBoxOptions - This function helps in adding the ComboBoxes for BrowsedWebURLsTopN
        /// <summary>
        /// Places the sort and order combos. 0 gives one row at y 18. 1 shrinks them to width 158
        /// and adds a second row at y 53 for the drill-down report. Any other value changes
        /// nothing.
        /// </summary>
        private void positionComboBoxOptions(int i)
        {

            switch (i)
            {
                case 0:
                    {
                        cboSort.Location = new System.Drawing.Point(68, 18);
                        cboSort.Size = new System.Drawing.Size(184, 22);
                        lblSort.Location = new System.Drawing.Point(9, 23);
                        lblSort.Text = "Sort By";
                        cboOrder.Location = new System.Drawing.Point(334, 18);
                        cboOrder.Size = new System.Drawing.Size(184, 22);
                        lblOrder.Location = new System.Drawing.Point(285, 23);
                        lblOrder.Text = "Order ";
                        break;
                    }

                case 1:
                    {
                        // Case 1 does not move lblSort, so it keeps its current position and only
                        // gets the longer text.
                        cboSort.Location = new System.Drawing.Point(147, 18);
                        cboSort.Size = new System.Drawing.Size(158, 22);
                        lblSort.Text = "Sort By (Main Report)";
                        cboOrder.Location = new System.Drawing.Point(362, 18);
                        cboOrder.Size = new System.Drawing.Size(158, 22);
                        lblOrder.Location = new System.Drawing.Point(321, 23);
                        lblOrder.Text = "Order";

                        cboSortSubRpt.Location = new System.Drawing.Point(147, 53);
                        cboSortSubRpt.Size = new System.Drawing.Size(158, 22);
                        // label4 gets new text but keeps its position, unlike label3 below.
                        label4.Text = "Sort By (Drill down Report)";
                        cboOrderSubRpt.Location = new System.Drawing.Point(362, 53);
                        cboOrderSubRpt.Size = new System.Drawing.Size(158, 22);
                        label3.Location = new System.Drawing.Point(321, 58);
                        label3.Text = "Order";
                        break;
                    }
            }
        }
        #endregion



        #region chkTopNGraph_CheckStateChanged - Check Event handler for the CheckBox Checked
        /// <summary>
        /// Mirrors the check state into the static Config so it outlives this form's controls.
        /// </summary>
        private void chkTopNGraph_CheckStateChanged(object sender, System.EventArgs e)
        {
            Config.objchkTopNGraph = chkTopNGraph.Checked ? true : false;
        }
        #endregion


        #region button1_Click - Evenhandler for Button Renaming Categories
        /// <summary>
        /// Opens a new modal rename dialog each time. ShowDialog blocks until it closes, and its
        /// result is not used.
        /// </summary>
        private void button1_Click(object sender, System.EventArgs e)
        {
            frmRenamingCategory oRC = new frmRenamingCategory();
            oRC.ShowDialog();
        }
        #endregion

        /// <summary>
        /// A second entry point to the same rename dialog, from a link label.
        /// </summary>
        private void llRenameCategory_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            frmRenamingCategory oRC = new frmRenamingCategory();
            oRC.ShowDialog();
        }

        #region chkRenameCategory_CheckedChanged - Eventhandler for CheckBox Checked Event
        /// <summary>
        /// Left empty: checking the box triggers nothing by itself.
        /// </summary>
        private void chkRenameCategory_CheckedChanged(object sender, EventArgs e)
        {
        }
        #endregion

        #region llRenameCategoryemp_LinkClicked - Event Handler for Link Click
        /// <summary>
        /// A third entry point to the same rename dialog.
        /// </summary>
        private void llRenameCategoryemp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            frmRenamingCategory oRC = new frmRenamingCategory();
            oRC.ShowDialog();
        }
        #endregion


        /// <summary>
        /// To maintain same functionality for both the cboutput.SelectedIndex
        /// and the cboOutput.SelectedItem value says same.    
        /// </summary>
        /// <param name="sender">cboOutput control</param>
        /// <param name="e">Selected Item</param>
        private void cboOutput_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 1 switches the button to saving. Every other index, including -1 when nothing
            // is selected, gives "Run Report".
            if (cboOutput.SelectedIndex == 1)
            {
                btnRunReport.Text = "Save Report";
            }
            else
            {
                btnRunReport.Text = "Run Report";
            }
        }

    }
}
