/*
 * Builds the two side-panel blocks for the BrowseReporter and enPowerManager modules, and turns
 * clicks on them into contact or module-install dialogs. BRSolutionPanel and PMSolutionPanel each
 * return a top-down FlowLayoutPanel. Each holds a three-column header row (icon, bold title strip,
 * up/down picture) above a vertical MenuStrip of feature items that starts out disabled. Every
 * feature item is wired to mnu_Click, which reaches DisplayContactInfo("None") only while
 * Config.blnTempPanelExpand is true. Header clicks go to per-module handlers such as mnuBR_Click,
 * which calls SendMessage_Temp and then, while expanded, offers to install the named module.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace BelreRix
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Assembles the BrowseReporter block: the header row is added first and the item strip
        /// second, inside one auto-sized FlowLayoutPanel. If anything throws, the exception is
        /// logged and not rethrown, and whatever has been built so far is returned. A caller can
        /// therefore get a partly filled panel, and gets null only if constructing the outer
        /// FlowLayoutPanel itself failed.
        /// </summary>
        public FlowLayoutPanel BRSolutionPanel()
        {
            // Declared outside the try so the value reached before any exception can still be
            // returned after the catch.
            FlowLayoutPanel flpRet = null;
            ToolStripMenuItem mnuRequestLatestDataALL = null;

            try
            {
                flpRet = new FlowLayoutPanel();
                mnuRequestLatestDataALL = new ToolStripMenuItem();
                ToolStripMenuItem mnuTrackingScheduler;
                ToolStripMenuItem mnuOpenURLExceptionList;
                ToolStripMenuItem mnuDeleteData;

                // Initialize
                MenuStrip mnuItemStripBR = new MenuStrip();
                mnuItemStripBR.Name = "mnuItemStripBR";
                // VerticalStackWithOverflow stacks the items top to bottom like a list instead of
                // as a horizontal menu bar; items that do not fit go behind the overflow button.
                mnuItemStripBR.LayoutStyle = ToolStripLayoutStyle.VerticalStackWithOverflow;
                mnuItemStripBR.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
                mnuItemStripBR.BackColor = Color.Transparent;
                // Assigning ilsTempPanel as the strip's ImageList is what lets the items below use
                // ImageIndex, which is resolved against this list once an item sits on the strip;
                // the PM strip has no ImageList, so its items set Image directly.
                mnuItemStripBR.ImageList = ilsTempPanel;
                // The strip starts disabled, so none of its items respond to the mouse until
                // something sets Enabled back to true; the header controls built below stay
                // enabled.
                mnuItemStripBR.Enabled = false;

                ToolStripMenuItem mnuRunReport = new ToolStripMenuItem();
                mnuRunReport.Text = "Run Report";
                mnuRunReport.Name = "mnuRunReport";
                mnuRunReport.TextAlign = ContentAlignment.MiddleLeft;
                mnuRunReport.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
                mnuRunReport.ImageIndex = 39;
                mnuRunReport.ImageAlign = ContentAlignment.MiddleLeft;
                mnuRunReport.Click += new EventHandler(mnu_Click);
                mnuItemStripBR.Items.Add(mnuRunReport);

                mnuRequestLatestDataALL.Text = "Request Latest Data";
                mnuRequestLatestDataALL.Name = "mnuRequestLatestDataALL";
                mnuRequestLatestDataALL.TextAlign = ContentAlignment.MiddleLeft;
                mnuRequestLatestDataALL.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
                // Unlike its neighbours, this item takes the bitmap straight from the list (index
                // 38) rather than through ImageIndex; an index outside the list throws here, and
                // the catch then returns the panel without the rest of this method's setup.
                mnuRequestLatestDataALL.Image = ilsTempPanel.Images[38];
                // This item is hooked to DropDownOpening and MouseHover rather than Click, so
                // while the panel is expanded, merely hovering over it runs mnu_Click and opens
                // the contact dialog.
                mnuRequestLatestDataALL.DropDownOpening += new EventHandler(mnu_Click);
                mnuRequestLatestDataALL.MouseHover += new EventHandler(mnu_Click);
                mnuRequestLatestDataALL.ImageAlign = ContentAlignment.MiddleLeft;
                mnuItemStripBR.Items.Add(mnuRequestLatestDataALL);

                // Separators are entries in Items too, so each one shifts the index of every later
                // entry.
                mnuItemStripBR.Items.Add(new ToolStripSeparator());

                ToolStripMenuItem mnuCustomizedLogo = new ToolStripMenuItem();
                mnuCustomizedLogo.Text = "Add Custom Logo";
                mnuCustomizedLogo.Name = "mnuCustomizedLogo";
                mnuCustomizedLogo.TextAlign = ContentAlignment.MiddleLeft;
                mnuCustomizedLogo.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
                mnuCustomizedLogo.ImageIndex = 26;
                mnuCustomizedLogo.ImageAlign = ContentAlignment.MiddleLeft;
                mnuCustomizedLogo.Click += new EventHandler(mnu_Click);
                mnuItemStripBR.Items.Add(mnuCustomizedLogo);

                mnuItemStripBR.Items.Add(new ToolStripSeparator());

                mnuTrackingScheduler = new ToolStripMenuItem();
                mnuTrackingScheduler.Text = "Tracking Scheduler";
                // Name differs from the variable name; any lookup through Items.Find or
                // Controls.Find has to use "mnuURLTrackingScheduler".
                mnuTrackingScheduler.Name = "mnuURLTrackingScheduler";
                mnuTrackingScheduler.TextAlign = ContentAlignment.MiddleLeft;
                mnuTrackingScheduler.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
                mnuTrackingScheduler.ImageIndex = 42;
                mnuTrackingScheduler.ImageAlign = ContentAlignment.MiddleLeft;
                mnuTrackingScheduler.Click += new EventHandler(mnu_Click);
                mnuItemStripBR.Items.Add(mnuTrackingScheduler);

                mnuOpenURLExceptionList = new ToolStripMenuItem();
                mnuOpenURLExceptionList.Text = "Exclusion List";
                // Name "mnuURLExclusionList" matches neither the variable name nor the displayed
                // text, so name-based lookups must use this string.
                mnuOpenURLExceptionList.Name = "mnuURLExclusionList";
                mnuOpenURLExceptionList.TextAlign = ContentAlignment.MiddleLeft;
                mnuOpenURLExceptionList.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
                mnuOpenURLExceptionList.ImageIndex = 41;
                mnuOpenURLExceptionList.ImageAlign = ContentAlignment.MiddleLeft;
                mnuOpenURLExceptionList.Click += new EventHandler(mnu_Click);
                mnuItemStripBR.Items.Add(mnuOpenURLExceptionList);

                mnuItemStripBR.Items.Add(new ToolStripSeparator());

                ToolStripMenuItem mnuEmailReports = new ToolStripMenuItem();
                mnuEmailReports.Text = "Email Reports";
                mnuEmailReports.Name = "mnuEmailReports";
                mnuEmailReports.TextAlign = ContentAlignment.MiddleLeft;
                mnuEmailReports.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
                mnuEmailReports.ImageIndex = 35;
                mnuEmailReports.ImageAlign = ContentAlignment.MiddleLeft;
                mnuEmailReports.Click += new EventHandler(mnu_Click);
                mnuItemStripBR.Items.Add(mnuEmailReports);

                mnuItemStripBR.Items.Add(new ToolStripSeparator());

                ToolStripMenuItem mnuExportURLs = new ToolStripMenuItem();
                mnuExportURLs.Text = "Export URLs";
                mnuExportURLs.Name = "mnuExportURLs";
                mnuExportURLs.TextAlign = ContentAlignment.MiddleLeft;
                mnuExportURLs.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
                mnuExportURLs.ImageIndex = 36;
                mnuExportURLs.ImageAlign = ContentAlignment.MiddleLeft;
                mnuExportURLs.Click += new EventHandler(mnu_Click);
                mnuItemStripBR.Items.Add(mnuExportURLs);

                mnuDeleteData = new ToolStripMenuItem();
                mnuDeleteData.Text = "Delete Data";
                // Named "mnuDeleteURLs" although the text reads Delete Data; searches by name go
                // by this string.
                mnuDeleteData.Name = "mnuDeleteURLs";
                mnuDeleteData.TextAlign = ContentAlignment.MiddleLeft;
                mnuDeleteData.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
                mnuDeleteData.ImageIndex = 34;
                mnuDeleteData.ImageAlign = ContentAlignment.MiddleLeft;
                mnuDeleteData.Click += new EventHandler(mnu_Click);
                mnuItemStripBR.Items.Add(mnuDeleteData);

                mnuItemStripBR.Items.Add(new ToolStripSeparator());

                ToolStripMenuItem mnuRemoteScreenCapture = new ToolStripMenuItem();
                mnuRemoteScreenCapture.Text = "Remote Screen Capture";
                mnuRemoteScreenCapture.Name = "mnuRemoteScreenCapture";
                mnuRemoteScreenCapture.TextAlign = ContentAlignment.MiddleLeft;
                mnuRemoteScreenCapture.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
                mnuRemoteScreenCapture.ImageIndex = 37;
                mnuRemoteScreenCapture.Click += new EventHandler(mnu_Click);
                mnuRemoteScreenCapture.ImageAlign = ContentAlignment.MiddleLeft;
                mnuItemStripBR.Items.Add(mnuRemoteScreenCapture);

                mnuItemStripBR.Items.Add(new ToolStripSeparator());

                ToolStripMenuItem mnuTrackingOptions = new ToolStripMenuItem();
                mnuTrackingOptions.Text = "Tracking Options";
                mnuTrackingOptions.Name = "mnuTrackingOptions";
                mnuTrackingOptions.TextAlign = ContentAlignment.MiddleLeft;
                mnuTrackingOptions.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
                mnuTrackingOptions.ImageIndex = 2;
                mnuTrackingOptions.Click += new EventHandler(mnu_Click);
                mnuTrackingOptions.ImageAlign = ContentAlignment.MiddleLeft;
                mnuItemStripBR.Items.Add(mnuTrackingOptions);

                mnuItemStripBR.Items.Add(new ToolStripSeparator());

                ToolStripMenuItem mnuBrowseReporterClientSettings = new ToolStripMenuItem();
                mnuBrowseReporterClientSettings.Text = "BrowseReporter Client Settings";
                mnuBrowseReporterClientSettings.Name = "mnuBrowseReporterClientSettings";
                mnuBrowseReporterClientSettings.TextAlign = ContentAlignment.MiddleLeft;
                mnuBrowseReporterClientSettings.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
                mnuBrowseReporterClientSettings.ImageIndex = 33;
                mnuBrowseReporterClientSettings.Click += new EventHandler(mnu_Click);
                mnuBrowseReporterClientSettings.ImageAlign = ContentAlignment.MiddleLeft;
                mnuItemStripBR.Items.Add(mnuBrowseReporterClientSettings);

                mnuItemStripBR.Items.Add(new ToolStripSeparator());

                ToolStripMenuItem mnuCopyGroupSettings = new ToolStripMenuItem();
                mnuCopyGroupSettings.Text = "Copy Group Settings";
                mnuCopyGroupSettings.Name = "mnuCopyGroupSettings";
                mnuCopyGroupSettings.TextAlign = ContentAlignment.MiddleLeft;
                mnuCopyGroupSettings.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
                mnuCopyGroupSettings.ImageIndex = 48;
                mnuCopyGroupSettings.Click += new EventHandler(mnu_Click);
                mnuCopyGroupSettings.ImageAlign = ContentAlignment.MiddleLeft;
                mnuItemStripBR.Items.Add(mnuCopyGroupSettings);

                mnuItemStripBR.Items.Add(new ToolStripSeparator());

                ToolStripMenuItem mnuHelp = new ToolStripMenuItem();
                // The trailing spaces lengthen the text, and with it the item's preferred width,
                // beyond what the word Help alone needs.
                mnuHelp.Text = "Help                                                    ";
                mnuHelp.Name = "mnuHelp";
                mnuHelp.TextAlign = ContentAlignment.MiddleLeft;
                mnuHelp.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
                mnuHelp.ImageIndex = 9;
                mnuHelp.ImageAlign = ContentAlignment.MiddleLeft;
                mnuHelp.Click += new EventHandler(mnu_Click);
                mnuItemStripBR.Items.Add(mnuHelp);

                // Only sets where a drop-down of Run Report would open; no child items are added
                // to it in this method.
                mnuRunReport.DropDownDirection = ToolStripDropDownDirection.Left;

                // Header panel
                TableLayoutPanel tpanelHeaderBR = new TableLayoutPanel();
                // 218 by 29 pixels; with Padding(4) on every side the three columns share 210
                // pixels of width.
                tpanelHeaderBR.Size = new Size(218, 29);
                tpanelHeaderBR.Name = "tpanelHeaderBR";
                tpanelHeaderBR.BackgroundImage = Properties.Resources.th4;
                tpanelHeaderBR.Padding = new Padding(4);
                tpanelHeaderBR.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
                tpanelHeaderBR.RowCount = 1;
                tpanelHeaderBR.ColumnCount = 3;
                tpanelHeaderBR.BackColor = Color.Transparent;
                tpanelHeaderBR.Margin = new Padding(0);

                PictureBox picIconBR = new PictureBox();
                picIconBR.Name = "pboxIconBR";
                picIconBR.BackColor = Color.Transparent;
                picIconBR.Size = new Size(16, 16);
                picIconBR.SizeMode = PictureBoxSizeMode.CenterImage;
                picIconBR.Image = Properties.Resources.br16;

                // The icon, the title strip and the up/down picture all route to mnuBR_Click, so a
                // click on any part of the header runs the same handler.
                picIconBR.Click += new EventHandler(mnuBR_Click);
                picIconBR.Cursor = System.Windows.Forms.Cursors.Hand;

                // Controls.Add(control, column, row): icon in column 0, title in column 1, up/down
                // picture in column 2, all on row 0.
                tpanelHeaderBR.Controls.Add((Control)picIconBR, 0, 0);

                MenuStrip mnuHeaderStripBR = new MenuStrip();
                mnuHeaderStripBR.Name = "mnuHeaderStripBR";

                // Items.Add(string) creates a plain text item; because the strip was empty,
                // Items[0] on the next line is that item.
                mnuHeaderStripBR.Items.Add("BrowseReporter");
                mnuHeaderStripBR.Items[0].TextAlign = ContentAlignment.TopLeft;
                mnuHeaderStripBR.Font = new Font("Tahoma", 8.25f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
                mnuHeaderStripBR.BackColor = Color.Transparent;
                mnuHeaderStripBR.Cursor = System.Windows.Forms.Cursors.Hand;
                // MyRenderer replaces the strip's default rendering; both module headers use it.
                mnuHeaderStripBR.Renderer = new MyRenderer();

                tpanelHeaderBR.Controls.Add((Control)mnuHeaderStripBR, 1, 0);

                PictureBox pboxUpDown = new PictureBox();
                pboxUpDown.Name = "pboxUpDownBR";
                pboxUpDown.BackColor = Color.Transparent;
                // Starts with image 0 of ilsTempPanel; this method never swaps it.
                pboxUpDown.Image = this.ilsTempPanel.Images[0];
                pboxUpDown.Click += new EventHandler(mnuBR_Click);

                tpanelHeaderBR.Controls.Add((Control)pboxUpDown, 2, 0);
                // The percent widths add up to 100. Of 210 usable pixels, 11.5% gives about 24 px
                // each to the icon and up/down columns, and 77% gives about 162 px to the title.
                tpanelHeaderBR.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 11.5F));
                tpanelHeaderBR.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 77F));
                tpanelHeaderBR.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 11.5F));

                // panel for inner controls
                FlowLayoutPanel InnerFlowLayoutPanel1 = new FlowLayoutPanel();
                InnerFlowLayoutPanel1.Name = "InnerFlowLayoutPanel1";
                // TopDown plus AutoSize lets this inner panel grow to the height of the vertical
                // menu strip instead of clipping it.
                InnerFlowLayoutPanel1.FlowDirection = FlowDirection.TopDown;
                InnerFlowLayoutPanel1.Controls.Add((Control)mnuItemStripBR);
                InnerFlowLayoutPanel1.AutoSize = true;
                InnerFlowLayoutPanel1.Margin = new Padding(0);
                // panel1_Paint paints this inner panel; the PM block attaches the same handler.
                InnerFlowLayoutPanel1.Paint += new PaintEventHandler(panel1_Paint);

                // from function variables
                flpRet.Name = "flpBR";
                flpRet.FlowDirection = FlowDirection.TopDown;
                flpRet.Margin = new Padding(0);
                // The order of Add fixes the vertical order: header on top, item strip below.
                flpRet.Controls.Add((Control)tpanelHeaderBR);
                flpRet.Controls.Add((Control)InnerFlowLayoutPanel1);
                flpRet.AutoSize = true;
                flpRet.BorderStyle = BorderStyle.None;

                //Add Events
                mnuHeaderStripBR.Click += new System.EventHandler(mnuBR_Click);
            }
            catch (Exception ex)
            {
                // The log line is the HRESULT from Marshal.GetHRForException, then the message, a
                // newline and the stack trace; nothing is rethrown, so the caller still receives
                // flpRet.
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }

            return flpRet;
        }

        /// <summary>
        /// Builds the enPowerManager block in the same shape as BRSolutionPanel, with power actions
        /// in the item strip. Its item strip has no ImageList, each item sets Image directly, the
        /// Lock Computer entry and its separator are hidden, and the header routes to mnuPM_Click.
        /// Exceptions are logged and the panel built so far is returned, as in the BR version.
        /// </summary>
        public FlowLayoutPanel PMSolutionPanel()
        {
            FlowLayoutPanel flpRet = null;

            try
            {
                flpRet = new FlowLayoutPanel();

                MenuStrip mnuItemStripPM = new MenuStrip();
                mnuItemStripPM.Name = "mnuItemStripPM";
                mnuItemStripPM.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
                mnuItemStripPM.LayoutStyle = ToolStripLayoutStyle.VerticalStackWithOverflow;
                mnuItemStripPM.BackColor = Color.Transparent;
                // Disabled from the start like the BR strip, so its items respond only after
                // Enabled is set to true.
                mnuItemStripPM.Enabled = false;

                ToolStripMenuItem mnuShutdown = new ToolStripMenuItem();
                mnuShutdown.Text = "Shutdown";
                mnuShutdown.Name = "mnuShutdown";
                mnuShutdown.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
                mnuShutdown.TextAlign = ContentAlignment.MiddleLeft;
                // With no ImageList on this strip, each item takes its bitmap from
                // ilsTempPanel.Images; an index missing from the list throws, and the catch
                // returns the panel with only the items added up to that point.
                mnuShutdown.Image = ilsTempPanel.Images[13];
                mnuShutdown.ImageAlign = ContentAlignment.MiddleLeft;
                mnuShutdown.Click += new EventHandler(mnu_Click);
                mnuItemStripPM.Items.Add(mnuShutdown);

                ToolStripMenuItem mnuStandBy = new ToolStripMenuItem();
                mnuStandBy.Text = "Standby";
                mnuStandBy.Name = "mnuStandBy";
                mnuStandBy.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
                mnuStandBy.TextAlign = ContentAlignment.MiddleLeft;
                mnuStandBy.Image = ilsTempPanel.Images[46];
                mnuStandBy.ImageAlign = ContentAlignment.MiddleLeft;
                mnuStandBy.Click += new EventHandler(mnu_Click);
                mnuItemStripPM.Items.Add(mnuStandBy);

                ToolStripMenuItem mnuHibernate = new ToolStripMenuItem();
                mnuHibernate.Text = "Hibernate";
                mnuHibernate.Name = "mnuHibernate";
                mnuHibernate.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
                mnuHibernate.TextAlign = ContentAlignment.MiddleLeft;
                mnuHibernate.Image = ilsTempPanel.Images[44];
                mnuHibernate.ImageAlign = ContentAlignment.MiddleLeft;
                mnuHibernate.Click += new EventHandler(mnu_Click);
                mnuItemStripPM.Items.Add(mnuHibernate);

                ToolStripMenuItem mnuRestart = new ToolStripMenuItem();
                mnuRestart.Text = "Restart";
                mnuRestart.Name = "mnuRestart";
                mnuRestart.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
                mnuRestart.TextAlign = ContentAlignment.MiddleLeft;
                mnuRestart.Image = ilsTempPanel.Images[12];
                mnuRestart.ImageAlign = ContentAlignment.MiddleLeft;
                mnuRestart.Click += new EventHandler(mnu_Click);
                mnuItemStripPM.Items.Add(mnuRestart);

                ToolStripMenuItem mnuBoot = new ToolStripMenuItem();
                mnuBoot.Text = "Boot";
                mnuBoot.Name = "mnuBoot";
                mnuBoot.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
                mnuBoot.TextAlign = ContentAlignment.MiddleLeft;
                mnuBoot.Image = ilsTempPanel.Images[11];
                mnuBoot.ImageAlign = ContentAlignment.MiddleLeft;
                mnuBoot.Click += new EventHandler(mnu_Click);
                mnuItemStripPM.Items.Add(mnuBoot);

                mnuItemStripPM.Items.Add(new ToolStripSeparator());

                ToolStripMenuItem mnuAdvancedPower = new ToolStripMenuItem();
                mnuAdvancedPower.Text = "Advanced Power Policies";
                mnuAdvancedPower.Name = "mnuAdvancedPower";
                mnuAdvancedPower.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
                mnuAdvancedPower.TextAlign = ContentAlignment.MiddleLeft;
                mnuAdvancedPower.Image = ilsTempPanel.Images[45];
                mnuAdvancedPower.ImageAlign = ContentAlignment.MiddleLeft;
                mnuAdvancedPower.Click += new EventHandler(mnu_Click);
                mnuItemStripPM.Items.Add(mnuAdvancedPower);

                ToolStripMenuItem mnuPowerScheduler = new ToolStripMenuItem();
                // Trailing spaces widen this item's text and preferred width; three other entries
                // in this strip are padded the same way.
                mnuPowerScheduler.Text = "Power Scheduler                              ";
                mnuPowerScheduler.Name = "mnuPowerScheduler";
                mnuPowerScheduler.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
                mnuPowerScheduler.TextAlign = ContentAlignment.MiddleLeft;
                mnuPowerScheduler.Image = ilsTempPanel.Images[15];
                mnuPowerScheduler.ImageAlign = ContentAlignment.MiddleLeft;
                mnuPowerScheduler.Click += new EventHandler(mnu_Click);
                mnuItemStripPM.Items.Add(mnuPowerScheduler);

                ToolStripMenuItem mnuShutdownOptions = new ToolStripMenuItem();
                mnuShutdownOptions.Text = "Shutdown Options                             ";
                mnuShutdownOptions.Name = "mnuShutdownOptions";
                mnuShutdownOptions.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
                mnuShutdownOptions.TextAlign = ContentAlignment.MiddleLeft;
                mnuShutdownOptions.Image = ilsTempPanel.Images[14];
                mnuShutdownOptions.ImageAlign = ContentAlignment.MiddleLeft;
                mnuShutdownOptions.Click += new EventHandler(mnu_Click);
                mnuItemStripPM.Items.Add(mnuShutdownOptions);

                mnuItemStripPM.Items.Add(new ToolStripSeparator());


                ToolStripMenuItem mnuCopyGroupSettings = new ToolStripMenuItem();
                mnuCopyGroupSettings.Text = "Copy Group Settings                          ";
                mnuCopyGroupSettings.Name = "mnuCopyGroupSettings";
                mnuCopyGroupSettings.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
                mnuCopyGroupSettings.TextAlign = ContentAlignment.MiddleLeft;
                mnuCopyGroupSettings.Image = ilsTempPanel.Images[48];
                mnuCopyGroupSettings.ImageAlign = ContentAlignment.MiddleLeft;
                mnuCopyGroupSettings.Click += new EventHandler(mnu_Click);
                mnuItemStripPM.Items.Add(mnuCopyGroupSettings);

                mnuItemStripPM.Items.Add(new ToolStripSeparator());


                ToolStripMenuItem mnuLockComputer = new ToolStripMenuItem();
                mnuLockComputer.Text = "Lock Computer";
                // Hidden, yet still added and wired to mnu_Click; it reuses image 13, the same
                // bitmap as Shutdown.
                mnuLockComputer.Visible = false;
                mnuLockComputer.Name = "mnuLockComputer";
                mnuLockComputer.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
                mnuLockComputer.TextAlign = ContentAlignment.MiddleLeft;
                mnuLockComputer.Image = ilsTempPanel.Images[13];
                mnuLockComputer.ImageAlign = ContentAlignment.MiddleLeft;
                mnuLockComputer.Click += new EventHandler(mnu_Click);
                mnuItemStripPM.Items.Add(mnuLockComputer);

                mnuItemStripPM.Items.Add(new ToolStripSeparator());
                // A positional index. Entries 0–4 are the five actions, 5 is a separator, 6–8 are
                // the policy, scheduler and options items, 9 is a separator, 10 is Copy Group
                // Settings, 11 is a separator, 12 is Lock Computer and 13 is the separator just
                // added. This line therefore hides the separator that follows the hidden Lock
                // Computer. Adding or removing any earlier entry shifts the count and hides a
                // different entry.
                mnuItemStripPM.Items[13].Visible = false;

                ToolStripMenuItem mnuHelp = new ToolStripMenuItem();
                mnuHelp.Text = "Help                                                    ";
                mnuHelp.Name = "mnuHelp";
                mnuHelp.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
                mnuHelp.TextAlign = ContentAlignment.MiddleLeft;
                mnuHelp.Image = ilsTempPanel.Images[9];
                mnuHelp.ImageAlign = ContentAlignment.MiddleLeft;

                // The handler is attached after the item is added; the order is harmless because
                // no click can happen while this method runs.
                mnuItemStripPM.Items.Add(mnuHelp);
                mnuHelp.Click += new EventHandler(mnu_Click);

                // As with Run Report, this only sets the direction of a drop-down that has no
                // children here.
                mnuShutdown.DropDownDirection = ToolStripDropDownDirection.Left;

                // Header panel
                TableLayoutPanel tpanelHeaderPM = new TableLayoutPanel();
                // Same 218 by 29 size and Padding(4) as the BR header, leaving the columns 210
                // pixels wide.
                tpanelHeaderPM.Size = new Size(218, 29);
                tpanelHeaderPM.Name = "tpanelHeaderPM";
                tpanelHeaderPM.BackgroundImage = Properties.Resources.th4;
                tpanelHeaderPM.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
                tpanelHeaderPM.Padding = new Padding(4);
                tpanelHeaderPM.RowCount = 1;
                tpanelHeaderPM.ColumnCount = 3;
                tpanelHeaderPM.BackColor = Color.Transparent;
                tpanelHeaderPM.Margin = new Padding(0);

                PictureBox picIconPM = new PictureBox();
                picIconPM.Name = "picIconPM";
                picIconPM.BackColor = Color.Transparent;
                picIconPM.Size = new Size(16, 16);

                picIconPM.SizeMode = PictureBoxSizeMode.CenterImage;
                picIconPM.Image = Properties.Resources.pm16;

                // All three header parts, icon, title strip and up/down picture, route to
                // mnuPM_Click.
                picIconPM.Click += new EventHandler(mnuPM_Click);
                picIconPM.Cursor = System.Windows.Forms.Cursors.Hand;

                // Icon in column 0, row 0, matching the BR layout.
                tpanelHeaderPM.Controls.Add((Control)picIconPM, 0, 0);


                MenuStrip mnuHeaderStripPM = new MenuStrip();
                mnuHeaderStripPM.Name = "mnuHeaderStripPM";

                mnuHeaderStripPM.Items.Add("enPowerManager");
                mnuHeaderStripPM.Items[0].TextAlign = ContentAlignment.TopLeft;
                mnuHeaderStripPM.Font = new Font("Tahoma", 8.25f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
                mnuHeaderStripPM.BackColor = Color.Transparent;
                mnuHeaderStripPM.Cursor = System.Windows.Forms.Cursors.Hand;
                mnuHeaderStripPM.Renderer = new MyRenderer();

                tpanelHeaderPM.Controls.Add((Control)mnuHeaderStripPM, 1, 0);

                PictureBox pboxUpDown = new PictureBox();
                // Named "pboxUpDown", without the suffix its BR counterpart "pboxUpDownBR"
                // carries, so name lookups must use the exact string.
                pboxUpDown.Name = "pboxUpDown";
                pboxUpDown.BackColor = Color.Transparent;
                pboxUpDown.Image = this.ilsTempPanel.Images[0];
                pboxUpDown.Click += new EventHandler(mnuPM_Click);

                tpanelHeaderPM.Controls.Add((Control)pboxUpDown, 2, 0);
                // Same 11.5/77/11.5 percent split as the BR header: about 24, 162 and 24 pixels of
                // the 210 available.
                tpanelHeaderPM.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 11.5F));
                tpanelHeaderPM.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 77F));
                tpanelHeaderPM.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 11.5F));

                // panel for inner controls
                FlowLayoutPanel InnerFlowLayoutPanel1 = new FlowLayoutPanel();
                // Same Name as the BR inner panel; a recursive Controls.Find on a parent holding
                // both blocks returns two matches.
                InnerFlowLayoutPanel1.Name = "InnerFlowLayoutPanel1";
                InnerFlowLayoutPanel1.FlowDirection = FlowDirection.TopDown;
                InnerFlowLayoutPanel1.Controls.Add((Control)mnuItemStripPM);
                InnerFlowLayoutPanel1.AutoSize = true;
                InnerFlowLayoutPanel1.Margin = new Padding(0);
                InnerFlowLayoutPanel1.Paint += new PaintEventHandler(panel1_Paint);

                // from function variables
                flpRet.Name = "flpPM";
                flpRet.FlowDirection = FlowDirection.TopDown;
                flpRet.Margin = new Padding(0);
                flpRet.Controls.Add((Control)tpanelHeaderPM);
                flpRet.Controls.Add((Control)InnerFlowLayoutPanel1);
                // BorderStyle is left at the FlowLayoutPanel default here.
                flpRet.AutoSize = true;

                //Add Events
                mnuHeaderStripPM.Click += new System.EventHandler(mnuPM_Click);
            }
            catch (Exception ex)
            {
                // Logged and swallowed, like every catch in this file.
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }

            return flpRet;
        }

        /// <summary>
        /// Handles two cases. For "None", it shows the contact-information dialog modally. For any
        /// other value, it treats the string as a module name and, on a local console, offers to
        /// install that module; on a remote console it shows a notice and logs it. Every exception
        /// is logged and swallowed, so the caller never sees a failure.
        /// </summary>
        public void DisplayContactInfo(string strModuleName)
        {
            try
            {
                // An exact, case-sensitive comparison; only the literal "None", which mnu_Click
                // passes, takes this branch.
                if (strModuleName == "None")
                {
                    frmContactInformation objContact = new frmContactInformation();
                    // Modal; this call blocks until the dialog closes, and its result is not used.
                    objContact.ShowDialog();
                }
                else 
                {
                    // A fresh clsRegistration is created on each call, only for the remote-server
                    // check.
                    clsRegistration objReg = new clsRegistration();

                    if (objReg.CheckIsRemoteServer() == false)
                    {
                        frmMsg_InstallModule objInstallModule = new frmMsg_InstallModule();
                        // The module name is set before ShowDialog so the dialog has it when
                        // shown.
                        objInstallModule.strModuleName = strModuleName;
                        // Accepted, the server installs the module (IPL: field 3 is its number,
                        // 0 AccessPatrol ... 3 enPowerManager, as the names here).
                        if (objInstallModule.ShowDialog() == DialogResult.OK)
                        {
                            // Enum.Parse matches strModuleName against Config.AddinsListing
                            // case-sensitively and throws ArgumentException when no member
                            // matches; the catch then logs it and nothing is sent. The message
                            // starts and ends with Config.g_Chr and uses it between fields; with a
                            // delimiter d and a parsed value of 2, the text would be dCWREdIPLd2d.
                            socketConsole.Send(Config.g_sktConsole, Config.g_Chr + "CWRE" + Config.g_Chr + "IPL" + Config.g_Chr + (int)Enum.Parse(typeof(Config.AddinsListing), strModuleName) + Config.g_Chr);
                        }
                    }
                    else {
                        // Reached when CheckIsRemoteServer returns true: no install dialog opens
                        // and no socket message is sent; the user sees this notice and an
                        // info-level line is logged.
                        System.Windows.Forms.MessageBox.Show("Cannot install new module on remote console.", "BelreRix", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                        clsLogToFile.WriteFile("Cannot install module on remote console.", clsLogToFile.LOGTYPE.bcLogInfo, true);
                    }
                }
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }

        /// <summary>
        /// Ignores sender, so every feature item of both strips behaves the same. When
        /// Config.blnTempPanelExpand is false it does nothing; otherwise it opens the contact
        /// dialog. It is also the target of the hover and drop-down events of Request Latest Data.
        /// </summary>
        public void mnu_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (Config.blnTempPanelExpand == true)
                {
                    DisplayContactInfo("None");
                }
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }

        /// <summary>
        /// Same shape as mnuBC_Click and mnuBR_Click; only the code passed to SendMessage_Temp and
        /// the module name differ.
        /// </summary>
        public void mnuAP_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Runs whether or not the panel is expanded; if it throws, the catch skips the
                // dialog step.
                SendMessage_Temp("31");

                // Open registration window if panel is expanded
                if (Config.blnTempPanelExpand == true)
                {
                    // The name must match a Config.AddinsListing member exactly, or the install
                    // path throws in Enum.Parse and only a log line results.
                    DisplayContactInfo("AccessPatrol");
                }
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }

        /// <summary>
        /// Sends its code first, then, while expanded, offers the BrowseControl module through
        /// DisplayContactInfo.
        /// </summary>
        public void mnuBC_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Sent regardless of Config.blnTempPanelExpand, before the expanded check.
                SendMessage_Temp("11");

                // Open registration window if panel is expanded
                if (Config.blnTempPanelExpand == true)
                {
                    // Must match a Config.AddinsListing member name exactly for the install
                    // request to be built.
                    DisplayContactInfo("BrowseControl");
                }
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }

        /// <summary>
        /// Target of every BrowseReporter header click (icon, title strip, up/down picture). It
        /// sends its code through SendMessage_Temp, then, when expanded, offers the BrowseReporter
        /// module.
        /// </summary>
        public void mnuBR_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Sent on every header click, even while the panel is collapsed; an exception here
                // skips the dialog below.
                SendMessage_Temp("21");

                // Open registration window if panel is expanded
                if (Config.blnTempPanelExpand == true)
                {
                    // Uses the same text as the header title; it must also be a
                    // Config.AddinsListing member name, or Enum.Parse throws and the install
                    // request is not sent.
                    DisplayContactInfo("BrowseReporter");
                }
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }
    }
}
