namespace VeldeRel
{
    // frmAppBlocker
    // unmanaged functions, constants

    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing.Text;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    using EvnoLor;
    using System.Diagnostics;
    using System.Windows.Forms.VisualStyles;

    /// <summary>
    /// Admin-console form that edits the allowed and blocked program lists of one console group.
    /// Moves between the lists are held on screen until Apply. Add, Browse, Import, Remove and the
    /// enable box write to the store at once.
    /// </summary>
    public class frmAppBlocker : System.Windows.Forms.Form
    {
        /// <summary>
        /// Return codes of MapFileAndCheckSum. getCheckSum compares only against CHECKSUM_SUCCESS.
        /// </summary>
        const long CHECKSUM_SUCCESS = 0;
        const long CHECKSUM_OPEN_FAILURE = 1;
        const long CHECKSUM_MAP_FAILURE = 2;
        const long CHECKSUM_MAPVIEW_FAILURE = 3;
        const long CHECKSUM_UNICODE_FAILURE = 4;


        /// <summary>
        /// Maps the file and computes its PE image checksum. The result is used as the application
        /// name when a browsed file has no usable name.
        /// </summary>
        [DllImport("imagehlp.dll", EntryPoint = "MapFileAndCheckSumA", CharSet = CharSet.Ansi, SetLastError = true, ExactSpelling = true)]
        private static extern int MapFileAndCheckSum(String Filename, ref Int64 HeaderSum, ref Int64 checksum);



        #region Windows Form Designer
        private System.ComponentModel.IContainer components;
        internal CSharpCustomTabControl.CustomTabControl tabApp;
        internal System.Windows.Forms.TabPage tabApplication;
        internal CSharpCustomTabControl.CustomTabControl TabBW;
        internal System.Windows.Forms.TabPage tabBlockApplication;
        internal System.Windows.Forms.LinkLabel lnkHelp;
        internal System.Windows.Forms.GroupBox GBTitle;
        internal System.Windows.Forms.Button btnRemove;
        internal System.Windows.Forms.Button btnAdd;
        internal System.Windows.Forms.Button btnBrowse;
        internal System.Windows.Forms.Label lblDesc;
        internal System.Windows.Forms.TextBox txtDesc;
        internal System.Windows.Forms.TextBox txtApp;
        internal System.Windows.Forms.Label lblAppName;
        internal System.Windows.Forms.Label lblGroupNameLabel;
        internal ListViewSorter.MyListView lvwApp;
        internal System.Windows.Forms.ColumnHeader CHApp;
        internal System.Windows.Forms.Label lblCat;
        internal System.Windows.Forms.Label lblGroupVal;
        internal System.Windows.Forms.Button btnManage;
        internal System.Windows.Forms.ComboBox cmbCategory;
        internal System.Windows.Forms.CheckBox chkEnable;
        internal System.Windows.Forms.ColumnHeader CHdesc;
        public System.Windows.Forms.TextBox txtGroupName;
        internal System.Windows.Forms.Label lblApp;
        internal System.Windows.Forms.PictureBox PBAppBlocker;
        internal System.Windows.Forms.OpenFileDialog OFD;
        internal ListViewSorter.MyListView lvwBlockedapp;
        internal System.Windows.Forms.ColumnHeader CHApp2;
        internal System.Windows.Forms.ColumnHeader CHdisc2;
        internal System.Windows.Forms.Button btnMoveBack;
        internal System.Windows.Forms.Button btnMoveTo;
        internal System.Windows.Forms.Button btnExp;
        internal System.Windows.Forms.Button btnImp;
        internal System.Windows.Forms.Button btnCancel;
        internal System.Windows.Forms.Button btnOk;
        internal System.Windows.Forms.Button btnScheduler;
        private System.Windows.Forms.Timer TmrInitial;
        private ContextMenuStrip cMnuList;
        private ImageList ilsApp;
        private ToolTip ToolTipLwhite;
        private SaveFileDialog SFD;
        private ToolStripMenuItem mnuRemove;
        internal Button btnWarningMessage;
        internal Label lblHeader;
        public Button btnApply;


