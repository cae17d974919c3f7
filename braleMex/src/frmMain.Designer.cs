namespace braleMex
{
    partial class frmMain
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.lblStatus = new System.Windows.Forms.Label();
            this.lnkInstall = new System.Windows.Forms.LinkLabel();
            this.lblStatusFirst = new System.Windows.Forms.Label();
            this.probar = new System.Windows.Forms.ProgressBar();
            this.btnCloseUpgrade = new System.Windows.Forms.Button();
            this.pnlFirst = new System.Windows.Forms.Panel();
            this.PicImage = new System.Windows.Forms.PictureBox();
            this.btnClose = new System.Windows.Forms.Button();
            this.lblDownloadData = new System.Windows.Forms.Label();
            this.lnkCancel = new System.Windows.Forms.LinkLabel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.pnlThird = new System.Windows.Forms.Panel();
            this.lblDownload = new System.Windows.Forms.Label();
            this.lblDownloadInfo = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.pnlSecond = new System.Windows.Forms.Panel();
            this.pnlFourth = new System.Windows.Forms.Panel();
            this.lnkFullPackDetails = new System.Windows.Forms.LinkLabel();
            this.btnCancel_Fullpack = new System.Windows.Forms.Button();
            this.lblFullPackInfo = new System.Windows.Forms.Label();
            this.pnlFirst.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PicImage)).BeginInit();
            this.pnlThird.SuspendLayout();
            this.pnlSecond.SuspendLayout();
            this.pnlFourth.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblStatus
            // 
            this.lblStatus.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.lblStatus.ForeColor = System.Drawing.Color.White;
            this.lblStatus.Location = new System.Drawing.Point(4, 71);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(381, 19);
            this.lblStatus.TabIndex = 0;
            this.lblStatus.Text = "Do you want to download and install the updates?";
            this.lblStatus.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lnkInstall
            // 
            this.lnkInstall.AutoSize = true;
            this.lnkInstall.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.lnkInstall.LinkColor = System.Drawing.SystemColors.Highlight;
            this.lnkInstall.Location = new System.Drawing.Point(72, 72);
            this.lnkInstall.Name = "lnkInstall";
            this.lnkInstall.Size = new System.Drawing.Size(252, 14);
            this.lnkInstall.TabIndex = 48;
            this.lnkInstall.TabStop = true;
            this.lnkInstall.Text = "Downloading completed. Click here to install.";
            this.lnkInstall.Visible = false;
            this.lnkInstall.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkInstall_LinkClicked);
            // 
            // lblStatusFirst
            // 
            this.lblStatusFirst.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.lblStatusFirst.ForeColor = System.Drawing.Color.White;
            this.lblStatusFirst.Location = new System.Drawing.Point(3, 80);
            this.lblStatusFirst.Name = "lblStatusFirst";
            this.lblStatusFirst.Size = new System.Drawing.Size(380, 28);
            this.lblStatusFirst.TabIndex = 0;
            this.lblStatusFirst.Text = "Checking for new updates...";
            this.lblStatusFirst.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // probar
            // 
            this.probar.Location = new System.Drawing.Point(42, 73);
            this.probar.MarqueeAnimationSpeed = 1000;
            this.probar.Name = "probar";
            this.probar.Size = new System.Drawing.Size(298, 12);
            this.probar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.probar.TabIndex = 43;
            this.probar.Visible = false;
            // 
            // btnCloseUpgrade
            // 
            this.btnCloseUpgrade.ForeColor = System.Drawing.Color.Black;
            this.btnCloseUpgrade.Location = new System.Drawing.Point(305, 124);
            this.btnCloseUpgrade.Name = "btnCloseUpgrade";
            this.btnCloseUpgrade.Size = new System.Drawing.Size(75, 23);
            this.btnCloseUpgrade.TabIndex = 47;
            this.btnCloseUpgrade.Text = "Close";
            this.btnCloseUpgrade.UseVisualStyleBackColor = true;
            this.btnCloseUpgrade.Visible = false;
            this.btnCloseUpgrade.Click += new System.EventHandler(this.btnCloseUpgrade_Click);
            // 
            // pnlFirst
            // 
            this.pnlFirst.BackColor = System.Drawing.Color.Black;
            this.pnlFirst.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlFirst.Controls.Add(this.PicImage);
            this.pnlFirst.Controls.Add(this.btnClose);
            this.pnlFirst.Controls.Add(this.lblStatusFirst);
            this.pnlFirst.Location = new System.Drawing.Point(0, 1);
            this.pnlFirst.Name = "pnlFirst";
            this.pnlFirst.Size = new System.Drawing.Size(388, 156);
            this.pnlFirst.TabIndex = 13;
            // 
            // PicImage
            // 
            this.PicImage.Image = ((System.Drawing.Image)(resources.GetObject("PicImage.Image")));
            this.PicImage.Location = new System.Drawing.Point(170, 38);
            this.PicImage.Name = "PicImage";
            this.PicImage.Size = new System.Drawing.Size(35, 35);
            this.PicImage.TabIndex = 7;
            this.PicImage.TabStop = false;
            // 
            // btnClose
            // 
            this.btnClose.ForeColor = System.Drawing.Color.Black;
            this.btnClose.Location = new System.Drawing.Point(153, 113);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 4;
            this.btnClose.Text = "Cancel";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // lblDownloadData
            // 
            this.lblDownloadData.AutoSize = true;
            this.lblDownloadData.Font = new System.Drawing.Font("Tahoma", 8F);
            this.lblDownloadData.ForeColor = System.Drawing.Color.Crimson;
            this.lblDownloadData.Location = new System.Drawing.Point(41, 88);
            this.lblDownloadData.Name = "lblDownloadData";
            this.lblDownloadData.Size = new System.Drawing.Size(0, 13);
            this.lblDownloadData.TabIndex = 46;
            // 
            // lnkCancel
            // 
            this.lnkCancel.AutoSize = true;
            this.lnkCancel.LinkColor = System.Drawing.SystemColors.Highlight;
            this.lnkCancel.Location = new System.Drawing.Point(303, 88);
            this.lnkCancel.Name = "lnkCancel";
            this.lnkCancel.Size = new System.Drawing.Size(39, 13);
            this.lnkCancel.TabIndex = 45;
            this.lnkCancel.TabStop = true;
            this.lnkCancel.Text = "Cancel";
            this.lnkCancel.Visible = false;
            this.lnkCancel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkCancel_LinkClicked);
            // 
            // btnCancel
            // 
            this.btnCancel.ForeColor = System.Drawing.Color.Black;
            this.btnCancel.Location = new System.Drawing.Point(195, 102);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "No";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // pnlThird
            // 
            this.pnlThird.BackColor = System.Drawing.Color.Black;
            this.pnlThird.Controls.Add(this.lblDownload);
            this.pnlThird.Controls.Add(this.lnkInstall);
            this.pnlThird.Controls.Add(this.probar);
            this.pnlThird.Controls.Add(this.btnCloseUpgrade);
            this.pnlThird.Controls.Add(this.lblDownloadData);
            this.pnlThird.Controls.Add(this.lnkCancel);
            this.pnlThird.Controls.Add(this.lblDownloadInfo);
            this.pnlThird.Location = new System.Drawing.Point(0, 1);
            this.pnlThird.Name = "pnlThird";
            this.pnlThird.Size = new System.Drawing.Size(388, 156);
            this.pnlThird.TabIndex = 15;
            // 
            // lblDownload
            // 
            this.lblDownload.AutoSize = true;
            this.lblDownload.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.lblDownload.ForeColor = System.Drawing.Color.White;
            this.lblDownload.Location = new System.Drawing.Point(96, 73);
            this.lblDownload.Name = "lblDownload";
            this.lblDownload.Size = new System.Drawing.Size(187, 14);
            this.lblDownload.TabIndex = 49;
            this.lblDownload.Text = "Download starting. Please wait...";
            // 
            // lblDownloadInfo
            // 
            this.lblDownloadInfo.AutoSize = true;
            this.lblDownloadInfo.Font = new System.Drawing.Font("Tahoma", 8F);
            this.lblDownloadInfo.ForeColor = System.Drawing.Color.Crimson;
            this.lblDownloadInfo.Location = new System.Drawing.Point(41, 58);
            this.lblDownloadInfo.Name = "lblDownloadInfo";
            this.lblDownloadInfo.Size = new System.Drawing.Size(0, 13);
            this.lblDownloadInfo.TabIndex = 44;
            // 
            // btnOK
            // 
            this.btnOK.ForeColor = System.Drawing.Color.Black;
            this.btnOK.Location = new System.Drawing.Point(114, 102);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "Yes";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // pnlSecond
            // 
            this.pnlSecond.BackColor = System.Drawing.Color.Transparent;
            this.pnlSecond.Controls.Add(this.btnOK);
            this.pnlSecond.Controls.Add(this.btnCancel);
            this.pnlSecond.Controls.Add(this.lblStatus);
            this.pnlSecond.Location = new System.Drawing.Point(0, 1);
            this.pnlSecond.Name = "pnlSecond";
            this.pnlSecond.Size = new System.Drawing.Size(388, 156);
            this.pnlSecond.TabIndex = 14;
            this.pnlSecond.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlSecond_Paint);
            // 
            // pnlFourth
            // 
            this.pnlFourth.BackColor = System.Drawing.Color.White;
            this.pnlFourth.Controls.Add(this.lnkFullPackDetails);
            this.pnlFourth.Controls.Add(this.btnCancel_Fullpack);
            this.pnlFourth.Controls.Add(this.lblFullPackInfo);
            this.pnlFourth.Location = new System.Drawing.Point(0, 1);
            this.pnlFourth.Name = "pnlFourth";
            this.pnlFourth.Size = new System.Drawing.Size(388, 156);
            this.pnlFourth.TabIndex = 14;
            this.pnlFourth.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlFourth_Paint);
            // 
            // lnkFullPackDetails
            // 
            this.lnkFullPackDetails.AutoSize = true;
            this.lnkFullPackDetails.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.lnkFullPackDetails.LinkColor = System.Drawing.SystemColors.Highlight;
            this.lnkFullPackDetails.Location = new System.Drawing.Point(110, 85);
            this.lnkFullPackDetails.Name = "lnkFullPackDetails";
            this.lnkFullPackDetails.Size = new System.Drawing.Size(165, 14);
            this.lnkFullPackDetails.TabIndex = 5;
            this.lnkFullPackDetails.TabStop = true;
            this.lnkFullPackDetails.Text = "Click here to view the details";
            this.lnkFullPackDetails.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkFullPackDetails_LinkClicked);
            // 
            // btnCancel_Fullpack
            // 
            this.btnCancel_Fullpack.ForeColor = System.Drawing.Color.Black;
            this.btnCancel_Fullpack.Location = new System.Drawing.Point(156, 113);
            this.btnCancel_Fullpack.Name = "btnCancel_Fullpack";
            this.btnCancel_Fullpack.Size = new System.Drawing.Size(75, 23);
            this.btnCancel_Fullpack.TabIndex = 4;
            this.btnCancel_Fullpack.Text = "Close";
            this.btnCancel_Fullpack.UseVisualStyleBackColor = true;
            this.btnCancel_Fullpack.Click += new System.EventHandler(this.btnCancel_Fullpack_Click);
            // 
            // lblFullPackInfo
            // 
            this.lblFullPackInfo.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.lblFullPackInfo.ForeColor = System.Drawing.Color.Black;
            this.lblFullPackInfo.Location = new System.Drawing.Point(1, 52);
            this.lblFullPackInfo.Name = "lblFullPackInfo";
            this.lblFullPackInfo.Size = new System.Drawing.Size(384, 28);
            this.lblFullPackInfo.TabIndex = 0;
            this.lblFullPackInfo.Text = "A new version of BelreRix is available.";
            this.lblFullPackInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(388, 156);
            this.Controls.Add(this.pnlFourth);
            this.Controls.Add(this.pnlFirst);
            this.Controls.Add(this.pnlThird);
            this.Controls.Add(this.pnlSecond);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "frmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "braleMex";
            this.Shown += new System.EventHandler(this.frmMain_Load);
            this.pnlFirst.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PicImage)).EndInit();
            this.pnlThird.ResumeLayout(false);
            this.pnlThird.PerformLayout();
            this.pnlSecond.ResumeLayout(false);
            this.pnlFourth.ResumeLayout(false);
            this.pnlFourth.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label lblStatus;
        internal System.Windows.Forms.LinkLabel lnkInstall;
        internal System.Windows.Forms.Label lblStatusFirst;
        internal System.Windows.Forms.ProgressBar probar;
        internal System.Windows.Forms.Button btnCloseUpgrade;
        internal System.Windows.Forms.Panel pnlFirst;
        private System.Windows.Forms.PictureBox PicImage;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Label lblDownloadData;
        internal System.Windows.Forms.LinkLabel lnkCancel;
        private System.Windows.Forms.Button btnCancel;
        internal System.Windows.Forms.Label lblDownloadInfo;
        private System.Windows.Forms.Button btnOK;
        internal System.Windows.Forms.Panel pnlSecond;
        internal System.Windows.Forms.Panel pnlThird;
        private System.Windows.Forms.Label lblDownload;
        internal System.Windows.Forms.Panel pnlFourth;
        private System.Windows.Forms.LinkLabel lnkFullPackDetails;
        private System.Windows.Forms.Button btnCancel_Fullpack;
        internal System.Windows.Forms.Label lblFullPackInfo;

    }
}
