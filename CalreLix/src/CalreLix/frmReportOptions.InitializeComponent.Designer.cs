namespace CalreLix
{
    public partial class frmReportOptions
    {
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmReportOptions));
            this.lnkHelp = new System.Windows.Forms.LinkLabel();
            this.lblOrder = new System.Windows.Forms.Label();
            this.chkIdleTimeLimit = new System.Windows.Forms.CheckBox();
            this.lblSort = new System.Windows.Forms.Label();
            this.lblMins = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.txtIdleTime = new System.Windows.Forms.NumericUpDown();
            this.cboSort = new System.Windows.Forms.ComboBox();
            this.optLastMonth = new System.Windows.Forms.RadioButton();
            this.gbReporting = new System.Windows.Forms.GroupBox();
            this.optYestrerday = new System.Windows.Forms.RadioButton();
            this.label2 = new System.Windows.Forms.Label();
            this.nmuDays = new System.Windows.Forms.NumericUpDown();
            this.optNDays = new System.Windows.Forms.RadioButton();
            this.btnCustom = new System.Windows.Forms.Button();
            this.optCustRange = new System.Windows.Forms.RadioButton();
            this.optAll = new System.Windows.Forms.RadioButton();
            this.optToday = new System.Windows.Forms.RadioButton();
            this.optLastWeek = new System.Windows.Forms.RadioButton();
            this.cboOrder = new System.Windows.Forms.ComboBox();
            this.gbIdleTime = new System.Windows.Forms.GroupBox();
            this.chkURLDisplayTime = new System.Windows.Forms.CheckBox();
            this.gbOptions = new System.Windows.Forms.GroupBox();
            this.cboOrderSubRpt = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cboSortSubRpt = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.btnSaveAs = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.gbReportType = new System.Windows.Forms.GroupBox();
            this.llRenameCategoryemp = new System.Windows.Forms.LinkLabel();
            this.chkTopNGraph = new System.Windows.Forms.CheckBox();
            this.pnlTopN = new System.Windows.Forms.Panel();
            this.lblNumberN = new System.Windows.Forms.Label();
            this.nudTopN = new System.Windows.Forms.NumericUpDown();
            this.lblDomains = new System.Windows.Forms.Label();
            this.lnkCustomCat = new System.Windows.Forms.LinkLabel();
            this.lblReportTypes = new System.Windows.Forms.Label();
            this.cboReportTypes = new System.Windows.Forms.ComboBox();
            this.cboProfiles = new System.Windows.Forms.ComboBox();
            this.gbProfile = new System.Windows.Forms.GroupBox();
            this.btnEdit = new System.Windows.Forms.Button();
            this.lblHeader = new System.Windows.Forms.Label();
            this.btnLatestData = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.lnkAdvancedReportOptions = new System.Windows.Forms.LinkLabel();
            this.CHurl = new System.Windows.Forms.ColumnHeader();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.btnRunReport = new System.Windows.Forms.Button();
            this.picScheduler = new System.Windows.Forms.PictureBox();
            this.rbtnAllCategory = new System.Windows.Forms.RadioButton();
            this.rbtnBlockedCategory = new System.Windows.Forms.RadioButton();
            this.gbCategory = new System.Windows.Forms.GroupBox();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.pnlTopNcriteria = new System.Windows.Forms.Panel();
            this.lblTopNCriteria = new System.Windows.Forms.Label();
            this.NudTopNCriteria = new System.Windows.Forms.NumericUpDown();
            this.lblCriteria = new System.Windows.Forms.Label();
            this.gbCriteria = new System.Windows.Forms.GroupBox();
            this.llRenameCategory = new System.Windows.Forms.LinkLabel();
            this.pnlSelection = new System.Windows.Forms.Panel();
            this.rdb4 = new System.Windows.Forms.RadioButton();
            this.rdb3 = new System.Windows.Forms.RadioButton();
            this.rdb2 = new System.Windows.Forms.RadioButton();
            this.rdb1 = new System.Windows.Forms.RadioButton();
            this.chkOmitNoData = new System.Windows.Forms.CheckBox();
            this.optUser = new System.Windows.Forms.RadioButton();
            this.btnPCUser = new System.Windows.Forms.Button();
            this.optPC = new System.Windows.Forms.RadioButton();
            this.lblMessage = new System.Windows.Forms.Label();
            this.pnlSelected = new System.Windows.Forms.Panel();
            this.txtGroupName = new System.Windows.Forms.Label();
            this.lblGroup = new System.Windows.Forms.Label();
            this.gbSelectMode = new System.Windows.Forms.GroupBox();
            this.rbtnSelectURL_History = new System.Windows.Forms.RadioButton();
            this.rbtnSelectURL_Blocked = new System.Windows.Forms.RadioButton();
            this.btnSelectUrls = new System.Windows.Forms.Button();
            this.gbSpecificURLs = new System.Windows.Forms.GroupBox();
            this.grpOutput = new System.Windows.Forms.GroupBox();
            this.cboOutput = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.txtIdleTime)).BeginInit();
            this.gbReporting.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nmuDays)).BeginInit();
            this.gbIdleTime.SuspendLayout();
            this.gbOptions.SuspendLayout();
            this.gbReportType.SuspendLayout();
            this.pnlTopN.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudTopN)).BeginInit();
            this.gbProfile.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picScheduler)).BeginInit();
            this.gbCategory.SuspendLayout();
            this.pnlTopNcriteria.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NudTopNCriteria)).BeginInit();
            this.gbCriteria.SuspendLayout();
            this.pnlSelection.SuspendLayout();
            this.pnlSelected.SuspendLayout();
            this.gbSelectMode.SuspendLayout();
            this.gbSpecificURLs.SuspendLayout();
            this.grpOutput.SuspendLayout();
            this.SuspendLayout();
            // 
            // lnkHelp
            // 
            this.lnkHelp.AutoSize = true;
            this.lnkHelp.ForeColor = System.Drawing.SystemColors.Highlight;
            this.lnkHelp.LinkColor = System.Drawing.SystemColors.Highlight;
            this.lnkHelp.Location = new System.Drawing.Point(227, 22);
            this.lnkHelp.Name = "lnkHelp";
            this.lnkHelp.Size = new System.Drawing.Size(28, 13);
            this.lnkHelp.TabIndex = 3;
            this.lnkHelp.TabStop = true;
            this.lnkHelp.Text = "Help";
            this.lnkHelp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkHelp_LinkClicked);
            // 
            // lblOrder
            // 
            this.lblOrder.AutoSize = true;
            this.lblOrder.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblOrder.Location = new System.Drawing.Point(321, 23);
            this.lblOrder.Name = "lblOrder";
            this.lblOrder.Size = new System.Drawing.Size(35, 13);
            this.lblOrder.TabIndex = 20;
            this.lblOrder.Text = "Order";
            // 
            // chkIdleTimeLimit
            // 
            this.chkIdleTimeLimit.AutoSize = true;
            this.chkIdleTimeLimit.BackColor = System.Drawing.Color.Transparent;
            this.chkIdleTimeLimit.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chkIdleTimeLimit.Location = new System.Drawing.Point(12, 21);
            this.chkIdleTimeLimit.Name = "chkIdleTimeLimit";
            this.chkIdleTimeLimit.Size = new System.Drawing.Size(118, 17);
            this.chkIdleTimeLimit.TabIndex = 0;
            this.chkIdleTimeLimit.Text = "Set idle time limit to";
            this.chkIdleTimeLimit.UseVisualStyleBackColor = false;
            this.chkIdleTimeLimit.CheckStateChanged += new System.EventHandler(this.chkIdleTimeLimit_CheckStateChanged);
            // 
            // lblSort
            // 
            this.lblSort.AutoSize = true;
            this.lblSort.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblSort.Location = new System.Drawing.Point(9, 23);
            this.lblSort.Name = "lblSort";
            this.lblSort.Size = new System.Drawing.Size(111, 13);
            this.lblSort.TabIndex = 19;
            this.lblSort.Text = "Sort By (Main Report)";
            // 
            // lblMins
            // 
            this.lblMins.AutoSize = true;
            this.lblMins.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblMins.Location = new System.Drawing.Point(189, 22);
            this.lblMins.Name = "lblMins";
            this.lblMins.Size = new System.Drawing.Size(32, 13);
            this.lblMins.TabIndex = 20;
            this.lblMins.Text = "mins.";
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCancel.Location = new System.Drawing.Point(454, 717);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(87, 21);
            this.btnCancel.TabIndex = 10;
            this.btnCancel.Text = "&Close";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // txtIdleTime
            // 
            this.txtIdleTime.Location = new System.Drawing.Point(133, 17);
            this.txtIdleTime.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.txtIdleTime.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.txtIdleTime.Name = "txtIdleTime";
            this.txtIdleTime.Size = new System.Drawing.Size(52, 21);
            this.txtIdleTime.TabIndex = 1;
            this.txtIdleTime.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
            // 
            // cboSort
            // 
            this.cboSort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSort.FormattingEnabled = true;
            this.cboSort.Location = new System.Drawing.Point(147, 18);
            this.cboSort.Name = "cboSort";
            this.cboSort.Size = new System.Drawing.Size(158, 21);
            this.cboSort.TabIndex = 0;
            this.cboSort.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.cboSort_DrawItem);
            this.cboSort.SelectedIndexChanged += new System.EventHandler(this.cboSort_SelectedIndexChanged);
            // 
            // optLastMonth
            // 
            this.optLastMonth.AutoSize = true;
            this.optLastMonth.ForeColor = System.Drawing.SystemColors.ControlText;
            this.optLastMonth.Location = new System.Drawing.Point(222, 57);
            this.optLastMonth.Name = "optLastMonth";
            this.optLastMonth.Size = new System.Drawing.Size(78, 17);
            this.optLastMonth.TabIndex = 4;
            this.optLastMonth.Text = "Last Month";
            this.optLastMonth.UseVisualStyleBackColor = true;
            this.optLastMonth.CheckedChanged += new System.EventHandler(this.optLastMonth_CheckedChanged);
            // 
            // gbReporting
            // 
            this.gbReporting.Controls.Add(this.optYestrerday);
            this.gbReporting.Controls.Add(this.label2);
            this.gbReporting.Controls.Add(this.nmuDays);
            this.gbReporting.Controls.Add(this.optNDays);
            this.gbReporting.Controls.Add(this.btnCustom);
            this.gbReporting.Controls.Add(this.optCustRange);
            this.gbReporting.Controls.Add(this.optAll);
            this.gbReporting.Controls.Add(this.optLastMonth);
            this.gbReporting.Controls.Add(this.optToday);
            this.gbReporting.ForeColor = System.Drawing.SystemColors.Highlight;
            this.gbReporting.Location = new System.Drawing.Point(8, 565);
            this.gbReporting.Name = "gbReporting";
            this.gbReporting.Size = new System.Drawing.Size(530, 86);
            this.gbReporting.TabIndex = 6;
            this.gbReporting.TabStop = false;
            this.gbReporting.Text = "Reporting Period";
            // 
            // optYestrerday
            // 
            this.optYestrerday.AutoSize = true;
            this.optYestrerday.ForeColor = System.Drawing.SystemColors.ControlText;
            this.optYestrerday.Location = new System.Drawing.Point(388, 23);
            this.optYestrerday.Name = "optYestrerday";
            this.optYestrerday.Size = new System.Drawing.Size(74, 17);
            this.optYestrerday.TabIndex = 2;
            this.optYestrerday.Text = "Yesterday";
            this.optYestrerday.UseVisualStyleBackColor = true;
            this.optYestrerday.CheckedChanged += new System.EventHandler(this.optYestrerday_CheckedChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label2.Location = new System.Drawing.Point(118, 57);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(30, 13);
            this.label2.TabIndex = 9;
            this.label2.Text = "days";
            // 
            // nmuDays
            // 
            this.nmuDays.Location = new System.Drawing.Point(67, 55);
            this.nmuDays.Maximum = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.nmuDays.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nmuDays.Name = "nmuDays";
            this.nmuDays.Size = new System.Drawing.Size(46, 21);
            this.nmuDays.TabIndex = 8;
            this.nmuDays.Value = new decimal(new int[] {
            7,
            0,
            0,
            0});
            // 
            // optNDays
            // 
            this.optNDays.AutoSize = true;
            this.optNDays.ForeColor = System.Drawing.SystemColors.ControlText;
            this.optNDays.Location = new System.Drawing.Point(16, 55);
            this.optNDays.Name = "optNDays";
            this.optNDays.Size = new System.Drawing.Size(45, 17);
            this.optNDays.TabIndex = 7;
            this.optNDays.TabStop = true;
            this.optNDays.Text = "Last";
            this.optNDays.UseVisualStyleBackColor = true;
            this.optNDays.CheckedChanged += new System.EventHandler(this.optNDays_CheckedChanged);
            // 
            // btnCustom
            // 
            this.btnCustom.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCustom.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnCustom.Location = new System.Drawing.Point(489, 55);
            this.btnCustom.Name = "btnCustom";
            this.btnCustom.Size = new System.Drawing.Size(28, 21);
            this.btnCustom.TabIndex = 6;
            this.btnCustom.Text = "...";
            this.btnCustom.UseVisualStyleBackColor = true;
            this.btnCustom.Click += new System.EventHandler(this.btnCustom_Click);
            // 
            // optCustRange
            // 
            this.optCustRange.AutoSize = true;
            this.optCustRange.ForeColor = System.Drawing.SystemColors.ControlText;
            this.optCustRange.Location = new System.Drawing.Point(388, 55);
            this.optCustRange.Name = "optCustRange";
            this.optCustRange.Size = new System.Drawing.Size(95, 17);
            this.optCustRange.TabIndex = 5;
            this.optCustRange.Text = "Custom Range";
            this.optCustRange.UseVisualStyleBackColor = true;
            this.optCustRange.CheckedChanged += new System.EventHandler(this.optCustRange_CheckedChanged);
            // 
            // optAll
            // 
            this.optAll.AutoSize = true;
            this.optAll.ForeColor = System.Drawing.SystemColors.ControlText;
            this.optAll.Location = new System.Drawing.Point(16, 23);
            this.optAll.Name = "optAll";
            this.optAll.Size = new System.Drawing.Size(36, 17);
            this.optAll.TabIndex = 0;
            this.optAll.Text = "All";
            this.optAll.UseVisualStyleBackColor = true;
            this.optAll.CheckedChanged += new System.EventHandler(this.optAll_CheckedChanged);
            // 
            // optToday
            // 
            this.optToday.AutoSize = true;
            this.optToday.ForeColor = System.Drawing.SystemColors.ControlText;
            this.optToday.Location = new System.Drawing.Point(222, 23);
            this.optToday.Name = "optToday";
            this.optToday.Size = new System.Drawing.Size(55, 17);
            this.optToday.TabIndex = 1;
            this.optToday.Text = "Today";
            this.optToday.UseVisualStyleBackColor = true;
            this.optToday.CheckedChanged += new System.EventHandler(this.optToday_CheckedChanged);
            // 
            // optLastWeek
            // 
            this.optLastWeek.AutoSize = true;
            this.optLastWeek.ForeColor = System.Drawing.SystemColors.ControlText;
            this.optLastWeek.Location = new System.Drawing.Point(430, 49);
            this.optLastWeek.Name = "optLastWeek";
            this.optLastWeek.Size = new System.Drawing.Size(80, 17);
            this.optLastWeek.TabIndex = 3;
            this.optLastWeek.Text = "Last 7 days";
            this.optLastWeek.UseVisualStyleBackColor = true;
            this.optLastWeek.Visible = false;
            this.optLastWeek.CheckedChanged += new System.EventHandler(this.optLastWeek_CheckedChanged);
            // 
            // cboOrder
            // 
            this.cboOrder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboOrder.FormattingEnabled = true;
            this.cboOrder.Items.AddRange(new object[] {
            "Ascending",
            "Descending"});
            this.cboOrder.Location = new System.Drawing.Point(362, 18);
            this.cboOrder.Name = "cboOrder";
            this.cboOrder.Size = new System.Drawing.Size(158, 21);
            this.cboOrder.TabIndex = 1;
            this.cboOrder.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.cboOrder_DrawItem);
            this.cboOrder.SelectionChangeCommitted += new System.EventHandler(this.cboOrder_SelectionChangeCommitted);
            this.cboOrder.SelectedIndexChanged += new System.EventHandler(this.cboOrder_SelectedIndexChanged);
            // 
            // gbIdleTime
            // 
            this.gbIdleTime.Controls.Add(this.chkURLDisplayTime);
            this.gbIdleTime.Controls.Add(this.lnkHelp);
            this.gbIdleTime.Controls.Add(this.chkIdleTimeLimit);
            this.gbIdleTime.Controls.Add(this.lblMins);
            this.gbIdleTime.Controls.Add(this.txtIdleTime);
            this.gbIdleTime.Controls.Add(this.optLastWeek);
            this.gbIdleTime.ForeColor = System.Drawing.SystemColors.Highlight;
            this.gbIdleTime.Location = new System.Drawing.Point(8, 481);
            this.gbIdleTime.Name = "gbIdleTime";
            this.gbIdleTime.Size = new System.Drawing.Size(530, 78);
            this.gbIdleTime.TabIndex = 5;
            this.gbIdleTime.TabStop = false;
            this.gbIdleTime.Text = "Idle Time Limit";
            this.gbIdleTime.Enter += new System.EventHandler(this.gbIdleTime_Enter);
            // 
            // chkURLDisplayTime
            // 
            this.chkURLDisplayTime.AutoSize = true;
            this.chkURLDisplayTime.BackColor = System.Drawing.Color.Transparent;
            this.chkURLDisplayTime.Enabled = false;
            this.chkURLDisplayTime.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chkURLDisplayTime.Location = new System.Drawing.Point(12, 49);
            this.chkURLDisplayTime.Name = "chkURLDisplayTime";
            this.chkURLDisplayTime.Size = new System.Drawing.Size(171, 17);
            this.chkURLDisplayTime.TabIndex = 2;
            this.chkURLDisplayTime.Text = "Display idle time urls in reports";
            this.chkURLDisplayTime.UseVisualStyleBackColor = false;
            this.chkURLDisplayTime.CheckStateChanged += new System.EventHandler(this.chkURLDisplayTime_CheckStateChanged);
            this.chkURLDisplayTime.CheckedChanged += new System.EventHandler(this.chkURLDisplayTime_CheckedChanged);
            // 
            // gbOptions
            // 
            this.gbOptions.Controls.Add(this.cboOrderSubRpt);
            this.gbOptions.Controls.Add(this.label3);
            this.gbOptions.Controls.Add(this.cboSortSubRpt);
            this.gbOptions.Controls.Add(this.label4);
            this.gbOptions.Controls.Add(this.cboOrder);
            this.gbOptions.Controls.Add(this.lblOrder);
            this.gbOptions.Controls.Add(this.cboSort);
            this.gbOptions.Controls.Add(this.lblSort);
            this.gbOptions.ForeColor = System.Drawing.SystemColors.Highlight;
            this.gbOptions.Location = new System.Drawing.Point(10, 390);
            this.gbOptions.Name = "gbOptions";
            this.gbOptions.Size = new System.Drawing.Size(530, 85);
            this.gbOptions.TabIndex = 4;
            this.gbOptions.TabStop = false;
            this.gbOptions.Text = "Options";
            // 
            // cboOrderSubRpt
            // 
            this.cboOrderSubRpt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboOrderSubRpt.FormattingEnabled = true;
            this.cboOrderSubRpt.Items.AddRange(new object[] {
            "Ascending",
            "Descending"});
            this.cboOrderSubRpt.Location = new System.Drawing.Point(362, 53);
            this.cboOrderSubRpt.Name = "cboOrderSubRpt";
            this.cboOrderSubRpt.Size = new System.Drawing.Size(158, 21);
            this.cboOrderSubRpt.TabIndex = 22;
            this.cboOrderSubRpt.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.cboOrderSubRpt_DrawItem);
            this.cboOrderSubRpt.SelectedIndexChanged += new System.EventHandler(this.cboOrderSubRpt_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label3.Location = new System.Drawing.Point(321, 58);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(35, 13);
            this.label3.TabIndex = 24;
            this.label3.Text = "Order";
            // 
            // cboSortSubRpt
            // 
            this.cboSortSubRpt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSortSubRpt.FormattingEnabled = true;
            this.cboSortSubRpt.Location = new System.Drawing.Point(147, 53);
            this.cboSortSubRpt.Name = "cboSortSubRpt";
            this.cboSortSubRpt.Size = new System.Drawing.Size(158, 21);
            this.cboSortSubRpt.TabIndex = 21;
            this.cboSortSubRpt.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.cboSortSubRpt_DrawItem);
            this.cboSortSubRpt.SelectedIndexChanged += new System.EventHandler(this.cboSortSubRpt_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label4.Location = new System.Drawing.Point(9, 58);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(135, 13);
            this.label4.TabIndex = 23;
            this.label4.Text = "Sort By (Drill down Report)";
            // 
            // btnSaveAs
            // 
            this.btnSaveAs.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSaveAs.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnSaveAs.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnSaveAs.Location = new System.Drawing.Point(268, 717);
            this.btnSaveAs.Name = "btnSaveAs";
            this.btnSaveAs.Size = new System.Drawing.Size(87, 21);
            this.btnSaveAs.TabIndex = 8;
            this.btnSaveAs.Text = "&Save Profile";
            this.btnSaveAs.UseVisualStyleBackColor = true;
            this.btnSaveAs.Click += new System.EventHandler(this.btnSaveAs_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnDelete.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnDelete.Location = new System.Drawing.Point(427, 22);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(87, 21);
            this.btnDelete.TabIndex = 1;
            this.btnDelete.Text = "&Delete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // gbReportType
            // 
            this.gbReportType.Controls.Add(this.llRenameCategoryemp);
            this.gbReportType.Controls.Add(this.chkTopNGraph);
            this.gbReportType.Controls.Add(this.pnlTopN);
            this.gbReportType.Controls.Add(this.lnkCustomCat);
            this.gbReportType.Controls.Add(this.lblReportTypes);
            this.gbReportType.Controls.Add(this.cboReportTypes);
            this.gbReportType.ForeColor = System.Drawing.SystemColors.Highlight;
            this.gbReportType.Location = new System.Drawing.Point(8, 107);
            this.gbReportType.Name = "gbReportType";
            this.gbReportType.Size = new System.Drawing.Size(530, 73);
            this.gbReportType.TabIndex = 1;
            this.gbReportType.TabStop = false;
            this.gbReportType.Text = "Report Type";
            // 
            // llRenameCategoryemp
            // 
            this.llRenameCategoryemp.AutoSize = true;
            this.llRenameCategoryemp.LinkColor = System.Drawing.SystemColors.Highlight;
            this.llRenameCategoryemp.Location = new System.Drawing.Point(420, 28);
            this.llRenameCategoryemp.Name = "llRenameCategoryemp";
            this.llRenameCategoryemp.Size = new System.Drawing.Size(94, 13);
            this.llRenameCategoryemp.TabIndex = 67;
            this.llRenameCategoryemp.TabStop = true;
            this.llRenameCategoryemp.Text = "Rename Category";
            this.llRenameCategoryemp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llRenameCategoryemp_LinkClicked);
            // 
            // chkTopNGraph
            // 
            this.chkTopNGraph.AutoSize = true;
            this.chkTopNGraph.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chkTopNGraph.Location = new System.Drawing.Point(347, 53);
            this.chkTopNGraph.Name = "chkTopNGraph";
            this.chkTopNGraph.Size = new System.Drawing.Size(179, 17);
            this.chkTopNGraph.TabIndex = 65;
            this.chkTopNGraph.Text = "Display Graph (Top 10 Domains)";
            this.chkTopNGraph.UseVisualStyleBackColor = true;
            this.chkTopNGraph.CheckStateChanged += new System.EventHandler(this.chkTopNGraph_CheckStateChanged);
            this.chkTopNGraph.CheckedChanged += new System.EventHandler(this.chkTopNGraph_CheckedChanged);
            // 
            // pnlTopN
            // 
            this.pnlTopN.Controls.Add(this.lblNumberN);
            this.pnlTopN.Controls.Add(this.nudTopN);
            this.pnlTopN.Controls.Add(this.lblDomains);
            this.pnlTopN.Location = new System.Drawing.Point(13, 46);
            this.pnlTopN.Name = "pnlTopN";
            this.pnlTopN.Size = new System.Drawing.Size(238, 22);
            this.pnlTopN.TabIndex = 64;
            // 
            // lblNumberN
            // 
            this.lblNumberN.AutoSize = true;
            this.lblNumberN.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblNumberN.Location = new System.Drawing.Point(4, 4);
            this.lblNumberN.Name = "lblNumberN";
            this.lblNumberN.Size = new System.Drawing.Size(78, 13);
            this.lblNumberN.TabIndex = 1;
            this.lblNumberN.Text = "Return the top";
            // 
            // nudTopN
            // 
            this.nudTopN.Location = new System.Drawing.Point(87, 0);
            this.nudTopN.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.nudTopN.Name = "nudTopN";
            this.nudTopN.Size = new System.Drawing.Size(52, 21);
            this.nudTopN.TabIndex = 2;
            this.nudTopN.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // lblDomains
            // 
            this.lblDomains.AutoSize = true;
            this.lblDomains.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblDomains.Location = new System.Drawing.Point(141, 4);
            this.lblDomains.Name = "lblDomains";
            this.lblDomains.Size = new System.Drawing.Size(46, 13);
            this.lblDomains.TabIndex = 14;
            this.lblDomains.Text = "domains";
            // 
            // lnkCustomCat
            // 
            this.lnkCustomCat.AutoSize = true;
            this.lnkCustomCat.LinkColor = System.Drawing.SystemColors.Highlight;
            this.lnkCustomCat.Location = new System.Drawing.Point(339, 10);
            this.lnkCustomCat.Name = "lnkCustomCat";
            this.lnkCustomCat.Size = new System.Drawing.Size(179, 13);
            this.lnkCustomCat.TabIndex = 16;
            this.lnkCustomCat.TabStop = true;
            this.lnkCustomCat.Text = "Customize URL / Category Grouping";
            this.lnkCustomCat.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkCustomCat_LinkClicked);
            // 
            // lblReportTypes
            // 
            this.lblReportTypes.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblReportTypes.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblReportTypes.Location = new System.Drawing.Point(331, 20);
            this.lblReportTypes.Name = "lblReportTypes";
            this.lblReportTypes.Size = new System.Drawing.Size(197, 26);
            this.lblReportTypes.TabIndex = 4;
            this.lblReportTypes.Text = "Report Types";
            // 
            // cboReportTypes
            // 
            this.cboReportTypes.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.cboReportTypes.DropDownHeight = 500;
            this.cboReportTypes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboReportTypes.DropDownWidth = 313;
            this.cboReportTypes.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboReportTypes.IntegralHeight = false;
            this.cboReportTypes.Location = new System.Drawing.Point(13, 19);
            this.cboReportTypes.MaxDropDownItems = 15;
            this.cboReportTypes.Name = "cboReportTypes";
            this.cboReportTypes.Size = new System.Drawing.Size(315, 22);
            this.cboReportTypes.TabIndex = 0;
            this.cboReportTypes.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.cboReportTypes_DrawItem);
            this.cboReportTypes.SelectedIndexChanged += new System.EventHandler(this.cboReportTypes_SelectedIndexChanged);
            // 
            // cboProfiles
            // 
            this.cboProfiles.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboProfiles.FormattingEnabled = true;
            this.cboProfiles.Location = new System.Drawing.Point(13, 22);
            this.cboProfiles.Name = "cboProfiles";
            this.cboProfiles.Size = new System.Drawing.Size(315, 21);
            this.cboProfiles.TabIndex = 0;
            this.cboProfiles.SelectionChangeCommitted += new System.EventHandler(this.cboProfiles_SelectionChangeCommitted);
            this.cboProfiles.SelectedIndexChanged += new System.EventHandler(this.cboProfiles_SelectedIndexChanged);
            // 
            // gbProfile
            // 
            this.gbProfile.Controls.Add(this.btnEdit);
            this.gbProfile.Controls.Add(this.btnDelete);
            this.gbProfile.Controls.Add(this.cboProfiles);
            this.gbProfile.ForeColor = System.Drawing.SystemColors.Highlight;
            this.gbProfile.Location = new System.Drawing.Point(8, 48);
            this.gbProfile.Name = "gbProfile";
            this.gbProfile.Size = new System.Drawing.Size(530, 59);
            this.gbProfile.TabIndex = 0;
            this.gbProfile.TabStop = false;
            this.gbProfile.Text = "Report Profile";
            // 
            // btnEdit
            // 
            this.btnEdit.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnEdit.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnEdit.Location = new System.Drawing.Point(334, 22);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(87, 21);
            this.btnEdit.TabIndex = 2;
            this.btnEdit.Text = "&Edit";
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // lblHeader
            // 
            this.lblHeader.AutoSize = true;
            this.lblHeader.ForeColor = System.Drawing.SystemColors.Highlight;
            this.lblHeader.Location = new System.Drawing.Point(48, 29);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(310, 13);
            this.lblHeader.TabIndex = 23;
            this.lblHeader.Text = "Report Options - Select the parameters for generating reports.";
            // 
            // btnLatestData
            // 
            this.btnLatestData.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnLatestData.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnLatestData.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnLatestData.Location = new System.Drawing.Point(6, 726);
            this.btnLatestData.Name = "btnLatestData";
            this.btnLatestData.Size = new System.Drawing.Size(140, 21);
            this.btnLatestData.TabIndex = 7;
            this.btnLatestData.Text = "Re&quest Latest Data";
            this.btnLatestData.UseVisualStyleBackColor = true;
            this.btnLatestData.Visible = false;
            this.btnLatestData.Click += new System.EventHandler(this.btnLatestData_Click);
            // 
            // label1
            // 
            this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label1.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.Green;
            this.label1.Location = new System.Drawing.Point(49, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(218, 21);
            this.label1.TabIndex = 55;
            this.label1.Text = "Report Options";
            // 
            // lnkAdvancedReportOptions
            // 
            this.lnkAdvancedReportOptions.AutoSize = true;
            this.lnkAdvancedReportOptions.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lnkAdvancedReportOptions.LinkColor = System.Drawing.SystemColors.Highlight;
            this.lnkAdvancedReportOptions.Location = new System.Drawing.Point(451, 29);
            this.lnkAdvancedReportOptions.Name = "lnkAdvancedReportOptions";
            this.lnkAdvancedReportOptions.Size = new System.Drawing.Size(87, 13);
            this.lnkAdvancedReportOptions.TabIndex = 57;
            this.lnkAdvancedReportOptions.TabStop = true;
            this.lnkAdvancedReportOptions.Text = "Tracking Options";
            this.lnkAdvancedReportOptions.Visible = false;
            this.lnkAdvancedReportOptions.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkAdvancedReportOptions_LinkClicked);
            // 
            // CHurl
            // 
            this.CHurl.Text = "URL";
            this.CHurl.Width = 283;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "URL";
            this.columnHeader1.Width = 283;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "URL";
            this.columnHeader2.Width = 283;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "URL";
            this.columnHeader3.Width = 283;
            // 
            // btnRunReport
            // 
            this.btnRunReport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRunReport.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnRunReport.BackgroundImage")));
            this.btnRunReport.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnRunReport.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnRunReport.Location = new System.Drawing.Point(361, 717);
            this.btnRunReport.Name = "btnRunReport";
            this.btnRunReport.Size = new System.Drawing.Size(87, 21);
            this.btnRunReport.TabIndex = 9;
            this.btnRunReport.Text = "&Run Report";
            this.btnRunReport.UseVisualStyleBackColor = true;
            this.btnRunReport.Click += new System.EventHandler(this.btnRunReport_Click);
            // 
            // picScheduler
            // 
            this.picScheduler.Image = global::CalreLix.Properties.Resources.RunReport;
            this.picScheduler.Location = new System.Drawing.Point(10, 9);
            this.picScheduler.Name = "picScheduler";
            this.picScheduler.Size = new System.Drawing.Size(36, 36);
            this.picScheduler.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picScheduler.TabIndex = 24;
            this.picScheduler.TabStop = false;
            // 
            // rbtnAllCategory
            // 
            this.rbtnAllCategory.AutoSize = true;
            this.rbtnAllCategory.Checked = true;
            this.rbtnAllCategory.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbtnAllCategory.ForeColor = System.Drawing.SystemColors.ControlText;
            this.rbtnAllCategory.Location = new System.Drawing.Point(15, 21);
            this.rbtnAllCategory.Name = "rbtnAllCategory";
            this.rbtnAllCategory.Size = new System.Drawing.Size(91, 17);
            this.rbtnAllCategory.TabIndex = 10;
            this.rbtnAllCategory.TabStop = true;
            this.rbtnAllCategory.Text = "All Categories";
            this.rbtnAllCategory.UseVisualStyleBackColor = true;
            this.rbtnAllCategory.CheckedChanged += new System.EventHandler(this.rbtnAllCategory_CheckedChanged);
            // 
            // rbtnBlockedCategory
            // 
            this.rbtnBlockedCategory.AutoSize = true;
            this.rbtnBlockedCategory.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbtnBlockedCategory.ForeColor = System.Drawing.SystemColors.ControlText;
            this.rbtnBlockedCategory.Location = new System.Drawing.Point(192, 21);
            this.rbtnBlockedCategory.Name = "rbtnBlockedCategory";
            this.rbtnBlockedCategory.Size = new System.Drawing.Size(116, 17);
            this.rbtnBlockedCategory.TabIndex = 9;
            this.rbtnBlockedCategory.Text = "Blocked Categories";
            this.rbtnBlockedCategory.UseVisualStyleBackColor = true;
            this.rbtnBlockedCategory.CheckedChanged += new System.EventHandler(this.rbtnBlockedCategory_CheckedChanged);
            // 
            // gbCategory
            // 
            this.gbCategory.Controls.Add(this.rbtnBlockedCategory);
            this.gbCategory.Controls.Add(this.rbtnAllCategory);
            this.gbCategory.ForeColor = System.Drawing.SystemColors.Highlight;
            this.gbCategory.Location = new System.Drawing.Point(8, 332);
            this.gbCategory.Name = "gbCategory";
            this.gbCategory.Size = new System.Drawing.Size(530, 52);
            this.gbCategory.TabIndex = 59;
            this.gbCategory.TabStop = false;
            this.gbCategory.Text = "Category Type";
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.LinkColor = System.Drawing.SystemColors.Highlight;
            this.linkLabel1.Location = new System.Drawing.Point(385, 64);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(130, 13);
            this.linkLabel1.TabIndex = 60;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "Select Specific Categories";
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // pnlTopNcriteria
            // 
            this.pnlTopNcriteria.Controls.Add(this.lblTopNCriteria);
            this.pnlTopNcriteria.Controls.Add(this.NudTopNCriteria);
            this.pnlTopNcriteria.Controls.Add(this.lblCriteria);
            this.pnlTopNcriteria.Location = new System.Drawing.Point(9, 61);
            this.pnlTopNcriteria.Name = "pnlTopNcriteria";
            this.pnlTopNcriteria.Size = new System.Drawing.Size(238, 22);
            this.pnlTopNcriteria.TabIndex = 65;
            // 
            // lblTopNCriteria
            // 
            this.lblTopNCriteria.AutoSize = true;
            this.lblTopNCriteria.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblTopNCriteria.Location = new System.Drawing.Point(4, 5);
            this.lblTopNCriteria.Name = "lblTopNCriteria";
            this.lblTopNCriteria.Size = new System.Drawing.Size(78, 13);
            this.lblTopNCriteria.TabIndex = 1;
            this.lblTopNCriteria.Text = "Return the top";
            // 
            // NudTopNCriteria
            // 
            this.NudTopNCriteria.Location = new System.Drawing.Point(87, 1);
            this.NudTopNCriteria.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.NudTopNCriteria.Name = "NudTopNCriteria";
            this.NudTopNCriteria.Size = new System.Drawing.Size(52, 21);
            this.NudTopNCriteria.TabIndex = 2;
            this.NudTopNCriteria.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // lblCriteria
            // 
            this.lblCriteria.AutoSize = true;
            this.lblCriteria.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblCriteria.Location = new System.Drawing.Point(141, 5);
            this.lblCriteria.Name = "lblCriteria";
            this.lblCriteria.Size = new System.Drawing.Size(46, 13);
            this.lblCriteria.TabIndex = 14;
            this.lblCriteria.Text = "domains";
            // 
            // gbCriteria
            // 
            this.gbCriteria.Controls.Add(this.llRenameCategory);
            this.gbCriteria.Controls.Add(this.pnlTopNcriteria);
            this.gbCriteria.Controls.Add(this.linkLabel1);
            this.gbCriteria.Controls.Add(this.pnlSelection);
            this.gbCriteria.ForeColor = System.Drawing.SystemColors.Highlight;
            this.gbCriteria.Location = new System.Drawing.Point(8, 181);
            this.gbCriteria.Name = "gbCriteria";
            this.gbCriteria.Size = new System.Drawing.Size(530, 46);
            this.gbCriteria.TabIndex = 60;
            this.gbCriteria.TabStop = false;
            this.gbCriteria.Text = "Criteria";
            // 
            // llRenameCategory
            // 
            this.llRenameCategory.AutoSize = true;
            this.llRenameCategory.LinkColor = System.Drawing.SystemColors.Highlight;
            this.llRenameCategory.Location = new System.Drawing.Point(287, 66);
            this.llRenameCategory.Name = "llRenameCategory";
            this.llRenameCategory.Size = new System.Drawing.Size(94, 13);
            this.llRenameCategory.TabIndex = 66;
            this.llRenameCategory.TabStop = true;
            this.llRenameCategory.Text = "Rename Category";
            this.llRenameCategory.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llRenameCategory_LinkClicked);
            // 
            // pnlSelection
            // 
            this.pnlSelection.Controls.Add(this.rdb4);
            this.pnlSelection.Controls.Add(this.rdb3);
            this.pnlSelection.Controls.Add(this.rdb2);
            this.pnlSelection.Controls.Add(this.rdb1);
            this.pnlSelection.Location = new System.Drawing.Point(9, 16);
            this.pnlSelection.Name = "pnlSelection";
            this.pnlSelection.Size = new System.Drawing.Size(510, 23);
            this.pnlSelection.TabIndex = 62;
            // 
            // rdb4
            // 
            this.rdb4.AutoSize = true;
            this.rdb4.ForeColor = System.Drawing.Color.Black;
            this.rdb4.Location = new System.Drawing.Point(379, 3);
            this.rdb4.Name = "rdb4";
            this.rdb4.Size = new System.Drawing.Size(32, 17);
            this.rdb4.TabIndex = 3;
            this.rdb4.TabStop = true;
            this.rdb4.Text = "D";
            this.rdb4.UseVisualStyleBackColor = true;
            // 
            // rdb3
            // 
            this.rdb3.AutoSize = true;
            this.rdb3.ForeColor = System.Drawing.Color.Black;
            this.rdb3.Location = new System.Drawing.Point(253, 3);
            this.rdb3.Name = "rdb3";
            this.rdb3.Size = new System.Drawing.Size(32, 17);
            this.rdb3.TabIndex = 2;
            this.rdb3.TabStop = true;
            this.rdb3.Text = "C";
            this.rdb3.UseVisualStyleBackColor = true;
            this.rdb3.CheckedChanged += new System.EventHandler(this.rdb3_CheckedChanged);
            // 
            // rdb2
            // 
            this.rdb2.AutoSize = true;
            this.rdb2.ForeColor = System.Drawing.Color.Black;
            this.rdb2.Location = new System.Drawing.Point(122, 3);
            this.rdb2.Name = "rdb2";
            this.rdb2.Size = new System.Drawing.Size(31, 17);
            this.rdb2.TabIndex = 1;
            this.rdb2.TabStop = true;
            this.rdb2.Text = "B";
            this.rdb2.UseVisualStyleBackColor = true;
            this.rdb2.CheckedChanged += new System.EventHandler(this.rdb2_CheckedChanged);
            // 
            // rdb1
            // 
            this.rdb1.AutoSize = true;
            this.rdb1.ForeColor = System.Drawing.Color.Black;
            this.rdb1.Location = new System.Drawing.Point(4, 3);
            this.rdb1.Name = "rdb1";
            this.rdb1.Size = new System.Drawing.Size(32, 17);
            this.rdb1.TabIndex = 0;
            this.rdb1.TabStop = true;
            this.rdb1.Text = "A";
            this.rdb1.UseVisualStyleBackColor = true;
            this.rdb1.CheckedChanged += new System.EventHandler(this.rdb1_CheckedChanged);
            // 
            // chkOmitNoData
            // 
            this.chkOmitNoData.AutoSize = true;
            this.chkOmitNoData.ForeColor = System.Drawing.Color.Black;
            this.chkOmitNoData.Location = new System.Drawing.Point(382, 20);
            this.chkOmitNoData.Name = "chkOmitNoData";
            this.chkOmitNoData.Size = new System.Drawing.Size(140, 17);
            this.chkOmitNoData.TabIndex = 8;
            this.chkOmitNoData.Text = "Omit users with no data";
            this.chkOmitNoData.UseVisualStyleBackColor = true;
            // 
            // optUser
            // 
            this.optUser.AutoSize = true;
            this.optUser.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.optUser.ForeColor = System.Drawing.SystemColors.ControlText;
            this.optUser.Location = new System.Drawing.Point(280, 47);
            this.optUser.Name = "optUser";
            this.optUser.Size = new System.Drawing.Size(48, 17);
            this.optUser.TabIndex = 1;
            this.optUser.TabStop = true;
            this.optUser.Text = "User";
            this.optUser.UseVisualStyleBackColor = true;
            this.optUser.CheckedChanged += new System.EventHandler(this.optUser_CheckedChanged);
            // 
            // btnPCUser
            // 
            this.btnPCUser.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnPCUser.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnPCUser.Location = new System.Drawing.Point(430, 45);
            this.btnPCUser.Name = "btnPCUser";
            this.btnPCUser.Size = new System.Drawing.Size(87, 21);
            this.btnPCUser.TabIndex = 2;
            this.btnPCUser.Text = "PC&s/Users";
            this.btnPCUser.UseVisualStyleBackColor = true;
            this.btnPCUser.Click += new System.EventHandler(this.btnPCUser_Click);
            // 
            // optPC
            // 
            this.optPC.AutoSize = true;
            this.optPC.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.optPC.ForeColor = System.Drawing.SystemColors.ControlText;
            this.optPC.Location = new System.Drawing.Point(103, 47);
            this.optPC.Name = "optPC";
            this.optPC.Size = new System.Drawing.Size(38, 17);
            this.optPC.TabIndex = 0;
            this.optPC.TabStop = true;
            this.optPC.Text = "PC";
            this.optPC.UseVisualStyleBackColor = true;
            this.optPC.CheckedChanged += new System.EventHandler(this.optPC_CheckedChanged);
            // 
            // lblMessage
            // 
            this.lblMessage.AutoSize = true;
            this.lblMessage.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblMessage.Location = new System.Drawing.Point(22, 21);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(217, 13);
            this.lblMessage.TabIndex = 4;
            this.lblMessage.Text = "Select PCs and Users for report generation.";
            // 
            // pnlSelected
            // 
            this.pnlSelected.Controls.Add(this.txtGroupName);
            this.pnlSelected.Controls.Add(this.lblGroup);
            this.pnlSelected.Location = new System.Drawing.Point(13, 15);
            this.pnlSelected.Name = "pnlSelected";
            this.pnlSelected.Size = new System.Drawing.Size(504, 26);
            this.pnlSelected.TabIndex = 3;
            this.pnlSelected.Visible = false;
            // 
            // txtGroupName
            // 
            this.txtGroupName.AutoSize = true;
            this.txtGroupName.BackColor = System.Drawing.Color.Transparent;
            this.txtGroupName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtGroupName.ForeColor = System.Drawing.Color.Crimson;
            this.txtGroupName.Location = new System.Drawing.Point(206, 6);
            this.txtGroupName.Name = "txtGroupName";
            this.txtGroupName.Size = new System.Drawing.Size(169, 13);
            this.txtGroupName.TabIndex = 6;
            this.txtGroupName.Text = "Report for Group / PC / User ";
            // 
            // lblGroup
            // 
            this.lblGroup.AutoSize = true;
            this.lblGroup.BackColor = System.Drawing.Color.Transparent;
            this.lblGroup.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblGroup.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblGroup.Location = new System.Drawing.Point(16, 6);
            this.lblGroup.Name = "lblGroup";
            this.lblGroup.Size = new System.Drawing.Size(172, 13);
            this.lblGroup.TabIndex = 5;
            this.lblGroup.Text = "Report for Group / PC / User :";
            // 
            // gbSelectMode
            // 
            this.gbSelectMode.Controls.Add(this.pnlSelected);
            this.gbSelectMode.Controls.Add(this.lblMessage);
            this.gbSelectMode.Controls.Add(this.optPC);
            this.gbSelectMode.Controls.Add(this.btnPCUser);
            this.gbSelectMode.Controls.Add(this.optUser);
            this.gbSelectMode.Controls.Add(this.chkOmitNoData);
            this.gbSelectMode.ForeColor = System.Drawing.SystemColors.Highlight;
            this.gbSelectMode.Location = new System.Drawing.Point(8, 295);
            this.gbSelectMode.Name = "gbSelectMode";
            this.gbSelectMode.Size = new System.Drawing.Size(530, 79);
            this.gbSelectMode.TabIndex = 3;
            this.gbSelectMode.TabStop = false;
            this.gbSelectMode.Text = "Select the PCs or Users";
            this.gbSelectMode.Enter += new System.EventHandler(this.gbSelectMode_Enter);
            // 
            // rbtnSelectURL_History
            // 
            this.rbtnSelectURL_History.AutoSize = true;
            this.rbtnSelectURL_History.Checked = true;
            this.rbtnSelectURL_History.ForeColor = System.Drawing.SystemColors.ControlText;
            this.rbtnSelectURL_History.Location = new System.Drawing.Point(13, 27);
            this.rbtnSelectURL_History.Name = "rbtnSelectURL_History";
            this.rbtnSelectURL_History.Size = new System.Drawing.Size(176, 17);
            this.rbtnSelectURL_History.TabIndex = 0;
            this.rbtnSelectURL_History.TabStop = true;
            this.rbtnSelectURL_History.Text = "URL History / Add Custom URLs";
            this.rbtnSelectURL_History.UseVisualStyleBackColor = true;
            this.rbtnSelectURL_History.CheckedChanged += new System.EventHandler(this.rbtnSelectURL_History_CheckedChanged);
            // 
            // rbtnSelectURL_Blocked
            // 
            this.rbtnSelectURL_Blocked.AutoSize = true;
            this.rbtnSelectURL_Blocked.ForeColor = System.Drawing.SystemColors.ControlText;
            this.rbtnSelectURL_Blocked.Location = new System.Drawing.Point(195, 27);
            this.rbtnSelectURL_Blocked.Name = "rbtnSelectURL_Blocked";
            this.rbtnSelectURL_Blocked.Size = new System.Drawing.Size(153, 17);
            this.rbtnSelectURL_Blocked.TabIndex = 1;
            this.rbtnSelectURL_Blocked.Text = "BrowseControl Blocked List";
            this.rbtnSelectURL_Blocked.UseVisualStyleBackColor = true;
            this.rbtnSelectURL_Blocked.CheckedChanged += new System.EventHandler(this.rbtnSelectURL_Blocked_CheckedChanged);
            // 
            // btnSelectUrls
            // 
            this.btnSelectUrls.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnSelectUrls.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnSelectUrls.Location = new System.Drawing.Point(388, 25);
            this.btnSelectUrls.Name = "btnSelectUrls";
            this.btnSelectUrls.Size = new System.Drawing.Size(117, 21);
            this.btnSelectUrls.TabIndex = 2;
            this.btnSelectUrls.Text = "Select/Add URLs";
            this.btnSelectUrls.UseVisualStyleBackColor = true;
            this.btnSelectUrls.Click += new System.EventHandler(this.btnSelectUrls_Click);
            // 
            // gbSpecificURLs
            // 
            this.gbSpecificURLs.Controls.Add(this.btnSelectUrls);
            this.gbSpecificURLs.Controls.Add(this.rbtnSelectURL_Blocked);
            this.gbSpecificURLs.Controls.Add(this.rbtnSelectURL_History);
            this.gbSpecificURLs.ForeColor = System.Drawing.SystemColors.Highlight;
            this.gbSpecificURLs.Location = new System.Drawing.Point(8, 228);
            this.gbSpecificURLs.Name = "gbSpecificURLs";
            this.gbSpecificURLs.Size = new System.Drawing.Size(530, 61);
            this.gbSpecificURLs.TabIndex = 2;
            this.gbSpecificURLs.TabStop = false;
            this.gbSpecificURLs.Text = "Select URLs from";
            this.gbSpecificURLs.Visible = false;
            // 
            // grpOutput
            // 
            this.grpOutput.Controls.Add(this.cboOutput);
            this.grpOutput.ForeColor = System.Drawing.SystemColors.Highlight;
            this.grpOutput.Location = new System.Drawing.Point(10, 657);
            this.grpOutput.Name = "grpOutput";
            this.grpOutput.Size = new System.Drawing.Size(530, 54);
            this.grpOutput.TabIndex = 62;
            this.grpOutput.TabStop = false;
            this.grpOutput.Text = "Output";
            this.grpOutput.Visible = false;
            // 
            // cboOutput
            // 
            this.cboOutput.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboOutput.FormattingEnabled = true;
            this.cboOutput.Items.AddRange(new object[] {
            "Crystal Report Viewer (Recommended)",
            "CSV"});
            this.cboOutput.Location = new System.Drawing.Point(11, 22);
            this.cboOutput.Name = "cboOutput";
            this.cboOutput.Size = new System.Drawing.Size(211, 21);
            this.cboOutput.TabIndex = 2;
            this.cboOutput.SelectedIndexChanged += new System.EventHandler(this.cboOutput_SelectedIndexChanged);
            // 
            // frmReportOptions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(545, 733);
            this.Controls.Add(this.grpOutput);
            this.Controls.Add(this.gbCriteria);
            this.Controls.Add(this.btnLatestData);
            this.Controls.Add(this.gbSelectMode);
            this.Controls.Add(this.btnSaveAs);
            this.Controls.Add(this.gbSpecificURLs);
            this.Controls.Add(this.lnkAdvancedReportOptions);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnRunReport);
            this.Controls.Add(this.gbReporting);
            this.Controls.Add(this.gbIdleTime);
            this.Controls.Add(this.picScheduler);
            this.Controls.Add(this.gbOptions);
            this.Controls.Add(this.gbReportType);
            this.Controls.Add(this.gbProfile);
            this.Controls.Add(this.lblHeader);
            this.Controls.Add(this.gbCategory);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmReportOptions";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Report Options";
            this.Load += new System.EventHandler(this.frmReportOptions_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmReportOptions_FormClosed);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmReportOptions_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.txtIdleTime)).EndInit();
            this.gbReporting.ResumeLayout(false);
            this.gbReporting.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nmuDays)).EndInit();
            this.gbIdleTime.ResumeLayout(false);
            this.gbIdleTime.PerformLayout();
            this.gbOptions.ResumeLayout(false);
            this.gbOptions.PerformLayout();
            this.gbReportType.ResumeLayout(false);
            this.gbReportType.PerformLayout();
            this.pnlTopN.ResumeLayout(false);
            this.pnlTopN.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudTopN)).EndInit();
            this.gbProfile.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picScheduler)).EndInit();
            this.gbCategory.ResumeLayout(false);
            this.gbCategory.PerformLayout();
            this.pnlTopNcriteria.ResumeLayout(false);
            this.pnlTopNcriteria.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NudTopNCriteria)).EndInit();
            this.gbCriteria.ResumeLayout(false);
            this.gbCriteria.PerformLayout();
            this.pnlSelection.ResumeLayout(false);
            this.pnlSelection.PerformLayout();
            this.pnlSelected.ResumeLayout(false);
            this.pnlSelected.PerformLayout();
            this.gbSelectMode.ResumeLayout(false);
            this.gbSelectMode.PerformLayout();
            this.gbSpecificURLs.ResumeLayout(false);
            this.gbSpecificURLs.PerformLayout();
            this.grpOutput.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
