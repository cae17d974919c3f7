namespace CalreLix
{
    partial class frmUploadStatus    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmUploadStatus));
            this.lvwComputers = new System.Windows.Forms.ListView();
            this.clnComputer = new System.Windows.Forms.ColumnHeader();
            this.clnStatus = new System.Windows.Forms.ColumnHeader();
            this.ClnTime = new System.Windows.Forms.ColumnHeader();
            this.imgListTree = new System.Windows.Forms.ImageList(this.components);
            this.btnRefresh = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.gbUpload = new System.Windows.Forms.GroupBox();
            this.btnAbort = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.tmrCheckStatus = new System.Windows.Forms.Timer(this.components);
            this.tmrUploadWndStatus = new System.Windows.Forms.Timer(this.components);
            this.gbUpload.SuspendLayout();
            this.SuspendLayout();
            // 
            // lvwComputers
            // 
            this.lvwComputers.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.clnComputer,
            this.clnStatus,
            this.ClnTime});
            this.lvwComputers.FullRowSelect = true;
            this.lvwComputers.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvwComputers.Location = new System.Drawing.Point(-1, -1);
            this.lvwComputers.Name = "lvwComputers";
            this.lvwComputers.ShowItemToolTips = true;
            this.lvwComputers.Size = new System.Drawing.Size(633, 307);
            this.lvwComputers.SmallImageList = this.imgListTree;
            this.lvwComputers.TabIndex = 4;
            this.lvwComputers.UseCompatibleStateImageBehavior = false;
            this.lvwComputers.View = System.Windows.Forms.View.Details;
            // 
            // clnComputer
            // 
            this.clnComputer.Text = "Computers";
            this.clnComputer.Width = 120;
            // 
            // clnStatus
            // 
            this.clnStatus.Text = "Upload Status Message";
            this.clnStatus.Width = 339;
            // 
            // ClnTime
            // 
            this.ClnTime.Text = "Upload Status Time";
            this.ClnTime.Width = 168;
            // 
            // imgListTree
            // 
            this.imgListTree.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListTree.ImageStream")));
            this.imgListTree.TransparentColor = System.Drawing.Color.Transparent;
            this.imgListTree.Images.SetKeyName(0, "computerOff16.png");
            this.imgListTree.Images.SetKeyName(1, "computer16.png");
            this.imgListTree.Images.SetKeyName(2, "PCDisconnected16-32bit.ico");
            this.imgListTree.Images.SetKeyName(3, "PC.ico");
            // 
            // btnRefresh
            // 
            this.btnRefresh.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnRefresh.Location = new System.Drawing.Point(289, 18);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(87, 21);
            this.btnRefresh.TabIndex = 2;
            this.btnRefresh.Text = "&Refresh";
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Visible = false;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // btnOK
            // 
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnOK.Location = new System.Drawing.Point(510, 18);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(87, 21);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.MouseLeave += new System.EventHandler(this.btnOK_MouseLeave);
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            this.btnOK.MouseHover += new System.EventHandler(this.btnOK_MouseHover);
            this.btnOK.MouseEnter += new System.EventHandler(this.btnOK_MouseEnter);
            // 
            // gbUpload
            // 
            this.gbUpload.Controls.Add(this.btnAbort);
            this.gbUpload.Controls.Add(this.label1);
            this.gbUpload.Controls.Add(this.btnRefresh);
            this.gbUpload.Controls.Add(this.btnOK);
            this.gbUpload.Location = new System.Drawing.Point(11, 310);
            this.gbUpload.Name = "gbUpload";
            this.gbUpload.Size = new System.Drawing.Size(607, 51);
            this.gbUpload.TabIndex = 0;
            this.gbUpload.TabStop = false;
            // 
            // btnAbort
            // 
            this.btnAbort.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAbort.Location = new System.Drawing.Point(417, 18);
            this.btnAbort.Name = "btnAbort";
            this.btnAbort.Size = new System.Drawing.Size(87, 21);
            this.btnAbort.TabIndex = 4;
            this.btnAbort.Text = "&Abort";
            this.btnAbort.UseVisualStyleBackColor = true;
            this.btnAbort.Click += new System.EventHandler(this.btnAbort_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(182, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Please wait for data to be uploaded.";
            // 
            // tmrCheckStatus
            // 
            this.tmrCheckStatus.Enabled = true;
            this.tmrCheckStatus.Interval = 2000;
            this.tmrCheckStatus.Tick += new System.EventHandler(this.tmrCheckStatus_Tick);
            // 
            // tmrUploadWndStatus
            // 
            this.tmrUploadWndStatus.Enabled = true;
            this.tmrUploadWndStatus.Interval = 35000;
            this.tmrUploadWndStatus.Tick += new System.EventHandler(this.tmrUploadWndStatus_Tick);
            // 
            // frmUploadStatus
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(630, 371);
            this.Controls.Add(this.lvwComputers);
            this.Controls.Add(this.gbUpload);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "frmUploadStatus";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Upload Status";
            this.Load += new System.EventHandler(this.frmUploadStatus_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmUploadStatus_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmUploadStatus_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmUploadStatus_KeyDown);
            this.gbUpload.ResumeLayout(false);
            this.gbUpload.PerformLayout();
            this.ResumeLayout(false);
            
        }

        #endregion

        internal System.Windows.Forms.ListView lvwComputers;
        internal System.Windows.Forms.ColumnHeader clnComputer;
        internal System.Windows.Forms.ColumnHeader clnStatus;
        internal System.Windows.Forms.ColumnHeader ClnTime;
        internal System.Windows.Forms.ImageList imgListTree;
        internal System.Windows.Forms.Button btnRefresh;
        internal System.Windows.Forms.Button btnOK;
        internal System.Windows.Forms.GroupBox gbUpload;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Timer tmrCheckStatus;
        internal System.Windows.Forms.Button btnAbort;
        private System.Windows.Forms.Timer tmrUploadWndStatus;

    }    
}
