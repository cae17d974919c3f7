namespace CalreLix
{
    partial class frmCopySettings
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel pnlCopy;
        internal System.Windows.Forms.Label lblHeader;
        internal System.Windows.Forms.LinkLabel lnkHelp;
        private System.Windows.Forms.PictureBox PbxCopy;
        internal System.Windows.Forms.Label lblCopy;
        private System.Windows.Forms.Button btnCopy;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.GroupBox GBSettings;
        private System.Windows.Forms.CheckBox chKAll;
        private System.Windows.Forms.CheckBox ChkAllSettings;
        private System.Windows.Forms.Panel pnlLoading;
        private System.Windows.Forms.GroupBox GBLoading;
        internal System.Windows.Forms.Label lblValue;
        private System.Windows.Forms.Label lblCopying;
        private System.Windows.Forms.ProgressBar pbrCopy;
        private System.Windows.Forms.Label lblDestination;
        private System.Windows.Forms.ListView lvwDest;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ImageList ilsTree;
        private System.Windows.Forms.ListView lvwSetting;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.Label lblcopysetting;
        private System.Windows.Forms.ListView lvwSource;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.Label lblSource;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCopySettings));
            this.pnlCopy = new System.Windows.Forms.Panel();
            this.lblHeader = new System.Windows.Forms.Label();
            this.lnkHelp = new System.Windows.Forms.LinkLabel();
            this.PbxCopy = new System.Windows.Forms.PictureBox();
            this.lblCopy = new System.Windows.Forms.Label();
            this.btnCopy = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.GBSettings = new System.Windows.Forms.GroupBox();
            this.chKAll = new System.Windows.Forms.CheckBox();
            this.ChkAllSettings = new System.Windows.Forms.CheckBox();
            this.pnlLoading = new System.Windows.Forms.Panel();
            this.GBLoading = new System.Windows.Forms.GroupBox();
            this.lblValue = new System.Windows.Forms.Label();
            this.lblCopying = new System.Windows.Forms.Label();
            this.pbrCopy = new System.Windows.Forms.ProgressBar();
            this.lblDestination = new System.Windows.Forms.Label();
            this.lvwDest = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.ilsTree = new System.Windows.Forms.ImageList(this.components);
            this.lvwSetting = new System.Windows.Forms.ListView();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.lblcopysetting = new System.Windows.Forms.Label();
            this.lvwSource = new System.Windows.Forms.ListView();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.lblSource = new System.Windows.Forms.Label();
            this.pnlCopy.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PbxCopy)).BeginInit();
            this.GBSettings.SuspendLayout();
            this.pnlLoading.SuspendLayout();
            this.GBLoading.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCopy
            // 
            this.pnlCopy.Controls.Add(this.lblHeader);
            this.pnlCopy.Controls.Add(this.lnkHelp);
            this.pnlCopy.Controls.Add(this.PbxCopy);
            this.pnlCopy.Controls.Add(this.lblCopy);
            this.pnlCopy.Controls.Add(this.btnCopy);
            this.pnlCopy.Controls.Add(this.btnCancel);
            this.pnlCopy.Controls.Add(this.btnOK);
            this.pnlCopy.Controls.Add(this.GBSettings);
            this.pnlCopy.Location = new System.Drawing.Point(-5, -5);
            this.pnlCopy.Name = "pnlCopy";
            this.pnlCopy.Size = new System.Drawing.Size(640, 330);
            this.pnlCopy.TabIndex = 2;
            // 
            // lblHeader
            // 
            this.lblHeader.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblHeader.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeader.ForeColor = System.Drawing.Color.Green;
            this.lblHeader.Location = new System.Drawing.Point(53, 13);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(180, 21);
            this.lblHeader.TabIndex = 50;
            this.lblHeader.Text = "Copy Group Settings";
            // 
            // lnkHelp
            // 
            this.lnkHelp.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lnkHelp.LinkColor = System.Drawing.SystemColors.Highlight;
            this.lnkHelp.Location = new System.Drawing.Point(16, 304);
            this.lnkHelp.Name = "lnkHelp";
            this.lnkHelp.Size = new System.Drawing.Size(32, 16);
            this.lnkHelp.TabIndex = 9;
            this.lnkHelp.TabStop = true;
            this.lnkHelp.Text = "Help";
            this.lnkHelp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkHelp_LinkClicked);
            // 
            // PbxCopy
            // 
            this.PbxCopy.Image = global::CalreLix.Properties.Resources.copyGroup;
            this.PbxCopy.Location = new System.Drawing.Point(16, 9);
            this.PbxCopy.Name = "PbxCopy";
            this.PbxCopy.Size = new System.Drawing.Size(33, 34);
            this.PbxCopy.TabIndex = 24;
            this.PbxCopy.TabStop = false;
            // 
            // lblCopy
            // 
            this.lblCopy.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblCopy.ForeColor = System.Drawing.SystemColors.Highlight;
            this.lblCopy.Location = new System.Drawing.Point(54, 34);
            this.lblCopy.Name = "lblCopy";
            this.lblCopy.Size = new System.Drawing.Size(537, 26);
            this.lblCopy.TabIndex = 23;
            this.lblCopy.Text = "Copy settings from source group to destination group(s). Previous settings of the destination group(s) will be overwritten";
            // 
            // btnCopy
            // 
            this.btnCopy.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCopy.Location = new System.Drawing.Point(556, 297);
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.Size = new System.Drawing.Size(75, 21);
            this.btnCopy.TabIndex = 3;
            this.btnCopy.Text = "Co&py";
            this.btnCopy.UseVisualStyleBackColor = true;
            this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCancel.Location = new System.Drawing.Point(476, 297);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 21);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnOK.Location = new System.Drawing.Point(396, 297);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 21);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // GBSettings
            // 
            this.GBSettings.Controls.Add(this.chKAll);
            this.GBSettings.Controls.Add(this.ChkAllSettings);
            this.GBSettings.Controls.Add(this.pnlLoading);
            this.GBSettings.Controls.Add(this.lblDestination);
            this.GBSettings.Controls.Add(this.lvwDest);
            this.GBSettings.Controls.Add(this.lvwSetting);
            this.GBSettings.Controls.Add(this.lblcopysetting);
            this.GBSettings.Controls.Add(this.lvwSource);
            this.GBSettings.Controls.Add(this.lblSource);
            this.GBSettings.Location = new System.Drawing.Point(16, 59);
            this.GBSettings.Name = "GBSettings";
            this.GBSettings.Size = new System.Drawing.Size(615, 232);
            this.GBSettings.TabIndex = 0;
            this.GBSettings.TabStop = false;
            // 
            // chKAll
            // 
            this.chKAll.AutoSize = true;
            this.chKAll.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chKAll.Location = new System.Drawing.Point(397, 206);
            this.chKAll.Name = "chKAll";
            this.chKAll.Size = new System.Drawing.Size(113, 18);
            this.chKAll.TabIndex = 4;
            this.chKAll.Text = " Select all groups";
            this.chKAll.UseVisualStyleBackColor = true;
            this.chKAll.KeyUp += new System.Windows.Forms.KeyEventHandler(this.chKAll_KeyUp);
            this.chKAll.MouseUp += new System.Windows.Forms.MouseEventHandler(this.chKAll_MouseUp);
            // 
            // ChkAllSettings
            // 
            this.ChkAllSettings.AutoSize = true;
            this.ChkAllSettings.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.ChkAllSettings.Location = new System.Drawing.Point(226, 206);
            this.ChkAllSettings.Name = "ChkAllSettings";
            this.ChkAllSettings.Size = new System.Drawing.Size(118, 18);
            this.ChkAllSettings.TabIndex = 3;
            this.ChkAllSettings.Text = " Select all settings";
            this.ChkAllSettings.UseVisualStyleBackColor = true;
            this.ChkAllSettings.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ChkAllSettings_KeyUp);
            this.ChkAllSettings.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ChkAllSettings_MouseUp);
            // 
            // pnlLoading
            // 
            this.pnlLoading.Controls.Add(this.GBLoading);
            this.pnlLoading.Location = new System.Drawing.Point(207, 67);
            this.pnlLoading.Name = "pnlLoading";
            this.pnlLoading.Size = new System.Drawing.Size(200, 94);
            this.pnlLoading.TabIndex = 4;
            this.pnlLoading.Visible = false;
            // 
            // GBLoading
            // 
            this.GBLoading.Controls.Add(this.lblValue);
            this.GBLoading.Controls.Add(this.lblCopying);
            this.GBLoading.Controls.Add(this.pbrCopy);
            this.GBLoading.Location = new System.Drawing.Point(0, -6);
            this.GBLoading.Name = "GBLoading";
            this.GBLoading.Size = new System.Drawing.Size(200, 100);
            this.GBLoading.TabIndex = 0;
            this.GBLoading.TabStop = false;
            // 
            // lblValue
            // 
            this.lblValue.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblValue.ForeColor = System.Drawing.Color.Firebrick;
            this.lblValue.Location = new System.Drawing.Point(123, 23);
            this.lblValue.Name = "lblValue";
            this.lblValue.Size = new System.Drawing.Size(40, 20);
            this.lblValue.TabIndex = 56;
            // 
            // lblCopying
            // 
            this.lblCopying.AutoSize = true;
            this.lblCopying.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblCopying.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCopying.ForeColor = System.Drawing.Color.Crimson;
            this.lblCopying.Location = new System.Drawing.Point(17, 29);
            this.lblCopying.Name = "lblCopying";
            this.lblCopying.Size = new System.Drawing.Size(102, 13);
            this.lblCopying.TabIndex = 54;
            this.lblCopying.Text = "Copying Settings";
            // 
            // pbrCopy
            // 
            this.pbrCopy.Location = new System.Drawing.Point(13, 54);
            this.pbrCopy.Maximum = 20;
            this.pbrCopy.Name = "pbrCopy";
            this.pbrCopy.Size = new System.Drawing.Size(176, 22);
            this.pbrCopy.TabIndex = 55;
            // 
            // lblDestination
            // 
            this.lblDestination.AutoSize = true;
            this.lblDestination.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDestination.ForeColor = System.Drawing.SystemColors.Highlight;
            this.lblDestination.Location = new System.Drawing.Point(395, 14);
            this.lblDestination.Name = "lblDestination";
            this.lblDestination.Size = new System.Drawing.Size(102, 13);
            this.lblDestination.TabIndex = 5;
            this.lblDestination.Text = "Destination Groups:";
            // 
            // lvwDest
            // 
            this.lvwDest.CheckBoxes = true;
            this.lvwDest.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.lvwDest.GridLines = true;
            this.lvwDest.Location = new System.Drawing.Point(397, 32);
            this.lvwDest.Name = "lvwDest";
            this.lvwDest.Size = new System.Drawing.Size(208, 168);
            this.lvwDest.SmallImageList = this.ilsTree;
            this.lvwDest.TabIndex = 2;
            this.lvwDest.UseCompatibleStateImageBehavior = false;
            this.lvwDest.View = System.Windows.Forms.View.Details;
            this.lvwDest.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lvwDest_ItemCheck);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Groups";
            this.columnHeader1.Width = 204;
            // 
            // ilsTree
            // 
            this.ilsTree.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilsTree.ImageStream")));
            this.ilsTree.TransparentColor = System.Drawing.Color.Transparent;
            this.ilsTree.Images.SetKeyName(0, "");
            this.ilsTree.Images.SetKeyName(1, "");
            this.ilsTree.Images.SetKeyName(2, "");
            this.ilsTree.Images.SetKeyName(3, "");
            this.ilsTree.Images.SetKeyName(4, "");
            this.ilsTree.Images.SetKeyName(5, "");
            this.ilsTree.Images.SetKeyName(6, "");
            this.ilsTree.Images.SetKeyName(7, "");
            this.ilsTree.Images.SetKeyName(8, "");
            this.ilsTree.Images.SetKeyName(9, "folder_open16_2.png");
            this.ilsTree.Images.SetKeyName(10, "");
            this.ilsTree.Images.SetKeyName(11, "root16.png");
            this.ilsTree.Images.SetKeyName(12, "Upload2.png");
            this.ilsTree.Images.SetKeyName(13, "URLTrackSCH3.png");
            this.ilsTree.Images.SetKeyName(14, "URLexclude32.png");
            // 
            // lvwSetting
            // 
            this.lvwSetting.CheckBoxes = true;
            this.lvwSetting.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader3});
            this.lvwSetting.GridLines = true;
            this.lvwSetting.Location = new System.Drawing.Point(225, 32);
            this.lvwSetting.Name = "lvwSetting";
            this.lvwSetting.Size = new System.Drawing.Size(164, 168);
            this.lvwSetting.SmallImageList = this.ilsTree;
            this.lvwSetting.TabIndex = 1;
            this.lvwSetting.UseCompatibleStateImageBehavior = false;
            this.lvwSetting.View = System.Windows.Forms.View.Details;
            this.lvwSetting.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lvwSetting_ItemCheck);
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Settings";
            this.columnHeader3.Width = 160;
            // 
            // lblcopysetting
            // 
            this.lblcopysetting.AutoSize = true;
            this.lblcopysetting.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblcopysetting.ForeColor = System.Drawing.SystemColors.Highlight;
            this.lblcopysetting.Location = new System.Drawing.Point(223, 14);
            this.lblcopysetting.Name = "lblcopysetting";
            this.lblcopysetting.Size = new System.Drawing.Size(91, 13);
            this.lblcopysetting.TabIndex = 2;
            this.lblcopysetting.Text = "Settings to Copy:";
            // 
            // lvwSource
            // 
            this.lvwSource.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader2});
            this.lvwSource.GridLines = true;
            this.lvwSource.HideSelection = false;
            this.lvwSource.Location = new System.Drawing.Point(9, 32);
            this.lvwSource.MultiSelect = false;
            this.lvwSource.Name = "lvwSource";
            this.lvwSource.Size = new System.Drawing.Size(208, 168);
            this.lvwSource.SmallImageList = this.ilsTree;
            this.lvwSource.TabIndex = 0;
            this.lvwSource.UseCompatibleStateImageBehavior = false;
            this.lvwSource.View = System.Windows.Forms.View.Details;
            this.lvwSource.SelectedIndexChanged += new System.EventHandler(this.lvwSource_SelectedIndexChanged);
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Groups";
            this.columnHeader2.Width = 204;
            // 
            // lblSource
            // 
            this.lblSource.AutoSize = true;
            this.lblSource.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSource.ForeColor = System.Drawing.SystemColors.Highlight;
            this.lblSource.Location = new System.Drawing.Point(7, 14);
            this.lblSource.Name = "lblSource";
            this.lblSource.Size = new System.Drawing.Size(75, 13);
            this.lblSource.TabIndex = 98;
            this.lblSource.Text = "Source group:";
            // 
            // frmCopySettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(631, 320);
            this.Controls.Add(this.pnlCopy);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCopySettings";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Copy Group Settings";
            this.Load += new System.EventHandler(this.frmCopySettings_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmCopySettings_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmCopySettings_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmCopySettings_KeyDown);
            this.pnlCopy.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PbxCopy)).EndInit();
            this.GBSettings.ResumeLayout(false);
            this.GBSettings.PerformLayout();
            this.pnlLoading.ResumeLayout(false);
            this.GBLoading.ResumeLayout(false);
            this.GBLoading.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
