namespace VeldeRel
{
    partial class frmAdvancedSettings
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAdvancedSettings));
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnApply = new System.Windows.Forms.Button();
            this.gboxProxySettings = new System.Windows.Forms.GroupBox();
            this.mtxtProxyIPAddress = new IPTxtBox();
            this.chkProxy = new System.Windows.Forms.CheckBox();
            this.txtProxyPort = new System.Windows.Forms.TextBox();
            this.lblPort = new System.Windows.Forms.Label();
            this.lblIpAddress = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.mskIPAddress = new IPTxtBox();
            this.label2 = new System.Windows.Forms.Label();
            this.btnDel = new System.Windows.Forms.Button();
            this.lvwIPAddress = new System.Windows.Forms.ListView();
            this.clmnIP = new System.Windows.Forms.ColumnHeader();
            this.label1 = new System.Windows.Forms.Label();
            this.btnAdd = new System.Windows.Forms.Button();
            this.chkBypass = new System.Windows.Forms.CheckBox();
            this.label14 = new System.Windows.Forms.Label();
            this.lblHeader = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.chkCategoryLookup = new System.Windows.Forms.CheckBox();
            this.gboxProxySettings.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnCancel.Location = new System.Drawing.Point(343, 494);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnApply
            // 
            this.btnApply.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnApply.Location = new System.Drawing.Point(262, 494);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(75, 23);
            this.btnApply.TabIndex = 2;
            this.btnApply.Text = "&Apply";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // gboxProxySettings
            // 
            this.gboxProxySettings.Controls.Add(this.mtxtProxyIPAddress);
            this.gboxProxySettings.Controls.Add(this.chkProxy);
            this.gboxProxySettings.Controls.Add(this.txtProxyPort);
            this.gboxProxySettings.Controls.Add(this.lblPort);
            this.gboxProxySettings.Controls.Add(this.lblIpAddress);
            this.gboxProxySettings.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gboxProxySettings.ForeColor = System.Drawing.SystemColors.Highlight;
            this.gboxProxySettings.Location = new System.Drawing.Point(6, 156);
            this.gboxProxySettings.Name = "gboxProxySettings";
            this.gboxProxySettings.Size = new System.Drawing.Size(410, 94);
            this.gboxProxySettings.TabIndex = 0;
            this.gboxProxySettings.TabStop = false;
            this.gboxProxySettings.Text = "Proxy Settings";
            // 
            // mtxtProxyIPAddress
            // 
            this.mtxtProxyIPAddress.BackColor = System.Drawing.SystemColors.Window;
            this.mtxtProxyIPAddress.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.mtxtProxyIPAddress.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mtxtProxyIPAddress.ForeColor = System.Drawing.SystemColors.WindowText;
            this.mtxtProxyIPAddress.Location = new System.Drawing.Point(75, 57);
            this.mtxtProxyIPAddress.Name = "mtxtProxyIPAddress";
            this.mtxtProxyIPAddress.Size = new System.Drawing.Size(116, 22);
            this.mtxtProxyIPAddress.TabIndex = 1;
            this.mtxtProxyIPAddress.Load += new System.EventHandler(this.mtxtProxyIPAddress_Load);
            this.mtxtProxyIPAddress.Validated += new System.EventHandler(this.mtxtProxyIPAddress_Validated);
            this.mtxtProxyIPAddress.Validating += new System.ComponentModel.CancelEventHandler(this.mtxtProxyIPAddress_Validating);
            this.mtxtProxyIPAddress.IPTextValueChanged += new System.EventHandler(this.mtxtProxyIPAddress_IPTextValueChangd);
            // 
            // chkProxy
            // 
            this.chkProxy.AutoSize = true;
            this.chkProxy.BackColor = System.Drawing.Color.Transparent;
            this.chkProxy.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkProxy.Location = new System.Drawing.Point(9, 25);
            this.chkProxy.Name = "chkProxy";
            this.chkProxy.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.chkProxy.Size = new System.Drawing.Size(140, 18);
            this.chkProxy.TabIndex = 0;
            this.chkProxy.Text = " Enable Proxy Settings";
            this.chkProxy.UseVisualStyleBackColor = false;
            this.chkProxy.CheckedChanged += new System.EventHandler(this.chkProxy_CheckedChanged);
            // 
            // txtProxyPort
            // 
            this.txtProxyPort.Location = new System.Drawing.Point(282, 58);
            this.txtProxyPort.MaxLength = 5;
            this.txtProxyPort.Name = "txtProxyPort";
            this.txtProxyPort.Size = new System.Drawing.Size(118, 21);
            this.txtProxyPort.TabIndex = 2;
            this.txtProxyPort.TextChanged += new System.EventHandler(this.txtProxyPort_TextChanged);
            this.txtProxyPort.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtProxyPort_KeyPress);
            // 
            // lblPort
            // 
            this.lblPort.AutoSize = true;
            this.lblPort.ForeColor = System.Drawing.Color.Black;
            this.lblPort.Location = new System.Drawing.Point(245, 61);
            this.lblPort.Name = "lblPort";
            this.lblPort.Size = new System.Drawing.Size(31, 13);
            this.lblPort.TabIndex = 3;
            this.lblPort.Text = "Port:";
            // 
            // lblIpAddress
            // 
            this.lblIpAddress.AutoSize = true;
            this.lblIpAddress.ForeColor = System.Drawing.Color.Black;
            this.lblIpAddress.Location = new System.Drawing.Point(6, 61);
            this.lblIpAddress.Name = "lblIpAddress";
            this.lblIpAddress.Size = new System.Drawing.Size(66, 13);
            this.lblIpAddress.TabIndex = 2;
            this.lblIpAddress.Text = "IP Address: ";
            // 
            // groupBox2
            // 
            this.groupBox2.BackColor = System.Drawing.Color.Transparent;
            this.groupBox2.Controls.Add(this.mskIPAddress);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.btnDel);
            this.groupBox2.Controls.Add(this.lvwIPAddress);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.btnAdd);
            this.groupBox2.Controls.Add(this.chkBypass);
            this.groupBox2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox2.ForeColor = System.Drawing.SystemColors.Highlight;
            this.groupBox2.Location = new System.Drawing.Point(8, 256);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(410, 232);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "IP Bypass Settings";
            // 
            // mskIPAddress
            // 
            this.mskIPAddress.BackColor = System.Drawing.SystemColors.Window;
            this.mskIPAddress.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.mskIPAddress.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mskIPAddress.ForeColor = System.Drawing.SystemColors.WindowText;
            this.mskIPAddress.Location = new System.Drawing.Point(75, 92);
            this.mskIPAddress.Name = "mskIPAddress";
            this.mskIPAddress.Size = new System.Drawing.Size(116, 22);
            this.mskIPAddress.TabIndex = 0;
            this.mskIPAddress.Load += new System.EventHandler(this.mskIPAddress_Load);
            this.mskIPAddress.KeyDown += new System.Windows.Forms.KeyEventHandler(this.mskIPAddress_KeyDown);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.label2.Location = new System.Drawing.Point(4, 22);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(411, 26);
            this.label2.TabIndex = 11;
            this.label2.Text = "Add the IP addresses to be excluded from Category Filtering. It is recommended\r\nto add the IP addresses of Intranet servers (such as SharePoint) to the Bypass list. \r\n";
            // 
            // btnDel
            // 
            this.btnDel.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnDel.Location = new System.Drawing.Point(315, 92);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(85, 23);
            this.btnDel.TabIndex = 2;
            this.btnDel.Text = "&Delete";
            this.btnDel.UseVisualStyleBackColor = true;
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // lvwIPAddress
            // 
            this.lvwIPAddress.BackColor = System.Drawing.SystemColors.Window;
            this.lvwIPAddress.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.clmnIP});
            this.lvwIPAddress.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lvwIPAddress.FullRowSelect = true;
            this.lvwIPAddress.GridLines = true;
            this.lvwIPAddress.HideSelection = false;
            this.lvwIPAddress.Location = new System.Drawing.Point(78, 128);
            this.lvwIPAddress.Name = "lvwIPAddress";
            this.lvwIPAddress.Size = new System.Drawing.Size(322, 96);
            this.lvwIPAddress.TabIndex = 5;
            this.lvwIPAddress.UseCompatibleStateImageBehavior = false;
            this.lvwIPAddress.View = System.Windows.Forms.View.Details;
            this.lvwIPAddress.SelectedIndexChanged += new System.EventHandler(this.lvwIPAddress_SelectedIndexChanged);
            // 
            // clmnIP
            // 
            this.clmnIP.Text = "IP Address";
            this.clmnIP.Width = 317;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.label1.Location = new System.Drawing.Point(6, 97);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(63, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "IP Address:";
            // 
            // btnAdd
            // 
            this.btnAdd.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnAdd.Location = new System.Drawing.Point(222, 92);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(87, 23);
            this.btnAdd.TabIndex = 1;
            this.btnAdd.Text = "&Add";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // chkBypass
            // 
            this.chkBypass.AutoSize = true;
            this.chkBypass.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkBypass.ForeColor = System.Drawing.SystemColors.WindowText;
            this.chkBypass.Location = new System.Drawing.Point(7, 60);
            this.chkBypass.Name = "chkBypass";
            this.chkBypass.Size = new System.Drawing.Size(126, 17);
            this.chkBypass.TabIndex = 1;
            this.chkBypass.Text = "Bypass IP Addresses";
            this.chkBypass.UseVisualStyleBackColor = true;
            this.chkBypass.CheckedChanged += new System.EventHandler(this.chkBypass_CheckedChanged);
            // 
            // label14
            // 
            this.label14.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label14.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label14.ForeColor = System.Drawing.Color.Green;
            this.label14.Location = new System.Drawing.Point(57, 9);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(218, 21);
            this.label14.TabIndex = 59;
            this.label14.Text = "Advanced Settings";
            // 
            // lblHeader
            // 
            this.lblHeader.AutoSize = true;
            this.lblHeader.ForeColor = System.Drawing.SystemColors.Highlight;
            this.lblHeader.Location = new System.Drawing.Point(55, 30);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(361, 26);
            this.lblHeader.TabIndex = 60;
            this.lblHeader.Text = "Configure Category Filtering to accept connection from your proxy server\r\nand Bypass Intranet portals.";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::VeldeRel.Properties.Resources.adSettings;
            this.pictureBox1.Location = new System.Drawing.Point(6, 9);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(45, 45);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 61;
            this.pictureBox1.TabStop = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.chkCategoryLookup);
            this.groupBox1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.ForeColor = System.Drawing.SystemColors.Highlight;
            this.groupBox1.Location = new System.Drawing.Point(6, 67);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(410, 83);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Category Lookup Settings";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.SystemColors.WindowText;
            this.label3.Location = new System.Drawing.Point(6, 21);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(402, 26);
            this.label3.TabIndex = 12;
            this.label3.Text = "Block offensive content based on the searched keyword’s category instead of the \r\nsearch engine’s domain (available in HTTP only).\r\n";
            // 
            // chkCategoryLookup
            // 
            this.chkCategoryLookup.AutoSize = true;
            this.chkCategoryLookup.BackColor = System.Drawing.Color.Transparent;
            this.chkCategoryLookup.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkCategoryLookup.Location = new System.Drawing.Point(9, 46);
            this.chkCategoryLookup.Name = "chkCategoryLookup";
            this.chkCategoryLookup.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.chkCategoryLookup.Size = new System.Drawing.Size(252, 31);
            this.chkCategoryLookup.TabIndex = 0;
            this.chkCategoryLookup.Text = " Enable Search Engine Filtering (By Keywords)\r\n";
            this.chkCategoryLookup.UseVisualStyleBackColor = false;
            this.chkCategoryLookup.CheckedChanged += new System.EventHandler(this.chkCategoryLookup_CheckedChanged);
            // 
            // frmAdvancedSettings
            // 
            this.AcceptButton = this.btnAdd;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(422, 520);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.lblHeader);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.gboxProxySettings);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.btnCancel);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAdvancedSettings";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Advanced Settings";
            this.Load += new System.EventHandler(this.frmBypassIp_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmAdvancedSettings_KeyDown);
            this.gboxProxySettings.ResumeLayout(false);
            this.gboxProxySettings.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnApply;
        private System.Windows.Forms.GroupBox gboxProxySettings;
        private System.Windows.Forms.CheckBox chkProxy;
        private System.Windows.Forms.TextBox txtProxyPort;
        private System.Windows.Forms.Label lblPort;
        private System.Windows.Forms.Label lblIpAddress;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button btnDel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.CheckBox chkBypass;
        internal System.Windows.Forms.Label label14;
        internal System.Windows.Forms.Label lblHeader;
        internal System.Windows.Forms.ColumnHeader clmnIP;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label2;
        internal System.Windows.Forms.ListView lvwIPAddress;
        private IPTxtBox mtxtProxyIPAddress;
        internal IPTxtBox mskIPAddress;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox chkCategoryLookup;
        private System.Windows.Forms.Label label3;
    }
}
