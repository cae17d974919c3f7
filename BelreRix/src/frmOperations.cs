/*
 * Shows and edits one operator's rights: which groups in the PC and user trees the operator may
 * manage, and which operations of the console (CW) and of each installed plug-in solution (AP, BC,
 * BR, PM) the operator may perform. On load the form copies group nodes from the main form's
 * trees, builds one collapsible panel with a check-box tree per solution, and then ticks the
 * stored groups and rights. Each solution's rights are a string of '0' and '1' characters; the
 * string is upgraded in place to the current layout and then read one character per tree node in
 * pre-order, starting at the root. Apply relinks the checked groups and rebuilds every rights
 * string from the trees in that same pre-order, so the node order in the Create*Panel methods and
 * the character order in the database must stay in step. The blnFlag field, the enabled state of
 * btnApply and the Tag values of the host panels (CW 1, BC 2, BR 3, PM 4, AP 5) are the state
 * shared by loading, editing, saving and panel toggling.
 */
using System;
using System.Data;
using System.Drawing;
using System.Collections;
using System.Net;
using System.Windows.Forms;

namespace BelreRix
{
	//Purpose: Provide User interface to set the operations which a user can perform and change the privilige of each feature
	public class frmOperations : System.Windows.Forms.Form
	{
		#region Class variables

		private operations m_objOp;
		/// <summary>
		/// Operator whose rights are shown and saved. Every operations call in this form passes
		/// this value, so the caller must set it before the form loads; if it is never set, 0 is
		/// passed through unchanged.
		/// </summary>
		public int m_intOperatorID = 0;
		/// <summary>
		/// When not null at load time, it is appended to the window title after a dash.
		/// </summary>
		public string m_strOperatorName = null;
		private System.Windows.Forms.Label lblGroupTitle;
		private System.Windows.Forms.Label lblOperationTitle;
		private System.Windows.Forms.Button btnApply;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.LinkLabel lnkHelp;
        private PictureBox PBuserpermission;
        private Label lblUserPerm;
        /// <summary>
        /// Designer image list given to both group trees; frmOperations_Load swaps in ilsPC and
        /// ilsUser before it copies any node, so the copied ImageIndex values pick from those lists
        /// instead.
        /// </summary>
        private ImageList ilsGroup;
        private TreeView trePC;
        internal Label lblHeader;
        private ImageList ilsPC;
        private ImageList ilsUser;
        private CSharpCustomTabControl.CustomTabControl customTabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private TreeView treUser;
        private Panel pnlMain;
        /// <summary>
        /// Host for the solution panels. Each child FlowLayoutPanel receives one solution's panel
        /// from FillOperationTreeView, and that child's Tag then identifies the solution for
        /// SetPanels and the header click handlers.
        /// </summary>
        private FlowLayoutPanel flpMain;
        private FlowLayoutPanel flpPanel1;
        private FlowLayoutPanel flpPanel2;
        private FlowLayoutPanel flpPanel3;
        private FlowLayoutPanel flpPanel4;
        private FlowLayoutPanel flpPanel5;
        /// <summary>
        /// Toggle icons for the panel headers: index 0 is keyed Plus.png and index 1 minus.png. A
        /// header shows index 1 while its panel is open and index 0 while it is collapsed.
        /// </summary>
        public ImageList ImageList1;
        /// <summary>
        /// Toggle icon of the CW header. CreateObneTixPanel always builds it during load, so
        /// SetPanels uses it without a null check, while the BC, BR and PM icons stay null when
        /// their plug-in has no panel.
        /// </summary>
        private PictureBox pboxUpDown;
        private PictureBox pboxBCUpDown;
        private PictureBox pboxBRUpDown;
        private PictureBox pboxPMUpDown;
        private PictureBox pboxAPUpDown;
        /// <summary>
        /// The five operation trees are created at load time by the Create*Panel methods, not by
        /// the designer. The AP, BC, BR and PM trees stay null when their solution has no panel, so
        /// their Load*permissions and *PermissionString methods are called only behind the same
        /// plug-in check.
        /// </summary>
        private TreeView tvCWView;
        private TreeView tvBCView;
        private TreeView tvBRView;
        private TreeView tvPMView;
        private TreeView tvAPView;
        /// <summary>
        /// True only while LoadOperatorGroups restores the stored groups. During that time
        /// trePC_AfterCheck and treUser_AfterCheck do not push a tick down to the children, so
        /// ticking a stored parent does not also tick children that are not stored.
        /// </summary>
        private bool blnFlag;

		#endregion Class variables

		/// Required designer variable.
		private System.ComponentModel.IContainer components = null;

