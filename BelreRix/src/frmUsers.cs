/*
 * Manages operator accounts in a dialog. It lists operators from the user data object and lets an
 * administrator add, edit, remove and set permissions for them, and it switches the
 * password-security and stricter-password settings. Selecting a row loads that operator into the
 * lower edit group through getSelectedListData and ListSelect: both password boxes show a
 * placeholder while their Tag holds the real stored password, and the add and update handlers
 * validate against those Tags rather than the visible text. The TextChanged handlers keep the Tags
 * in step and enable the Add and Update buttons, and ResetButtons returns the edit area to its
 * empty state after each change. Several checkbox and radio handlers run again when the code flips
 * their state, so the flags blnChecked, blnEnablePwdChanged and m_blnChangedRole decide which of
 * those calls do real work.
 */
using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
using System.Management;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using System.Runtime.InteropServices;

namespace BelreRix
{
	/// <summary>
	/// Dialog form holding the operator list, the add and edit group, and the two security
	/// checkboxes; its state lives in the fields below and in the Tag properties of the text boxes.
	/// </summary>
	public class frmUsers : System.Windows.Forms.Form
	{
        /// <summary>
        /// Data-access object behind every operator query and change made here: listing, adding,
        /// updating, deleting, the last-admin check and the security flag.
        /// </summary>
        private user m_objUser = new user();
        /// <summary>
        /// Re-entry guard for chkEnableAdvancedPasswordOptions_CheckedChanged: it is set false just
        /// before the handler reverts the checkbox, so the call caused by that revert only flips it
        /// back to true and skips the prompt and the save.
        /// </summary>
        private bool blnChecked = true;
        /// <summary>
        /// Set true by either role radio button's CheckedChanged; ListSelect and ResetButtons clear
        /// it after setting the radios themselves, so only a role change made by the user blocks
        /// btnUpdate_Click.
        /// </summary>
        private bool m_blnChangedRole = false;
        /// <summary>
        /// Stays false until frmUsers_Load has set the stricter-password checkbox from the stored
        /// option, so that initial assignment neither prompts nor writes the setting back.
        /// </summary>
        private bool blnEnablePwdChanged = false;
        /// <summary>
        /// Stored password of the operator last loaded by ListSelect; btnUpdate_Click saves it into
        /// the password history when a new password is applied under the stricter policy.
        /// </summary>
        private string m_strOldPassword = "";

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox gpUsers;
        private System.Windows.Forms.ColumnHeader chUser;
        private System.Windows.Forms.ColumnHeader chDescription;
        private System.Windows.Forms.GroupBox gpAdd;
        private System.Windows.Forms.Button btnRemove;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnOperations;
        private System.Windows.Forms.CheckBox chkSecurity;
        private System.Windows.Forms.TextBox txtRepassword;
        private System.Windows.Forms.Label lblConfirm;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.TextBox txtUsername;
        private System.Windows.Forms.Label lblUserName;
        private System.Windows.Forms.Button btnAddUser;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.Button btnUpdate;
        private System.Windows.Forms.RadioButton rbUser;
        private System.Windows.Forms.RadioButton rbAdmin;
        private System.Windows.Forms.TextBox txtDesc;
        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Label lblUsers;
        private System.Windows.Forms.PictureBox PBUsers;
        public ListViewSorter.MyListView lvwUsers;
        private System.Windows.Forms.LinkLabel lnkHelp;
        private System.Windows.Forms.ContextMenuStrip cMnuList;
        private System.Windows.Forms.ToolStripMenuItem mnuRemove;
        private System.Windows.Forms.ImageList ilsBC;
        private System.Windows.Forms.LinkLabel lnkImport;
        internal System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.CheckBox chkEnableAdvancedPasswordOptions;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Comparer assigned to lvwUsers in frmUsers_Load; lvwUsers_ColumnClick changes its
        /// SortColumn and Order before each re-sort.
        /// </summary>
        private ListViewColumnSorter m_lvwColumnSorter =
	        new ListViewColumnSorter();
		/// <summary>
		/// Builds the controls only; the operator data is loaded later by the Load event.
		/// </summary>
		public frmUsers()
		{
			InitializeComponent();
		}

