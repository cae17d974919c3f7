namespace BelreRix
{
    partial class frmRCI_Message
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRCI_Message));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblPointD = new System.Windows.Forms.Label();
            this.lblFileDeleteX64Path = new System.Windows.Forms.Label();
            this.lblFileDeleteX86Path = new System.Windows.Forms.Label();
            this.lblSupportSeparator = new System.Windows.Forms.Label();
            this.lnkRPC = new System.Windows.Forms.LinkLabel();
            this.lblPointC = new System.Windows.Forms.Label();
            this.lblPointE = new System.Windows.Forms.Label();
            this.lblSendMail = new System.Windows.Forms.Label();
            this.lnkEmailSupport = new System.Windows.Forms.LinkLabel();
            this.lblChat = new System.Windows.Forms.Label();
            this.lblDescription = new System.Windows.Forms.Label();
            this.lblPointA = new System.Windows.Forms.Label();
            this.lnkLiveChat = new System.Windows.Forms.LinkLabel();
            this.lblContactSupport = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblPointB = new System.Windows.Forms.Label();
            this.lblDescription_Err = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lblErrorMesssage = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lblPointD);
            this.groupBox1.Controls.Add(this.lblFileDeleteX64Path);
            this.groupBox1.Controls.Add(this.lblFileDeleteX86Path);
            this.groupBox1.Controls.Add(this.lblSupportSeparator);
            this.groupBox1.Controls.Add(this.lnkRPC);
            this.groupBox1.Controls.Add(this.lblPointC);
            this.groupBox1.Controls.Add(this.lblPointE);
            this.groupBox1.Controls.Add(this.lblSendMail);
            this.groupBox1.Controls.Add(this.lnkEmailSupport);
            this.groupBox1.Controls.Add(this.lblChat);
            this.groupBox1.Controls.Add(this.lblDescription);
            this.groupBox1.Controls.Add(this.lblPointA);
            this.groupBox1.Controls.Add(this.lnkLiveChat);
            this.groupBox1.Controls.Add(this.lblContactSupport);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.lblPointB);
            this.groupBox1.Controls.Add(this.lblDescription_Err);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.lblErrorMesssage);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.ForeColor = System.Drawing.SystemColors.Highlight;
            this.groupBox1.Location = new System.Drawing.Point(12, 51);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(623, 344);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Details";
            this.groupBox1.Enter += new System.EventHandler(this.groupBox1_Enter);
            // 
            // lblPointD
            // 
            this.lblPointD.AutoSize = true;
            this.lblPointD.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPointD.ForeColor = System.Drawing.Color.Black;
            this.lblPointD.Location = new System.Drawing.Point(17, 184);
            this.lblPointD.Name = "lblPointD";
            this.lblPointD.Size = new System.Drawing.Size(280, 13);
            this.lblPointD.TabIndex = 24;
            this.lblPointD.Text = "the remote computer and retry the remote client install.  ";
            this.lblPointD.Click += new System.EventHandler(this.lblPointD_Click);
            // 
            // lblFileDeleteX64Path
            // 
            this.lblFileDeleteX64Path.AutoSize = true;
            this.lblFileDeleteX64Path.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFileDeleteX64Path.ForeColor = System.Drawing.Color.Black;
            this.lblFileDeleteX64Path.Location = new System.Drawing.Point(40, 144);
            this.lblFileDeleteX64Path.Name = "lblFileDeleteX64Path";
            this.lblFileDeleteX64Path.Size = new System.Drawing.Size(185, 13);
            this.lblFileDeleteX64Path.TabIndex = 23;
            this.lblFileDeleteX64Path.Text = "On x64 OS: C:\\Windows\\SysWOW64";
            this.lblFileDeleteX64Path.Visible = false;
            // 
            // lblFileDeleteX86Path
            // 
            this.lblFileDeleteX86Path.AutoSize = true;
            this.lblFileDeleteX86Path.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFileDeleteX86Path.ForeColor = System.Drawing.Color.Black;
            this.lblFileDeleteX86Path.Location = new System.Drawing.Point(40, 124);
            this.lblFileDeleteX86Path.Name = "lblFileDeleteX86Path";
            this.lblFileDeleteX86Path.Size = new System.Drawing.Size(175, 13);
            this.lblFileDeleteX86Path.TabIndex = 22;
            this.lblFileDeleteX86Path.Text = "On x86 OS: C:\\Windows\\System32";
            this.lblFileDeleteX86Path.Visible = false;
            // 
            // lblSupportSeparator
            // 
            this.lblSupportSeparator.AutoSize = true;
            this.lblSupportSeparator.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSupportSeparator.ForeColor = System.Drawing.Color.Silver;
            this.lblSupportSeparator.Location = new System.Drawing.Point(5, 257);
            this.lblSupportSeparator.Margin = new System.Windows.Forms.Padding(0);
            this.lblSupportSeparator.Name = "lblSupportSeparator";
            this.lblSupportSeparator.Size = new System.Drawing.Size(613, 13);
            this.lblSupportSeparator.TabIndex = 16;
            this.lblSupportSeparator.Text = "_____________________________________________________________________________________________________";
            this.lblSupportSeparator.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lnkRPC
            // 
            this.lnkRPC.AutoSize = true;
            this.lnkRPC.LinkColor = System.Drawing.Color.Blue;
            this.lnkRPC.Location = new System.Drawing.Point(25, 244);
            this.lnkRPC.Name = "lnkRPC";
            this.lnkRPC.Size = new System.Drawing.Size(273, 13);
            this.lnkRPC.TabIndex = 21;
            this.lnkRPC.TabStop = true;
            this.lnkRPC.Text = "Learn how to troubleshoot your client connection issue.";
            this.lnkRPC.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkRPC_LinkClicked);
            // 
            // lblPointC
            // 
            this.lblPointC.AutoSize = true;
            this.lblPointC.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPointC.ForeColor = System.Drawing.Color.Black;
            this.lblPointC.Location = new System.Drawing.Point(17, 204);
            this.lblPointC.Name = "lblPointC";
            this.lblPointC.Size = new System.Drawing.Size(584, 13);
            this.lblPointC.TabIndex = 7;
            this.lblPointC.Text = "If the cwClient.exe exists, reboot the remote computer and check if the client is connected on the BelreRix Console";
            // 
            // lblPointE
            // 
            this.lblPointE.AutoSize = true;
            this.lblPointE.ForeColor = System.Drawing.Color.Black;
            this.lblPointE.Location = new System.Drawing.Point(17, 224);
            this.lblPointE.Name = "lblPointE";
            this.lblPointE.Size = new System.Drawing.Size(444, 13);
            this.lblPointE.TabIndex = 20;
            this.lblPointE.Text = "If the cwClient.exe exists but the computer is not connected to the BelreRix Console, ";
            // 
            // lblSendMail
            // 
            this.lblSendMail.AutoSize = true;
            this.lblSendMail.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSendMail.ForeColor = System.Drawing.Color.Black;
            this.lblSendMail.Location = new System.Drawing.Point(17, 317);
            this.lblSendMail.Name = "lblSendMail";
            this.lblSendMail.Size = new System.Drawing.Size(146, 13);
            this.lblSendMail.TabIndex = 19;
            this.lblSendMail.Text = "Send us your issue by email -";
            // 
            // lnkEmailSupport
            // 
            this.lnkEmailSupport.AutoSize = true;
            this.lnkEmailSupport.LinkColor = System.Drawing.Color.Blue;
            this.lnkEmailSupport.Location = new System.Drawing.Point(175, 317);
            this.lnkEmailSupport.Name = "lnkEmailSupport";
            this.lnkEmailSupport.Size = new System.Drawing.Size(136, 13);
            this.lnkEmailSupport.TabIndex = 18;
            this.lnkEmailSupport.TabStop = true;
            this.lnkEmailSupport.Text = "support@vendor-help.example";
            this.lnkEmailSupport.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkEmailSupport_LinkClicked);
            // 
            // lblChat
            // 
            this.lblChat.AutoSize = true;
            this.lblChat.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblChat.ForeColor = System.Drawing.Color.Black;
            this.lblChat.Location = new System.Drawing.Point(17, 299);
            this.lblChat.Name = "lblChat";
            this.lblChat.Size = new System.Drawing.Size(133, 13);
            this.lblChat.TabIndex = 17;
            this.lblChat.Text = "Chat with our technician - \r\n";
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            this.lblDescription.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDescription.ForeColor = System.Drawing.Color.Black;
            this.lblDescription.Location = new System.Drawing.Point(94, 42);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(339, 13);
            this.lblDescription.TabIndex = 15;
            this.lblDescription.Text = "The installer is unable to copy the setup file to the remote computer. \r\n";
            // 
            // lblPointA
            // 
            this.lblPointA.AutoSize = true;
            this.lblPointA.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPointA.ForeColor = System.Drawing.Color.Black;
            this.lblPointA.Location = new System.Drawing.Point(17, 104);
            this.lblPointA.Name = "lblPointA";
            this.lblPointA.Size = new System.Drawing.Size(392, 13);
            this.lblPointA.TabIndex = 5;
            this.lblPointA.Text = "Verify if the BelreRix Client (cwClient.exe) exists on your remote computer:";
            // 
            // lnkLiveChat
            // 
            this.lnkLiveChat.AutoSize = true;
            this.lnkLiveChat.LinkColor = System.Drawing.Color.Blue;
            this.lnkLiveChat.Location = new System.Drawing.Point(158, 299);
            this.lnkLiveChat.Name = "lnkLiveChat";
            this.lnkLiveChat.Size = new System.Drawing.Size(93, 13);
            this.lnkLiveChat.TabIndex = 10;
            this.lnkLiveChat.TabStop = true;
            this.lnkLiveChat.Text = "Launch a live chat";
            this.lnkLiveChat.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // lblContactSupport
            // 
            this.lblContactSupport.AutoSize = true;
            this.lblContactSupport.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblContactSupport.ForeColor = System.Drawing.Color.Black;
            this.lblContactSupport.Location = new System.Drawing.Point(5, 280);
            this.lblContactSupport.Name = "lblContactSupport";
            this.lblContactSupport.Size = new System.Drawing.Size(93, 13);
            this.lblContactSupport.TabIndex = 9;
            this.lblContactSupport.Text = "Contact Support: ";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(6, 85);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(101, 13);
            this.label3.TabIndex = 13;
            this.label3.Text = "Recommendations: ";
            // 
            // lblPointB
            // 
            this.lblPointB.AutoSize = true;
            this.lblPointB.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPointB.ForeColor = System.Drawing.Color.Black;
            this.lblPointB.Location = new System.Drawing.Point(17, 164);
            this.lblPointB.Name = "lblPointB";
            this.lblPointB.Size = new System.Drawing.Size(579, 13);
            this.lblPointB.TabIndex = 6;
            this.lblPointB.Text = "If the cwClient.exe does not exist, the BelreRix Client is not installed successfully on this computer. Please reboot \r\n";
            this.lblPointB.Click += new System.EventHandler(this.lblPointB_Click);
            // 
            // lblDescription_Err
            // 
            this.lblDescription_Err.AutoSize = true;
            this.lblDescription_Err.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDescription_Err.ForeColor = System.Drawing.Color.Black;
            this.lblDescription_Err.Location = new System.Drawing.Point(94, 59);
            this.lblDescription_Err.Name = "lblDescription_Err";
            this.lblDescription_Err.Size = new System.Drawing.Size(0, 13);
            this.lblDescription_Err.TabIndex = 3;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Location = new System.Drawing.Point(6, 42);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(64, 13);
            this.label4.TabIndex = 2;
            this.label4.Text = "Description:";
            // 
            // lblErrorMesssage
            // 
            this.lblErrorMesssage.AutoSize = true;
            this.lblErrorMesssage.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblErrorMesssage.ForeColor = System.Drawing.Color.Black;
            this.lblErrorMesssage.Location = new System.Drawing.Point(94, 21);
            this.lblErrorMesssage.Name = "lblErrorMesssage";
            this.lblErrorMesssage.Size = new System.Drawing.Size(76, 13);
            this.lblErrorMesssage.TabIndex = 1;
            this.lblErrorMesssage.Text = "error Message";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(6, 21);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(83, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Error Message: ";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.ForeColor = System.Drawing.Color.Silver;
            this.label5.Location = new System.Drawing.Point(5, 63);
            this.label5.Margin = new System.Windows.Forms.Padding(0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(613, 13);
            this.label5.TabIndex = 14;
            this.label5.Text = "_____________________________________________________________________________________________________";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnOK.Location = new System.Drawing.Point(560, 401);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.Green;
            this.label1.Location = new System.Drawing.Point(51, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(156, 19);
            this.label1.TabIndex = 2;
            this.label1.Text = "Remote Client Install";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.ForeColor = System.Drawing.SystemColors.Highlight;
            this.label6.Location = new System.Drawing.Point(52, 32);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(249, 13);
            this.label6.TabIndex = 11;
            this.label6.Text = "Troubleshooting steps for remote client installation";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::BelreRix.Properties.Resources.maint;
            this.pictureBox1.Location = new System.Drawing.Point(13, 10);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(35, 35);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 12;
            this.pictureBox1.TabStop = false;
            // 
            // frmRCI_Message
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnOK;
            this.ClientSize = new System.Drawing.Size(647, 432);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.groupBox1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmRCI_Message";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Remote Client Install";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.frmRCI_Message_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmRCI_Message_KeyDown);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblDescription_Err;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lblErrorMesssage;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblPointC;
        private System.Windows.Forms.Label lblPointB;
        private System.Windows.Forms.Label lblPointA;
        private System.Windows.Forms.Label lblContactSupport;
        private System.Windows.Forms.LinkLabel lnkLiveChat;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.Label lblSupportSeparator;
        private System.Windows.Forms.Label lblSendMail;
        private System.Windows.Forms.LinkLabel lnkEmailSupport;
        private System.Windows.Forms.Label lblChat;
        private System.Windows.Forms.Label lblPointE;
        private System.Windows.Forms.LinkLabel lnkRPC;
        private System.Windows.Forms.Label lblFileDeleteX64Path;
        private System.Windows.Forms.Label lblFileDeleteX86Path;
        private System.Windows.Forms.Label lblPointD;
    }
}
