namespace CalreLix
{
    partial class frmEmailConfiguration
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEmailConfiguration));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkNotifybyEmail = new System.Windows.Forms.CheckBox();
            this.lblWarning = new System.Windows.Forms.Label();
            this.txtSavePath = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.lblInfo = new System.Windows.Forms.Label();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.chkSaveEmail = new System.Windows.Forms.CheckBox();
            this.chkDisableEmail = new System.Windows.Forms.CheckBox();
            this.chkViewCredentials = new System.Windows.Forms.CheckBox();
            this.label6 = new System.Windows.Forms.Label();
            this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
            this.chkDelFiles = new System.Windows.Forms.CheckBox();
            this.btnApply = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.FBD = new System.Windows.Forms.FolderBrowserDialog();
            this.label14 = new System.Windows.Forms.Label();
            this.lblHeader = new System.Windows.Forms.Label();
            this.picScheduler = new System.Windows.Forms.PictureBox();
            this.lnkHelp = new System.Windows.Forms.LinkLabel();
            this.grpNetwork = new System.Windows.Forms.GroupBox();
            this.pcDomainInfo = new System.Windows.Forms.PictureBox();
            this.pcShowPassword = new System.Windows.Forms.PictureBox();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.btnValidate = new System.Windows.Forms.Button();
            this.txtUsername = new System.Windows.Forms.TextBox();
            this.txtDomainName = new System.Windows.Forms.TextBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.lblUsername = new System.Windows.Forms.Label();
            this.lblDomainName = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picScheduler)).BeginInit();
            this.grpNetwork.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pcDomainInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcShowPassword)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chkNotifybyEmail);
            this.groupBox1.Controls.Add(this.lblWarning);
            this.groupBox1.Controls.Add(this.txtSavePath);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.groupBox2);
            this.groupBox1.Controls.Add(this.lblInfo);
            this.groupBox1.Controls.Add(this.btnBrowse);
            this.groupBox1.Controls.Add(this.chkSaveEmail);
            this.groupBox1.Controls.Add(this.chkDisableEmail);
            this.groupBox1.ForeColor = System.Drawing.SystemColors.Highlight;
            this.groupBox1.Location = new System.Drawing.Point(8, 50);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(581, 126);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Save Reports";
            // 
            // chkNotifybyEmail
            // 
            this.chkNotifybyEmail.AutoSize = true;
            this.chkNotifybyEmail.ForeColor = System.Drawing.Color.Black;
            this.chkNotifybyEmail.Location = new System.Drawing.Point(26, 73);
            this.chkNotifybyEmail.Name = "chkNotifybyEmail";
            this.chkNotifybyEmail.Size = new System.Drawing.Size(221, 17);
            this.chkNotifybyEmail.TabIndex = 4;
            this.chkNotifybyEmail.Text = "Notify me by email when a report is saved";
            this.chkNotifybyEmail.UseVisualStyleBackColor = true;
            this.chkNotifybyEmail.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // lblWarning
            // 
            this.lblWarning.AutoSize = true;
            this.lblWarning.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblWarning.ForeColor = System.Drawing.Color.Crimson;
            this.lblWarning.Location = new System.Drawing.Point(46, 41);
            this.lblWarning.Name = "lblWarning";
            this.lblWarning.Size = new System.Drawing.Size(0, 13);
            this.lblWarning.TabIndex = 7;
            // 
            // txtSavePath
            // 
            this.txtSavePath.Location = new System.Drawing.Point(156, 25);
            this.txtSavePath.Name = "txtSavePath";
            this.txtSavePath.Size = new System.Drawing.Size(325, 20);
            this.txtSavePath.TabIndex = 1;
            this.txtSavePath.TextChanged += new System.EventHandler(this.txtSavePath_TextChanged);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label1.Location = new System.Drawing.Point(6, 92);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(40, 19);
            this.label1.TabIndex = 6;
            this.label1.Click += new System.EventHandler(this.label1_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Location = new System.Drawing.Point(1, 114);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(579, 5);
            this.groupBox2.TabIndex = 5;
            this.groupBox2.TabStop = false;
            // 
            // lblInfo
            // 
            this.lblInfo.ForeColor = System.Drawing.Color.Crimson;
            this.lblInfo.Location = new System.Drawing.Point(44, 92);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(532, 32);
            this.lblInfo.TabIndex = 0;
            this.lblInfo.Text = "label1";
            // 
            // btnBrowse
            // 
            this.btnBrowse.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBrowse.ForeColor = System.Drawing.Color.Black;
            this.btnBrowse.Location = new System.Drawing.Point(486, 25);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(83, 21);
            this.btnBrowse.TabIndex = 2;
            this.btnBrowse.Text = "Browse";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // chkSaveEmail
            // 
            this.chkSaveEmail.AutoSize = true;
            this.chkSaveEmail.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkSaveEmail.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chkSaveEmail.Location = new System.Drawing.Point(7, 27);
            this.chkSaveEmail.Name = "chkSaveEmail";
            this.chkSaveEmail.Size = new System.Drawing.Size(149, 17);
            this.chkSaveEmail.TabIndex = 2;
            this.chkSaveEmail.Text = "Save a copy of reports to";
            this.chkSaveEmail.UseVisualStyleBackColor = true;
            this.chkSaveEmail.CheckedChanged += new System.EventHandler(this.chkSaveEmail_CheckedChanged);
            // 
            // chkDisableEmail
            // 
            this.chkDisableEmail.AutoSize = true;
            this.chkDisableEmail.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkDisableEmail.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chkDisableEmail.Location = new System.Drawing.Point(26, 53);
            this.chkDisableEmail.Name = "chkDisableEmail";
            this.chkDisableEmail.Size = new System.Drawing.Size(128, 17);
            this.chkDisableEmail.TabIndex = 3;
            this.chkDisableEmail.Text = "Disable Email Reports";
            this.chkDisableEmail.UseVisualStyleBackColor = true;
            this.chkDisableEmail.CheckedChanged += new System.EventHandler(this.chkEnableEmail_CheckedChanged);
            // 
            // chkViewCredentials
            // 
            this.chkViewCredentials.AutoSize = true;
            this.chkViewCredentials.ForeColor = System.Drawing.Color.Black;
            this.chkViewCredentials.Location = new System.Drawing.Point(10, 19);
            this.chkViewCredentials.Name = "chkViewCredentials";
            this.chkViewCredentials.Size = new System.Drawing.Size(226, 17);
            this.chkViewCredentials.TabIndex = 1;
            this.chkViewCredentials.Text = "This network drive requires authentication ";
            this.chkViewCredentials.UseVisualStyleBackColor = true;
            this.chkViewCredentials.CheckedChanged += new System.EventHandler(this.chkViewCredentials_CheckedChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.ForeColor = System.Drawing.SystemColors.Desktop;
            this.label6.Location = new System.Drawing.Point(554, 14);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(32, 13);
            this.label6.TabIndex = 7;
            this.label6.Text = "days.";
            // 
            // numericUpDown1
            // 
            this.numericUpDown1.Location = new System.Drawing.Point(507, 11);
            this.numericUpDown1.Name = "numericUpDown1";
            this.numericUpDown1.Size = new System.Drawing.Size(44, 20);
            this.numericUpDown1.TabIndex = 6;
            this.numericUpDown1.ValueChanged += new System.EventHandler(this.numericUpDown1_ValueChanged);
            // 
            // chkDelFiles
            // 
            this.chkDelFiles.AutoSize = true;
            this.chkDelFiles.Checked = true;
            this.chkDelFiles.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkDelFiles.ForeColor = System.Drawing.SystemColors.WindowText;
            this.chkDelFiles.Location = new System.Drawing.Point(331, 13);
            this.chkDelFiles.Name = "chkDelFiles";
            this.chkDelFiles.Size = new System.Drawing.Size(174, 17);
            this.chkDelFiles.TabIndex = 5;
            this.chkDelFiles.Text = "Delete saved reports older than";
            this.chkDelFiles.UseVisualStyleBackColor = true;
            this.chkDelFiles.CheckedChanged += new System.EventHandler(this.chkDelFiles_CheckedChanged);
            // 
            // btnApply
            // 
            this.btnApply.Location = new System.Drawing.Point(510, 337);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(77, 21);
            this.btnApply.TabIndex = 3;
            this.btnApply.Text = "Apply";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(427, 337);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(77, 21);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // label14
            // 
            this.label14.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label14.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label14.ForeColor = System.Drawing.Color.Green;
            this.label14.Location = new System.Drawing.Point(48, 11);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(254, 21);
            this.label14.TabIndex = 67;
            this.label14.Text = "Email Report Options";
            this.label14.Click += new System.EventHandler(this.label14_Click);
            // 
            // lblHeader
            // 
            this.lblHeader.AutoSize = true;
            this.lblHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeader.ForeColor = System.Drawing.SystemColors.Highlight;
            this.lblHeader.Location = new System.Drawing.Point(45, 31);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(182, 13);
            this.lblHeader.TabIndex = 68;
            this.lblHeader.Text = "Change the report delivery settings.";
            // 
            // picScheduler
            // 
            this.picScheduler.Image = global::CalreLix.Properties.Resources.Email_settiings;
            this.picScheduler.Location = new System.Drawing.Point(9, 12);
            this.picScheduler.Name = "picScheduler";
            this.picScheduler.Size = new System.Drawing.Size(32, 30);
            this.picScheduler.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picScheduler.TabIndex = 69;
            this.picScheduler.TabStop = false;
            // 
            // lnkHelp
            // 
            this.lnkHelp.AutoSize = true;
            this.lnkHelp.LinkColor = System.Drawing.SystemColors.Highlight;
            this.lnkHelp.Location = new System.Drawing.Point(5, 345);
            this.lnkHelp.Name = "lnkHelp";
            this.lnkHelp.Size = new System.Drawing.Size(29, 13);
            this.lnkHelp.TabIndex = 70;
            this.lnkHelp.TabStop = true;
            this.lnkHelp.Text = "Help";
            this.lnkHelp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked_1);
            // 
            // grpNetwork
            // 
            this.grpNetwork.Controls.Add(this.pcDomainInfo);
            this.grpNetwork.Controls.Add(this.pcShowPassword);
            this.grpNetwork.Controls.Add(this.txtPassword);
            this.grpNetwork.Controls.Add(this.chkViewCredentials);
            this.grpNetwork.Controls.Add(this.btnValidate);
            this.grpNetwork.Controls.Add(this.txtUsername);
            this.grpNetwork.Controls.Add(this.txtDomainName);
            this.grpNetwork.Controls.Add(this.lblPassword);
            this.grpNetwork.Controls.Add(this.lblUsername);
            this.grpNetwork.Controls.Add(this.lblDomainName);
            this.grpNetwork.ForeColor = System.Drawing.SystemColors.Highlight;
            this.grpNetwork.Location = new System.Drawing.Point(7, 179);
            this.grpNetwork.Name = "grpNetwork";
            this.grpNetwork.Size = new System.Drawing.Size(582, 152);
            this.grpNetwork.TabIndex = 1;
            this.grpNetwork.TabStop = false;
            this.grpNetwork.Text = "Network Credentials ";
            this.grpNetwork.Enter += new System.EventHandler(this.grpNetwork_Enter);
            // 
            // pcDomainInfo
            // 
            this.pcDomainInfo.Image = ((System.Drawing.Image)(resources.GetObject("pcDomainInfo.Image")));
            this.pcDomainInfo.Location = new System.Drawing.Point(435, 42);
            this.pcDomainInfo.Name = "pcDomainInfo";
            this.pcDomainInfo.Size = new System.Drawing.Size(19, 20);
            this.pcDomainInfo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pcDomainInfo.TabIndex = 74;
            this.pcDomainInfo.TabStop = false;
            this.pcDomainInfo.Click += new System.EventHandler(this.pcDomainInfo_Click);
            // 
            // pcShowPassword
            // 
            this.pcShowPassword.BackColor = System.Drawing.SystemColors.Window;
            this.pcShowPassword.Image = ((System.Drawing.Image)(resources.GetObject("pcShowPassword.Image")));
            this.pcShowPassword.Location = new System.Drawing.Point(400, 99);
            this.pcShowPassword.Name = "pcShowPassword";
            this.pcShowPassword.Size = new System.Drawing.Size(28, 18);
            this.pcShowPassword.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pcShowPassword.TabIndex = 73;
            this.pcShowPassword.TabStop = false;
            this.pcShowPassword.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pcShowPassword_MouseDown);
            this.pcShowPassword.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pcShowPassword_MouseUp);
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(203, 98);
            this.txtPassword.MaxLength = 25;
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Size = new System.Drawing.Size(226, 20);
            this.txtPassword.TabIndex = 4;
            this.txtPassword.UseSystemPasswordChar = true;
            this.txtPassword.TextChanged += new System.EventHandler(this.txtPassword_TextChanged);
            // 
            // btnValidate
            // 
            this.btnValidate.ForeColor = System.Drawing.Color.Black;
            this.btnValidate.Location = new System.Drawing.Point(419, 123);
            this.btnValidate.Name = "btnValidate";
            this.btnValidate.Size = new System.Drawing.Size(158, 23);
            this.btnValidate.TabIndex = 5;
            this.btnValidate.Text = "Test Connection";
            this.btnValidate.UseVisualStyleBackColor = true;
            this.btnValidate.Click += new System.EventHandler(this.btnValidate_Click);
            // 
            // txtUsername
            // 
            this.txtUsername.Location = new System.Drawing.Point(203, 68);
            this.txtUsername.Name = "txtUsername";
            this.txtUsername.Size = new System.Drawing.Size(226, 20);
            this.txtUsername.TabIndex = 3;
            this.txtUsername.TextChanged += new System.EventHandler(this.txtUsername_TextChanged);
            // 
            // txtDomainName
            // 
            this.txtDomainName.Location = new System.Drawing.Point(203, 42);
            this.txtDomainName.Name = "txtDomainName";
            this.txtDomainName.Size = new System.Drawing.Size(226, 20);
            this.txtDomainName.TabIndex = 2;
            this.txtDomainName.TextChanged += new System.EventHandler(this.txtDomainName_TextChanged);
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPassword.ForeColor = System.Drawing.Color.Black;
            this.lblPassword.Location = new System.Drawing.Point(71, 101);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(57, 13);
            this.lblPassword.TabIndex = 2;
            this.lblPassword.Text = "Password:";
            // 
            // lblUsername
            // 
            this.lblUsername.AutoSize = true;
            this.lblUsername.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUsername.ForeColor = System.Drawing.Color.Black;
            this.lblUsername.Location = new System.Drawing.Point(71, 73);
            this.lblUsername.Name = "lblUsername";
            this.lblUsername.Size = new System.Drawing.Size(59, 13);
            this.lblUsername.TabIndex = 1;
            this.lblUsername.Text = "Username:";
            // 
            // lblDomainName
            // 
            this.lblDomainName.AutoSize = true;
            this.lblDomainName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDomainName.ForeColor = System.Drawing.Color.Black;
            this.lblDomainName.Location = new System.Drawing.Point(71, 45);
            this.lblDomainName.Name = "lblDomainName";
            this.lblDomainName.Size = new System.Drawing.Size(126, 13);
            this.lblDomainName.TabIndex = 0;
            this.lblDomainName.Text = "Domain/Computer name:";
            // 
            // frmEmailConfiguration
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(596, 364);
            this.Controls.Add(this.grpNetwork);
            this.Controls.Add(this.lnkHelp);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.numericUpDown1);
            this.Controls.Add(this.picScheduler);
            this.Controls.Add(this.chkDelFiles);
            this.Controls.Add(this.lblHeader);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmEmailConfiguration";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Email Report Options";
            this.Load += new System.EventHandler(this.frmEmailConfiguration_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmEmailConfiguration_KeyDown);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picScheduler)).EndInit();
            this.grpNetwork.ResumeLayout(false);
            this.grpNetwork.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pcDomainInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcShowPassword)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnApply;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.CheckBox chkDisableEmail;
        private System.Windows.Forms.CheckBox chkSaveEmail;
        private System.Windows.Forms.TextBox txtSavePath;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.FolderBrowserDialog FBD;
        internal System.Windows.Forms.Label label14;
        internal System.Windows.Forms.PictureBox picScheduler;
        internal System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.NumericUpDown numericUpDown1;
        private System.Windows.Forms.CheckBox chkDelFiles;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label lblInfo;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblWarning;
        private System.Windows.Forms.LinkLabel lnkHelp;
        private System.Windows.Forms.CheckBox chkNotifybyEmail;
        private System.Windows.Forms.GroupBox grpNetwork;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.TextBox txtUsername;
        private System.Windows.Forms.TextBox txtDomainName;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.Label lblUsername;
        private System.Windows.Forms.Label lblDomainName;
        private System.Windows.Forms.CheckBox chkViewCredentials;
        private System.Windows.Forms.Button btnValidate;
        private System.Windows.Forms.PictureBox pcShowPassword;
        private System.Windows.Forms.PictureBox pcDomainInfo;
    }
}