        //Form overrides dispose to clean up the component list.
        protected override void Dispose(bool disposing )
        {
            if (disposing) 
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        //Required by the Windows Form Designer
		private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAppBlocker));
            this.ilsApp = new System.Windows.Forms.ImageList(this.components);
            this.lnkHelp = new System.Windows.Forms.LinkLabel();
            this.GBTitle = new System.Windows.Forms.GroupBox();
            this.txtGroupName = new System.Windows.Forms.TextBox();
            this.btnManage = new System.Windows.Forms.Button();
            this.cmbCategory = new System.Windows.Forms.ComboBox();
            this.lblCat = new System.Windows.Forms.Label();
            this.lblGroupVal = new System.Windows.Forms.Label();
            this.lblGroupNameLabel = new System.Windows.Forms.Label();
            this.chkEnable = new System.Windows.Forms.CheckBox();
            this.lblApp = new System.Windows.Forms.Label();
            this.OFD = new System.Windows.Forms.OpenFileDialog();
            this.btnMoveBack = new System.Windows.Forms.Button();
            this.btnMoveTo = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnApply = new System.Windows.Forms.Button();
            this.btnScheduler = new System.Windows.Forms.Button();
            this.TmrInitial = new System.Windows.Forms.Timer(this.components);
            this.cMnuList = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuRemove = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolTipLwhite = new System.Windows.Forms.ToolTip(this.components);
            this.SFD = new System.Windows.Forms.SaveFileDialog();
            this.btnWarningMessage = new System.Windows.Forms.Button();
            this.lblHeader = new System.Windows.Forms.Label();
            this.PBAppBlocker = new System.Windows.Forms.PictureBox();
            this.TabBW = new CSharpCustomTabControl.CustomTabControl();
            this.tabBlockApplication = new System.Windows.Forms.TabPage();
            this.btnExp = new System.Windows.Forms.Button();
            this.btnImp = new System.Windows.Forms.Button();
            this.lvwBlockedapp = new ListViewSorter.MyListView();
            this.CHApp2 = new System.Windows.Forms.ColumnHeader();
            this.CHdisc2 = new System.Windows.Forms.ColumnHeader();
            this.tabApp = new CSharpCustomTabControl.CustomTabControl();
            this.tabApplication = new System.Windows.Forms.TabPage();
            this.lvwApp = new ListViewSorter.MyListView();
            this.CHApp = new System.Windows.Forms.ColumnHeader();
            this.CHdesc = new System.Windows.Forms.ColumnHeader();
            this.btnRemove = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.lblDesc = new System.Windows.Forms.Label();
            this.txtDesc = new System.Windows.Forms.TextBox();
            this.txtApp = new System.Windows.Forms.TextBox();
            this.lblAppName = new System.Windows.Forms.Label();
            this.GBTitle.SuspendLayout();
            this.cMnuList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PBAppBlocker)).BeginInit();
            this.TabBW.SuspendLayout();
            this.tabBlockApplication.SuspendLayout();
            this.tabApp.SuspendLayout();
            this.tabApplication.SuspendLayout();
            this.SuspendLayout();
            // 
            // ilsApp
            // 
            this.ilsApp.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilsApp.ImageStream")));
            this.ilsApp.TransparentColor = System.Drawing.Color.Transparent;
            this.ilsApp.Images.SetKeyName(0, "allowedEXE16.png");
            this.ilsApp.Images.SetKeyName(1, "blockedEXE16.png");
            // 
            // lnkHelp
            // 
            this.lnkHelp.AutoSize = true;
            this.lnkHelp.LinkColor = System.Drawing.SystemColors.Highlight;
            this.lnkHelp.Location = new System.Drawing.Point(7, 487);
            this.lnkHelp.Name = "lnkHelp";
            this.lnkHelp.Size = new System.Drawing.Size(28, 13);
            this.lnkHelp.TabIndex = 8;
            this.lnkHelp.TabStop = true;
            this.lnkHelp.Text = "Help";
            this.lnkHelp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkHelp_LinkClicked);
            // 
            // GBTitle
            // 
            this.GBTitle.Controls.Add(this.txtGroupName);
            this.GBTitle.Controls.Add(this.btnManage);
            this.GBTitle.Controls.Add(this.cmbCategory);
            this.GBTitle.Controls.Add(this.lblCat);
            this.GBTitle.Controls.Add(this.lblGroupVal);
            this.GBTitle.Controls.Add(this.lblGroupNameLabel);
            this.GBTitle.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.GBTitle.Location = new System.Drawing.Point(7, 57);
            this.GBTitle.Name = "GBTitle";
            this.GBTitle.Size = new System.Drawing.Size(744, 32);
            this.GBTitle.TabIndex = 20;
            this.GBTitle.TabStop = false;
            // 
            // txtGroupName
            // 
            this.txtGroupName.BackColor = System.Drawing.Color.White;
            this.txtGroupName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtGroupName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtGroupName.ForeColor = System.Drawing.Color.Crimson;
            this.txtGroupName.Location = new System.Drawing.Point(49, 12);
            this.txtGroupName.MaxLength = 30;
            this.txtGroupName.Name = "txtGroupName";
            this.txtGroupName.ReadOnly = true;
            this.txtGroupName.Size = new System.Drawing.Size(150, 14);
            this.txtGroupName.TabIndex = 22;
            // 
            // btnManage
            // 
            this.btnManage.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnManage.Location = new System.Drawing.Point(431, 8);
            this.btnManage.Name = "btnManage";
            this.btnManage.Size = new System.Drawing.Size(99, 21);
            this.btnManage.TabIndex = 25;
            this.btnManage.Text = "Manage &Category";
            this.btnManage.UseVisualStyleBackColor = true;
            this.btnManage.Visible = false;
            this.btnManage.Click += new System.EventHandler(this.btnManage_Click);
            // 
            // cmbCategory
            // 
            this.cmbCategory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCategory.Location = new System.Drawing.Point(274, 8);
            this.cmbCategory.Name = "cmbCategory";
            this.cmbCategory.Size = new System.Drawing.Size(151, 21);
            this.cmbCategory.TabIndex = 24;
            this.cmbCategory.TabStop = false;
            this.cmbCategory.Visible = false;
            this.cmbCategory.SelectedIndexChanged += new System.EventHandler(this.cmbCategory_SelectedIndexChanged);
            // 
            // lblCat
            // 
            this.lblCat.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblCat.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCat.Location = new System.Drawing.Point(213, 11);
            this.lblCat.Name = "lblCat";
            this.lblCat.Size = new System.Drawing.Size(59, 16);
            this.lblCat.TabIndex = 23;
            this.lblCat.Text = "Category";
            this.lblCat.Visible = false;
            // 
            // lblGroupVal
            // 
            this.lblGroupVal.Location = new System.Drawing.Point(65, 14);
            this.lblGroupVal.Name = "lblGroupVal";
            this.lblGroupVal.Size = new System.Drawing.Size(100, 16);
            this.lblGroupVal.TabIndex = 1;
            // 
            // lblGroupNameLabel
            // 
            this.lblGroupNameLabel.AutoSize = true;
            this.lblGroupNameLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblGroupNameLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblGroupNameLabel.ForeColor = System.Drawing.SystemColors.Highlight;
            this.lblGroupNameLabel.Location = new System.Drawing.Point(10, 12);
            this.lblGroupNameLabel.Name = "lblGroupNameLabel";
            this.lblGroupNameLabel.Size = new System.Drawing.Size(40, 13);
            this.lblGroupNameLabel.TabIndex = 21;
            this.lblGroupNameLabel.Text = "Group:";
            // 
            // chkEnable
            // 
            this.chkEnable.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkEnable.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkEnable.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkEnable.Location = new System.Drawing.Point(632, 98);
            this.chkEnable.Name = "chkEnable";
            this.chkEnable.Size = new System.Drawing.Size(118, 18);
            this.chkEnable.TabIndex = 3;
            this.chkEnable.Text = "Enable App Blocker";
            this.chkEnable.UseVisualStyleBackColor = true;
            this.chkEnable.Click += new System.EventHandler(this.chkEnable_Click);
            // 
            // PBAppBlocker
            // 
            this.PBAppBlocker.Image = global::VeldeRel.Properties.Resources.appBlocker48;
            this.PBAppBlocker.Location = new System.Drawing.Point(10, 10);
            this.PBAppBlocker.Name = "PBAppBlocker";
            this.PBAppBlocker.Size = new System.Drawing.Size(34, 38);
            this.PBAppBlocker.TabIndex = 29;
            this.PBAppBlocker.TabStop = false;
            // 
            // lblApp
            // 
            this.lblApp.ForeColor = System.Drawing.SystemColors.Highlight;
            this.lblApp.Location = new System.Drawing.Point(48, 29);
            this.lblApp.Name = "lblApp";
            this.lblApp.Size = new System.Drawing.Size(669, 28);
            this.lblApp.TabIndex = 20;
            this.lblApp.Text = "App Blocker denies access to the applications specified in the Blocked Application" +
                " List. Application access can be scheduled using the App Blocker Scheduler";
            // 
            // TabBW
            // 
            this.TabBW.Controls.Add(this.tabBlockApplication);
            this.TabBW.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TabBW.ItemSize = new System.Drawing.Size(0, 16);
            this.TabBW.Location = new System.Drawing.Point(407, 99);
            this.TabBW.Name = "TabBW";
            this.TabBW.Padding = new System.Drawing.Point(15, 0);
            this.TabBW.SelectedIndex = 0;
            this.TabBW.Size = new System.Drawing.Size(347, 376);
            this.TabBW.TabIndex = 4;
            // 
            // tabBlockApplication
            // 
            this.tabBlockApplication.BackColor = System.Drawing.Color.Transparent;
            this.tabBlockApplication.Controls.Add(this.btnExp);
            this.tabBlockApplication.Controls.Add(this.btnImp);
            this.tabBlockApplication.Controls.Add(this.lvwBlockedapp);
            this.tabBlockApplication.Location = new System.Drawing.Point(4, 20);
            this.tabBlockApplication.Name = "tabBlockApplication";
            this.tabBlockApplication.Padding = new System.Windows.Forms.Padding(3);
            this.tabBlockApplication.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.tabBlockApplication.Size = new System.Drawing.Size(339, 352);
            this.tabBlockApplication.TabIndex = 0;
            this.tabBlockApplication.Text = " Blocked Application List";
            // 
            // btnExp
            // 
            this.btnExp.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnExp.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnExp.Location = new System.Drawing.Point(252, 324);
            this.btnExp.Name = "btnExp";
            this.btnExp.Size = new System.Drawing.Size(80, 21);
            this.btnExp.TabIndex = 1;
            this.btnExp.Text = "&Export";
            this.btnExp.Click += new System.EventHandler(this.btnExp_Click);
            // 
            // btnImp
            // 
            this.btnImp.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnImp.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnImp.Location = new System.Drawing.Point(7, 324);
            this.btnImp.Name = "btnImp";
            this.btnImp.Size = new System.Drawing.Size(80, 21);
            this.btnImp.TabIndex = 0;
            this.btnImp.Text = "&Import";
            this.btnImp.Click += new System.EventHandler(this.btnImp_Click);
            // 
            // lvwBlockedapp
            // 
            this.lvwBlockedapp.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.CHApp2,
            this.CHdisc2});
            this.lvwBlockedapp.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lvwBlockedapp.FullRowSelect = true;
            this.lvwBlockedapp.GridLines = true;
            this.lvwBlockedapp.HideSelection = false;
            this.lvwBlockedapp.Location = new System.Drawing.Point(7, 7);
            this.lvwBlockedapp.Name = "lvwBlockedapp";
            this.lvwBlockedapp.Size = new System.Drawing.Size(325, 260);
            this.lvwBlockedapp.SmallImageList = this.ilsApp;
            this.lvwBlockedapp.TabIndex = 13;
            this.lvwBlockedapp.TabStop = false;
            this.lvwBlockedapp.UseCompatibleStateImageBehavior = false;
            this.lvwBlockedapp.View = System.Windows.Forms.View.Details;
            this.lvwBlockedapp.DoubleClick += new System.EventHandler(this.lvwBlockedapp_DoubleClick);
            this.lvwBlockedapp.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lvwBlockedapp_MouseUp);
            this.lvwBlockedapp.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvwBlockedapp_ColumnClick);
            this.lvwBlockedapp.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lvwBlockedapp_MouseMove);
            this.lvwBlockedapp.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.lvwBlockedapp_KeyPress);
            this.lvwBlockedapp.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lvwBlockedapp_KeyDown);
            // 
            // CHApp2
            // 
            this.CHApp2.Text = "Application";
            this.CHApp2.Width = 140;
            // 
            // CHdisc2
            // 
            this.CHdisc2.Text = "Description";
            this.CHdisc2.Width = 180;
            // 
            // tabApp
            // 
            this.tabApp.Controls.Add(this.tabApplication);
            this.tabApp.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabApp.ItemSize = new System.Drawing.Size(0, 16);
            this.tabApp.Location = new System.Drawing.Point(5, 99);
            this.tabApp.Name = "tabApp";
            this.tabApp.Padding = new System.Drawing.Point(15, 0);
            this.tabApp.SelectedIndex = 0;
            this.tabApp.Size = new System.Drawing.Size(347, 376);
            this.tabApp.TabIndex = 0;
            // 
            // tabApplication
            // 
            this.tabApplication.BackColor = System.Drawing.Color.Transparent;
            this.tabApplication.Controls.Add(this.lvwApp);
            this.tabApplication.Controls.Add(this.btnRemove);
            this.tabApplication.Controls.Add(this.btnAdd);
            this.tabApplication.Controls.Add(this.btnBrowse);
            this.tabApplication.Controls.Add(this.lblDesc);
            this.tabApplication.Controls.Add(this.txtDesc);
            this.tabApplication.Controls.Add(this.txtApp);
            this.tabApplication.Controls.Add(this.lblAppName);
            this.tabApplication.Location = new System.Drawing.Point(4, 20);
            this.tabApplication.Name = "tabApplication";
            this.tabApplication.Padding = new System.Windows.Forms.Padding(3);
            this.tabApplication.Size = new System.Drawing.Size(339, 352);
            this.tabApplication.TabIndex = 0;
            this.tabApplication.Text = " Application List";
            // 
            // lvwApp
            // 
            this.lvwApp.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.CHApp,
            this.CHdesc});
            this.lvwApp.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lvwApp.FullRowSelect = true;
            this.lvwApp.GridLines = true;
            this.lvwApp.HideSelection = false;
            this.lvwApp.Location = new System.Drawing.Point(7, 7);
            this.lvwApp.Name = "lvwApp";
            this.lvwApp.Size = new System.Drawing.Size(325, 260);
            this.lvwApp.SmallImageList = this.ilsApp;
            this.lvwApp.TabIndex = 1;
            this.lvwApp.TabStop = false;
            this.lvwApp.UseCompatibleStateImageBehavior = false;
            this.lvwApp.View = System.Windows.Forms.View.Details;
            this.lvwApp.SelectedIndexChanged += new System.EventHandler(this.lvwApp_SelectedIndexChanged);
            this.lvwApp.DoubleClick += new System.EventHandler(this.lvwApp_DoubleClick);
            this.lvwApp.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lvwApp_MouseUp);
            this.lvwApp.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvwApp_ColumnClick);
            this.lvwApp.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lvwApp_MouseMove);
            this.lvwApp.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.lvwApp_KeyPress);
            this.lvwApp.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lvwApp_KeyDown);
            this.lvwApp.Click += new System.EventHandler(this.lvwApp_Click);
            // 
            // CHApp
            // 
            this.CHApp.Text = "Application";
            this.CHApp.Width = 140;
            // 
            // CHdesc
            // 
            this.CHdesc.Text = "Description";
            this.CHdesc.Width = 180;
            // 
            // btnRemove
            // 
            this.btnRemove.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnRemove.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRemove.Location = new System.Drawing.Point(257, 324);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(75, 21);
            this.btnRemove.TabIndex = 4;
            this.btnRemove.Text = "&Remove";
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAdd.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAdd.Location = new System.Drawing.Point(185, 324);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(68, 21);
            this.btnAdd.TabIndex = 3;
            this.btnAdd.Text = "&Add";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnBrowse
            // 
            this.btnBrowse.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnBrowse.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBrowse.Location = new System.Drawing.Point(112, 324);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(68, 21);
            this.btnBrowse.TabIndex = 2;
            this.btnBrowse.Text = "&Browse";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // lblDesc
            // 
            this.lblDesc.AutoSize = true;
            this.lblDesc.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDesc.Location = new System.Drawing.Point(162, 276);
            this.lblDesc.Name = "lblDesc";
            this.lblDesc.Size = new System.Drawing.Size(60, 13);
            this.lblDesc.TabIndex = 3;
            this.lblDesc.Text = "Description";
            // 
            // txtDesc
            // 
            this.txtDesc.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDesc.Location = new System.Drawing.Point(162, 296);
            this.txtDesc.Name = "txtDesc";
            this.txtDesc.Size = new System.Drawing.Size(168, 20);
            this.txtDesc.TabIndex = 1;
            this.txtDesc.TextChanged += new System.EventHandler(this.txtDesc_TextChanged);
            this.txtDesc.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtDesc_KeyDown);
            this.txtDesc.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtDesc_KeyPress);
            this.txtDesc.Enter += new System.EventHandler(this.txtDesc_Enter);
            // 
            // txtApp
            // 
            this.txtApp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtApp.Location = new System.Drawing.Point(6, 296);
            this.txtApp.Name = "txtApp";
            this.txtApp.Size = new System.Drawing.Size(149, 20);
            this.txtApp.TabIndex = 0;
            this.txtApp.TextChanged += new System.EventHandler(this.txtApp_TextChanged);
            this.txtApp.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtApp_KeyDown);
            this.txtApp.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtApp_KeyPress);
            this.txtApp.Enter += new System.EventHandler(this.txtApp_Enter);
            // 
            // lblAppName
            // 
            this.lblAppName.AutoSize = true;
            this.lblAppName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAppName.Location = new System.Drawing.Point(5, 276);
            this.lblAppName.Name = "lblAppName";
            this.lblAppName.Size = new System.Drawing.Size(141, 13);
            this.lblAppName.TabIndex = 88;
            this.lblAppName.Text = "Application Name/Checksum";
            // 
            // btnMoveBack
            // 
            this.btnMoveBack.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnMoveBack.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnMoveBack.Location = new System.Drawing.Point(359, 270);
            this.btnMoveBack.Name = "btnMoveBack";
            this.btnMoveBack.Size = new System.Drawing.Size(40, 24);
            this.btnMoveBack.TabIndex = 2;
            this.btnMoveBack.Text = "<<";
            this.btnMoveBack.Click += new System.EventHandler(this.btnMoveBack_Click);
            // 
            // btnMoveTo
            // 
            this.btnMoveTo.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnMoveTo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnMoveTo.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnMoveTo.Location = new System.Drawing.Point(359, 238);
            this.btnMoveTo.Name = "btnMoveTo";
            this.btnMoveTo.Size = new System.Drawing.Size(40, 24);
            this.btnMoveTo.TabIndex = 1;
            this.btnMoveTo.Text = ">>";
            this.btnMoveTo.Click += new System.EventHandler(this.btnMoveTo_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCancel.Location = new System.Drawing.Point(596, 479);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 21);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnOk.Location = new System.Drawing.Point(515, 479);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 21);
            this.btnOk.TabIndex = 7;
            this.btnOk.Text = "&OK";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnApply
            // 
            this.btnApply.Enabled = false;
            this.btnApply.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnApply.Location = new System.Drawing.Point(676, 479);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(75, 21);
            this.btnApply.TabIndex = 9;
            this.btnApply.Text = "A&pply";
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // btnScheduler
            // 
            this.btnScheduler.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnScheduler.Location = new System.Drawing.Point(381, 479);
            this.btnScheduler.Name = "btnScheduler";
            this.btnScheduler.Size = new System.Drawing.Size(128, 21);
            this.btnScheduler.TabIndex = 6;
            this.btnScheduler.Text = "App Blocker Scheduler";
            this.btnScheduler.Click += new System.EventHandler(this.btnScheduler_Click);
            // 
            // TmrInitial
            // 
            this.TmrInitial.Tick += new System.EventHandler(this.TmrInitial_Tick);
            // 
            // cMnuList
            // 
            this.cMnuList.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuRemove});
            this.cMnuList.Name = "cMnuList";
            this.cMnuList.Size = new System.Drawing.Size(118, 26);
            // 
            // mnuRemove
            // 
            this.mnuRemove.Name = "mnuRemove";
            this.mnuRemove.Size = new System.Drawing.Size(117, 22);
            this.mnuRemove.Text = "Remove";
            this.mnuRemove.Click += new System.EventHandler(this.mnuRemove_Click);
            // 
            // ToolTipLwhite
            // 
            this.ToolTipLwhite.AutoPopDelay = 5000;
            this.ToolTipLwhite.InitialDelay = 100;
            this.ToolTipLwhite.ReshowDelay = 100;
            // 
            // btnWarningMessage
            // 
            this.btnWarningMessage.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnWarningMessage.Location = new System.Drawing.Point(247, 479);
            this.btnWarningMessage.Name = "btnWarningMessage";
            this.btnWarningMessage.Size = new System.Drawing.Size(128, 21);
            this.btnWarningMessage.TabIndex = 5;
            this.btnWarningMessage.Text = "Warning Message";
            this.btnWarningMessage.Click += new System.EventHandler(this.btnWarningMessage_Click);
            // 
            // lblHeader
            // 
            this.lblHeader.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblHeader.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeader.ForeColor = System.Drawing.Color.Green;
            this.lblHeader.Location = new System.Drawing.Point(49, 8);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(123, 21);
            this.lblHeader.TabIndex = 40;
            this.lblHeader.Text = "App Blocker";
            // 
            // frmAppBlocker
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(759, 508);
            this.Controls.Add(this.lblHeader);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.btnMoveBack);
            this.Controls.Add(this.btnWarningMessage);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnMoveTo);
            this.Controls.Add(this.btnScheduler);
            this.Controls.Add(this.PBAppBlocker);
            this.Controls.Add(this.lblApp);
            this.Controls.Add(this.chkEnable);
            this.Controls.Add(this.GBTitle);
            this.Controls.Add(this.TabBW);
            this.Controls.Add(this.tabApp);
            this.Controls.Add(this.lnkHelp);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAppBlocker";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "App Blocker";
            this.Load += new System.EventHandler(this.frmAppBlocker_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmAppBlocker_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmAppBlocker_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmAppBlocker_KeyDown);
            this.GBTitle.ResumeLayout(false);
            this.GBTitle.PerformLayout();
            this.cMnuList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PBAppBlocker)).EndInit();
            this.TabBW.ResumeLayout(false);
            this.tabBlockApplication.ResumeLayout(false);
            this.tabApp.ResumeLayout(false);
            this.tabApplication.ResumeLayout(false);
            this.tabApplication.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion

    #region Class Level Declarations
        public bool m_blnValidCat = true;
        /// <summary>
        /// Taken from the console's group id when the form is created. Every store call on this
        /// form uses this group.
        /// </summary>
        public int m_intAppGroup = BCAddin.intConsoleGroupId; 
        private appBlocker m_objApp = new appBlocker();
        private ListViewColumnSorterNew m_lvwColumnSorter;
        private ListViewItem m_myitem = null;
        /// <summary>
        /// Description column widths: 180 normally, and 180 - 17 = 163 once a list holds more than
        /// 13 items, leaving room for the vertical scroll bar.
        /// </summary>
        private int m_cLVWCOLUMN2NORMALWIDTH = 180;
        private int m_cLVWCOLUMN2ADJUSTEDWIDTH = 180 - 17;
        /// <summary>
        /// Maximum number of blocked applications per group. It is checked before moves and imports
        /// and quoted in the limit messages.
        /// </summary>
        private int m_cEXECOUNT = 200;
        /// <summary>
        /// Component names that may not be added or imported. They are matched as substrings by
        /// IsAppInBCList.
        /// </summary>
        string[] strBCnameArray = { "cwClient", "miraLix", "CWSM", "cwConsole", "cwAgent" };
        /// <summary>
        /// Read and reset by btnWarningMessage_Click. A value of 1 after the warning dialog closes
        /// enables Apply.
        /// </summary>
        public static int intUpdateMsg = 0;
        private bool blnLoaded;
        // 0 - Allowed Icon, 1 - Blocked Icon
    #endregion

    #region frmAppBlocker Constructor
		
            public frmAppBlocker()
        {
            InitializeComponent();
        }
    #endregion

    #region frmAppBlocker Events
        #region frmAppBlocker Load

        /// <summary>
        /// Sets button states from the operator's permissions. Characters 14 to 18 of
        /// BCAddin.strBCPermissions grant add, remove, import, export and scheduler, each as '1'.
        /// Operator id 0, or any role other than 1, gets every button.
        /// </summary>
        private void ProcessAppBlockerPermissions()
        {
            int intAddAppPerm = 0;
            int intRemoveAppPerm = 0;
            int intAppImport = 0;
            int intAppExport = 0;
            int intSchedule = 0;
            try
            {
                // The string is only checked for being non-empty. A shorter or non-digit string
                // throws at the index or in Convert. That is logged, and the buttons not yet set
                // keep their current state.
                if (BCAddin.strBCPermissions.Length > 0)
                {
                    intAddAppPerm = Convert.ToInt32(BCAddin.strBCPermissions[14].ToString());
                    intRemoveAppPerm = Convert.ToInt32(BCAddin.strBCPermissions[15].ToString());
                    intAppImport = Convert.ToInt32(BCAddin.strBCPermissions[16].ToString());
                    intAppExport = Convert.ToInt32(BCAddin.strBCPermissions[17].ToString());
                    intSchedule = Convert.ToInt32(BCAddin.strBCPermissions[18].ToString());
                }
                if (BCAddin.intBCOperatorId != 0)
                {
                    if (BCAddin.intBCOperatorRole == 1)//group operator
                    {
                        if (intAddAppPerm == 1) //user have access to add app
                        {
                            // Add is enabled when either box has text, even the description alone.
                            // btnAdd_Click then asks for a name.
                            if (txtApp.Text != "" || txtDesc.Text != "") btnAdd.Enabled = true;
                        }
                        else
                        {
                            btnAdd.Enabled = false;
                        }
                        // Remove starts off so that it ends enabled only when the permission is
                        // held and the allowed list has items.
                        btnRemove.Enabled = false;
                        if (intRemoveAppPerm == 1) //user have access to remove app
                        {
                            if (lvwApp.Items.Count > 0)
                                btnRemove.Enabled = true;                  
                        }
                        btnImp.Enabled = (intAppImport == 1) ? true : false;
                        btnExp.Enabled = (intAppExport == 1) ? true : false;
                        btnScheduler.Enabled = (intSchedule == 1) ? true : false; 
                    }
                    else //Super admin
                    {
                        if (txtApp.Text != "" || txtDesc.Text != "") btnAdd.Enabled = true;
                        btnRemove.Enabled = (lvwApp.Items.Count > 0) ? true : false; 
                        btnImp.Enabled = true;
                        btnExp.Enabled = true;
                        btnScheduler.Enabled = true;
                    }
                }
                else
                {
                    if (txtApp.Text != "" || txtDesc.Text != "") btnAdd.Enabled = true;
                    btnRemove.Enabled = (lvwApp.Items.Count > 0) ? true : false; 
                    btnImp.Enabled = true;
                    btnExp.Enabled = true;
                    btnScheduler.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
            }
        }

        // frmAppBlocker Load
        private void frmAppBlocker_Load(System.Object sender, System.EventArgs e)
        {
            txtGroupName.Text = BCAddin.strConsoleObjectName;
            try
            {
                // Blocker state and categories are read here. The lists themselves load on the
                // first TmrInitial tick, when a category gets selected.
                decideAppBlockerStatus();
                fillCategory();
                TmrInitial.Enabled = true;
                btnScheduler.Enabled = chkEnable.Checked;
                btnApply.Enabled = false;
                blnLoaded = true;
                ProcessAppBlockerPermissions();
                txtApp.Focus();
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true); 
                MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);	
            }
            finally
            {
                // Add always starts disabled, whatever happened above. Typing in either box
                // re-enables it.
                btnAdd.Enabled = false;
            }
        }
        /// <summary>
        /// Enables everything, then lets ProcessAppBlockerPermissions narrow the buttons by
        /// permission. Errors are logged and rethrown to the caller.
        /// </summary>
        public void enableButtons()
        {
            try
            {
                chkEnable.Enabled = true;
                txtApp.Enabled = true;
                txtDesc.Enabled = true;
                lvwApp.Enabled = true;
                lvwBlockedapp.Enabled = true;
                cmbCategory.Enabled = true;
                btnMoveTo.Enabled = true;
                btnMoveBack.Enabled = true;
                btnScheduler.Enabled = true;
                if (txtApp.Text != "" || txtDesc.Text != "") btnAdd.Enabled = true;
                btnBrowse.Enabled = true;
                btnRemove.Enabled = true;
                btnImp.Enabled = true;
                btnExp.Enabled = true;
                ProcessAppBlockerPermissions();
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
                throw ex;
            }
        }
        /// <summary>
        /// Used when no category exists, so that nothing can be edited without one.
        /// </summary>
        public void disableButtons()
        {
            try
            {
                btnApply.Enabled = false;
                chkEnable.Enabled = false;
                txtApp.Enabled = false;
                txtDesc.Enabled = false;
                lvwApp.Enabled = false;
                lvwBlockedapp.Enabled = false;
                cmbCategory.Enabled = false;
                btnMoveTo.Enabled = false;
                btnMoveBack.Enabled = false;
                btnAdd.Enabled = false;
                btnBrowse.Enabled = false;
                btnRemove.Enabled = false;
                btnImp.Enabled = false;
                btnExp.Enabled = false;
                btnScheduler.Enabled = false;
                ProcessAppBlockerPermissions();
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
                throw ex;
            }
        }
        // decide the state of app blocker
        private void decideAppBlockerStatus()
        {
            int intData = 0;
            try
            {
                intData = m_objApp.getAppBlockerState(m_intAppGroup);
                // Only 0 is treated as disabled. Any other stored value checks the box.
                if (intData == 0)   
                {
                    chkEnable.Checked = false;
                }
                else
                {
                    chkEnable.Checked = true;
                }
            }
            catch(Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
                MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);	
            }
        }
        #endregion

        #region Blocked procedure 

        // procedure Blocked
        private void Blocked()
        {
            ListViewItem lvitem = null;
            if (lvwApp.SelectedItems.Count != 0)
            {
                try
                {
                    foreach (ListViewItem item in lvwApp.SelectedItems)
                    {
                        // The limit is checked against m_objApp.getEXEcount for the group before
                        // each item. Once it reaches m_cEXECOUNT, the remaining selected items
                        // stay in the allowed list and Import is turned off.
                        if (m_objApp.getEXEcount(m_intAppGroup) < m_cEXECOUNT)
                        {
                            lvitem = item;
                            item.Remove();
                            // Image index 1 is the blocked icon and 0 the allowed icon, matching
                            // the key order set on ilsApp. The item is removed from lvwApp before
                            // it is added here because a ListViewItem can belong to only one
                            // ListView at a time.
                            lvitem.ImageIndex = 1;
                            lvwBlockedapp.Items.Add(lvitem);
                            btnApply.Enabled = true;
                        }
                        else
                        {
                            MessageBox.Show("Maximum no. of applications can be blocked is " + m_cEXECOUNT + ".", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            btnImp.Enabled = false;
                            break;
                        }
                    }
                    // While ListViewItemSorter is set, the ListView re-sorts on every insert. The
                    // sorter is attached only around this one Sort call, and m_lvwColumnSorter is
                    // shared by both lists.
                    lvwBlockedapp.ListViewItemSorter = m_lvwColumnSorter;
                    lvwBlockedapp.Sort();
                    lvwBlockedapp.ListViewItemSorter = null;
                }
                catch (Exception ex)
                {
                    BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
                    throw ex;
                }
                finally
                {
                    lvitem = null;
                }
            }
            // The thresholds 14 and 13 match LoadExes. The shrinking list returns to 180 px and
            // the growing list narrows to 163 px.
            if (lvwApp.Items.Count < 14)
            {
               lvwApp.Columns[1].Width = m_cLVWCOLUMN2NORMALWIDTH;
            }
            if (lvwBlockedapp.Items.Count > 13)
            {
                lvwBlockedapp.Columns[1].Width = m_cLVWCOLUMN2ADJUSTEDWIDTH;
            }
        }
        #endregion

        /// <summary>
        /// Clicking the sort column again reverses its order, and a new column starts ascending.
        /// The caller must attach m_lvwColumnSorter to the list first. It stays null until LoadExes
        /// creates it, so an earlier click throws and is logged.
        /// </summary>
        private void sortList(object sender, ColumnClickEventArgs e)
        {
            // The sorter is shared by both lists. Clicking the same column index in the other list
            // also flips the order.
            ListView lv = (ListView)sender;
            try
            {
                // Determine if clicked column is already the column that is being sorted.
                if (e.Column == m_lvwColumnSorter.SortColumn)
                {
                    // Reverse the current sort direction for this column.
                    if (m_lvwColumnSorter.Order == SortOrder.Ascending)
                    {
                        m_lvwColumnSorter.Order = SortOrder.Descending;
                    }
                    else
                    {
                        m_lvwColumnSorter.Order = SortOrder.Ascending;
                    }
                }
                else
                {
                    // Set the column number that is to be sorted; default to ascending.
                    m_lvwColumnSorter.SortColumn = e.Column;
                    m_lvwColumnSorter.Order = SortOrder.Ascending;
                }
                // Perform the sort with these new sort options.
                lv.Sort();
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
                MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        #region Move button Click event

        // procedure btnMoveTo
        private void btnMoveTo_Click(System.Object sender, System.EventArgs e)
        {
            // lvwApp may now be empty, so Remove is recomputed with the same permission rule
            // (character 15) as ProcessAppBlockerPermissions.
            int intAppRevePerm =0;
            try
            {
                Blocked();
                if (BCAddin.strBCPermissions.Length > 0)
                {
                    intAppRevePerm = Convert.ToInt32(BCAddin.strBCPermissions[15].ToString());
                }
                if (BCAddin.intBCOperatorId != 0)
                {
                    if (BCAddin.intBCOperatorRole == 1)//group operator
                    {
                        if (intAppRevePerm == 1) //user have access to remove app
                        {
                            if (lvwApp.Items.Count > 0)
                            {
                                btnRemove.Enabled = true;
                            }
                            else
                            {
                                btnRemove.Enabled = false;
                            }
                        }
                        else
                        {
                            btnRemove.Enabled = false;
                        }
                    }
                    else//Super admin
                    {
                        if (lvwApp.Items.Count > 0)
                        {
                            btnRemove.Enabled = true;
                        }
                        else
                        {
                            btnRemove.Enabled = false; 
                        }
                    }
                }
                else
                {
                    if (lvwApp.Items.Count > 0)
                    {
                        btnRemove.Enabled = true;
                    }
                    else
                    {
                        btnRemove.Enabled = false; 
                    }
                }
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
                MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                btnApply.Focus();   
            }
        }
        private void btnMoveBack_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                UnBlocked();
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
                MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                btnApply.Focus();
            }
        }
        #endregion

        #region UnBlocked procedure

        // procedure UnBlocked 
        private void UnBlocked()
        {
            // Moves the selected blocked items back to the allowed list on screen only,
            // re-selecting them there. Import and Export turn off once anything is moved back.
            ListViewItem lvitem = null;
            try
            {
                if (lvwBlockedapp.SelectedItems.Count != 0)
                {
                    try
                    {
                        foreach (ListViewItem item in lvwBlockedapp.SelectedItems)
                        {
                            lvitem = item;
                            item.Remove();
                            lvitem.ImageIndex = 0;
                            lvwApp.Items.Add(lvitem);
                            lvitem.Selected = true;
                            btnApply.Enabled = true;
                            btnImp.Enabled = false;
                            btnExp.Enabled = false;
                        }
                        lvwApp.ListViewItemSorter = m_lvwColumnSorter;
                        lvwApp.Sort();
                        lvwApp.ListViewItemSorter = null;
                    }
                    catch (Exception ex)
                    {
                        BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
                        throw ex;
                    }
                    finally
                    {
                        lvitem = null;
                    }
                }
                if (lvwApp.Items.Count > 13)
                {
                    lvwApp.Columns[1].Width = m_cLVWCOLUMN2ADJUSTEDWIDTH;
                }
                if (lvwBlockedapp.Items.Count < 14)
                {
                   lvwBlockedapp.Columns[1].Width = m_cLVWCOLUMN2NORMALWIDTH;
                }
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
                throw ex;  
            }
        }
       #endregion

        #region OK Apply and Cancel button events
        /// <summary>
        /// If Apply is pending, it runs first. The form then closes only when Apply is off
        /// afterwards, and FormClosing asks for confirmation only while Apply is on.
        /// </summary>
        private void btnOk_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                if (btnApply.Enabled)
                {
                    btnApply_Click(sender, e);
                }
                if (!btnApply.Enabled)
                {
                    Close();
                }
            }
            catch(Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
                throw ex;
            }
        }

        // procedure apply
        private void btnApply_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                // Apply is turned off before saving. FormClosing prompts only while Apply is
                // enabled, so when the error path below calls Close there is no "quit without
                // applying" question.
                btnApply.Enabled = false;
                ProcessAppBlockerPermissions();
                // With no category selected, nothing is saved. The console is still sent the
                // group's blocked program list below.
                if (cmbCategory.SelectedItem != null)   
                    if (m_objApp.applyBlockedList(lvwBlockedapp, m_intAppGroup, ((ComboItem)cmbCategory.SelectedItem).Value) == false)
                    {
                        MessageBox.Show("Maximum no. of applications can be blocked is " + m_cEXECOUNT + ".", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        LoadExes();
                    }
                // The console is told to refresh this group's blocked program list after every
                // apply. The "0" argument is passed as it stands.
                BCAddin.SendMessageToConsole(BCDataProcess.getBlockedProgramListData(m_intAppGroup.ToString(), "0", BCAddin.intConsoleGroupType, BCAddin.strConsoleObjectName));
                BCAddin.SendLogToConsole("UTY: Applications are added in app blocker.", 1, true);
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
                // Only these two HRESULT values are treated as the group or computer having been
                // removed from the console. Any other error is shown with its code, Apply is
                // enabled again, and the form stays open.
                if (Marshal.GetHRForException(ex) == -2147467262 || Marshal.GetHRForException(ex) == -2147024809)
                {
                    MessageBox.Show("The group/computer you are trying to access is removed. Please refresh the console.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    this.Close();
                }
                else
                {
                    MessageBox.Show(Marshal.GetHRForException(ex) + ": " + ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);	
                    btnApply.Enabled = true;
                }
            }
            finally
            {
                btnOk.Focus();
            }
        }
        #endregion

        #region Browse Import and Export button events and functions

        // procedure btnImp
        private void btnImp_Click(System.Object sender, System.EventArgs e)
        {
            bool blnImp = false;
            int intLastInsertedID = 0;
            ListViewItem lvitem = null;
            ListViewItem lvitem2 = null;
            System.IO.StreamReader sr = null;
            string strData = "";
            bool blnInvalid = false;
            bool blnMsg = false;
            string strEXE = "";
            string strDesc = "";
            string strMsg = "";
            try
            {
                OFD.Filter = "Text Files|*.txt";
                OFD.Title = "Select a Text File";
                if (OFD.ShowDialog() == DialogResult.OK)
                {
                    sr = new System.IO.StreamReader(OFD.FileName);
                    int intCrPos = 0;
                    strEXE = "";
                    strDesc = "";
                    do
                    {
                        strData = sr.ReadLine();
                        // ReadLine returns null at end of file, which ends the loop. Blank lines
                        // are ignored.
                        if (strData != null && strData != "")
                        {
                            strDesc = "";
                            intLastInsertedID = 0;
                            if (strData.IndexOf(",") != -1)
                            {
                                intCrPos = strData.IndexOf(",", 0);
                                strEXE = strData.Substring(0, intCrPos).Trim();
                                if (intCrPos + 1 < strData.Length - 1)
                                {
                                    strDesc = Convert.ToString(strData.Substring(intCrPos + 1, strData.Length - intCrPos - 1)).Trim();
                                }
                            }
                            else
                            {
                                strEXE = strData;
                            }
                            // Over-long fields are cut rather than rejected. For example, a
                            // 150-character name keeps its first 99 characters, while a name of
                            // exactly 100 characters is kept whole.
                            if (strEXE.Length > 100)
                            {
                                strEXE = strEXE.Substring(0, 99);
                            }
                            if (strDesc.Length > 100)
                            {
                                strDesc = strDesc.Substring(0, 99);
                            }
                            // Names containing an apostrophe, or containing a protected component
                            // name, are never passed to insertEXE. They make the final message say
                            // that invalid applications were avoided.
                            if (strEXE.IndexOf("'") != -1)
                            {
                                blnInvalid = true;
                            }
                            else if (IsAppInBCList(strEXE.ToLower()))
                            {
                                blnInvalid = true;
                            }
                            else
                            {
                                //insert executable in to database
                                if (strDesc.IndexOf("'") != -1)
                                {
                                    // A description containing an apostrophe is dropped, but the
                                    // name is still imported.
                                    strDesc = "";
                                }
                                intLastInsertedID = m_objApp.insertEXE(strEXE,strDesc, ((ComboItem)cmbCategory.SelectedItem).Value);
                            }
                            // insertEXE returns 0 when it does not create a new entry. The id is
                            // then taken from the Tag of an allowed-list item whose text matches
                            // exactly, so an existing allowed entry can still be blocked.
                            if (intLastInsertedID == 0)
                            {
                                lvitem2 = EXEListItem(strEXE);
                                if (lvitem2 != null)
                                    intLastInsertedID = Convert.ToInt32(lvitem2.Tag);
                                else
                                    intLastInsertedID = 0;
                            }
                            if (intLastInsertedID > 0)
                            {
                                if (m_objApp.getEXEcount(m_intAppGroup) < m_cEXECOUNT)
                                {
                                    //insert blocked list
                                    if (m_objApp.insertBlockedList(intLastInsertedID, m_intAppGroup))
                                    {
                                        // An existing allowed item is moved across, removed before
                                        // it is added as in Blocked. A brand-new entry is created
                                        // directly in the blocked list with the blocked icon and
                                        // its new id in Tag.
                                        if (lvitem2 != null)
                                        {
                                            lvwApp.Items.Remove(lvitem2);
                                            lvitem2.ImageIndex = 1;
                                            lvwBlockedapp.Items.Add(lvitem2);
                                            lvitem2.Selected = true;
                                        }
                                        else
                                        {
                                            lvitem = lvwBlockedapp.Items.Add(strEXE, 1);
                                            lvitem.SubItems.Add(strDesc);
                                            lvitem.Tag = intLastInsertedID;
                                            lvitem.Selected = true;
                                        }
                                        blnImp = true;
                                        lvitem2 = null;
                                    }
                                    if (lvwBlockedapp.Items.Count > 13)
                                    {
                                        lvwBlockedapp.Columns[1].Width = m_cLVWCOLUMN2ADJUSTEDWIDTH;
                                    }
                                }
                                else
                                {
                                    // Past the limit, the warning is shown once per import. New
                                    // names go to the allowed list instead, keeping their inserted
                                    // id.
                                    if (blnMsg == false)
                                    {
                                        MessageBox.Show("Maximum no. of applications can be blocked is " + m_cEXECOUNT + ".", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        blnMsg = true;
                                    }
                                    if (lvitem2 == null)
                                    {
                                        lvitem = lvwApp.Items.Add(strEXE, 0);
                                        lvitem.SubItems.Add(strDesc);
                                        lvitem.Tag = intLastInsertedID;
                                        lvitem.Selected = true;
                                    }
                                    if (blnImp != true)
                                    {
                                        blnImp = false;
                                    }
                                }
                            }
                            lvitem2 = null;
                        }
                    } while (!(strData == null));
                    //sort Blocked Listview
                    lvwBlockedapp.ListViewItemSorter = m_lvwColumnSorter;
                    lvwBlockedapp.Sort();
                    lvwBlockedapp.ListViewItemSorter = null;

                    strMsg = "Successfully imported Blocked List";
                    if (blnInvalid)
                    {
                        strMsg += " avoiding invalid Applications";
                    }
                    // The console is notified, and Apply enabled, only when at least one entry
                    // reached the blocked list.
                    if (blnImp)
                    {
                        BCAddin.SendMessageToConsole(BCDataProcess.getBlockedProgramListData(m_intAppGroup.ToString(), "0", BCAddin.intConsoleGroupType, BCAddin.strConsoleObjectName));
                        MessageBox.Show(strMsg, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        if (lvwBlockedapp.Items != null)
                        {
                            btnApply.Enabled = true;
                        }
                    }
                    sr.Close();
                    blnMsg = false;
                }
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
                if (Marshal.GetHRForException(ex) == -2147467262 || Marshal.GetHRForException(ex) == -2147024809)
                {
                    MessageBox.Show("The group/computer you are trying to access is removed. Please refresh the console.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    this.Close();
                }
                else
                    MessageBox.Show(Marshal.GetHRForException(ex) + ": " + ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);	
            }
            finally
            {
                sr = null;
                lvitem = null;
                lvitem2 = null;
            }
        }
        /// <summary>
        /// Substring match against strBCnameArray, with each entry lowercased. Callers pass
        /// lowercase names, so "mycwclient2.exe" is rejected because it contains "cwclient". Any
        /// exception gives false.
        /// </summary>
        private bool IsAppInBCList(string strAppName)
        {
            bool blnAppInBCList = false;
            try
            {
                foreach (string strBCName in strBCnameArray)
                {
                    if (strAppName.Contains(strBCName.ToLower()))
                    {
                        blnAppInBCList = true;
                        break;
                    }
                }
            }
            catch (Exception)
            {
                blnAppInBCList = false;
            }
            return blnAppInBCList;
        }
        /// <summary>
        /// Exact, case-sensitive match on item text, searching only the allowed list. Returns null
        /// when nothing matches.
        /// </summary>
        private ListViewItem EXEListItem(string strEXE)
        {
            try
            {
                foreach (ListViewItem lvitem in lvwApp.Items)
                {
                    if (lvitem.Text == strEXE)
                    {
                       return lvitem;
                    }
                }
                return null;
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
                throw ex;
            }
        }
        // procedure btnExp
        private void btnExp_Click(System.Object sender, System.EventArgs e)
        {
            string strData = null;
            System.IO.StreamWriter sw = null;
            try
            {
                SFD.Filter = "Text Files|*.txt";
                SFD.Title = "Save as a Text File";
                if (SFD.ShowDialog() == DialogResult.OK && SFD.FileName != "")
                {
                    int i = 0;
                    sw = new System.IO.StreamWriter(SFD.FileName);
                    int Count = lvwBlockedapp.Items.Count;
                    for (i = 0; i < Count; i++)
                    {
                        if (lvwBlockedapp.Items[i].SubItems[1].Text.Trim() != "")
                        {
                            strData = lvwBlockedapp.Items[i].Text + ", " + lvwBlockedapp.Items[i].SubItems[1].Text.Trim();
                        }
                        else
                        {
                            strData = lvwBlockedapp.Items[i].Text;
                        }
                        sw.WriteLine(strData);
                    }
                    sw.Close();
                }
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
                MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                sw = null;
            }
        }

        #endregion

        #region Application list item functions (Add, Remove and Browse)

        // procedure btnRemove
        private void btnRemove_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                RemoveItem(ref lvwApp);
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
                MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                if (lvwApp.Items.Count > 0)
                {
                    btnRemove.Enabled = true;
                }
                else
                {
                    btnRemove.Enabled = false;
                }
            }
        }
        /// <summary>
        /// After confirmation, each selected item is deleted from the store by the id in its Tag.
        /// The screen item is removed only when removeEXE reports success. The prompt says the
        /// entry goes for all group blockers, not just this group.
        /// </summary>
        private void RemoveItem(ref ListViewSorter.MyListView ListVw)
        {
            try
            {
                if (ListVw.SelectedItems.Count != 0)
                {
                    DialogResult ret = MessageBox.Show("Are you sure you want to delete the Application(s)?" + Environment.NewLine + "This Application will be removed for all group blockers.", Config.g_cSTRMSGTITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (ret == System.Windows.Forms.DialogResult.Yes)
                    {
                        // An exception here is only logged. The items after the failing one are
                        // left, and no message is shown.
                        try
                        {
                            foreach (ListViewItem item in ListVw.SelectedItems)
                            {
                                if (m_objApp.removeEXE(Convert.ToInt32(item.Tag)))
                                {
                                    item.Remove();
                                }
                                if (ListVw.Items.Count < 14)
                                {
                                     ListVw.Columns[1].Width = m_cLVWCOLUMN2NORMALWIDTH;
                                }
                            }
                            txtApp.Text = "";
                            txtDesc.Text = "";
                        }
                        catch (Exception ex)
                        {
                            BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
                        }
                    }
                }
                else
                {
                    MessageBox.Show("Please select the application name that you want to delete.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
                if (Marshal.GetHRForException(ex) == -2147467262 || Marshal.GetHRForException(ex) == -2147024809)
                {
                    MessageBox.Show("The group/computer you are trying to access is removed. Please refresh the console.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    this.Close();
                }
                else
                    MessageBox.Show(Marshal.GetHRForException(ex) + ": " + ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);	
            }

        }

        /// <summary>
        /// Checks run in this order: empty name, forbidden characters (Config.g_anyOfName) in the
        /// name and then the description, apostrophe, length, protected names. The name is stored
        /// lowercased and trimmed. Unlike Import, which truncates, a name over 100 characters is
        /// rejected here.
        /// </summary>
        private void btnAdd_Click(System.Object sender, System.EventArgs e)
        {
            int intLastInsertedID = 0;
            ListViewItem lvitem2;
            string strExeName = "";
            try
            {
                if (txtApp.Text == "")
                {
                    MessageBox.Show("Please type in application name that you want to add to the list.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtApp.Focus();
                    return;
                }
                else if (txtApp.Text.IndexOfAny(Config.g_anyOfName) != -1)
                {
                    MessageBox.Show("Application Name/Checksum contains characters which are not allowed. Characters which are not allowed include `~!@#$%^&*()=+[]©{}®\\|;:'<>/?,_\"", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtApp.Focus();
                }
                else if (txtDesc.Text.IndexOfAny(Config.g_anyOfName) != -1)
                {
                    MessageBox.Show("Description contains characters which are not allowed. Characters which are not allowed include `~!@#$%^&*()=+[]©{}®\\|;:'<>/?,_\"", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtDesc.Focus();
                }
                else
                {
                    strExeName = txtApp.Text.ToLower().Trim();
                    if (strExeName.IndexOf("'") > 0)
                    {
                        MessageBox.Show("Application name is Invalid.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        txtApp.SelectAll();
                        txtApp.Focus();
                        return;
                    }
                    if (strExeName.Length > 100)
                    {
                        MessageBox.Show("Application name length should be less than 100.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        txtApp.SelectAll();
                        txtApp.Focus();
                        return;
                    }
                    else if (IsAppInBCList(strExeName))
                    {
                        MessageBox.Show("BelreRix components can't be added to the list.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        txtApp.SelectAll();
                        txtApp.Focus();
                        return;
                    }

                    // The previous selection is cleared so that only the new item is selected
                    // after the add.
                    lvwApp.SelectedItems.Clear();
                    intLastInsertedID = m_objApp.insertEXE(strExeName, txtDesc.Text.Trim(), ((ComboItem)cmbCategory.SelectedItem).Value);
                    // A positive id means a new entry was created. Otherwise the name is reported
                    // as already in the list and nothing is added.
                    if (intLastInsertedID > 0)
                    {
                        lvitem2 = lvwApp.Items.Add(strExeName, 0);
                        lvitem2.SubItems.Add(txtDesc.Text.Trim());
                        lvitem2.Tag = intLastInsertedID;
                        //sort Application Listview
                        lvwApp.ListViewItemSorter = m_lvwColumnSorter;
                        lvwApp.Sort();
                        lvwApp.ListViewItemSorter = null;
                        lvitem2.Selected = true;
                        // The new item's position is known only after the sort, so it is scrolled
                        // into view afterwards.
                        lvitem2.EnsureVisible();
                        if (lvwApp.Items.Count > 13)
                        {
                            lvwApp.Columns[1].Width = m_cLVWCOLUMN2ADJUSTEDWIDTH;
                        }
                        txtApp.Text = "";
                        txtDesc.Text = "";
                        btnMoveTo.Focus();
                    }
                    else
                    {
                        MessageBox.Show("Application is already existing in the list.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        btnAdd.Enabled = false;
                        txtApp.SelectAll();
                        txtApp.Focus();
                    }

                }
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
                if (Marshal.GetHRForException(ex) == -2147467262 || Marshal.GetHRForException(ex) == -2147024809)
                {
                    MessageBox.Show("The group/computer you are trying to access is removed. Please refresh the console.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    this.Close();
                }
                else
                    MessageBox.Show(Marshal.GetHRForException(ex) + ": " + ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);	
            }
            finally
            {
                // Add is turned off after every attempt. TextChanged on either box re-enables it
                // through ProcessAppBlockerPermissions.
                btnAdd.Enabled = false;
                lvitem2 = null;
            }
        }

        /// <summary>
        /// Ctrl+A selects every item in the list.
        /// </summary>
        private void lvwApp_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if ((e.Modifiers == Keys.Control) && (e.KeyCode == Keys.A))
                {
                    foreach (ListViewItem lvitem in lvwApp.Items)
                    {
                        lvitem.Selected = true;
                    }
                }
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
                MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        private void lvwBlockedapp_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if ((e.Modifiers == Keys.Control) && (e.KeyCode == Keys.A))
                {
                    foreach (ListViewItem lvitem in lvwBlockedapp.Items)
                    {
                        lvitem.Selected = true;
                    }
                }
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
                MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        private void lvwApp_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                Blocked();
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
                MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                btnApply.Focus();
            }
        }
        private void lvwBlockedapp_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                UnBlocked();
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
                MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                btnApply.Focus();
            }
        }

        // procedure btnBrowse
        private void btnBrowse_Click(System.Object sender, System.EventArgs e)
        {

            // Adds each chosen file to the allowed list. The name is taken from the version
            // resource's OriginalFilename, otherwise the file name from the path, otherwise the PE
            // checksum. For example, C:\Tools\app.exe with no version resource becomes "app.exe".
            System.Diagnostics.FileVersionInfo myFileVersionInfo = null;
            string strEXEname = null;
            string strDescription = null;
            string strOriginalname = null;
            int intLastInsertedID = 0;
            string strCheckSum = null;
            ListViewItem lvitem = null;
            try
            {
                OFD.Filter = "Executables|*.exe;*.scr;*.com|All files|*.*";
                OFD.Title = "Select Executable Files";
                OFD.Multiselect = true;
                if (OFD.ShowDialog() != DialogResult.OK) return;
                // A cancelled dialog adds nothing.
                foreach (string strFilePath in OFD.FileNames)
                {
                    if (strFilePath != "")
                    {
                        try
                        {
                            myFileVersionInfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(strFilePath);
                            strEXEname = myFileVersionInfo.OriginalFilename;

                            strOriginalname = myFileVersionInfo.FileName;
                            strCheckSum = myFileVersionInfo.FileName;
                            if (strOriginalname != null && strOriginalname.Trim() != "" && strOriginalname.Contains("\\"))
                            {
                                strOriginalname = strOriginalname.Substring(strOriginalname.LastIndexOf("\\") + 1);
                                if (string.IsNullOrEmpty(strEXEname))
                                {
                                    strEXEname = strOriginalname;
                                }
                            }
                            // The checksum is tried only when neither the version resource nor the
                            // path yields a name. getCheckSum returns an empty string on failure,
                            // which falls back to strOriginalname.
                            if (strEXEname == null || strEXEname.Trim() == "")
                            {
                                strEXEname = getCheckSum(strCheckSum);
                            }
                            if (strEXEname == null || strEXEname.Trim() == "")
                            {
                                strEXEname = strOriginalname;
                            }

                            // A protected component name ends the whole handler, so any files
                            // selected after it are not added.
                            if (IsAppInBCList(strEXEname.ToLower()))
                            {
                                MessageBox.Show("BelreRix components can't be added to the list!", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                txtApp.SelectAll();
                                txtApp.Focus();
                                return;
                            }
                            strDescription = myFileVersionInfo.FileDescription;
                            if (strDescription == null)
                            {
                                strDescription = strOriginalname;
                            }
                            else if (strDescription.Trim() == "")
                            {
                                strDescription = strOriginalname;
                            }
                        }
                        catch (Exception)
                        {
                            // A file whose version information cannot be read gets a blank name.
                            // It is then skipped by the empty-name check below.
                            strEXEname = "";
                            strDescription = "";
                        }
                        finally
                        {
                            // OFD is shared with Import. Reset clears Multiselect and the
                            // executable filter so they do not carry over to the next Import
                            // dialog.
                            OFD.Reset();
                        }
                        if (strEXEname != null)
                        {
                            if (strEXEname.Length > 100)
                            {
                                strEXEname = strEXEname.Substring(0, 99);
                            }
                            // The same 99-character cut as Import applies to both name and
                            // description.
                            if (strDescription.Length > 100)
                            {
                                strDescription = strDescription.Substring(0, 99);
                            }

                            // Names containing an apostrophe are skipped without a message. So is
                            // a name insertEXE does not insert, shown by a returned id of 0.
                            if (strEXEname != "" && strEXEname.IndexOf("'") == -1)
                            {
                                //insert executable in to database
                                intLastInsertedID = m_objApp.insertEXE(strEXEname, strDescription, ((ComboItem)cmbCategory.SelectedItem).Value); 
                                if (intLastInsertedID > 0)
                                {
                                    lvitem = lvwApp.Items.Add(strEXEname, 0);
                                    lvitem.SubItems.Add(strDescription);
                                    lvitem.Tag = intLastInsertedID;
                                    lvitem.Selected = true;
                                    btnImp.Enabled = false;
                                    btnExp.Enabled = false;
                                }
                            }
                        }
                    }
                    strEXEname = "";
                    strDescription = "";
                    if (lvwApp.Items.Count > 13)
                    {
                        lvwApp.Columns[1].Width = m_cLVWCOLUMN2ADJUSTEDWIDTH;
                    }
                }
                lvwApp.ListViewItemSorter = m_lvwColumnSorter;
                lvwApp.Sort();
                lvwApp.ListViewItemSorter = null;
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
                MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                lvitem = null;
                myFileVersionInfo = null;
            }
        }

        /// <summary>
        /// Returns the PE image checksum from MapFileAndCheckSum as a decimal string. Any
        /// non-success return code or exception gives an empty string.
        /// </summary>
        private string getCheckSum(string strFilePath)
        {
            string strCheckSum = "";
            long HeaderSum = 0L;
            long checksum = 0L;
            try
            {
                int Value = MapFileAndCheckSum(strFilePath, ref HeaderSum, ref checksum);
                if (Value == CHECKSUM_SUCCESS)
                {
                    strCheckSum = checksum.ToString();
                }
            }
            catch (Exception)
            {
                strCheckSum = "";
            }
            return strCheckSum;
        }
        #endregion
        #region textbox event
        /// <summary>
        /// Enter adds the entry, subject to the add permission (character 14). A typed apostrophe
        /// is swallowed. Pasted text does not pass through KeyPress, so btnAdd_Click and Import
        /// check for apostrophes separately.
        /// </summary>
        private void txtApp_KeyPress(object sender, KeyPressEventArgs e)
        {
            EventArgs ex = null;
            int intExeAddPerm = 0;
            try
            {
                if (e.KeyChar == '\r')
                {
                    e.Handled = true;
                    if (BCAddin.strBCPermissions.Length > 0)
                    {
                        intExeAddPerm = Convert.ToInt32(BCAddin.strBCPermissions[14].ToString());
                    }
                    if (BCAddin.intBCOperatorId != 0)
                    {
                        if (BCAddin.intBCOperatorRole == 1)//group operator
                        {
                            if (intExeAddPerm == 1) //user have access to add app
                            {
                                btnAdd_Click(sender, ex);
                            }
                        }
                        else//SuperAdmin
                        {
                            btnAdd_Click(sender, ex);
                        }
                    }
                    else
                    {
                        btnAdd_Click(sender, ex);
                    }
                }
                else if (e.KeyChar.ToString() == "'")
                {
                    e.Handled = true;
                }
            }
            catch (Exception ex1)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex1) + ": " + ex1.Message + Environment.NewLine + ex1.StackTrace, 0, true);
                MessageBox.Show(ex1.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        /// <summary>
        /// Clicking an item turns Add off until a text box changes again.
        /// </summary>
        private void lvwApp_Click(object sender, EventArgs e)
        {
            ListView lv = (ListView)sender;
            ListViewItem myitem = null;
            System.Drawing.Point listviewCoordinates;
            try
            {
                listviewCoordinates = lv.PointToClient(new System.Drawing.Point(Control.MousePosition.X, Control.MousePosition.Y));
                myitem = lv.GetItemAt(listviewCoordinates.X, listviewCoordinates.Y);
                //get the item under the mouse
                if ((myitem != null))
                {
                    btnAdd.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
                MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        private void lvwApp_MouseMove(object sender, MouseEventArgs e)
        {
            // Get the listview and the current mouse location on it
            ListView lv = (ListView)sender;
            // The tooltip is set only when the hovered item changes, not on every mouse move.
            // m_myitem is shared by both list handlers.
            ListViewItem myitem = null;
            try
            {
                System.Drawing.Point listviewCoordinates = lv.PointToClient(new System.Drawing.Point(Control.MousePosition.X, Control.MousePosition.Y));
                //get the item under the mouse
                myitem = lv.GetItemAt(listviewCoordinates.X, listviewCoordinates.Y);
                if ((object)myitem != (object)m_myitem)
                {
                    m_myitem = myitem;
                    if (myitem == null)
                    {
                        ToolTipLwhite.SetToolTip(this.lvwApp, "");
                    }
                    else
                    {
                        ToolTipLwhite.AutomaticDelay = 500;
                        // The tooltip shows the description subitem, so every item must have at
                        // least two subitems.
                        ToolTipLwhite.SetToolTip(this.lvwApp, myitem.SubItems[1].Text);
                    }
                }
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
                MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        private void lvwBlockedapp_MouseMove(object sender, MouseEventArgs e)
        {
            // Get the listview and the current mouse location on it
            ListView lv = (ListView)sender;
            ListViewItem myitem = null;
            try
            {
                System.Drawing.Point listviewCoordinates = lv.PointToClient(new System.Drawing.Point(Control.MousePosition.X, Control.MousePosition.Y));
                //get the item under the mouse
                myitem = lv.GetItemAt(listviewCoordinates.X, listviewCoordinates.Y);
                if ((object)myitem != (object)m_myitem)
                {
                    m_myitem = myitem;
                    if (myitem == null)
                    {
                        ToolTipLwhite.SetToolTip(this.lvwBlockedapp, "");
                    }
                    else
                    {
                        ToolTipLwhite.AutomaticDelay = 500;
                        ToolTipLwhite.SetToolTip(this.lvwBlockedapp, myitem.SubItems[1].Text);
                    }
                }
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
                MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Enter moves the selected blocked items back to the allowed list.
        /// </summary>
        private void lvwBlockedapp_KeyPress(object sender, KeyPressEventArgs e)
        {
            EventArgs ex = null;
            try
            {
                if (e.KeyChar == '\r')
                {
                    e.Handled = true;
                    btnMoveBack_Click(sender, ex);
                }
            }
            catch (Exception ex1)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex1) + ": " + ex1.Message + Environment.NewLine + ex1.StackTrace, 0, true);
                MessageBox.Show(ex1.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        /// <summary>
        /// Enter moves the selected allowed items to the blocked list.
        /// </summary>
        private void lvwApp_KeyPress(object sender, KeyPressEventArgs e)
        {
            EventArgs ex = null;
            try
            {
                if (e.KeyChar == '\r')
                {
                    e.Handled = true;
                    btnMoveTo_Click(sender, ex);
                }
            }
            catch (Exception ex1)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex1) + ": " + ex1.Message + Environment.NewLine + ex1.StackTrace, 0, true);
                MessageBox.Show(ex1.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void txtApp_TextChanged(object sender, EventArgs e)
        {
            try
            {
                ProcessAppBlockerPermissions();
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
            }
        }
        private void lvwApp_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                ListView lv = (ListView)sender;
                Point pt = new Point(e.X, e.Y);   // mouse position

                //get the item where the button is clicked.
                ListViewItem lvitem = lv.GetItemAt(pt.X, pt.Y);
                //clicked on empty listview area
                if (lvitem == null)
                {
                    lv.ContextMenu = null; //disable ContextMenu on empty space
                    if (lv.FocusedItem != null)
                    {
                        //remove the focus rectangle
                        lv.FocusedItem.Focused = false;
                    }
                }
                    //the right button was clicked on an item
                else if (e.Button == MouseButtons.Right)
                {
                    // The context menu is attached only after a right-click on an item, so an
                    // empty area gives no Remove menu.
                    lv.ContextMenuStrip = cMnuList;
                }
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
                MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        private void lvwBlockedapp_MouseUp(object sender, MouseEventArgs e)
        {
            Point pt = new Point();
            try
            {
                ListView lv = (ListView)sender;
                pt = new Point(e.X, e.Y); //mouse position

                //get the selected item where the button is clicked.
                ListViewItem lvitem = lv.GetItemAt(pt.X, pt.Y);

                //if no item then remove focus
                if (lvitem == null)
                {
                    if (lv.FocusedItem != null)
                        lv.FocusedItem.Focused = false;
                }
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
                MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Same Enter and apostrophe handling as txtApp_KeyPress.
        /// </summary>
        private void txtDesc_KeyPress(object sender, KeyPressEventArgs e)
        {
            EventArgs ex = null;
            int intExeAddPerm = 0;
            try
            {
                if (e.KeyChar == '\r')
                {
                    e.Handled = true;
                    if (BCAddin.strBCPermissions.Length > 0)
                    {
                        intExeAddPerm = Convert.ToInt32(BCAddin.strBCPermissions[14].ToString());
                    }
                    if (BCAddin.intBCOperatorId != 0)
                    {
                        if (BCAddin.intBCOperatorRole == 1)//group operator
                        {
                            if (intExeAddPerm == 1) //user have access to add app
                            {
                                btnAdd_Click(sender, ex);
                            }
                        }
                        else//SuperAdmin
                        {
                            btnAdd_Click(sender, ex);
                        }
                    }
                    else
                    {
                        btnAdd_Click(sender, ex);
                    }
                }
                else if (e.KeyChar.ToString() == "'")
                {
                    e.Handled = true;
                }
            }
            catch (Exception ex1)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex1) + ": " + ex1.Message + Environment.NewLine + ex1.StackTrace, 0, true);
                MessageBox.Show(ex1.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        /// <summary>
        /// An enabled Apply marks changes that are not yet saved. Answering No cancels the close.
        /// </summary>
        private void frmAppBlocker_FormClosing(System.Object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            try
            {
                if (btnApply.Enabled)
                {
                    DialogResult rc = MessageBox.Show("Are you sure you want to quit without applying the changes?", Config.g_cSTRMSGTITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (rc == DialogResult.No)
                    {
                        e.Cancel = true;
                    }
                }
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
                MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        #endregion

        #region Link label event
       
        // procedure lnkHelp
        private void lnkHelp_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            System.Drawing.Point pt = Location;
            // Places the help window relative to the form and the link, offset by 6 px
            // horizontally and up by 32 px.
            func.showHelp(pt.X + lnkHelp.Location.X + 6, Location.Y + lnkHelp.Location.Y - 32, this);
        }
        #endregion

        #region Columns sorting event

        /// <summary>
        /// The sorter is attached only for the sort and detached afterwards, as in Blocked.
        /// </summary>
        private void lvwApp_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            try
            {
                lvwApp.ListViewItemSorter = m_lvwColumnSorter; 
                sortList(sender, e);
                lvwApp.ListViewItemSorter = null;
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
            }
        }
        private void lvwBlockedapp_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            try
            {
                lvwBlockedapp.ListViewItemSorter = m_lvwColumnSorter; 
                sortList(sender, e);
                lvwBlockedapp.ListViewItemSorter = null;
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
            }
        }
        #endregion
        private void frmAppBlocker_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // KeyPreview is on, so Escape closes the form even while a child control has
                // focus. FormClosing still prompts for unsaved changes.
                if (e.KeyCode == Keys.Escape)
                {
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
            }
        }
        // procedure btnScheduler
        private void btnScheduler_Click(System.Object sender, System.EventArgs e)
        {
            // The global reference is set only while the scheduler dialog is open and is cleared
            // in finally.
            try
            {
                Config.g_frmAppBlockerSched = new frmAppBlockScheduler();
                Config.g_frmAppBlockerSched.ShowDialog();
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
                MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);	
            }
            finally
            {
                Config.g_frmAppBlockerSched = null;
            }
        }
        /// <summary>
        /// Each ComboItem carries EXE_CATEGORY_ID as its value. Rethrows after logging, so a
        /// failure reaches the Load handler's message.
        /// </summary>
        public void fillCategory()
        {
            DataTable dtAppCat = new DataTable("AppCat");
            try
            {
                dtAppCat = m_objApp.getCategory();
                cmbCategory.Items.Clear();
                if (dtAppCat != null)
                {
                    for (int i = 0; i < dtAppCat.Rows.Count; i++)
                    {
                        cmbCategory.Items.Add(new ComboItem(Convert.ToInt32(dtAppCat.Rows[i]["EXE_CATEGORY_ID"].ToString()),dtAppCat.Rows[i]["EXE_CATEGORY_NAME"].ToString()));
                    }
                }
                // Sorting is switched on after filling. Index 0, which the timer selects, is
                // therefore the first category in display order, not the first row returned.
                cmbCategory.Sorted = true;
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
                throw ex;
            }
        }
        /// <summary>
        /// One-shot timer started at the end of Load. Selecting index 0 raises
        /// SelectedIndexChanged, which runs LoadExes. With no categories, editing is turned off and
        /// m_blnValidCat is set to false.
        /// </summary>
        private void TmrInitial_Tick(System.Object sender, System.EventArgs e)
        {
            
            try
            {
                TmrInitial.Enabled = false;
                if ((cmbCategory.Items.Count > 0))
                {
                    cmbCategory.SelectedIndex = 0;
                }
                else
                {
                    m_blnValidCat = false;
                    disableButtons();
                }
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
                MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            
        }
        /// <summary>
        /// Clears both lists and refills them for the group and the selected category. A new sorter
        /// is created, so the sort state resets on every reload.
        /// </summary>
        private void LoadExes()
        {
            try
            {
                lvwApp.Items.Clear();
                lvwBlockedapp.Items.Clear();
                m_objApp.getEXEs(lvwApp, m_intAppGroup, ((ComboItem)cmbCategory.SelectedItem).Value);
                m_objApp.getBlockedEXEList(lvwBlockedapp, m_intAppGroup, ((ComboItem)cmbCategory.SelectedItem).Value);
                //object to sort items in the listview
                m_lvwColumnSorter = new ListViewColumnSorterNew();
                //change width to display vertical scrool bar
                if (lvwApp.Items.Count > 13)
                {
                    // More than 13 rows use the narrowed column, 163 px. Otherwise the column is
                    // 180 px.
                    lvwApp.Columns[1].Width = m_cLVWCOLUMN2ADJUSTEDWIDTH;
                }
                else
                {
                    lvwApp.Columns[1].Width = m_cLVWCOLUMN2NORMALWIDTH;
                }
                //change width to display vertical scrool bar
                if (lvwBlockedapp.Items.Count > 13)
                {
                    lvwBlockedapp.Columns[1].Width = m_cLVWCOLUMN2ADJUSTEDWIDTH;
                }
                else
                {
                    lvwBlockedapp.Columns[1].Width = m_cLVWCOLUMN2NORMALWIDTH;
                }
                //sort Application Listview
                lvwApp.ListViewItemSorter = m_lvwColumnSorter;
                lvwApp.Sort();
                lvwApp.ListViewItemSorter = null;
                //sort Blocked Listview
                lvwBlockedapp.ListViewItemSorter = m_lvwColumnSorter;
                lvwBlockedapp.Sort();
                lvwApp.ListViewItemSorter = null;
                cmbCategory.Focus();
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
                throw ex;
            }

        }
        private void mnuRemove_Click(object sender, EventArgs e)
        {
            try
            {
                // Remove acts only when the allowed list has focus. Blocked items are never
                // deleted from this menu.
                if (this.ActiveControl.Name == "lvwApp")
                {
                    RemoveItem(ref lvwApp);
                }
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
                MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        protected void getAppCategroy(object sender, System.EventArgs e)
        {
            System.Windows.Forms.MenuItem item = null;
            string strCategroyName = null;
            try
            {
                item = (MenuItem)sender;
                if (item != null)
                {
                    strCategroyName = item.Text.Trim();
                    // Compares the menu text with the selected category's string form. A match
                    // means there is nothing to move.
                    if (strCategroyName == cmbCategory.SelectedItem.ToString()) //if selected category and the category in which the application exiss are same
                    {
                        MessageBox.Show("Application(s) already existing in the specified category.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else
                    {
                        MoveToCategroy(strCategroyName);
                    }
                }
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
                throw ex;
            }
            finally
            {
                // The sender menu item is disposed after use.
                item.Dispose();
                item = null;
            }
        }
        /// <summary>
        /// Reassigns the selected allowed items by name. Each one leaves the view once the store
        /// confirms, because it no longer belongs to the displayed category.
        /// </summary>
        private void MoveToCategroy(string strCategroyName)
        {
            appBlocker objApp = null;
            try
            {
                objApp = new appBlocker();
                if (strCategroyName != null)
                {
                    foreach (ListViewItem item in lvwApp.SelectedItems)
                    {
                        if (objApp.ChangeAppCategory(item.Text, strCategroyName) == true)
                        {
                            item.Remove();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
                throw ex;
            }
            finally
            {
                objApp = null;
                if (lvwApp.Items.Count < 14)
                {
                    lvwApp.Columns[1].Width = m_cLVWCOLUMN2NORMALWIDTH;
                }
            }
        }
        /// <summary>
        /// Click fires after Checked has toggled, so Checked already holds the new state, and
        /// answering No puts it back. Both branches write to the store at once, not through Apply.
        /// </summary>
        private void chkEnable_Click(object sender, EventArgs e)
        {
            schSettings objSchSett = null;
            // 0 - InActive, 1 - Active
            int intAppSchedPerm = 0;
            try
            {
                objSchSett = new schSettings();
                // Clicks do nothing until the form has finished loading.
                if (blnLoaded)
                {
                    DialogResult message;
                    if (chkEnable.Checked == false)//disable app blocker since unchecked
                    {
                        message = MessageBox.Show("Are you sure you want to disable the App blocker? App blocker scheduler will also be disabled.", Config.g_cSTRMSGTITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (message == DialogResult.No)
                        {
                            chkEnable.Checked = true;
                            return;
                        }
                        // Disabling turns the scheduler off before the blocker state. Enabling
                        // sets only the blocker state and leaves the scheduler as stored.
                        objSchSett.UpdateAppScheduler(m_intAppGroup, 0);
                        m_objApp.UpdateAppBlockerState(m_intAppGroup, 0);
                        BCAddin.SendMessageToConsole(BCDataProcess.getBlockedProgramListData(m_intAppGroup.ToString(), "0", BCAddin.intConsoleGroupType, BCAddin.strConsoleObjectName));
                    }
                    else
                    {
                        message = MessageBox.Show("Are you sure you want to enable the App blocker?", Config.g_cSTRMSGTITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (message == DialogResult.No)
                        {
                            chkEnable.Checked = false;
                            return;
                        }
                        m_objApp.UpdateAppBlockerState(m_intAppGroup, 1);
                        BCAddin.SendMessageToConsole(BCDataProcess.getBlockedProgramListData(m_intAppGroup.ToString(), "0", BCAddin.intConsoleGroupType, BCAddin.strConsoleObjectName));
                    }

                    // The scheduler button follows the new state. For group operators it also
                    // needs permission character 18.
                    if (BCAddin.strBCPermissions.Length > 0)
                    {
                        intAppSchedPerm = Convert.ToInt32(BCAddin.strBCPermissions[18].ToString());
                    }
                    if (BCAddin.intBCOperatorId != 0)
                    {
                        if (BCAddin.intBCOperatorRole == 1)//group operator
                        {
                            if (intAppSchedPerm == 1) //user have access to enable/disable schedular
                            {
                                btnScheduler.Enabled = chkEnable.Checked;                                
                            }
                            else
                            {
                                btnScheduler.Enabled = false;
                            }
                        }
                        else//SuperAdmin
                        {
                            btnScheduler.Enabled = chkEnable.Checked;
                        }
                    }
                    else
                    {
                        btnScheduler.Enabled = chkEnable.Checked;
                    }
                }
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
                MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                objSchSett = null;   
            }
        }
        private void btnManage_Click(object sender, EventArgs e)
        {
        }
        private void txtApp_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Ctrl+A selects all the text, and e.Handled stops the key from being processed
                // further.
                if (e.Control && e.KeyCode == Keys.A)
                {
                    e.Handled = true;
                    txtApp.SelectAll();
                }
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
            }
        }
        private void txtDesc_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.Control && e.KeyCode == Keys.A)
                {
                    e.Handled = true;
                    txtDesc.SelectAll();
                }
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
            }
        }

        /// <summary>
        /// A category change reloads both lists and discards moves that were not applied.
        /// </summary>
        private void cmbCategory_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                LoadExes();
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
                MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void txtApp_Enter(object sender, EventArgs e)
        {
            try
            {
                txtApp.SelectAll();
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
            }
        }

        private void txtDesc_Enter(object sender, EventArgs e)
        {
            try
            {
                txtDesc.SelectAll();
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
            }
        }

        private void frmAppBlocker_FormClosed(System.Object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            try
            {
                // The global reference is cleared so that a new instance can be created next time.
                Config.g_frmAppBlocker = null;
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
            }
        }

        private void btnWarningMessage_Click(object sender, EventArgs e)
        {
            frmDisplayWarningMessageAppBlocker frm = null;
            try
            {
                frm = new frmDisplayWarningMessageAppBlocker();
                frm.ShowDialog();
                // The flag is reset after reading, so the next dialog starts at 0. Any other value
                // leaves Apply as it was.
                if (intUpdateMsg == 1)
                {
                    btnApply.Enabled = true;
                    intUpdateMsg = 0;
                }
                else
                {
                    intUpdateMsg = 0;
                }
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
                MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                frm = null;
            }
        }

        private void txtDesc_TextChanged(object sender, EventArgs e)
        {
            try
            {
                ProcessAppBlockerPermissions();
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
            }
        }

        /// <summary>
        /// Remove depends on the list having items, not on a selection. RemoveItem asks for a
        /// selection itself.
        /// </summary>
        private void lvwApp_SelectedIndexChanged(object sender, EventArgs e)
        {
            int intAppRevePerm = 0;
            try
            {
                if (BCAddin.strBCPermissions.Length > 0)
                {
                    intAppRevePerm = Convert.ToInt32(BCAddin.strBCPermissions[15].ToString());
                }
                if (BCAddin.intBCOperatorId != 0)
                {
                    if (BCAddin.intBCOperatorRole == 1)//group operator
                    {
                        if (intAppRevePerm == 1) //user have access to remove app
                        {
                            if (lvwApp.Items.Count > 0)
                            {
                                btnRemove.Enabled = true;
                            }
                            else
                            {
                                btnRemove.Enabled = false;
                            }
                        }
                        else
                        {
                            btnRemove.Enabled = false;
                        }
                    }
                    else//Super admin
                    {
                        if (lvwApp.Items.Count > 0)
                        {
                            btnRemove.Enabled = true;
                        }
                        else
                        {
                            btnRemove.Enabled = false;
                        }
                    }
                }
                else
                {
                    if (lvwApp.Items.Count > 0)
                    {
                        btnRemove.Enabled = true;
                    }
                    else
                    {
                        btnRemove.Enabled = false;
                    }
                }
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);                
            }
        }
    #endregion
}

}