		/// Clean up any resources being used.
		protected override void Dispose( bool disposing )
		{
			// The designer components, which include the four image lists, are released only on an
			// explicit dispose; on finalization only the base class cleanup runs.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// Required method for Designer support - do not modify
		// the contents of this method with the code editor.
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmOperations));
            this.ilsGroup = new System.Windows.Forms.ImageList(this.components);
            this.lblGroupTitle = new System.Windows.Forms.Label();
            this.lblOperationTitle = new System.Windows.Forms.Label();
            this.btnApply = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.lnkHelp = new System.Windows.Forms.LinkLabel();
            this.lblUserPerm = new System.Windows.Forms.Label();
            this.PBuserpermission = new System.Windows.Forms.PictureBox();
            this.lblHeader = new System.Windows.Forms.Label();
            this.ilsPC = new System.Windows.Forms.ImageList(this.components);
            this.ilsUser = new System.Windows.Forms.ImageList(this.components);
            this.pnlMain = new System.Windows.Forms.Panel();
            this.flpMain = new System.Windows.Forms.FlowLayoutPanel();
            this.flpPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.flpPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.flpPanel3 = new System.Windows.Forms.FlowLayoutPanel();
            this.flpPanel4 = new System.Windows.Forms.FlowLayoutPanel();
            this.flpPanel5 = new System.Windows.Forms.FlowLayoutPanel();
            this.ImageList1 = new System.Windows.Forms.ImageList(this.components);
            this.customTabControl1 = new CSharpCustomTabControl.CustomTabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.trePC = new System.Windows.Forms.TreeView();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.treUser = new System.Windows.Forms.TreeView();
            ((System.ComponentModel.ISupportInitialize)(this.PBuserpermission)).BeginInit();
            this.pnlMain.SuspendLayout();
            this.flpMain.SuspendLayout();
            this.customTabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // ilsGroup
            // 
            this.ilsGroup.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilsGroup.ImageStream")));
            this.ilsGroup.TransparentColor = System.Drawing.Color.Transparent;
            this.ilsGroup.Images.SetKeyName(0, "root16.png");
            this.ilsGroup.Images.SetKeyName(1, "Group16.png");
            // 
            // lblGroupTitle
            // 
            this.lblGroupTitle.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblGroupTitle.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblGroupTitle.ForeColor = System.Drawing.SystemColors.Highlight;
            this.lblGroupTitle.Location = new System.Drawing.Point(7, 45);
            this.lblGroupTitle.Name = "lblGroupTitle";
            this.lblGroupTitle.Size = new System.Drawing.Size(184, 14);
            this.lblGroupTitle.TabIndex = 5;
            this.lblGroupTitle.Text = "Operator accessible groups";
            // 
            // lblOperationTitle
            // 
            this.lblOperationTitle.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblOperationTitle.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOperationTitle.ForeColor = System.Drawing.SystemColors.Highlight;
            this.lblOperationTitle.Location = new System.Drawing.Point(270, 61);
            this.lblOperationTitle.Name = "lblOperationTitle";
            this.lblOperationTitle.Size = new System.Drawing.Size(184, 14);
            this.lblOperationTitle.TabIndex = 6;
            this.lblOperationTitle.Text = "Allowed operations for the operator";
            this.lblOperationTitle.Click += new System.EventHandler(this.lblOperationTitle_Click);
            // 
            // btnApply
            // 
            this.btnApply.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnApply.Location = new System.Drawing.Point(450, 615);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(75, 21);
            this.btnApply.TabIndex = 5;
            this.btnApply.Text = "Apply";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCancel.Location = new System.Drawing.Point(370, 615);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 21);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnOK.Location = new System.Drawing.Point(290, 615);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 21);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // lnkHelp
            // 
            this.lnkHelp.LinkColor = System.Drawing.SystemColors.Highlight;
            this.lnkHelp.Location = new System.Drawing.Point(5, 618);
            this.lnkHelp.Name = "lnkHelp";
            this.lnkHelp.Size = new System.Drawing.Size(32, 16);
            this.lnkHelp.TabIndex = 2;
            this.lnkHelp.TabStop = true;
            this.lnkHelp.Text = "Help";
            this.lnkHelp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkHelp_LinkClicked);
            // 
            // lblUserPerm
            // 
            this.lblUserPerm.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblUserPerm.ForeColor = System.Drawing.SystemColors.Highlight;
            this.lblUserPerm.Location = new System.Drawing.Point(47, 25);
            this.lblUserPerm.Name = "lblUserPerm";
            this.lblUserPerm.Size = new System.Drawing.Size(392, 15);
            this.lblUserPerm.TabIndex = 4;
            this.lblUserPerm.Text = "The accessible groups and allowed operations for the operator.";
            // 
            // PBuserpermission
            // 
            this.PBuserpermission.Image = global::BelreRix.Properties.Resources.userper;
            this.PBuserpermission.Location = new System.Drawing.Point(8, 6);
            this.PBuserpermission.Name = "PBuserpermission";
            this.PBuserpermission.Size = new System.Drawing.Size(34, 32);
            this.PBuserpermission.TabIndex = 8;
            this.PBuserpermission.TabStop = false;
            // 
            // lblHeader
            // 
            this.lblHeader.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblHeader.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.lblHeader.ForeColor = System.Drawing.Color.Green;
            this.lblHeader.Location = new System.Drawing.Point(46, 4);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(163, 21);
            this.lblHeader.TabIndex = 70;
            this.lblHeader.Text = "Operator Permissions";
            // 
            // ilsPC
            // 
            this.ilsPC.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilsPC.ImageStream")));
            this.ilsPC.TransparentColor = System.Drawing.Color.Transparent;
            this.ilsPC.Images.SetKeyName(0, "root16.png");
            this.ilsPC.Images.SetKeyName(1, "Group16.png");
            this.ilsPC.Images.SetKeyName(2, "openGroup16.png");
            this.ilsPC.Images.SetKeyName(3, "computer16.png");
            this.ilsPC.Images.SetKeyName(4, "computerOff16.png");
            this.ilsPC.Images.SetKeyName(5, "FadeGroupX.png");
            this.ilsPC.Images.SetKeyName(6, "faderoot16.png");
            // 
            // ilsUser
            // 
            this.ilsUser.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilsUser.ImageStream")));
            this.ilsUser.TransparentColor = System.Drawing.Color.Transparent;
            this.ilsUser.Images.SetKeyName(0, "users16.png");
            this.ilsUser.Images.SetKeyName(1, "Group16.png");
            this.ilsUser.Images.SetKeyName(2, "openGroup16.png");
            this.ilsUser.Images.SetKeyName(3, "User16_22.png");
            this.ilsUser.Images.SetKeyName(4, "usersmall16_22.png");
            this.ilsUser.Images.SetKeyName(5, "FadeGroupX.png");
            this.ilsUser.Images.SetKeyName(6, "fadeUsers16.png");
            // 
            // pnlMain
            // 
            this.pnlMain.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlMain.Controls.Add(this.flpMain);
            this.pnlMain.Location = new System.Drawing.Point(267, 79);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(258, 529);
            this.pnlMain.TabIndex = 72;
            // 
            // flpMain
            // 
            this.flpMain.AutoSize = true;
            this.flpMain.Controls.Add(this.flpPanel1);
            this.flpMain.Controls.Add(this.flpPanel2);
            this.flpMain.Controls.Add(this.flpPanel3);
            this.flpMain.Controls.Add(this.flpPanel4);
            this.flpMain.Controls.Add(this.flpPanel5);
            this.flpMain.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flpMain.Location = new System.Drawing.Point(2, 1);
            this.flpMain.Margin = new System.Windows.Forms.Padding(3, 1, 3, 3);
            this.flpMain.Name = "flpMain";
            this.flpMain.Size = new System.Drawing.Size(251, 524);
            this.flpMain.TabIndex = 0;
            // 
            // flpPanel1
            // 
            this.flpPanel1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flpPanel1.Location = new System.Drawing.Point(3, 3);
            this.flpPanel1.Name = "flpPanel1";
            this.flpPanel1.Size = new System.Drawing.Size(240, 67);
            this.flpPanel1.TabIndex = 0;
            // 
            // flpPanel2
            // 
            this.flpPanel2.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flpPanel2.Location = new System.Drawing.Point(3, 74);
            this.flpPanel2.Margin = new System.Windows.Forms.Padding(3, 1, 3, 3);
            this.flpPanel2.Name = "flpPanel2";
            this.flpPanel2.Size = new System.Drawing.Size(240, 77);
            this.flpPanel2.TabIndex = 1;
            // 
            // flpPanel3
            // 
            this.flpPanel3.Location = new System.Drawing.Point(3, 155);
            this.flpPanel3.Margin = new System.Windows.Forms.Padding(3, 1, 3, 3);
            this.flpPanel3.Name = "flpPanel3";
            this.flpPanel3.Size = new System.Drawing.Size(240, 77);
            this.flpPanel3.TabIndex = 2;
            // 
            // flpPanel4
            // 
            this.flpPanel4.Location = new System.Drawing.Point(3, 236);
            this.flpPanel4.Margin = new System.Windows.Forms.Padding(3, 1, 3, 3);
            this.flpPanel4.Name = "flpPanel4";
            this.flpPanel4.Size = new System.Drawing.Size(240, 74);
            this.flpPanel4.TabIndex = 3;
            // 
            // flpPanel5
            // 
            this.flpPanel5.Location = new System.Drawing.Point(3, 314);
            this.flpPanel5.Margin = new System.Windows.Forms.Padding(3, 1, 3, 3);
            this.flpPanel5.Name = "flpPanel5";
            this.flpPanel5.Size = new System.Drawing.Size(240, 74);
            this.flpPanel5.TabIndex = 4;
            // 
            // ImageList1
            // 
            this.ImageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ImageList1.ImageStream")));
            this.ImageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.ImageList1.Images.SetKeyName(0, "Plus.png");
            this.ImageList1.Images.SetKeyName(1, "minus.png");
            // 
            // customTabControl1
            // 
            this.customTabControl1.Controls.Add(this.tabPage1);
            this.customTabControl1.Controls.Add(this.tabPage2);
            this.customTabControl1.ItemSize = new System.Drawing.Size(0, 16);
            this.customTabControl1.Location = new System.Drawing.Point(6, 60);
            this.customTabControl1.Name = "customTabControl1";
            this.customTabControl1.Padding = new System.Drawing.Point(20, 0);
            this.customTabControl1.SelectedIndex = 0;
            this.customTabControl1.Size = new System.Drawing.Size(255, 551);
            this.customTabControl1.TabIndex = 71;
            this.customTabControl1.SelectedIndexChanged += new System.EventHandler(this.customTabControl1_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.trePC);
            this.tabPage1.Location = new System.Drawing.Point(4, 20);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(247, 527);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = " PC Mode";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // trePC
            // 
            this.trePC.CheckBoxes = true;
            this.trePC.ImageIndex = 0;
            this.trePC.ImageList = this.ilsGroup;
            this.trePC.Location = new System.Drawing.Point(0, 3);
            this.trePC.Name = "trePC";
            this.trePC.SelectedImageIndex = 0;
            this.trePC.ShowRootLines = false;
            this.trePC.Size = new System.Drawing.Size(247, 520);
            this.trePC.TabIndex = 0;
            this.trePC.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.trePC_AfterCheck);
            this.trePC.MouseClick += new System.Windows.Forms.MouseEventHandler(this.trePC_MouseClick);
            this.trePC.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.trePC_AfterSelect);
            this.trePC.BeforeCheck += new System.Windows.Forms.TreeViewCancelEventHandler(this.trePC_BeforeCheck);
            this.trePC.Click += new System.EventHandler(this.trePC_Click);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.treUser);
            this.tabPage2.Location = new System.Drawing.Point(4, 20);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(247, 524);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "User Mode";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // treUser
            // 
            this.treUser.CheckBoxes = true;
            this.treUser.ImageIndex = 0;
            this.treUser.ImageList = this.ilsGroup;
            this.treUser.Location = new System.Drawing.Point(0, 3);
            this.treUser.Name = "treUser";
            this.treUser.SelectedImageIndex = 0;
            this.treUser.ShowRootLines = false;
            this.treUser.Size = new System.Drawing.Size(247, 508);
            this.treUser.TabIndex = 1;
            this.treUser.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treUser_AfterCheck);
            // 
            // frmOperations
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(531, 643);
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.customTabControl1);
            this.Controls.Add(this.lblHeader);
            this.Controls.Add(this.lblUserPerm);
            this.Controls.Add(this.PBuserpermission);
            this.Controls.Add(this.lnkHelp);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.lblOperationTitle);
            this.Controls.Add(this.lblGroupTitle);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmOperations";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Operator Permissions";
            this.Load += new System.EventHandler(this.frmOperations_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmOperations_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmOperations_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmOperations_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.PBuserpermission)).EndInit();
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.flpMain.ResumeLayout(false);
            this.customTabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.ResumeLayout(false);

		}


		#endregion
		//Purpose: Constructor of the form to initialize componenets
		public frmOperations()
		{
			// InitializeComponent builds only the static layout. The operation trees, their
			// headers and the toggle icons are created later in frmOperations_Load, so nothing
			// that runs before load may touch tvCWView or its siblings.
			InitializeComponent();
		}

		//Purpose: Event Handler raised when form loads; fills the trees and calls the appropriate functions
		private void frmOperations_Load(object sender, System.EventArgs e) 
		{
			// Load runs in a fixed order: copy the groups into trePC and treUser, build the
			// solution panels (CW first, so it takes flpPanel1), collapse flpPanel2 to flpPanel5,
			// tick the stored groups, then tick the stored operations. Each Load*permissions call
			// must come after the FillOperationTreeView call that creates its tree. Any exception
			// is logged and ends the load, which leaves the rest of the form unfilled or unticked.
			CWPluginManager objPlugInMgr = null;
			try
			{
				objPlugInMgr = new CWPluginManager();
				if (m_strOperatorName != null)
				{
					// For example, the designer title Operator Permissions with the name ops1
					// becomes Operator Permissions - ops1.
					this.Text = this.Text + " - " + m_strOperatorName;
				}
				m_objOp = new operations();
			
				// Apply starts disabled. Any of the AfterCheck handlers enables it again, and that
				// includes the check changes made below while the stored ticks are applied.
				btnApply.Enabled = false;
				m_objOp = null;
				trePC.Focus();
				// The designer gives trePC the ilsGroup list. Switching to ilsPC before the copy
				// makes the ImageIndex values copied from the main form pick from this list's
				// seven images.
				trePC.ImageList = ilsPC;
				TreeNode tnNode;
				// Each top-level node of the main form's PC tree is copied with its text, tag and
				// both image indices. The Tag is the value that is later converted to an integer
				// and passed to OperatorGroupExist and AddOperatorGroups, so it must survive the
				// copy.
				foreach (TreeNode myNode in Config.g_frmMain.trePC.Nodes)
				{
					tnNode = new TreeNode(myNode.Text);
					tnNode.Tag = myNode.Tag;
                    tnNode.ImageIndex = myNode.ImageIndex;
                    tnNode.SelectedImageIndex = myNode.SelectedImageIndex;
					// Only nodes whose ImageIndex is 0, 1 or 2 are added to trePC. The recursion
					// below still visits the children of every node, including nodes that were not
					// added.
					if (tnNode.ImageIndex == 0 || tnNode.ImageIndex == 1 || tnNode.ImageIndex == 2)
					{
						trePC.Nodes.Add(tnNode);
					}
					// The recursion copies the whole subtree under the new node and applies the
					// same image-index test at every level.
					IterateTreeNodesPC(myNode,tnNode);
				}
				// The user tree is copied the same way, with ilsUser supplying its images and
				// IterateTreeNodesUser doing the recursion.
				treUser.ImageList = ilsUser;
                TreeNode tnUser;
				foreach (TreeNode myNode in Config.g_frmMain.treUser.Nodes)
				{
					tnUser = new TreeNode(myNode.Text);
					tnUser.Tag = myNode.Tag;
					tnUser.ImageIndex = myNode.ImageIndex;
                    tnUser.SelectedImageIndex = myNode.SelectedImageIndex;
					if (tnUser.ImageIndex == 0 || tnUser.ImageIndex == 1 || tnUser.ImageIndex == 2)
					{
						treUser.Nodes.Add(tnUser);
					}
					IterateTreeNodesUser(myNode,tnUser);
                }

                // The CW panel is filled first and without any condition, so it always takes the
                // first empty host, flpPanel1, with Tag 1. Each installed plug-in then takes the
                // next empty host in the order AP, BC, BR, PM, so a plug-in's position depends on
                // which plug-ins come before it.
                FillOperationTreeView(4);
                // A plug-in counts as present only when its check returns exactly 1. Any other
                // result leaves that solution without a panel, a tree and loaded rights.
                if (objPlugInMgr.CheckAPPluggin() == 1)
                {
                    FillOperationTreeView(0);
                }
                if (objPlugInMgr.CheckBCPluggin() == 1)
                {
                    FillOperationTreeView(1);
                }
                if (objPlugInMgr.CheckBRPluggin() == 1)
                {
                    FillOperationTreeView(2);

                }
                if (objPlugInMgr.CheckPMPluggin() == 1)
                {
                    FillOperationTreeView(3);

                }

                // The four lower hosts start collapsed to a header strip 22 pixels high and 246
                // wide. flpPanel1 keeps its auto size, so the CW list is the only open panel.
                // Hosts that received no solution are collapsed as well.
                flpPanel2.AutoSize = false;
                flpPanel2.WrapContents = false;
                flpPanel2.Height = 22;
                flpPanel2.Width = 246;

                flpPanel3.AutoSize = false;
                flpPanel3.WrapContents = false;
                flpPanel3.Height = 22;
                flpPanel3.Width = 246;

                flpPanel4.AutoSize = false;
                flpPanel4.WrapContents = false;
                flpPanel4.Height = 22;
                flpPanel4.Width = 246;

                flpPanel5.AutoSize = false;
                flpPanel5.WrapContents = false;
                flpPanel5.Height = 22;
                flpPanel5.Width = 246;

                // Groups are ticked before operations. LoadOperatorGroups sets blnFlag so that the
                // group trees do not push ticks down to children while the stored groups are
                // restored.
                LoadOperatorGroups();

                LoadCWpermissions();//load BelreRix operator permission

                // Each plug-in is checked again here. The result must match the one above, because
                // each Load*permissions method reads a tree that exists only if its panel was
                // built.
                if (objPlugInMgr.CheckAPPluggin() == 1)
                {
                    LoadAPpermissions();

                }
                if (objPlugInMgr.CheckBCPluggin() == 1)
                {
                    LoadBCpermissions();

                }
                if (objPlugInMgr.CheckBRPluggin() == 1)
                {
                    LoadBRpermissions();

                }
                if (objPlugInMgr.CheckPMPluggin() == 1)
                {
                    LoadPMpermissions();

                }
               
			}
			catch(Exception exp)
			{
				// GetHRForException turns the exception into its HRESULT number, which starts the
				// log line ahead of the message and the stack trace. Errors are only logged, so a
				// failed load leaves a partly filled form open.
				clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(exp) + ": " + exp.Message + System.Environment.NewLine + exp.StackTrace , clsLogToFile.LOGTYPE.bcLogError, true);
			}
			finally
			{
				m_objOp = null;
                objPlugInMgr = null;
            }
		}

        /// <summary>
        /// Load operator group permission and tick check boxes accordingly
        /// </summary>
        private void LoadOperatorGroups()
        {
            // Ticks each group the operator is already linked to, first in trePC and then in
            // treUser. OperatorGroupExist is asked once per node, so the number of lookups equals
            // the number of nodes in both trees. Only a result of exactly 1 ticks a node. Nothing
            // is unticked here, so the method expects the freshly copied trees from
            // frmOperations_Load.
            TreeNode tnUser = null;
            operations objOperationsBL = null;
            try
            {
                objOperationsBL = new operations();
                // Set before any tick so that the AfterCheck handlers of trePC and treUser leave
                // the children alone. The finally block clears it after both success and failure.
                blnFlag = true;
                foreach (TreeNode myNode in trePC.Nodes)
                {
                    tnUser = new TreeNode(myNode.Text);
                    tnUser.Tag = myNode.Tag;
                    // Convert.ToInt32 of a null Tag gives 0, so an untagged node is looked up as
                    // group 0.
                    if (objOperationsBL.OperatorGroupExist(m_intOperatorID, Convert.ToInt32(myNode.Tag)) == 1)
                    {
                        myNode.Checked = true;
                    }
                    // tnUser is a detached copy that is only passed along as a parameter;
                    // IterateAndLoadGroup walks the children of myNode itself.
                    IterateAndLoadGroup(myNode, tnUser, m_intOperatorID);
                }
                tnUser = null;
                foreach (TreeNode myNode in treUser.Nodes)
                {
                    tnUser = new TreeNode(myNode.Text);
                    tnUser.Tag = myNode.Tag;

                    if (objOperationsBL.OperatorGroupExist(m_intOperatorID, Convert.ToInt32(myNode.Tag)) == 1)
                    {
                        myNode.Checked = true;
                    }
                    IterateAndLoadGroup(myNode, tnUser, m_intOperatorID);

                }
            }
            catch (Exception exp)
            {
                // The error is logged and the remaining top-level nodes are skipped. Nodes ticked
                // up to this point stay ticked.
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(exp) + ": " + exp.Message + System.Environment.NewLine + exp.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                blnFlag = false;
            }
            finally
            {
                objOperationsBL = null;
                blnFlag = false;
                tnUser = null;
            }
        }

        /// <summary>
        /// Load Operator access permission for BelreRix and tick the check boxes accordingly
        /// </summary>
        private void LoadCWpermissions()
        {
            // Reads the stored CW rights and ticks the matching nodes of the flat tvCWView list,
            // one character per node by position, after aligning the stored string with the seven
            // nodes.
            string strPermissions = "";
            operations objOp = null;
            int iCounter = 0;
            bool blnUpdate = false;
            try
            {
                objOp = new operations();
                // Solution -1 selects the CW rights. Indices 0 to 3 select AP, BC, BR and PM, the
                // same numbering that GetSolutionFileVersion, getDaysLeft and RegistrationCheck
                // use elsewhere in this form.
                strPermissions = objOp.getOperatorPermission(m_intOperatorID, -1);
                
                // A string of seven characters or fewer is padded with '0' up to eight characters
                // and marked for write-back. For example, a stored '1101' becomes '11010000'.
                while (strPermissions.Length <= 7)//this addition of 0 char is due to Mobility was separate solution for CW prior 4.1.8
                {
                    strPermissions = strPermissions + "0";
                    blnUpdate = true;
                }
                // The character at index 4 is stored but has no node. Removing it lines the string
                // up with the seven nodes of tvCWView. Padding guarantees at least eight
                // characters, so the removal cannot run past the end. In the example, '11010000'
                // becomes '1101000', which ticks nodes 0, 1 and 3.
                strPermissions = strPermissions.Remove(4, 1);

                if (blnUpdate)
                {
                    // The padded string is saved in its stored shape, with a '0' put back at index
                    // 4, so the database copy has at least eight characters from now on. In the
                    // example the saved value is '11010000'.
                    objOp.UpdateOperatorPermissions(m_intOperatorID, strPermissions.Insert(4, "0"), -1);
                }

                if (strPermissions != "")
                {
                    for (iCounter = 0; iCounter <= strPermissions.Length - 1; iCounter++)
                    {
                        // Only a '1' ticks a node. Any other character leaves the node as it is,
                        // and so does the loop ending before the last node. Each tick raises
                        // tvCWView_AfterCheck, which enables Apply.
                        if (strPermissions[iCounter].ToString() == "1")
                        {
                            tvCWView.Nodes[iCounter].Checked = true;
                        }
                    }

                }
            }
            catch (Exception exp)
            {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(exp) + ": " + exp.Message + System.Environment.NewLine + exp.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                objOp = null;
            }
        }

        /// <summary>
        /// Load Operator access permission for AccessPatrol and tick the check boxes accordingly
        /// </summary>
        private void LoadAPpermissions()
        {
            // Reads the stored AP rights (solution 0), extends short strings to the layout of the
            // installed AP version, saves the result, and ticks tvAPView in pre-order, one
            // character per node starting with the All root.
            string strPermissions = "";
            operations objOp = null;
            CWPluginManager objPlugInMgr = null;
            TreeNode tnNode;
            try
            {
                objOp = new operations();
                objPlugInMgr = new CWPluginManager();
                // Solution 0 stands for AP throughout this form: the stored rights, the version
                // lookup, the registration check and the days left all use the same index.
                strPermissions = objOp.getOperatorPermission(m_intOperatorID, 0);

                //this updation is due to Camera and Mobility Client Settings has been added 
                //so the existing permission will be updated
                if (Convert.ToInt32(General.CompareVersions("4.1.0.5", objPlugInMgr.GetSolutionFileVersion(0), 4)) <= 0)
                {
                    if (Convert.ToInt32(General.CompareVersions("4.1.0.7", objPlugInMgr.GetSolutionFileVersion(0), 4)) <= 0)
                    {
                        if (Convert.ToInt32(General.CompareVersions("4.2.0.6", objPlugInMgr.GetSolutionFileVersion(0), 4)) <= 0)
                        {
                            // These three checks run one after another, so a short string is
                            // carried all the way up. For example, '11111' becomes '111101', then
                            // '11110001', then '111100010': nine characters, for All plus its
                            // eight children. A nine-character string passes through unchanged.
                            if (strPermissions.Length == 5)
                            {
                                strPermissions = strPermissions.Insert(4, "0");
                            }

                            if (strPermissions.Length == 6)
                            {
                                strPermissions = strPermissions.Insert(5, "0");
                                strPermissions = strPermissions.Insert(6, "0");
                            }

                            if (strPermissions.Length == 8)
                            {
                                strPermissions = strPermissions.Insert(8, "0");
                            }
                        }
                        else
                        {
                            // Here the two checks exclude each other. A six-character string gains
                            // zeros at indices 5 and 6 and becomes eight characters long, which
                            // matches the middle tree: All plus seven children.
                            if (strPermissions.Length == 5)
                            {
                                strPermissions = strPermissions.Insert(4, "0");
                            }
                            else if (strPermissions.Length == 6)
                            {
                                strPermissions = strPermissions.Insert(5, "0");
                                strPermissions = strPermissions.Insert(6, "0");
                            }
                        }
                        // In this branch the string is saved on every load, whether or not it
                        // changed; Trim strips any white space around it first.
                        objOp.UpdateAPDefaultPermission(m_intOperatorID, strPermissions.Trim());
                    }
                    else
                    {
                        // Oldest path: a five-character string gains a '0' at index 4, which opens
                        // the Device Reports slot ahead of the client settings node, and it is
                        // saved only when that happens.
                        if (strPermissions.Length == 5)
                        {
                            strPermissions = strPermissions.Insert(4, "0");
                            objOp.UpdateAPDefaultPermission(m_intOperatorID, strPermissions.Trim());
                        }
                    }
                }

                // tvAPView has a single All root. Its character is read here, and
                // IterateAndLoadPermissions reads the rest in pre-order. The root is only ever
                // ticked, never unticked. Ticking it first lets tvAPView_AfterCheck tick every
                // child before each child's own character sets it explicitly.
                if (strPermissions != "") 
                {
                    foreach (TreeNode myNode in tvAPView.Nodes)
                    {
                        tnNode = new TreeNode(myNode.Text);
                        tnNode.Tag = myNode.Tag;
                        if (strPermissions[0].ToString() == "1")
                        {
                            myNode.Checked = true;
                        }
                        strPermissions = strPermissions.Remove(0, 1);
                        // strPermissions is passed by ref, so the recursion removes one leading
                        // character per node. If the string runs out before the nodes do, the
                        // index read there throws and is logged, and the remaining nodes keep
                        // their state.
                        IterateAndLoadPermissions(myNode, tnNode, ref strPermissions);
                    }

                }
            }
            catch (Exception exp)
            {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(exp) + ": " + exp.Message + System.Environment.NewLine + exp.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                objOp = null;
                objPlugInMgr = null;
                tnNode = null;
            }
        }

        /// <summary>
        /// Load Operator access permission for BrowseControl and tick the check boxes accordingly
        /// </summary>
        private void LoadBCpermissions()
        {
            // Reads the stored BC rights (solution 1), extends them when the installed BC version
            // passes the comparison, saves them, and ticks the 25 nodes of tvBCView in pre-order,
            // All first.
            string strPermissions = "";
            operations objOp = null;
            TreeNode tnNode;
            CWPluginManager objPlugInMgr = null;
            try
            {
                objOp = new operations();
                objPlugInMgr = new CWPluginManager();
                strPermissions = objOp.getOperatorPermission(m_intOperatorID, 1);
                // Inside this branch the string is always saved. A 22-character string gains a '0'
                // at index 5 and then another at index 12, counted in the already lengthened
                // string, which gives 24. A 24-character string gains zeros at 12 and 13, which
                // gives 26. Any other length is saved unchanged.
                if (Convert.ToInt32(General.CompareVersions("4.2.0.0", objPlugInMgr.GetSolutionFileVersion(1), 4)) <= 0)
                {
                    if (strPermissions.Length == 22)
                    {
                        strPermissions = strPermissions.Insert(5, "0");
                        strPermissions = strPermissions.Insert(12, "0");
                    }
                    else if (strPermissions.Length == 24)
                    {
                        strPermissions = strPermissions.Insert(12, "0");
                        strPermissions = strPermissions.Insert(13, "0");
                    }
                    objOp.UpdateBCDefaultPermission(m_intOperatorID, strPermissions.Trim());
                }

                // The same pre-order walk as the AP loader: the All root's character first, then
                // one character per descendant in the order CreateBCSolutionPanel added the nodes.
                if (strPermissions != "")
                {
                    foreach (TreeNode myNode in tvBCView.Nodes)
                    {
                        tnNode = new TreeNode(myNode.Text);
                        tnNode.Tag = myNode.Tag;
                        if (strPermissions[0].ToString() == "1")
                        {
                            myNode.Checked = true;
                        }
                        strPermissions = strPermissions.Remove(0, 1);
                        IterateAndLoadPermissions(myNode, tnNode, ref strPermissions);
                    }
                }
            }
            catch (Exception exp)
            {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(exp) + ": " + exp.Message + System.Environment.NewLine + exp.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                objOp = null;
                tnNode = null;
                objPlugInMgr = null;
            }
        }

        /// <summary>
        /// Load Operator access permission for BrowseReporter and tick the check boxes accordingly
        /// </summary>
        private void LoadBRpermissions()
        {
            // Reads the stored BR rights (solution 2). Strings of up to 18 characters are remapped
            // into a 20-slot layout, every string is padded to at least 20 characters, and
            // tvBRView is ticked in pre-order. The tree has 19 nodes, or 20 when the Copy Group
            // Settings node is present.
            string strPermissions = "";
            operations objOp = null;
            TreeNode tnNode;
            CWPluginManager objPlugInMgr = null;
            try
            {
                objOp = new operations();
                objPlugInMgr = new CWPluginManager();
                strPermissions = objOp.getOperatorPermission(m_intOperatorID, 2);

                //from less than 4.1.0.8, restrictions permission was added in between the existing permissions, so the existing operators in the DB 
                //has to be updated 
                if (strPermissions.Length <= 18)
                {
                    string[] Per = new string[20];//16->version 4.1.0.8, 19->version 4.2.0.6, 20->version 4.3.3, 14-AccessPatrol 
                    int iCount;
                    for (iCount = 0; iCount < Per.Length; iCount++)
                    {
                        Per[iCount] = "0";
                    }

                    // Only strings of at most 18 characters reach this copy, so it cannot run past
                    // the 20-slot array.
                    for (iCount = 0; iCount < strPermissions.Length; iCount++)
                    {
                        Per[iCount] = strPermissions[iCount].ToString();
                    }

                    // Worked 16-character case: with characters 13, 14 and 15 equal to '1', '1'
                    // and '0', slot 13 keeps '1', slots 14 and 15 are cleared, slots 16 and 17
                    // become '1', and slots 18 and 19 stay '0'. Positions 13 to 19 therefore read
                    // 1001100.
                    if (strPermissions.Length == 16)
                    {
                        if (strPermissions[13].ToString() == "1")
                        {
                            Per[14] = "0";
                            Per[16] = "1";
                        }

                        if (strPermissions[14].ToString() == "1")
                        {
                            Per[15] = "0";
                            Per[17] = "1";
                        }

                        // A '1' at index 15 of a 16-character string moves to the last slot, 19.
                        if (strPermissions[15].ToString() == "1" && strPermissions.Length < 17)
                        {
                            Per[19] = "1";
                        }
                    }
                    else
                    {
                        // Strings of 17 and 18 characters take this branch, and so do strings
                        // shorter than 16. For a string of fewer than 14 characters, including an
                        // empty one, reading index 13 throws. The error is logged, nothing is
                        // saved, and no BR node gets ticked.
                        if (strPermissions[13].ToString() == "1")
                        {
                            Per[14] = "0";
                            Per[16] = "1";
                        }

                        if (strPermissions[14].ToString() == "1")
                        {
                            Per[15] = "0";
                            Per[17] = "1";
                        }

                        // Where the index-15 bit goes depends on the stored length. Under 17
                        // characters it goes to slot 19. At exactly 17, slot 16 is cleared and
                        // slot 18 is set. At 18, slot 18 is set.
                        if (strPermissions[15].ToString() == "1")//gives control to the developer restrictions on BrowseReporter Client Settings
                        {
                            if (strPermissions.Length < 17)
                            {
                                Per[19] = "1";
                            }
                            else if (strPermissions.Length == 17)
                            {
                                Per[16] = "0";
                                Per[18] = "1";
                            }
                            else if (strPermissions.Length == 18)
                            {
                                Per[18] = "1";
                            }
                        }

                        // For 17- and 18-character strings: a 17-character string with '1' at
                        // index 16 clears slot 17 and sets slot 19. Every other string here sets
                        // slot 19, whatever its index 16 holds.
                        if (strPermissions.Length > 16)
                        {
                            if (strPermissions[16].ToString() == "1" && strPermissions.Length == 17)//gives control to developer:Copy all Settigns option
                            {
                                Per[17] = "0";
                                Per[19] = "1";
                            }
                            else  // this condition added to overcome a DB in which wrong addition was made
                            {
                                Per[19] = "1";
                            }
                        }
                    }
                    // The 20 slots are joined again, so from here on a remapped string is exactly
                    // 20 characters long.
                    strPermissions = "";
                    for (iCount = 0; iCount < Per.Length; iCount++)
                    {
                        strPermissions = strPermissions + Per[iCount];
                    }
                }

                //this below addition has been added as permission for email reports option has been added recently. If not found it has be added as 0
                while (strPermissions.Length <= 19)
                {
                    // Pads any string of 19 characters or fewer with '0' up to 20. A remapped
                    // string already has 20 characters, and a longer stored string keeps its
                    // length.
                    strPermissions = strPermissions + "0";
                }

                if (Convert.ToInt32(General.CompareVersions("4.2.0.6", objPlugInMgr.GetSolutionFileVersion(2), 4)) <= 0)
                {
                    if (Convert.ToInt32(General.CompareVersions("4.3.3.0", objPlugInMgr.GetSolutionFileVersion(2), 4)) <= 0)
                    {
                        if (strPermissions.Length == 18)
                        {
                            strPermissions = strPermissions.Remove(4, 1);
                            objOp.UpdateBRDefaultPermission(m_intOperatorID, strPermissions.Trim());
                        }
                    }
                    else
                    {
                        if (strPermissions.Length == 15)
                        {
                            strPermissions = strPermissions + "0";
                        }

                        if (strPermissions.Length == 16)//Added on 4.1.0.9(BR) 19/08/2013 to update the operators in db whose permission string length will be 16. New Option made permission added
                        {
                            strPermissions = strPermissions + "0";
                        }
                    }
                }
                else
                {
                    if (strPermissions.Length == 15)
                    {
                        strPermissions = strPermissions + "0";
                    }
                }

                // The tree takes one character per node from the front. A 20-character string
                // fills the 20-node tree exactly; with the 19-node tree its last character is left
                // unread.
                if (strPermissions != "")
                {
                    foreach (TreeNode myNode in tvBRView.Nodes)
                    {
                        tnNode = new TreeNode(myNode.Text);
                        tnNode.Tag = myNode.Tag;
                        if (strPermissions[0].ToString() == "1")
                        {
                            myNode.Checked = true;
                        }
                        strPermissions = strPermissions.Remove(0, 1);
                        IterateAndLoadPermissions(myNode, tnNode, ref strPermissions);
                    }
                }
            }
            catch (Exception exp)
            {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(exp) + ": " + exp.Message + System.Environment.NewLine + exp.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                objOp = null;
                tnNode = null;
                objPlugInMgr = null;
            }
        }

        /// <summary>
        /// Load Operator access permission for enPowerManager and tick the check boxes accordingly
        /// </summary>
        private void LoadPMpermissions()
        {
            // Reads the stored PM rights (solution 3), inserts a '0' into strings of four or five
            // characters depending on the version and saves the result, then ticks tvPMView by
            // position: character 0 for the All root and character i+1 for child i.
            string strPermissions = "";
            operations objOp = null;
            CWPluginManager objPlugInMgr = null; 
            int iCount = 0;
            try
            {
                objOp = new operations();
                objPlugInMgr = new CWPluginManager();
                strPermissions = objOp.getOperatorPermission(m_intOperatorID, 3);

                //this updation is due to 4port adapter:peak,passive passthrough has been added 
                //so the existing permission will be updated
                if (Convert.ToInt32(General.CompareVersions("4.1.0.6", objPlugInMgr.GetSolutionFileVersion(3), 4)) <= 0)
                {
                    if (Convert.ToInt32(General.CompareVersions("4.2.0.6", objPlugInMgr.GetSolutionFileVersion(3), 4)) <= 0)
                    {
                        if (strPermissions.Length == 4)
                        {
                            strPermissions = strPermissions.Insert(2, "0");
                            objOp.UpdatePMDefaultPermission(m_intOperatorID, strPermissions.Trim());
                        }
                        else if (strPermissions.Length == 5)
                        {
                            strPermissions = strPermissions.Insert(4, "0");
                            objOp.UpdatePMDefaultPermission(m_intOperatorID, strPermissions.Trim());
                        }
                    }
                    else
                    {
                        if (strPermissions.Length == 4)
                        {
                            strPermissions = strPermissions.Insert(2, "0");
                            objOp.UpdatePMDefaultPermission(m_intOperatorID, strPermissions.Trim());
                        }
                    }
                }

                if (strPermissions != "")
                {
                    // Ticking the root raises tvPMView_AfterCheck, which ticks every child. The
                    // loop below then sets the children from their own characters.
                    if (strPermissions[0].ToString() == "1")
                    {
                        tvPMView.Nodes[0].Checked = true;
                    }
                    // The loop reads characters 1 to the end. A '1' ticks child iCount. A '0'
                    // unticks only the first two children, so a later child keeps whatever state
                    // the root gave it. The trailing '0' that btnApply_Click appends therefore
                    // never reaches a node: with four children a six-character string ends at
                    // iCount 4, where that '0' is skipped.
                    for (iCount = 0; iCount <= strPermissions.Length - 2; iCount++)
                    {
                        if (strPermissions[iCount+1].ToString() == "1")
                        {
                            tvPMView.Nodes[0].Nodes[iCount].Checked = true;
                        }
                        else if (strPermissions[iCount + 1].ToString() == "0" && iCount < 2) //to overcome the checking of vlan option for old versions db of PM
                        {
                            tvPMView.Nodes[0].Nodes[iCount].Checked = false;
                        }
                    }

                }
            }
            catch (Exception exp)
            {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(exp) + ": " + exp.Message + System.Environment.NewLine + exp.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                objOp = null;
                objPlugInMgr = null;
            }
        }

       

        /// <summary>
        /// Fill the treeview with BelreRix operations
        /// </summary>
        /// <param name="intSolution"></param>
        private void FillOperationTreeView(int intSolution)
        {
            // Puts one solution's panel into the first empty FlowLayoutPanel inside flpMain and
            // stamps that host with the solution's Tag, which SetPanels and the header click
            // handlers look up later. The mapping is intSolution 0 to AP (Tag 5), 1 to BC (2), 2
            // to BR (3), 3 to PM (4) and 4 to CW (1). A code outside 0 to 4 stops at the first
            // empty host without filling it, and when no host is empty nothing happens.
            try
            {
                flpMain.AutoSize = true;
                flpMain.FlowDirection = FlowDirection.TopDown;
                // Every control in flpMain is cast to FlowLayoutPanel, so flpMain must hold only
                // FlowLayoutPanels, or the cast throws and the error is logged.
                foreach (FlowLayoutPanel flp in flpMain.Controls)
                {
                    // An empty Controls collection is the only sign of a free host, so calling
                    // this twice for the same solution fills two hosts.
                    if (flp.Controls.Count == 0)
                    {
                        flp.AutoSize = true;
                        flp.FlowDirection = FlowDirection.TopDown;
                        if (intSolution == 0)
                        {
                            flp.Controls.Add(CreateAPSolutionPanel());
                            flp.Tag = 5;
                            break;
                        }
                        else if (intSolution == 1)
                        {
                            flp.Controls.Add(CreateBCSolutionPanel());
                            flp.Tag = 2;
                            break;
                        }
                        else if (intSolution == 2)
                        {
                            flp.Controls.Add(CreateBRSolutionPanel());
                            flp.Tag = 3;
                            break;
                        }
                        else if (intSolution == 3)
                        {
                            flp.Controls.Add(CreatePMSolutionPanel());
                            flp.Tag = 4;
                            break;
                        }
                        else if (intSolution == 4)
                        {
                            flp.Controls.Add(CreateObneTixPanel());
                            flp.Tag = 1;
                            break;
                        }
                        else
                        {
                            break;
                        }
                    }
                   
                }

            }
            catch (Exception exp)
            {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(exp) + ": " + exp.Message + System.Environment.NewLine + exp.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }

        /// <summary>
        /// Create all the custom controls when CurrentWre solution path is found
        /// </summary>
        private FlowLayoutPanel CreateObneTixPanel()
        {
            // Builds the CW panel: a flat check list of seven items, whose order is the character
            // order of the CW rights string, under a header strip that shows the panel name and a
            // toggle icon. The local flpMain hides the form's field of the same name, so the
            // returned panel stays separate until FillOperationTreeView adds it to a host. On an
            // exception the error is logged and null is returned.
            FlowLayoutPanel flpMain = null;
            try
            {
                tvCWView = new TreeView();
                tvCWView.CheckBoxes = true;
                tvCWView.LabelEdit = false;
                // The list is 240 pixels wide and 85 pixels high.
                tvCWView.Size = new Size(240, 131 - 46);

                tvCWView.BorderStyle = BorderStyle.None;
                tvCWView.BeginUpdate();
                tvCWView.Nodes.Clear();
                // The node order is the contract with LoadCWpermissions and CWPermissionString.
                // Node i maps to stored character i for i below 4, and to stored character i+1
                // from 4 upward, because index 4 of the stored string has no node. Inserting,
                // removing or reordering a node shifts every right after it.
                tvCWView.Nodes.Add(" Create/Rename/Delete Groups");
                tvCWView.Nodes.Add(" Move Computers/Users");
                tvCWView.Nodes.Add(" Client Operations");
                tvCWView.Nodes.Add(" Redirect Clients");
                tvCWView.Nodes.Add(" Registration & Manage Computers");
                tvCWView.Nodes.Add(" Auto Delete URL Scheduler");
                tvCWView.Nodes.Add(" Track Assets");
                // tvCWView_AfterCheck enables Apply on every check change in this list, whether
                // the user or the loader makes it.
                tvCWView.AfterCheck += new TreeViewEventHandler(this.tvCWView_AfterCheck);
                tvCWView.AfterSelect += new TreeViewEventHandler(this.tvCWView_AfterSelect);
                tvCWView.EndUpdate();
                tvCWView.ExpandAll();

                //Create table panel for the header
                TableLayoutPanel tpanelHeader = new TableLayoutPanel();
                tpanelHeader.Size = new Size(244, 22);
                tpanelHeader.Name = "tpanelHeader";
                tpanelHeader.Padding = new Padding(0);
                tpanelHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                tpanelHeader.RowCount = 1;
                tpanelHeader.ColumnCount = 3;
                tpanelHeader.Margin = new Padding(0);
                tpanelHeader.BackColor = System.Drawing.Color.LightSkyBlue;
                MenuStrip mnuHeader = new MenuStrip();
                mnuHeader.Name = "mnuHeaderStrip";
                mnuHeader.Items.Add("BelreRix Console");
                mnuHeader.Items[0].TextAlign = ContentAlignment.TopLeft;
                mnuHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                mnuHeader.BackColor = Color.Transparent;
                mnuHeader.Cursor = Cursors.Hand;
                mnuHeader.Renderer = new MyRenderer();
                tpanelHeader.Controls.Add(mnuHeader, 0, 0);

                //Create PictureBox control to show the up-down arrow
                pboxUpDown = new PictureBox();
                pboxUpDown.Name = "pboxUpDownBC";
                pboxUpDown.BackColor = Color.Transparent;
                //Assign the Image to the PictureBox.
                pboxUpDown.Image = this.ImageList1.Images[1];

                // Both the icon and the header text call mnu_Click, so either one toggles the
                // panel. Unlike the plug-in headers, this one runs no registration or days-left
                // check. The CW icon starts as minus.png because flpPanel1 starts open, while the
                // plug-in icons start as Plus.png.
                pboxUpDown.Click += new EventHandler(this.mnu_Click);

                tpanelHeader.Controls.Add(pboxUpDown, 1, 0);

                //Set Column widths as percentages
                //The total should be 100#
                tpanelHeader.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 88.5F));
                tpanelHeader.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 11.5F));

                //Make the panel to house the TV and the table panel
                FlowLayoutPanel flpInnerMain = new FlowLayoutPanel();
                flpInnerMain.Name = "InnerFlowLayoutPanel1";
                flpInnerMain.FlowDirection = FlowDirection.TopDown;

                flpInnerMain.Controls.Add(tvCWView);
                flpInnerMain.AutoSize = true;
                flpInnerMain.Margin = new System.Windows.Forms.Padding(0);

                // panel1_Paint draws the light blue border, and it is attached to both the inner
                // and the outer panel.
                flpInnerMain.Paint += new PaintEventHandler(panel1_Paint);

                flpMain = new FlowLayoutPanel();
                flpMain.Name = "flpMain";
                flpMain.FlowDirection = FlowDirection.TopDown;
                flpMain.Margin = new System.Windows.Forms.Padding(0);
                flpMain.Controls.Add(tpanelHeader);
                flpMain.Controls.Add(flpInnerMain);
                flpMain.AutoSize = true;
                flpMain.Paint += new PaintEventHandler(panel1_Paint);
                // SetPanels does not read this inner Tag. It reads the matching Tag that
                // FillOperationTreeView sets on the host panel.
                flpMain.Tag = 1;

                mnuHeader.Click += new EventHandler(mnu_Click);
            }
            catch (Exception exp)
            {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(exp) + ": " + exp.Message + System.Environment.NewLine + exp.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            return flpMain;
        }

        /// <summary>
        /// Create all the custom controls for BrowseControl
        /// </summary>
        private FlowLayoutPanel CreateBCSolutionPanel()
        {
            // Builds the BC panel: a tree with one All root and 24 descendants in a fixed
            // pre-order, which LoadBCpermissions and BCPermissionString follow character by
            // character, plus a header whose text and icon call mnuBC_Click.
            FlowLayoutPanel flpMain = null;
            try
            {
                tvBCView = new TreeView();
                tvBCView.CheckBoxes = true;
                tvBCView.LabelEdit = false;
                tvBCView.Size = new Size(240, 386);
                tvBCView.BorderStyle = BorderStyle.None;
                tvBCView.BeginUpdate();
                tvBCView.Nodes.Clear();
                // Each node's pre-order position is its character index: All 0, Internet Settings
                // 1 with its five children at 2 to 6, URL Filter 7 with 8 to 11, Category
                // Filtering 12, HTTPS Filtering 13, App Blocker 14 with 15 to 19, then the warning
                // message 20, Port Filter 21, Download Filter 22, Copy Group Settings 23 and the
                // client settings 24.
                TreeNode All = new TreeNode(" All");
                TreeNode Home = new TreeNode(" Internet Settings");

                Home.Nodes.Add(" On/Off");
                Home.Nodes.Add(" Scheduler");
                Home.Nodes.Add(" Timer");
                Home.Nodes.Add(" Internet Quota Limit");
                Home.Nodes.Add(" Bypass");
                
                All.Nodes.Add(Home);
                TreeNode urlFilter = new TreeNode(" URL Filter");
                urlFilter.Nodes.Add(" Add");
                urlFilter.Nodes.Add(" Remove");
                urlFilter.Nodes.Add(" Import");
                urlFilter.Nodes.Add(" Export");
                All.Nodes.Add(urlFilter);
                TreeNode CategoryFiltering = new TreeNode(" Category Filtering");
                All.Nodes.Add(CategoryFiltering);
                TreeNode HTTPsFiltering = new TreeNode(" HTTPS Filtering");
                All.Nodes.Add(HTTPsFiltering);
                TreeNode appBlok = new TreeNode(" App Blocker");
                appBlok.Nodes.Add(" Add");
                appBlok.Nodes.Add(" Remove");
                appBlok.Nodes.Add(" Import");
                appBlok.Nodes.Add(" Export");
                appBlok.Nodes.Add(" Scheduler");

                All.Nodes.Add(appBlok);
                TreeNode warnMessage = new TreeNode(" Display Warning Message");
                All.Nodes.Add(warnMessage);
                TreeNode portFilter = new TreeNode(" Port Filter");
                All.Nodes.Add(portFilter);
                TreeNode downLoadFilter = new TreeNode(" Download Filter");
                All.Nodes.Add(downLoadFilter);
                TreeNode copySetting = new TreeNode(" Copy Group Settings");
                All.Nodes.Add(copySetting);
                TreeNode bcSetting = new TreeNode(" BrowseControl Client Settings");
                All.Nodes.Add(bcSetting);

                tvBCView.Nodes.Add(All);
                tvBCView.AfterCheck += new TreeViewEventHandler(this.tvBCView_AfterCheck);
                tvBCView.AfterSelect += new TreeViewEventHandler(this.tvBCView_AfterSelect);
                tvBCView.EndUpdate();
                tvBCView.ExpandAll();

                //Create table panel for the header
                TableLayoutPanel tpanelHeader = new TableLayoutPanel();
                tpanelHeader.Size = new Size(244, 22);
                tpanelHeader.Name = "tpanelHeader";
                tpanelHeader.Padding = new Padding(0);
                tpanelHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                tpanelHeader.RowCount = 1;
                tpanelHeader.ColumnCount = 3;
                tpanelHeader.Margin = new Padding(0);
                tpanelHeader.BackColor = System.Drawing.Color.LightSkyBlue;
                MenuStrip mnuHeader = new MenuStrip();
                mnuHeader.Name = "mnuHeaderStrip";
                mnuHeader.Items.Add("BrowseControl");
                mnuHeader.Items[0].TextAlign = ContentAlignment.TopLeft;
                mnuHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                mnuHeader.BackColor = Color.Transparent;
                mnuHeader.Cursor = Cursors.Hand;
                mnuHeader.Renderer = new MyRenderer();
                tpanelHeader.Controls.Add(mnuHeader, 0, 0);

                //Create PictureBox control to show the up-down arrow
                pboxBCUpDown = new PictureBox();
                pboxBCUpDown.Name = "pboxUpDownBC";
                pboxBCUpDown.BackColor = Color.Transparent;
                //Assign the Image to the PictureBox.
                pboxBCUpDown.Image = this.ImageList1.Images[0];

                // Clicking either this icon or the header text runs mnuBC_Click, which checks
                // registration before toggling.
                pboxBCUpDown.Click += new EventHandler(this.mnuBC_Click);

                tpanelHeader.Controls.Add(pboxBCUpDown, 1, 0);

                //Set Column widths as percentages
                //The total should be 100#
                tpanelHeader.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 88.5F));
                tpanelHeader.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 11.5F));

                //Make the panel to house the TV and the table panel
                FlowLayoutPanel flpInnerMain = new FlowLayoutPanel();
                flpInnerMain.Name = "InnerFlowLayoutPanel1";
                flpInnerMain.FlowDirection = FlowDirection.TopDown;
                
                flpInnerMain.Controls.Add(tvBCView);
                flpInnerMain.AutoSize = true;
                flpInnerMain.Margin = new System.Windows.Forms.Padding(0);

                flpInnerMain.Paint += new PaintEventHandler(panel1_Paint);

                flpMain = new FlowLayoutPanel();
                flpMain.Name = "flpBCMain";
                flpMain.FlowDirection = FlowDirection.TopDown;
                flpMain.Margin = new System.Windows.Forms.Padding(0);
                flpMain.Controls.Add(tpanelHeader);
                flpMain.Controls.Add(flpInnerMain);
                flpMain.AutoSize = true;
                flpMain.Paint += new PaintEventHandler(panel1_Paint);
                flpMain.Tag = 2;

                mnuHeader.Click += new EventHandler(mnuBC_Click);
            }
            catch (Exception exp)
            {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(exp) + ": " + exp.Message + System.Environment.NewLine + exp.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            return flpMain;
        }

        /// <summary>
        /// Create all the custom controls for BrowseReporter
        /// </summary>
        private FlowLayoutPanel CreateBRSolutionPanel()
        {
            // Builds the BR panel. Both the tree's height and whether it ends with a Copy Group
            // Settings node depend on comparisons against GetSolutionFileVersion(2). The node
            // order, with All first and Copy Group Settings last when present, is the character
            // order used by LoadBRpermissions and BRPermissionString.
            CWPluginManager objPluginMigr = null;
            FlowLayoutPanel flpMain = null;
            try
            {
                objPluginMigr = new CWPluginManager();
                tvBRView = new TreeView();
                tvBRView.CheckBoxes = true;
                tvBRView.LabelEdit = false;
                // The tree is 276 pixels high only when the first comparison passes and the second
                // does not; in every other case it is 262.
                if (Convert.ToInt32(General.CompareVersions("4.2.0.6", objPluginMigr.GetSolutionFileVersion(2), 4)) <= 0)
                {                  
                    tvBRView.Size = new Size(240, 131 + 145);
                    if (Convert.ToInt32(General.CompareVersions("4.3.3.0", objPluginMigr.GetSolutionFileVersion(2), 4)) <= 0)
                    {
                        tvBRView.Size = new Size(240, 131 + 145 - 14);
                    }
                }
                else
                {
                    tvBRView.Size = new Size(240, 131 + 145 - 14);
                }

                tvBRView.BorderStyle = BorderStyle.None;
                tvBRView.BeginUpdate();
                tvBRView.Nodes.Clear();
                // Pre-order indices: All 0, Request Latest Data 1 through Tracking Scheduler 5,
                // Exclusion List 6 with its children at 7 to 10, Export URLs 11, Delete Data 12,
                // Email Reports 13, Email Alerts 14, Email Settings 15, Remote Screen Capture 16,
                // the client settings 17, Tracking Options 18, and Copy Group Settings 19 when
                // added.
                TreeNode All = new TreeNode(" All");
                TreeNode reqLatestRep = new TreeNode(" Request Latest Data");
                All.Nodes.Add(reqLatestRep);
                TreeNode profileRep = new TreeNode(" Profile Save and Delete");
                All.Nodes.Add(profileRep);
                TreeNode runRep = new TreeNode(" Run Report");
                All.Nodes.Add(runRep);
                TreeNode addCustomLogo = new TreeNode(" Add Custom Logo");
                All.Nodes.Add(addCustomLogo);
                TreeNode trackingSche = new TreeNode(" Tracking Scheduler");
                All.Nodes.Add(trackingSche);
                TreeNode exclusion = new TreeNode(" Exclusion List");
                exclusion.Nodes.Add(" Upload Excluded URLs");
                exclusion.Nodes.Add(" Import");
                exclusion.Nodes.Add(" Export");
                exclusion.Nodes.Add(" Delete Excluded URL History");
                All.Nodes.Add(exclusion);
                TreeNode exportURL = new TreeNode(" Export URLs");
                All.Nodes.Add(exportURL);
                TreeNode deleteData = new TreeNode(" Delete Data");
                All.Nodes.Add(deleteData);
                TreeNode emailrep = new TreeNode(" Email Reports");
                All.Nodes.Add(emailrep);
                TreeNode emailAlert = new TreeNode(" Email Alerts");
                All.Nodes.Add(emailAlert);
                TreeNode emailSetting = new TreeNode(" Email Settings");
                All.Nodes.Add(emailSetting);
                TreeNode screenCap = new TreeNode(" Remote Screen Capture");
                All.Nodes.Add(screenCap);
                TreeNode bcSettings = new TreeNode(" BrowseReporter Client Settings");
                All.Nodes.Add(bcSettings);
                TreeNode realTime = new TreeNode(" Tracking Options");
                All.Nodes.Add(realTime);
                // This is the only node that depends on the version: the tree has 20 nodes with it
                // and 19 without it.
                if (Convert.ToInt32(General.CompareVersions("4.2.0.6", objPluginMigr.GetSolutionFileVersion(2), 4)) <= 0)
                {
                    TreeNode bcSetting = new TreeNode(" Copy Group Settings");
                    All.Nodes.Add(bcSetting);
                }

                tvBRView.Nodes.Add(All);
                tvBRView.AfterCheck += new TreeViewEventHandler(this.tvBRView_AfterCheck);
                tvBRView.AfterSelect += new TreeViewEventHandler(this.tvBRView_AfterSelect);
                tvBRView.EndUpdate();
                tvBRView.ExpandAll();

                //Create table panel for the header
                TableLayoutPanel tpanelHeader = new TableLayoutPanel();
                tpanelHeader.Size = new Size(244, 22);
                tpanelHeader.Name = "tpanelHeader";
                tpanelHeader.Padding = new Padding(0);
                tpanelHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                tpanelHeader.RowCount = 1;
                tpanelHeader.ColumnCount = 3;
                tpanelHeader.Margin = new Padding(0);
                tpanelHeader.BackColor = System.Drawing.Color.LightSkyBlue;
                MenuStrip mnuHeader = new MenuStrip();
                mnuHeader.Name = "mnuHeaderStrip";
                mnuHeader.Items.Add("BrowseReporter");
                mnuHeader.Items[0].TextAlign = ContentAlignment.TopLeft;
                mnuHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                mnuHeader.BackColor = Color.Transparent;
                mnuHeader.Cursor = Cursors.Hand;
                mnuHeader.Renderer = new MyRenderer();
                tpanelHeader.Controls.Add(mnuHeader, 0, 0);

                //Create PictureBox control to show the up-down arrow
                pboxBRUpDown = new PictureBox();
                pboxBRUpDown.Name = "pboxUpDownBR";
                pboxBRUpDown.BackColor = Color.Transparent;
                //Assign the Image to the PictureBox.
                pboxBRUpDown.Image = this.ImageList1.Images[0];

                // Clicking either this icon or the header text runs mnuBR_Click.
                pboxBRUpDown.Click += new EventHandler(this.mnuBR_Click);

                tpanelHeader.Controls.Add(pboxBRUpDown, 1, 0);

                //Set Column widths as percentages
                //The total should be 100#
                tpanelHeader.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 88.5F));
                tpanelHeader.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 11.5F));

                //Make the panel to house the TV and the table panel
                FlowLayoutPanel flpInnerMain = new FlowLayoutPanel();
                flpInnerMain.Name = "InnerFlowLayoutPanel1";
                flpInnerMain.FlowDirection = FlowDirection.TopDown;

                flpInnerMain.Controls.Add(tvBRView);
                flpInnerMain.AutoSize = true;
                flpInnerMain.Margin = new System.Windows.Forms.Padding(0);

                flpInnerMain.Paint += new PaintEventHandler(panel1_Paint);

                flpMain = new FlowLayoutPanel();
                flpMain.Name = "flpBRMain";
                flpMain.FlowDirection = FlowDirection.TopDown;
                flpMain.Margin = new System.Windows.Forms.Padding(0);
                flpMain.Controls.Add(tpanelHeader);
                flpMain.Controls.Add(flpInnerMain);
                flpMain.AutoSize = true;
                flpMain.Paint += new PaintEventHandler(panel1_Paint);
                flpMain.Tag = 3;

                mnuHeader.Click += new EventHandler(mnuBR_Click);
            }
            catch (Exception exp)
            {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(exp) + ": " + exp.Message + System.Environment.NewLine + exp.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                objPluginMigr = null;
            }
            return flpMain;
        }

        /// <summary>
        /// Create all the custom controls for enPowerManager
        /// </summary>
        private FlowLayoutPanel CreatePMSolutionPanel()
        {
            // Builds the PM panel: an All root whose children depend on two comparisons against
            // GetSolutionFileVersion(3), giving two, three or four children. LoadPMpermissions
            // maps character i+1 to child i, and PMPermissionString writes the children in the
            // same order.
            CWPluginManager objPluginMigr = null;
            FlowLayoutPanel flpMain = null;
            try
            {
                objPluginMigr = new CWPluginManager();
                tvPMView = new TreeView();
                tvPMView.CheckBoxes = true;
                tvPMView.LabelEdit = false;
                // Tool tips are turned on so that the shortened restart label can show its full
                // text when hovered.
                tvPMView.ShowNodeToolTips = true;
                tvPMView.Size = new Size(240, 84);
                tvPMView.BorderStyle = BorderStyle.None;
                tvPMView.BeginUpdate();
                tvPMView.Nodes.Clear();
                TreeNode All = new TreeNode(" All");
                TreeNode restartNode = new TreeNode(" System Restart/Shutdown/Boot..");
                restartNode.ToolTipText = "System Restart/Shutdown/Boot/Standby/Hibernate";

                All.Nodes.Add(restartNode);

                // Children by branch: when both comparisons pass, restart, Advanced Power
                // Policies, Power Scheduler and Copy Group Settings; when only the first passes,
                // the first three of these; when the first fails, restart and Power Scheduler. The
                // four-character to five-character insert at index 2 in LoadPMpermissions opens
                // the slot for Advanced Power Policies between restart and Power Scheduler.
                if (Convert.ToInt32(General.CompareVersions("4.1.0.6", objPluginMigr.GetSolutionFileVersion(3), 4)) <= 0)//PM-4port adapter
                {
                    if (Convert.ToInt32(General.CompareVersions("4.2.0.6", objPluginMigr.GetSolutionFileVersion(3), 4)) <= 0)//Copy group settings
                    {
                        TreeNode adv = new TreeNode(" Advanced Power Policies");
                        All.Nodes.Add(adv);
                        TreeNode sche = new TreeNode(" Power Scheduler");
                        All.Nodes.Add(sche);
                        TreeNode copySetting = new TreeNode(" Copy Group Settings");
                        All.Nodes.Add(copySetting);
                    }
                    else
                    {
                        TreeNode adv = new TreeNode(" Advanced Power Policies");
                        All.Nodes.Add(adv);
                        TreeNode sche = new TreeNode(" Power Scheduler");
                        All.Nodes.Add(sche);
                    }
                }
                else
                {
                    TreeNode sche = new TreeNode(" Power Scheduler");
                    All.Nodes.Add(sche);
                }

                tvPMView.Nodes.Add(All);
                tvPMView.AfterCheck += new TreeViewEventHandler(this.tvPMView_AfterCheck);
                tvPMView.AfterSelect += new TreeViewEventHandler(this.tvPMView_AfterSelect);
                tvPMView.EndUpdate();
                tvPMView.ExpandAll();

                //Create table panel for the header
                TableLayoutPanel tpanelHeader = new TableLayoutPanel();
                tpanelHeader.Size = new Size(244, 22);
                tpanelHeader.Name = "tpanelHeader";
                tpanelHeader.Padding = new Padding(0);
                tpanelHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                tpanelHeader.RowCount = 1;
                tpanelHeader.ColumnCount = 3;
                tpanelHeader.Margin = new Padding(0);
                tpanelHeader.BackColor = System.Drawing.Color.LightSkyBlue;
                MenuStrip mnuHeader = new MenuStrip();
                mnuHeader.Name = "mnuHeaderStrip";
                mnuHeader.Items.Add("enPowerManager");
                mnuHeader.Items[0].TextAlign = ContentAlignment.TopLeft;
                mnuHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                mnuHeader.BackColor = Color.Transparent;
                mnuHeader.Cursor = Cursors.Hand;
                mnuHeader.Renderer = new MyRenderer();
                tpanelHeader.Controls.Add(mnuHeader, 0, 0);

                //Create PictureBox control to show the up-down arrow
                pboxPMUpDown = new PictureBox();
                pboxPMUpDown.Name = "pboxUpDownPM";
                pboxPMUpDown.BackColor = Color.Transparent;
                //Assign the Image to the PictureBox.
                pboxPMUpDown.Image = this.ImageList1.Images[0];

                // Clicking either this icon or the header text runs mnuPM_Click.
                pboxPMUpDown.Click += new EventHandler(this.mnuPM_Click);

                tpanelHeader.Controls.Add(pboxPMUpDown, 1, 0);

                //Set Column widths as percentages
                //The total should be 100#
                tpanelHeader.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 88.5F));
                tpanelHeader.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 11.5F));

                //Make the panel to house the TV and the table panel
                FlowLayoutPanel flpInnerMain = new FlowLayoutPanel();
                flpInnerMain.Name = "InnerFlowLayoutPanel1";
                flpInnerMain.FlowDirection = FlowDirection.TopDown;

                flpInnerMain.Controls.Add(tvPMView);
                flpInnerMain.AutoSize = true;
                flpInnerMain.Margin = new System.Windows.Forms.Padding(0);

                flpInnerMain.Paint += new PaintEventHandler(panel1_Paint);

                flpMain = new FlowLayoutPanel();
                flpMain.Name = "flpPMMain";
                flpMain.FlowDirection = FlowDirection.TopDown;
                flpMain.Margin = new System.Windows.Forms.Padding(0);
                flpMain.Controls.Add(tpanelHeader);
                flpMain.Controls.Add(flpInnerMain);
                flpMain.AutoSize = true;
                flpMain.Paint += new PaintEventHandler(panel1_Paint);
                flpMain.Tag = 4;

                mnuHeader.Click += new EventHandler(mnuPM_Click);
            }
            catch (Exception exp)
            {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(exp) + ": " + exp.Message + System.Environment.NewLine + exp.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                objPluginMigr = null;
            }
            return flpMain;
        }

        /// <summary>
        /// Create all the custom controls for AccessPatrol
        /// </summary>
        private FlowLayoutPanel CreateAPSolutionPanel()
        {
            // Builds the AP panel. Three nested comparisons against GetSolutionFileVersion(0), the
            // same ones LoadAPpermissions uses, pick one of four trees under an All root. The
            // trees hold 5, 6, 8 or 9 nodes, which are the string lengths LoadAPpermissions
            // upgrades to for each version.
            CWPluginManager objPluginMigr = null;
            FlowLayoutPanel flpMain = null;
            TreeNode All = null;
            try
            {
                objPluginMigr = new CWPluginManager();
                tvAPView = new TreeView();
                tvAPView.CheckBoxes = true;
                tvAPView.LabelEdit = false;
                tvAPView.Size = new Size(240, 148);
                tvAPView.BorderStyle = BorderStyle.None;
                tvAPView.BeginUpdate();
                tvAPView.Nodes.Clear();
                if (Convert.ToInt32(General.CompareVersions("4.1.0.5", objPluginMigr.GetSolutionFileVersion(0), 4)) <= 0)//AP - Camera and Mobile options
                {
                    if (Convert.ToInt32(General.CompareVersions("4.1.0.7", objPluginMigr.GetSolutionFileVersion(0), 4)) <= 0)//mobility separatelu to client settings
                    {
                        if (Convert.ToInt32(General.CompareVersions("4.2.0.6", objPluginMigr.GetSolutionFileVersion(0), 4)) <= 0)//copy group settings
                        {

                            #region All nodes
                            // Pre-order indices in the newest tree: All 0, Device Permissions 1,
                            // Device Scheduler 2, Allowed List 3, Device Reports 4, Profile Save
                            // and Delete 5, Email Reports 6, client settings 7, Copy Group
                            // Settings 8. LoadAPpermissions' insert at index 8 opens the last
                            // slot.
                            All = new TreeNode(" All");
                            TreeNode restartNode = new TreeNode(" Device Permissions");
                            All.Nodes.Add(restartNode);
                            TreeNode copySetting = new TreeNode(" Device Scheduler");
                            All.Nodes.Add(copySetting);
                            TreeNode allowedList = new TreeNode(" Allowed List");
                            All.Nodes.Add(allowedList);
                            TreeNode adv = new TreeNode(" Device Reports");
                            All.Nodes.Add(adv);
                            TreeNode sche = new TreeNode(" Profile Save and Delete");
                            All.Nodes.Add(sche);
                            TreeNode emailRep = new TreeNode(" Email Reports");
                            All.Nodes.Add(emailRep);
                            TreeNode bcSetting = new TreeNode(" AccessPatrol Client Settings");

                            All.Nodes.Add(bcSetting);
                            TreeNode clicc = new TreeNode(" Copy Group Settings");
                            All.Nodes.Add(clicc);

                            #endregion
                        }
                        else
                        {
                            #region All nodes
                            // Compared with the next older tree, this one adds Profile Save and
                            // Delete and Email Reports at indices 5 and 6, which moves the client
                            // settings to 7. The inserts at 5 and 6 in LoadAPpermissions open
                            // exactly these two slots.
                            All = new TreeNode(" All");
                            TreeNode restartNode = new TreeNode(" Device Permissions");
                            All.Nodes.Add(restartNode);
                            TreeNode copySetting = new TreeNode(" Device Scheduler");
                            All.Nodes.Add(copySetting);
                            TreeNode allowedList = new TreeNode(" Allowed List");
                            All.Nodes.Add(allowedList);
                            TreeNode adv = new TreeNode(" Device Reports");
                            All.Nodes.Add(adv);
                            TreeNode sche = new TreeNode(" Profile Save and Delete");
                            All.Nodes.Add(sche);
                            TreeNode emailRep = new TreeNode(" Email Reports");
                            All.Nodes.Add(emailRep);
                            TreeNode bcSetting = new TreeNode(" AccessPatrol Client Settings");
                            All.Nodes.Add(bcSetting);
                            #endregion
                        }
                    }
                    else
                    {
                        #region All nodes
                        // In this tree Device Reports sits at index 4 and the client settings at
                        // 5. That is why LoadAPpermissions inserts a '0' at index 4 of a
                        // five-character string for this version.
                        All = new TreeNode(" All");
                        TreeNode restartNode = new TreeNode(" Device Permissions");
                        All.Nodes.Add(restartNode);
                        TreeNode copySetting = new TreeNode(" Device Scheduler");
                        All.Nodes.Add(copySetting);
                        TreeNode allowedList = new TreeNode(" Allowed List");
                        All.Nodes.Add(allowedList);
                        TreeNode adv = new TreeNode(" Device Reports");
                        All.Nodes.Add(adv);
                        TreeNode bcSetting = new TreeNode(" AccessPatrol Client Settings");
                        All.Nodes.Add(bcSetting);
                        #endregion
                    }
                }
                else
                {
                    #region All nodes
                    All = new TreeNode(" All");
                    TreeNode restartNode = new TreeNode(" Device Permissions");
                    All.Nodes.Add(restartNode);
                    TreeNode copySetting = new TreeNode(" Device Scheduler");
                    All.Nodes.Add(copySetting);
                    TreeNode allowedList = new TreeNode(" Allowed List");
                    All.Nodes.Add(allowedList);
                    TreeNode bcSetting = new TreeNode(" AccessPatrol Client Settings");
                    All.Nodes.Add(bcSetting);
                    #endregion
                }
                tvAPView.Nodes.Add(All);
                tvAPView.AfterCheck += new TreeViewEventHandler(this.tvAPView_AfterCheck);
                tvAPView.AfterSelect += new TreeViewEventHandler(this.tvAPView_AfterSelect);
                tvAPView.EndUpdate();
                tvAPView.ExpandAll();

                //Create table panel for the header
                TableLayoutPanel tpanelHeader = new TableLayoutPanel();
                tpanelHeader.Size = new Size(244, 22);
                tpanelHeader.Name = "tpanelHeader";
                tpanelHeader.Padding = new Padding(0);
                tpanelHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                tpanelHeader.RowCount = 1;
                tpanelHeader.ColumnCount = 3;
                tpanelHeader.Margin = new Padding(0);
                tpanelHeader.BackColor = System.Drawing.Color.LightSkyBlue;
                MenuStrip mnuHeader = new MenuStrip();
                mnuHeader.Name = "mnuHeaderStrip";
                mnuHeader.Items.Add("AccessPatrol");
                mnuHeader.Items[0].TextAlign = ContentAlignment.TopLeft;
                mnuHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                mnuHeader.BackColor = Color.Transparent;
                mnuHeader.Cursor = Cursors.Hand;
                mnuHeader.Renderer = new MyRenderer();
                tpanelHeader.Controls.Add(mnuHeader, 0, 0);

                //Create PictureBox control to show the up-down arrow
                pboxAPUpDown = new PictureBox();
                pboxAPUpDown.Name = "pboxUpDownAP";
                pboxAPUpDown.BackColor = Color.Transparent;
                //Assign the Image to the PictureBox.
                pboxAPUpDown.Image = this.ImageList1.Images[0];

                // Clicking either this icon or the header text runs mnuAP_Click.
                pboxAPUpDown.Click += new EventHandler(this.mnuAP_Click);

                tpanelHeader.Controls.Add(pboxAPUpDown, 1, 0);

                //Set Column widths as percentages
                //The total should be 100#
                tpanelHeader.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 88.5F));
                tpanelHeader.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 11.5F));

                //Make the panel to house the TV and the table panel
                FlowLayoutPanel flpInnerMain = new FlowLayoutPanel();
                flpInnerMain.Name = "InnerFlowLayoutPanel1";
                flpInnerMain.FlowDirection = FlowDirection.TopDown;

                flpInnerMain.Controls.Add(tvAPView);
                flpInnerMain.AutoSize = true;
                flpInnerMain.Margin = new System.Windows.Forms.Padding(0);

                flpInnerMain.Paint += new PaintEventHandler(panel1_Paint);

                flpMain = new FlowLayoutPanel();
                flpMain.Name = "flpAPMain";
                flpMain.FlowDirection = FlowDirection.TopDown;
                flpMain.Margin = new System.Windows.Forms.Padding(0);
                flpMain.Controls.Add(tpanelHeader);
                flpMain.Controls.Add(flpInnerMain);
                flpMain.AutoSize = true;
                flpMain.Paint += new PaintEventHandler(panel1_Paint);
                flpMain.Tag = 5;

                mnuHeader.Click += new EventHandler(mnuAP_Click);
            }
            catch (Exception exp)
            {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(exp) + ": " + exp.Message + System.Environment.NewLine + exp.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                objPluginMigr = null;
            }
            return flpMain;
        }
                

        /// <summary>
        /// Handle all the click events on the menu item control for BelreRix in the header controls. 
        /// </summary>
        /// <param name="sender">sender of the events</param>
        /// <param name="e">Parameters</param>
        private void mnu_Click(object sender, System.EventArgs e)
        {
            // Toggles the CW panel. The icon is chosen from the height before SetPanels flips the
            // panel. A panel taller than 30 pixels is open and about to close, so it gets
            // Plus.png; a 22-pixel strip is about to open and gets minus.png.
            try
            {
                if (flpPanel1.Height > 30)
                {
                    pboxUpDown.Image = this.ImageList1.Images[0];
                }
                else
                {
                    pboxUpDown.Image = this.ImageList1.Images[1];
                }
                SetPanels(1);
            }
            catch (Exception exp)
            {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(exp) + ": " + exp.Message + System.Environment.NewLine + exp.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }

        /// <summary>
        /// Handle all the click events on the menu item controls for AccessPatrol in the header controls. 
        /// </summary>
        /// <param name="sender">sender of the events</param>
        /// <param name="e">Parameters</param>
        private void mnuAP_Click(object sender, System.EventArgs e)
        {
            // Opens or closes the AP panel only after a registration check. On the machine named
            // by registry.serverName, the panel opens while getDaysLeft(0) is above zero;
            // otherwise the expiry dialog is shown. On any other machine, RegistrationCheck(0)
            // must also be non-zero, or a stop message is shown. When any check fails the panel
            // keeps its current state.
            int intDaysLeft = 0;
            string strMachine = "";
            string strIPAddress = "";
            bool blnSetPanel = false;
            System.Net.IPHostEntry IPHost = null;
            System.Net.IPAddress IPAdd = null;
            clsRegistration objReg = null;
            frmExpireMessage frmexpMsg = null;
            try
            {
                objReg = new clsRegistration();
                frmexpMsg = new frmExpireMessage();
                frmexpMsg.Text = "AccessPatrol Message";
                frmexpMsg.lblHeader.Text = "The AccessPatrol evaluation has expired";
                //getting machine name
                strMachine = Dns.GetHostName();
                intDaysLeft = objReg.getDaysLeft(0);
                // The host name is resolved, and only the first address in the list is compared.
                // An empty list throws here; the error is logged and the panel is left unchanged.
                IPHost = Dns.Resolve(strMachine);
                IPAdd = IPHost.AddressList[0];
                strIPAddress = IPAdd.ToString();
                //to allow local host only to view trial message, otherwise committed
                if (registry.serverName.ToUpper().Trim() == strMachine.ToUpper().Trim() || registry.serverName.ToUpper().Trim() == strIPAddress.ToUpper().Trim() || registry.serverName.ToUpper().Trim() == "LOOPBACK")
                {
                    // Local console: the server name matched the host name, its first address or
                    // the text LOOPBACK, all compared after trimming and upper-casing. Zero or
                    // fewer days left keeps the panel as it is and shows the expiry dialog
                    // modally.
                    if (intDaysLeft <= 0)
                    {
                        blnSetPanel = false;
                        frmexpMsg.ShowDialog();
                    }
                    else
                    {
                        blnSetPanel = true;
                    }
                }
                else//remote client
                {
                    // Remote console: a RegistrationCheck result of 0 stops here with a message
                    // and never looks at the days left.
                    if (objReg.RegistrationCheck(0) == 0) //NO
                    {
                        blnSetPanel = false;
                        MessageBox.Show("Please install the AccessPatrol Solution at the server side too, to operate on this console", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    }
                    else
                    {
                        if (intDaysLeft <= 0)
                        {
                            blnSetPanel = false;
                            frmexpMsg.ShowDialog();
                        }
                        else
                        {
                            blnSetPanel = true;
                        }
                    }
                }

                // The loop only updates the icon; SetPanels then flips the host with Tag 5. As in
                // mnu_Click, the icon shows the state after the flip.
                if (blnSetPanel)
                {
                    foreach (FlowLayoutPanel flp in flpMain.Controls)
                    {
                        // Hosts that received no solution have a null Tag, and the null test skips
                        // them before any conversion.
                        if (flp.Tag != null && Convert.ToInt32(flp.Tag) == 5)
                        {
                            if (flp.Height > 30)
                            {
                                pboxAPUpDown.Image = this.ImageList1.Images[0];
                            }
                            else
                            {
                                pboxAPUpDown.Image = this.ImageList1.Images[1];
                            }
                        }
                    }

                    SetPanels(5);
                }
            }
            catch (Exception exp)
            {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(exp) + ": " + exp.Message + System.Environment.NewLine + exp.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                objReg = null;
                frmexpMsg = null;
                IPHost = null;
                IPAdd = null;
            }
        }

        /// <summary>
        /// Handle all the click events on the menu item controls for BrowseControl in the header controls. 
        /// </summary>
        /// <param name="sender">sender of the events</param>
        /// <param name="e">Parameters</param>
        private void mnuBC_Click(object sender, System.EventArgs e)
        {
            // The same gate as mnuAP_Click, using solution index 1 for getDaysLeft and
            // RegistrationCheck; on success it updates pboxBCUpDown and toggles the host with Tag
            // 2.
            int intDaysLeft = 0;
            string strMachine = "";
            string strIPAddress = "";
            bool blnSetPanel = false;
            System.Net.IPHostEntry IPHost = null;
            System.Net.IPAddress IPAdd = null;
            clsRegistration objReg = null;
            frmExpireMessage frmexpMsg = null;
            try
            {
                objReg = new clsRegistration();
                frmexpMsg = new frmExpireMessage();
                frmexpMsg.Text = "BrowseControl Message";
                frmexpMsg.lblHeader.Text = "The BrowseControl evaluation has expired";
                //getting machine name
                strMachine = Dns.GetHostName();
                intDaysLeft = objReg.getDaysLeft(1);
                IPHost = Dns.Resolve(strMachine);
                IPAdd = IPHost.AddressList[0];
                strIPAddress = IPAdd.ToString();
                //to allow local host only to view trial message, otherwise committed
                if (registry.serverName.ToUpper().Trim() == strMachine.ToUpper().Trim() || registry.serverName.ToUpper().Trim() == strIPAddress.ToUpper().Trim() || registry.serverName.ToUpper().Trim() == "LOOPBACK")
                {
                    if (intDaysLeft <= 0)
                    {
                        blnSetPanel = false;
                        frmexpMsg.ShowDialog();
                    }
                    else
                    {
                        blnSetPanel = true;
                    }
                }
                else//remote client
                {
                    // On a remote console a RegistrationCheck(1) result of 0 shows the stop
                    // message instead of the expiry dialog, and the panel stays as it is.
                    if (objReg.RegistrationCheck(1) == 0) //NO
                    {
                        blnSetPanel = false;
                        MessageBox.Show("Please install the BrowseControl Solution at the server side too, to operate on this console", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    }
                    else
                    {
                        if (intDaysLeft <= 0)
                        {
                            blnSetPanel = false;
                            frmexpMsg.ShowDialog();
                        }
                        else
                        {
                            blnSetPanel = true;
                        }
                    }
                }

                if (blnSetPanel)
                {
                    foreach (FlowLayoutPanel flp in flpMain.Controls)
                    {
                        if (flp.Tag != null && Convert.ToInt32(flp.Tag) == 2)
                        {
                            if (flp.Height > 30)
                            {
                                pboxBCUpDown.Image = this.ImageList1.Images[0];
                            }
                            else
                            {
                                pboxBCUpDown.Image = this.ImageList1.Images[1];
                            }
                        }
                    }

                    SetPanels(2);
                }
                
            }
            catch (Exception exp)
            {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(exp) + ": " + exp.Message + System.Environment.NewLine + exp.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                objReg = null;
                frmexpMsg = null;
                IPHost = null;
                IPAdd = null;
            }
        }

        /// <summary>
        /// Handle all the click events on the menu item controls for BrowseReporter in the header controls. 
        /// </summary>
        /// <param name="sender">sender of the events</param>
        /// <param name="e">Parameters</param>
        private void mnuBR_Click(object sender, System.EventArgs e)
        {
            // The same gate as mnuAP_Click, using solution index 2; on success it updates
            // pboxBRUpDown and toggles the host with Tag 3.
            int intDaysLeft = 0;
            string strMachine = "";
            string strIPAddress = "";
            bool blnSetPanel = false;
            System.Net.IPHostEntry IPHost = null;
            System.Net.IPAddress IPAdd = null;
            clsRegistration objReg = null;
            frmExpireMessage frmexpMsg = null;
            try
            {
                objReg = new clsRegistration();
                frmexpMsg = new frmExpireMessage();
                frmexpMsg.Text = "BrowseReporter Message";
                frmexpMsg.lblHeader.Text = "The BrowseReporter evaluation has expired";
                //getting machine name
                strMachine = Dns.GetHostName();
                intDaysLeft = objReg.getDaysLeft(2);
                IPHost = Dns.Resolve(strMachine);
                IPAdd = IPHost.AddressList[0];
                strIPAddress = IPAdd.ToString();
                //to allow local host only to view trial message, otherwise committed
                if (registry.serverName.ToUpper().Trim() == strMachine.ToUpper().Trim() || registry.serverName.ToUpper().Trim() == strIPAddress.ToUpper().Trim() || registry.serverName.ToUpper().Trim() == "LOOPBACK")
                {
                    if (intDaysLeft <= 0)
                    {
                        blnSetPanel = false;
                        frmexpMsg.ShowDialog();
                    }
                    else
                    {
                        blnSetPanel = true;
                    }
                }
                else//remote client
                {
                    // A RegistrationCheck(2) result of 0 on a remote console stops here before the
                    // days left are looked at.
                    if (objReg.RegistrationCheck(2) == 0) //NO
                    {
                        blnSetPanel = false;
                        MessageBox.Show("Please install the BrowseReporter Solution at the server side too, to operate on this console", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    }
                    else
                    {
                        if (intDaysLeft <= 0)
                        {
                            blnSetPanel = false;
                            frmexpMsg.ShowDialog();
                        }
                        else
                        {
                            blnSetPanel = true;
                        }
                    }
                }

                if (blnSetPanel)
                {
                    foreach (FlowLayoutPanel flp in flpMain.Controls)
                    {
                        if (flp.Tag != null && Convert.ToInt32(flp.Tag) == 3)
                        {
                            if (flp.Height > 30)
                            {
                                pboxBRUpDown.Image = this.ImageList1.Images[0];
                            }
                            else
                            {
                                pboxBRUpDown.Image = this.ImageList1.Images[1];
                            }
                        }
                    }
                    SetPanels(3);
                }
                
            }
            catch (Exception exp)
            {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(exp) + ": " + exp.Message + System.Environment.NewLine + exp.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                objReg = null;
                frmexpMsg = null;
                IPHost = null;
                IPAdd = null;
            }
        }

        /// <summary>
        /// Handle all the click events on the menu item controls for enPowerManager in the header controls. 
        /// </summary>
        /// <param name="sender">sender of the events</param>
        /// <param name="e">Parameters</param>
        private void mnuPM_Click(object sender, System.EventArgs e)
        {
            // The same gate as mnuAP_Click, using solution index 3; on success it updates
            // pboxPMUpDown and toggles the host with Tag 4.
            int intDaysLeft = 0;
            string strMachine = "";
            string strIPAddress = "";
            bool blnSetPanel = false;
            System.Net.IPHostEntry IPHost = null;
            System.Net.IPAddress IPAdd = null;
            clsRegistration objReg = null;
            frmExpireMessage frmexpMsg = null;
            try
            {
                objReg = new clsRegistration();
                frmexpMsg = new frmExpireMessage();
                frmexpMsg.Text = "enPowerManager Message";
                frmexpMsg.lblHeader.Text = "The enPowerManager evaluation has expired";
                //getting machine name
                strMachine = Dns.GetHostName();
                intDaysLeft = objReg.getDaysLeft(3);
                IPHost = Dns.Resolve(strMachine);
                IPAdd = IPHost.AddressList[0];
                strIPAddress = IPAdd.ToString();
                //to allow local host only to view trial message, otherwise committed
                if (registry.serverName.ToUpper().Trim() == strMachine.ToUpper().Trim() || registry.serverName.ToUpper().Trim() == strIPAddress.ToUpper().Trim() || registry.serverName.ToUpper().Trim() == "LOOPBACK")
                {
                    if (intDaysLeft <= 0)
                    {
                        blnSetPanel = false;
                        frmexpMsg.ShowDialog();
                    }
                    else
                    {
                        blnSetPanel = true;
                    }
                }
                else//remote client
                {
                    // A RegistrationCheck(3) result of 0 on a remote console stops here before the
                    // days left are looked at.
                    if (objReg.RegistrationCheck(3) == 0) //NO
                    {
                        blnSetPanel = false;
                        MessageBox.Show("Please install the enPowerManager Solution at the server side too, to operate on this console", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    }
                    else
                    {
                        if (intDaysLeft <= 0)
                        {
                            blnSetPanel = false;
                            frmexpMsg.ShowDialog();
                        }
                        else
                        {
                            blnSetPanel = true;
                        }
                    }
                }

                if (blnSetPanel)
                {
                    foreach (FlowLayoutPanel flp in flpMain.Controls)
                    {
                        if (flp.Tag != null && Convert.ToInt32(flp.Tag) == 4)
                        {
                            if (flp.Height > 30)
                            {
                                pboxPMUpDown.Image = this.ImageList1.Images[0];
                            }
                            else
                            {
                                pboxPMUpDown.Image = this.ImageList1.Images[1];
                            }
                        }
                    }
                    SetPanels(4);
                }
                
            }
            catch (Exception exp)
            {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(exp) + ": " + exp.Message + System.Environment.NewLine + exp.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                objReg = null;
                frmexpMsg = null;
                IPHost = null;
                IPAdd = null;
            }
        }

        private void tvCWView_AfterSelect(object sender, TreeViewEventArgs e)
        {

        }

        /// <summary>
        /// Copies a node's new check state to its direct children; each child's own AfterCheck
        /// repeats the copy, so the change passes down the whole subtree. Any change, whether from
        /// the user or from code, enables Apply. In the flat CW list the nodes have no children, so
        /// here only Apply is affected.
        /// </summary>
        private void tvCWView_AfterCheck(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            try
            {
                if (e.Node.Checked)
                {
                    foreach (TreeNode tn in e.Node.Nodes)
                    {
                        tn.Checked = true;
                    }
                }
                else
                {
                    foreach (TreeNode tn in e.Node.Nodes)
                    {
                        tn.Checked = false;
                    }
                }
                btnApply.Enabled = true;
            }
            catch (Exception exp)
            {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(exp) + ": " + exp.Message + System.Environment.NewLine + exp.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }

        private void tvBCView_AfterSelect(object sender, TreeViewEventArgs e)
        {

        }

        /// <summary>
        /// Ticking All ticks every BC right, and unticking it clears them all, because the copy
        /// reaches each level through the children's own AfterCheck events. There is no upward
        /// step, so unticking a child leaves its parent ticked.
        /// </summary>
        private void tvBCView_AfterCheck(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            try
            {
                if (e.Node.Checked)
                {
                    foreach (TreeNode tn in e.Node.Nodes)
                    {
                        tn.Checked = true;
                    }
                }
                else
                {
                    foreach (TreeNode tn in e.Node.Nodes)
                    {
                        tn.Checked = false;
                    }
                }
                btnApply.Enabled = true;
            }
            catch (Exception exp)
            {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(exp) + ": " + exp.Message + System.Environment.NewLine + exp.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }

        private void tvBRView_AfterSelect(object sender, TreeViewEventArgs e)
        {

        }

        /// <summary>
        /// The same downward copy for the BR tree, which is two levels deep under All only through
        /// Exclusion List.
        /// </summary>
        private void tvBRView_AfterCheck(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            try
            {
                if (e.Node.Checked)
                {
                    foreach (TreeNode tn in e.Node.Nodes)
                    {
                        tn.Checked = true;
                    }
                }
                else
                {
                    foreach (TreeNode tn in e.Node.Nodes)
                    {
                        tn.Checked = false;
                    }
                }
                btnApply.Enabled = true;
            }
            catch (Exception exp)
            {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(exp) + ": " + exp.Message + System.Environment.NewLine + exp.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }

        private void tvPMView_AfterSelect(object sender, TreeViewEventArgs e)
        {

        }

        /// <summary>
        /// The same downward copy. LoadPMpermissions relies on it: ticking the PM root ticks every
        /// child before its loop sets the children from their characters.
        /// </summary>
        private void tvPMView_AfterCheck(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            try
            {
                if (e.Node.Checked)
                {
                    foreach (TreeNode tn in e.Node.Nodes)
                    {
                        tn.Checked = true;
                    }
                }
                else
                {
                    foreach (TreeNode tn in e.Node.Nodes)
                    {
                        tn.Checked = false;
                    }
                }
                btnApply.Enabled = true;
            }
            catch (Exception exp)
            {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(exp) + ": " + exp.Message + System.Environment.NewLine + exp.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }

        private void tvAPView_AfterSelect(object sender, TreeViewEventArgs e)
        {

        }

        /// <summary>
        /// The same downward copy for the AP tree, where the children of All have no children of
        /// their own.
        /// </summary>
        private void tvAPView_AfterCheck(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            try
            {
                if (e.Node.Checked)
                {
                    foreach (TreeNode tn in e.Node.Nodes)
                    {
                        tn.Checked = true;
                    }
                }
                else
                {
                    foreach (TreeNode tn in e.Node.Nodes)
                    {
                        tn.Checked = false;
                    }
                }
                btnApply.Enabled = true;
            }
            catch (Exception exp)
            {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(exp) + ": " + exp.Message + System.Environment.NewLine + exp.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }

        /// <summary>
        /// Custom Paint event for the panel
        /// </summary>
        /// <param name="sender">Sender of the event</param>
        /// <param name="e">Event Parameter</param>
        private void panel1_Paint(object sender, PaintEventArgs e)
        {
            // The border is drawn around e.ClipRectangle, the area being repainted, so it lines up
            // with the panel's edges when the whole panel is repainted.
            ControlPaint.DrawBorder(e.Graphics, e.ClipRectangle, System.Drawing.Color.LightSkyBlue, ButtonBorderStyle.Solid);
        }
        
		/// <summary>
		/// This function iterates through all the treenodes in the user treeview control
		/// <param name="originalNode">Original node to iterate</param>
		/// <param name="rootNode">Root node for the user treeview</param>
		/// </summary>
		private void IterateTreeNodesPC(TreeNode originalNode, TreeNode rootNode)
		{
			// Recursively copies the children of originalNode under rootNode in trePC. Each copy
			// gets the text, the tag and both image indices, and is attached through
			// trePC.SelectedNode after rootNode has been selected. A child whose ImageIndex is
			// outside 0 to 2 is not attached, but its own children are still visited, with that
			// child's copy as their parent.
			TreeNode tnUser;
            try
            {
                foreach (TreeNode myNode in originalNode.Nodes)
                {
                    tnUser = new TreeNode(myNode.Text);
                    tnUser.Tag = myNode.Tag;
                    tnUser.ImageIndex = myNode.ImageIndex;
                    tnUser.SelectedImageIndex = myNode.SelectedImageIndex;
                    // Selecting rootNode first is what makes the Add below go to the right parent.
                    // It also leaves the selection on the last parent processed.
                    trePC.SelectedNode = rootNode;
                    if (tnUser.ImageIndex == 0 || tnUser.ImageIndex == 1 || tnUser.ImageIndex == 2)
                    {
                        trePC.SelectedNode.Nodes.Add(tnUser);
                    }
                    IterateTreeNodesPC(myNode, tnUser);

                }
                // ExpandAll runs at the end of every level of recursion, so the whole tree is
                // expanded once the walk returns.
                trePC.ExpandAll();

            }
            catch (Exception exp)
            {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(exp) + ": " + exp.Message + System.Environment.NewLine + exp.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
		}

		/// <summary>
		/// This function iterates through all the treenodes in the user treeview control
		/// <param name="originalNode">Original node to iterate</param>
		/// <param name="rootNode">Root node for the user treeview</param>
		/// </summary>
		private void IterateTreeNodesUser(TreeNode originalNode, TreeNode rootNode)
		{
			// The same copy as IterateTreeNodesPC, applied to treUser, with the same image-index
			// test and the same select-then-add step.
			TreeNode tnUser;
            try
            {
                foreach (TreeNode myNode in originalNode.Nodes)
                {
                    tnUser = new TreeNode(myNode.Text);
                    tnUser.Tag = myNode.Tag;
                    tnUser.ImageIndex = myNode.ImageIndex;
                    tnUser.SelectedImageIndex = myNode.SelectedImageIndex;
                    treUser.SelectedNode = rootNode;
                    if (tnUser.ImageIndex == 0 || tnUser.ImageIndex == 1 || tnUser.ImageIndex == 2)
                    {
                        treUser.SelectedNode.Nodes.Add(tnUser);
                    }
                    IterateTreeNodesUser(myNode, tnUser);
                    
                }
                treUser.ExpandAll();
            }
            catch (Exception exp)
            {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(exp) + ": " + exp.Message + System.Environment.NewLine + exp.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
		}

		/// <summary>
		/// Saves first if changes are pending, then closes only when Apply is disabled.
		/// btnApply_Click disables Apply in its finally block even after a logged error, so OK
		/// always closes once it has tried to save, and FormClosing then asks nothing.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			try
			{
				if(btnApply.Enabled)
				{
					btnApply_Click(sender, e);
				}

				if(!btnApply.Enabled)
				{
					this.Close();
				}
			}
			catch (Exception exp)
			{
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(exp) + ": " + exp.Message + System.Environment.NewLine + exp.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			}
		}

		/// <summary>
		/// Clears the shared reference in Config.g_frmOp once the window has closed.
		/// </summary>
		private void frmOperations_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			try
			{
				Config.g_frmOp = null;
			}
			catch (Exception exp)
			{
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(exp) + ": " + exp.Message + System.Environment.NewLine + exp.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			}
		}

		/// <summary>
		/// Closing while Apply is enabled asks for confirmation, whether the close comes from OK,
		/// Cancel, Escape or the title bar. No cancels the close; Yes closes and discards the
		/// unsaved ticks.
		/// </summary>
		private void frmOperations_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			try
			{
				if(btnApply.Enabled)
				{
					DialogResult dr = MessageBox.Show("Are you sure you want to quit without applying the changes?", Config.g_cSTRMSGTITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

					if(dr == DialogResult.No)
					{
						e.Cancel = true;
					}
				}
			}
			catch (Exception exp)
			{
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(exp) + ": " + exp.Message + System.Environment.NewLine + exp.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                // Here an error is also shown to the user, and since e.Cancel was not set, the
                // close then goes ahead.
                MessageBox.Show(exp.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		//Purpose: To Remove the operation assigned for the operator for perticular groups with the assigned group
        private void RemoveGroups(int intMode)
		{
			// Removes the operator's group links in the database against the checked nodes of one
			// tree: intMode 0 reads trePC and any other value reads treUser. When that tree has no
			// checked group, it calls RemoverOperatorGroupAll with all-zero rights strings for CW
			// and each solution. The lengths of the zero strings depend on which plug-ins are
			// installed and on version comparisons, and are fixed by the comments beside them.
			DataSet dsAssignedGroups;
			ArrayList alGroups = null;
			operations objOperations;
            CWPluginManager objPlugInMgr = null;
			int intCounter = 0;
			bool blnSame = false;
            string strPermString = "";
            string strPermStringDefaultAP = "";
            string strPermStringDefaultBC = "";
            string strPermStringDefaultBR = "";
            string strPermStringDefaultPM = "";

            try
            {
                objOperations = new operations();
                dsAssignedGroups = new DataSet();
                alGroups = new ArrayList();
                objPlugInMgr = new CWPluginManager();
     
                //creating a string to update default permission of the operator (due to unassignment of groups UN-SETTING CHECK MARK IN THE TREEVIEW CONTROL)
                //the length of the strings may change depending upon the permission arrays of the respective solutions
                strPermString = "0000000";
                // For an installed AP plug-in, the zero string gets longer as more of the
                // comparisons against GetSolutionFileVersion(0) pass.
                if (objPlugInMgr.CheckAPPluggin() == 1)//AP -Camera and Mobile client settings
                {
                    if (Convert.ToInt32(General.CompareVersions("4.1.0.5", objPlugInMgr.GetSolutionFileVersion(0), 4)) <= 0)
                    {
                        strPermStringDefaultAP = "000000";
                        if (Convert.ToInt32(General.CompareVersions("4.3.3.0", objPlugInMgr.GetSolutionFileVersion(0), 4)) <= 0)
                        {
                            strPermStringDefaultAP = "000000000";
                        }
                    }
                    else
                    {
                        strPermStringDefaultAP = "00000";
                    }
                }
                else
                {
                    strPermStringDefaultAP = "000000000";
                }

                if (objPlugInMgr.CheckBCPluggin() == 1)
                {
                    if (Convert.ToInt32(General.CompareVersions("4.2.0.0", objPlugInMgr.GetSolutionFileVersion(1), 4)) <= 0)
                    {
                        strPermStringDefaultBC = "00000000000000000000000";//23 length
                        if (Convert.ToInt32(General.CompareVersions("4.3.3.0", objPlugInMgr.GetSolutionFileVersion(1), 4)) <= 0)
                        {
                            strPermStringDefaultBC = "000000000000000000000000";//24 length
                        }
                    }
                    else
                    {
                        strPermStringDefaultBC = "0000000000000000000000";
                    }
                }
                else
                {
                    strPermStringDefaultBC = "000000000000000000000000";
                }

                strPermStringDefaultBR = "000000000000000000";

                if (objPlugInMgr.CheckPMPluggin() == 1)
                {
                    if (Convert.ToInt32(General.CompareVersions("4.1.0.6", objPlugInMgr.GetSolutionFileVersion(3), 4)) <= 0)
                    {
                        if (Convert.ToInt32(General.CompareVersions("4.2.0.6", objPlugInMgr.GetSolutionFileVersion(3), 4)) <= 0)
                        {
                            strPermStringDefaultPM = "000000";
                        }
                        else
                        {
                            strPermStringDefaultPM = "00000";
                        }
                    }
                    else
                    {
                        strPermStringDefaultPM = "0000";
                    }
                }
                else
                {
                    strPermStringDefaultAP = "000000";
                }

                
                // Only one tree is read per call; btnApply_Click calls this once for each tree.
                if (intMode == 0)//for client tree nodes
                {
                    alGroups = GetPCCheckedGroups();
                }
                else //for user tree nodes
                {
                    alGroups = GetUserCheckedGroups();
                }
                // GetAllOperatorGroups returns the operator's current links; only the first column
                // of table 0 is used, and it is compared as text with the checked Tags.
                dsAssignedGroups = objOperations.GetAllOperatorGroups(m_intOperatorID);
                for (intCounter = 0; intCounter <= dsAssignedGroups.Tables[0].Rows.Count - 1; intCounter++)
                {
                    foreach (object obj in alGroups)
                    {
                        if (dsAssignedGroups.Tables[0].Rows[intCounter][0].ToString() == obj.ToString())
                        {
                            blnSame = false;
                        }
                        else
                        {
                            blnSame = true;
                        }

                        if (blnSame)
                        {
                            objOperations.RemoverOperatorGroup(m_intOperatorID, Convert.ToInt32(dsAssignedGroups.Tables[0].Rows[intCounter][0].ToString()));
                            blnSame = false;
                        }
                    }
                }

                // With no checked group in this tree, RemoverOperatorGroupAll receives the
                // operator and the five zero strings.
                if (alGroups.Count == 0)
                {
                    objOperations.RemoverOperatorGroupAll(m_intOperatorID, strPermString, strPermStringDefaultAP, strPermStringDefaultBC, strPermStringDefaultBR, strPermStringDefaultPM);
                }
            }
            catch (Exception exp)
            {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(exp) + ": " + exp.Message + System.Environment.NewLine + exp.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                objOperations = null;
                dsAssignedGroups = null;
                alGroups = null;
                objPlugInMgr = null;
            }
		}

		/// <summary>
		/// Get the selected checked groups from the group window
		/// </summary>
		/// <returns>arraylist of checked treenodes</returns>
        private ArrayList GetPCCheckedGroups()
        {
            // Collects the Tag of every checked node in trePC in pre-order, with
            // IterateCheckedTreeViewNodes handling the nodes below the top level. An empty list
            // means that nothing is checked. The Tags are returned unconverted, so callers compare
            // them as text or convert them.
            ArrayList alGroups = null;
            TreeNode tnUser;
            try
            {
                alGroups = new ArrayList();
                foreach (TreeNode myNode in trePC.Nodes)
                {
                    tnUser = new TreeNode(myNode.Text);
                    tnUser.Tag = myNode.Tag;
                    if (myNode.Checked)
                    {
                        alGroups.Add(myNode.Tag);
                    }
                    IterateCheckedTreeViewNodes(myNode, tnUser, ref alGroups);
                }
            }
            catch (Exception exp)
            {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(exp) + ": " + exp.Message + System.Environment.NewLine + exp.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                tnUser = null;
            }
            return alGroups;
        }

        /// <summary>
        /// Get the selected checked groups from the group window
        /// </summary>
        /// <returns>arraylist of checked treenodes</returns>
        private ArrayList GetUserCheckedGroups()
        {
            // The same collection for treUser, in the same pre-order.
            ArrayList alGroups = null;
            TreeNode tnUser;
            try
            {
                alGroups = new ArrayList();
                foreach (TreeNode myNode in treUser.Nodes)
                {
                    tnUser = new TreeNode(myNode.Text);
                    tnUser.Tag = myNode.Tag;
                    if (myNode.Checked)
                    {
                        alGroups.Add(myNode.Tag);
                    }
                    IterateCheckedTreeViewNodes(myNode, tnUser, ref alGroups);
                }
            }
            catch (Exception exp)
            {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(exp) + ": " + exp.Message + System.Environment.NewLine + exp.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                tnUser = null;
            }
            return alGroups;
        }

		/// <summary>
		/// Event Handler raised when 'Apply' button is clicked.
		/// The checked groups and operations are added to database as operator-group-permission combination 
		/// </summary>
        private void btnApply_Click(object sender, System.EventArgs e)
		{
			// Saves in this order: clear stale group links through RemoveGroups for each tree; add
			// a link for every checked node in both trees; then, only if at least one group is
			// checked in either tree, write the CW rights and the rights of each installed
			// plug-in, built from their trees. When both trees are unchecked, no rights string is
			// written here, and each RemoveGroups call has already passed its zero strings to
			// RemoverOperatorGroupAll.
			TreeNode tnUser;
            ArrayList alClientGroups;
            ArrayList alUserGroups;
            CWPluginManager objPlugInMgr = null;
            operations objOperations;
            string strPermission = "";
			try
			{
                objPlugInMgr = new CWPluginManager();
                objOperations = new operations();
                alClientGroups = new ArrayList();
                alUserGroups = new ArrayList();
                
                // Removal runs before any add, so the adds below start from the links that
                // RemoveGroups left in place.
                RemoveGroups(0);//remove the cliengroups group
                RemoveGroups(1);//remove the usergroups group
                //add client groups
				foreach(TreeNode myNode in trePC.Nodes)
				{
					tnUser = new TreeNode(myNode.Text);
					tnUser.Tag = myNode.Tag;
					if (myNode.Checked)
					{
                        objOperations.AddOperatorGroups(m_intOperatorID, Convert.ToInt32(myNode.Tag));//update groups
					}
					// IterateTreeViewNodes adds a link for every checked descendant, even under an
					// unchecked parent; tnUser is only a throwaway copy.
					IterateTreeViewNodes(myNode,tnUser);
				}
                tnUser = null;
                //add user groups
                foreach (TreeNode myNode in treUser.Nodes)
				{
					tnUser = new TreeNode(myNode.Text);
					tnUser.Tag = myNode.Tag;
					if (myNode.Checked)
					{
                        objOperations.AddOperatorGroups(m_intOperatorID, Convert.ToInt32(myNode.Tag));//update groups
					}
					IterateTreeViewNodes(myNode,tnUser);
				}
                // Read again after the adds; these two lists decide whether any rights string is
                // written below.
                alClientGroups = GetPCCheckedGroups();//only checked client groups
                alUserGroups = GetUserCheckedGroups();//only checked user groups
				if (alClientGroups.Count > 0 || alUserGroups.Count>0)
				{
					strPermission = "";
                    // CWPermissionString returns one character per CW node. A '0' is put back at
                    // index 4 to restore the stored layout that LoadCWpermissions strips. For
                    // example, ticks on nodes 0, 1 and 3 give '1101000', which is saved as
                    // '11010000'. An empty result saves the zero string instead.
                    if (CWPermissionString() == "")
                    {
                        strPermission = "000000000";
                    }
                    else
                    {
                        strPermission = CWPermissionString().Insert(4, "0");
                    }
					//update database with the new default permission of the operator
					objOperations.UpdateOperatorPermissions(m_intOperatorID, strPermission, -1);
				}

                // Each plug-in block runs only when that plug-in's panel exists, because its
                // *PermissionString method reads that tree. An empty result is replaced by the
                // fixed zero string beside it.
                if (objPlugInMgr.CheckAPPluggin() == 1)
                {
                    strPermission = "";
                    if (APPermissionString() == "")
                    {
                        strPermission = "000000000";//future changes like device scheduler or profile save and delete may change this string length. So this will be added with 0s. The default string length fixed from AP 4.1.0.5
                    }
                    else
                    {
                        strPermission = APPermissionString();
                    }
                    //update database with the new default permission of the operator
                    if (alClientGroups.Count > 0 || alUserGroups.Count > 0)
                    {
                        objOperations.UpdateOperatorPermissions(m_intOperatorID, strPermission, 0);
                    }
                }
                if (objPlugInMgr.CheckBCPluggin() == 1)
                {
                    strPermission = "";
                    if (BCPermissionString() == "")//future versions of the BC changes (adding the no. of options in the existing ones) with this string may uneffect. This will be added with 0s. The default string length fixed from BC 4.2.0.6
                    {
                        strPermission = "0000000000000000000000000";
                    }
                    else
                    {
                        strPermission = BCPermissionString();
                    }
                    //update database with the new default permission of the operator
                    if (alClientGroups.Count > 0 || alUserGroups.Count > 0)
                    {
                        objOperations.UpdateOperatorPermissions(m_intOperatorID, strPermission, 1);
                    }
                }
                if (objPlugInMgr.CheckBRPluggin() == 1)
                {
                    strPermission = "";
                    if (BRPermissionString() == "")//future versions of the BR changes with this string may uneffect.This will be added with 0s. The default string length fixed from BR 4.1.0.8
                    {
                        strPermission = "000000000000000000000";
                    }
                    else
                    {
                        strPermission = BRPermissionString();
                    }
                    //update database with the new default permission of the operator
                    if (alClientGroups.Count > 0 || alUserGroups.Count > 0)
                    {
                        objOperations.UpdateOperatorPermissions(m_intOperatorID, strPermission, 2);
                    }
                }
                // In both version branches the PM string gets a trailing '0'. The loop in
                // LoadPMpermissions never applies that last character to a child past index 1, so
                // it only pads the string. With four children, unticking All and ticking only the
                // first child gives '01000', which is saved as '010000'.
                if (objPlugInMgr.CheckPMPluggin() == 1)
                {
                    strPermission = "";
                    if (PMPermissionString() == "")//future versions of the PM changes with this string may uneffect.This will be added with 0s. The default string length fixed from PM 4.1.0.6
                    {
                        strPermission = "000000";
                    }
                    else if (Convert.ToInt32(General.CompareVersions("4.2.0.6", objPlugInMgr.GetSolutionFileVersion(3), 4)) <= 0)
                    {
                        strPermission = PMPermissionString();
                        strPermission = strPermission + "0";//added due to added new permission for peak passthrough,passive passthrough
                    }
                    else
                    {
                        strPermission = PMPermissionString();
                        strPermission = strPermission + "0";//vlan permission was added since 4.2.0.7
                    }
                    //update database with the new default permission of the operator
                    if (alClientGroups.Count > 0 || alUserGroups.Count > 0)
                    {
                        objOperations.UpdateOperatorPermissions(m_intOperatorID, strPermission, 3);
                    }
                }                               
				// Apply is disabled and focus moves to OK, so a further OK click closes the form
				// without a prompt.
				btnApply.Enabled = false;
				btnOK.Focus();


			}
			catch(Exception exp)
			{
                m_objOp = null;
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(exp) + ": " + exp.Message + System.Environment.NewLine + exp.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			}
            finally
            {
                objOperations = null;
                objPlugInMgr = null;
                // Apply is disabled here even after a logged failure, so the form then closes
                // without the unsaved-changes prompt.
                btnApply.Enabled = false;
                alClientGroups = null;
                alUserGroups = null;
                tnUser = null;
            }
		}

        /// <summary>
        /// Get BelreRix Permission string for custom control
        /// </summary>
        /// <returns>string value of the checked controls</returns>
        private string CWPermissionString()
        {
            // Builds one '0' or '1' per top-level node of tvCWView, in node order; the list is
            // flat, so no recursion is needed. Returns an empty string when the tree has no nodes
            // or cannot be read, and the caller then saves the zero string.
            string strPermission = "";
            try
            {
                foreach (TreeNode tn in tvCWView.Nodes)
                {
                    if (tn.Checked)
                    {
                        strPermission = strPermission + "1";
                    }
                    else
                    {
                        strPermission = strPermission + "0";
                    }
                }
            }
            catch (Exception exp)
            {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(exp) + ": " + exp.Message + System.Environment.NewLine + exp.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            return strPermission;
        }

        /// <summary>
        /// Get AccessPatrol Permission string for custom control
        /// </summary>
        /// <returns>string value of the checked controls</returns>
        private string APPermissionString()
        {
            // Writes the bit of the All root, then the bit of every descendant in pre-order
            // through IterateTreeViewNodesForString, the order LoadAPpermissions reads. For the
            // newest tree, with All unticked and only Device Scheduler ticked, the result is
            // '001000000'.
            string strPermission = "";
            TreeNode tnUser;
            string strChildPermission = "";
            try
            {
                foreach (TreeNode tn in tvAPView.Nodes)
                {
                    tnUser = new TreeNode(tn.Text);
                    tnUser.Tag = tn.Tag;
                    if (tn.Checked)
                    {
                        strPermission = strPermission + "1";
                    }
                    else
                    {
                        strPermission = strPermission + "0";
                    }
                    IterateTreeViewNodesForString(tn, tnUser, ref strChildPermission);
                    strPermission += strChildPermission;
                }
            }
            catch (Exception exp)
            {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(exp) + ": " + exp.Message + System.Environment.NewLine + exp.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                tnUser = null;
            }
            return strPermission;
        }

        /// <summary>
        /// Get BrowseControl Permission string for custom control
        /// </summary>
        /// <returns>string value of the checked controls</returns>
        private string BCPermissionString()
        {
            // The same pre-order encoding over tvBCView, 25 characters long. Ticking only URL
            // Filter, whose copy ticks its four children, gives zeros everywhere except positions
            // 7 to 11.
            string strPermission = "";
            TreeNode tnUser;
            string strChildPermission = "";
            try
            {
                foreach (TreeNode tn in tvBCView.Nodes)
                {
                    tnUser = new TreeNode(tn.Text);
                    tnUser.Tag = tn.Tag;
                    if (tn.Checked)
                    {
                        strPermission = strPermission + "1";
                    }
                    else
                    {
                        strPermission = strPermission + "0";
                    }
                    IterateTreeViewNodesForString(tn, tnUser, ref strChildPermission);
                    strPermission += strChildPermission;
                }
            }
            catch (Exception exp)
            {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(exp) + ": " + exp.Message + System.Environment.NewLine + exp.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                tnUser = null;
            }
            return strPermission;
        }

        /// <summary>
        /// Get BrowseReporter Permission string for custom control
        /// </summary>
        /// <returns>string value of the checked controls</returns>
        private string BRPermissionString()
        {
            // The same pre-order encoding over tvBRView: 19 or 20 characters, depending on whether
            // Copy Group Settings was added.
            string strPermission = "";
            TreeNode tnUser;
            string strChildPermission = "";
            try
            {
                foreach (TreeNode tn in tvBRView.Nodes)
                {
                    tnUser = new TreeNode(tn.Text);
                    tnUser.Tag = tn.Tag;
                    if (tn.Checked)
                    {
                        strPermission = strPermission + "1";
                    }
                    else
                    {
                        strPermission = strPermission + "0";
                    }
                    IterateTreeViewNodesForString(tn, tnUser, ref strChildPermission);
                    strPermission += strChildPermission;
                }
            }
            catch (Exception exp)
            {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(exp) + ": " + exp.Message + System.Environment.NewLine + exp.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                tnUser = null;
            }
            return strPermission;
        }

        /// <summary>
        /// Get enPowerManager Permission string for custom control
        /// </summary>
        /// <returns>string value of the checked controls</returns>
        private string PMPermissionString()
        {
            // The same encoding over tvPMView: the root's bit followed by one bit per child, three
            // to five characters in all before btnApply_Click appends its trailing '0'.
            string strPermission = "";
            TreeNode tnUser;
            string strChildPermission = "";
            try
            {
                foreach (TreeNode tn in tvPMView.Nodes)
                {
                    tnUser = new TreeNode(tn.Text);
                    tnUser.Tag = tn.Tag;
                    if (tn.Checked)
                    {
                        strPermission = strPermission + "1";
                    }
                    else
                    {
                        strPermission = strPermission + "0";
                    }
                    IterateTreeViewNodesForString(tn, tnUser, ref strChildPermission);
                    strPermission += strChildPermission;
                }
            }
            catch (Exception exp)
            {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(exp) + ": " + exp.Message + System.Environment.NewLine + exp.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                tnUser = null;
            }
            return strPermission;
        }

		/// <summary>
		/// This function iterates through all the treenodes in the user treeview control
		/// <param name="originalNode">Original node to iterate</param>
		/// <param name="rootNode">Root node for the user treeview</param>
		/// </summary>
		private void IterateTreeViewNodes(TreeNode originalNode, TreeNode rootNode)
		{
			// Walks every descendant of originalNode and calls AddOperatorGroups for each checked
			// one, with its Tag converted to an integer. A checked node is linked even when its
			// parent is unchecked. A new operations object is created at every level of the
			// recursion.
			TreeNode tnUser;
            operations objOperations = null;
            try
            {
                objOperations = new operations();
                foreach (TreeNode myNode in originalNode.Nodes)
                {
                    tnUser = new TreeNode(myNode.Text);
                    if (myNode.Checked)
                    {
                        tnUser.Tag = myNode.Tag;
                    }

                    if (myNode.Checked)
                    {
                        objOperations.AddOperatorGroups(m_intOperatorID, Convert.ToInt32(myNode.Tag));
                    }
                    IterateTreeViewNodes(myNode, tnUser);

                }
            }
            catch (Exception exp)
            {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(exp) + ": " + exp.Message + System.Environment.NewLine + exp.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                objOperations = null;
            }
		}


		/// <summary>
        /// This function iterates through all the treenodes in the user treeview control
        /// <param name="originalNode">Original node to iterate</param>
        /// <param name="rootNode">Root node for the user treeview</param>
		/// <param name="operator_ID">operator_ID to check a node. If the operator has group level permission it will be checked</param>
		/// </summary>
        private void IterateAndLoadGroup(TreeNode originalNode, TreeNode rootNode, int intOperatotID)
		{
			// Recursively ticks every descendant whose group OperatorGroupExist reports as linked
			// (result 1), with one lookup per node. The blnFlag set by the caller stops the tree's
			// AfterCheck from ticking that node's children as well.
			TreeNode tnUser;
            operations objOperations = null;
            try
            {
                objOperations = new operations();
                foreach (TreeNode myNode in originalNode.Nodes)
                {
                    tnUser = new TreeNode(myNode.Text);

                    tnUser.Tag = myNode.Tag;
                    if (objOperations.OperatorGroupExist(intOperatotID, Convert.ToInt32(myNode.Tag)) == 1)
                    {
                        myNode.Checked = true;
                    }
                    IterateAndLoadGroup(myNode, tnUser, intOperatotID);

                }
            }
            catch (Exception exp)
            {
                objOperations = null;
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(exp) + ": " + exp.Message + System.Environment.NewLine + exp.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                // A failure is both logged and shown in a message box. It ends only the level
                // where it happened; the outer levels go on with the next sibling.
                MessageBox.Show(exp.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);

            }
            finally
            {
                objOperations = null;
            }
		}

        /// <summary>
        /// Reads one leading character of strPermissions per descendant, in pre-order, and sets
        /// that node's state explicitly: ticked for '1' and unticked for anything else. Because a
        /// parent is set before its children, each child's own character overrides what the
        /// parent's AfterCheck copy gave it. For example, with '10' left and a parent with two leaf
        /// children, the first child is ticked, the second is unticked, and the string comes back
        /// empty.
        /// </summary>
        private void IterateAndLoadPermissions(TreeNode originalNode, TreeNode rootNode, ref string strPermissions)
        {
            TreeNode tnUser = null;
            try
            {
                foreach (TreeNode myNode in originalNode.Nodes)
                {
                    tnUser = new TreeNode(myNode.Text);

                    tnUser.Tag = myNode.Tag;

                    // An empty string makes this index read throw; the catch logs it, and the rest
                    // of this level is left as it is.
                    if (strPermissions[0].ToString() == "1")
                    {
                        myNode.Checked = true;
                    }
                    else
                    {
                        myNode.Checked = false;
                    }
                    strPermissions = strPermissions.Remove(0, 1);
                    IterateAndLoadPermissions(myNode, tnUser, ref strPermissions);

                }
            }
            catch (Exception exp)
            {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(exp) + ": " + exp.Message + System.Environment.NewLine + exp.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                tnUser = null;
            }
        }

        /// <summary>
        /// This function iterates through all the treenodes in the user treeview control
        /// <param name="originalNode">Original node to iterate</param>
        /// <param name="rootNode">Root node for the user treeview</param>
		/// <param name="strChildPermissions">permission string of the child nodes, one character per node</param>
		/// </summary>
        private void IterateTreeViewNodesForString(TreeNode originalNode, TreeNode rootNode, ref string strChildPermissions)
        {
            // Appends '1' or '0' for every descendant, in pre-order, to the ref string; it is the
            // inverse of IterateAndLoadPermissions. The two must walk the nodes in the same order
            // for saved rights to load back onto the same nodes.
            TreeNode tnUser = null;
            try
            {
                foreach (TreeNode myNode in originalNode.Nodes)
                {
                    tnUser = new TreeNode(myNode.Text);
                    tnUser.Tag = myNode.Tag;
                    if (myNode.Checked)
                    {
                        strChildPermissions = strChildPermissions + "1";
                    }
                    else
                    {
                        strChildPermissions = strChildPermissions + "0";
                    }
                    IterateTreeViewNodesForString(myNode, tnUser, ref strChildPermissions);
                }
            }
            catch (Exception exp)
            {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(exp) + ": " + exp.Message + System.Environment.NewLine + exp.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                MessageBox.Show(exp.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                tnUser = null;
            }
        }

		/// <summary>
		/// This function iterates through all the treenodes in the user treeview control
		/// <param name="originalNode">Original node to iterate</param>
		/// <param name="rootNode">Root node for the user treeview</param>
		/// <param name="alGroups">list of computer ID of different treenodes / used when Move Computer is done</param>
		/// </summary>
        private void IterateCheckedTreeViewNodes(TreeNode originalNode, TreeNode rootNode, ref ArrayList alGroups)
        {
            // Adds the Tag of each checked descendant to alGroups in pre-order, whether or not its
            // parent is checked. The list is passed by ref and grows across the whole walk.
            TreeNode tnUser = null;
            operations objOperations = null;

            try
            {
                objOperations = new operations();
                foreach (TreeNode myNode in originalNode.Nodes)
                {
                    tnUser = new TreeNode(myNode.Text);
                    if (myNode.Checked)
                    {
                        tnUser.Tag = myNode.Tag;
                    }

                    if (myNode.Checked)
                    {
                        alGroups.Add(myNode.Tag);
                    }
                    IterateCheckedTreeViewNodes(myNode, tnUser, ref alGroups);
                }
            }
            catch (Exception exp)
            {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(exp) + ": " + exp.Message + System.Environment.NewLine + exp.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                tnUser = null;
            }
        }

		/// <summary>
		/// Blocks ticking of any node whose Tag converts to 6, 7, 8, 9, 26 or 0, and enables Apply
		/// for every other check change. BeforeCheck fires before the state flips, so Checked ==
		/// false means the node is about to be ticked; unticking these nodes is always allowed. A
		/// node with no Tag converts to 0 and is blocked too.
		/// </summary>
		private void tvwOperations_BeforeCheck(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
		{
			try
			{
				if((Convert.ToInt32(e.Node.Tag) == 6 && e.Node.Checked == false) ||
					(Convert.ToInt32(e.Node.Tag) == 7 && e.Node.Checked == false) ||
					(Convert.ToInt32(e.Node.Tag) == 8 && e.Node.Checked == false) ||
					(Convert.ToInt32(e.Node.Tag) == 9 && e.Node.Checked == false) ||
					(Convert.ToInt32(e.Node.Tag) == 26 && e.Node.Checked == false) ||
					(Convert.ToInt32(e.Node.Tag) == 0 && e.Node.Checked == false)
					)
				{
					e.Cancel = true;
				}
				else
				{
					btnApply.Enabled = true;
				}
			}
			catch (Exception exp)
			{
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(exp) + ": " + exp.Message + System.Environment.NewLine + exp.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			}
		}

		/// <summary>
		/// Shorthand for the five-argument overload with blnDisabled set to false.
		/// </summary>
		private void formTreeNode(ref TreeNodeCollection TNCollection, string strNodeName, int intTag, char chrCheck)
		{
			try
			{
				formTreeNode(ref TNCollection, strNodeName,intTag,chrCheck, false);
			}
			catch(Exception exp)
			{
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(exp) + ": " + exp.Message + System.Environment.NewLine + exp.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			}
		}

		//Purpose:	Function to create treenode to be added in the treeview control
		private void formTreeNode(ref TreeNodeCollection TNCollection, string strNodeName, int intTag, char chrCheck, bool blnDisabled)
		{
			// Creates a node with the given text and an integer Tag, ticks it only when chrCheck
			// is the character '1', greys its text when blnDisabled is set, and appends it to
			// TNCollection. Greying changes only the colour; the node can still be ticked.
			TreeNode tn = null;
			try
			{	
				tn = new TreeNode(strNodeName);
				tn.Tag = intTag;
				if (chrCheck == '1')
				{
					tn.Checked = true;
				}

				if(blnDisabled)
				{
					tn.ForeColor = System.Drawing.SystemColors.GrayText;
				}
				TNCollection.Add(tn);
			}
			catch(Exception exp)
			{
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(exp) + ": " + exp.Message + System.Environment.NewLine + exp.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			}
			finally
			{
				tn = null;
			}
		}

		#region frmOperations Events

		/// <summary>
		/// Event Handler raised when a key is pressed. The form is closed on Escape.
		/// </summary>
		private void frmOperations_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// KeyPreview is on, so Escape is seen here even when a tree has focus. Close still
			// goes through FormClosing and its prompt.
			if(e.KeyCode == Keys.Escape)
			{
				Close();
			}
		}
		#endregion frmManageUsers Events

        #region ButtonEvents

        private void lnkHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // Passes a position offset from the link's place inside the form, together with
                // the form itself, to socketConsole.showHelp.
                socketConsole.showHelp(this.Location.X + lnkHelp.Location.X + 7, this.Location.Y + lnkHelp.Location.Y + 34, this);
            }
            catch (Exception exp)
            {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(exp) + ": " + exp.Message + System.Environment.NewLine + exp.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Cancel only closes. When Apply is enabled, FormClosing asks first, and
                // confirming discards the pending ticks.
                this.Close();
            }
            catch (Exception exp)
            {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(exp) + ": " + exp.Message + System.Environment.NewLine + exp.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }

		#endregion

		/// <summary>
		/// Keeps parent and child ticks consistent for nodes tagged 10 or 16. Unticking such a node
		/// unticks its children, and ticking it ticks all the children only when none was already
		/// ticked. Under such a parent, ticking a child ticks the parent, and unticking the last
		/// ticked child unticks the parent.
		/// </summary>
		private void tvwOperations_AfterCheck(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			try
			{
				int intCounter=0;
				bool blnRoot = false;
				bool blnParentNotChecked = false;
				try
				{
					if((Convert.ToInt32(e.Node.Tag) == 10 || Convert.ToInt32(e.Node.Tag) == 16)  && e.Node.Checked == false)
					{
						int intChildNodeCount1 = e.Node.GetNodeCount(true);
						for(intCounter = 0; intCounter < intChildNodeCount1; intCounter++)
						{                        
							e.Node.Nodes[intCounter].Checked = false;
						}
					}
					else if((Convert.ToInt32(e.Node.Tag) == 10 || Convert.ToInt32(e.Node.Tag) == 16)  && e.Node.Checked == true)
					{
						int intChildNodeCount2 = e.Node.GetNodeCount(true);
						for(intCounter = 0; intCounter < intChildNodeCount2; intCounter++)
						{
							// blnRoot turns true at the first ticked child and stays true, so
							// after the loop it means that some child was already ticked.
							if(!e.Node.Nodes[intCounter].Checked && !blnRoot)
							{
								blnRoot = false;
							}
							else
							{
								blnRoot = true;
							}
						}
                        if (blnRoot == false)
                        {
                            int intChildNodeCount3 = e.Node.GetNodeCount(true);
                            for (intCounter = 0; intCounter < intChildNodeCount3; intCounter++)
                            {
                                e.Node.Nodes[intCounter].Checked = true;
                            }
                        }
					}
					else if(e.Node.Parent != null && (Convert.ToInt32(e.Node.Parent.Tag) == 10 || Convert.ToInt32(e.Node.Parent.Tag) == 16))
					{
						if(e.Node.Checked)
						{
							e.Node.Parent.Checked = true;
						}
						else
						{
							int intChildNodeCount1 = e.Node.Parent.GetNodeCount(true);
							for(intCounter = 0; intCounter < intChildNodeCount1; intCounter++)
							{
								// In the same way, blnParentNotChecked ends true when any child
								// under the parent is still ticked, and the parent is then left
								// ticked.
								if(!e.Node.Parent.Nodes[intCounter].Checked && !blnParentNotChecked)
								{
									blnParentNotChecked = false;
								}
								else
								{
									blnParentNotChecked = true;
								}
							}
							if(blnParentNotChecked == false && e.Node.Parent.Checked == true)
							{
								e.Node.Parent.Checked = false;
							}
						}
					}

				}
				catch(Exception exp)
				{
                    clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(exp) + ": " + exp.Message + System.Environment.NewLine + exp.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
				}
			}
			catch(Exception)
			{
			}
		}

		/// <summary>
		/// Event FIred when a node is selected in the PC level tree
		/// </summary>
		private void trePC_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
		}

        /// <summary>
        /// Toggles the panels like an accordion. The host whose Tag equals intTag switches between
        /// a 22-pixel strip and auto size, and every other host is collapsed, including empty
        /// hosts, whose null Tag converts to 0. For example, with the CW host open, SetPanels(2)
        /// collapses the CW host and opens the BC host. Icons of collapsed panels are reset to
        /// Plus.png; the caller sets the clicked header's icon.
        /// </summary>
        private void SetPanels(int intTag)
        {
            try
            {
                foreach (FlowLayoutPanel flp in flpMain.Controls)
                {
                    if (Convert.ToInt32(flp.Tag) == intTag)
                    {
                        // 30 pixels is the open/closed threshold: collapsed hosts are 22 high, so
                        // anything taller counts as open.
                        if (flp.Height > 30)
                        {
                            flp.AutoSize = false;
                            flp.WrapContents = false;
                            flp.Height = 22;
                            flp.Width = 246;
                        }
                        else
                        {
                            flp.AutoSize = true;
                            flp.WrapContents = true;
                            flp.FlowDirection = FlowDirection.TopDown;
                        }
                    }
                    else
                    {
                        flp.AutoSize = false;
                        flp.WrapContents = false;
                        flp.Height = 22;
                        flp.Width = 246;

                        // The CW icon has no null check because the CW panel is always built
                        // during load; the plug-in icons are null when their panel was never
                        // built.
                        if (intTag != 1)
                        {
                            pboxUpDown.Image = this.ImageList1.Images[0];
                        }

                        if (intTag != 2 && pboxBCUpDown != null)
                        {
                            pboxBCUpDown.Image = this.ImageList1.Images[0];
                        }

                        if (intTag != 3 && pboxBRUpDown != null)
                        {
                            pboxBRUpDown.Image = this.ImageList1.Images[0];
                        }

                        if (intTag != 4 && pboxPMUpDown != null)
                        {
                            pboxPMUpDown.Image = this.ImageList1.Images[0];
                        }
                    }

                }

            }
            catch (Exception exp)
            {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(exp) + ": " + exp.Message + System.Environment.NewLine + exp.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }

        private void lblOperationTitle_Click(object sender, EventArgs e)
        {

        }

        private void customTabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Outside group loading, a check change is copied to the direct children, and their own
        /// AfterCheck events carry it further down the tree. While blnFlag is set, only Apply is
        /// enabled, so LoadOperatorGroups can tick a stored parent without ticking its children.
        /// </summary>
        private void trePC_AfterCheck(object sender, TreeViewEventArgs e)
        {
            try
            {
                if(!blnFlag)
                {
                    if (e.Node.Checked)
                    {
                        foreach (TreeNode tn in e.Node.Nodes)
                        {
                            tn.Checked = true;
                        }
                    }
                    else
                    {
                        foreach (TreeNode tn in e.Node.Nodes)
                        {
                            tn.Checked = false;
                        }
                    }
                }
                
                btnApply.Enabled = true;
            }
            catch (Exception exp)
            {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(exp) + ": " + exp.Message + System.Environment.NewLine + exp.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }

        private void trePC_BeforeCheck(object sender, TreeViewCancelEventArgs e)
        {

        }

        /// <summary>
        /// The same behaviour for treUser, guarded by the same blnFlag.
        /// </summary>
        private void treUser_AfterCheck(object sender, TreeViewEventArgs e)
        {
            try
            {
                if(!blnFlag)
                {
                    if (e.Node.Checked)
                    {
                        foreach (TreeNode tn in e.Node.Nodes)
                        {
                            tn.Checked = true;
                        }
                    }
                    else
                    {
                        foreach (TreeNode tn in e.Node.Nodes)
                        {
                            tn.Checked = false;
                        }
                    }
                }
                btnApply.Enabled = true;
            }
            catch (Exception exp)
            {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(exp) + ": " + exp.Message + System.Environment.NewLine + exp.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }

        private void trePC_MouseClick(object sender, MouseEventArgs e)
        {

        }

        private void trePC_Click(object sender, EventArgs e)
        {

        }
	}
}
