/*
 * Lays out the report options form and keeps its option controls in step with the licence and the
 * chosen period. ResizeForm_Spcific_Urls and ResizeForm_Category rearrange a fixed vertical stack
 * of group boxes and buttons by absolute pixel positions for each layout code.
 * ResizeForm_CategoryReports and ShowCategoryWarningMessage run the same licence and subscription
 * queries, one to decide whether the blocked-category option is usable and one to decide whether a
 * warning is due. Event handlers for selection mode, idle time, help and the date period buttons
 * update controls and write shared state. That state is Config.cboSelectedIndex, which the period
 * handlers pass to objclsCustomTime when building titles; m_blnIsEdited; and blnCheckPeriod, which
 * the preset period handlers set and the custom range handler reads and clears. Every method
 * catches only FormatException and logs its HRESULT, message and stack trace through
 * BRAddin.SendLogToConsole, so any other exception reaches the caller.
 */
using System;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using CrystalDecisions.Shared;
using Microsoft.VisualBasic;
using System.Runtime.InteropServices;
namespace CalreLix
{
    public partial class frmReportOptions : Form
    {
        #region Other Methods
        /// <summary>
        /// Hides pnlSelection only when i is 0; every other value, negative ones included, shows
        /// it.
        /// </summary>
        void controlVisbibility(int i)
        {
            if (i == 0)
                pnlSelection.Visible = false;
            else
                pnlSelection.Visible = true;
        }