        /// <summary>
        /// Disposes the designer container (context menu, image list) along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Creates and lays out every control and wires the event handlers used below; the add
        /// group starts visible at full height, and frmUsers_Load then hides it and shrinks the
        /// form.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmUsers));
            this.gpUsers = new System.Windows.Forms.GroupBox();
            this.btnRemove = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnOperations = new System.Windows.Forms.Button();
            this.chkSecurity = new System.Windows.Forms.CheckBox();
            this.chkEnableAdvancedPasswordOptions = new System.Windows.Forms.CheckBox();
            this.cMnuList = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuRemove = new System.Windows.Forms.ToolStripMenuItem();
            this.ilsBC = new System.Windows.Forms.ImageList(this.components);
            this.gpAdd = new System.Windows.Forms.GroupBox();
            this.btnAddUser = new System.Windows.Forms.Button();
            this.btnClear = new System.Windows.Forms.Button();
            this.btnUpdate = new System.Windows.Forms.Button();
            this.rbUser = new System.Windows.Forms.RadioButton();
            this.rbAdmin = new System.Windows.Forms.RadioButton();
            this.txtDesc = new System.Windows.Forms.TextBox();
            this.lblDescription = new System.Windows.Forms.Label();
            this.txtRepassword = new System.Windows.Forms.TextBox();
            this.lblConfirm = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.txtUsername = new System.Windows.Forms.TextBox();
            this.lblUserName = new System.Windows.Forms.Label();
            this.btnOk = new System.Windows.Forms.Button();
            this.lblUsers = new System.Windows.Forms.Label();
            this.lnkHelp = new System.Windows.Forms.LinkLabel();
            this.lnkImport = new System.Windows.Forms.LinkLabel();
            this.lblHeader = new System.Windows.Forms.Label();
            this.PBUsers = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lvwUsers = new ListViewSorter.MyListView();
            this.chUser = new System.Windows.Forms.ColumnHeader();
            this.chDescription = new System.Windows.Forms.ColumnHeader();
            this.gpUsers.SuspendLayout();
            this.cMnuList.SuspendLayout();
            this.gpAdd.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PBUsers)).BeginInit();
            this.SuspendLayout();
            // 
            // gpUsers
            // 
            this.gpUsers.Controls.Add(this.btnRemove);
            this.gpUsers.Controls.Add(this.btnAdd);
            this.gpUsers.Controls.Add(this.btnOperations);
            this.gpUsers.Controls.Add(this.chkSecurity);
            this.gpUsers.Controls.Add(this.chkEnableAdvancedPasswordOptions);
            this.gpUsers.Controls.Add(this.lvwUsers);
            this.gpUsers.ForeColor = System.Drawing.SystemColors.Highlight;
            this.gpUsers.Location = new System.Drawing.Point(8, 47);
            this.gpUsers.Name = "gpUsers";
            this.gpUsers.Size = new System.Drawing.Size(600, 183);
            this.gpUsers.TabIndex = 0;
            this.gpUsers.TabStop = false;
            this.gpUsers.Text = "Manage Operators";
            // 
            // btnRemove
            // 
            this.btnRemove.Enabled = false;
            this.btnRemove.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnRemove.Location = new System.Drawing.Point(522, 154);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(70, 21);
            this.btnRemove.TabIndex = 4;
            this.btnRemove.Text = "&Remove";
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAdd.Location = new System.Drawing.Point(447, 154);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(70, 21);
            this.btnAdd.TabIndex = 3;
            this.btnAdd.Text = "&Add";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnOperations
            // 
            this.btnOperations.Enabled = false;
            this.btnOperations.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnOperations.Location = new System.Drawing.Point(304, 154);
            this.btnOperations.Name = "btnOperations";
            this.btnOperations.Size = new System.Drawing.Size(138, 21);
            this.btnOperations.TabIndex = 2;
            this.btnOperations.Text = "Operator &Permissions";
            this.btnOperations.UseVisualStyleBackColor = true;
            this.btnOperations.Click += new System.EventHandler(this.btnOperations_Click);
            // 
            // chkSecurity
            // 
            this.chkSecurity.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkSecurity.Location = new System.Drawing.Point(10, 134);
            this.chkSecurity.Name = "chkSecurity";
            this.chkSecurity.Size = new System.Drawing.Size(149, 17);
            this.chkSecurity.TabIndex = 0;
            this.chkSecurity.Text = " Enable Password Security";
            this.chkSecurity.UseVisualStyleBackColor = true;
            this.chkSecurity.CheckedChanged += new System.EventHandler(this.chkSecurity_CheckedChanged);
            // 
            // chkEnableAdvancedPasswordOptions
            // 
            this.chkEnableAdvancedPasswordOptions.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkEnableAdvancedPasswordOptions.Location = new System.Drawing.Point(10, 158);
            this.chkEnableAdvancedPasswordOptions.Name = "chkEnableAdvancedPasswordOptions";
            this.chkEnableAdvancedPasswordOptions.Size = new System.Drawing.Size(273, 17);
            this.chkEnableAdvancedPasswordOptions.TabIndex = 1;
            this.chkEnableAdvancedPasswordOptions.Text = " Enable Stricter Password Policies for the Operator.";
            this.chkEnableAdvancedPasswordOptions.UseVisualStyleBackColor = true;
            this.chkEnableAdvancedPasswordOptions.CheckedChanged += new System.EventHandler(this.chkEnableAdvancedPasswordOptions_CheckedChanged);
            // 
            // cMnuList
            // 
            this.cMnuList.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cMnuList.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuRemove});
            this.cMnuList.Name = "cMnuList";
            this.cMnuList.Size = new System.Drawing.Size(114, 26);
            // 
            // mnuRemove
            // 
            this.mnuRemove.Name = "mnuRemove";
            this.mnuRemove.Size = new System.Drawing.Size(113, 22);
            this.mnuRemove.Text = "Remove";
            this.mnuRemove.Click += new System.EventHandler(this.mnuRemove_Click);
            // 
            // ilsBC
            // 
            this.ilsBC.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilsBC.ImageStream")));
            this.ilsBC.TransparentColor = System.Drawing.Color.Transparent;
            this.ilsBC.Images.SetKeyName(0, "Operator-Admin16.png");
            this.ilsBC.Images.SetKeyName(1, "Operator-user16.png");
            // 
            // gpAdd
            // 
            this.gpAdd.Controls.Add(this.rbUser);
            this.gpAdd.Controls.Add(this.label1);
            this.gpAdd.Controls.Add(this.rbAdmin);
            this.gpAdd.Controls.Add(this.btnAddUser);
            this.gpAdd.Controls.Add(this.btnClear);
            this.gpAdd.Controls.Add(this.btnUpdate);
            this.gpAdd.Controls.Add(this.txtDesc);
            this.gpAdd.Controls.Add(this.lblDescription);
            this.gpAdd.Controls.Add(this.txtRepassword);
            this.gpAdd.Controls.Add(this.lblConfirm);
            this.gpAdd.Controls.Add(this.txtPassword);
            this.gpAdd.Controls.Add(this.lblPassword);
            this.gpAdd.Controls.Add(this.txtUsername);
            this.gpAdd.Controls.Add(this.lblUserName);
            this.gpAdd.ForeColor = System.Drawing.SystemColors.Highlight;
            this.gpAdd.Location = new System.Drawing.Point(8, 231);
            this.gpAdd.Name = "gpAdd";
            this.gpAdd.Size = new System.Drawing.Size(600, 169);
            this.gpAdd.TabIndex = 1;
            this.gpAdd.TabStop = false;
            this.gpAdd.Text = "Add Operators";
            // 
            // btnAddUser
            // 
            this.btnAddUser.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAddUser.ForeColor = System.Drawing.Color.Black;
            this.btnAddUser.Location = new System.Drawing.Point(494, 138);
            this.btnAddUser.Name = "btnAddUser";
            this.btnAddUser.Size = new System.Drawing.Size(97, 21);
            this.btnAddUser.TabIndex = 8;
            this.btnAddUser.Text = "Add &Operator";
            this.btnAddUser.UseVisualStyleBackColor = true;
            this.btnAddUser.Click += new System.EventHandler(this.btnAddUser_Click);
            // 
            // btnClear
            // 
            this.btnClear.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnClear.Location = new System.Drawing.Point(494, 112);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(97, 21);
            this.btnClear.TabIndex = 7;
            this.btnClear.Text = "Cl&ear All";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // btnUpdate
            // 
            this.btnUpdate.Enabled = false;
            this.btnUpdate.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnUpdate.Location = new System.Drawing.Point(494, 86);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(97, 21);
            this.btnUpdate.TabIndex = 6;
            this.btnUpdate.Text = "Update &Changes";
            this.btnUpdate.UseVisualStyleBackColor = true;
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // rbUser
            // 
            this.rbUser.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rbUser.Location = new System.Drawing.Point(215, 109);
            this.rbUser.Name = "rbUser";
            this.rbUser.Size = new System.Drawing.Size(47, 17);
            this.rbUser.TabIndex = 4;
            this.rbUser.Text = "User";
            this.rbUser.UseVisualStyleBackColor = true;
            this.rbUser.CheckedChanged += new System.EventHandler(this.rbUser_CheckedChanged);
            // 
            // rbAdmin
            // 
            this.rbAdmin.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rbAdmin.Location = new System.Drawing.Point(117, 109);
            this.rbAdmin.Name = "rbAdmin";
            this.rbAdmin.Size = new System.Drawing.Size(85, 17);
            this.rbAdmin.TabIndex = 3;
            this.rbAdmin.Text = "Administrator";
            this.rbAdmin.UseVisualStyleBackColor = true;
            this.rbAdmin.CheckedChanged += new System.EventHandler(this.rbAdmin_CheckedChanged);
            // 
            // txtDesc
            // 
            this.txtDesc.Location = new System.Drawing.Point(117, 137);
            this.txtDesc.MaxLength = 50;
            this.txtDesc.Name = "txtDesc";
            this.txtDesc.Size = new System.Drawing.Size(299, 21);
            this.txtDesc.TabIndex = 5;
            this.txtDesc.TextChanged += new System.EventHandler(this.txtDesc_TextChanged);
            this.txtDesc.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtDesc_KeyDown);
            this.txtDesc.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtDesc_KeyPress);
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            this.lblDescription.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblDescription.ForeColor = System.Drawing.Color.Black;
            this.lblDescription.Location = new System.Drawing.Point(10, 142);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(60, 13);
            this.lblDescription.TabIndex = 6;
            this.lblDescription.Text = "Description";
            // 
            // txtRepassword
            // 
            this.txtRepassword.Location = new System.Drawing.Point(117, 77);
            this.txtRepassword.MaxLength = 15;
            this.txtRepassword.Name = "txtRepassword";
            this.txtRepassword.PasswordChar = '*';
            this.txtRepassword.Size = new System.Drawing.Size(148, 21);
            this.txtRepassword.TabIndex = 2;
            this.txtRepassword.TextChanged += new System.EventHandler(this.txtRepassword_TextChanged);
            this.txtRepassword.Click += new System.EventHandler(this.txtRepassword_Click);
            this.txtRepassword.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtRepassword_KeyDown);
            this.txtRepassword.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtRepassword_KeyPress);
            // 
            // lblConfirm
            // 
            this.lblConfirm.AutoSize = true;
            this.lblConfirm.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblConfirm.ForeColor = System.Drawing.Color.Black;
            this.lblConfirm.Location = new System.Drawing.Point(10, 82);
            this.lblConfirm.Name = "lblConfirm";
            this.lblConfirm.Size = new System.Drawing.Size(93, 13);
            this.lblConfirm.TabIndex = 4;
            this.lblConfirm.Text = "Confirm Password";
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(117, 47);
            this.txtPassword.MaxLength = 15;
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(148, 21);
            this.txtPassword.TabIndex = 1;
            this.txtPassword.TextChanged += new System.EventHandler(this.txtPassword_TextChanged);
            this.txtPassword.Click += new System.EventHandler(this.txtPassword_Click);
            this.txtPassword.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtPassword_KeyDown);
            // 
            // lblPassword
            // 
            this.lblPassword.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblPassword.ForeColor = System.Drawing.Color.Black;
            this.lblPassword.Location = new System.Drawing.Point(10, 52);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(53, 13);
            this.lblPassword.TabIndex = 2;
            this.lblPassword.Text = "Password";
            // 
            // txtUsername
            // 
            this.txtUsername.Location = new System.Drawing.Point(117, 17);
            this.txtUsername.MaxLength = 30;
            this.txtUsername.Name = "txtUsername";
            this.txtUsername.Size = new System.Drawing.Size(148, 21);
            this.txtUsername.TabIndex = 0;
            this.txtUsername.TextChanged += new System.EventHandler(this.txtUsername_TextChanged);
            this.txtUsername.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtUsername_KeyDown);
            this.txtUsername.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtUsername_KeyPress);
            // 
            // lblUserName
            // 
            this.lblUserName.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblUserName.ForeColor = System.Drawing.Color.Black;
            this.lblUserName.Location = new System.Drawing.Point(10, 22);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Size = new System.Drawing.Size(60, 13);
            this.lblUserName.TabIndex = 0;
            this.lblUserName.Text = "Operator Name";
            // 
            // btnOk
            // 
            this.btnOk.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnOk.Location = new System.Drawing.Point(533, 406);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 21);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "&OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // lblUsers
            // 
            this.lblUsers.AutoSize = true;
            this.lblUsers.ForeColor = System.Drawing.SystemColors.Highlight;
            this.lblUsers.Location = new System.Drawing.Point(44, 28);
            this.lblUsers.Name = "lblUsers";
            this.lblUsers.Size = new System.Drawing.Size(309, 13);
            this.lblUsers.TabIndex = 1;
            this.lblUsers.Text = "Administrator(s) can add, remove and manage operators here.";
            // 
            // lnkHelp
            // 
            this.lnkHelp.AutoSize = true;
            this.lnkHelp.LinkColor = System.Drawing.SystemColors.Highlight;
            this.lnkHelp.Location = new System.Drawing.Point(6, 410);
            this.lnkHelp.Name = "lnkHelp";
            this.lnkHelp.Size = new System.Drawing.Size(28, 13);
            this.lnkHelp.TabIndex = 4;
            this.lnkHelp.TabStop = true;
            this.lnkHelp.Text = "Help";
            this.lnkHelp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkHelp_LinkClicked);
            // 
            // lnkImport
            // 
            this.lnkImport.AutoSize = true;
            this.lnkImport.LinkColor = System.Drawing.SystemColors.Highlight;
            this.lnkImport.Location = new System.Drawing.Point(392, 31);
            this.lnkImport.Name = "lnkImport";
            this.lnkImport.Size = new System.Drawing.Size(215, 13);
            this.lnkImport.TabIndex = 3;
            this.lnkImport.TabStop = true;
            this.lnkImport.Text = "Import Active Directory Users as Operators";
            this.lnkImport.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkImport_LinkClicked);
            // 
            // lblHeader
            // 
            this.lblHeader.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblHeader.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.lblHeader.ForeColor = System.Drawing.Color.Green;
            this.lblHeader.Location = new System.Drawing.Point(46, 6);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(128, 21);
            this.lblHeader.TabIndex = 70;
            this.lblHeader.Text = "Operators";
            // 
            // PBUsers
            // 
            this.PBUsers.Image = ((System.Drawing.Image)(resources.GetObject("PBUsers.Image")));
            this.PBUsers.Location = new System.Drawing.Point(9, 8);
            this.PBUsers.Name = "PBUsers";
            this.PBUsers.Size = new System.Drawing.Size(31, 35);
            this.PBUsers.TabIndex = 19;
            this.PBUsers.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(10, 112);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(28, 13);
            this.label1.TabIndex = 27;
            this.label1.Text = "Role";
            // 
            // lvwUsers
            // 
            this.lvwUsers.AutoArrange = false;
            this.lvwUsers.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chUser,
            this.chDescription});
            this.lvwUsers.ContextMenuStrip = this.cMnuList;
            this.lvwUsers.FullRowSelect = true;
            this.lvwUsers.GridLines = true;
            this.lvwUsers.Location = new System.Drawing.Point(8, 15);
            this.lvwUsers.MultiSelect = false;
            this.lvwUsers.Name = "lvwUsers";
            this.lvwUsers.Size = new System.Drawing.Size(584, 112);
            this.lvwUsers.SmallImageList = this.ilsBC;
            this.lvwUsers.TabIndex = 11;
            this.lvwUsers.UseCompatibleStateImageBehavior = false;
            this.lvwUsers.View = System.Windows.Forms.View.Details;
            this.lvwUsers.SelectedIndexChanged += new System.EventHandler(this.lvwUsers_SelectedIndexChanged);
            this.lvwUsers.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lvwUsers_MouseUp);
            this.lvwUsers.Enter += new System.EventHandler(this.lvwUsers_Enter);
            this.lvwUsers.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvwUsers_ColumnClick);
            this.lvwUsers.KeyUp += new System.Windows.Forms.KeyEventHandler(this.lvwUsers_KeyUp);
            this.lvwUsers.Click += new System.EventHandler(this.lvwUsers_Click);
            // 
            // chUser
            // 
            this.chUser.Text = "Operator";
            this.chUser.Width = 200;
            // 
            // chDescription
            // 
            this.chDescription.Text = "Description";
            this.chDescription.Width = 380;
            // 
            // frmUsers
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(616, 434);
            this.Controls.Add(this.lblHeader);
            this.Controls.Add(this.lnkImport);
            this.Controls.Add(this.PBUsers);
            this.Controls.Add(this.lnkHelp);
            this.Controls.Add(this.lblUsers);
            this.Controls.Add(this.gpAdd);
            this.Controls.Add(this.gpUsers);
            this.Controls.Add(this.btnOk);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmUsers";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Operators";
            this.Load += new System.EventHandler(this.frmUsers_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmUsers_FormClosed);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmUsers_KeyDown);
            this.gpUsers.ResumeLayout(false);
            this.cMnuList.ResumeLayout(false);
            this.gpAdd.ResumeLayout(false);
            this.gpAdd.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PBUsers)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region Load Events On Form Load

        /// <summary>
        /// Fills the list, sets the default role and the two checkbox states, and collapses the add
        /// group. Setting chkSecurity.Checked here raises chkSecurity_CheckedChanged, which writes
        /// security on again through updateSecurity(1).
        /// </summary>
        private void frmUsers_Load(object sender, System.EventArgs e)
        {
	        // Stored option value, where 1 means the stricter password policy is on.
	        short blnEnableStricterPasswordRet;
	        try
	        {
		        // Loading the Operators in the ListView
		        LoadOperators();

		        // Selecting Default Radio Button Selection
		        rbUser.Checked = true;
		        // If the current operator will have security
		        if (m_objUser.getSecurity())
		        {
			        // Making Checkbox checked to validate
			        chkSecurity.Checked = true;
		        }
		        // Setting the ListViewSorter
		        lvwUsers.ListViewItemSorter = m_lvwColumnSorter;
		        // Nothing has been typed yet, so both the add and update buttons start disabled.
		        btnAddUser.Enabled = false;
		        btnUpdate.Enabled = false;

		        // Hides the add group and reduces the form height; btnAdd_Click calls expandForm
		        // to bring it back.
		        supressForm();

		        // With more than four operators the description column is narrowed from 380 to 361
		        // pixels and the name column stays at 200.
		        if (lvwUsers.Items.Count > 4)
		        {
			        lvwUsers.Columns[0].Width = 200;
			        lvwUsers.Columns[1].Width = 361;
		        }

		        // Assigning Checked while blnEnablePwdChanged is still false makes the
		        // CheckedChanged handler do nothing, so no confirmation appears at startup.
		        blnEnableStricterPasswordRet = Convert.ToInt16(Config.g_objOptions.getEnableStricterPasswordOption());
		        if (blnEnableStricterPasswordRet == 1)
			        chkEnableAdvancedPasswordOptions.Checked = true;
		        else
			        chkEnableAdvancedPasswordOptions.Checked = false;
		        // From here on, every user toggle of the stricter-password checkbox goes through
		        // the confirmation and save path.
		        blnEnablePwdChanged = true;
	        }
	        catch (Exception excp)
	        {
		        // Logs the HRESULT, message and stack trace before showing the message.
		        clsLogToFile.WriteFile("" + Marshal.GetHRForException(excp) + ": " + excp.Message + Environment.NewLine + excp.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
		        MessageBox.Show(excp.Message , Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
	        }
        }


        #endregion

        #region Button_Add/Operators
        // Fires when user clicks on Add button.
        private void btnAdd_Click(object sender, System.EventArgs e)
        {
            // Only reveals the add group; expandForm ignores the call while the group is already
            // visible.
            try
            {
                expandForm();
            }
            catch (Exception excp)
            {
                clsLogToFile.WriteFile("" + Marshal.GetHRForException(excp) + ": " + excp.Message + Environment.NewLine + excp.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                MessageBox.Show(excp.Message , Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        #endregion

        #region LoadOperators
        // This function loads the operators on the startup of module
        private void LoadOperators()
        {
            // Replaced by the table from getUsers; a null result leaves the list empty.
            System.Data.DataTable objDT = new DataTable();

            ListViewItem lstItem = null;
            try
            {
                objDT  = m_objUser.getUsers();
                if (objDT != null)
                {
                    // Each row becomes one list item: the name as text, the description as the
                    // second column, OPERATOR_ID as Tag and the role as image index. Later
                    // handlers read the ID back from Tag and the role from ImageIndex.
                    for (int i = 0; i < objDT.Rows.Count; i++)
                    {
                        lstItem = lvwUsers.Items.Add(objDT.Rows[i]["OPERATOR_NAME"].ToString());
                        lstItem.SubItems.Add(objDT.Rows[i]["OPERATOR_DESCRIPTION"].ToString());
                        lstItem.Tag = objDT.Rows[i]["OPERATOR_ID"];
                        
                        // Permission 0 (administrator) shows image 0 and any other value shows
                        // image 1; getSelectedListData enables the permissions button only for
                        // image 1.
                        if (Convert.ToInt32(objDT.Rows[i]["OPERATOR_PERMISSIONS"]) == 0)
                            lstItem.ImageIndex = 0;
                        else
                            lstItem.ImageIndex = 1;
                        //(0 >> Admin, 1 >> User)
								
                    }
                    // More than five operators narrows the description column to 363 pixels.
                    if (lvwUsers.Items.Count > 5)
                    {
                       lvwUsers.Columns[1].Width = 363;                
                    }
                }
            }
            catch (Exception excp)
            {
                // Errors are only logged, so a failure partway through leaves the rows added so
                // far in the list.
                clsLogToFile.WriteFile("" + Marshal.GetHRForException(excp) + ": " + excp.Message + Environment.NewLine + excp.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                lstItem = null;
            }

        }


		/// <summary>
		/// Checks the stricter policy: at least 8 characters after trimming, and at least three of
		/// four character classes. For example, "Abcdefg1" has lowercase, uppercase and a digit (3
		/// of 4) and passes, while "abcdefg1" has only 2 and fails.
		/// </summary>
		private bool IsValidPassword(String strPassword)
		{
			// Counts a lowercase ASCII letter anywhere in the string.
			var regex1 = new Regex(@"^.*(?=.*[a-z]).*$");//atleast 1 lowercase character required
			// Counts an uppercase ASCII letter anywhere in the string.
			var regex2 = new Regex(@"^.*(?=.*[A-Z]).*$"); //atleast 1 uppercase character required
			// Counts a digit anywhere in the string.
			var regex3 = new Regex(@"^.*(?=.*?[0-9]).*$");//atleast 1 numeric character required
			// Counts a character that is not an ASCII letter, digit or space; the n, r and t
			// inside the class are letters already covered by a-z.
			var regex4 = new Regex(@"^.*(?=.*[^a-zA-Z0-9nrt ]).*$");//atleast 1 special character except &nbsp
			var intCount = 0;
			bool isValid = false;
			try
			{
				// Leading and trailing spaces do not count toward the length of 8, but the class
				// tests below run on the untrimmed string.
				if (strPassword.Trim().Length >= 8)
				{
					if (regex1.IsMatch(strPassword))
						intCount += 1;
					if (regex2.IsMatch(strPassword))
						intCount += 1;
					if (regex3.IsMatch(strPassword))
						intCount += 1;
					if (regex4.IsMatch(strPassword))
						intCount += 1;
					// Three of the four classes are enough; a password with all four classes also
					// passes.
					if (intCount >= 3)
						isValid = true;
					else
						isValid = false;
				}
				else
				{
					isValid = false;
				}
			}
			catch (Exception excp)
			{
				// An exception is logged and isValid stays false, so the password is rejected.
				clsLogToFile.WriteFile("" + Marshal.GetHRForException(excp) + ": " + excp.Message + Environment.NewLine + excp.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			}
			return isValid;
		}



        #endregion

        #region AddOperator

        /// <summary>
        /// This function will call the module adduser which will add user. After successful addition
        /// module will also add the operator to the Operator list
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAddUser_Click(object sender, System.EventArgs e)
        {
            // Permission value passed to addUser: 0 for administrator, 1 for user.
            int intPermission = 0;
            // Image index for the new list row, which follows the same 0 and 1 mapping as the
            // permission.
            int intList = 0;
            short blnEnableStricterPasswordRet = 0;
            try
            {
                // Tag starts out null and is filled only by the TextChanged handlers, so an empty
                // box gets an empty Tag here before the Tag.ToString() checks below.
                if (txtPassword.Text.ToString() == "")
                {
                    txtPassword.Tag = "";
                }
                if (txtRepassword.Text.ToString() == "")
                {
                    txtRepassword.Tag = "";
                }

                // Validation runs in a fixed order: name present, name characters, password
                // present, no whitespace, confirmation present, then a match. The first failure
                // focuses the offending box and stops.
                if (txtUsername.Text.Trim() == "")
                {
                    MessageBox.Show("Please enter Operator Name.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtUsername.Focus();
                    return;
                }
                // Confirming Tha Username does not contain any special character
                if (txtUsername.Text.IndexOfAny(Config.g_anyOfName) != -1)
                {
                    MessageBox.Show("Operator name contains characters which are not allowed. Characters which are not allowed include `~!@#$%^&*()=+[]{}\\|;:'<.>/?,_-\" and space."  , Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtUsername.Focus();
                    return;
                }


                // The real password is read from Tag, which txtPassword_TextChanged copies from
                // the text on each keystroke.
                if (txtPassword.Tag.ToString() == "")
                {
                    MessageBox.Show("Please enter Password." , Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtPassword.Focus();
                    return;
                }
                    // Confirming Tha Password does not contain any White Space character
                else if (txtPassword.Tag.ToString().IndexOfAny(Config.g_anyOfNewpassword) != -1)
                {
                    MessageBox.Show("Password contains white space, which is not allowed." , Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtPassword.Focus();
                    return;
                }


                if (txtRepassword.Tag.ToString() == "")
                {
                    MessageBox.Show("Please enter Password again." , Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtRepassword.Focus();
                    return;
                }
                    // Confirming That the Passwords are identical
                else if (txtPassword.Tag.ToString().Trim() != txtRepassword.Tag.ToString().Trim())
                {
                    MessageBox.Show("Password mismatch." , Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtRepassword.SelectAll();
                    return;
                }

                // Getting the checked Radio button to add operator as Administrator or User
                if (rbUser.Checked)
                {// (0 >> Admin, 1 >> User)
                    intPermission = 1;
                    intList = 1;
                }
                else
                {// (0 >> Admin, 1 >> User)
                    intPermission = 0;
                    intList = 0;
                }

				// The stricter policy is read again from the stored option on each add, rather
				// than from the checkbox.
				blnEnableStricterPasswordRet = Convert.ToInt16(Config.g_objOptions.getEnableStricterPasswordOption());
				if (blnEnableStricterPasswordRet == 1)
				{
					// In add mode the visible text and the Tag are the same, so the trimmed text
					// is checked; on failure the confirmation is cleared so that both boxes must
					// be typed again.
					if (!IsValidPassword(txtPassword.Text.Trim()))
					{
						MessageBox.Show("New password must have at least 8 characters and it must contains at least three character types (upper-case letters, lower-case letters, numerals and special characters)." , Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
						txtPassword.SelectAll();
						txtPassword.Focus();
						txtRepassword.Text = "";
						return;
					}
				}

                // A false return from addUser is reported as a duplicate operator name, and the
                // form keeps the entered values.
                if (!m_objUser.addUser(txtUsername.Text.Trim(), txtRepassword.Tag.ToString(), intPermission, txtDesc.Text.Trim()))
                {
                    MessageBox.Show("Operator Name already exists." , Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtUsername.Focus();
                    return;
                }
                else
                {
                    int ID;
                    // The new operator's ID is looked up by name so that the list row can carry it
                    // in Tag like the rows from LoadOperators.
                    ID = m_objUser.getUserId(txtUsername.Text.Trim());

                    // Only a positive ID adds a row; otherwise the form is just reset and the
                    // operator does not appear in the list until the dialog is reopened.
                    if (ID > 0)
                    {
                        ListViewItem lstitem = null;
                        // The new row takes the role image directly from intList (0 administrator,
                        // 1 user).
                        lstitem = lvwUsers.Items.Add(txtUsername.Text.Trim(), intList);
                        lstitem.Tag = ID;
                        lstitem.SubItems.Add(txtDesc.Text);
                        if (lvwUsers.Items.Count > 5)
                        {
                            lvwUsers.Columns[1].Width = 363;                  
                        }
                        // Clears the fields and disables the buttons so the next operator starts
                        // from a blank form.
                        ResetButtons();
                    }
                    else
                    {
                        ResetButtons();
                    }
					// Applies the same column widths as the load path once more than four
					// operators are listed, and overrides the 363 set just above.
					if (lvwUsers.Items.Count > 4)
					{
						lvwUsers.Columns[0].Width = 200;
						lvwUsers.Columns[1].Width = 361;
					}
				}
            }
            catch (Exception excp)
            {
                clsLogToFile.WriteFile("" + Marshal.GetHRForException(excp) + ": " + excp.Message + Environment.NewLine + excp.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                MessageBox.Show(excp.Message , Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        #endregion

        #region Password/Name/Confirm/TextChanged
        // Make Update Button Enable when some text has been written in to TextBox
        private void txtUsername_TextChanged(object sender, System.EventArgs e)
        {
            // Any edit allows Add; Update is enabled only when txtUsername.Tag holds an ID, which
            // means an existing operator is loaded.
            try
            {
                btnAddUser.Enabled = true;
                if (txtUsername.Tag != null && txtUsername.Tag.ToString() != "")
                {
                    btnUpdate.Enabled = true;
                }
            }
            catch (Exception excp)
            {
                clsLogToFile.WriteFile("" + Marshal.GetHRForException(excp) + ": " + excp.Message + Environment.NewLine + excp.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                MessageBox.Show(excp.Message , Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        // Make Update Button Enable when some text has been written in to TextBox
        // This method also stores the text in Tag property to match against passwords
        private void txtPassword_TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                // Copies the typed text into Tag, which the add and update handlers check. When
                // ListSelect sets the placeholder text, this first stores the placeholder, and
                // ListSelect then overwrites Tag with the real password.
                if (txtPassword.Text == null)
                {
                    txtPassword.Tag = "";
                }
                else
                {
                    txtPassword.Tag = txtPassword.Text;
                }

                // Same button rule as txtUsername_TextChanged.
                btnAddUser.Enabled = true;
                if (txtUsername.Tag != null && txtUsername.Tag.ToString() != "")
                {
                    btnUpdate.Enabled = true;
                }
            }
            catch (Exception excp)
            {
                clsLogToFile.WriteFile("" + Marshal.GetHRForException(excp) + ": " + excp.Message + Environment.NewLine + excp.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                MessageBox.Show(excp.Message , Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        // Make Update Button Enable when some text has been written in to TextBox
        // This method also stores the text in Tag property to match against passwords
        private void txtRepassword_TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                // Keeps the confirmation Tag equal to its text, so the comparison in add and
                // update sees what was typed unless ListSelect has just loaded the stored
                // password.
                txtRepassword.Tag = txtRepassword.Text;
                btnAddUser.Enabled = true;
                if (txtUsername.Tag != null && txtUsername.Tag.ToString() != "")
                {
                    btnUpdate.Enabled = true;
                }
            }
            catch (Exception excp)
            {
                clsLogToFile.WriteFile("" + Marshal.GetHRForException(excp) + ": " + excp.Message + Environment.NewLine + excp.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                MessageBox.Show(excp.Message , Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        // Make Update Button Enable when some text has been written in to TextBox
        private void txtDesc_TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                // Same button rule as the other TextChanged handlers; a description edit alone is
                // enough to enable Update for a loaded operator.
                btnAddUser.Enabled = true;
                if (txtUsername.Tag != null && txtUsername.Tag.ToString() != "")
                {
                    btnUpdate.Enabled = true;
                }
            }
            catch (Exception excp)
            {
                clsLogToFile.WriteFile("" + Marshal.GetHRForException(excp) + ": " + excp.Message + Environment.NewLine + excp.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                MessageBox.Show(excp.Message , Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        #endregion

        #region Additional user forms


		/// <summary>
		/// Shows the add group, grows the form by the group height plus 5 pixels, and moves OK and
		/// Help below the group.
		/// </summary>
		private void expandForm()
        {
            try
            {
                // The visibility guard stops repeated Add clicks from growing the form more than
                // once.
                if (!gpAdd.Visible)
                {
                    btnAdd.Enabled = false;
                    gpAdd.Enabled = true;
                    gpAdd.Visible = true;
                    this.Height += (gpAdd.Height + 5);
                    btnOk.Top = gpAdd.Top + gpAdd.Height+8;
                    lnkHelp.Top = gpAdd.Top + gpAdd.Height + 12;

                    txtUsername.Focus();
                }
            }
            catch (Exception excp)
            {
                clsLogToFile.WriteFile("" + Marshal.GetHRForException(excp) + ": " + excp.Message + Environment.NewLine + excp.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }

        /// <summary>
        /// Hides and disables the add group, shrinks the form by the group height plus 3 pixels,
        /// and moves OK and Help up into the freed space. It is called from frmUsers_Load.
        /// </summary>
        private void supressForm()
        {
            try
            {
                gpAdd.Visible = false;
                btnAdd.Enabled = true;
                gpAdd.Enabled = false;
                gpAdd.Visible = false;
                this.Height -= (gpAdd.Height + 3);
                btnOk.Top = gpAdd.Top + 4;
                lnkHelp.Top = gpAdd.Top + 6;
                // Focus returns to Add, which is the only way to reopen the group.
                btnAdd.Focus();
            }
            catch (Exception excp)
            {
                clsLogToFile.WriteFile("" + Marshal.GetHRForException(excp) + ": " + excp.Message + Environment.NewLine + excp.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }
		#endregion

        #region RemoveOperator
        /// <summary>
        /// This method will remove operator based on the ID of this user
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRemove_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Works on the single selected row (MultiSelect is off); with no selection it only
                // shows a prompt.
                if (lvwUsers.SelectedItems.Count > 0)
                {
                    // When the current role is 0 (administrator), the row whose ID equals the
                    // logged-in operator cannot be deleted.
                    if (Config.g_INTUSERROLE == 0 && Convert.ToInt32(lvwUsers.SelectedItems[0].Tag) == Config.g_INTOPERATOR)
                    {
                        MessageBox.Show("Operator '" + lvwUsers.SelectedItems[0].Text + "' is the current Operator. You cannot delete the current Operator. " , Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    else if (chkSecurity.Checked && m_objUser.lastAdmin(Convert.ToInt32(lvwUsers.SelectedItems[0].Tag)))
                    {
                        DialogResult dlgRes = MessageBox.Show("You are about to delete all the administrator counts." +
                                                               Environment.NewLine + "This will disbale the password security of BelreRix." +
                                                               Environment.NewLine + "Are you sure you want to continue?", Config.g_cSTRMSGTITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (dlgRes == DialogResult.Yes)
                        {
                            // The row is deleted by the ID kept in its Tag before the list item is
                            // removed, because the removal clears the selection that the ID is
                            // read from.
                            m_objUser.delUser(Convert.ToInt32(lvwUsers.SelectedItems[0].Tag));
                            lvwUsers.Items.Remove(lvwUsers.SelectedItems[0]);

                            // Below six operators the description column widens back to 380
                            // pixels.
                            if (lvwUsers.Items.Count < 6)
                            {                     		                          
								lvwUsers.Columns[1].Width = 380;                              
                            }
                            ResetButtons();
		                    // Unchecking raises chkSecurity_CheckedChanged, which calls
		                    // updateSecurity(0) and disables the logout menu and toolbar entries
		                    // on success.
		                    chkSecurity.Checked = false;            
                        }
                    }
                    else
                    {                    
                        // The usual deletion path asks for confirmation and names the operator.
                        DialogResult dlgRes = MessageBox.Show("Are you sure you want to delete the Operator '" + lvwUsers.SelectedItems[0].Text + "' ?"  , Config.g_cSTRMSGTITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (dlgRes == DialogResult.Yes)
                        {                                          
                            m_objUser.delUser(Convert.ToInt32(lvwUsers.SelectedItems[0].Tag));
                            lvwUsers.Items.Remove(lvwUsers.SelectedItems[0]);
                            if (lvwUsers.Items.Count < 6)
                            {
                                lvwUsers.Columns[1].Width = 380;
                            }

                            ResetButtons();
                        }
                    }

                    // No row stays selected after this handler, whether or not the deletion was
                    // confirmed, so the permissions button is disabled.
                    btnOperations.Enabled = false;
                }
                else
                {
                    MessageBox.Show("Please select the Operator to delete." , Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    lvwUsers.Focus();
                    return;
                }


            }
            catch (Exception excp)
            {
                clsLogToFile.WriteFile("" + Marshal.GetHRForException(excp) + ": " + excp.Message + Environment.NewLine + excp.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                MessageBox.Show(excp.Message , Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        #endregion

        #region OnClick Functions
        // Fires When User Clicks on OK
        private void btnOk_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Also clears the global form reference; frmUsers_FormClosed does the same, so it
                // is cleared whichever way the dialog closes.
                Close();
                Config.g_frmUser = null;
            }
            catch (Exception excp)
            {
                clsLogToFile.WriteFile("" + Marshal.GetHRForException(excp) + ": " + excp.Message + Environment.NewLine + excp.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                MessageBox.Show(excp.Message , Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        #endregion

        #region Reset Buttons
        // This function resets all the controls
        private void ResetButtons()
        {
            // Returns the edit area to add mode: blank fields, empty Tags, no selection, all
            // action buttons disabled and the User role selected.
            try
            {
                txtUsername.Text = "";
                // An empty Tag on txtUsername means no existing operator is loaded, so the
                // TextChanged handlers no longer enable Update.
                txtUsername.Tag = "";
                txtPassword.Text = "";
                txtPassword.Tag = "";
                txtRepassword.Text = "";
                txtRepassword.Tag = "";
                txtDesc.Text = "";
                txtDesc.Tag = "";
                
                // Deselects every row so that the edit fields and the list stay consistent.
                foreach (ListViewItem item in lvwUsers.Items)
                {
                    item.Selected = false;
                    item.Focused = false;
                }
                btnAddUser.Enabled = false;
                btnOperations.Enabled = false;
                btnRemove.Enabled = false;
                btnUpdate.Enabled = false;

                // Setting the radio raises the role handlers, so m_blnChangedRole is cleared right
                // after to treat this as no user change.
                rbUser.Checked = true;
                m_blnChangedRole = false;

                txtUsername.Focus();
            }
            catch (Exception excp)
            {
                clsLogToFile.WriteFile("" + Marshal.GetHRForException(excp) + ": " + excp.Message + Environment.NewLine + excp.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }

        #endregion

        #region Radio CHECK CHANGED

        // Fires when user selects the administrator from the list of radio buttons
		private void rbAdmin_CheckedChanged(object sender, System.EventArgs e)
        {
            // Any change of the role radio, including the unchecking half of a switch, marks the
            // role as changed for btnUpdate_Click.
            m_blnChangedRole = true;
        }

        // fires when user selects end user from the list of radio buttons
        private void rbUser_CheckedChanged(object sender, System.EventArgs e)
        {
            // Same flag as rbAdmin_CheckedChanged; a switch between the two radios raises both
            // handlers.
            m_blnChangedRole = true;
        }

        #endregion

        #region Security Changed
        // Fires wheb user checks/Unckecks Password Security

        private void chkSecurity_CheckedChanged(object sender, System.EventArgs e)
        {
            // Writes the security setting each time the box changes. When the write fails, the box
            // is reverted, and that revert raises this handler again for the opposite state.
            try
            {
                // CHecks Waether the user has been set or not.
                if (chkSecurity.Checked)
                {
                    // A false result from updateSecurity(1) is reported as no administrator
                    // existing. Unchecking then runs the else branch, which calls
                    // updateSecurity(0).
                    if (m_objUser.updateSecurity(1) == false)
                    {
                        MessageBox.Show("Enabling password security requires at least one Administrator." , Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        chkSecurity.Checked = false;               
                    }
                }
                else
                {
                    // If security cannot be turned off, the box is checked again, which raises
                    // this handler and calls updateSecurity(1).
                    if (m_objUser.updateSecurity(0) == false)
                        chkSecurity.Checked = true;
                    else
                    {
                        // Once security is off, logout is disabled in both the File menu and the
                        // toolbar of the main form.
                        Config.g_frmMain.mnuFileLogout.Enabled = false;
                        Config.g_frmMain.toolLogout.Enabled = false;
                    }
                }
            }
            catch (Exception excp)
            {
                clsLogToFile.WriteFile("" + Marshal.GetHRForException(excp) + ": " + excp.Message + Environment.NewLine + excp.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                MessageBox.Show(excp.Message , Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        #endregion

        #region ColumnClick
        /// <summary>
        /// Clicking the current sort column reverses the order; clicking another column sorts it
        /// ascending.
        /// </summary>
        private void lvwUsers_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
        {
            // Get the new sorting column. 
            System.Windows.Forms.ListView myListView = ((System.Windows.Forms.ListView)sender);
            try
            {
                // Determine whether the column is the same as the last column clicked.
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
                    // A newly chosen column always starts ascending.
                    m_lvwColumnSorter.Order = SortOrder.Ascending;
                }

                // Perform the sort with these new sort options.
                myListView.Sort();
            }
            catch (Exception excp)
            {
                clsLogToFile.WriteFile("" + Marshal.GetHRForException(excp) + ": " + excp.Message + Environment.NewLine + excp.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                MessageBox.Show(excp.Message , Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        #endregion

        #region Button_Operations

        // This function will open frmOperations
        private void btnOperations_Click(object sender, System.EventArgs e)
        {
            // Opens the permissions dialog for the selected operator; the button is enabled only
            // while a user-role row is selected.
            try
            {
                Config.g_frmOp = new frmOperations();

                // The dialog receives the operator's ID from the row Tag and the name from the row
                // text before it is shown modally.
                Config.g_frmOp.m_intOperatorID = Convert.ToInt32(lvwUsers.SelectedItems[0].Tag);

                Config.g_frmOp.m_strOperatorName = lvwUsers.SelectedItems[0].Text;
                Config.g_frmOp.ShowDialog();
            }
            catch (Exception excp)
            {
                clsLogToFile.WriteFile("" + Marshal.GetHRForException(excp) + ": " + excp.Message + Environment.NewLine + excp.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                MessageBox.Show(excp.Message , Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        #endregion

        #region Key_Events

        private void frmUsers_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            try
            {
                // KeyPreview is on, so Escape closes the form from any control.
                if (e.KeyCode == Keys.Escape)
                    Close();
            }
            catch (Exception excp)
            {
                clsLogToFile.WriteFile("" + Marshal.GetHRForException(excp) + ": " + excp.Message + Environment.NewLine + excp.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                MessageBox.Show(excp.Message , Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        #endregion

        #region MOuse ///////////////////////
        #region MouseUp Event

        private void lvwUsers_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                // A click on empty space clears the focused item; a right-click on a row attaches
                // the context menu only while Remove is enabled.
                ListView obj = (ListView)sender;
                Point p = new Point(e.X, e.Y);
                ListViewItem lvi = obj.GetItemAt(p.X, p.Y);
                if (lvi == null)
                {
                    // Clears the ContextMenu property; the right-click branch below sets
                    // ContextMenuStrip.
                    lvwUsers.ContextMenu = null;
                    if (obj.FocusedItem != null)
					    obj.FocusedItem.Focused = false;
                }
                else if (e.Button == MouseButtons.Right)
                {
			        if (btnRemove.Enabled)
						lvwUsers.ContextMenuStrip = cMnuList;
                }

                // Whenever nothing is selected after the click, Remove and Operator Permissions
                // are disabled.
                if (obj.SelectedItems.Count == 0)
                {
                    btnRemove.Enabled = false;
                    btnOperations.Enabled = false;
                }
            }
            catch (Exception excp)
            {
                clsLogToFile.WriteFile("" + Marshal.GetHRForException(excp) + ": " + excp.Message + Environment.NewLine + excp.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                MessageBox.Show(excp.Message , Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }


        #endregion
        #endregion




        #region Key Press //////////////////////////////
        #region Txt_KeyPress
        /// <summary>
        /// Enter in the name box submits the add form. Handled suppresses the key, and the click
        /// handler gets a null EventArgs, which it does not use.
        /// </summary>
        private void txtUsername_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            EventArgs evArgs = null;
            try
            {
                if (e.KeyChar == '\r')
                {
                    e.Handled = true;
                    btnAddUser_Click(sender, evArgs);
                }
            }
            catch (Exception excp)
            {
                clsLogToFile.WriteFile("" + Marshal.GetHRForException(excp) + ": " + excp.Message + Environment.NewLine + excp.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                MessageBox.Show(excp.Message , Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }


		/// <summary>
		/// Enter in the confirmation box also submits the add form; the first password box has no
		/// KeyPress handler.
		/// </summary>
		private void txtRepassword_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            EventArgs evArgs = null;
            try
            {
                if (e.KeyChar == '\r')
                {
                    e.Handled = true;
                    btnAddUser_Click(sender, evArgs);
                }
            }
            catch (Exception excp)
            {
                clsLogToFile.WriteFile("" + Marshal.GetHRForException(excp) + ": " + excp.Message + Environment.NewLine + excp.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                MessageBox.Show(excp.Message , Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

		/// <summary>
		/// Enter in the description box submits the add form in the same way.
		/// </summary>
		private void txtDesc_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            EventArgs evArgs = null;
            try
            {
                if (e.KeyChar == '\r')
                {
                    e.Handled = true;
                    btnAddUser_Click(sender, evArgs);
                }
            }
            catch (Exception excp)
            {
                clsLogToFile.WriteFile("" + Marshal.GetHRForException(excp) + ": " + excp.Message + Environment.NewLine + excp.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                MessageBox.Show(excp.Message , Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        #endregion

        #region ListView Embedded Controls

        #region ListView Click

        /// <summary>
        /// A click on the list loads the selected row into the edit fields and sets the Remove and
        /// permissions buttons.
        /// </summary>
        private void lvwUsers_Click(object sender, EventArgs e)
        {
            try
            {
                getSelectedListData();
            }
            catch (Exception excp)
            {
                clsLogToFile.WriteFile("" + Marshal.GetHRForException(excp) + ": " + excp.Message + Environment.NewLine + excp.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                MessageBox.Show(excp.Message , Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Focus moving into the list also loads the selected row, so tabbing back to the list
        /// refreshes the fields.
        /// </summary>
        private void lvwUsers_Enter(object sender, EventArgs e)
        {
            try
            {
                getSelectedListData();
            }
            catch (Exception excp)
            {
                clsLogToFile.WriteFile("" + Marshal.GetHRForException(excp) + ": " + excp.Message + Environment.NewLine + excp.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                MessageBox.Show(excp.Message , Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Ctrl+A selects all the text; the next three handlers do the same for their boxes.
        /// </summary>
        private void txtUsername_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.A)
            {
                e.Handled = true;
                txtUsername.SelectAll();
            }
        }


        private void txtDesc_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.A)
            {
                e.Handled = true;
                txtDesc.SelectAll();
            }
        }

        private void txtPassword_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.A)
            {
                e.Handled = true;
                txtPassword.SelectAll();
            }
        }

        private void txtRepassword_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.A)
            {
                e.Handled = true;
                txtRepassword.SelectAll();
            }
		}
		#endregion

		/// <summary>
		/// Shows help at the Help link's screen position, offset 7 pixels right and 25 down from
		/// the form location plus the link location.
		/// </summary>
		private void lnkHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				socketConsole.showHelp(this.Location.X+this.lnkHelp.Location.X+7, this.Location.Y+this.lnkHelp.Location.Y+25, this);
			}
			catch (Exception excp)
			{
				clsLogToFile.WriteFile("" + Marshal.GetHRForException(excp) + ": " + excp.Message + Environment.NewLine + excp.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
				MessageBox.Show(excp.Message , Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

        #endregion



		/// <summary>
		/// Saves edits to the loaded operator. Validation mirrors the add path, with extra history
		/// checks under the stricter policy, and a role change is refused and the radios restored.
		/// </summary>
		private void btnUpdate_Click(object sender, EventArgs e)
        {
            int intPermission = 0;
            int intList = 0;
	        short blnEnableStricterPasswordRet;
	        // Placeholder that ListSelect shows in both password boxes; text still equal to it
	        // means the user has not typed a new password.
	        string strPwd = "Password";

            try
            {
                if (txtUsername.Text.Trim() == "")
                {
                    MessageBox.Show("Please enter Operator Name.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtUsername.Focus();
                    return;
                }
                // Confirming Tha Username does not contain any special character
                if (txtUsername.Text.IndexOfAny(Config.g_anyOfName) != -1)
                {
                    MessageBox.Show("Operator name contains characters which are not allowed. Characters which are not allowed include `~!@#$%^&*()=+[]{}\\|;:'<.>/?,_-\" and space." , Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtUsername.Focus();
                    return;
                }

                // Tag holds either the stored password loaded by ListSelect or the newly typed
                // one.
                if (txtPassword.Tag.ToString() == "")
                {
                    MessageBox.Show("Please enter Password." , Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtPassword.Focus();
                    return;
                }
                    // Confirming Tha Password does not contain any White Space character
                else if (txtPassword.Tag.ToString().IndexOfAny(Config.g_anyOfNewpassword) != -1)
                {
                    MessageBox.Show("Password contains white space, which is not allowed." , Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtPassword.Focus();
                    return;
                }


                if (txtRepassword.Tag.ToString() == "")
                {
                    MessageBox.Show("Please enter Password again." , Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtRepassword.Focus();
                    return;
                }
                    // Confirming That the Passwords are identical
                else if (txtPassword.Tag.ToString().Trim() != txtRepassword.Tag.ToString().Trim())
                {
                    // A mismatch selects the confirmation text so it can be typed again.
                    MessageBox.Show("Confirm Password again." , Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtRepassword.SelectAll();
                    return;
                }

                // Getting the checked Radio button to update operator as Administrator or User
                if (rbUser.Checked)
                {// (0 >> Admin, 1 >> User)

                    intPermission = 1;
                    intList = 1;
                }
                else
                {// (0 >> Admin, 1 >> User)
                    intPermission = 0;
                    intList = 0;
                }
	            blnEnableStricterPasswordRet = Convert.ToInt16(Config.g_objOptions.getEnableStricterPasswordOption());
	            if (blnEnableStricterPasswordRet == 1)
	            {
		            // The history check runs only for a newly typed password. With the placeholder
		            // left in place, Tag still holds the stored password, and that value is
		            // checked by IsValidPassword below.
		            if (txtPassword.Text.Trim() != strPwd)
		            {
			            // A false result is shown as the password having been used already, and
			            // the confirmation box is cleared.
			            if (!Config.g_objOptions.IsOperatorPasswordUpdateValid(Convert.ToInt32(txtUsername.Tag), txtPassword.Tag.ToString().Trim()))
			            {
				            MessageBox.Show("Password was already applied." , Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				            txtPassword.SelectAll();
				            txtPassword.Focus();
				            txtRepassword.Text = "";
				            return;
			            }
		            }

		            // The policy check runs on Tag, so even an unchanged stored password must meet
		            // the stricter rules before any edit is saved.
		            if (!IsValidPassword(txtPassword.Tag.ToString().Trim()))
		            {
			            MessageBox.Show("New password must have at least 8 characters and it must contains at least three character types (upper-case letters, lower-case letters, numerals and special characters)." , Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			            txtPassword.SelectAll();
			            txtPassword.Focus();
			            txtRepassword.Text = "";
			            return;
		            }
	            }
	            // If operator role not changed, Update it
	            if (!m_blnChangedRole)
                {
                    // An empty ID Tag means no operator is loaded, so the update is handed to the
                    // add handler instead.
                    if (txtUsername.Tag.ToString() == "")
                    {
                        btnAddUser_Click(sender, e);
                        txtUsername.Focus();
                        return;
                    }
                    else if (!m_objUser.updateUser(Convert.ToInt32(txtUsername.Tag), txtUsername.Text.Trim(), txtRepassword.Tag.ToString().Trim(), intPermission, txtDesc.Text.Trim()))
                    {
                        MessageBox.Show("Operator Name already exists." , Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        txtUsername.Focus();
                        return;
                    }
					else
					{
						// After a successful save with a newly typed password under the stricter
						// policy, the previous password from ListSelect is stored in the history
						// and then forgotten.
						if ((blnEnableStricterPasswordRet == 1) && (txtPassword.Text.Trim() != strPwd))
						{
							Config.g_objOptions.SavePreviousPasswordsOnUpdate(Convert.ToInt32(txtUsername.Tag), (m_strOldPassword.Trim()));
							m_strOldPassword = "";
						}
				        // When the edited operator is the logged-in one, only the main window
				        // title is updated here; the row lookup below runs for every edit.
				        if (Config.g_frmMain != null && Convert.ToInt32(txtUsername.Tag) == Config.g_INTOPERATOR)
					        Config.g_frmMain.Text = "BelreRix - " + txtUsername.Text;

					        // txtDesc.Tag is refreshed to the current row index of the edited operator.
					        foreach (ListViewItem item in lvwUsers.Items)
						        if (Convert.ToInt32(item.Tag) == Convert.ToInt32(txtUsername.Tag))
							        txtDesc.Tag = item.Index;
					        // The row index found in the loop is used, not the index saved at
					        // selection, because a column sort may have moved the row since then.
					        lvwUsers.Items[Convert.ToInt32(txtDesc.Tag)].Text = txtUsername.Text;
					        lvwUsers.Items[Convert.ToInt32(txtDesc.Tag)].SubItems[1].Text = txtDesc.Text;
					        // The role image follows intList, though a role change never reaches
					        // this point.
					        lvwUsers.Items[Convert.ToInt32(txtDesc.Tag)].ImageIndex = intList;
					        lvwUsers.Items[Convert.ToInt32(txtDesc.Tag)].Selected = true;
					        // Resets the form after the row is updated; the reset also clears the
					        // selection made on the line above.
					        ResetButtons();

					        MessageBox.Show("Operator details updated." , Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
					}

							
                }
                    // If the role has been changed
                else
                {
                    // Editing the role of an existing operator is refused: the radios are flipped
                    // back to the other choice and the flag cleared, because the flip raised the
                    // role handlers again.
                    MessageBox.Show("Operator role can't be edited." , Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    if (rbAdmin.Checked)
                    {
                        rbUser.Checked = true;
                        rbAdmin.Checked = false;
                    }
                    else
                    {
                        rbAdmin.Checked = true;
                        rbUser.Checked = false;
                    }
                    m_blnChangedRole = false;
                    txtUsername.Focus();
                    return;
                }
            }
            catch (Exception excp)
            {
                clsLogToFile.WriteFile("" + Marshal.GetHRForException(excp) + ": " + excp.Message + Environment.NewLine + excp.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                MessageBox.Show(excp.Message , Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Loads the selected operator into the edit fields. The assignments run in a set order:
        /// each Text assignment raises its TextChanged handler, so every Tag is written after its
        /// Text to win over the value that handler stores.
        /// </summary>
        private void ListSelect()
        {
            System.Data.DataTable objDT = new DataTable();
            string strPassword = null;
	        string strPwd = "Password";
            try
            {
				// Cleared first, so no previous password from an earlier selection survives if
				// this load fails.
				m_strOldPassword = "";
                if (lvwUsers.SelectedItems.Count > 0)
                {
                    // Reads the operator's settings by ID and sets the role radios from
                    // OPERATOR_PERMISSIONS (0 administrator). The flag is cleared after each row,
                    // because setting the radios raises their handlers.
                    objDT = Config.g_objOptions.getOpSettings(Convert.ToInt32(lvwUsers.SelectedItems[0].Tag));

                    if (objDT != null)
                    {
                        for (int i = 0; i < objDT.Rows.Count; i++)
                        {
                            if (Convert.ToInt32(objDT.Rows[i]["OPERATOR_PERMISSIONS"]) == 0)
                            {
                                rbAdmin.Checked = true;
                                rbUser.Checked = false;
                            }
                            else
                            {
                                rbAdmin.Checked = false;
                                rbUser.Checked = true;
                            }
                            m_blnChangedRole = false;
                        }
                    }

                    // The stored password is kept in m_strOldPassword for the history and placed
                    // in both Tags, while the boxes show only the placeholder.
                    strPassword = Config.g_objOptions.getPassword(Convert.ToInt32(lvwUsers.SelectedItems[0].Tag));
					m_strOldPassword = strPassword;
                    // Raises txtUsername_TextChanged while txtUsername.Tag still holds the
                    // previous ID, so the Update button state is settled at the end of this
                    // method.
                    txtUsername.Text = lvwUsers.SelectedItems[0].Text;
                    txtPassword.Text = strPwd;
                    txtRepassword.Text = strPwd;
                    txtPassword.Tag = strPassword;
                    txtRepassword.Tag = strPassword;
                    txtDesc.Text = lvwUsers.SelectedItems[0].SubItems[1].Text;
                    // The ID goes into txtUsername.Tag, which marks an existing operator for the
                    // TextChanged handlers and btnUpdate_Click.
                    txtUsername.Tag = lvwUsers.SelectedItems[0].Tag;
                    // Records the row's current index; btnUpdate_Click searches for the row again
                    // by ID before using an index.
                    txtDesc.Tag = lvwUsers.SelectedItems[0].Index;
                    // Loading the fields raised the TextChanged handlers, which may have enabled
                    // Update, so it is disabled until the user makes an edit.
                    btnUpdate.Enabled = false;
                }
            }
            catch (Exception excp)
            {
                clsLogToFile.WriteFile("" + Marshal.GetHRForException(excp) + ": " + excp.Message + Environment.NewLine + excp.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                // The error is logged and rethrown, so the calling handler shows the message.
                throw excp;
            }
        }


        /// <summary>
        /// Returns the edit area to add mode without touching the list contents.
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            try
            {
                ResetButtons();
            }
            catch (Exception excp)
            {
                clsLogToFile.WriteFile("" + Marshal.GetHRForException(excp) + ": " + excp.Message + Environment.NewLine + excp.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                MessageBox.Show(excp.Message , Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Shared by the list Click, Enter and KeyUp handlers: with a row selected, it enables
        /// Remove, enables permissions only for user-role rows (image 1), and then loads the row
        /// through ListSelect.
        /// </summary>
        private void getSelectedListData()
        {
            try
            {
                if (lvwUsers.SelectedItems.Count > 0)
                {
                    btnRemove.Enabled = true;
                    btnUpdate.Enabled = false;
                    if (lvwUsers.SelectedItems[0].ImageIndex == 1)
                        btnOperations.Enabled = true;
                    else
                        btnOperations.Enabled = false;
                    ListSelect();
                }
            }
            catch (Exception excp)
            {
                clsLogToFile.WriteFile("" + Marshal.GetHRForException(excp) + ": " + excp.Message + Environment.NewLine + excp.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                throw excp;
            }
        }

        /// <summary>
        /// Arrow-key navigation changes the selection without a click, so the edit fields are
        /// reloaded on key release.
        /// </summary>
        private void lvwUsers_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            getSelectedListData();
        }

        /// <summary>
        /// Clicking a password box empties it, and TextChanged then sets its Tag to empty, so a new
        /// password must be typed into both boxes.
        /// </summary>
        private void txtPassword_Click(object sender, System.EventArgs e)
        {
            txtPassword.Clear();
        }

        private void txtRepassword_Click(object sender, System.EventArgs e)
        {
            txtRepassword.Clear();
        }

        #endregion

        /// <summary>
        /// The context menu's Remove item runs the same logic as the Remove button.
        /// </summary>
        private void mnuRemove_Click(object sender, System.EventArgs e)
        {
            btnRemove_Click(sender, e);
        }


        /// <summary>
        /// Clears the global reference however the form closes, including Escape and the title bar.
        /// </summary>
        private void frmUsers_FormClosed(object sender, FormClosedEventArgs e)
        {
            Config.g_frmUser = null;
        }

		/// <summary>
		/// Shows the directory import dialog modally; the global reference is cleared in finally
		/// even if the dialog throws.
		/// </summary>
		private void lnkImport_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				Config.g_frmDomainOp = new frmDomainOperators();
				Config.g_frmDomainOp.ShowDialog();
			}
			catch (Exception excp)
			{
				clsLogToFile.WriteFile("" + Marshal.GetHRForException(excp) + ": " + excp.Message + Environment.NewLine + excp.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
				MessageBox.Show(excp.Message , Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			finally
			{
				Config.g_frmDomainOp = null;
			}
		}

        /// <summary>
        /// Confirms and saves the stricter-password setting. When the user answers No, blnChecked
        /// is set false and the box is reverted; the call raised by that revert only sets
        /// blnChecked back to true and returns without saving.
        /// </summary>
        private void chkEnableAdvancedPasswordOptions_CheckedChanged(object sender, EventArgs e)
        {
            short intEnabled = 0;
	        DialogResult dlgRes;
	        try
            {
                // Skipped until frmUsers_Load has finished setting the initial state.
                if (blnEnablePwdChanged)
                {
                    if(blnChecked)
                    {
                        if (chkEnableAdvancedPasswordOptions.Checked)
                        {
                            dlgRes = MessageBox.Show("Are you sure you want to enable the stricter password policies for the operator?" +
                                Environment.NewLine + Environment.NewLine +
                                "Following are the password policies:-" +
                                Environment.NewLine + Environment.NewLine +
                                "a). Password must have at least 8 characters." +
                                Environment.NewLine + "b). Password must contains at least three character types (upper-case letters, lower-case letters, numerals, special characters)." +
                                Environment.NewLine + "c). Password will expire after 91 days." +
                                Environment.NewLine + "d). Previously used password cannot be re-used for 4 expiration cycles(364 days).", Config.g_cSTRMSGTITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                            if (dlgRes == DialogResult.Yes)
                                intEnabled = 1;
                            else
                            {
                                blnChecked = false;
                                chkEnableAdvancedPasswordOptions.Checked = false;
                                return;
                            }

                        }
                        else
                        {
                            dlgRes = MessageBox.Show("Are you sure you want to disable the stricter password policies for the operator?",
                                Config.g_cSTRMSGTITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                            if (dlgRes == DialogResult.Yes)
                                intEnabled = 0;
                            else
                            {
                                blnChecked = false;
                                chkEnableAdvancedPasswordOptions.Checked = true;
                                return;
                            }
                        }
                    }
                    else
                    {
                        blnChecked = true;
                        return;
                    }

                    // Reached only after a Yes answer; 1 enables and 0 disables the stored option,
                    // which the add and update handlers read on their next run.
                    Config.g_objOptions.UpdateEnableStricterPassword(intEnabled);
                }
            }
            catch (Exception excp)
            {
                clsLogToFile.WriteFile("" + Marshal.GetHRForException(excp) + ": " + excp.Message + Environment.NewLine + excp.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);                
            }
        }

        private void lvwUsers_SelectedIndexChanged(object sender, EventArgs e)
        {

        }		
	}
}