        /// <summary>
        /// Lays out the form for layout codes 1 to 11; any other code matches no case and leaves
        /// the form as it is. Each case sets the form height, which group boxes are visible and
        /// where each box and button sits. Boxes stack at x=8 in a fixed order: report type,
        /// criteria, URLs or category, select mode, options, idle time, reporting, then output.
        /// Each y is chosen to clear the box above, so resizing one box means moving every box
        /// below it.
        /// </summary>
        private void ResizeForm_Spcific_Urls(int intResize)
        {
            try
            {
                // Cases 1 to 7 reset gbOptions to 530x51 and call positionComboBoxOptions(0).
                // Cases 8 to 10 set the same size but do not call it, so the combo boxes stay
                // where an earlier layout put them. Case 11 makes gbOptions 85 high and passes 1.
                switch (intResize)
                {
                    case 1:
                        {
                            // Compact layout with no URL, category or criteria boxes. gbOptions at
                            // y=261 with height 51 ends at 312, which is why gbIdleTime starts at
                            // 314.
                            this.Height = 550;
                            gbSpecificURLs.Visible = false;
                            gbCategory.Visible = false;
                            gbCriteria.Visible = false;
                            gbReportType.Location = new Point(8, 107);
                            // pnlTopN is made visible only here and in case 4; the other cases
                            // leave it as an earlier layout set it.
                            pnlTopN.Visible = true;
                            gbSelectMode.Location = new Point(8, 181);
                            gbOptions.Location = new Point(8, 261);
                            gbIdleTime.Location = new Point(8, 314);
                            gbReporting.Location = new Point(8, 393);
                            btnLatestData.Location = new Point(8, 488);
                            gbOptions.Size = new System.Drawing.Size(530, 51);
                            positionComboBoxOptions(0);
                            // Report type index 7 is the only selection in this layout that also
                            // gets the output group. For it the form grows from 550 to 600 and the
                            // three action buttons drop from y=488 to y=540, making room for
                            // grpOutput at y=480.
                            if (this.cboReportTypes.SelectedIndex == 7)
                            {
                                this.btnSaveAs.Location = new Point(265, 540);
                                this.btnRunReport.Location = new Point(358, 540);
                                this.btnCancel.Location = new Point(451, 540);
                                grpOutput.Location = new Point(8, 480);
                                grpOutput.Visible = true;
                                this.Height = 600;
                            }
                            else
                            {
                                this.btnSaveAs.Location = new Point(264, 488);
                                this.btnRunReport.Location = new Point(357, 488);
                                this.btnCancel.Location = new Point(451, 488);
                                grpOutput.Visible = false;
                            }
                        } break;
                    case 2:
                        {
                            // Shows both the criteria and the specific URL boxes plus the output
                            // group, pushing every box below the criteria down; at 710 this is the
                            // tallest height any case sets.
                            this.Height = 710;
                            gbSpecificURLs.Visible = true;
                            gbCriteria.Visible = true;
                            gbCategory.Visible = false;
                            this.gbReportType.Location = new Point(8, 107);
                            this.gbCriteria.Location = new Point(8, 181);
                            this.gbSpecificURLs.Location = new Point(8, 228);
                            this.gbSelectMode.Location = new Point(8, 290);
                            this.gbOptions.Location = new Point(8, 370);
                            this.gbIdleTime.Location = new Point(8, 423);
                            this.gbReporting.Location = new Point(8, 502);
                            // grpOutput sits between gbReporting at 502 and btnLatestData, which
                            // moves down to 637.
                            this.grpOutput.Location = new Point(8, 588);
                            this.btnLatestData.Location = new Point(8, 637);
                            this.btnSaveAs.Location = new Point(264, 650);
                            this.btnRunReport.Location = new Point(357, 650);
                            this.btnCancel.Location = new Point(451, 650);
                            gbOptions.Size = new System.Drawing.Size(530, 51);
                            positionComboBoxOptions(0);
                            grpOutput.Visible = true;
                            break;
                        }
                    case 3:
                        {
                            // Same positions as case 1, but pnlTopN is left untouched and there is
                            // no index-7 variant, so grpOutput is always hidden here.
                            this.Height = 550;
                            gbSpecificURLs.Visible = false;
                            gbCategory.Visible = false;
                            gbCriteria.Visible = false;
                            gbReportType.Location = new Point(8, 107);
                            gbSelectMode.Location = new Point(8, 181);
                            gbOptions.Location = new Point(8, 261);
                            gbIdleTime.Location = new Point(8, 314);
                            gbReporting.Location = new Point(8, 393);
                            btnLatestData.Location = new Point(8, 488);
                            btnSaveAs.Location = new Point(264, 488);
                            this.btnRunReport.Location = new Point(357, 488);
                            this.btnCancel.Location = new Point(451, 488);
                            gbOptions.Size = new System.Drawing.Size(530, 51);
                            positionComboBoxOptions(0);
                            grpOutput.Visible = false;
                            break;
                        }
                    case 4:
                        {
                            // Shows the criteria box and pushes gbSelectMode and everything below
                            // it 81 pixels lower than in case 1 (181 to 262), while the form grows
                            // by 40 to 590.
                            this.Height = 590;
                            gbSpecificURLs.Visible = false;
                            gbCategory.Visible = false;
                            gbCriteria.Visible = true;
                            gbReportType.Location = new Point(8, 107);
                            pnlTopN.Visible = true;
                            gbSelectMode.Location = new Point(8, 262);
                            gbOptions.Location = new Point(8, 342);
                            gbIdleTime.Location = new Point(8, 395);
                            gbReporting.Location = new Point(8, 474);
                            btnLatestData.Location = new Point(8, 569);
                            btnSaveAs.Location = new Point(264, 569);
                            btnRunReport.Location = new Point(357, 569);
                            btnCancel.Location = new Point(451, 569);
                            gbOptions.Size = new System.Drawing.Size(530, 51);
                            positionComboBoxOptions(0);
                            grpOutput.Visible = false;
                            break;
                        }
                    case 5:
                        {
                            this.Height = 650;
                            gbSpecificURLs.Visible = false;
                            gbCategory.Visible = false;
                            gbReportType.Location = new Point(8, 107);
                            gbCriteria.Visible = true;
                            // Criteria shrinks to 46 high. With gbCriteria at y=181, as case 2 and
                            // ResizeForm_Category place it, the box ends at 227 and gbSelectMode
                            // follows at 228. This case does not set gbCriteria.Location itself.
                            gbCriteria.Size = new System.Drawing.Size(530, 46);
                            gbSelectMode.Location = new Point(8, 228);
                            gbOptions.Location = new Point(8, 308);
                            gbIdleTime.Location = new Point(8, 361);
                            gbReporting.Location = new Point(8, 440);
                            btnLatestData.Location = new Point(8, 538);
                            gbOptions.Size = new System.Drawing.Size(530, 51);
                            positionComboBoxOptions(0);
                            this.btnSaveAs.Location = new Point(265, 590);
                            this.btnRunReport.Location = new Point(358, 590);
                            this.btnCancel.Location = new Point(451, 590);
                            grpOutput.Location = new Point(8, 530);
                            grpOutput.Visible = true;
                            break;
                        }
                    case 6:
                        {
                            this.Height = 625;
                            gbSpecificURLs.Visible = false;
                            gbCategory.Visible = false;
                            gbReportType.Location = new Point(8, 107);
                            gbCriteria.Visible = true;
                            // A 74-high criteria box ends at 181+74=255, the y given to
                            // gbSelectMode, so every box below sits 27 pixels lower than in case 5
                            // (308 to 335 for gbOptions).
                            gbCriteria.Size = new System.Drawing.Size(530, 74);
                            gbSelectMode.Location = new Point(8, 255);
                            gbOptions.Location = new Point(8, 335);
                            gbIdleTime.Location = new Point(8, 388);
                            gbReporting.Location = new Point(8, 467);
                            btnLatestData.Location = new Point(8, 564);
                            btnSaveAs.Location = new Point(264, 564);
                            this.btnRunReport.Location = new Point(357, 564);
                            this.btnCancel.Location = new Point(451, 564);
                            gbOptions.Size = new System.Drawing.Size(530, 51);
                            positionComboBoxOptions(0);
                            grpOutput.Visible = false;
                            break;
                        }
                    case 7:
                        {
                            // Specific URL box without criteria: it takes the slot at y=180
                            // directly under the report type, and select mode follows at 279.
                            this.Height = 655;
                            gbSpecificURLs.Visible = true;
                            gbCriteria.Visible = false;
                            gbCategory.Visible = false;
                            this.gbReportType.Location = new Point(8, 107);
                            this.gbSpecificURLs.Location = new Point(8, 180);
                            this.gbSelectMode.Location = new Point(8, 279);
                            this.gbOptions.Location = new Point(8, 359);
                            this.gbIdleTime.Location = new Point(8, 412);
                            this.gbReporting.Location = new Point(8, 491);
                            this.btnLatestData.Location = new Point(8, 589);
                            this.btnSaveAs.Location = new Point(264, 589);
                            this.btnRunReport.Location = new Point(357, 589);
                            this.btnCancel.Location = new Point(451, 589);
                            gbOptions.Size = new System.Drawing.Size(530, 51);
                            positionComboBoxOptions(0);
                            grpOutput.Visible = false;
                            break;
                        }
                    case 8: //For prod agfinity report for category
                        {
                            // Cases 8 and 9 set identical layouts. Criteria is 48 high, so
                            // 181+48=229 and gbCategory starts at 230. The category box is shown,
                            // and the four rdb buttons are hidden so that llRenameCategory can
                            // take position (14,20) in its container.
                            this.Height = 657;
                            gbSpecificURLs.Visible = false;
                            gbCategory.Visible = true;
                            this.gbReportType.Location = new Point(8, 107);
                            this.gbCriteria.Visible = true;
                            this.gbCriteria.Size = new System.Drawing.Size(530, 48);
                            this.gbCategory.Location = new Point(8, 230);
                            this.gbSelectMode.Location = new Point(8, 283);

                            this.gbOptions.Location = new Point(8, 363);
                            gbOptions.Size = new System.Drawing.Size(530, 51);
                            this.gbIdleTime.Location = new Point(8, 415);
                            this.gbReporting.Location = new Point(8, 493);
                            this.btnLatestData.Location = new Point(8, 594);
                            this.btnSaveAs.Location = new Point(264, 594);
                            this.btnRunReport.Location = new Point(357, 594);
                            this.btnCancel.Location = new Point(451, 594);
                            // rdb1 to rdb4 are hidden only in cases 8, 9 and 10, and no case in
                            // this method makes them visible again.
                            rdb1.Visible = rdb2.Visible = rdb3.Visible = rdb4.Visible = false;
                            llRenameCategory.Visible = true;
                            llRenameCategory.Location = new Point(14, 20);
                            grpOutput.Visible = false;
                            break;
                        }
                    case 9: //For CMac personalUse Per User
                        {
                            this.Height = 657;
                            gbSpecificURLs.Visible = false;
                            gbCategory.Visible = true;
                            this.gbReportType.Location = new Point(8, 107);
                            this.gbCriteria.Visible = true;
                            this.gbCriteria.Size = new System.Drawing.Size(530, 48);
                            this.gbCategory.Location = new Point(8, 230);
                            this.gbSelectMode.Location = new Point(8, 283);

                            this.gbOptions.Location = new Point(8, 363);
                            gbOptions.Size = new System.Drawing.Size(530, 51);
                            this.gbIdleTime.Location = new Point(8, 415);
                            this.gbReporting.Location = new Point(8, 493);
                            this.btnLatestData.Location = new Point(8, 594);
                            this.btnSaveAs.Location = new Point(264, 594);
                            this.btnRunReport.Location = new Point(357, 594);
                            this.btnCancel.Location = new Point(451, 594);
                            rdb1.Visible = rdb2.Visible = rdb3.Visible = rdb4.Visible = false;
                            llRenameCategory.Visible = true;
                            llRenameCategory.Location = new Point(14, 20);
                            grpOutput.Visible = false;
                            break;
                        }
                    case 10: //For prod agfinity report for category per User
                        {
                            // Same category layout as case 8, with three differences. grpOutput is
                            // shown at y=580 below gbReporting, the action buttons move to y=640
                            // and the form is 43 pixels taller. btnLatestData keeps whatever
                            // position it had.
                            this.Height = 700;
                            gbSpecificURLs.Visible = false;
                            gbCategory.Visible = true;
                            this.gbReportType.Location = new Point(8, 107);
                            this.gbCriteria.Visible = true;
                            this.gbCriteria.Size = new System.Drawing.Size(530, 48);
                            this.gbCategory.Location = new Point(8, 230);
                            this.gbSelectMode.Location = new Point(8, 283);

                            this.gbOptions.Location = new Point(8, 363);
                            gbOptions.Size = new System.Drawing.Size(530, 51);
                            this.gbIdleTime.Location = new Point(8, 415);
                            this.gbReporting.Location = new Point(8, 493);
                            rdb1.Visible = rdb2.Visible = rdb3.Visible = rdb4.Visible = false;
                            llRenameCategory.Visible = true;
                            llRenameCategory.Location = new Point(14, 20);
                            this.btnSaveAs.Location = new Point(265, 640);
                            this.btnRunReport.Location = new Point(358, 640);
                            this.btnCancel.Location = new Point(451, 640);
                            grpOutput.Location = new Point(8, 580);
                            grpOutput.Visible = true;
                            break;
                        }
                    case 11: //For content filtering blocked category
                        {

                            // Criteria is shown without the category box. gbOptions is 85 high
                            // instead of 51 and positionComboBoxOptions gets 1 instead of 0.
                            // Because 310+85=395, gbIdleTime starts at 396.
                            this.Height = 640;
                            gbSpecificURLs.Visible = false;
                            gbCategory.Visible = false;
                            this.gbReportType.Location = new Point(8, 107);
                            this.gbCriteria.Visible = true;
                            this.gbCriteria.Size = new System.Drawing.Size(530, 48);
                            this.gbSelectMode.Location = new Point(8, 230);

                            this.gbOptions.Location = new Point(8, 310);
                            this.gbOptions.Size = new System.Drawing.Size(530, 85);
                            this.gbIdleTime.Location = new Point(8, 396);
                            this.gbReporting.Location = new Point(8, 474);
                            this.btnLatestData.Location = new Point(8, 575);
                            this.btnSaveAs.Location = new Point(264, 575);
                            this.btnRunReport.Location = new Point(357, 575);
                            this.btnCancel.Location = new Point(451, 575);

                            llRenameCategory.Visible = true;
                            // llRenameCategory sits at x=202 here rather than 14, and rdb1 to rdb4
                            // keep whatever visibility they already had.
                            llRenameCategory.Location = new Point(202, 20);
                            positionComboBoxOptions(1);
                            grpOutput.Visible = false;
                            break;
                        }
                }

            }
            catch (FormatException ex)
            {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0, true);
            }
        }
        /// <summary>
        /// Two layouts keyed on intResize: 0 gives the 522-high form without URL and category
        /// boxes, and any other value gives the 610-high form with criteria and category shown. The
        /// 0 branch changes neither gbCriteria's visibility nor gbReportType's position, so those
        /// keep the state an earlier layout left.
        /// </summary>
        private void ResizeForm_Category(int intResize)
        {
            try
            {
                // Layout 0 moves select mode up to y=195 and puts the action buttons on the row at
                // y=461.
                if (intResize == 0)
                {
                    this.Height = 522;
                    gbSpecificURLs.Visible = false;
                    gbCategory.Visible = false;
                    gbSelectMode.Location = new Point(8, 195);
                    gbOptions.Location = new Point(8, 274);
                    gbIdleTime.Location = new Point(8, 326);
                    gbReporting.Location = new Point(8, 404);
                    btnLatestData.Location = new Point(8, 461);
                    btnSaveAs.Location = new Point(263, 461);
                    btnRunReport.Location = new Point(357, 461);
                    btnCancel.Location = new Point(451, 461);
                }
                else
                {
                    // Any non-zero value stacks criteria at 181, category at 229 and the usual
                    // boxes from select mode at 282, with the buttons at 596.
                    this.Height = 610;
                    gbSpecificURLs.Visible = false;
                    gbCategory.Visible = true;
                    gbCriteria.Visible = true;
                    gbCriteria.Location = new Point(8, 181);
                    gbCategory.Location = new Point(8, 229);
                    gbSelectMode.Location = new Point(8, 282);
                    gbOptions.Location = new Point(8, 362);
                    gbIdleTime.Location = new Point(8, 415);
                    gbReporting.Location = new Point(8, 493);
                    btnLatestData.Location = new Point(8, 596);
                    btnSaveAs.Location = new Point(264, 596);
                    btnRunReport.Location = new Point(357, 596);
                    btnCancel.Location = new Point(451, 596);
                }
            }
            catch (FormatException ex)
            {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0, true);
            }
        }

        /// <summary>
        /// Sets the category radio buttons from licence state. rbtnAllCategory is checked first,
        /// and rbtnBlockedCategory is enabled only when the category key exists with licence days
        /// left and a content subscription exists with days left. getDaysLeft and
        /// ContentSubscriptionExist are called only when the key exists, and
        /// getContentFilterDaysLeft only when a subscription exists. Any skipped value stays at 0
        /// or false.
        /// </summary>
        private void ResizeForm_CategoryReports()
        {
            clsReportOptions objclsReportOption = null;
            bool blnCategorylicense = false;
            bool blnSubscribed = false;
            int intCategoryDaysLeft = 0;
            int intSubscriptiondays = 0;
            try
            {
                // Create a new Instance
                objclsReportOption = new clsReportOptions();
                rbtnAllCategory.Checked = true;
                blnCategorylicense = registry.CheckSolutionRegKeyExists(1);
                if (blnCategorylicense)
                {
                    intCategoryDaysLeft = objclsReportOption.getDaysLeft(1);
                }
                if (blnCategorylicense)
                {
                    blnSubscribed = objclsReportOption.ContentSubscriptionExist();
                }
                if (blnSubscribed)
                {
                    intSubscriptiondays = objclsReportOption.getContentFilterDaysLeft();
                }
                // Check license key for Prod agfinity reports
                if ((blnCategorylicense) && (intCategoryDaysLeft > 0) && (blnSubscribed != false) && (intSubscriptiondays > 0))
                {
                    // Fully licensed case: for example, 30 licence days and 5 subscription days
                    // enable the blocked option. The selection stays on rbtnAllCategory, so the
                    // user still has to pick blocked explicitly.
                    rbtnBlockedCategory.Enabled = true;
                }

                else if (!blnCategorylicense)
                {
                    // No category licence key: the blocked option is disabled whatever the
                    // subscription state.
                    rbtnAllCategory.Checked = true;
                    rbtnBlockedCategory.Enabled = false;
                }
                else if ((blnCategorylicense) && (intCategoryDaysLeft > 0) && (!blnSubscribed))
                {
                    // Licence days are left but there is no content subscription, so the blocked
                    // option is disabled.
                    rbtnAllCategory.Checked = true;
                    rbtnBlockedCategory.Enabled = false;
                }
                else if ((blnCategorylicense) && (intCategoryDaysLeft > 0))
                {
                    // Reaching here means the key exists, licence days are above 0 and a
                    // subscription exists with 0 or fewer days. Only exactly 0 passes the test: 0
                    // disables the blocked option, while -3 leaves its Enabled state unchanged. A
                    // key with 0 or fewer licence days matches no branch at all, so Enabled is
                    // likewise left as it was.
                    if ((blnSubscribed) && (intSubscriptiondays >= 0))//SCR#5364	//SCR#5839	//SCR#6127
                    {
                        rbtnAllCategory.Checked = true;
                        rbtnBlockedCategory.Enabled = false;
                    }
                }

            }
            catch (FormatException ex)
            {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0, true);
            }
            finally
            {
                // Drops the local reference on every exit path, including after a logged
                // FormatException.
                objclsReportOption = null;
            }
        }

        /// <summary>
        /// Repeats the licence and subscription queries of ResizeForm_CategoryReports. Returns true
        /// only in the one case where that method disables the blocked option although a
        /// subscription exists: key found, licence days above 0, subscription found and
        /// subscription days exactly 0. Every other combination returns false, as does a
        /// FormatException raised before that branch is reached.
        /// </summary>
        private bool ShowCategoryWarningMessage()
        {
            clsReportOptions objclsReportOption = null;
            bool blnCategorylicense = false;
            bool blnSubscribed = false;
            int intCategoryDaysLeft = 0;
            int intSubscriptiondays = 0;
            bool ShowMessage = false;
            try
            {
                // Create a new Instance
                objclsReportOption = new clsReportOptions();
                blnCategorylicense = registry.CheckSolutionRegKeyExists(1);
                if (blnCategorylicense)
                {
                    intCategoryDaysLeft = objclsReportOption.getDaysLeft(1);
                }
                if (blnCategorylicense)
                {
                    blnSubscribed = objclsReportOption.ContentSubscriptionExist();
                }
                if (blnSubscribed)
                {
                    intSubscriptiondays = objclsReportOption.getContentFilterDaysLeft();
                }
                // Check license key for Prod agfinity reports
                if ((blnCategorylicense) && (intCategoryDaysLeft > 0) && (blnSubscribed != false) && (intSubscriptiondays > 0))
                {
                    ShowMessage = false;
                }

                else if (!blnCategorylicense)
                {
                    ShowMessage = false;
                }
                else if ((blnCategorylicense) && (intCategoryDaysLeft > 0) && (!blnSubscribed))
                {
                    ShowMessage = false;
                }
                else if ((blnCategorylicense) && (intCategoryDaysLeft > 0))
                {
                    // Subscription days above 0 were taken by the first branch, so >= 0 here
                    // matches only 0: for 0 the warning is requested, for -2 it is not.
                    if ((blnSubscribed) && (intSubscriptiondays >= 0))//SCR#5364	//SCR#5839	//SCR#6127
                    {
                        ShowMessage = true;
                    }
                }

            }
            catch (FormatException ex)
            {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0, true);
            }
            finally
            {
                objclsReportOption = null;
            }
            return ShowMessage;
        }
        #endregion
        #region Events
        #region Radio Button

        /// <summary>
        /// Runs SelectMode on both check and uncheck. When report type index 11 is selected, it
        /// also sets Config.cboSelectedIndex to 17. The period handlers pass that value to
        /// SetTitles, and chkIdleTimeLimit compares it with 2.
        /// </summary>
        private void optPC_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                SelectMode();
                if (cboReportTypes.SelectedIndex == 11)
                    Config.cboSelectedIndex = 17;
            }
            catch (FormatException ex)
            {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0, true);
            }
        }

        /// <summary>
        /// Counterpart of optPC_CheckedChanged, writing 18 for index 11. Neither handler tests its
        /// own Checked flag and both fire when the selection switches, so Config.cboSelectedIndex
        /// keeps the value written by whichever handler runs last.
        /// </summary>
        private void optUser_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                SelectMode();
                if (cboReportTypes.SelectedIndex == 11)
                    Config.cboSelectedIndex = 18;
            }
            catch (FormatException ex)
            {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0, true);
            }
        }

        #endregion
        #region Checkbox
        /// <summary>
        /// txtIdleTime follows the checkbox. chkURLDisplayTime is enabled only when the box is
        /// checked and Config.cboSelectedIndex is 2, so checking it with index 5 leaves
        /// chkURLDisplayTime disabled. Unchecking disables both.
        /// </summary>
        private void chkIdleTimeLimit_CheckStateChanged(object sender, EventArgs e)
        {
            try
            {
                if (chkIdleTimeLimit.Checked == true)
                {
                    txtIdleTime.Enabled = true;
                    if (Config.cboSelectedIndex == 2)
                        chkURLDisplayTime.Enabled = true;
                    else
                        chkURLDisplayTime.Enabled = false;
                }
                else
                {
                    txtIdleTime.Enabled = false;
                    chkURLDisplayTime.Enabled = false;
                }
                // Marks the options as edited unless cboProfiles has index 2 selected.
                if (this.cboProfiles.SelectedIndex != 2)
                    m_blnIsEdited = true;
            }
            catch (FormatException ex)
            {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0, true);
            }
        }
        #endregion //End of Checkbox
        #region LinkLabel
        /// <summary>
        /// Opens help at a screen position built from the form's location plus the link's position
        /// within the form, shifted 26 left and 227 down. A form at (100, 50) with lnkHelp at (400,
        /// 10) gives (474, 287).
        /// </summary>
        private void lnkHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                func.showHelp(this.Location.X + lnkHelp.Location.X - 26, this.Location.Y + lnkHelp.Location.Y + 227, this);
            }
            catch (FormatException ex)
            {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0, true);
            }
        }
        #endregion //End of LinkLabels
        #region Date Range Events
        /// <summary>
        /// Period handlers run on both check and uncheck, but only the newly checked button updates
        /// the titles through objclsCustomTime.SetTitles. Each passes its own code (0 here, 1
        /// today, 2 yesterday, 3 last week, 4 last month, 5 custom) along with
        /// Config.cboSelectedIndex. Presets disable btnCustom when checked, and most also reset
        /// nmuDays to 7.
        /// </summary>
        private void optAll_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (optAll.Checked)
                {
                    objclsCustomTime.SetTitles(0, Config.cboSelectedIndex);
                    btnCustom.Enabled = false;
                    nmuDays.Value = 7;
                }
                // Unlike the other preset handlers, optAll leaves blnCheckPeriod as it was.
                m_blnIsEdited = true;
            }
            catch (FormatException ex)
            {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0, true);
            }
        }

        private void optToday_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (optToday.Checked)
                {
                    objclsCustomTime.SetTitles(1, Config.cboSelectedIndex);
                    btnCustom.Enabled = false;
                    nmuDays.Value = 7;
                }
                // Set on check and uncheck alike; optCustRange_CheckedChanged reads it to choose
                // how to default an unset end date, then clears it.
                blnCheckPeriod = true;
                m_blnIsEdited = true;
            }
            catch (FormatException ex)
            {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0, true);
            }
        }

        private void optYestrerday_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (optYestrerday.Checked)
                {
                    objclsCustomTime.SetTitles(2, Config.cboSelectedIndex);
                    btnCustom.Enabled = false;
                    nmuDays.Value = 7;
                }
                blnCheckPeriod = true;
                m_blnIsEdited = true;
            }
            catch (FormatException ex)
            {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0, true);
            }
        }

        private void optLastWeek_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (optLastWeek.Checked)
                {
                    // This handler and optNDays_CheckedChanged are the only period handlers that
                    // leave nmuDays at its current value.
                    objclsCustomTime.SetTitles(3, Config.cboSelectedIndex);
                    btnCustom.Enabled = false;
                }
                blnCheckPeriod = true;
                m_blnIsEdited = true;
            }
            catch (FormatException ex)
            {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0, true);
            }
        }

        private void optNDays_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (optNDays.Checked)
                {
                    // strDateTitleApp is cleared before NSetTitles builds the title from the day
                    // count in nmuDays. The decimal Value is turned into text and parsed, so a
                    // whole value such as 7 gives "7" and then 7. Text with a fractional part
                    // would raise FormatException, which the catch logs; strDateTitleApp then
                    // stays null, and btnCustom and the flags are not updated.
                    objclsCustomTime.strDateTitleApp = null;
                    objclsCustomTime.NSetTitles(int.Parse(nmuDays.Value.ToString()), Config.cboSelectedIndex);
                    btnCustom.Enabled = false;
                }
                blnCheckPeriod = true;
                m_blnIsEdited = true;
            }
            catch (FormatException ex)
            {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0, true);
            }
        }

        private void optLastMonth_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (optLastMonth.Checked)
                {
                    // Code 4 for this period; like the other fixed presets it resets nmuDays to 7.
                    objclsCustomTime.SetTitles(4, Config.cboSelectedIndex);
                    btnCustom.Enabled = false;
                    nmuDays.Value = 7;
                }
                blnCheckPeriod = true;

                m_blnIsEdited = true;
            }
            catch (FormatException ex)
            {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0, true);
            }
        }

        /// <summary>
        /// On check, fills in any unset dates before SetTitles(5, ...) builds the custom title.
        /// DateTime.MinValue marks a date as unset, so dates chosen earlier are kept. The defaults
        /// depend on the report type in Config.cboSelectedIndex and, for other reports, on
        /// blnCheckPeriod. After the branch, and also on uncheck, the form is marked edited,
        /// blnCheckPeriod is cleared and btnCustom is enabled.
        /// </summary>
        private void optCustRange_CheckedChanged(object sender, EventArgs e)
        {

            try
            {
                if (optCustRange.Checked)
                {
                    nmuDays.Value = 7;
                    // Convert.ToInt32 gives the enum member's underlying value, which is compared
                    // with the stored index.
                    if (Config.cboSelectedIndex == Convert.ToInt32(Config.reportType.Graph_BrowsingbyDay))
                    {
                        #region Graph_BrowsingbyDay
                        if (objclsCustomTime.dtStartDate == DateTime.MinValue)
                        {
                            // Browsing-by-day defaults to a seven-day window ending now: the start
                            // is six days back, so a window ending on day 10 starts on day 4 and
                            // covers days 4 to 10 inclusive.
                            objclsCustomTime.dtStartDate = DateTime.Now.AddDays(-6);
                        }
                        if (objclsCustomTime.dtEndDate == DateTime.MinValue)
                        {
                            objclsCustomTime.dtEndDate = DateTime.Now;
                        }

                        // Each weekday string is set to this pattern when it is empty. One that
                        // already equals the pattern is rewritten unchanged, and any other value,
                        // null included, is kept as it is.
                        if (objclsCustomTime.objCustTime.Sunday == "" || objclsCustomTime.objCustTime.Sunday == "111111111111111111111111")
                        {
                            objclsCustomTime.objCustTime.Sunday = "111111111111111111111111";
                        }
                        if (objclsCustomTime.objCustTime.Monday == "" || objclsCustomTime.objCustTime.Monday == "111111111111111111111111")
                        {
                            objclsCustomTime.objCustTime.Monday = "111111111111111111111111";
                        }
                        if (objclsCustomTime.objCustTime.Tuesday == "" || objclsCustomTime.objCustTime.Tuesday == "111111111111111111111111")
                        {
                            objclsCustomTime.objCustTime.Tuesday = "111111111111111111111111";
                        }
                        if (objclsCustomTime.objCustTime.Wednesday == "" || objclsCustomTime.objCustTime.Wednesday == "111111111111111111111111")
                        {
                            objclsCustomTime.objCustTime.Wednesday = "111111111111111111111111";
                        }
                        if (objclsCustomTime.objCustTime.Thursday == "" || objclsCustomTime.objCustTime.Thursday == "111111111111111111111111")
                        {
                            objclsCustomTime.objCustTime.Thursday = "111111111111111111111111";
                        }
                        if (objclsCustomTime.objCustTime.Friday == "" || objclsCustomTime.objCustTime.Friday == "111111111111111111111111")
                        {
                            objclsCustomTime.objCustTime.Friday = "111111111111111111111111";
                        }
                        if (objclsCustomTime.objCustTime.Saturday == "" || objclsCustomTime.objCustTime.Saturday == "111111111111111111111111")
                        {
                            objclsCustomTime.objCustTime.Saturday = "111111111111111111111111";
                        }
                        #endregion
                    }
                    else if (Config.cboSelectedIndex == Convert.ToInt32(Config.reportType.Graph_HourlyBrowsing))
                    {
                        #region Graph_HourlyBrowsing
                        // Hourly browsing fills only the start date; the end date is left as it
                        // is.
                        if (objclsCustomTime.dtStartDate == DateTime.MinValue)
                        {
                            objclsCustomTime.dtStartDate = DateTime.Now;
                        }
                        #endregion
                    }
                    else if (!blnCheckPeriod)
                    {
                        #region Others
                        // No preset period handler has run since the last custom range event, so
                        // both unset dates default to the current time.
                        if (objclsCustomTime.dtStartDate == DateTime.MinValue)
                        {
                            objclsCustomTime.dtStartDate = DateTime.Now;
                        }
                        if (objclsCustomTime.dtEndDate == DateTime.MinValue)
                        {
                            objclsCustomTime.dtEndDate = DateTime.Now;
                        }
                        #endregion
                    }
                    else
                    {
                        #region blnCheckPeriod
                        // A preset period handler has run since the last custom range event: an
                        // unset start becomes now, and an unset end copies the start, even when
                        // the start was chosen earlier.
                        if (objclsCustomTime.dtStartDate == DateTime.MinValue)
                        {
                            objclsCustomTime.dtStartDate = DateTime.Now;
                        }
                        if (objclsCustomTime.dtEndDate == DateTime.MinValue)
                        {
                            objclsCustomTime.dtEndDate = objclsCustomTime.dtStartDate;
                        }
                        #endregion
                    }
                    // Code 5 is passed whichever branch filled the dates.
                    objclsCustomTime.SetTitles(5, Config.cboSelectedIndex);
                }
                m_blnIsEdited = true;
                blnCheckPeriod = false;
                // btnCustom is enabled even when this button is being unchecked. The preset
                // handlers disable it only when their own button becomes checked, so its final
                // state depends on which handler runs last.
                btnCustom.Enabled = true;
            }
            catch (FormatException ex)
            {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0, true);
            }
        }
        #endregion
        #endregion
    }
}
